using System;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace DrameTix
{
    /// <summary>The protect-application wizard's file helpers: its settings XML, messages and the tools it starts.</summary>
    internal static class Utils
    {
        /// <summary>The settings document, or null when the file does not exist.</summary>
        public static XmlDocument LoadXmlDocument(string filename)
        {
            if (!File.Exists(filename))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            return doc;
        }

        public static XmlNode GetXmlDocRoot(XmlDocument doc)
        {
            return doc.DocumentElement;
        }

        /// <summary>The child element at the given position (1 = the first), or null.</summary>
        public static XmlNode GetXmlNode(XmlNode parent, int position)
        {
            if (parent == null)
                return null;
            int n = 0;
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && ++n == position)
                    return child;
            }
            return null;
        }

        public static void SetXmlNodeAttrib(XmlNode node, string name, object value)
        {
            XmlAttribute attribute = node.Attributes[name] ?? node.Attributes.Append(node.OwnerDocument.CreateAttribute(name));
            attribute.Value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The exception's message followed by those of its inner exceptions.</summary>
        public static string BuildExceptionMessage(Exception ex)
        {
            string message = ex.Message;
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                message += Environment.NewLine + inner.Message;
            return message;
        }

        /// <summary>Starts a tool with its command line, waiting for it to end when asked.</summary>
        public static void SetupStartProcess(string exe, string arguments, bool waitForExit, ProcessWindowStyle windowStyle)
        {
            ProcessStartInfo info = new ProcessStartInfo(exe, arguments) { WindowStyle = windowStyle, UseShellExecute = false };
            using (Process process = Process.Start(info))
            {
                if (waitForExit && process != null)
                    process.WaitForExit();
            }
        }

        /// <summary>
        /// A settings value with its environment-variable macros (%NAME%) expanded. The application folder
        /// the callers pass names no macro of its own here.
        /// </summary>
        public static string ExpandMacros(string value, string applicationFolder)
        {
            return string.IsNullOrEmpty(value) ? value : Environment.ExpandEnvironmentVariables(value);
        }

        /// <summary>Signs a file with the code-signing certificate file and its password, time-stamped by the given server.</summary>
        public static bool SignFile(string file, string certificateFile, string timestampUrl, string certificatePassword, ref string errorMessage)
        {
            string exception;
            bool signed = PelreBex.IsSignTool.SignWithCert(file, certificateFile, certificatePassword, timestampUrl, out exception);
            if (!signed)
                errorMessage = exception;
            return signed;
        }
    }
}
