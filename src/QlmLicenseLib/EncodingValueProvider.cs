/*
 * Returns a new SecureString spelling Encoding, built one character at a time, which SecretCache
 * appends last when it joins the three provider words.
 */
namespace QlmLicenseLib {
    using System.Security;

    internal class EncodingValueProvider
    {
        internal static SecureString GetEncodingValue()
        {
            SecureString X1 = new SecureString();
            X1.AppendChar('E');
            X1.AppendChar('n');
            X1.AppendChar('c');
            X1.AppendChar('o');
            X1.AppendChar('d');
            X1.AppendChar('i');
            X1.AppendChar('n');
            X1.AppendChar('g');
            return X1;
        }
    }
}
