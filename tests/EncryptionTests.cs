/*
 * Checks that config text encrypted under the shipped switch setting gives Base64 that decrypts
 * back to the same text, that switching it off passes text through both ways, that decrypting text
 * which is not Base64 throws, and that AssetTime turns minutes and milliseconds into milliseconds.
 */
using System;
using Xunit;

public class EncryptionTests
{
    [Fact]
    public void ShippedRulesEncryptAndDecryptConfigText()
    {
        const string json = "{\"name\":\"勇者\",\"level\":3}";
        Assert.True(EncryptionEditor.Instance.Encryption);

        var secret = Encryption.Encrypt(json);

        Assert.NotEqual(json, secret);
        // Convert.FromBase64String throws on text that is not Base64, so this line alone asserts
        // the format.
        Convert.FromBase64String(secret);
        Assert.Equal(json, Encryption.Decrypt(secret));
    }

    [Fact]
    public void SwitchedOffTextPassesUnchanged()
    {
        EncryptionEditor.Instance.Encryption = false;
        try
        {
            Assert.Equal("{\"a\":1}", Encryption.Encrypt("{\"a\":1}"));
            Assert.Equal("not base64!", Encryption.Decrypt("not base64!"));
        }
        finally
        {
            // The switch lives on a shared instance, so it is put back even when an assertion
            // fails, or later tests would see plain text.
            EncryptionEditor.Instance.Encryption = true;
        }
    }

    [Fact]
    public void DecryptingTextThatIsNotBase64Throws()
    {
        Assert.Throws<FormatException>(() => Encryption.Decrypt("not base64!"));
    }

    [Fact]
    public void RecycleTimesAreMinutesAndMillisecondsInMilliseconds()
    {
        // The 3 minutes set at the end come back as 3 × 60000 = 180000 ms; likewise 0.5 minutes
        // gives 30000.
        Assert.Equal(180000, AssetTime.RetainTime);
        AssetTime.SetAssetRetainTime(0.5f);
        AssetTime.SetAssetUpdateTime(250);
        Assert.Equal(30000, AssetTime.RetainTime);
        Assert.Equal(250, AssetTime.UpdateTime);
        // Restored so that later tests read the 180000 checked at the start.
        AssetTime.SetAssetRetainTime(3);
        AssetTime.SetAssetUpdateTime(1000);
    }
}
