/*
 * Turns JSON text into Base64 Rijndael ciphertext and back, using one fixed key, ECB mode and
 * PKCS7 padding. When the EncryptionRules asset's Encryption flag is off, both directions pass the
 * string through unchanged. Data must therefore be read with the same flag setting it was written
 * with.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class Encryption
{
    const string key = "YOUR_32_BYTE_ENCRYPTION_KEY_HERE";// 32位密钥

    public static string Encrypt(string jsonStr)
    {
        // If the asset can't be loaded, Instance is null and this line throws.
        if (!EncryptionEditor.Instance.Encryption) return jsonStr;

        byte[] keyArray = Encoding.UTF8.GetBytes(key); // Convert the key into a 16 or 32 byte data array 
        var rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(jsonStr);
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        jsonStr = Convert.ToBase64String(resultArray, 0, resultArray.Length);
        return jsonStr;
    }

    public static string Decrypt(string _str)
    {
        if (!EncryptionEditor.Instance.Encryption) return _str;

        byte[] keyArray = Encoding.UTF8.GetBytes(key);
        var rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        // Input that is not Base64 throws FormatException here.
        byte[] toDecryptArray = Convert.FromBase64String(_str);
        byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
        _str = Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
        return _str;
    }
}
