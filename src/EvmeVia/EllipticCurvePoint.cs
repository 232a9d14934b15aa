using System;
using System.Numerics;

namespace EvmeVia
{
    /// <summary>
    /// Represents a point (x, y) on an elliptic curve.
    /// </summary>
    public struct EllipticCurvePoint
    {
        private readonly BigInteger x;
        private readonly BigInteger y;

        /// <summary>
        /// The x coordinate on the elliptic curve.
        /// </summary>
        public readonly BigInteger X => x;

        /// <summary>
        /// The y coordinate on the elliptic curve.
        /// </summary>
        public readonly BigInteger Y => y;

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipticCurvePoint"/> struct.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
#pragma warning disable IDE0290 // Use primary constructor
        public EllipticCurvePoint(BigInteger x, BigInteger y)
#pragma warning restore IDE0290
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipticCurvePoint"/> struct, which components are 
        /// calculated as Modulo divisor.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="divisor">The divisor of the calculation.</param>
        public EllipticCurvePoint(BigInteger x, BigInteger y, BigInteger divisor)
        {
            // A zero divisor is rejected here with a message about this point. For a positive
            // divisor, both coordinates then fall in [0, divisor - 1].
            if (divisor == 0)
                throw new ArgumentOutOfRangeException(
                    nameof(divisor), divisor,
                    "Cannot calculate the point as divisor is zero, which would lead to a divide by " +
                    "zero.");
            // Negative inputs are wrapped into range, e.g. x = -3 with divisor 7 is stored as 4.
            // The two-argument constructor stores values unreduced.
            this.x = FiniteFieldMath.TrueMod(x, divisor);
            this.y = FiniteFieldMath.TrueMod(y, divisor);
        }

        /// <summary>
        /// See https://www.secg.org/sec1-v2.pdf, 2.3.3.
        /// </summary>
        /// <param name="length">
        /// The length of the encoded point. This will be twice the length of the integers that make
        /// up the coordinates of the point.
        /// </param>
        /// <returns>
        /// An array of the encoded points.
        /// </returns>
        public byte[] Encode(int length)
        {
            if (length <= 0)
                throw new ArgumentOutOfRangeException(nameof(length), length, "Unable to encode the point as the length of the " +
                    "encoded point is zero or negative.");
            // The encoding is split evenly between x and y, so the length must be even.
            if (length % 2 != 0)
                throw new ArgumentOutOfRangeException(nameof(length), length, "Unable to encode the point, as the length is not an even " +
                    "number.");

            byte[] encodedPoint = new byte[length];
            int halfLength = length / 2;
            byte[] xByteArray, yByteArray;
            try
            {
                // If a coordinate cannot be converted to halfLength bytes, the failure is rethrown
                // below against length, because the caller chose that value.
                xByteArray = X.ToByteArray(halfLength);
                yByteArray = Y.ToByteArray(halfLength);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length,
                    "Unable to encode the point, as the length is not as big as it should for " +
                    "a point to be encoded.");
            }
            // Layout is x in the first half and y in the second, e.g. length 10 puts x in bytes
            // 0-4 and y in bytes 5-9.
            xByteArray.CopyTo(encodedPoint, 0);
            yByteArray.CopyTo(encodedPoint, halfLength);

            return encodedPoint;
        }

        /// <summary>
        /// See https://www.secg.org/sec1-v2.pdf, 2.3.4.
        /// </summary>
        public static EllipticCurvePoint Decode(byte[] encodedPoint)
        {
            if (encodedPoint == null)
            {
                throw new ArgumentNullException(nameof(encodedPoint));
            }
            // Only odd lengths are rejected. An empty array passes and is split into two empty
            // halves.
            if (encodedPoint.Length % 2 == 1)
            {
                throw new ArgumentOutOfRangeException(nameof(encodedPoint), encodedPoint, "Unable to decode the point as the given encodedPoint has " +
                    "an odd number of bytes, but should have an even number of bytes.");
            }

            int length = encodedPoint.Length / 2;
            byte[] xByteArray = new byte[length], yByteArray = new byte[length];
            Array.Copy(encodedPoint, 0, xByteArray, 0, length);
            Array.Copy(encodedPoint, length, yByteArray, 0, length);

            BigInteger x = xByteArray.ToBigInteger(),
                y = yByteArray.ToBigInteger();

            // Decoded coordinates are not reduced by any modulus.
            return new EllipticCurvePoint(x, y);
        }

        /// <inheritdoc/>
        public bool Equals(EllipticCurvePoint other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y);
        }

        /// <inheritdoc/>
        public static bool operator ==(EllipticCurvePoint left, EllipticCurvePoint right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc/>
        public static bool operator !=(EllipticCurvePoint left, EllipticCurvePoint right)
        {
            return !left.Equals(right);
        }

        /// <inheritdoc/>
        public override bool Equals(object? obj)
        {
            // A null or a value of another type returns false.
            return obj is EllipticCurvePoint && Equals((EllipticCurvePoint)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"({X}, {Y})";
        }
    }
}
