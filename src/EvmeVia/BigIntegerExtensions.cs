using System;
using System.IO;
using System.Numerics;

namespace EvmeVia
{
    /// <summary>
    /// BigInteger and byte array conversions used by the elliptic curve classes. Numbers are
    /// unsigned and big endian in their byte form.
    /// </summary>
    internal static class BigIntegerExtensions
    {
        /// <summary>
        /// The % operator gives its result the dividend's sign (-7 % 5 is -2). This goes through
        /// FiniteFieldMath.TrueMod instead.
        /// </summary>
        public static BigInteger Mod(this BigInteger value, BigInteger divisor)
        {
            return FiniteFieldMath.TrueMod(value, divisor);
        }

        public static BigInteger ModInverse(this BigInteger value, BigInteger divisor)
        {
            return FiniteFieldMath.ModularMultiplicativeInverse(value, divisor);
        }

        public static BigInteger Pow(this BigInteger value, int exponent)
        {
            return BigInteger.Pow(value, exponent);
        }

        /// <summary>
        /// ToByteArray(int) and ToPaddedByteArray do the same big-endian conversion to the given
        /// length. BigInteger.ToByteArray() without a length is little endian and signed.
        /// </summary>
        public static byte[] ToByteArray(this BigInteger value, int length)
        {
            return BigIntegerHelpers.ToBigEndianByteArray(value, length);
        }

        public static byte[] ToPaddedByteArray(this BigInteger value, int length)
        {
            return BigIntegerHelpers.ToBigEndianByteArray(value, length);
        }

        public static byte[] ToPaddedByteArray(this EllipticCurvePoint point, int length)
        {
            return point.Encode(length);
        }

        /// <summary>
        /// Both of these read the bytes as big endian. new BigInteger(byte[]) reads little endian
        /// two's complement instead.
        /// </summary>
        public static BigInteger ToBigInteger(this byte[] value)
        {
            return BigIntegerHelpers.FromBigEndianByteArray(value);
        }

        public static BigInteger ToUnsignedBigInteger(this byte[] value)
        {
            return BigIntegerHelpers.FromBigEndianByteArray(value);
        }

        public static EllipticCurvePoint ToEllipticCurvePoint(this byte[] value)
        {
            return EllipticCurvePoint.Decode(value);
        }
    }

    /// <summary>
    /// Reads key files for IsCrypto.
    /// </summary>
    internal static class LicenseIO
    {
        /// <summary>
        /// Whitespace and line breaks around the key text are trimmed. Read errors from I/O,
        /// access, bad or unsupported paths become KeyIOException, with the path in the message and
        /// the original as inner exception. Any other exception passes through.
        /// </summary>
        public static string LoadPrivateKeyFromFile(IsCrypto crypto, string keyFilePath)
        {
            try
            {
                return File.ReadAllText(keyFilePath).Trim();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                throw new KeyIOException("The key could not be read from the file " + keyFilePath + ".", e);
            }
        }
    }
}
