using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Numerics;
using System.Text;
using QlmIO;

namespace EvmeVia
{
    /// <summary>
    /// Class that offers ECDSA (elliptic curve digital signature algorithm) methods for license key 
    /// validation, generation and evaluation. 
    /// Three ECDSA-algorithms can be chosen - the keys are either 5, 10 or 16 bytes long.
    /// </summary>
    public class IsCrypto
    {
        /// <summary>
        /// A ReadOnlyCollection of available key lengths that can be used.
        /// </summary>
        public static ReadOnlyCollection<int> SupportedKeyLengths;

        private readonly EllipticCurveDsa algorithm;

        static IsCrypto()
        {
            List<int> keyLengths = new List<int>();
            keyLengths.Add(5);
            keyLengths.Add(10);
            keyLengths.Add(16);
            // The read-only wrapper stops callers from adding lengths through this collection. The
            // constructor check below depends on this exact list.
            SupportedKeyLengths = keyLengths.AsReadOnly();
        }

        private static EllipticCurveDsa Dsa40()
        {
            // These are the 5-byte parameters. The three-argument point constructor reduces the
            // base point modulo prime.
            BigInteger prime = 609974289077L;
            BigInteger a = 255468607911L, b = 619685643, c = 609972751777L,
                e = 387449541599L, f = 343490943736L;
            EllipticCurve curve = new(prime, a, b);
            EllipticCurvePoint curvePoint = new(e, f, prime);

            // The last argument must match the key length that selects this method in the
            // constructor.
            EllipticCurveDsa dsa40 = new EllipticCurveDsa(curve, c, curvePoint, 5);
            return dsa40;
        }

        private static EllipticCurveDsa Dsa80()
        {
            BigInteger prime = System.Numerics.BigInteger.Parse("547878184909251516820022533497945026566861361179");
            BigInteger a = System.Numerics.BigInteger.Parse("365262751387");
            BigInteger b = System.Numerics.BigInteger.Parse("327965835604");
            BigInteger c = System.Numerics.BigInteger.Parse("89258578988");
            BigInteger d = System.Numerics.BigInteger.Parse("547877498626");
            BigInteger f = System.Numerics.BigInteger.Parse("463076369925");
            EllipticCurve curve = new(prime, a, b);
            // This set and the 16-byte set use the same prime but different curve coefficients and
            // base point.
            EllipticCurvePoint curvePoint = new(d, f, prime);

            EllipticCurveDsa dsa80 = new EllipticCurveDsa(curve, c, curvePoint, 10);
            return dsa80;
        }

        private static EllipticCurveDsa Dsa128()
        {
            BigInteger prime = System.Numerics.BigInteger.Parse("547878184909251516820022533497945026566861361179");
            BigInteger a = System.Numerics.BigInteger.Parse("547878184909251516820022533317598341665091864385");
            BigInteger b = System.Numerics.BigInteger.Parse("75483485489265192440300826416177049184294538776");
            BigInteger c = System.Numerics.BigInteger.Parse("75483485489265192440300826416184125779987228474");
            BigInteger e = System.Numerics.BigInteger.Parse("95914016904934413627684609781335038703818425050");
            BigInteger f = System.Numerics.BigInteger.Parse("384983968984696390155316982466309022039001511072");
            EllipticCurve curve = new(prime, a, b);
            EllipticCurvePoint curvePoint = new(e, f, prime);

            EllipticCurveDsa dsa128 = new EllipticCurveDsa(curve, c, curvePoint, 16);
            return dsa128;
        }


        /// <summary>
        /// Gets the ECDSA algorithm with all its properties like key length that is used by the current instance.
        /// </summary>
        public EllipticCurveDsa Algorithm => algorithm;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsCrypto"/> class with the stated 
        /// key length. The key length should be 5, 10 or 16; the default is 5.
        /// </summary>
        /// <param name="keyLength">
        /// The length of the key to generate or use, in bytes.
        /// </param>
        public IsCrypto(int keyLength = 5)
        {
            // Only 5, 10 and 16 pass. The chain below relies on this, because any other length
            // would fall through to Dsa128.
            if (!SupportedKeyLengths.Contains(keyLength))
                throw new ArgumentOutOfRangeException(nameof(keyLength), keyLength,
                    "The given key length is not included in the list of supported key lengths.");

            // 5 maps to Dsa40, 10 to Dsa80, and the remaining value, 16, to Dsa128.
            algorithm = keyLength == 5 ? Dsa40() :
                keyLength == 10 ? Dsa80() :
                Dsa128();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsCrypto"/> class with the given
        /// ECDSA algorithm and its parameters.
        /// </summary>
        /// <param name="algorithm">
        /// The ECDSA algorithm that contains all parameters for the algorithm. 
        /// </param>
        public IsCrypto(EllipticCurveDsa algorithm)
        {
            // A null algorithm is rejected here, so every other member can use algorithm without a
            // null check.
            this.algorithm = algorithm ?? throw new ArgumentNullException(nameof(algorithm));
        }

        /// <summary>
        /// Generates a private and a public key for signing and verification.
        /// </summary>
        /// <param name="privateKey">
        /// The private key stored in a string.
        /// </param>
        /// <param name="publicKey">
        /// The public key stored in a string.
        /// </param>
        public void GenerateKeyPair(out string privateKey, out string publicKey)
        {
            algorithm.GenerateKeyPair(out byte[] privateKeyB, out byte[] publicKeyB);

            privateKey = Convert.ToBase64String(privateKeyB);
            publicKey = Convert.ToBase64String(publicKeyB);
            // Only the byte copy is cleared. The returned Base64 string still holds the private
            // key.
            Array.Clear(privateKeyB, 0, privateKeyB.Length);
        }

        /// <summary>
        /// Loads a private key from a given key file and validates it.
        /// </summary>
        /// <param name="keyFilePath">
        /// The file path of the file containing the private key.
        /// </param>
        /// <returns>
        /// The private key contained in a string
        /// </returns>
        /// <exception cref="KeyIOException">
        /// If the key could not have been read from a file.
        /// </exception>
        /// <exception cref="KeyValidationException">
        /// If the key could not have been validated.
        /// </exception>
        public string LoadAndValidatePrivateKey(string keyFilePath)
        {
            if (keyFilePath == null)
                throw new ArgumentNullException(nameof(keyFilePath));

            string privateKey = LicenseIO.LoadPrivateKeyFromFile(this, keyFilePath);
            byte[] privateKeyB;
            try
            {
                // A malformed Base64 string is reported as KeyIOException, with the
                // FormatException kept as the inner exception.
                privateKeyB = Convert.FromBase64String(privateKey);
            }
            catch (FormatException e)
            {
                throw new KeyIOException("The private key is not given in Base 64 format. Could not decode the " +
                    "Base 64 into a bytearray.", e);
            }
            // The decoded bytes are only validated. The method returns the original Base64 string.
            algorithm.ValidatePrivateKey(privateKeyB);
            return privateKey;
        }

        /// <summary>
        /// Loads a public key from a given key file and validates it.
        /// </summary>
        /// <param name="keyFilePath">
        /// The file path of the file containing the public key.
        /// </param>
        /// <returns>
        /// The public key contained in a string
        /// </returns>
        /// <exception cref="KeyIOException">
        /// If the key could not have been read from a file.
        /// </exception>
        /// <exception cref="KeyValidationException">
        /// If the key could not have been validated.
        /// </exception>
        public string LoadAndValidatePublicKey(string keyFilePath)
        {
            if (keyFilePath == null)
                throw new ArgumentNullException(nameof(keyFilePath));

            string publicKey = LicenseIO.LoadPrivateKeyFromFile(this, keyFilePath);
            byte[] publicKeyB;
            try
            {
                // A decoding failure is reported the same way as for private keys.
                publicKeyB = Convert.FromBase64String(publicKey);
            }
            catch (FormatException e)
            {
                throw new KeyIOException("The public key is not given in Base 64 format. Could not decode the " +
                    "Base 64 into a bytearray.", e);
            }
            // Validation happens after decoding. The string is returned unchanged.
            algorithm.ValidatePublicKey(publicKeyB);
            return publicKey;
        }

        /// <summary>
        /// Signs the given message with the private key, and returns the signature.
        /// </summary>
        /// <param name="message">
        /// A string containing the message to sign.
        /// </param>
        /// <param name="privateKey">
        /// A string containing the private key which to use for signing.
        /// </param>
        /// <returns>
        /// A string that contains the signature of the message.
        /// </returns>
        /// <exception cref="KeyValidationException">
        /// If the key is seemingly incorrect.
        /// </exception>
        public string SignMessage(string message, string privateKey)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            if (privateKey == null)
                throw new ArgumentNullException(nameof(privateKey));
            
            byte[] privateKeyB;
            try
            {
                privateKeyB = Convert.FromBase64String(privateKey);
            }
            catch (FormatException e)
            {
                // A malformed key string surfaces as KeyIOException before any signing work
                // starts.
                throw new KeyIOException("The private key is not given in Base 64 format. Could not decode the " +
                    "Base 64 into a bytearray.", e);
            }
            
            // Signing and verifying both use UTF-8. Changing the encoding on one side would make
            // equal strings produce different bytes, and verification would fail.
            byte[] messageB = Encoding.UTF8.GetBytes(message);

            string signature = Convert.ToBase64String(algorithm.Sign(messageB, privateKeyB));
            // The decoded key bytes are cleared once the signature has been encoded.
            Array.Clear(privateKeyB, 0, privateKeyB.Length);

            return signature;
        }

        /// <summary>
        /// Verifies if a message, given with its signature, was signed by the private key that uses
        /// the given public key. Returns true if so, and false otherwise.
        /// </summary>
        /// <param name="signature">
        /// A string that contains the signature of the message.
        /// </param>
        /// <param name="message">
        /// A string containing the message to verify.
        /// </param>
        /// <param name="publicKey">
        /// A string containing the public key that belongs to the private key the message was signed with.
        /// </param>
        /// <returns>
        /// True if the signature is valid and the message was signed by the private key,
        /// false otherwise.
        /// </returns>
        public bool VerifyMessage(string signature, string message, string publicKey)
        {
            if (signature == null)
                throw new ArgumentNullException(nameof(signature));
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            if (publicKey == null)
                throw new ArgumentNullException(nameof(publicKey));

            byte[] publicKeyB, signatureB;
            try
            {
                // Unlike SignMessage, bad Base64 in either the key or the signature returns false
                // instead of throwing.
                publicKeyB = Convert.FromBase64String(publicKey);
                signatureB = Convert.FromBase64String(signature);
            }
            catch (FormatException)
            {
                return false;
            }

            byte[] messageB = Encoding.UTF8.GetBytes(message);
            // All three inputs are known to be non-null at this point.
            return algorithm.Verify(signatureB, messageB, publicKeyB);
        }
    }
}
