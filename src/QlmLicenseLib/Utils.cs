namespace QlmLicenseLib
{
    /// <summary>
    /// File names of the DataSet files that UpdateDataSet sends: a DataSet saved as plain XML is
    /// sent as it is, any other file holds the compressed XML text.
    /// </summary>
    internal static class Utils
    {
        /// <summary>Extension of a DataSet saved as XML.</summary>
        public const string asmx = ".xml";

        /// <summary>Extension of a DataSet saved as XML text.</summary>
        public const string ashx = ".txt";

        /// <summary>Extension of the copy that is split into batches.</summary>
        public const string TemporaryFileCopy = ".tmp";

        /// <summary>Extension of the batch files.</summary>
        public const string Extension = ".xml";
    }
}
