/*
 * Copies bundled data files from the installation folder into the per-user data folder, merges
 * existing user settings and INI content with newly shipped defaults, and runs product
 * synchronization and database schema upgrades against the license web service.
 * ImportProductFiles, MigrateUserData and RegisterInstalledProducts route every copy through
 * RelocateUserFile. RelocateUserFile resolves a destination under PelreBex.TelroNex.UserDir or a
 * rooted path, never overwrites an existing file, and clears the read-only flag so the user copy
 * can be edited. The installation routines write failures to the event log instead of throwing
 * them.
 */
using System;
using System.IO;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
public partial class QlmWebUtils
{

#region installation
/// <summary>
/// 
/// ImportProductFiles
/// 
/// </summary>
private void ImportProductFiles()
{
	string physicalDir;
	string[] filenames;
	int index;
	string vdir;
	
	try
	{
		// Import happens only on a first run, and only when a profile exists and yields a
		// non-empty virtual directory name.
		if (Properties.Settings.Default.FirstRun)
		{
			PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(579142), 366, StringTable.GetString2(579093));
				
			if (webServiceProfile != null)
			{
				vdir = WIZUtils.GetUniqueVirtualDirName(webServiceProfile);
			
				if (!string.IsNullOrEmpty(vdir))
				{
					physicalDir = System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(579573));
					filenames = System.IO.Directory.GetFiles(physicalDir, StringTable.GetString2(579546));
					for (index = 0; index < filenames.Length; index++)
					{
						// The virtual directory name is passed as a relative subfolder, so files
						// land under UserDir and the folder is created on demand. Files already
						// present there are kept and only made writable.
						RelocateUserFile(System.IO.Path.GetFileName(filenames[index]), physicalDir, vdir);
					}
				}
			}			
		}
	}
	catch (Exception ex)
	{
		// Any failure, such as a missing source folder making GetFiles throw, ends the whole
		// import and is only logged.
		PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(579536), 286, StringTable.GetString2(579093));
	}
}

/// <summary>
/// 
/// MigrateUserData
/// 
/// </summary>
private void MigrateUserData()
{
	string userSettingsFile;
	string defaultSettingsFile;
	string iniFilename;
	string sourceDir;
	string productsDir;
	string targetDir;
	string[] filenames;
	int index;
	bool mustProcess;
	
	try
	{
		PelreBex.TelroNex.Initialize();
		PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(579408), 365, StringTable.GetString2(579352));
		
		// Migration is forced if any one of three expected user files is missing from UserDir,
		// even when FirstRun is false.
		mustProcess = !System.IO.File.Exists(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(579348)));
		if (!mustProcess)
		{
			mustProcess = !System.IO.File.Exists(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(579328)));
		}
		if (!mustProcess)
		{
			mustProcess = !System.IO.File.Exists(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(578735)));
		}
		if (Properties.Settings.Default.FirstRun || mustProcess)
		{
			Properties.Settings settings = Properties.Settings.Default;
			PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(578693), 245, StringTable.GetString2(579352));
			
			userSettingsFile = Properties.Settings.Default.UserSettingsFile;
			bool mustMerge = true;
			if (!System.IO.File.Exists(userSettingsFile))
			{
				// RelocateUserFile returns IsNotSet when the destination already exists, so a
				// merge is done only if a user copy was already in place. A fresh copy (IsTrue) or
				// a missing source (IsFalse) skips the merge.
				mustMerge = (RelocateUserFile(StringTable.GetString2(579348), PelreBex.TelroNex.InstallDir, String.Empty) == PelreBex.IsBool.IsNotSet);
			}
			if (mustMerge)
			{
				// If the configured settings path still does not exist, the copy in UserDir
				// becomes the merge target, and that path is stored back into the settings.
				if (!System.IO.File.Exists(userSettingsFile))
				{
					userSettingsFile = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(579348));
				}
				defaultSettingsFile = System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(578655));
				this.MergeUserSettings(defaultSettingsFile, userSettingsFile);
				settings.UserSettingsFile = userSettingsFile;
			}
			
			iniFilename = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(578735));
			if (System.IO.File.Exists(iniFilename))
			{
				// The shipped INI file is merged into the user's INI only if the user already has
				// one. The relocation below then copies the shipped one only when none exists.
				MergeIniFile(System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(578638)), iniFilename);
			}
			
			// Merging must come before these copies: once the files exist in UserDir,
			// RelocateUserFile only clears their read-only flag and never replaces them.
			RelocateUserFile(StringTable.GetString2(579348), PelreBex.TelroNex.InstallDir, String.Empty);
			RelocateUserFile(StringTable.GetString2(579328), PelreBex.TelroNex.InstallDir, String.Empty);
			RelocateUserFile(StringTable.GetString2(579045), PelreBex.TelroNex.InstallDir, String.Empty);
			RelocateUserFile(StringTable.GetString2(578735), PelreBex.TelroNex.InstallDir, String.Empty);
			
			sourceDir = System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(579070));
			if (System.IO.Directory.Exists(sourceDir))
			{
				filenames = System.IO.Directory.GetFiles(sourceDir, StringTable.GetString2(579028));
				for (index = 0; index < filenames.Length; index++)
				{
					// The subfolder name is relative, so the matching files go to the same-named
					// folder under UserDir.
					RelocateUserFile(System.IO.Path.GetFileName(filenames[index]), sourceDir, StringTable.GetString2(579070));
				}
			}
			
			productsDir = System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(577916));
			targetDir = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(583608));
			// Products are seeded only when the target folder is absent, so later runs do not copy
			// products again. If productsDir itself is missing, GetFiles throws, the catch logs it
			// and the Save below is not reached.
			if (!System.IO.Directory.Exists(targetDir))
			{
				filenames = System.IO.Directory.GetFiles(productsDir, StringTable.GetString2(579028));
				for (index = 0; index < filenames.Length; index++)
				{
					RelocateUserFile(System.IO.Path.GetFileName(filenames[index]), productsDir, targetDir);
				}
			}
			
			if (settings != null)
			{
				// Settings changed above, such as UserSettingsFile, persist only through this
				// Save.
				settings.Save();
			}
		}
		else
		{
			// On a normal run only the settings file is ensured: it is copied if absent, otherwise
			// just made writable.
			RelocateUserFile(StringTable.GetString2(579348), PelreBex.TelroNex.InstallDir, String.Empty);
            PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(582290), 250, StringTable.GetString2(579352));
		}
	}
	catch (Exception ex)
	{
		PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(582243), 285, StringTable.GetString2(579352));	
	}
}

/// <summary>
/// 
/// RegisterInstalledProducts
/// 
/// </summary>
private void RegisterInstalledProducts()
{
	string dirname;
	string tgtSubfolder;
	string [] filenames;
	int index;
	
	try
	{
		if (CurrentWebServiceProfile != null)
		{
			// Registration applies only when the current profile's name equals one specific name.
			// Any other profile, or none, leaves the user folder untouched.
			if (String.Equals(CurrentWebServiceProfile.Name, StringTable.GetString2(581865)))
			{
				dirname = System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(581807));
				if (System.IO.Directory.Exists(dirname))
				{
					filenames = System.IO.Directory.GetFiles(dirname, StringTable.GetString2(581745));
					// The target is a prefix joined with the profile name, relative to UserDir, so
					// each qualifying profile gets its own subfolder.
					tgtSubfolder = String.Concat(StringTable.GetString2(587357), CurrentWebServiceProfile.Name);
					for (index = 0; index < filenames.Length; index++)
					{
						RelocateUserFile(System.IO.Path.GetFileName(filenames[index]), dirname, tgtSubfolder);
					}
				}
			}
		}
	}
	catch (Exception ex)
	{
        PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(587325), 435, StringTable.GetString2(585963));	
	}
}
#endregion


#region PRIVATE

/// <summary>
/// 
/// RelocateUserFile
/// 
/// </summary>
public PelreBex.IsBool RelocateUserFile(string filename, string srcFolder, string tgtSubfolder)
{
	System.IO.FileAttributes attributes = default;
	// Result stays IsNotSet when the destination already exists or when the outer try fails.
	// IsFalse means the source is missing or the copy failed, and IsTrue means a new copy was
	// made.
	PelreBex.IsBool bRet = PelreBex.IsBool.IsNotSet;
	string destFilename = String.Empty;
	
	try
	{
		if (!string.IsNullOrEmpty(tgtSubfolder))
		{
			string tgtPath;
			// A rooted target is used as given and not created here; a relative one is placed
			// under UserDir and created if needed.
			if (System.IO.Path.IsPathRooted(tgtSubfolder))
			{
				tgtPath = tgtSubfolder;
			}
			else
			{
				tgtPath = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, tgtSubfolder);
				if (!System.IO.Directory.Exists(tgtPath))
				{
					System.IO.Directory.CreateDirectory(tgtPath);
				}
			}
			destFilename = System.IO.Path.Combine(tgtPath, filename);
		}
		else
		{
			// With no subfolder the file goes straight into UserDir. For example, an empty
			// subfolder with a file named a.xml resolves to UserDir\a.xml.
			destFilename = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, filename);
		}
		if (!System.IO.File.Exists(destFilename))
		{
			System.IO.FileAttributes templateAttributes;
			string xfilename;
			xfilename = String.Empty;
			// A rooted filename ignores srcFolder. Path.Combine would return the rooted part
			// anyway.
			if (System.IO.Path.IsPathRooted(filename))
			{
				xfilename = filename;
			}
			else
			{
				xfilename = System.IO.Path.Combine(srcFolder, filename);
			}
			if (!System.IO.File.Exists(xfilename))
			{
				bRet = PelreBex.IsBool.IsFalse;
			}
			else
			{
				try
				{
					string destFolder;
					destFolder = System.IO.Path.GetDirectoryName(destFilename);
					if (!System.IO.Directory.Exists(destFolder))
					{
						System.IO.Directory.CreateDirectory(destFolder);
					}
					//copy the file
					System.IO.File.Copy(xfilename, destFilename);

                    //set the newly created file as read-write
                    templateAttributes = System.IO.File.GetAttributes(destFilename);
                    // Copied files keep the source attributes, so a read-only install file would
                    // stay read-only in the user folder without this mask.
                    templateAttributes = templateAttributes & ~(System.IO.FileAttributes.ReadOnly);
                    System.IO.File.SetAttributes(destFilename, templateAttributes);

                    bRet = PelreBex.IsBool.IsTrue;
				}
				catch (Exception ex)
				{
					// Copy errors are logged with both paths and reported as IsFalse, rather than
					// reaching the outer handler.
					PelreBex.TelroNex.m_evtLog.WriteException(ex, String.Format(StringTable.GetString2(585889), xfilename, destFilename), 15, StringTable.GetString2(527469));
					bRet = PelreBex.IsBool.IsFalse;
				}
			}
		}
		else
		{
			//file is already present in the user's directory: set it to read-write
            attributes = System.IO.File.GetAttributes(destFilename);
            // An existing user file is made writable but its content is left as is.
            attributes = attributes & ~(System.IO.FileAttributes.ReadOnly);
            System.IO.File.SetAttributes(destFilename, attributes);
        }
	}
	catch (Exception ex)
	{
        // Errors here, for example failing to create the target folder, are logged with the three
        // inputs, and the method still returns the IsNotSet default.
        PelreBex.TelroNex.m_evtLog.WriteException(ex, String.Format(StringTable.GetString2(532351), filename, srcFolder, tgtSubfolder), 390, StringTable.GetString2(527469));	
	}
	return bRet;	
}

/// <summary>
/// 
/// ApplyProductsFile
/// 
/// </summary>
private void ApplyProductsFile(string productsFilename, string queriesFilename, string vendorID, string initiator)
{
    // Only productsFilename is read; an empty or null value leaves DataDirectory unchanged.
    if (!string.IsNullOrEmpty(productsFilename))
    {
        this.DataDirectory = productsFilename;
    }
}


public ProductsSynchronization SynchronizeProductsWithServer(
    ProductsSynchronization syncAction,
    bool displayResults,
    out System.Version serverVersion
    )
{
    // Undefined is returned when the profile is invalid or the server is ML, since no sync runs
    // then.
    ProductsSynchronization eRet = ProductsSynchronization.Undefined;
    serverVersion = null;

    if (IsProfileValid())
    {

        // If the stored time cannot be read, the sync starts from DateTime tick zero.
        DateTime lastSyncTime = new DateTime(0);
        try
        {
            lastSyncTime = Properties.Settings.Default.LastSyncTime;
        }
        catch
        {
        }

        if (!this.IsServerML())
        {
            // The sync updates lastSyncTime by ref; when the server is ML no sync runs, and the
            // unchanged clock is written back.
            eRet = this.SynchronizeWithServer(CurrentWebServiceProfile, ref lastSyncTime, this.parentForm, syncAction, displayResults, false, QlmApp.EProductOverwriteOptions.OverwriteAndDiscard, out serverVersion);
        }

        // This write changes the in-memory setting only; this method does not call Save.
        Properties.Settings.Default.LastSyncTime = lastSyncTime;
    }
    return eRet;
}

/// <summary>
/// 
/// GetServerModifiedProducts
/// 
/// </summary>
public QlmProductMgr GetServerModifiedProducts()
{
    QlmProductMgr results_ = new QlmProductMgr();
    // The server products are fetched into a temporary path with a fixed extension. That file is
    // loaded and then deleted only when the fetch succeeds.
    string serverProductsFilename = Path.ChangeExtension(Path.GetTempFileName(), StringTable.GetString2(531751));
    string message = "";
    ResultsFrm resultsFrm_ = new ResultsFrm();

    int serverProductCount = 0;

    if (this.GetAllServerModifiedProducts(CurrentWebServiceProfile.Url, CurrentWebServiceProfile.DisasterRecoveryUrl, serverProductsFilename, false, QlmApp.EProductOverwriteOptions.OverwriteAndDiscard, resultsFrm_, ref message, ref serverProductCount))
    {
        results_.Load(serverProductsFilename);
        // The loaded server list is replaced by the subset that the local product manager reports
        // as modified, so callers get only changed products. A failed fetch yields an empty
        // manager.
        results_ = QlmApp.productMgr.GetModifiedProducts(results_);
        System.IO.File.Delete(serverProductsFilename);
    }

    return results_;
}


public ResultDataMgr UpgradeDbSchema(
    string webServiceUrl,
    string drWebServiceUrl,
    ERepairOptions repairOptions
    )
{
    bool bHasError = false;
    ResultDataMgr returnValue = new ResultDataMgr();
    try
    {
        string errorString = String.Empty;
        // The primary service is always upgraded; the disaster recovery service is upgraded only
        // when its URL is given, and its errors are appended to the primary's.
        string statsResults = this.DataConnection.UpgradeDatabase(webServiceUrl, repairOptions, ref errorString);

        string drErrorString = String.Empty;
        string drResults = String.Empty;
        if (!string.IsNullOrEmpty(drWebServiceUrl))
        {
            drResults = this.DataConnection.UpgradeDatabase(drWebServiceUrl, repairOptions, ref drErrorString);
            errorString = string.Concat(errorString, drErrorString);
        }


        if (!string.IsNullOrEmpty(errorString))
        {
            // Both services' errors end up in one concatenated error item.
            returnValue.AddItem(errorString, ResultData.EItemType.Error);
        }
        string strElementValue = String.Empty;
        ResultDataMgr operationStats;
        ResultDataMgr drStats;
        if (!string.IsNullOrEmpty(statsResults))
        {
            // Each service's statistics are parsed from the "operationStats" element and merged,
            // so the result holds items from both servers.
            operationStats = QlmLicense.ParseAllResults(statsResults, "operationStats", String.Empty, out strElementValue, ref bHasError);
            returnValue.MergeItems(operationStats);
        }

        if (!string.IsNullOrEmpty(drResults))
        {
            drStats = QlmLicense.ParseAllResults(drResults, "operationStats", String.Empty, out strElementValue, ref bHasError);
            returnValue.MergeItems(drStats);
        }

        // Only the primary server's raw statistics are logged.
        PelreBex.TelroNex.m_evtLog.WriteInformation(statsResults);
    }
    catch (Exception ex)
    {
        // An exception replaces the rest of the run with a single error item, so items added
        // before it are kept.
        bHasError = true;
        returnValue.AddItem(QlmLicenseLib.Utils.GetExceptionString(ex), ResultData.EItemType.Error);
    }
    return returnValue;
}

private bool IsServerVersionSupported(Version serverVersion)
{
	//minimum version
	System.Version minVersion = new System.Version(StringTable.GetString2(530970));
    // Version compares component by component. For example, a server at 5.2.0 passes a minimum of
    // 5.1.9 because 2 > 1 in the second part. A null serverVersion compares lower than any version
    // and returns false.
    if (serverVersion >= minVersion)
    { 
        return true;
    }
	return false;
}

#endregion PRIVATE
}
}
