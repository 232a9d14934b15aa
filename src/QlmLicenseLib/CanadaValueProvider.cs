/*
 * Supplies the characters of Canada as a new SecureString, which SecretCache turns back into text
 * as the first of three concatenated pieces.
 */
namespace QlmLicenseLib {
    using System.Security;

    internal class CanadaValueProvider
    {
        internal static SecureString GetCanadaValue()
        {
            SecureString X1 = new SecureString();
            X1.AppendChar('C');
            X1.AppendChar('a');
            X1.AppendChar('n');
            X1.AppendChar('a');
            X1.AppendChar('d');
            X1.AppendChar('a');
            return X1;
        }
    }
}
