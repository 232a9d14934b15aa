using EvmeVia;
using IsLicenseNet;
using Xunit;

namespace Qlm.Tests
{
  public class LicenceKeyTests
  {
    [Fact]
    public void SignatureVerifiesWithItsPublicKeyOnlyAndOnlyForTheSignedText()
    {
      var crypto = new IsCrypto();
      crypto.GenerateKeyPair(out string privateKey, out string publicKey);
      crypto.GenerateKeyPair(out _, out string otherPublicKey);

      string signature = crypto.SignMessage("G8K1Q0101", privateKey);

      Assert.Equal(16, signature.Length);
      Assert.True(crypto.VerifyMessage(signature, "G8K1Q0101", publicKey));
      Assert.False(crypto.VerifyMessage(signature, "G8K1Q0102", publicKey));
      Assert.False(crypto.VerifyMessage(signature, "G8K1Q0101", otherPublicKey));
    }

    [Fact]
    public void CreatedKeyEndsWithTheProductSignatureOfItsFields()
    {
      var crypto = new IsCrypto();
      crypto.GenerateKeyPair(out string privateKey, out string publicKey);
      var manager = new LicenceManager { PrivateKey = privateKey, PublicKey = publicKey };
      Assert.True(manager.DefineProduct(1, "Demo", 1, 0, "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", "{5E3F0C2A-1B7D-4C2E-9A11-0D6F3B8E7C21}"));

      string key = manager.CreateLicenseKeyEx(ELicenseType.PermanentActivation, string.Empty);
      string fields = key.Substring(0, key.Length - 16), signature = key.Substring(key.Length - 16);

      Assert.StartsWith("A", key);
      Assert.True(crypto.VerifyMessage(signature, fields, publicKey));
      Assert.False(crypto.VerifyMessage(signature, "B" + fields.Substring(1), publicKey));
    }

    [Fact]
    public void KeyIsRefusedBeforeAProductIsDefined()
    {
      var manager = new LicenceManager();
      string result = string.Empty;

      Assert.False(manager.ValidateLicense("A8K1Q0101", string.Empty, false, false, ref result));
      Assert.Equal(8, manager.GetStatus());
      Assert.False(manager.IsValid());
    }
  }
}
