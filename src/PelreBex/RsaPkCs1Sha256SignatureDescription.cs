/*
 * Describes RSA PKCS#1 signatures with SHA-256 by naming the key, digest, formatter and
 * deformatter classes, which CryptoConfig resolves by name.
 */
using System.Security.Cryptography;

namespace PelreBex
{
    public class RsaPkCs1Sha256SignatureDescription : SignatureDescription
    {
        public RsaPkCs1Sha256SignatureDescription()
        {
            KeyAlgorithm = @"System.Security.Cryptography.RSACryptoServiceProvider";
            DigestAlgorithm = @"System.Security.Cryptography.SHA256Managed";
            FormatterAlgorithm = @"System.Security.Cryptography.RSAPKCS1SignatureFormatter";
            DeformatterAlgorithm = @"System.Security.Cryptography.RSAPKCS1SignatureDeformatter";
        }

        override public AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
        {
            // The deformatter is created from its type name, then given the verifying key and the
            // digest name so it checks SHA-256 hashes.
            AsymmetricSignatureDeformatter item = (AsymmetricSignatureDeformatter)CryptoConfig.CreateFromName(DeformatterAlgorithm);
            item.SetKey(key);
            item.SetHashAlgorithm(DigestAlgorithm);

            return item;
        }
    }
}
