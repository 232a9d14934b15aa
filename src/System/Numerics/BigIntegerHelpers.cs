/*
 * Converts BigInteger values to and from two byte layouts: a DER INTEGER element (tag 0x02, a
 * short- or long-form length, then big-endian two's-complement content) and a fixed-width unsigned
 * big-endian array. BigInteger.ToByteArray and the BigInteger byte constructor are little-endian,
 * so each method reverses bytes around them. The helpers share no state and need no call order.
 */
using System;

namespace System.Numerics
{
    internal static class BigIntegerHelpers
    {
        public static byte[] EncodeToDer(BigInteger value)
        {
            var valueBytes = value.ToByteArray();
            Array.Reverse(valueBytes);
            if (valueBytes.Length > int.MaxValue)
            {
                throw new ArgumentOutOfRangeException($"Values that would take more than {int.MaxValue} to encode are unsupported.");
            }

            byte[] encoding;
            var lengthByteEncodingLength = 0;
            // Zero is written as 02 00 with no content bytes, and the copy step below is skipped
            // for it.
            if (value == 0)
            {
                encoding = new byte[2];
                encoding[1] = 0;

            }
            else if (valueBytes.Length < 128)
            {
                // Short form: a content length under 128 fits in the single length byte, e.g. 300
                // gives ToByteArray {2C, 01}, reversed to {01, 2C}, so the encoding is 02 02 01
                // 2C.
                encoding = new byte[2 + valueBytes.Length];
                encoding[1] = Convert.ToByte(valueBytes.Length);
            }
            else
            {
                // Long form: pick the fewest bytes that can hold the content length.
                if (valueBytes.Length <= 255)
                {
                    lengthByteEncodingLength = 1;
                }
                else if (valueBytes.Length <= 65535)
                {
                    lengthByteEncodingLength = 2;
                }
                else if (valueBytes.Length <= 16777215)
                {
                    lengthByteEncodingLength = 3;
                }
                else
                {
                    lengthByteEncodingLength = 4;
                }

                encoding = new byte[2 + lengthByteEncodingLength + valueBytes.Length];
                // The first length byte carries 0x80 plus the count of length bytes that follow,
                // e.g. 200 content bytes give 81 C8.
                encoding[1] = Convert.ToByte(lengthByteEncodingLength | 0x80);
                for (var i = 0; i < lengthByteEncodingLength; i++)
                {
                    // Writes the length most significant byte first, shifting by 8 bits less on
                    // each pass.
                    encoding[i + 2] = Convert.ToByte((valueBytes.Length >> ((lengthByteEncodingLength - i - 1) * 8)) & 0xFF);
                }
            }

            encoding[0] = 0x02;
            if (value != 0)
            {
                // Content starts after the tag, the first length byte and any long-form length
                // bytes.
                Array.Copy(valueBytes, 0, encoding, 2 + lengthByteEncodingLength, valueBytes.Length);
            }

            return encoding;
        }

        public static BigInteger DecodeFromDer(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            if (value.Length < 2)
            {
                throw new FormatException("Encoded values should have at least two bytes.");
            }
            if (value[0] != 0x02)
            {
                throw new FormatException("Encoded value is not an integer type.");
            }

            var length = 0;
            var lengthByteEncodingLength = 0;
            byte[] valueBytes;
            // A clear high bit means the length byte is the length itself.
            if ((value[1] & 0x80) == 0)
            {
                length = value[1];
            }
            else
            {
                // Otherwise the low seven bits count the big-endian length bytes that follow.
                lengthByteEncodingLength = value[1] & 0x7F;
                if (lengthByteEncodingLength > 4)
                {
                    throw new FormatException($"Values that require more than {int.MaxValue} bytes are not supported.");
                }
                for (var i = 0; i < lengthByteEncodingLength; i++)
                {
                    // With four length bytes a leading byte of 0x80 or more sets the int sign bit,
                    // which the negative check below rejects.
                    length |= value[i + 2] << (8 * (lengthByteEncodingLength - i - 1));
                }
                // Signed int overflow will happen: if we're outside the int range
                if (length < 0)
                {
                    throw new FormatException($"Values that require more than {int.MaxValue} bytes are not supported.");
                }
            }
            // Matches the encoder's 02 00 form for zero.
            if (length == 0)
            {
                return BigInteger.Zero;
            }
            // The content must fit in what remains after the header; bytes beyond the stated
            // length are ignored.
            if (length > value.Length - lengthByteEncodingLength - 2)
            {
                throw new FormatException("Array is shorter than the length of the encoded value.");
            }

            valueBytes = new byte[length];
            Array.Copy(value, 2 + lengthByteEncodingLength, valueBytes, 0, length);
            Array.Reverse(valueBytes);
            // The constructor reads two's complement, so a set high bit in the first content byte
            // yields a negative value.
            return new BigInteger(valueBytes);
        }

        /// <summary>
        /// Serializes a nonnegative BigInteger into a big endian byte array of fixed length.
        /// </summary>
        /// <param name="length">Specifies the length in bytes of the returned array.</param>
        /// <returns>Value of the BigInteger.</returns>
        public static byte[] ToBigEndianByteArray(BigInteger value, int length)
        {
            if (value.Sign < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(value), value, "Value must be nonnegative.");
            }
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Value must be positive.");
            }
            var valueBytes = value.ToByteArray();
            // ToByteArray may append a 0x00 sign byte, e.g. 255 gives {FF, 00}; with length 1 that
            // extra byte is allowed only because it is zero.
            if (valueBytes.Length > length + 1 || valueBytes.Length == length + 1 && valueBytes[length] != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Length is too short to accomodate the integer.");
            }

            Array.Reverse(valueBytes);
            var result = new byte[length];
            if (valueBytes.Length == length + 1)
            {
                // After reversal the sign byte comes first, so it is skipped.
                Array.Copy(valueBytes, 1, result, 0, length);
            }
            else
            {
                // Shorter values are left-padded with zeros, e.g. 1 with length 4 gives 00 00 00
                // 01.
                Array.Copy(valueBytes, 0, result, length - valueBytes.Length, valueBytes.Length);
            }
            return result;
        }

        /// <summary>
        /// Deserializes a nonnegative BigInteger from a byte array in big endian order.
        /// </summary>
        /// <returns>Converted BigInteger.</returns>
        public static BigInteger FromBigEndianByteArray(byte[] value)
        {
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            // A leading byte of 0x80 or more would be read as negative, so a zero byte is
            // prepended, e.g. {FF} becomes {00, FF}, reversed to {FF, 00}, which is 255.
            if (value[0] >= 0x80) // Ensure it's expected to be (+) even we are over the sign bit
            {
                var valueBytes = new byte[value.Length + 1];
                Array.Copy(value, 0, valueBytes, 1, value.Length);
                value = valueBytes;
            }
            else
            {
                // Copies so the in-place reversal below leaves the caller's array unchanged.
                value = (byte[])value.Clone();
            }
            Array.Reverse(value);
            return new BigInteger(value);
        }
    }
}
