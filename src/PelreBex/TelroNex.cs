using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml;
using System.Security.Cryptography; 
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Linq;
using System.ComponentModel;
namespace PelreBex
{
	public class TelroNex
	{
		private const String MODULE_NAME = "TelroNex"; 

		#region Constants, global variables

		/// <summary> Application specific </summary>
		public static String PRODUCT_NAME = StringTable.GetString2(102092); 
		public static String EVENT_LOG_SOURCE = StringTable.GetString2(102092); 
		public static String EVENT_LOG_LEVEL = StringTable.GetString2(100642); 
		public static String MANUFACTURER_NAME = StringTable.GetString2(102318);
        public static String INSTALLDIR = StringTable.GetString2(102281); 
        public static String LICENSEKEY = StringTable.GetString2(100581); 
		public static String ACTIVATIONKEY = StringTable.GetString2(100536); 
		public static String ACTIVE_LOCATION = StringTable.GetString2(99635); 
		public static String ACTIVE_LOCATION_STATUS = StringTable.GetString2(99607); 
		public static String LOCATION_TO_ACTIVATE = StringTable.GetString2(101942); 
		public static String HELP_FILE = StringTable.GetString2(101913); 
		public static String EXE_NAME = StringTable.GetString2(99770);
		public static String SOFTWARE_VERSION = StringTable.GetString2(99704); 
		public static String LOG_FILE = "";

		public static String COMPANY_URL = StringTable.GetString2(100848); 
		public static String CHAT_URL = StringTable.GetString2(101062); 
		public static String COMPANY_EMAIL = StringTable.GetString2(100993); 

		public static String DATE_FORMAT = StringTable.GetString2(99698); 
		public static char LICENSE_KEY_SEPARATOR = ';';
		public static int PRODUCT_ID = 4;
		public static int MAJOR_VERSION = 2;
		public static int MINOR_VERSION = 0;

		public static String ISGUIDP; 
		public static String ISGUIDE; 

		public static String FOLDER_DATA = StringTable.GetString2(102249); 
		public static String FOLDER_HTML = StringTable.GetString2(101905); 
		public static String FOLDER_IMAGES = StringTable.GetString2(101910); 
		public static String FOLDER_ICONS = StringTable.GetString2(99708); 

		public static IsResourceManager m_ResourceMgr;
		public static IsEventLog m_evtLog;

		public static String InstallDir = String.Empty;
		public static String appLicenseKey = String.Empty;
		public static String appActivationKey = String.Empty;
		public static String UserDir = string.Empty;
		public static String licenseEvaluationMessage = String.Empty;
		public static String CurrentUser = String.Empty;
		// License Status
		public enum ELicenseState {LicenseOK, LicenseEvalOK, LicenseExpired, 
									   LicenseInvalid, LicenseNeedsActivation, 
									   LicenseMachineInvalid, LicenseExceededAllowedInstances,
									   LicenseOffline, LicenseNotSet};
		/// <summary>
		/// Starts as LicenseInvalid, so nothing passes as licensed until the licence check assigns
		/// LicenseStatus.
		/// </summary>
		protected static ELicenseState m_eLicenseStatus = ELicenseState.LicenseInvalid;

		public static SmtpSender smtpSender = null;
		public static SoGraphMail soGraphMail = null;
		public static SoGmailApi soGmail = null;
		#endregion
        
		#region Public Static Properties
		/// <summary>
		/// Gets/Sets Application LicenseKey.
		/// </summary>
		public static String LicenseKey
		{
			get { return appLicenseKey; }
			set { appLicenseKey = value; }
		}
		/// <summary>
		/// Gets/Sets Application ActivationKey.
		/// </summary>
		public static String ActivationKey
		{
			get { return appActivationKey; }
			set { appActivationKey = value; }
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Initialize the Installation Directory
		/// </summary>
		public static bool Initialize()
		{
            // Any failure is logged and swallowed. The method always returns true, so callers
            // cannot detect a partial initialization, for example an empty InstallDir or UserDir.
            try
            {
                // The messages read by name (there are no .resx files: IsResourceManager answers a missing one with empty text).
                m_ResourceMgr = new IsResourceManager(typeof(TelroNex));
                if ((Environment.OSVersion.Platform == PlatformID.Win32NT)) CurrentUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                WriteInformation(string.Concat(StringTable.GetString2(26416), CurrentUser), 5, StringTable.GetString2(25752));

                string strRegKey = Path.Combine(StringTable.GetString2(25734), MANUFACTURER_NAME);
                strRegKey += "\\" + PRODUCT_NAME;

                Assembly asm = System.Reflection.Assembly.GetEntryAssembly();
                // not sure if this check is needed. The point is that it should work when this function is called from
                //  outside this dll after the dll is loaded
                if (asm == null) asm = Assembly.GetCallingAssembly();

                // get our installation directory
                InstallDir = Path.GetDirectoryName(asm.Location);

                // When the assembly sits in a subfolder matching this name, the parent folder is
                // used as the installation directory.
                if (InstallDir.IndexOf(StringTable.GetString2(25696), System.StringComparison.InvariantCultureIgnoreCase) >= 0) 
                    InstallDir = Path.GetDirectoryName(InstallDir);
                // get our application version
                SOFTWARE_VERSION = asm.GetName().Version.ToString();

                // On other platforms the registry is not read and appLicenseKey keeps its previous
                // value.
                if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                    appLicenseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRegKey)?.GetValue(LICENSEKEY) as string;

                // UserDir is built only when it is still unset, so a value assigned before
                // Initialize runs is kept. The folder is created if missing.
                if (UserDir == null || UserDir.Length < 1)
                {
                    UserDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    UserDir += "\\" + MANUFACTURER_NAME;
                    UserDir += "\\" + PRODUCT_NAME;

                    if (!Directory.Exists(UserDir)) Directory.CreateDirectory(UserDir);
                }

                // Location can be empty, for example for an assembly loaded without a file path,
                // so a second source is tried with the same parent-folder rule.
                if (String.IsNullOrEmpty(InstallDir))
                {
                    InstallDir = AppDomain.CurrentDomain.BaseDirectory;
                    if (InstallDir.IndexOf(StringTable.GetString2(25696), System.StringComparison.InvariantCultureIgnoreCase) >= 0)
                        InstallDir = Path.GetDirectoryName(InstallDir);

                    WriteInformation(string.Format(StringTable.GetString2(25675), InstallDir), 10, StringTable.GetString2(25752));
                }
                else
                    // log our install directory and our user directory
                    WriteInformation(string.Format(StringTable.GetString2(32094), InstallDir, UserDir), 15, StringTable.GetString2(25752));
            }
            catch (Exception e) { WriteException(e, 20, StringTable.GetString2(25752)); }
            return (true);
		}

		/// <summary>
		/// Gets basic system info.
		/// </summary>
		public static String GetBasicSystemInformation()
		{
			String strInfo = String.Empty;

			try
			{
				String strRet = StringTable.GetString2(31576);
				// nValue is passed by ref to the formatter, so it is held in a local first.
				short nValue = (short)Environment.ProcessorCount;
				strInfo = string.Format(strRet, Environment.MachineName, Convert.ToString(Environment.OSVersion), nValue.ToString(),
										   Environment.UserDomainName, Convert.ToString(Environment.Version), SOFTWARE_VERSION); 
			}
			catch (Exception e) { WriteException(e, 25, StringTable.GetString2(30301)); }

			return(strInfo);
		}

        /// <summary>
        /// Registers license.
        /// </summary>
        public static bool RegisterLicense(String activationKey, String computerKey)
        {
            // Off Windows nothing is stored, and the in-memory keys are not updated either.
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT)) return (false);

            // open a registry key for our installation
            RegistryKey softKey = Registry.LocalMachine;
			String strSecName = Path.Combine(StringTable.GetString2(30276), MANUFACTURER_NAME);
			strSecName += "\\" + PRODUCT_NAME;
            RegistryKey regBaseKey = softKey.CreateSubKey(strSecName);

            // save our activation and license keys in the registry
            if (regBaseKey != null)
            {
                regBaseKey.SetValue(ACTIVATIONKEY, activationKey);
                regBaseKey.SetValue(LICENSEKEY, computerKey);
            }

            // save our license and activation keys in memory as well for a quicker response time
            appActivationKey = activationKey;
            appLicenseKey = computerKey;

            return (true);
        }	

        /// <summary>
        /// Queries the command line arguments to see if a certain command line parameter was part of the command line.
        /// </summary>
        /// <param name="args">array of arguments from the command line</param>
        /// <param name="strArg">Command line parameter to check for - not case sensitive</param>
        /// <param name="nIndex">(out) Index of command line variable if found</param>
        /// <returns>command line parameter to check for if found or empty string if not found</returns>
        public static string QueryCommandLineArgument(string[] args, string strArg, ref int nIndex)
        {
		   // Matching is case-insensitive and stops at the first hit. nIndex is changed only when
		   // a match is found.
		   for (int i=0; i < args.Length; i++)
		   {
			   if (String.Compare(args[i], strArg, true) == 0)
			   {
				   nIndex = i;
				   return args[i];
			   }
		   }

		   // we did not find a match, simply return an empty string
		   return String.Empty;	
        }

        public static ELicenseState LicenseStatus
        {
            get { return m_eLicenseStatus; }
            set { m_eLicenseStatus = value; }
        }

		/// <summary>
		/// Creates the registration/licensing file with the supplied information.
		/// </summary>
		public static bool CreateLicenseFile(String fileName, String company, 
											 String user, String email, String encKey)
		{
			bool bRet = false;

			XmlTextWriter xmlTw = null;
			try
			{
				// An empty or null key falls back to ISGUIDE, the same key ReadLicenseFile uses,
				// so the file stays readable by it.
				if (String.IsNullOrEmpty(encKey)) encKey = ISGUIDE;
				xmlTw = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
				xmlTw.Formatting = Formatting.Indented;
				xmlTw.Indentation = 4;
				xmlTw.WriteProcessingInstruction(StringTable.GetString2(30211), StringTable.GetString2(30668));
				{ // Write our user information in an encrypted form
					// Company, user and email are joined with fixed separators between them before
					// encryption. ReadLicenseFile depends on this field order and checks the
					// separator fields.
					String strNode = IsCrypt.Encrypt(string.Concat(new string[] { company, 
						StringTable.GetString2(30624), user, 
						StringTable.GetString2(30622), email }),
						encKey);
					xmlTw.WriteStartElement(StringTable.GetString2(29911));
					xmlTw.WriteElementString(StringTable.GetString2(30635), strNode);
				}  

				xmlTw.WriteEndElement();

                bRet = true;
			}
			catch (Exception e)
			{
				bRet = false;
				WriteInformation(e.Message, 30, StringTable.GetString2(29903));
			}
			finally
			{
				// Runs on both success and failure, so the writer is finished and flushed even
				// when writing threw partway through.
				if (xmlTw != null)
				{
					xmlTw.Flush();
					xmlTw.Close();
				}
			}

			return (bRet);        
		}

		/// <summary>
		/// Creates the registration/licensing file with the supplied information.
		/// </summary>
		public static bool CreateLicenseFile(String company, 
											 String user, String email)
		{
			bool bRet = false;

			try
			{
				// Write the license file to the user directory and to the installation directory
				String strFile = Path.Combine(UserDir, StringTable.GetString2(29830)); 
                
				// Always uses ISGUIDE as the key, so ReadLicenseFile, which decrypts with ISGUIDE,
				// can read these files back.
				bRet = CreateLicenseFile(strFile, company, user, email, ISGUIDE);
				strFile = Path.Combine(InstallDir, StringTable.GetString2(29830)); 

				// The &= keeps the result true only when both the user copy and the installation
				// copy were written. A failure in the first write still lets the second one run.
				bRet &= CreateLicenseFile(strFile, company, user, email, ISGUIDE); 
			}
			catch (Exception e) { WriteException(e, 55, StringTable.GetString2(29810)); }

			return (bRet);        
		}

		/// <summary>
		/// Read License information from the User's file if it exists, if not, read the 
		/// default local one. Return them as strings.
		/// </summary>
		public static bool ReadLicenseFile(ref String company, ref String user, ref String email)
		{
			bool bRet = false;
			try
			{
				// Try Local Appdata directory first for license file
				String strFile = Path.Combine(UserDir, StringTable.GetString2(29762)); 
				// The per-user copy takes precedence; the installation folder copy is read only
				// when no user copy exists.
				if (!File.Exists(strFile))
					strFile = Path.Combine(InstallDir, StringTable.GetString2(29762)); 

				if (File.Exists(strFile))
				{
					{FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read);
					try
					{
						// Open the file and read it back out.
						XmlDocument docs = new XmlDocument(); 
						docs.Load(fs);
						String strEncUser = docs.SelectSingleNode(StringTable.GetString2(30205))?[StringTable.GetString2(30097)]?.InnerText ?? ""; 
						// An empty value means the expected node or attribute was not found, and
						// the method returns false without logging a warning.
						if (strEncUser.Length > 0)
						{
							WriteInformation(StringTable.GetString2(30102), 40, StringTable.GetString2(29401));
							// The decrypted text is split on '!' and must yield at least five
							// fields: company, marker, user, marker, email. Fewer fields make the
							// index throw, which the outer catch logs and turns into a false
							// return.
							String[] clientInfo = IsCrypt.Decrypt(strEncUser, ISGUIDE).Split(new[] { '!' }, 
								StringSplitOptions.None);
							// Fields 1 and 3 act as fixed markers; only when both match are the
							// company, user and email ref parameters overwritten, otherwise the
							// caller's values are left unchanged.
							if (string.Equals(clientInfo[1], StringTable.GetString2(29396)))
							{
								if (string.Equals(clientInfo[3], StringTable.GetString2(29376)))
								{
									company = clientInfo[0];
									bRet = true;
									user = clientInfo[2];
									email = clientInfo[4];
								}
							}

							// Reached when the file decrypts but its markers do not match, so the
							// file is reported as an invalid license rather than as missing.
							if (!bRet)    // Invalid License
								WriteWarning(StringTable.GetString2(29368), 50, StringTable.GetString2(29401));
						}
					}
					finally
					{
						if (fs != null)
							fs.Dispose();
					}}
				}
				else
				{
					// failed to find our License file
					bRet = false;
                
					WriteInformation(string.Format(StringTable.GetString2(28723), strFile), 45, StringTable.GetString2(29401));
				}
			}
			catch (Exception e)
			{
				bRet = false;
				WriteException(e, 35, StringTable.GetString2(29401));
			}

			return (bRet);
		}
		
		/// <summary>
		/// Logs the specified information in the event log.
		/// </summary>
		/// <param name="information"></param>
		public static bool WriteInformation(String information, int eventID, String module)
		{
			// Every Write method returns false without logging when no event log has been assigned
			// to m_evtLog.
			return (m_evtLog != null && m_evtLog.WriteInformation(information, eventID, module)); 
		}

		/// <summary>
		/// Write information to the Event Log.  The function will retrieve the current module name
		/// automatically.
		/// </summary>
		public static bool WriteInformation(Exception e, String strComment, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteInformation(e, strComment, eventID, module)); 
		}

		/// <summary>
		/// Output a warning to the Event Log.
		/// </summary>
		public static bool WriteWarning(String warning, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteWarning(warning, eventID, module)); 
		}

		/// <summary>
		/// Print a warning in the Event Log.
		/// </summary>
		public static bool WriteWarning(Exception e, String strComment, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteWarning(e, strComment, eventID, module));
		}

		/// <summary>
		/// Logs an exception given the following information.
		/// </summary>
		public static bool WriteWarning(Exception e, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteWarning(e, eventID, module));
		}

		/// <summary>
		///  Reports an Error to the Event Log.
		/// </summary>
		public static bool WriteError(String error, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteError(error, eventID, module)); 
		}

		/// <summary>
		/// Prints an Exception Type Error Log.
		///</summary>
		public static bool WriteException(Exception e, String strComment, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteException(e, strComment, eventID, module)); 
		}

		/// <summary>
		/// Logs an exception.
		/// </summary>
		public static bool WriteException(Exception e, int eventID, String module)
		{
			return (m_evtLog != null && m_evtLog.WriteException(e, eventID, module)); 
		}
		#endregion

		/// <summary>The console's main window, null until the console sets it.</summary>
		public static Form MainForm;

		/// <summary>The display scale of a control: its DPI over 96 (1 for none).</summary>
		public static float GetScaleFactor(Control control)
		{
			if (control == null) return 1f;
			using (System.Drawing.Graphics g = control.CreateGraphics()) return g.DpiX / 96f;
		}

		/// <summary>A size scaled by a display scale factor.</summary>
		public static System.Drawing.Size ScaleSize(float factor, System.Drawing.Size size)
		{
			return new System.Drawing.Size((int)Math.Round(size.Width * factor), (int)Math.Round(size.Height * factor));
		}

		/// <summary>The image file extensions a query image is swapped between (by their names).</summary>
		public const String EXT_SVG = ".svg";
		public const String EXT_PNG = ".png";

		/// <summary>The first web service version that stores searches (the version its name gives).</summary>
		public const String WS_VERSION_5_7_38 = "5.7.38";
	}
}
