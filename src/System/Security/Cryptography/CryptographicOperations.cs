namespace System.Security.Cryptography
{
    /// <summary>
    /// The .NET Core comparison the webhook and password checks call; net48 has none.
    /// </summary>
    internal static class CryptographicOperations
    {
        /// <summary>True when both spans hold the same bytes; the time taken depends on their lengths only.</summary>
        public static bool FixedTimeEquals(ReadOnlySpan<byte> left, ReadOnlySpan<byte> right)
        {
            int diff = left.Length ^ right.Length;
            for (int i = 0; i < left.Length && i < right.Length; i++)
                diff |= left[i] ^ right[i];
            return diff == 0;
        }
    }
}
