using System;
using System.Numerics;

namespace EvmeVia
{
    /// <summary>
    /// Static class for additional methods of mathematics in a finite field, as no divisions are
    /// possible in finite fields. Thus, the methods in this class are needed to employ modular 
    /// multiplikation, modular exponentiation or modular inversion, or to use remainders with 
    /// integers that are independent of the sign of the integer.
    /// </summary>
    public static class FiniteFieldMath
    {
        /// <summary>
        /// Extending the BigInteger class to have a true modulus operator with BigIntegers (E.g. not
        /// giving back a negative result).
        /// </summary>
        public static BigInteger TrueMod(BigInteger value, BigInteger divisor)
        {
            if (divisor == 0)
                throw new ArgumentOutOfRangeException(
                    nameof(divisor), divisor,
                    "Unable to calculate the modulo as the given divisor is zero.");
            // BigInteger % keeps the sign of the dividend, so a negative value is shifted by
            // divisor and reduced again. For example, -3 % 7 = -3, -3 + 7 = 4, and 4 % 7 = 4. For
            // -7, the outer % turns 7 back into 0.
            return value < 0 ? (value % divisor + divisor) % divisor : value % divisor;
        }

        /// <summary>
        /// See https://brilliant.org/wiki/modular-arithmetic/#properties, Properties/Power. Can be
        /// used to perform divisions in modular arithmetic. Brute force needs way too much time for
        /// reasonable keys sizes.
        /// </summary>
        /// <param name="value">The value to exponentiate.</param>
        /// <param name="exponent">
        /// The exponent used for exponentiation.
        /// </param>
        /// <param name="divisor">
        /// The modulus to use for calculation.
        /// </param>
        /// <returns>
        /// The modular exponentiation: value^exponent Modulo divisor. Thus, it only returns 
        /// values in range [0, divisor - 1].
        /// </returns>
        public static BigInteger TrueModPow(BigInteger value, BigInteger exponent, BigInteger divisor)
        {
            // These checks run before BigInteger.ModPow, which rejects a negative exponent and a
            // zero modulus with other exception types.
            if (exponent < 0)
                throw new ArgumentOutOfRangeException(nameof(exponent), exponent, "Unable to calculate the exponentiation as the given " +
                    "exponent is negative. The exponent sould be positive or zero!");
            if (divisor == 0)
                throw new ArgumentOutOfRangeException(nameof(divisor), divisor,
                    "Unable to calculate the modulo as the given divisor is zero.");
            // value^0 is 1 for every value, so the base is never looked at.
            if (exponent == 0)
                return 1;

            // ModPow can return a negative result for a negative base. Reducing first keeps the
            // result in [0, divisor - 1] for a positive divisor.
            value = FiniteFieldMath.TrueMod(value, divisor);
            return BigInteger.ModPow(value, exponent, divisor);
        }

        /// <summary>
        /// See https://brilliant.org/wiki/modular-arithmetic/#modular-inverses. With the help of
        /// this modular inverse (by the way, only exists if the greatest common divisor of the
        /// divisor and the value is one) you can perform divisions within a finite field / 
        /// modular arithmetic by multiplying the divident with the modular inverse of the divisor.
        /// </summary>
        /// <param name="value">
        /// The value to calculate the modular inverse for.
        /// </param>
        /// <param name="divisor">
        /// The divisor used for the calculation of the modular inverse, which should be a prime.
        /// </param>
        /// <returns>
        /// The modular inverse of value for a modulo divisor. It is in the range of 
        /// [0, divisor - 1].
        /// </returns>
        public static BigInteger ModularMultiplicativeInverse(BigInteger value, BigInteger divisor)
        {
            if (divisor == 0)
                throw new ArgumentOutOfRangeException(
                    nameof(divisor), divisor,
                    "Unable to calculate the modulo as the given divisor is zero.");

            // This uses Fermat's little theorem: for a prime divisor and a value that is not a
            // multiple of it, value^(divisor - 2) is the inverse. For example, 3^5 = 243, 243 mod
            // 7 = 5, and 3 * 5 = 15, which is 1 mod 7. A value of 0 mod divisor yields 0.
            return FiniteFieldMath.TrueModPow(value, divisor - 2, divisor);
        }
    }
}
