using EvmeVia;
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

      // Signatures are 16 characters; QlmLicenseJobTests splits made keys on this length.
      Assert.Equal(16, signature.Length);
      Assert.True(crypto.VerifyMessage(signature, "G8K1Q0101", publicKey));
      // One changed character in the text, or another key pair's public key, makes verification
      // fail.
      Assert.False(crypto.VerifyMessage(signature, "G8K1Q0102", publicKey));
      Assert.False(crypto.VerifyMessage(signature, "G8K1Q0101", otherPublicKey));
    }
  }
}
