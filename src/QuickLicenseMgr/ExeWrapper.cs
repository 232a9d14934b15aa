/*
 * Copies file bytes into other files in two ways. Wrap embeds one whole file as a Win32 resource
 * inside another file through the kernel32 resource-update calls. Insert writes a new file made of
 * a UTF-8 string followed by a source file's bytes. Both are static and report failure by
 * returning false instead of throwing. IsXmlElement holds an XML element and renders it as an
 * id:name:version string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using QlmLicenseLib;

namespace QuickLicenseMgr
{
    public class ExeWrapper
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int BeginUpdateResource(string pFileName, bool bDeleteExistingResources);

        /// <summary>
        /// Binds the same kernel32 entry point but returns the update handle as IntPtr, which Wrap
        /// passes on to UpdateResource and EndUpdateResource.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "BeginUpdateResource")]
        private static extern IntPtr BeginUpdateResourcePtr(string pFileName, bool bDeleteExistingResources);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int EndUpdateResource(IntPtr hUpdate, bool fDiscard);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int UpdateResource(IntPtr hUpdate, string lpType, uint lpName, ushort wLanguage, byte[] lpData, uint cbData);


        public ExeWrapper()
        {
        }

        /// <summary>
        /// Stores all of EndUserExePath as one resource in AssemblyPath, typed ResourceType, with
        /// integer id ResourceName and language 0. Returns true only if every step succeeded.
        /// </summary>
        static public bool Wrap(String AssemblyPath, String EndUserExePath, String ResourceType, uint ResourceName)
        {
            bool bHasErr = false;
            FileStream sin = null;
            BinaryReader sinr = null;
            byte[] dataOut = null;

            IntPtr handle = IntPtr.Zero;

            try // to open the end-user EXE file.
            {
                sin = File.Open(EndUserExePath, FileMode.Open, FileAccess.Read);
                sinr = new BinaryReader(sin);

                dataOut = sinr.ReadBytes((Int32)(sin.Length));

                // Passing false keeps the resources already in AssemblyPath, so only this one
                // entry is added or replaced.
                handle = BeginUpdateResourcePtr(AssemblyPath, false);

                if (handle == IntPtr.Zero)
                    throw new System.ComponentModel.Win32Exception();

                Int32 result = UpdateResource(handle, ResourceType, ResourceName, 0,
                    dataOut, (uint)dataOut.Length);

                if (result != 1)
                    throw new System.ComponentModel.Win32Exception();
            }
            catch
            {
                bHasErr = true;
            }
            finally
            {
                // A true fDiscard, set whenever an error was caught, throws the pending changes
                // away, so AssemblyPath is written only on success.
                if (handle != IntPtr.Zero)
                    EndUpdateResource(handle, bHasErr);

                if (sinr != null)
                    sinr.Close();

                if (sin != null)
                    sin.Close();
            }

            return (!bHasErr);
        }

        /// <summary>
        /// The UTF-8 bytes of strData come first, then srcFile; "AB" and a 100-byte file give 102
        /// bytes with the file at offset 2. CreateNew makes this return false if tgtFile already
        /// exists.
        /// </summary>
        static public bool Insert(String srcFile, String tgtFile, string strData)
        {
            bool bHasErr = false;

            FileStream sin = null;
            BinaryReader sinr = null;

            byte[] dataOut = null;

            try // to open the end-user EXE file.
            {
                sin = File.Open(srcFile, FileMode.Open, FileAccess.Read);
                sinr = new BinaryReader(sin);

                byte[] file = sinr.ReadBytes((Int32)(sin.Length));

                byte[] data = System.Text.Encoding.UTF8.GetBytes(strData);

                dataOut = new byte[sin.Length + data.Length];

                Array.Copy(data, dataOut, data.Length);
                Array.Copy(file, 0, dataOut, data.Length, file.Length);

                FileStream fs = File.Open(tgtFile, FileMode.CreateNew, FileAccess.Write);

                fs.Write(dataOut, 0, dataOut.Length);
                fs.Close();
            }
            catch
            {
                bHasErr = true;
            }
            finally
            {
                if (sinr != null)
                    sinr.Close();

                if (sin != null)
                    sin.Close();
            }

            return (!bHasErr);
        }
    }

    /// <summary>
    /// Wraps a System.Xml.XmlElement.
    /// </summary>
    public class IsXmlElement
    {
        private System.Xml.XmlElement m_elem;

        public IsXmlElement(System.Xml.XmlElement elem) { this.m_elem = elem; }

        public System.Xml.XmlElement GetElement() { return m_elem; }

        public override string ToString()
        {
            string strValue = "";

            if (m_elem != null)
            {
                // Missing attributes read as empty, so an element with only id "7" gives "7::",
                // and a null element gives "".
                strValue += (m_elem.GetAttribute("id"));
                strValue += (":" + m_elem.GetAttribute("name"));
                strValue += (":" + m_elem.GetAttribute("version"));
            }

            return (strValue);
        }
    }
}
