/*
 * Wraps an RSA key pair for encrypting text, exporting keys and signing or checking XML. The
 * constructor creates a fresh key pair of the requested size in a CSP provider and a CNG object.
 * The key setters replace the keys in both. Every encryption, export, signing and verification
 * step runs on the CSP provider, so setting a key before these calls decides which key they use.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Security.Cryptography.Xml;
using QlmLicenseLib;

namespace PelreBex
{
  public partial class IsRSACrypt : IDisposable
  {
    /// <summary>
    /// Key size in bits as passed to the constructor.
    /// </summary>
    private int m_BitStrength = 1024;

    private string m_PublicKeyXml = string.Empty;
    private string m_PrivateKeyXml = string.Empty;
    /// <summary>
    /// Error text written when Encrypt runs before any public key XML has been set.
    /// </summary>
    private string m_MissingPublicKeyError = StringTable.GetString2(71394);
    private RSACryptoServiceProvider m_rsaCryptoServiceProvider = null;
    /// <summary>
    /// Receives the same keys as the CSP provider through the key setters.
    /// </summary>
    private RSACng m_rsaCng = null;
    const int _providerType = 1;
    const string _pemPrivatePrefix = "";

    /// <summary>
    /// Guesses the key size from the length of the private key XML: null or whitespace gives 1024,
    /// 1501 to 2999 characters give 2048, and 3000 or more give 4096. For example, a 1600-character
    /// string gives 2048, and exactly 1500 gives 1024.
    /// </summary>
    public static int GetBitStrengthFromPrivateKey(string prk)
    {
      int iResult;
      iResult = 1024;

      if (string.IsNullOrWhiteSpace(prk) == false)
      {
        if (prk.Length >= 3000)
        {
          iResult = 4096;
        }
        else if (prk.Length > 1500)
        {
          iResult = 2048;
        }
      }

      return iResult;
    }

    /// <summary>
    /// Both providers generate their own key pairs of bitStrength bits. PersistKeyInCsp = false
    /// keeps the generated key out of the machine key store.
    /// </summary>
    public IsRSACrypt(string containerName, int bitStrength)
    {
      m_BitStrength = bitStrength;

      CspParameters cspParams = new CspParameters(1);
      if (string.IsNullOrWhiteSpace(containerName) == false)
        cspParams.KeyContainerName = containerName;
      cspParams.Flags = CspProviderFlags.UseMachineKeyStore;

      this.m_rsaCryptoServiceProvider = new RSACryptoServiceProvider(bitStrength, null);
      this.m_rsaCng = new RSACng(bitStrength);
      this.m_rsaCryptoServiceProvider.PersistKeyInCsp = false;
    }

    public void Dispose()
    {
      if (this.m_rsaCryptoServiceProvider != null)
      {
        this.m_rsaCryptoServiceProvider.PersistKeyInCsp = false;
      }
    }

    /// <summary>
    /// Loads RSAKeyValue XML into both providers. The stored text is what Encrypt checks to decide
    /// whether a public key was supplied.
    /// </summary>
    public string PublicKey
    {
      set
      {
        m_PublicKeyXml = value;

        this.m_rsaCryptoServiceProvider.FromXmlString(value);
        this.m_rsaCng.FromXmlString(value);
      }
    }

    public string PrivateKey
    {
      set
      {
        m_PrivateKeyXml = value;

        this.m_rsaCryptoServiceProvider.FromXmlString(value);
        this.m_rsaCng.FromXmlString(value);
      }
    }

    /// <summary>
    /// The text is turned into UTF-8 bytes, encrypted with OAEP or PKCS#1 v1.5 padding, and
    /// returned as Base64. RSA limits the input size: a 1024-bit key takes at most 86 bytes with
    /// OAEP-SHA1 and 117 bytes with v1.5.
    /// </summary>
    public string Encrypt(string text, bool useOAEPPadding)
    {
      if (string.IsNullOrWhiteSpace(m_PublicKeyXml))
      {
        TelroNex.WriteError(m_MissingPublicKeyError, 0, "IsRSACrypt");
      }

      string sResult;

      var chipertext = Encoding.UTF8.GetBytes(text);
      var encryptedMessage = this.m_rsaCryptoServiceProvider.Encrypt(chipertext, useOAEPPadding);

      sResult = Convert.ToBase64String(encryptedMessage);

      return sResult;
    }

    /// <summary>
    /// Exports the current key pair: privateKey is the full XML with private parameters, and
    /// publicKey holds only Modulus and Exponent. On any exception both outputs stay empty and the
    /// method returns false.
    /// </summary>
    public bool GenerateKeysForEncryptionWithPrivateKey(out string privateKey, out string publicKey)
    {
      var rsa = this.m_rsaCryptoServiceProvider;
      string privateKeyWithPublicKeyXmlString;
      string publicKeyXmlString;

      var success = false;

      privateKey = string.Empty;
      publicKey = string.Empty;

      try
      {
        privateKeyWithPublicKeyXmlString = rsa.ToXmlString(true);
        publicKeyXmlString = rsa.ToXmlString(false);

        privateKey = privateKeyWithPublicKeyXmlString;

        var keyXmlDoc = new XmlDocument();
        keyXmlDoc.LoadXml(privateKeyWithPublicKeyXmlString);

        var element = keyXmlDoc.SelectSingleNode("RSAKeyValue/Modulus");

        // currently unused
        var modulus = string.Empty;
        if (element != null)
          modulus = element.InnerText;

        publicKey = publicKeyXmlString;

        success = true;
      }
      catch
      { }

      return success;
    }

    /// <summary>
    /// publicKey is the standard public XML, but privateKey is the Base64 text of Modulus and Q
    /// joined by a comma, for example "modulus,q". A missing node leaves its part empty, as in
    /// ",q".
    /// </summary>
    public bool GenerateKeysForEncryptionWithPublicKey(out string privateKey, out string publicKey)
    {
      var rsa = this.m_rsaCryptoServiceProvider;
      string privateKeyWithPublicKeyXmlString;
      string publicKeyXmlString;

      var success = false;

      privateKey = string.Empty;
      publicKey = string.Empty;

      try
      {
        privateKeyWithPublicKeyXmlString = rsa.ToXmlString(true);
        publicKeyXmlString = rsa.ToXmlString(false);

        publicKey = publicKeyXmlString;

        var keyXmlDoc = new XmlDocument();
        keyXmlDoc.LoadXml(privateKeyWithPublicKeyXmlString);

        var element = keyXmlDoc.SelectSingleNode("RSAKeyValue/Modulus");

        var modulus = string.Empty;
        if (element != null)
          modulus = element.InnerText;

        element = keyXmlDoc.SelectSingleNode("RSAKeyValue/Q");

        var q = string.Empty;
        if (element != null)
          q = element.InnerText;

        privateKey = string.Join(",", modulus, q);

        success = true;
      }
      catch
      { }

      return success;
    }

    /// <summary>
    /// Exports the same two XML strings as the private-key variant, without parsing them.
    /// </summary>
    public bool GenerateKeys(out string privateKey, out string publicKey)
    {
      var rsa = this.m_rsaCryptoServiceProvider;
      privateKey = string.Empty;
      publicKey = string.Empty;

      var Result = false;

      try
      {
        privateKey = rsa.ToXmlString(true);
        publicKey = rsa.ToXmlString(false);

        Result = true;
      }
      catch
      {
      }

      return Result;
    }

    /// <summary>
    /// Signs the whole document and appends an enveloped Signature element to its root. It then
    /// writes the document unindented through UTF-8. With writeBOM true, the BOM bytes decode to a
    /// leading U+FEFF character in the returned string.
    /// </summary>
    public string SignXml(string xmlFragment, bool writeBOM, ESignatureAlgorithm signatureAlgorithm)
    {
      var doc = new XmlDocument();

      var ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlFragment));
      ms.Flush();
      ms.Position = 0;
      doc.Load(ms);

      var signedXmlDocument = this.GetSignedXml(doc, signatureAlgorithm);

      var xmlDigitalSignature = signedXmlDocument.GetXml();

      doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));

      System.Text.Encoding encoding = new UTF8Encoding(writeBOM);

      var outputStream = new MemoryStream();
      var xmlTextWriter = new XmlTextWriter(outputStream, encoding);
      xmlTextWriter.Formatting = Formatting.None;

      doc.WriteContentTo(xmlTextWriter);
      xmlTextWriter.Flush();

      byte[] xmlBytes = outputStream.ToArray();
      return Encoding.UTF8.GetString(xmlBytes);
    }

    /// <summary>
    /// Requires exactly one element whose qualified name is "Signature", so a prefixed name such as
    /// ds:Signature is not found. The check uses the public part of the provider's current key.
    /// </summary>
    public bool VerifyXml(string xmlFragment)
    {
      var xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(xmlFragment);

      var signedXml = new SignedXml(xmlDoc);

      var nodeList = xmlDoc.GetElementsByTagName("Signature");

      if (nodeList.Count <= 0)
        throw new CryptographicException("The provided XMLDocument did not contain a Signature element.");

      if (nodeList.Count >= 2)
        throw new CryptographicException("The provided XMLDocument contains more than one signature element.");

      signedXml.LoadXml((XmlElement)nodeList[0]);

      return signedXml.CheckSignature(this.m_rsaCryptoServiceProvider);
    }

    /// <summary>
    /// Signs with C14N canonicalization and an RSA-SHA1 or RSA-SHA256 signature method. SigningKey
    /// must be set before ComputeSignature.
    /// </summary>
    private SignedXml GetSignedXml(XmlDocument doc, ESignatureAlgorithm a)
    {
      var signedXml = new SignedXml(doc);

      if (a == ESignatureAlgorithm.Sha256)
      {
        // Registers the SHA-256 signature description under its URI on each SHA-256 call, so the
        // XML signature engine can resolve that algorithm.
        CryptoConfig.AddAlgorithm(typeof(RsaPkCs1Sha256SignatureDescription), "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256");
      }

      var canonicalizationMethodTransform = new XmlDsigC14NTransform();
      signedXml.SignedInfo.CanonicalizationMethod = canonicalizationMethodTransform.Algorithm;

      var signatureMethod = (a == ESignatureAlgorithm.Sha256) ? SignedXml.XmlDsigRSASHA256Url : SignedXml.XmlDsigRSASHA1Url;
      signedXml.SignedInfo.SignatureMethod = signatureMethod;

      var reference = GetReference(a);
      signedXml.AddReference(reference);

      signedXml.SigningKey = m_rsaCryptoServiceProvider;

      signedXml.ComputeSignature();

      return signedXml;
    }


    /// <summary>
    /// The empty Uri references the whole containing document. The enveloped transform removes the
    /// Signature element from the digest, so appending it later does not change what was signed.
    /// </summary>
    private static Reference GetReference(ESignatureAlgorithm a)
    {
      var reference = new Reference();

      reference.Uri = "";

      var transform = new XmlDsigEnvelopedSignatureTransform();
      reference.AddTransform(transform);

      // For SHA-256, exclusive canonicalization runs after the enveloped transform, and the digest
      // uses SHA-256.
      if (a == ESignatureAlgorithm.Sha256)
      {
        var xmldiginv6 = new XmlDsigExcC14NTransform();

        reference.AddTransform(xmldiginv6);

        reference.DigestMethod = SignedXml.XmlDsigSHA256Url;
      }
      else
      {
        // For SHA-1, the digest method URI comes from the string table.
        reference.DigestMethod = StringTable.GetString2(76874);
      }

      return reference;
    }

    /// <summary>
    ///   Enumerated type for the signature algorithms supported by QLM
    /// </summary>
    public enum ESignatureAlgorithm
    {
      /// <summary>
      ///   The Sha1 signature algorithm
      /// </summary>
      [Description("SHA1 Signature")]
      Sha1 = 1,

      /// <summary>
      ///   The Sha256 signature algorithm
      /// </summary>
      [Description("SHA256 Signature")]
      Sha256 = 2
    }
  }
}
