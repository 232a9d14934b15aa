using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
  public class SignedPropertiesTests
  {
    // An enveloped RSA signature of the whole document, as a licence server signs its XML.
    private static string Sign(string xml, RSA key)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      SignedXml signedXml = new SignedXml(doc) { SigningKey = key };
      Reference reference = new Reference { Uri = "" };
      reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
      signedXml.AddReference(reference);
      signedXml.ComputeSignature();
      doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
      return doc.OuterXml;
    }

    [Fact]
    public void SignedPropertiesVerifyWithTheirKeyOnlyAndTamperedOnesAreRefused()
    {
      using (RSA key = RSA.Create())
      using (RSA otherKey = RSA.Create())
      {
        key.KeySize = 1024;
        otherKey.KeySize = 1024;
        string signed = Sign("<ProductProperties><Settings Name=\"A1B2\"><PP Name=\"Seats\" Value=\"5\" /></Settings></ProductProperties>", key);
        QlmProductProperties properties = new QlmProductProperties();

        Assert.True(properties.ValidateSignature(signed, key.ToXmlString(false), out string error), error);
        Assert.False(properties.ValidateSignature(signed.Replace("Value=\"5\"", "Value=\"50\""), key.ToXmlString(false), out error));
        Assert.False(properties.ValidateSignature(signed, otherKey.ToXmlString(false), out error));
      }
    }
  }
}
