using System;
using System.Numerics;

namespace EvmeVia
{
    /// <summary>
    /// This class represents the Elliptic Curve Entity.
    /// A curve over Fp is defined by a 4 - uple {p,FR,a,b} where
    /// p is the big prime order of the underlying Finite Field Fp;
    /// a,b are field elements in Fp that defines the following cubic polynomial :
    /// y^2 = x^3 + ax + b (mod p)
    /// </summary>
    public class EllipticCurve
    {
        /// <summary>
        /// The Prime Number
        /// </summary>
        private readonly BigInteger prime;

        /// <summary>
        /// Prime Number Accessor
        /// </summary>
        public BigInteger Prime
        {
            get
            {
                return prime;
            }
        }

        /// <summary>
        /// The A Value of the Curve
        /// </summary>
        private readonly BigInteger coefficientA;

        /// <summary>
        /// A Value of the Curve Accessor
        /// </summary>
        public BigInteger CoefficientA
        {
            get
            {
                return coefficientA;
            }
        }

        /// <summary>
        /// The B Value of the Curve
        /// </summary>
        private readonly BigInteger coefficientB;

        /// <summary>
        /// B Value of the Curve Accessor
        /// </summary>
        public BigInteger CoefficientB
        {
            get
            {
                return coefficientB;
            }
        }

        /// <summary>
        /// The TrivialPoint of the Curve
        /// </summary>
        public static readonly EllipticCurvePoint TrivialPoint = new EllipticCurvePoint(0, 1);

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="prime">The Given Prime</param>
        /// <param name="a">The A Value</param>
        /// <param name="b">The B Value</param>
        public EllipticCurve(BigInteger prime, BigInteger a,BigInteger b)
        {
            this.prime = prime;
            this.coefficientA = a.Mod(prime);
            this.coefficientB = b.Mod(prime);
        }

        /// <summary>
        /// Check if the given Point is on the Curve 
        /// </summary>
        /// <param name="value">The Given Point</param>
        /// <returns></returns>
        public bool CheckIsOnCurve(EllipticCurvePoint value)
        {
            // For example with p = 17, a = 2, b = 2, the point (5, 1) gives 125 + 10 + 2 - 1 = 136
            // = 8 * 17, so it lies on the curve.
            return (value.X.Pow(3) + coefficientA * value.X + coefficientB - value.Y.Pow(2)).Mod(Prime) == 0;
        }

        /// <summary>
        /// Add two elllipticCurvePoint togheter
        /// </summary>
        /// <param name="point1">Point 1 of addition</param>
        /// <param name="point2">Point 2 of addition</param>
        /// <returns></returns>
        public EllipticCurvePoint Add(EllipticCurvePoint point1, EllipticCurvePoint point2)
        {
            // TrivialPoint serves as the identity of the group, so adding it leaves the other
            // operand as the result.
            if (point1 == TrivialPoint)
                return point2;

            if (point2 == TrivialPoint)
                return point1;

            BigInteger slope;
            if (point1 == point2)
            {
                // Doubling a point with Y = 0 has a vertical tangent; 2Y has no inverse mod p, so
                // the sum is the identity.
                if (point1.Y == 0)
                    return TrivialPoint;

                // Tangent slope (3x^2 + a) / (2y) mod p. With p = 17, a = 2 and P = (5, 1): 77 *
                // inverse(2) = 9 * 9 = 81, which is 13 mod 17.
                slope = (point1.X.Pow(2) * 3 + this.coefficientA) * (point1.Y * 2).ModInverse(prime);
            }
            else
            {
                // Two distinct points on the curve with the same X are negatives of each other,
                // and X2 - X1 would have no inverse.
                if (point1.X == point2.X)
                    return TrivialPoint;

                // Chord slope (y2 - y1) / (x2 - x1) mod p.
                slope = (point2.Y - point1.Y) * (point2.X - point1.X).ModInverse(prime);
            }

            // x3 = s^2 - x1 - x2 and y3 = s(x1 - x3) - y1. Continuing the doubling of (5, 1): x =
            // 169 - 10 = 159, which is 6 mod 17, and y = 13 * (5 - 6) - 1 = -14, which is 3 mod
            // 17, giving (6, 3).
            var x = slope.Pow(2) - point1.X - point2.X;
            var y = slope * (point1.X - x) - point1.Y;
            // Unlike TrivialPoint, this point is built with the prime passed in.
            return new EllipticCurvePoint(x, y, prime);
        }

        /// <summary>
        /// Multiply a EllipticCurvePoint by a magnitude
        /// </summary>
        /// <param name="basePoint">Base Point</param>
        /// <param name="magnitude">The Magnitude</param>
        /// <returns></returns>
        public EllipticCurvePoint ScalarMultiply(EllipticCurvePoint basePoint, BigInteger magnitude)
        {
            // Negative multiples are not supported.
            if (magnitude < 0)
                throw new ArgumentOutOfRangeException(nameof(magnitude), magnitude, "The value cannot be less than zero");

            // Base case of the recursion: 0 * P is the identity.
            if (magnitude == 0)
                return TrivialPoint;

            // Double-and-add: kP = 2 * (floor(k / 2) * P), plus P when k is odd. For k = 5: 2 *
            // (2P) + P. The recursion depth equals the bit length of k.
            var intermediate = ScalarMultiply(basePoint, BigInteger.Divide(magnitude, new BigInteger(2)));
            intermediate = Add(intermediate, intermediate);

            if (!magnitude.IsEven)
                intermediate = Add(intermediate, basePoint);
            else
                Add(intermediate, basePoint);

            return intermediate;
        }
    }
}
