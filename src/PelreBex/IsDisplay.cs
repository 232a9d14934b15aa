/*
 * Wraps the Win32 display calls to list display devices and their video modes, read or change the
 * current resolution, attach or detach a secondary monitor beside the primary one, and test
 * whether a point lies in a named screen's working area. Each device walk follows the same
 * pattern. EnumDisplayDevices fills a raw DisplayDevice buffer for indices 0, 1, 2 and so on until
 * it returns false. EnumDisplaySettings then reads that device's mode into a DEVMODE whose dmSize
 * is set first. ExtendDesktop calls GetResolution to place the new monitor, and the enumeration
 * methods catch exceptions and log them through TelroNex instead of rethrowing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PelreBex
{
    /// <summary>
    /// Static helpers only; the private constructor keeps instances from being created, and
    /// DisplayDevice and DisplayInfo are nested helper types.
    /// </summary>
    public class IsDisplay
    {
        /// <summary>
        /// Passed as the module argument to every TelroNex log call in this class.
        /// </summary>
        private const string MODULE_NAME = "IsDisplay";
        // DEVMODE related declarations
        public const int ENUM_CURRENT_SETTINGS = -1;
        /// <summary>
        /// Passed as the mode number to EnumDisplaySettings: -1 reads the mode now in use, -2 the
        /// mode stored in the registry.
        /// </summary>
        public const int ENUM_REGISTRY_SETTINGS = -2;

        // ChangeDisplaySettings flags
        public const int CDS_UPDATEREGISTRY = 0x00000001;
        public const int CDS_TEST = 0x00000002;

        /// <summary>
        /// Results of ChangeDisplaySettings; SetResolution treats any value above
        /// DISP_CHANGE_FAILED, such as 0 or 1, as a passing test.
        /// </summary>
        public const int DISP_CHANGE_SUCCESSFUL = 0;
        public const int DISP_CHANGE_RESTART = 1;
        public const int DISP_CHANGE_FAILED = -1;
        public const int DISP_CHANGE_BADMODE = -2;
        public const int DISP_CHANGE_NOTUPDATED = -3;
        public const int DISP_CHANGE_BADFLAGS = -4;
        public const int DISP_CHANGE_BADPARAM = -5;
        public const int DISP_CHANGE_BADDUALVIEW = -6;

        /// <summary>
        /// Bits OR-ed into DEVMODE.dmFields to tell Windows which DEVMODE members to apply.
        /// </summary>
        [Flags]
        public enum DEVMODE_Fields : uint
        {
            None = 0,
            DM_POSITION = 0x00000020,
            DM_BITSPERPEL = 0x00040000,
            DM_PELSWIDTH = 0x00080000,
            DM_PELSHEIGHT = 0x00100000,
            DM_DISPLAYFLAGS = 0x00200000,
            DM_DISPLAYFREQUENCY = 0x00400000,
        }

        /// <summary>
        /// ExtendDesktop combines UPDATEREGISTRY and GLOBAL with NORESET when attaching a monitor
        /// and with RESET when detaching it.
        /// </summary>
        [Flags]
        public enum ChangeDisplaySettings_Flags : uint
        {
            None = 0,
            CDS_UPDATEREGISTRY = 0x00000001,
            CDS_TEST = 0x00000002,
            CDS_FULLSCREEN = 0x00000004,
            CDS_GLOBAL = 0x00000008,
            CDS_SET_PRIMARY = 0x00000010,
            CDS_VIDEOPARAMETERS = 0x00000020,
            CDS_RESET = 0x40000000,
            CDS_NORESET = 0x10000000,
        }

        /// <summary>
        /// Bits read from DisplayDevice.StateFlags; this class tests ATTACHED_TO_DESKTOP and
        /// PRIMARY_DEVICE.
        /// </summary>
        [Flags]
        public enum DisplayDeviceState
        {
            DISPLAY_DEVICE_ATTACHED_TO_DESKTOP = 0x00000001,
            DISPLAY_DEVICE_MULTI_DRIVER = 0x00000002,
            DISPLAY_DEVICE_PRIMARY_DEVICE = 0x00000004,
            DISPLAY_DEVICE_MIRRORING_DRIVER = 0x00000008,
            DISPLAY_DEVICE_VGA_COMPATIBLE = 0x00000010,
            DISPLAY_DEVICE_REMOVABLE = 0x00000020,
            DISPLAY_DEVICE_MODESPRUNED = 0x08000000,
            DISPLAY_DEVICE_REMOTE = 0x04000000,
            DISPLAY_DEVICE_DISCONNECT = 0x02000000,
        }



        /// <summary>
        /// Fills the caller's raw DISPLAY_DEVICE buffer for device index iDevNum and returns false
        /// once the index passes the last device, which is what ends every device loop here.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool EnumDisplayDevices(string lpDevice, int iDevNum, byte[] lpDisplayDevice, int dwFlags);

        /// <summary>
        /// Returns nonzero when devMode was filled; modeNum is either a mode index counted from 0
        /// or one of the ENUM_ constants.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int ChangeDisplaySettings(ref DEVMODE devMode, int flags);

        /// <summary>
        /// Called with the name from DisplayDevice so the change targets that one monitor rather
        /// than the default display.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int ChangeDisplaySettingsEx(string deviceName, ref DEVMODE devMode, nint hwnd, int flags, nint lParam);

        private IsDisplay()
        {
        }


        /// <summary>
        /// Managed view over an unmanaged DISPLAY_DEVICE record kept as a byte array, so
        /// EnumDisplayDevices can write into it directly and the properties decode fields at fixed
        /// offsets.
        /// </summary>
        public class DisplayDevice
        {
            private byte[] data;

            public byte[] Data => this.data;

            public DisplayDevice()
            {
                // 840 = 4 (cb) + 64 (32-char DeviceName) + 256 (128-char DeviceString) + 4
                // (StateFlags) + 256 (DeviceID) + 256 (DeviceKey), each string being UTF-16.
                this.data = new byte[840];                // DISPLAY_DEVICE
                                                 // fill cb with size of structure
                this.StructSize = this.data.Length;
            }

            /// <summary>
            /// The cb field in the first four bytes; the constructor writes the buffer length here
            /// before any call, since the API reads it to learn the record size.
            /// </summary>
            public int StructSize
            {
                get
                { return BitConverter.ToInt32(this.data, 0); }

                set
                {
                    BitConverter.GetBytes(value).CopyTo(this.data, 0);
                }
            }

            public string DeviceName
            {
                get
                {
                    // Bytes 4 to 67 hold 32 UTF-16 characters; TrimEnd drops the NUL padding after
                    // the name.
                    return Encoding.Unicode.GetString(this.data, 4, 64).TrimEnd('\0');
                }
            }


            public string DeviceString
            {
                get
                {
                    // Starts at 68 = 4 + 64, right after DeviceName.
                    return Encoding.Unicode.GetString(this.data, 68, 256).TrimEnd('\0');
                }


            }
            public DisplayDeviceState StateFlags
            {
                get
                {
                    // Offset 324 = 68 + 256, the end of DeviceString.
                    return (DisplayDeviceState)BitConverter.ToInt32(data, 324);
                }

            }
            public string DeviceID
            {
                get
                {
                    // Offset 328 = 324 + 4, past StateFlags.
                    return Encoding.Unicode.GetString(this.data, 328, 256).TrimEnd('\0');
                }
            }
            public string DeviceKey
            {
                get
                {

                    // Offset 584 = 328 + 256; its 256 bytes end exactly at byte 840.
                    return Encoding.Unicode.GetString(this.data, 584, 256).TrimEnd('\0');
                }
            }

            public override string ToString()
            {
                return string.Format("DeviceName='{0}' DeviceString='{1}'", DeviceName, DeviceString);
            }

        }



        /// <summary>
        /// Collects every mode EnumDisplaySettings reports as DisplayInfo items, from primary
        /// devices when primaryDevice is true and from all other devices when false. If an
        /// exception is logged the modes found so far are still returned; with no matching device
        /// the list is empty.
        /// </summary>
        public static ArrayList GetDisplayModes(bool primaryDevice)
        {
            int modeNum;
            bool bIsPrimaryDevice;
            DisplayDevice dd;
            DEVMODE dm;
            int ddNum;

            ArrayList al = new ArrayList();
            try
            {
                dd = new DisplayDevice();
                ddNum = 0;

                // The same buffer is passed on each pass, so each call overwrites the previous
                // device's data.
                while (EnumDisplayDevices(null, ddNum, dd.Data, 0))
                {
                    ddNum++;
                    dm = new DEVMODE();
                    // dmSize must hold the structure size before EnumDisplaySettings reads into
                    // dm.
                    dm.dmSize = (short)Marshal.SizeOf(dm);
                    modeNum = 0;
                    // A device counts as primary only when the PRIMARY_DEVICE bit is set; zero
                    // flags make it non-primary.
                    bIsPrimaryDevice = dd.StateFlags != 0 && (dd.StateFlags & DisplayDeviceState.DISPLAY_DEVICE_PRIMARY_DEVICE) == DisplayDeviceState.DISPLAY_DEVICE_PRIMARY_DEVICE;

                    // Mode indices start at 0 and rise by one until the call returns 0, reusing dm
                    // for each mode.
                    while (EnumDisplaySettings(dd.DeviceName, modeNum, ref dm) != 0)
                    {
                        modeNum++;
                        // With primaryDevice true, a secondary monitor's modes are still
                        // enumerated but each is skipped by the continue.
                        if (primaryDevice)
                        {
                            if (!bIsPrimaryDevice)
                                continue;
                            DisplayInfo di = new DisplayInfo();
                            di.width = dm.dmPelsWidth;
                            di.height = dm.dmPelsHeight;
                            di.freq = dm.dmDisplayFrequency;
                            di.depth = dm.dmBitsPerPel;
                            al.Add(di);
                        }
                        else
                        {
                            if (bIsPrimaryDevice == false)
                            {
                                DisplayInfo di = new DisplayInfo();
                                di.width = dm.dmPelsWidth;
                                di.height = dm.dmPelsHeight;
                                di.freq = dm.dmDisplayFrequency;
                                di.depth = dm.dmBitsPerPel;
                                al.Add(di);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Failed to enumerate the display modes.", 5, MODULE_NAME);
            }
            return al;
        }
        /// <summary>
        /// Finds the first device whose StateFlags are nonzero without PRIMARY_DEVICE and whose
        /// registry settings can be read. It then either attaches that device to the desktop with
        /// the given size, depth and frequency, or detaches it by zeroing its position and size,
        /// and finally applies the pending change. Only that one device is touched.
        /// </summary>
        public static void ExtendDesktop(uint extWidth, uint extHeight, uint extDepth, uint extFreq, bool bEnable,
            bool positionExtendedRight)
        {
            bool bFoundPrimaryDevice = false;
            DisplayDevice dev;
            DEVMODE dm;
            int ddNum;

            try
            {
                dev = new IsDisplay.DisplayDevice();
                ddNum = 0;

                // EnumDisplayDevices is evaluated before the flag, so one more device is read
                // after a match before the loop ends.
                while (EnumDisplayDevices(null, ddNum, dev.Data, 0) && !bFoundPrimaryDevice)
                {
                    ddNum++;
                    dm = new DEVMODE();
                    dm.dmSize = (short)Marshal.SizeOf(dm);

                    // Reading the registry settings fills dm with the device's stored values, so
                    // members not set below, such as dmPosition.y, keep those values.
                    if (EnumDisplaySettings(dev.DeviceName, ENUM_REGISTRY_SETTINGS, ref dm) != 0)
                    {
                        // bFoundPrimaryDevice is set here for a device that lacks the
                        // PRIMARY_DEVICE bit, and that ends the device loop.
                        if (dev.StateFlags != 0 && (dev.StateFlags & DisplayDeviceState.DISPLAY_DEVICE_PRIMARY_DEVICE) != DisplayDeviceState.DISPLAY_DEVICE_PRIMARY_DEVICE)
                        {
                            bFoundPrimaryDevice = true;
                            if (bEnable)
                            {
                                int primaryWidth = 0;
                                int primaryHeight = 0;
                                int primaryDepth = 0;
                                int primaryFreq = 0;

                                // Only the primary width is used; if the current-settings read
                                // fails it comes from Screen.PrimaryScreen instead.
                                GetResolution(ref primaryWidth, ref primaryHeight, ref primaryDepth, ref primaryFreq);
                                // Right of the primary, x equals its width, e.g. 1920 for a
                                // 1920-wide primary; left of it, x is minus the new width, e.g.
                                // -1280 for a 1280-wide monitor, so its right edge meets x = 0.
                                if (positionExtendedRight)
                                    dm.dmPosition.x = primaryWidth;
                                else
                                    dm.dmPosition.x = (int)(-extWidth);

                                dm.dmPelsWidth = (int)extWidth;
                                dm.dmPelsHeight = (int)extHeight;
                                dm.dmBitsPerPel = (short)extDepth;
                                dm.dmDisplayFrequency = (int)extFreq;
                                dm.dmFields = (int)(DEVMODE_Fields.DM_POSITION | DEVMODE_Fields.DM_BITSPERPEL | DEVMODE_Fields.DM_PELSWIDTH | DEVMODE_Fields.DM_PELSHEIGHT | DEVMODE_Fields.DM_DISPLAYFLAGS | DEVMODE_Fields.DM_DISPLAYFREQUENCY);
                                // NORESET stores the mode in the registry without switching yet;
                                // the ChangeDisplaySettings call after this branch applies it.
                                ChangeDisplaySettingsEx(dev.DeviceName, ref dm, IntPtr.Zero, (int)(ChangeDisplaySettings_Flags.CDS_UPDATEREGISTRY | ChangeDisplaySettings_Flags.CDS_GLOBAL | ChangeDisplaySettings_Flags.CDS_NORESET), IntPtr.Zero);
                            }
                            else
                            {
                                // A zero width and height at position 0,0 with these fields set
                                // detaches the monitor from the desktop.
                                dm.dmFields = (int)(DEVMODE_Fields.DM_POSITION | DEVMODE_Fields.DM_BITSPERPEL | DEVMODE_Fields.DM_PELSWIDTH | DEVMODE_Fields.DM_PELSHEIGHT | DEVMODE_Fields.DM_DISPLAYFLAGS | DEVMODE_Fields.DM_DISPLAYFREQUENCY);
                                dm.dmPosition.x = 0;
                                dm.dmPosition.y = 0;
                                dm.dmPelsWidth = 0;
                                dm.dmPelsHeight = 0;
                                dm.dmPanningWidth = 0;
                                dm.dmPanningHeight = 0;
                                ChangeDisplaySettingsEx(dev.DeviceName, ref dm, IntPtr.Zero,
                                    (int)(ChangeDisplaySettings_Flags.CDS_UPDATEREGISTRY | ChangeDisplaySettings_Flags.CDS_GLOBAL | ChangeDisplaySettings_Flags.CDS_RESET),
                                    IntPtr.Zero);
                            }
                            /* apply the pending settings of the updated device
                             */
                            DisplayInfo.ChangeDisplaySettings(IntPtr.Zero, 0);
                        }
                    }
                    // A fresh buffer per device resets cb and clears data left from the previous
                    // one.
                    dev = new DisplayDevice();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers get no sign of failure.
                TelroNex.WriteException(ex, 10, MODULE_NAME);
            }
        }



        /* This function checks if any of the devices is extended onto the 
        * desktop, excluding a certain device (primary device).
        */
        public static bool IsExtendDesktop()
        {
            // Returns true as soon as one device is found whose registry settings can be read,
            // that is attached to the desktop and lacks PRIMARY_DEVICE. Otherwise, or if an
            // exception is logged, it returns false.
            int ddNum;
            DisplayDevice dev;
            DEVMODE dm;
            bool bExtended = false;

            try
            {
                dev = new DisplayDevice();
                ddNum = 0;

                while (EnumDisplayDevices(null, ddNum, dev.Data, 0))
                {
                    ddNum++;
                    dm = new DEVMODE();
                    dm.dmSize = (short)Marshal.SizeOf(dm);

                    if (EnumDisplaySettings(dev.DeviceName, ENUM_REGISTRY_SETTINGS, ref dm) != 0)
                    {
                        // Zero flags fail this test, so devices with no state bits are never
                        // counted.
                        if (dev.StateFlags != 0 && (dev.StateFlags & DisplayDeviceState.DISPLAY_DEVICE_ATTACHED_TO_DESKTOP) == DisplayDeviceState.DISPLAY_DEVICE_ATTACHED_TO_DESKTOP)
                        {
                            if ((dev.StateFlags & DisplayDeviceState.DISPLAY_DEVICE_PRIMARY_DEVICE) != DisplayDeviceState.DISPLAY_DEVICE_PRIMARY_DEVICE)
                            {
                                bExtended = true;
                                // Stops the walk at the first extended device.
                                break;
                            }
                        }
                    }

                    dev = new DisplayDevice();
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 15, MODULE_NAME);
            }
            return bExtended;
        }

        // This function retrieves the current resoluton
        public static void GetResolution(ref int width, ref int height, ref int depth, ref int freq)
        {
            // Reads the current mode of the default display device (null name) into the four ref
            // values. When the read fails only width and height are set, from the primary screen's
            // bounds, and depth and freq keep whatever the caller passed in.
            DEVMODE dm = new DEVMODE();

            // update the name of the device
            dm.dmDeviceName = new string(new char[32]);

            // specify the form and size
            dm.dmFormName = new string(new char[32]);
            // The name strings are set to 32 NUL characters each before dmSize is taken.
            dm.dmSize = (short)Marshal.SizeOf(dm);

            // retrieve the current display setting
            if (EnumDisplaySettings(null, ENUM_CURRENT_SETTINGS, ref dm) == 0)
            {
                /* Fall back if that didn't work.  
                */
                width = Screen.PrimaryScreen.Bounds.Width;
                height = Screen.PrimaryScreen.Bounds.Height;
                return;
            }

            width = dm.dmPelsWidth;
            height = dm.dmPelsHeight;
            depth = dm.dmBitsPerPel;
            freq = dm.dmDisplayFrequency;

        }

        // This function sets the new resoluton
        public static bool SetResolution(uint width, uint height, uint depth, uint freq, ref bool bRequiresReboot)
        {
            // Tests the requested mode with CDS_TEST before applying it with CDS_UPDATEREGISTRY,
            // so the mode becomes current and is also stored. Returns true on
            // DISP_CHANGE_SUCCESSFUL or DISP_CHANGE_RESTART, the latter also setting
            // bRequiresReboot; if the current mode can't be read it returns false without logging.
            DEVMODE dm = new DEVMODE();
            int iRet;
            bool retVal = false;

            // Cleared first so a false result never leaves the caller's earlier reboot request in
            // place.
            bRequiresReboot = false;

            // update the name of the device
            dm.dmDeviceName = new string(new char[32]);

            // specify the form and size
            dm.dmFormName = new string(new char[32]);
            dm.dmSize = (short)Marshal.SizeOf(dm);

            // retrieve the current display setting
            if (EnumDisplaySettings(null, ENUM_CURRENT_SETTINGS, ref dm) != 0)
            {
                // change the current setting
                dm.dmPelsWidth = (int)width;
                dm.dmPelsHeight = (int)height;
                dm.dmBitsPerPel = (short)depth;
                dm.dmDisplayFrequency = (int)freq;
                iRet = IsDisplay.ChangeDisplaySettings(ref dm, IsDisplay.CDS_TEST);
                // A test result of DISP_CHANGE_BADMODE (-2), for example, fails here and logs an
                // error, while 0 or 1 goes on to the real change.
                if (iRet > DISP_CHANGE_FAILED)
                {
                    /* change the setting now with this variation.
                     */
                    iRet = IsDisplay.ChangeDisplaySettings(ref dm, IsDisplay.CDS_UPDATEREGISTRY);
                    if (iRet == DISP_CHANGE_SUCCESSFUL)
                    {
                        TelroNex.WriteInformation("Display settings changed.", 25, MODULE_NAME);
                        retVal = true;
                        // success, return with the variation value set 
                    }
                    else
                    {
                        // Every code besides RESTART falls to the default branch, is logged as an
                        // error and gives false.
                        switch (iRet)
                        {
                            case IsDisplay.DISP_CHANGE_RESTART:
                                TelroNex.WriteInformation("Display settings changed, a restart is required.", 30, MODULE_NAME);
                                retVal = true;
                                bRequiresReboot = true;
                                break;
                            case IsDisplay.DISP_CHANGE_NOTUPDATED:
                            case IsDisplay.DISP_CHANGE_BADMODE:
                            default:
                                TelroNex.WriteError("ID_STEP_07285", 35, MODULE_NAME);
                                retVal = false;
                                break;
                        }
                    }
                }
                else
                {
                    // failed to change setting
                    TelroNex.WriteError("ID_STEP_07283", 20, MODULE_NAME);
                }
            }
            return retVal;
        }

        /// <summary>
        /// One display mode as GetDisplayModes reports it.
        /// </summary>
        public class DisplayInfo
        {
            public int width;
            public int height;
            public int freq;
            public int depth;
            public bool extended;

            /// <summary>
            /// Lets ExtendDesktop pass a null DEVMODE pointer with flags 0, which makes Windows
            /// apply the settings stored in the registry.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern int ChangeDisplaySettings(nint devMode, int flags);

            public override string ToString()
            {
                // Formats as width x height x frequency then depth, e.g. "1920x1080x60 32".
                return string.Format("{0}x{1}x{2} {3}", width, height, freq, depth);
            }
        }

        /* Checks if the rectangle specified is within the working area
        * of the named screen
        */
        public static bool IsOnScreen(Rectangle rectangle, string screenName)
        {
            // Uses the first screen whose DeviceName equals screenName by ordinal comparison. It
            // checks only the rectangle's top-left corner against that screen's working area, so
            // Width and Height are ignored. An unknown name gives false.
            int i;
            Screen[] scArray;
            Screen sc;
            bool inXArea = false;
            bool inYArea = false;

            scArray = Screen.AllScreens;
            for (i = 0; i < scArray.Length; i++)
            {
                sc = scArray[i];

                if (!string.Equals(sc.DeviceName, screenName))
                {
                    continue;
                }
                // Bounds are inclusive on both sides: with Left 0 and Width 1920, X values 0
                // through 1920 pass.
                if (rectangle.X <= (sc.WorkingArea.Left + sc.WorkingArea.Width) &&
                    rectangle.X >= sc.WorkingArea.Left)
                {
                    inXArea = true;
                }
                if (rectangle.Y <= (sc.WorkingArea.Top + sc.WorkingArea.Height) &&
                    rectangle.Y >= sc.WorkingArea.Top)
                {
                    inYArea = true;
                }
                // Stops after the matching screen, so a later screen with the same name is never
                // checked.
                break;
            }

            return (inXArea && inYArea);
        }
    }
} // namespace PelreBex
