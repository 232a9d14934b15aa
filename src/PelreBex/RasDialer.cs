using System;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using System.Management;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Runtime.InteropServices;

namespace PelreBex
{
	public class RasDialer
	{
		private const string cClassName = "IsRAS";
		private const int cRASsize = 4096;
		private string mstrDuration;	// internally stored connection duration
		private string mstrConnectionName;	// connection name
		private string[] lEntries;		// private list of phonebook entries
		private double dblBytesTransmitted;
		private double dblBytesReceived;
		private bool blConnected = false;
		private IntPtr mhGlobalRasConn;	// global rasconn instance

		private int ERROR_BUFFER_TOO_SMALL = 6;

		// Default constructor
		public RasDialer()
		{
		}

		//RASAPI32/WININET API
		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern int RasEnumConnectionsSingle(ref RASCONN rasconn,
			ref int lpcb, ref int lpcConnections);

		[DllImport("RasApi32.dll", CharSet = CharSet.Auto,  SetLastError=true)]
		private static extern uint RasEnumConnections(
			[In, Out] RASCONN[] lprasconn, // buffer to receive connections data
			[In, Out] ref int cb,        // size in bytes of buffer
			out int connections);    // number of connections written to buffer

		[DllImport("Rasapi32.dll", EntryPoint = "RasEnumConnectionsA", SetLastError=true)]
		internal static extern int RasEnumConnectionsArray(
			[In, Out] RASCONN[] rasconn,
			[In, Out] ref int lpcb,
			out int lpcConnections);

		
		[DllImport("rasapi32.dll",CharSet=CharSet.Auto)]
		internal static extern uint RasGetConnectionStatistics
			(IntPtr hRasConn,[In,Out] RASSTATS lpStatistics);

		[DllImport("rasapi32.dll",CharSet=CharSet.Auto)]
		public extern static uint RasHangUp(IntPtr hrasconn);
		#region Unmanaged API declarations

		[DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
		public extern static Int32 RasDial( IntPtr dummy, string lpszPhonebook, 
			ref RASDIALPARAMS lpRasDialParams, Int32 dwNotifierType, 
			IntPtr lpvNotifier, ref IntPtr lphRasConn);

		[DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
		public extern static UInt32 RasEnumEntries(
			string reserved,          // reserved, must be NULL
			string lpszPhonebook,     // full path and file name of phone book file 
			[In, Out] RASENTRYNAME[] lprasentryname, // buffer to receive phone book entries
			ref Int32 lpcb,           // size in bytes of buffer
			out Int32 lpcEntries      // number of entries written to buffer 
			);                        //  or required buffer size in byte

		[DllImport("wininet.dll", CharSet = CharSet.Auto)]
		public extern static Int32 InternetDial(
			IntPtr hwnd,		// foreground window for dial UI
			[In]string lpszConnectoid,	// dial-up connectoid name retrieved from RasEnumEntries
			UInt32 dwFlags,		// flags controlling dial
			ref Int32 lpdwConnection,   // return connection handle from InternetDial
			UInt32 dwReserved
			);

		[DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
		public static extern UInt32 RasGetErrorString(
			UInt32 uErrorValue,
			StringBuilder lpszErrorString,
			[In]Int32 cBufSize
			);

		[DllImport("RASAPI32", SetLastError = true, CharSet=CharSet.Auto)] 
		private extern static Int32 RasGetConnectStatus(IntPtr hrasconn, ref RasDialStatus lprasconnstatus);
		[DllImport("user32.dll")]
	    	private static extern int FormatMessageA (int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, StringBuilder lpBuffer, int nSize, Int32 Arguments); 

		#endregion

		/// <summary>
		/// Enumerates entries in a phonebook
		/// </summary>
		public void LoadEntries()
		{
			Int32	size = 0;
			Int32	number_of_entries = 0;
			Int32	bufferSize = 0;
			
			//the caller must set this to sizeof(RASENTRYNAME)
			size = Marshal.SizeOf(typeof(RASENTRYNAME));

			// The first call uses a single element. If more entries exist, number_of_entries
			// reports how many, and the call below is repeated with an array of that size.
			int requiredSize = 1;    
			bufferSize = requiredSize * size;
			// Create an array to store the results 
			RASENTRYNAME[] rasEntryArray = new RASENTRYNAME[ requiredSize ];

			//the first member of a RASENTRYNAME must be set to the structure size
			rasEntryArray[0].dwSize = size;

			// Make the API call
			RasEnumEntries(null, null, rasEntryArray, ref bufferSize, out number_of_entries);
			
			// If there is more than one entry in a phonebook
			// we'll recall RasEnumEntries with resized array
			if(number_of_entries > 1)
			{
				// Re-Create an array of appropriate size
				requiredSize = number_of_entries;
				// Every element needs its dwSize set before the second call, because a new array
				// starts zeroed. bufferSize still holds the value written back by the first call.
				rasEntryArray = new RASENTRYNAME[ requiredSize ];

				// Set the first member of a RASENTRYNAME structure
				// for each element of the array
				for(int i=0; i < rasEntryArray.Length; i++)
					rasEntryArray[i].dwSize = size;	// sizeof(RASENTRYNAME)
			
				// Recall RasEnumEntries
				RasEnumEntries(null, null, rasEntryArray, ref bufferSize, out number_of_entries);
			}
			
			// reset the internal array, so we don't accumulate entries
			lEntries = new string[ rasEntryArray.Length ];
			// When the phonebook is empty, the array keeps one element and its name stays unset,
			// so Entries then holds a single null.
			if(number_of_entries > 0)
			{
				for(int i=0; i < lEntries.Length; i++)
				{
					lEntries[i] = rasEntryArray[i].szEntryName;
				}
			}
		}

		// Returns an array of active dial connections

		public RASCONN[] GetActiveConnections()
		{
			//
			// First we create an array of RASCONN, and initialize it to
			// hold one connection ( note: we DON'T know how many connections
			// we actually have!). Then we call RasEnumConnections. If the buffer
			// is too small it returns the required size of the buffer.
			// We remember that size and call RasEnumConnections again with an
			// array of that size - this time it writes the actual number of
			// connections to the num_connections variable and value 0 (SUCCESS)
			// to the error variable.

			RASCONN[] conns = new RASCONN[1];
			RASCONN[] result = conns;
			uint error = 0;
			conns[0].dwSize = Marshal.SizeOf(typeof(RASCONN));
			int byte_size = conns[0].dwSize;
			int num_connections = 0;

			error = RasEnumConnections(conns, ref byte_size, out num_connections);
			// Code 632 is returned when dwSize does not match the structure the API expects, so a
			// retry could not succeed.
			if(error == (uint)RasConstants.Code632)
			{
				throw new Exception("Invalid RASCONN structure size.");
			}
			// Code 603 means the one-element buffer was too small, and byte_size now holds the
			// size that is needed.
			if(error == (uint)RasConstants.Code603)
			{
				if(byte_size != 0)
				{
					// Divide the size of the buffer (required) by the initial element size
					result = new RASCONN[byte_size/ Marshal.SizeOf(typeof(RASCONN)) ];
					// Copying the first element carries its dwSize into the new array, because the
					// API checks dwSize on the first element of the buffer.
					result[0] = conns[0];				 // copy first element
					error =  RasEnumConnections( result, ref byte_size, out num_connections );
				}
			}
			if ( error != 0)
			{
				throw new Exception("RAS Error " + GetErrorText(error));
			}

			// The API must never report more connections than the array can hold. Otherwise the
			// caller would read past the entries that were actually filled.
			if(num_connections > result.Length)
			{
				throw new Exception("Buffer returned not enough room to hold results.");
			}

			// With no connections the one-element array would still hold a blank entry, so an
			// empty array is returned instead. Callers can then loop over the result without
			// checking for blanks.
			if( num_connections == 0 )
			{
				result = new RASCONN[0];
			}

			return result;
		}

		/// <summary>
		/// Loads connections, and connection statistics
		/// </summary>
		public void LoadConnections()
		{
			// The flag is set on entry and then cleared on every path that finds no connection.
			// The property getters read it to decide whether to return the stored values or empty
			// ones.
			blConnected = true;

			// Enumerate connections
			RASCONN[] rasConn = new RASCONN[1];
			int	cb = 0;
			int cConnections = 0;

			rasConn[0].dwSize = Marshal.SizeOf(typeof(RASCONN));
			rasConn[0].hrasconn = IntPtr.Zero;
			cb = Marshal.SizeOf(typeof(RASCONN));

			// The first call reads one RASCONN. If more connections are active, the buffer is
			// enlarged to the size reported in cb, and the first connection is reported.
			int enumResult = RasEnumConnectionsSingle(ref rasConn[0], ref cb, ref cConnections);
			if (enumResult == (int)RasConstants.Code603 && cb != 0)
			{
				rasConn = new RASCONN[cb / Marshal.SizeOf(typeof(RASCONN))];
				rasConn[0].dwSize = Marshal.SizeOf(typeof(RASCONN));
				enumResult = (int)RasEnumConnections(rasConn, ref cb, out cConnections);
			}
			if (enumResult != 0)
			{
				blConnected = false;
				return;
			}
		
			// cConnections holds number of active connections
			if(cConnections > 0)
			{
				// We are here because we have an active connection

				// Get connection statistics
				// Note: rasConn variable holds current connection handle
				RASSTATS rasStats = new RASSTATS();
				// The return value is ignored. If the call fails, the statistics stay at zero
				// apart from dwSize.
				RasGetConnectionStatistics(rasConn[0].hrasconn, rasStats);
				
				//we have dwConnectDuration in milliseconds, get 
				//hours, minutes and seconds
				//86,400,000 milliseconds is one day
				//3,600,000 milliseconds is one hour
				//1,000 milliseconds is one second

				int hour = rasStats.dwConnectDuration/1000/3600; //3,600,000
				// Minutes are counted from the start, so the hours already counted are subtracted
				// on the next line. For 3,725,000 ms the total is 62 minutes, and 62 - 60 leaves
				// 2.
				int minutes = (rasStats.dwConnectDuration/1000/60);
				minutes = minutes - (hour * 60);

				// Seconds are what remains after the whole hours and minutes are taken out of the
				// total seconds. For 3,725,000 ms that is 3725 - 2*60 - 1*3600 = 5.
				int seconds = (rasStats.dwConnectDuration/1000) 
					- (minutes * 60) - (hour * 3600);
				// The parts are not zero-padded, so 1 hour, 2 minutes and 5 seconds gives "1:2:5".
				mstrDuration = hour + ":" + minutes + ":" + seconds;
				mstrConnectionName = rasConn[0].szEntryName;
				
				// The counters are 32-bit on the native side and are widened to double here.
				this.dblBytesTransmitted = rasStats.dwBytesXmited;
				this.dblBytesReceived = rasStats.dwBytesRcved;  
				
				//Yes, RAS connected
				this.blConnected = true;

				//used to disconnect 
				mhGlobalRasConn = rasConn[0].hrasconn;
			}
			else
			{
				//No, RAS not connected
				this.blConnected = false;
			}
		}

		#region RAS and IE get/set properties

		// Returns the duration of the Internet connection.
		public string Duration
		{
			get
			{
				//don't do anything if not connected
				if (!this.blConnected) return "";

				// Return internally stored value
				return this.mstrDuration;
			}
		}

		// Returns real RAS entries (phone book entries)
		public string[] Entries
		{
			get
			{
				// Return internally stored value
				return this.lEntries;
			}
		}

		public double BytesTransmitted
		{
			get 
			{
				//don't do anything if not connected
				if (!this.blConnected) return 0.0;

				return this.dblBytesTransmitted; 
			}
		}

		public double BytesReceived
		{
			get 
			{
				//don't do anything if not connected
				if (!this.blConnected) return 0.0;

				return this.dblBytesReceived; 
			}
		}

		public string ConnectionName
		{
			get
			{
				//don't do anything if not connected
				if (!this.blConnected) return "";

				return this.mstrConnectionName;
			}

		}

		public bool IsConnected
		{
			get{ return blConnected;}
		}

		#endregion

		//
		// Functions FindConnection/Disconnect take connection name as string
		// and find/disconnect it.
		//
		public bool FindConnection (string connectionName, 
			ref RASCONN connection) 
		{
			RASCONN[] conns = default(RASCONN[]);
			RASCONN rasConn = new RASCONN();

			try 
			{
				conns = GetActiveConnections();

				if (conns != null) 
				{
					for(int i = 0; i < conns.Length; i++) 
					{
						rasConn = conns[i];
						// Names are compared case-insensitively, and the first match wins.
						if(String.Compare(rasConn.szEntryName, connectionName, true) == 0)
						{
							connection = rasConn;
							return true;
						}
					}
				}

			}
			catch(Exception ex)
			{
                // Enumeration errors are only logged, and the method then reports that nothing was
                // found.
                TelroNex.WriteWarning(ex, "Error in: http://code.example/ras/dialer.cs", 0, "RasDialer");
			}

			return false;
		}

		//
		// Dial the connection
		/// <summary>
		/// Performs unattended dial using RasDial and takes
		/// connection name, username and password .
		/// </summary>
		/// <param name="connection">connection name</param>
		/// <param name="userName">username to connect with</param>
		/// <param name="password">password below</param>
		/// <param name="domain">domain</param>
		/// <param name="errorMsg">return error message</param>
		public int DialUnattended(string connection, string userName, 
			string password, string domain, ref string errorMsg)
		{
			RASDIALPARAMS	rasDialParams = new RASDIALPARAMS(); 
			int	returnValue	= 0;

			rasDialParams.szEntryName = connection;
			rasDialParams.szUserName = userName;	
			rasDialParams.szPassword = password;
			rasDialParams.szDomain = domain;
			// Initialize remaining parameters
			
			//the caller must set this to sizeof(RASDIALPARAMS)
			rasDialParams.dwSize = Marshal.SizeOf(typeof(RASDIALPARAMS));
			rasDialParams.szPhoneNumber		= String.Empty;
			rasDialParams.szCallbackNumber	= String.Empty;

			mhGlobalRasConn = IntPtr.Zero;
			// Make the API dial-up call
			returnValue = RasDial( 
				// Must be NULL
				IntPtr.Zero,
				// indicates the location of the phone book.
				// A null value uses a default phone book to store connection information.
				null,
				ref rasDialParams, 
				// dwNotifierType
				-1,
				// Must be NULL
				IntPtr.Zero,
				ref	mhGlobalRasConn
				);

			if (returnValue != 0) 
			{
				// errorMsg is changed only on failure. On success it keeps whatever the caller
				// passed in.
				errorMsg = GetErrorText((uint)returnValue);
				if (mhGlobalRasConn != IntPtr.Zero)
				{
					RasHangUp(mhGlobalRasConn);
					mhGlobalRasConn = IntPtr.Zero;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Performs attended dial using InternetDial
		/// </summary>
		/// <param name="connection">connection name</param>
		public int DialAttended(string connection)
		{
			int result			=0;

			// Make the API connection call
			// Flags to control dial.
			return InternetDial(
				IntPtr.Zero,			// A null value specifies the desktop window
				connection,
				(uint)0x2,								// flags controlling dial - internet connection
				ref result,				// returned connection handle
				0								//reserved, must be 0
				);
		}

		//
		// Disconnect RAS (HangUp)
		//

		/// <summary>
		/// Disconnect all connections, optionally waiting for a 
		/// while until the network is actually terminated
		/// </summary>
		public void DisconnectAll(bool wait)
		{
			int i = 0;
			RASCONN rasConn = new RASCONN();
			RASCONN[] rasConns = this.GetActiveConnections();

			if (rasConns != null) 
			{
				for(i = 0; i < rasConns.Length; i++) 
				{
					rasConn = rasConns[i];

					//hangup using the connection handle to ras
					this.Disconnect(rasConn.hrasconn, wait);
				}
			}
		}

		/// <summary>
		/// Disconnect the current connection, optionally waiting for a 
		/// while until the network is actually terminated
		/// </summary>
		public void Disconnect(bool wait)
		{
			//use global
			this.Disconnect(this.mhGlobalRasConn, wait);
		}

		/// <summary>
		/// Disconnect connection by its name, optionally waiting for a 
		/// while until the network is actually terminated.  Use connection
		///name.
		/// </summary>
		/// <param name="connectionName"></param>
		/// <param name="wait"></param>
		public void Disconnect(string connectionName, bool wait)
		{
			RASCONN rasConn = new RASCONN();
			if(FindConnection(connectionName, ref rasConn)) 
			{
				// Nothing happens if no active connection has this name.
				this.Disconnect(rasConn.hrasconn, wait);
			}
		}

		/// <summary>
		/// Disconnect from a ras connection.  This method uses the evaluted
		/// hangup handle to disconnect
		/// </summary>
		/// <param name="handle"></param>
		/// <param name="wait"></param>
		public void Disconnect(IntPtr handle, bool wait)
		{
			RasDialStatus	rasConnStatus = new RasDialStatus();
			int			ret;
			int maxTimeout = 20000;

			// The first field must hold the structure size before each status call. It is set
			// again before every retry because each call overwrites it.
			rasConnStatus.state = Marshal.SizeOf(typeof(RasDialStatus));
			
			ret = RasGetConnectStatus(handle, ref rasConnStatus);
	
            // If the status call returns this code, the method leaves without hanging up.
            if (ret == ERROR_BUFFER_TOO_SMALL)
                return;
            RasHangUp(handle);
            try
            {
                // The loop polls once a second for at most 20 iterations, which is 20,000 ms in
                // total. When wait is false it returns right after the hang-up.
                for (int waitTimer = 0; waitTimer < maxTimeout;
                    waitTimer = waitTimer + 1000)
                {
                //will break out of this loop if the connection state has been cleanly
                //determined or whenever we determine that the wait parameter has been set to false
                if (!wait) break;

                System.Threading.Thread.Sleep(1000);
                rasConnStatus.state = Marshal.SizeOf(typeof(RasDialStatus));
                // The handle is polled after hang-up. The loop stops early only when the call
                // returns the code tested below.
                ret = RasGetConnectStatus(handle, ref rasConnStatus);
                if (ret == ERROR_BUFFER_TOO_SMALL)
                    break;
                }
            }
            catch
            {
                //so code continues and doesn't break the app
            }
		}

		//
		// Returns a verbose message explaining a RAS error code
		//
		internal static string GetErrorText(uint errorCode)
		{
			string returnValue = "";

			try
			{
				// The 512-character buffer is passed together with its capacity, so the API knows
				// how much it may write.
				StringBuilder errString = new StringBuilder(512);

				// A nonzero return means no message text was produced. The exception is caught
				// below and turned into a descriptive string, so this method always returns text.
				if(RasGetErrorString(errorCode, errString, errString.Capacity) > 0)
				{
					throw new Exception("There was a problem getting an error message from RAS");
				}
				
				returnValue = errString.ToString();
			}
			catch(Exception ex)
			{
				returnValue = "There was a problem getting display message for " + 
					errorCode  + ". Exception looks like " 
                    + ex.ToString() + "";

			}
			return returnValue;
		}

		public class IsDialParams
		{
			public string name;
			public string user;
			public string password;
			public string domain;

			public override string ToString()
			{
				return name;
			}

			public IsDialParams()
			{
			}
		}

		#region Unmanaged struct declarations

		//
		//Infrastructure helper structs
		//
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class RASSTATS 
		{
			public Int32 dwSize;
			public Int32 dwBytesXmited;
			public Int32 dwBytesRcved;
			public Int32 dwFramesXmited;
			public Int32 dwFramesRcved;
			public Int32 dwCrcErr;
			public Int32 dwTimeoutErr;
			public Int32 dwAlignmentErr;
			public Int32 dwHardwareOverrunErr;
			public Int32 dwFramingErr;
			public Int32 dwBufferOverrunErr;
			public Int32 dwCompressionRatioIn;
			public Int32 dwCompressionRatioOut;
			public Int32 dwBps;
			public Int32 dwConnectDuration;

      		/// <summary>
      		/// dwSize is filled in at construction, because the statistics call checks it before
      		/// filling the rest.
      		/// </summary>
      		public RASSTATS() 
			  {
				dwSize = Marshal.SizeOf(typeof(RASSTATS));
			  }
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct GUID
		{
			public uint Data1;
			public ushort Data2;
			public ushort Data3;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Data4;
		}

		/// <summary>
		/// Pack = 4 and the fixed string lengths set the marshalled size. dwSize is compared
		/// against that size, so changing either would make enumeration fail.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
		public struct RASCONN 
		{
			public int dwSize;
			public IntPtr hrasconn;
			/// <summary>
			/// The string lengths include the terminating character, so 257 holds a 256-character
			/// name.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string szEntryName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string szDeviceName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szPhonebook;
			public int dwSubEntry;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
		public struct RASDIALPARAMS 
		{
			public int		dwSize;				// sizeof	(RASDIALPARAMS)
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
                public string szEntryName;			// dial-to connoid name
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string szPhoneNumber;		// dial-to phone number, use empty string - GET
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string szCallbackNumber;		// set to empty string - GET
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string szUserName;			// username to connect with - SET
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string szPassword;			// password below - SET
			/// <summary>
			/// The domain field holds at most 15 characters plus the terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string szDomain;				// domain - SET
		}


		// This structure stores entry names stored by RasEnumEntries in a phonebook
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct RASENTRYNAME
		{
			public int dwSize;					// sizeof(RASENTRYNAME)
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
			public string szEntryName;			// filled by RasEnumEntries with entry name
			public int dwFlags;					// options for dialing - use default (zero)
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
			public string szPhonebookPath;		// defaults to a NULL - for "All users" phone book
		}

		internal enum RasConstants
		{
			Flags16		= 16,
			Value128	= 128,
			Value15		= 15,
			Value21		= 21,
			Flags256	= 256,
			Value128B	= 128,
			Value128C	= 128,
			Value4096	= 4096,
			Flags8192	= 8192,
			Value52429	= 52429,
			Value10		= 10,
			Value32		= 32,
			Value200	= 200,
			Value200B	= 200,
			Value200C	= 200,
			Value1024	= 1024,
			Value256B	= 256,
			Value256C	= 256,
			Value256D	= 256,
			Value15B	= 15,
			Value0		= 0,
			Value8		= 8,
			Code600		= 600,
			Code603		= 603,
			Code632		= 632,
		}

		private enum RasEntryFlags
		{
			StateZero                       = 0,
			RASCS_PortOpened                = 1,
			RASCS_ConnectDevice             = 2,
			RASCS_DeviceConnected           = 3,
			RASCS_AllDevicesConnected       = 4,
			RASCS_Authenticate              = 5,
			RASCS_AuthNotify                = 6,
			RASCS_AuthRetry                 = 7,
			RASCS_AuthCallback              = 8,
			RASCS_AuthChangePassword        = 9,
			RASCS_AuthProject               = 10,
			RASCS_AuthLinkSpeed             = 11,
			RASCS_AuthAck                   = 12,
			RASCS_ReAuthenticate            = 13,
			RASCS_Authenticated             = 14,
			RASCS_PrepareForCallback        = 15,
			RASCS_WaitForModemReset         = 16,
			RASCS_WaitForCallback           = 17,
			RASCS_Projected                 = 18,

			RASCS_Interactive               = 4096,
			RASCS_RetryAuthentication       = 4097,
			RASCS_CallbackSetByCaller       = 4098,
			RASCS_PasswordExpired           = 4099,

			StateExtended8192               = 8192,
			RASCS_Disconnected              = 8193,
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct RasIntPair
		{
			private int first;
			private int second;
		}

		/// <summary>
		/// The first field receives the structure size before each call, in the position where the
		/// API expects dwSize.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct RasDialStatus
		{
			public Int32 state;
			public Int32 connectionCount;
			public Int32 dwError;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
			public string szDeviceType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string deviceName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
			public string phoneNumber;
		}
		#endregion
	}
}
