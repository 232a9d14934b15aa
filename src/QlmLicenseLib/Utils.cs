using System;
using System.Data;
using System.IO;

namespace QlmLicenseLib
{
    /// <summary>
    /// Helpers of the library. File names of the DataSet files that UpdateDataSet sends: a DataSet
    /// saved as plain XML is sent as it is, any other file holds the compressed XML text.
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
            /// <summary>True where the Windows services (WMI, registry hives, user32) are there to ask.</summary>
        public static bool HasWindowsRuntime()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }

        /// <summary>True when the binding flags hold all bits of flag.</summary>
        public static bool IsBindingIncluded(int licenseBinding, int flag)
        {
            return (licenseBinding & flag) == flag;
        }

        public static string ToSafeString(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string RemoveNewLines(string value)
        {
            return value == null ? string.Empty : value.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        public static string GetExceptionError(Exception ex)
        {
            return ex.Message;
        }

        public static string GetExMessage(Exception ex)
        {
            return ex.Message;
        }

        /// <summary>The exception with its stack trace.</summary>
        public static string GetExceptionString(Exception ex)
        {
            return ex.ToString();
        }

        /// <summary>The exception's message on one line, for log lines.</summary>
        public static string FormatOneLineError(Exception ex)
        {
            return RemoveNewLines(ex.Message);
        }

        public static int GetHResult(Exception ex)
        {
            return ex.HResult;
        }

        /// <summary>Writes a line to the library's log; level is an EventLogEntryType value.</summary>
        public static void DebugLog(int level, int eventID, string module, string message)
        {
            QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)level, eventID, module, message);
        }

        /// <summary>True when the process runs on .NET Core or .NET 5 and later.</summary>
        public static bool IsNetCore()
        {
            string framework = System.Runtime.InteropServices.RuntimeInformation.FrameworkDescription;
            return framework.StartsWith(".NET", StringComparison.Ordinal) && !framework.StartsWith(".NET Framework", StringComparison.Ordinal);
        }

        /// <summary>Reads a DataSet (schema and data) from its XML text; no text (a refused or failed call) gives null.</summary>
        public static DataSet ConvertXmlToDataSet(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return null;
            DataSet dataSet = new DataSet();
            using (StringReader reader = new StringReader(xml))
            {
                dataSet.ReadXml(reader);
            }
            return dataSet;
        }

        /// <summary>The text of a DataSet file that holds its XML compressed (GZip, Base64 text).</summary>
        public static string DecompressString(this string compressed)
        {
            return PelreBex.IsMiscPT.DecompressData(Convert.FromBase64String(compressed.Trim()));
        }
    }
}
