using QlmLicenseLib;
using System;
using System.Runtime.Versioning;
using System.Security;
using System.Text;

namespace QlmLicenseLib
{
    internal class LicenseKeyCache
    {
        static SecureString cachedKey;

        internal static SecureString GetCachedKey()
        {
            // Built only on the first call. Every later call returns this same instance, so
            // callers must not dispose or change it.
            if (cachedKey is null)
                cachedKey = SecureKeyProtector.bnqy(
                    StringTable.GetString2(585542),
                    StringJoiner2.axzq(
                        ValueConverter2.bums(SingletonHolder2745.cqwp()),
                        ValueConverter2.bums(SingletonHolder2755.cqwr()),
                        ValueConverter2.bums(SingletonHolder2765.cqwt())),
                    EncodingProvider.bkjr());
            return cachedKey;
        }

        internal static string SecureStringToText(SecureString value)
        {
            var ptr = IntPtr.Zero;
            try
            {
                // If this call throws, ptr stays IntPtr.Zero when the finally block runs.
                ptr = SecureStringMarshaller.blgv(value);
                return BstrStringReader.blgx(ptr);
            }
            finally
            {
                // Runs on every path, including when the read throws after marshalling succeeded.
                BstrFreer.blgz(ptr);
            }
        }
    }
}
