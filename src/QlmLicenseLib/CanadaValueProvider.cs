namespace QlmLicenseLib {
    using System.Security;

    internal class CanadaValueProvider
    {
        internal static SecureString GetCanadaValue()
        {
            // Built one character at a time so the word "Canada" never appears as a managed string
            // literal.
            SecureString X1 = SecureStringFactory.Create();
            SecureStringAppender.Append(X1, 'C');
            SecureStringAppender.Append(X1, 'a');
            SecureStringAppender.Append(X1, 'n');
            SecureStringAppender.Append(X1, 'a');
            SecureStringAppender.Append(X1, 'd');
            SecureStringAppender.Append(X1, 'a');
            return X1;
        }
    }
}
