namespace QlmLicenseLib {
    using System.Security;

    internal class EncodingValueProvider
    {
        internal static SecureString GetEncodingValue()
        {
            // Appended character by character so "Encoding" is held only inside the protected
            // string, never as a literal.
            SecureString X1 = SecureStringFactory.Create();
            SecureStringAppender.Append(X1, 'E');
            SecureStringAppender.Append(X1, 'n');
            SecureStringAppender.Append(X1, 'c');
            SecureStringAppender.Append(X1, 'o');
            SecureStringAppender.Append(X1, 'd');
            SecureStringAppender.Append(X1, 'i');
            SecureStringAppender.Append(X1, 'n');
            SecureStringAppender.Append(X1, 'g');
            return X1;
        }
    }
}
