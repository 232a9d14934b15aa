/*
 * Signs XML text with an enveloped RSA XML-DSig signature and checks such signatures, holding one
 * RSA key object for the life of the instance. A constructor creates that key object at a given
 * size, then the LicenseName or LicenseKey setter replaces its key from RSA key XML; SignXml and
 * VerifySignature both use whatever key it holds at that moment. SignXml parses the text, computes
 * the signature through SignXmlDocument and CreateReference, appends it to the root element and
 * serializes the result. GetKeySize infers a key size from the length of key text alone.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace QlmLicenseLib;

/// <summary>
/// Sign and verify XML with RSA XML Keys. No certificates are required.
/// </summary>
internal class QlmRsaSigner : IDisposable
{
    private const string QlmRsa_ReferenceURI = "";
    private const int QlmRsa_KeySize = 1;
    private const string QlmRsa_XmlNamespace = "QLM";


    /// <summary>
    /// Created by each constructor and shared by signing and verification; the key setters
    /// overwrite its key in place, and Dispose releases it.
    /// </summary>
    private RSA rsaProvider;

    public static int GetKeySize(string prk)
    {
        // Size is inferred from string length only: a 500-character key text fails the first test
        // and passes the second, giving 2048; exactly 700 gives 2048 and exactly 400 gives 1024. A
        // null argument throws NullReferenceException.
        if (prk.Length > 700)
        {
            return 4096;
        }
        else
        {
            if (prk.Length > 400)
            {
                return 2048;
            }
            return 1024;
        }
    }

    /// <summary>
    /// Load a public or private key. You cannot sign without a private key.
    /// </summary>
    private string publicKey = string.Empty;

    private string privateKey = string.Empty;

    private int keySize = 1024;

    public QlmRsaSigner()
    {
        CreateProvider(1024);
    }

    public QlmRsaSigner(int keySize)
    {
        CreateProvider(keySize);
    }

    private void CreateProvider(int keySize)
    {
        this.keySize = keySize;
        // Until a key is imported through a setter, the provider holds its own generated key of
        // this size, so signatures made then verify only with this same instance.
        rsaProvider = RSA.Create();
        rsaProvider.KeySize = keySize;
    }

    /// <summary>
    /// Clean up internals
    /// </summary>
    public void Dispose()
    {
        if (rsaProvider != null)
        {
            rsaProvider.Dispose();
        }
    }

    public string LicenseName
    {
        set
        {
            this.publicKey = value;
            // Loads whatever the XML holds into the shared provider, so private parameters in it
            // let this instance sign as well. The string is stored before parsing, so malformed
            // XML throws here with publicKey already changed.
            rsaProvider.FromXmlString(value);
        }
    }

    public string LicenseKey
    {
        set
        {
            this.privateKey = value;
            // Same loading path as LicenseName; ComputeSignature needs the private parameters, so
            // signing with only public ones loaded fails.
            rsaProvider.FromXmlString(value);
        }
    }

    /// <summary>
    /// Verfiy the signature of a XML Fragment
    /// </summary>
    public bool VerifySignature(string xmlFragment)
    {
        var doc = new XmlDocument();

        // Without a resolver the parser does not fetch external DTDs or entities named in the
        // input.
        doc.XmlResolver = null;

        doc.LoadXml(xmlFragment);
        SignedXml signedXml = new SignedXml(doc);
        // Matches elements whose qualified name is exactly Signature, so a prefixed signature
        // element is not counted.
        XmlNodeList nodeList = doc.GetElementsByTagName("Signature");

        // Zero or several matches throw to the caller rather than returning false, so missing and
        // ambiguous signatures surface as exceptions.
        if (nodeList.Count <= 0)
        {
            throw new CryptographicException("Verification failed: No ds:Signature was found in the document.");
        }

        if (nodeList.Count >= 2)
        {
            throw new CryptographicException("Verification failed: More that one ds:Signature was found for this document.");
        }

        signedXml.LoadXml((XmlElement)nodeList[0]);

        bool isValid = false;
        try
        {
            // Any exception during checking is logged and becomes a false result; parse errors
            // from LoadXml above are not caught and still propagate.
            isValid = signedXml.CheckSignature(rsaProvider);
        }
        catch (Exception ex)
        {
            Utils.DebugLog(1, 0, "Verify Signature Error", $"Exception:{ex.Message}\n{ex.StackTrace}");
        }
        return isValid;
    }

    /// <summary>
    /// Sign an XML File and return the signed message as a String.
    /// </summary>
    /// <param name="xmlFragment"></param>
    /// <param name="writeBOM">Set to true to write a UTF8 byte order mark, false otherwise.</param>
    /// <returns>The a signed xml string</returns>
    public string SignXml(string xmlFragment, bool writeBOM)
    {
        XmlDocument doc = new XmlDocument();

        doc.XmlResolver = null;

        // The text is encoded as UTF-8 bytes and loaded from a stream whose position is reset to
        // the start before Load reads it.
        MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(xmlFragment));
        input.Flush();
        input.Position = 0;
        doc.Load(input);

        // The signature is computed before it is appended; the enveloped transform leaves the
        // Signature element out of the digest, so adding it afterwards does not invalidate it.
        XmlElement signedXmlElem = SignXmlDocument(doc).GetXml();

        //Add the signature to the end of the document.
        doc.DocumentElement.AppendChild(doc.ImportNode(signedXmlElem, true));

        //Save the signed XML in a memory stream and convert it to a string.
        MemoryStream ms = new MemoryStream();
        // With writeBOM true the writer emits the UTF-8 preamble, and Encoding.UTF8.GetString
        // keeps it, so the returned string then begins with the U+FEFF character.
        var encoding = writeBOM ? Encoding.UTF8 : new UTF8Encoding(false);
        XmlTextWriter xmltw = new XmlTextWriter(ms, encoding);
        // No indentation is added, so the serialized content matches what was digested.
        xmltw.Formatting = Formatting.None;
        doc.WriteTo(xmltw);
        xmltw.Flush();
        byte[] bytes = ms.ToArray();

        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Sign an xml file.
    /// </summary>
    /// <param name="doc"></param>
    private SignedXml SignXmlDocument(XmlDocument doc)
    {
        // ComputeSignature reads both the reference and SigningKey, so both are set first; a key
        // without private parameters makes it throw.
        SignedXml signedXml = new SignedXml(doc);

        // Add the reference to the SignedXml object.
        signedXml.AddReference(CreateReference());

        // Sign the SignedXml document.
        signedXml.SigningKey = rsaProvider;

        // Compute the signature.
        signedXml.ComputeSignature();
        return signedXml;
    }

    private static Reference CreateReference()
    {
        // Create a reference to be signed;
        Reference reference = new Reference();
        reference.Uri = QlmRsa_ReferenceURI;

        // Add an enveloped transformation to the reference.
        XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
        // The enveloped transform removes the signature element from the referenced content before
        // digesting, which lets SignXml place the signature inside the very element it signs.
        reference.AddTransform(env);

        return reference;
    }

    private void FromXmlString(string xmlString)
    {
        // Fields absent from the XML stay null in this default struct.
        var parms = default(RSAParameters);

        var xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlString);

        // Only a root named RSAKeyValue is accepted; children with other names are skipped, empty
        // ones leave their field null, and text that is not Base64 throws FormatException.
        if (xmlDoc.DocumentElement.Name == "RSAKeyValue")
        {
            foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Modulus":
                        parms.Modulus = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "Exponent":
                        parms.Exponent = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "P":
                        parms.P = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "Q":
                        parms.Q = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "DP":
                        parms.DP = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "DQ":
                        parms.DQ = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "InverseQ":
                        parms.InverseQ = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                    case "D":
                        parms.D = string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText);
                        break;
                }
            }
        }
        else
        {
            throw new Exception("Invalid XML RSA key.");
        }

        // Replaces the key in the shared provider, so later signing and verifying use it.
        rsaProvider.ImportParameters(parms);
    }

    #region Private Methods
    //Get the RSA parameters as an xml string
    private string ToXmlString(bool includePrivateParameters)
    {
        // With includePrivateParameters false only Modulus and Exponent are exported, and each
        // null field below renders as an empty element because interpolating null yields empty
        // text.
        RSAParameters parms = rsaProvider.ExportParameters(includePrivateParameters);

        return $"<{QlmRsa_XmlNamespace}KeyValue>" +
               $"<Modulus>{(parms.Modulus != null ? Convert.ToBase64String(parms.Modulus) : null)}</Modulus>" +
               $"<Exponent>{(parms.Exponent != null ? Convert.ToBase64String(parms.Exponent) : null)}</Exponent>" +
               $"<P>{(parms.P != null ? Convert.ToBase64String(parms.P) : null)}</P>" +
               $"<Q>{(parms.Q != null ? Convert.ToBase64String(parms.Q) : null)}</Q>" +
               $"<DP>{(parms.DP != null ? Convert.ToBase64String(parms.DP) : null)}</DP>" +
               $"<DQ>{(parms.DQ != null ? Convert.ToBase64String(parms.DQ) : null)}</DQ>" +
               $"<InverseQ>{(parms.InverseQ != null ? Convert.ToBase64String(parms.InverseQ) : null)}</InverseQ>" +
               $"<D>{(parms.D != null ? Convert.ToBase64String(parms.D) : null)}</D>" +
               $"</{QlmRsa_XmlNamespace}KeyValue>";
    }
    #endregion

}
