/*
 * Settings asset holding the Encryption switch, loaded from Resources as EncryptionRules on first
 * access; a failed load leaves Instance null and is retried next time.
 */
using System.Security.Cryptography;
using UnityEngine;

public class EncryptionEditor : ScriptableObject
{
    public bool Encryption;

    private static EncryptionEditor instance;
    public static EncryptionEditor Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load("EncryptionRules") as EncryptionEditor;
            }
            return instance;
        }
    }
}
