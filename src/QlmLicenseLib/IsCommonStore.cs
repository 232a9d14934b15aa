using System;
using System.IO;
using System.Text;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.XPath;
using QlmLogging;
namespace QlmLicenseLib
{
  #region "IsCommonStore Class"
  /// <Summary>
  /// This class manages the common stores and Folders we use to store Information on the current Computer
  /// it is used for the HardwareID cache and the TrialCache.
  /// </Summary>
  public class IsCommonStore
  {
    private const String ClassName = "IsCommonStore";
    #region "Store Read/Write/Clear"
    /// <Summary>
    /// Read the Contents of the Supplied named Store in the Named Storage area.
    /// </Summary>
    /// <Param name="folder">The common data folder.</Param>
    /// <Param name="filename">The file name</Param>
    /// <Returns>The Data Contained in the Store, Or ""</Returns>
    public static String ReadData(String folder, String filename)
    {
      String s = String.Empty;
      String errorMessage = string.Empty;
      // Read mode never creates folders. The folder error text is collected here but not returned
      // to the caller.
      String theStoreFolder = GetCommonStorageFolder(folder, false, ref  errorMessage);
      String thefilename = IsJoin(theStoreFolder, filename);
      try
      {
        // A missing file is not an error. It is logged as a warning and the method returns an
        // empty string, the same result as a read failure.
        if (File.Exists(thefilename) == true)
        {
          String theContents = File.ReadAllText(thefilename, Encoding.UTF8);
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 90, ClassName + ".ReadData", "Successfully loaded the data in the file '" + thefilename + "'->" + theContents);
          return theContents;
        }
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Warning, 95, ClassName + ".ReadData", "Could not find the file '" + thefilename + "'");
      }
      catch (Exception Ex)
      {
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 5, ClassName + ".ReadData", Ex.Message);
      }
      return s;
    }
    /// <Summary>
    /// Writes the Supplied Data to the Supplied filename in the Supplied named Storage area.
    /// </Summary>
    /// <Param name="folder">The common data folder.</Param>
    /// <Param name="filename">The filename</Param>
    /// <Param name="data">The data to write into the Store</Param>
    /// <Param name="errorMessage">The Error message, if any</Param>
    /// <Returns>True if the Write succeeds, false otherwise.</Returns>
    public static Boolean WriteData(String folder, String filename, String data, out String errorMessage)
    {
      Boolean b = false;
      errorMessage = string.Empty;
      try
      {
        // errorMessage gathers progress text as well as errors, so it is non-empty even when the
        // method returns true. Use the return value to judge success.
        errorMessage = String.Concat(errorMessage, "Writing Data to Folder:'" + folder + "' Filename:'" + filename + "'");

        String ErrorMessage = String.Empty;
        // Write mode may create the folder, or fall back to the user profile folder.
        String theStoreFolder = GetCommonStorageFolder(folder, true, ref  ErrorMessage);
        errorMessage = String.Concat(errorMessage, ErrorMessage);
        String thefilename = IsJoin(theStoreFolder, filename);
        String s = "Writing this Data '" + data + "' to the file: '" + thefilename + "'";
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 85, ClassName + ".WriteData", s);
        errorMessage = String.Concat(errorMessage, s);
        try
        {
          System.IO.File.WriteAllText(thefilename, data, Encoding.UTF8);
          s = String.Format(StringTable.GetString2(59874), thefilename);
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 86, ClassName + ".WriteData", s);
          errorMessage = String.Concat(errorMessage, s);

          // The file is already written at this point. Rights problems are logged and added to
          // errorMessage, but they do not make the method return false, because
          // AddAccessControlEntryFile catches its own exceptions.
          if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
          {
            try
            {
              AddAccessControlEntryFile(thefilename, BuiltinUsersSid(),
                  FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData
                      | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile |
                  FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete
                    | FileSystemRights.ReadPermissions, AccessControlType.Allow, ref errorMessage);
            }
            catch (Exception Ex)
            {
              // This retry with Modify runs only when something outside the helper throws, such as
              // resolving the users group. An exception thrown again here goes to the catch below
              // and leaves the result false.
              Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 11, ClassName + ".WriteData", Ex.Message);
              errorMessage = String.Concat(errorMessage, Ex.Message);
              AddAccessControlEntryFile(thefilename, BuiltinUsersSid(),
                FileSystemRights.Modify,
                  AccessControlType.Allow, ref errorMessage
                );
            }
          }
          // True means the data reached the file. It does not mean the access entries were
          // applied.
          b = true;
        }
        catch (Exception e1)
        {
          errorMessage = String.Concat(errorMessage, e1.Message);
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 10, ClassName + ".WriteData", e1.Message);
        }
      }
      catch (Exception outerEx)
      {
        errorMessage = String.Concat(errorMessage, outerEx.Message);
      }
      return b;
    }
    /// <Summary>
    /// Clear the Contents of the Supplied named Store in the Named Storage area
    /// </Summary>
    /// <Param name="folder">The common data folder.</Param>
    /// <Param name="filename">The filename</Param>
    /// <Param name="errorMessage">The Error message, if any</Param>
    /// <Returns>True if the Clear succeeds, false otherwise.</Returns>
    public static Boolean ClearData(String folder, String filename, out String errorMessage)
    {
      Boolean b = false;
      errorMessage = String.Empty;
      // Create mode is used, so clearing a store may create its folder.
      String theFolder = GetCommonStorageFolder(folder, true, ref errorMessage);
      String thefilename = IsJoin(theFolder, filename);
      try
      {
        // File.Delete does not throw when the file is absent, so clearing a store that doesn't
        // exist still returns true.
        File.Delete(thefilename);
        b = true;
      }
      catch (Exception Ex)
      {
        // This replaces, rather than appends to, any folder message set above.
        errorMessage = Ex.Message;
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 25, ClassName + ".ClearData", Ex.Message);
      }
      return b;
    }
    #endregion
    #region  "Permissions Control"
    /// <Summary>
    /// Add an Access Control Entry to the Supplied folder.
    /// </Summary>
    /// <Param name="dInfo">The Folder to add the entry on </Param>
    /// <Param name="identity">The Identity (User,Role) to give the rights to.</Param>
    /// <Param name="Rights">The FileSystemRights to apply to the folder</Param>
    /// <Param name="ControlType">The type of access to grant (Allow/Disallow..etc)</Param>
    /// <Param name="errorMessage">The Error message, if any</Param>
    /// <returns>void</returns>
    static private void AddAccessControlEntryDirectory(DirectoryInfo dInfo, IdentityReference identity, FileSystemRights Rights, AccessControlType ControlType, ref String errorMessage)
    {
      try
      {
        DirectorySecurity dSecurity = dInfo.GetAccessControl();
        // AddAccessRule merges with any existing rule for the same identity and type, so calling
        // this repeatedly does not pile up duplicate entries.
        dSecurity.AddAccessRule(new FileSystemAccessRule(identity, Rights, ControlType));
        dInfo.SetAccessControl(dSecurity);
      }
      catch (Exception Ex)
      {
        errorMessage = String.Concat(errorMessage, Ex.Message);
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 15, ClassName + ".AddAccessControlEntryDirectory", Ex.Message);
      }
    }

    /// <Summary>
    /// Add an Access Control Entry to the Supplied File.
    /// </Summary>
    /// <Param name="FileName">The File to add the entry on </Param>
    /// <Param name="identity">The Identity (User,Role) to give the rights to.</Param>
    /// <Param name="Rights">The FileSystemRights to apply to the file</Param>
    /// <Param name="ControlType">The type of access to grant (Allow/Disallow..etc)</Param>
    /// <Param name="errorMessage">The Error message, if any</Param>
    /// <returns>void</returns>
    static private void AddAccessControlEntryFile(String FileName, IdentityReference identity, FileSystemRights Rights, AccessControlType ControlType, ref String errorMessage)
    {
      try
      {
        FileInfo f = new FileInfo(FileName);
        FileSecurity dSecurity = f.GetAccessControl();
        dSecurity.AddAccessRule(new FileSystemAccessRule(identity, Rights, ControlType));
        f.SetAccessControl(dSecurity);
      }
      catch (Exception Ex)
      {
        errorMessage = String.Concat(errorMessage, Ex.Message);
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 20, ClassName + ".AddAccessControlEntryFile", Ex.Message);
      }
    }
    /// <Summary>
    /// Return an Identity reference for the Built in User's Security Group, Independent of Localisation
    /// </Summary>
    /// <Returns>An Identity reference</Returns>
    static private IdentityReference BuiltinUsersSid() { return new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null).Translate(typeof(NTAccount)); }

    #endregion
    /// <Summary>
    /// Creates or ensures the proper storage location for DrameTix persisted data/state.
    /// </Summary>
    /// <Param name="folder">The Sub Folder to add</Param>
    /// <Param name="create">For read mode false</Param>
    /// <Param name="errorMessage">The Error message, if any</Param>
    /// <Returns>The common folder for this name - CommonApplicationData/<folder>, or the fallbackc</Returns>
    static private String GetCommonStorageFolder(String folder, Boolean create, ref String errorMessage)
    {
      DirectoryInfo info = null;
      String commonStorageFolder = string.Empty;
      // A folder beginning with "/" is treated as an absolute path and used as is, so it skips the
      // machine-wide data folder and the blank-to-underscore renaming.
      if (folder.StartsWith("/"))
      {
        commonStorageFolder = folder; // support linux paths
      }
      else
      {
        String CommonAppFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        if (Directory.Exists(CommonAppFolder))
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 71, ClassName + ".GetCommonStorageFolder", "The Common Folder:'" + CommonAppFolder + "' exists.");
        else
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Warning, 72, ClassName + ".GetCommonStorageFolder", "Caution, The Common Folder:'" + CommonAppFolder + "' does not exist. QT will attempt to create it.");

        // Blanks in the folder name become underscores, so "My App" and "My_App" resolve to the
        // same folder.
        commonStorageFolder = Path.Combine(CommonAppFolder, folder.Replace(' ', '_'));
      }
      if (Directory.Exists(commonStorageFolder))
      {
        info = new DirectoryInfo(commonStorageFolder);
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 80, ClassName + ".GetCommonStorageFolder", "The Common Folder:'" + commonStorageFolder + "' exists.");
        // The users-group entry is added again on every call that finds the folder. This keeps the
        // folder usable by other accounts even if it was created before this code ran, or its
        // rights were later reset.
        if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
        {
          if (info != null)
          {
            Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 82, ClassName + ".GetCommonStorageFolder", "Adding BuildinUsers Group to Folder:'" + commonStorageFolder + "'.");
            AddAccessControlEntryDirectory(info, BuiltinUsersSid(), FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData
                  | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile |
              FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete
                | FileSystemRights.ReadPermissions,
                                              AccessControlType.Allow, ref errorMessage
                                              );  // since we are Writing to the Common Directory, we must give users write access
          }
        }
      }
      else  // lets create the Direce
      {
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Warning, 75, ClassName + ".GetCommonStorageFolder", String.Format(StringTable.GetString2(58738), commonStorageFolder));
        info = null;
        // In read mode nothing is created. The user folder replaces the common path only if it
        // already exists. Otherwise the absent common path is returned and the caller simply finds
        // no file.
        if (create)
        {
          try
          {
            info = Directory.CreateDirectory(commonStorageFolder);  // Default Perms are :[CREATOR OWNER]:Full Control, BUILTIN/Users:R&X, NT-AUTHORITY/SYSTEM:Full Control, BUILTIN/Administrators:Full Control, This does not include Read/Write for BuildIn/Users. 
          }
          catch
          {
            // If the machine-wide folder can't be created, the store moves to the per-user
            // location. Data written there is not seen by other accounts.
            commonStorageFolder = GetUserStorageFolder(folder, create, ref errorMessage);
          }
          // info stays null after the fallback, so the users-group entry is only added to a folder
          // this call created in the common area.
          if ((Environment.OSVersion.Platform == PlatformID.Win32NT) && info != null)
          {
            AddAccessControlEntryDirectory(info, BuiltinUsersSid(), FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData
                | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile |
              FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete
                | FileSystemRights.ReadPermissions,
                                           AccessControlType.Allow, ref errorMessage); // since we are Writing to the Common Directory, we must give users write access
          }
        }
        else
        {
          String userFolder = GetUserStorageFolder(folder, create, ref errorMessage);
          if (Directory.Exists(userFolder))
          {
            commonStorageFolder = userFolder;
          }
        }
      }
      return commonStorageFolder;
    }
    /// <summary>
    /// Check if a given directory has write permissions
    /// </summary>
    /// <param name="dirPath">string path to check</param>
    /// <param name="throwIfFails">Rethrow the exception instead of returning false</param>
    /// <returns>True if a file can be created in the directory, false otherwise.</returns>
    public bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
    {
      try
      {
        // The buffer size of 1 and DeleteOnClose make the probe file vanish when disposed, leaving
        // the directory unchanged. The random name avoids clashing with existing files.
        using (var fs = File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
        { }

        return true;
      }
      catch
      {
        // With throwIfFails the caller gets the original exception, for example
        // UnauthorizedAccessException, instead of false.
        if (throwIfFails)
          throw;
        else
          return false;
      }
    }
    /// <Summary>
    /// User Version
    /// </Summary>
    /// <Param name="folder">The Sub Folder to add</Param>
    /// <Param name="create">True to create the folder</Param>
    /// <Param name="errorMessage">The Error message, if any</Param>
    /// <Returns>The User folder for this name - %userprofile%/<folder>, or fallback</Returns>
    static private String GetUserStorageFolder(String folder, Boolean create, ref String errorMessage)
    {
      // The fallback order is the profile subfolder if it exists, then LocalApplicationData plus
      // the subfolder, then the same with DoNotVerify, then the Mono base folder.
      String folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
      // The subfolder is appended only when a name is given. An empty name checks the profile
      // folder itself.
      if (folder.Length > 0)
      {
        folderPath = Path.Combine(folderPath, folder.Replace(' ', '_'));
      }
      if (Directory.Exists(folderPath))
      {
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 35, ClassName + ".GetUserStorageFolder", "Not using User Folder, using folder '" + folderPath + "'");
      }
      else
      {
        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 40, ClassName + ".GetUserStorageFolder", "Checking if folder '" + folderPath + "' Exists.");
        folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        if (String.IsNullOrEmpty(folderPath))
        {
          // DoNotVerify returns the path even if the directory doesn't exist yet. That allows it
          // to be created below.
          if (!(Type.GetType("Mono.Runtime") != null))
          {
            folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.DoNotVerify);
            if (String.IsNullOrEmpty(folderPath))
            {
              // A ":" is appended to the Mono base folder before the subfolder is added.
              folderPath = String.Concat(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), ":");
              Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 43, ClassName + ".GetUserStorageFolder", "Not using User Folder, using folder '" + folderPath + "'");
            }
            else
            {
              Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 44, ClassName + ".GetUserStorageFolder", "Not using User Folder, using folder '" + folderPath + "'");
            }
          }
        }
        if (!String.IsNullOrEmpty(folderPath))
        {
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 41, ClassName + ".GetUserStorageFolder", "Not using User Folder, using folder '" + folderPath + "'");
          folderPath = Path.Combine(folderPath, folder.Replace(' ', '_'));
        }
        else
        {
          // folderPath is empty here, so CreateDirectory below throws and the failure ends up in
          // errorMessage.
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 42, ClassName + ".GetUserStorageFolder", "User Folder Does not exists, falling back.'");
        }
      }

      if (create)
      {
        try
        {
          // CreateDirectory succeeds silently if the folder already exists, so this is safe to
          // repeat.
          Directory.CreateDirectory(folderPath);
        }
        catch (Exception e1)
        {
          Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 65, ClassName + ".GetUserStorageFolder", "User folder '" + folderPath + "' creation failed, error=" + e1.Message);
          errorMessage = String.Concat(errorMessage, e1.Message);
        }
      }
      return folderPath;

    }


    static private String IsJoin(String folder, String filename)
    {
      // Blanks in the file name become underscores, as the folder names do. For example, "Trial
      // Cache.xml" is stored as "Trial_Cache.xml".
      return Path.Combine(folder, filename.Replace(' ', '_'));
    }
  }
  #endregion 
} // end
