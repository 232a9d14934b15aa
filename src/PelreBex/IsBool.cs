/*
 * A three-state boolean kept as an int, where -1 means false, 0 means not set and 1 means true.
 * Converting from bool yields one of the shared static instances. The & and | operators take the
 * minimum and maximum of the two values, so not set sits between false and true. Operators true
 * and false let && and || short-circuit. Equality and hashing both go by the stored int.
 */
#nullable disable
using System;

namespace PelreBex
{
    public class IsBool
    {
        protected int value;

        public IsBool(int value) { this.value = value; }

        //useful conversions
        public static readonly IsBool IsNotSet = new IsBool(0);
        public static readonly IsBool IsFalse = new IsBool(-1);
        public static readonly IsBool IsTrue = new IsBool(1);

        public static implicit operator IsBool(bool x)
        {
            return x == true ? IsTrue : IsFalse;
        }
        public static explicit operator bool(IsBool x)
        {
            // Not set converts to false, the same as an explicit false.
            if (x.value == 0) return false;
            return x.value > 0;
        }
        public static explicit operator int(IsBool x)
        {
            return x.value;
        }

        //comparison
        public static bool operator ==(IsBool x, IsBool y) { return x.value == y.value; }
        public static bool operator !=(IsBool x, IsBool y) { return x.value != y.value; }

        //logical operators
        public static IsBool operator !(IsBool x) { return new IsBool(-x.value); }
        /// <summary>
        /// Taking the smaller value means false &amp; anything gives -1, and true &amp; not set
        /// gives 0.
        /// </summary>
        public static IsBool operator &(IsBool x, IsBool y) { return new IsBool(x.value < y.value ? x.value : y.value); }
        /// <summary>
        /// Taking the larger value means true | anything gives 1, and false | not set gives 0.
        /// </summary>
        public static IsBool operator |(IsBool x, IsBool y) { return new IsBool(x.value > y.value ? x.value : y.value); }
        /// <summary>
        /// A not-set value is neither true nor false, so in x &amp;&amp; y neither short-circuit
        /// applies and the result is x &amp; y.
        /// </summary>
        public static bool operator true(IsBool x) { return x.value > 0; }
        public static bool operator false(IsBool x) { return x.value < 0; }
        public static implicit operator string(IsBool x)
        {
            if (x.value > 0) return "True";
            if (x.value == 0) return "Not Set";
            return "False";
        }
        override public bool Equals(object o)
        {
            try
            {
                // A non-IsBool argument fails the cast, and a null argument fails inside ==, so
                // both return false through the catch.
                return (bool)(this == (IsBool)o);
            }
            catch
            {
                return false;
            }
        }
        public override int GetHashCode()
        {
            // Matches ==, which compares only the stored value.
            return value;
        }
        public override string ToString()
        {
            // The constructor accepts any int, but only -1, 0 and 1 format here; the implicit
            // string conversion instead goes by sign, so new IsBool(5) gives "True" there but
            // throws here.
            switch (value)
            {
                case -1:
                    return "False";
                case 0:
                    return "Not Set";
                case 1:
                    return "True";
                default:
                    throw new Exception();
            }
        }
        /// <summary>
        /// Convert a string value to a IsBool value
        /// </summary>
        /// <param name="val">The string to convert</param>
        /// <returns>The corresponding IsBool value</returns>
        public static IsBool ConvertToIsBool(string val)
        {
            // The comparisons ignore case, and null or unrecognised text falls through to
            // IsNotSet.
            if (string.Compare(val, "TRUE", true) == 0 || string.Compare(val, "YES", true) == 0) return IsBool.IsTrue;
            if (string.Compare(val, "FALSE", true) == 0 || string.Compare(val, "NO", true) == 0) return IsBool.IsFalse;
            return IsBool.IsNotSet;
        }
    }
}
