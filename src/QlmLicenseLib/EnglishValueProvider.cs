/*
 * Returns a fresh SecureString spelling English, which SecretCache places between the Canada and
 * Encoding values, so the joined text reads CanadaEnglishEncoding.
 */
namespace QlmLicenseLib {
    using System.Security;

    internal class EnglishValueProvider
    {
        internal static SecureString GetEnglishValue()
        {
            SecureString X1 = new SecureString();
            X1.AppendChar('E');
            X1.AppendChar('n');
            X1.AppendChar('g');
            X1.AppendChar('l');
            X1.AppendChar('i');
            X1.AppendChar('s');
            X1.AppendChar('h');
            return X1;
        }
    }
}
