using System;
using System.Runtime.InteropServices;

namespace PelreBex
{
    /// <summary>
    /// Shell file operation API (shell32 SHFileOperation) used by ShellFileOperation.
    /// </summary>
    internal static class Win32
    {
        /// <summary>
        /// Sequential Unicode layout mirrors the native wide structure, so reordering fields or
        /// changing their types shifts the offsets shell32 reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            /// <summary>
            /// These are raw pointers rather than strings so callers can pass the
            /// double-null-terminated path lists the shell API expects.
            /// </summary>
            public IntPtr pFrom;
            public IntPtr pTo;
            public ushort fFlags;
            public int fAnyOperationsAborted;
            public IntPtr hNameMappings;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszProgressTitle;
        }

        /// <summary>
        /// Returns zero on success and nonzero on failure.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Copies the string to unmanaged memory as UTF-16; the memory stays allocated for the process.
        /// </summary>
        public static IntPtr StringToPointer(string value)
        {
            return Marshal.StringToHGlobalUni(value);
        }
    }
}

namespace PelreBex
{
    /// <summary>
    /// Display mode (user32 DEVMODEW, display part) used by IsDisplay.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DEVMODE
    {
        /// <summary>
        /// Fixed 32-character buffers keep the struct the same size as the native one, so every
        /// later field lands at its expected offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        public POINTL dmPosition;
        public int dmDisplayOrientation;
        public int dmDisplayFixedOutput;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public short dmLogPixels;
        public int dmBitsPerPel;
        public int dmPelsWidth;
        public int dmPelsHeight;
        public int dmDisplayFlags;
        public int dmDisplayFrequency;
        public int dmICMMethod;
        public int dmICMIntent;
        public int dmMediaType;
        public int dmDitherType;
        public int dmReserved1;
        public int dmReserved2;
        public int dmPanningWidth;
        public int dmPanningHeight;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct POINTL
    {
        public int x;
        public int y;
    }
}
