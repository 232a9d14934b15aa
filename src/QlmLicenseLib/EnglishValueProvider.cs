namespace QlmLicenseLib {
    using System.Security;

    internal class EnglishValueProvider
    {
        internal static SecureString GetEnglishValue()
        {
            // Built one character at a time so the word "English" never exists as a managed string
            // literal.
            SecureString X1 = SecureStringFactory.Create();
            SecureStringAppender.Append(X1, 'E');
            SecureStringAppender.Append(X1, 'n');
            SecureStringAppender.Append(X1, 'g');
            SecureStringAppender.Append(X1, 'l');
            SecureStringAppender.Append(X1, 'i');
            SecureStringAppender.Append(X1, 's');
            SecureStringAppender.Append(X1, 'h');
            return X1;
        }
    }
}
