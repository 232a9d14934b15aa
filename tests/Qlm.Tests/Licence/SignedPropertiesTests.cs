using System.Security.Cryptography;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
  public class SignedPropertiesTests
  {
    [Fact]
    public void SignedPropertiesVerifyWithTheirKeyOnlyAndTamperedOnesAreRefused()
    {
      using (RSA key = RSA.Create())
      using (RSA otherKey = RSA.Create())
      {
        key.KeySize = 1024;
        otherKey.KeySize = 1024;
        string signed = SignedXmlText.Sign("<ProductProperties><Settings Name=\"A1B2\"><PP Name=\"Seats\" Value=\"5\" /></Settings></ProductProperties>", key);
        QlmProductProperties properties = new QlmProductProperties();

        // The error text is the assert message, so a failure shows why verification failed.
        Assert.True(properties.ValidateSignature(signed, key.ToXmlString(false), out string error), error);
        // Seats changed from 5 to 50 after signing must break the signature. Signing with another
        // key must fail too.
        Assert.False(properties.ValidateSignature(signed.Replace("Value=\"5\"", "Value=\"50\""), key.ToXmlString(false), out error));
        Assert.False(properties.ValidateSignature(signed, otherKey.ToXmlString(false), out error));
      }
    }
  }
}
