using System;
using System.Numerics;
using System.Security.Cryptography;

namespace EvmeVia
{
    /// <summary>
    /// This class represents the Digital Signature Algorithm on Eliptic Curve Group.
    /// Structure ({Curve over Fp}, subgroupOrder, basePoint) defines the Subgroup where DSA runs.
    /// </summary>
    public sealed class EllipticCurveDsa : IDisposable
    {
        /// <summary>
        /// The Elliptic Curve (Prime Group)
        /// </summary>
        private readonly EllipticCurve curve;

        /// <summary>
        /// The Number of the UGroup of the Elliptic Curve
        /// </summary>
        private readonly BigInteger subgroupOrder;

        /// <summary>
        /// The EllipticCurve Point of a Base Point P(x,y) of the Curve,
        /// that has the same order of the Elliptic Curve Group
        /// </summary>
        private readonly EllipticCurvePoint basePoint;

        /// <summary>
        /// The Elliptic Curver Cryptography Key Lenght 
        /// </summary>
        private readonly int keyLength;

        /// <summary>
        /// The Lenght of a DSA signature
        /// </summary>
        private readonly int signatureLength;

        /// <summary>
        /// Random generator used to create private key.
        /// The RNG is cryptographically safe.It uses a default crypto API provider
        /// </summary>
        private RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

        /// <summary>
        /// Hash function used to hash messages.
        /// It uses a default crypto API provider 
        /// </summary>
        private SHA1CryptoServiceProvider hash = new SHA1CryptoServiceProvider();

        /// <summary>
        /// The Class Constructor with given Parameters
        /// </summary>
        /// <param name="curve">The Elliptic Curver</param>
        /// <param name="subgroupOrder">The UGroup Order</param>
        /// <param name="basePoint">The Base Point</param>
        /// <param name="keyLength">The Curve Key Lenght</param>
        public EllipticCurveDsa(EllipticCurve curve, BigInteger subgroupOrder, EllipticCurvePoint basePoint, int keyLength)
        {
            // Validation happens before any field is assigned, so a rejected argument leaves no
            // partly built instance.
            if (curve == null)
                throw new ArgumentNullException("curve");

            if (subgroupOrder <= 0)
                throw new ArgumentOutOfRangeException(nameof(subgroupOrder), subgroupOrder, $"Parameter {nameof(subgroupOrder)} must be positive integer.");

            // Both base point coordinates must be below the subgroup order.
            if (basePoint.X >= subgroupOrder || basePoint.Y >= subgroupOrder)
                throw new ArgumentOutOfRangeException(nameof(basePoint), basePoint, $"Parameter {nameof(basePoint)} must be I'identity element.");

            // This keeps keyLength * 8 in the next check from overflowing int.
            if (keyLength > int.MaxValue / 8)
                throw new ArgumentOutOfRangeException(nameof(keyLength), keyLength, $"Parameter {nameof(keyLength)} is to big. Max allowed {int.MaxValue} bytes length.");

            // The subgroup order must fit in keyLength bytes. For example, keyLength 20 requires
            // an order below 2^160.
            if (subgroupOrder >= BigInteger.Pow(2, keyLength * 8))
                throw new ArgumentOutOfRangeException(nameof(keyLength), keyLength, $"Parameter {nameof(keyLength)} is too short for the subgroup order.");

            this.curve = curve;
            this.subgroupOrder = subgroupOrder;
            this.basePoint = basePoint;
            this.keyLength = keyLength;
            // A signature holds two values of keyLength bytes each.
            this.signatureLength = 2 * keyLength;
        }

        /// <summary>
        /// The UGroup Order
        /// </summary>
        public BigInteger SubgroupOrder
        {
            get { return subgroupOrder; }
        }

        /// <summary>
        /// The Eliptic Curve
        /// </summary>
        public EllipticCurve Curve
        {
            get { return curve; }
        }

        /// <summary>
        /// The Base Point
        /// </summary>
        public EllipticCurvePoint BasePoint
        {
            get { return basePoint; }
        }

        /// <summary>
        /// The Eliptic Curve Cryptography Lenght
        /// </summary>
        public int KeyLength
        {
            get { return keyLength; }
        }

        /// <summary>
        /// The DSA Signature Lenght
        /// </summary>
        public int SignatureLength
        {
            get { return signatureLength; }
        }


        /// <summary>
        /// Generate new random private key.
        /// </summary>
        /// <returns>New private key for current dsa instance </returns>
        private BigInteger GeneratePrivateKey()
        {
            return GenerateRandomBigInteger(null);
        }

        /// <summary>
        /// Generates a random integer between 1 and the subgroup order minus one,
        /// optionally mixed with the given bytes.
        /// </summary>
        /// <param name="mixin">Optional bytes of key length mixed into the random bytes</param>
        /// <returns>New random integer</returns>
        private BigInteger GenerateRandomBigInteger(byte[] mixin)
        {
            if (mixin != null && mixin.Length != keyLength)
                throw new ArgumentOutOfRangeException(nameof(mixin), mixin, $"Must be same length as {nameof(keyLength)}.");

            // One byte beyond keyLength widens the random value's range before it is reduced by
            // the order.
            var random = new byte[keyLength + 1];
            rng.GetBytes(random);

            if (mixin != null)
            {
                // Only the first keyLength bytes are mixed, and the extra byte stays purely
                // random.
                for (int i = 0; i < keyLength; i++)
                    random[i] ^= mixin[i];

                // With a mixin, the buffer is replaced by its SHA-1 digest of 20 bytes.
                random = hash.ComputeHash(random);
            }

            // Reducing mod (order - 1) and adding 1 yields a value in [1, order - 1]. For example,
            // with order 11 the result is x mod 10 + 1, which lies in 1..10.
            return random.ToUnsignedBigInteger().Mod(subgroupOrder - 1) + 1;
        }

        /// <summary>
        /// Hashes the given message to a byte sequence of key length.
        /// </summary>
        /// <param name="message">The message to Hash</param>
        /// <returns>The Hashed Message</returns>
        private byte[] GeneratePublicHash(byte[] message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            var generatedHash = hash.ComputeHash(message);
            var array = new byte[keyLength];

            // Copying keyLength bytes requires keyLength to be at most the 20-byte SHA-1 digest
            // size; otherwise BlockCopy throws.
            System.Buffer.BlockCopy(generatedHash, 0, array, 0, keyLength);
            // The right shift clears the top bit, so the value is below 2^(8 * keyLength - 1)
            // before it is padded back to keyLength bytes.
            return (array.ToUnsignedBigInteger() >> 1).ToPaddedByteArray(keyLength);
        }

        /// <summary>
        /// Check if the given BIG Integer Value is Valid 
        /// </summary>
        /// <param name="value">The Given Value</param>
        /// <returns></returns>
        private bool IsValidPublicIndex(BigInteger value)
        {
            // The index must lie in [1, order - 1] and be coprime with the order. For a prime
            // order, every index in that range passes the gcd test.
            return value > 0 && value < subgroupOrder && BigInteger.GreatestCommonDivisor(value, subgroupOrder) == 1;
        }

        /// <summary>
        /// Check if the given Public Key is valid
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool IsValidPublicPoint(EllipticCurvePoint point)
        {
            // Rejects the identity and off-curve points, and requires order * P to be the identity
            // so the point lies in the subgroup.
            return point != EllipticCurve.TrivialPoint &&
                curve.CheckIsOnCurve(point) &&
                curve.ScalarMultiply(point, 1) == point &&
                curve.ScalarMultiply(point, subgroupOrder) == EllipticCurve.TrivialPoint;
        }

        /// <summary>
        /// Generates a new and random public and private key pair.
        /// </summary>
        /// <param name="privateKey">Byte Sequence of the Private key </param>
        /// <param name="publicKey">Byte Sequence of the Public key</param>
        public void GenerateKeyPair(out byte[] privateKey, out byte[] publicKey)
        {
            BigInteger privateIndex = BigInteger.One;
            EllipticCurvePoint publicPoint = EllipticCurve.TrivialPoint;
            // A single counter is shared by the index loop and the point loop, so at most
            // maximumTries attempts are made across both.
            int tries = 0;
            int maximumTries = 5;

            while (tries < maximumTries)
            {
                try
                {
                    do
                    {
                        privateIndex = GeneratePrivateKey();
                        if (IsValidPublicIndex(privateIndex))
                            break;
                    }
                    while (tries++ < maximumTries);
                }
                catch (CryptographicException e)
                {
                    // Failures of the random provider surface as KeyGenerationException.
                    throw new KeyGenerationException("Something went wrong with the underlying CryptoServiceProvider when generating the private key.", e);
                }

                // The inner loop ran out of attempts without a valid index.
                if (tries >= maximumTries)
                    break;

                publicPoint = curve.ScalarMultiply(basePoint, privateIndex);
                if (IsValidPublicPoint(publicPoint))
                    break;

                tries++;
            }

            // Reaching the limit means no valid pair was found in maximumTries attempts.
            if (tries >= maximumTries)
                throw new KeyGenerationException($"Completed {maximumTries} tries to generate a public key but non of the public keys were valid.");
            else
            {
                try
                {
                    privateKey = privateIndex.ToPaddedByteArray(keyLength);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw new KeyGenerationException("An Error happened during the Generate key operation", e);
                }

                try
                {
                    // The public key is 2 * keyLength bytes, matching the length checks in
                    // ValidatePublicKey and Verify.
                    publicKey = publicPoint.ToPaddedByteArray(2 * keyLength);
                }
                catch (ArgumentOutOfRangeException e)
                {

                    throw new KeyGenerationException("An Error happened during the Generate key operation", e);
                }
            }
        }

        /// <summary>
        /// Computes a public key associated to given privateKey.
        /// </summary>
        /// <returns>The computed public key</returns>
        public byte[] GetPublicKey(byte[] privateKey)
        {
            if (privateKey == null)
                throw new ArgumentNullException(nameof(privateKey));

            BigInteger index;
            try
            {
                index = privateKey.ToUnsignedBigInteger();
            }
            catch (FormatException e)
            {

                // Unparseable key bytes are reported as ArgumentException, the same type as the
                // range failures below.
                throw new ArgumentException($"The given {nameof(privateKey)} is not a valid dsa privateKey.", e);
            }

            if (!IsValidPublicIndex(index))
                throw new ArgumentException($"The given {nameof(privateKey)} is not a valid dsa privateKey.");


            var resultingPoint = curve.ScalarMultiply(this.basePoint, index);
            if (!IsValidPublicPoint(resultingPoint))
                throw new ArgumentException($"The given {nameof(privateKey)} is not a valid dsa privateKey.");

            return resultingPoint.ToPaddedByteArray(keyLength * 2);
        }

        /// <summary>
        /// Validates whether the given public and private key pair belong to each other.
        /// </summary>
        public void ValidateKeyPair(byte[] privateKey, byte[] publicKey)
        {
            // Both keys are validated first, so the index passed to ScalarMultiply is in range and
            // the public point is in the subgroup.
            ValidatePrivateKey(privateKey);
            ValidatePublicKey(publicKey);

            var index = privateKey.ToUnsignedBigInteger();
            var referencePublicPoint = curve.ScalarMultiply(this.basePoint, index);
            EllipticCurvePoint publicPoint = publicKey.ToEllipticCurvePoint();

            // The pair belongs together only if recomputing index * BasePoint reproduces the given
            // public point.
            if (publicPoint != referencePublicPoint)
                throw new ArgumentException("The given keys do not belong to each other.");
        }

        /// <summary>
        /// Validates whether the given private key is valid in current dsa algorithm.
        /// </summary>
        /// <param name="value">The value to validate</param>
        public void ValidatePrivateKey(byte[] value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            BigInteger privateIndex;
            try
            {
                privateIndex = value.ToUnsignedBigInteger();
            }
            catch (FormatException e)
            {
                throw new ArgumentException($"The given {nameof(value)} is not a valid dsa privateKey.", e);
            }

            if (!IsValidPublicIndex(privateIndex))
                throw new ArgumentException($"The given {nameof(value)} is not a valid dsa privateKey.");
        }

        /// <summary>
        /// Validates whether the given public key is valid in current dsa algorithm.
        /// </summary>
        /// <param name="value">The Value to validate</param>
        public void ValidatePublicKey(byte[] value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            // Only an exact length of 2 * keyLength is accepted.
            if (value.Length != keyLength * 2)
                throw new ArgumentException($"The given {nameof(value)} is not a valid dsa privateKey.");

            var publicPoint = value.ToEllipticCurvePoint();
            if (!IsValidPublicPoint(publicPoint))
                throw new ArgumentException("The given " + nameof(value) + " is not a valid dsa privateKey.");
        }


        /// <summary>
        /// Computes a signature of the given message.
        /// </summary>
        /// <param name="message">The message to Sign</param>
        /// <param name="privateKey">The privateKey</param>
        /// <returns>Message signature</returns>
        public byte[] Sign(byte[] message, byte[] privateKey)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            if (privateKey == null)
                throw new ArgumentNullException(nameof(privateKey));

            BigInteger privateValue;
            try
            {
                privateValue = privateKey.ToUnsignedBigInteger();
            }
            catch (FormatException e)
            {
                throw new ArgumentException($"The given {nameof(privateKey)} is not a valid dsa privateKey.", e);
            }

            if (!IsValidPublicIndex(privateValue))
                throw new ArgumentException($"The given {nameof(privateKey)} is not a valid dsa privateKey.");

            var messageHash = GeneratePublicHash(message);

            var hashedMessage = messageHash.ToUnsignedBigInteger();
            // one-time value, mixed with the message hash
            var nonce = GenerateRandomBigInteger(messageHash);
            var noncePoint = curve.ScalarMultiply(this.basePoint, nonce);

            // first signature part
            var first = noncePoint.X;
            // r = (X of kG + e) mod n, where k is the nonce and e the hashed message.
            first = (first + hashedMessage).Mod(subgroupOrder);

            // second signature part
            var second = (nonce - privateValue * first).Mod(subgroupOrder);

            // Layout is r followed by s, each padded to keyLength bytes.
            var signature = new byte[SignatureLength];
            var firstAsArray = first.ToPaddedByteArray(keyLength);
            var secondAsArray = second.ToPaddedByteArray(keyLength);

            Buffer.BlockCopy(firstAsArray, 0, signature, 0, keyLength);
            Buffer.BlockCopy(secondAsArray, 0, signature, keyLength, keyLength);

            return signature;
        }

        /// <summary>
        /// Validates the signature of the given message.
        /// </summary>
        /// <param name="signature">The messages signature to verify</param>
        /// <param name="message">The signed message</param>
        /// <param name="publicKey">The used publicKey</param>
        /// <returns>True, if the given signature belongs to the given signed message</returns>
        public bool Verify(byte[] signature, byte[] message, byte[] publicKey)
        {
            if (signature == null)
                throw new ArgumentNullException("signature");

            if (message == null)
                throw new ArgumentNullException("message");

            if (publicKey == null)
                throw new ArgumentNullException("publicKey");

            // Malformed lengths make verification fail with false, while null arguments throw.
            if (signature.Length != SignatureLength)
                return false;

            if (publicKey.Length != keyLength * 2)
                return false;

            var getPublicPoint = publicKey.ToEllipticCurvePoint();
            if (!IsValidPublicPoint(getPublicPoint))
                return false;

            var hashedMessage = GeneratePublicHash(message).ToUnsignedBigInteger();
            var first = new byte[keyLength];
            var second = new byte[keyLength];

            Buffer.BlockCopy(signature, 0, first, 0, keyLength);
            Buffer.BlockCopy(signature, keyLength, second, 0, keyLength);

            var firstAsBigInt = first.ToUnsignedBigInteger();
            var secondAsBigInt = second.ToUnsignedBigInteger();

            // Both halves must lie in [1, order - 1]; zero is rejected.
            if (firstAsBigInt < 1 || firstAsBigInt >= subgroupOrder || secondAsBigInt < 1 || secondAsBigInt >= subgroupOrder)
                return false;

            // s * G + r * Q = (k - d * r) * G + r * d * G = k * G, so the sum recovers the
            // signer's nonce point.
            var firstBasePoint = curve.ScalarMultiply(this.basePoint, secondAsBigInt);
            var secondBasePoint = curve.ScalarMultiply(getPublicPoint, firstAsBigInt);
            var thirdBasePoint = curve.Add(firstBasePoint, secondBasePoint);
            var tempValue = (thirdBasePoint.X + hashedMessage).Mod(subgroupOrder);

            // The signature holds only when (X of kG + e) mod n reproduces r.
            return firstAsBigInt == tempValue;
        }

        void IDisposable.Dispose()
        {
            hash.Dispose();
        }
    }
}
