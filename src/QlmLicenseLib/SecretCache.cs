using System;

namespace QlmLicenseLib {
    using System.Security;

    internal class SecretCache
    {
        static SecureString cachedSecret;

        internal static SecureString GetSecret()
        {
            // The secret is built only on the first call and the same instance is returned
            // afterwards. Nothing here locks, so simultaneous first calls may each build one.
            if (cachedSecret == null)
                cachedSecret = SecureKeyProtector.Unprotect(
                    StringTable.GetString2(693753),
                    StringJoiner2.Join(
                        EnvironmentFormatter.Format(StaticHolder532.GetValue()),
                        EnvironmentFormatter.Format(StaticHolder533.GetValue()),
                        EnvironmentFormatter.Format(StaticHolder534.GetValue())),
                    EncodingProvider.GetEncoding());
            return cachedSecret;
        }

        internal static string ToPlainString(SecureString value)
        {
            // Starts at zero so the finally block has a defined value even if the conversion
            // throws.
            System.IntPtr X1 = System.IntPtr.Zero;
            try
            {
                X1 = SecureStringMarshaller.ToBstr(value);
                return BstrStringReader.Read(X1);
            }
            finally
            {
                // Runs on success and on failure, so the unmanaged copy is released after reading.
                BstrFreer.Free(X1);
            }
        }
    }
}
