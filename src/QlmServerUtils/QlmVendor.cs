/*
 * Tracks how many license keys a vendor has issued and enforces its limits, both per computer ID
 * and for the vendor as a whole. Per-computer evaluation and permanent counts are kept in the
 * VendorKeys table, and the vendor's running total in the Vendors table. AddLicenseKey reads the
 * computer's row through GetAffilateData, checks the new counts against the per-computer maximums,
 * writes the row back and then adjusts the vendor total through UpdateNumberOfIssuedKeys.
 * ReleaseLicense and DeleteLicense undo the per-computer and vendor-total parts separately, and
 * the Can* members only read the counts.
 */
using System;

namespace QlmServerUtils
{
  #region --- declarations ---

  using QlmServerHelper;
  using static QlmServerUtils.QlmApp;
  using QlmSvcLib;

  using Mtx = QlmSvcLib.VendorKeysDsTableAdapters.VendorKeysTableAdapter;
  using Vtx = QlmSvcLib.VendorsDSTableAdapters.VendorsTableAdapter;

  using VendorKeysTable = QlmSvcLib.VendorKeysDs.VendorKeysDataTable;
  using VendorKeysRow = QlmSvcLib.VendorKeysDs.VendorKeysRow;
  using VendorsTable = QlmSvcLib.VendorsDS.VendorsDataTable;
  using VendorsRow = QlmSvcLib.VendorsDS.VendorsRow;

  #endregion

  public class QlmVendor
  {
    #region --- declarations internal ---

    private const string thisClass = "QlmVendor";

    // *** define internal vars ***
    private string vendorID;
    private string name;
    private long maxEvalKeysPerComputerID;
    private long maxPermKeysPerComputerID;
    private long maxTotalKeys;
    private long numKeysIssued;
    private QlmContext qlmContext;
    private bool editable = true;
    private string connectionString = string.Empty;

    #endregion

    // The vendor ID that stands for "no particular vendor": QlmWeb.SelectProductVersionFrm lists every vendor's
    // products when the selected vendor ID is this one ("*" + it there), as DefineProductsFrm does for a profile
    // whose VendorID contains it.
    public const string DefaultGuid = "e2c1b204-5f12-4e41-b0e9-e90414f902d8";

    #region --- constructor ---

    /// <summary>
    /// Both ID and name are trimmed on entry, so a null vendorID or name throws here. The
    /// connection string is copied from the context once, so later changes to the context's string
    /// do not reach the keys adapter.
    /// </summary>
    public QlmVendor(QlmContext qlmContext, string vendorID, string name, long maxEvalKeysPerComputerID, long maxPermKeysPerComputerID, long maxTotalKeys, long numKeysIssued)
    {
      this.vendorID = vendorID.Trim();
      this.name = name.Trim();
      this.maxEvalKeysPerComputerID = maxEvalKeysPerComputerID;
      this.maxPermKeysPerComputerID = maxPermKeysPerComputerID;
      this.maxTotalKeys = maxTotalKeys;
      this.numKeysIssued = numKeysIssued;
      this.qlmContext = qlmContext;

      // *** retrieve vendor settings ***
      if (qlmContext != null)
      {
        connectionString = qlmContext.ConnectionString;
      }
    }

    #endregion

    #region --- properties ---

    /// <summary>
    /// Write-only; it replaces the string used by every adapter here except
    /// GetTotalNumberOfIssuedKeys, which reads the context's string directly.
    /// </summary>
    public string ConnectionString { set { connectionString = value; } }
    /// <summary>
    /// Trimmed again on read, and a null value throws on set because of Trim.
    /// </summary>
    public string VendorID { get => vendorID.Trim(); set => vendorID = value.Trim(); }
    public string VendorName { get => name.Trim(); set => name = value.Trim(); }
    public long MaxEvalKeysPerComputerID { get => maxEvalKeysPerComputerID; set => maxEvalKeysPerComputerID = value; }
    public long MaxPermKeysPerComputerID { get => maxPermKeysPerComputerID; set => maxPermKeysPerComputerID = value; }
    public long MaxTotalKeys { get => maxTotalKeys; set => maxTotalKeys = value; }
    public long NumKeysIssued { get => numKeysIssued; set => numKeysIssued = value; }
    public bool Editable { get => editable; set => editable = value; }
    // The vendor's key package settings, as QlmVendorsMgr keeps them in its vendors file and the Vendors table.
    public long PackageCAPI { get; set; }
    public long PublicPackageAlgorithm { get; set; }
    public long PublicPackageContainer { get; set; }
    public long AesInitVector { get; set; }
    public bool OriginalValue { get; set; } = true;

    #endregion

    #region --- ToString ---
    public override string ToString()
    {
      return $"{VendorID}";
    }
    #endregion

    #region --- manage in key DB ---

    /// <summary>
    /// Returns true and overwrites both counters from the first row the VendorKeys adapter returns
    /// for this computer ID. With no row it returns false and leaves the callers' values as they
    /// were, which is why callers start them at zero.
    /// </summary>
    public bool GetAffilateData(string computerID, ref long numIssuedEvalKeys, ref long numIssuedPermKeys)
    {
      bool sts = false;

      // *** retrieve KeysRow for computerID ***
      Mtx adapter = new Mtx();
      adapter.Connection.ConnectionString = connectionString;
      VendorKeysTable table = new VendorKeysTable();
      adapter.FillByComputerID(table, computerID);

      if (table.Rows.Count > 0)
      {
        // *** retrieve current data ***
        VendorKeysRow keyRow = (VendorKeysRow)table.Rows[0];
        numIssuedEvalKeys = keyRow.NumEvalKeysIssued;
        numIssuedPermKeys = keyRow.NumPermKeysIssued;
        sts = true;
      }
      return sts;
    }

    /// <summary>
    /// True when at least one row matching both this vendor and the computer ID was deleted.
    /// </summary>
    public bool DeleteKey(string computerID)
    {
      Mtx adapter = new Mtx();
      adapter.Connection.ConnectionString = connectionString;
      long result = adapter.DeleteData(vendorID, computerID);
      return result > 0;
    }
    #endregion

    #region --- manage issued key DB ---
    /// <summary>
    /// The per-computer step runs only for a non-empty computer ID; a null computerID throws at the
    /// Length check.
    /// </summary>
    public bool AddLicenseKey(string computerID, QlmLicenseLib.ELicenseType licenseType, int numLicenses, ref string errorMessage)
    {
      bool sts = false;

      // *** get details of existing entry if available ***
      long numIssuedEvalKeys = 0, numIssuedPermKeys = 0;  // *** current values (from keys DB) ***
      bool retrieveValue = false;

      if (computerID.Length > 0)
      {
        retrieveValue = GetAffilateData(computerID, ref numIssuedEvalKeys, ref numIssuedPermKeys);

        // *** Apply the license ***
        if (licenseType == QlmLicenseLib.ELicenseType.Trial)
        {
          // *** apply eval license ***
          numIssuedEvalKeys++;
        }
        else
        {
          // *** apply perm license ***
          numIssuedPermKeys++;
        }

        // *** validate result ***
        if (numIssuedEvalKeys > MaxEvalKeysPerComputerID)
        {
          // The new count is checked after incrementing, so with MaxEvalKeysPerComputerID = 2 and
          // two keys already issued, 3 > 2 fails. This early return skips every database write,
          // including the vendor total.
          errorMessage = string.Format("The maximum number of evaluation keys ({0}) for this computer has been reached.", MaxEvalKeysPerComputerID);
          return false;
        }
        if (numIssuedPermKeys > MaxPermKeysPerComputerID)
        {
          errorMessage = string.Format("The maximum number of permanent keys ({0}) for this computer has been reached.", MaxPermKeysPerComputerID);
          return false;
        }

        // *** update keys DB ***
        Mtx adapter = new Mtx();
        adapter.Connection.ConnectionString = connectionString;
        long result = 0;
        // An existing row is updated in place, while a computer with no row yet gets a new row
        // holding the counts of 1 and 0 just computed.
        if (retrieveValue)
        {
          // *** Update existing entry ***
          result = adapter.UpdateData(numIssuedEvalKeys, numIssuedPermKeys, vendorID, computerID);
        }
        else
        {
          // *** Did not find existing entry ***
          // *** Add new entry
          result = adapter.InsertNewOrUpdateData(vendorID, computerID, numIssuedEvalKeys, numIssuedPermKeys);
        }

        sts = result > 0;
        // A failed per-computer write is only logged; the vendor total is still adjusted below,
        // but the method then returns false.
        if (!sts)
        {
          QlmVendorsMgr.LogEvent(connectionString, StringTable.GetString2(161947), 15, QlmApp.EventType.Error, StringTable.GetString2(161920), "", string.Format(StringTable.GetString2(161871), this, computerID));
        }
      }
      else
      {
        // With no computer ID, sts starts true, so the outcome depends only on the vendor total.
        // In both branches the &= that follows still calls UpdateNumberOfIssuedKeys when sts is
        // already false, because &= on bool does not short-circuit.
        sts = true;
      }

      // *** update vendor DB (keeping track of number of issued keys) ***
      sts &= UpdateNumberOfIssuedKeys(numLicenses);
      return sts;
    }

    /// <summary>
    /// Decrements the count matching the license type and writes it back. When the computer has no
    /// row, nothing is written and the method returns false. It does not touch the vendor total;
    /// DeleteLicense does that separately.
    /// </summary>
    public bool ReleaseLicense(string computerID, QlmLicenseLib.ELicenseType licenseType, ref string errorMessage)
    {
      // *** get details of existing entry ***
      long numIssuedEvalKeys = 0, numIssuedPermKeys = 0;  // *** current values (from keys DB) ***
      bool found = GetAffilateData(computerID, ref numIssuedEvalKeys, ref numIssuedPermKeys);

      // *** Release the license ***
      if (licenseType == QlmLicenseLib.ELicenseType.Trial)
      {
        // *** release eval license ***
        numIssuedEvalKeys--;
      }
      else
      {
        // *** release perm license ***
        numIssuedPermKeys--;
      }

      // *** update keys DB ***
      Mtx adapter = new Mtx();
      adapter.Connection.ConnectionString = connectionString;
      long result = 0;
      if (found)
      {
        result = adapter.UpdateData(numIssuedEvalKeys, numIssuedPermKeys, vendorID, computerID);
      }
      return result > 0;
    }
    /// <summary>
    /// Passes the negated count, so DeleteLicense(2) lowers the vendor total by 2.
    /// </summary>
    public bool DeleteLicense(int decrement)
    {
      return UpdateNumberOfIssuedKeys(-decrement);
    }
    /// <summary>
    /// A computer with no row counts as zero issued keys, so this is true whenever the maximum is
    /// above zero. Unlike AddLicenseKey it uses a strict "&lt;" before incrementing, so both agree
    /// on the same limit.
    /// </summary>
    public bool CanGenerateEvalKeys(string computerID)
    {
      // ** get computerID ***
      long numIssuedEvalKeys = 0, numIssuedPermKeys = 0;
      GetAffilateData(computerID, ref numIssuedEvalKeys, ref numIssuedPermKeys);
      return numIssuedEvalKeys < MaxEvalKeysPerComputerID;
    }

    public bool CanGeneratePermKeys(string computerID)
    {
      // ** get computerID ***
      long numIssuedEvalKeys = 0, numIssuedPermKeys = 0;
      GetAffilateData(computerID, ref numIssuedEvalKeys, ref numIssuedPermKeys);
      return numIssuedPermKeys < MaxPermKeysPerComputerID;
    }

    /// <summary>
    /// Reads the Vendors table on every access; nothing is cached.
    /// </summary>
    public bool CanGenerateKeys => GetTotalNumberOfIssuedKeys() < MaxTotalKeys;

    /// <summary>
    /// The adapter keeps its default connection unless the context has a non-empty connection
    /// string. The ConnectionString property has no effect here.
    /// </summary>
    public long GetTotalNumberOfIssuedKeys()
    {
      // *** connect to Vendors DB ***
      long? numKeys;
      Vtx adapter = new Vtx();
      if (qlmContext != null)
      {
        if (!string.IsNullOrEmpty(qlmContext.ConnectionString))
        {
          adapter.Connection.ConnectionString = qlmContext.ConnectionString;
        }
      }

      // *** retrieve Vendors entry for vendorID ***
      VendorsTable table = adapter.GetDataByVendorID(vendorID);
      VendorsRow row;
      // A missing vendor row is treated as zero issued keys.
      if (table.Rows.Count <= 0)
      {
        numKeys = 0;
      }
      else
      {
        row = (VendorsRow)table.Rows[0];
        numKeys = row.NumIssuedKeys;
      }
      // The ?? turns a null NumIssuedKeys into 0.
      return numKeys ?? 0;
    }

    /// <summary>
    /// The new total is the stored total plus the increment, which may be negative, read and
    /// written as separate steps.
    /// </summary>
    public bool UpdateNumberOfIssuedKeys(int increment)
    {
      // *** retrieve Vendor total ***
      long num = GetTotalNumberOfIssuedKeys() + increment;
      // A failure while logging this first message is swallowed so it cannot stop the update. The
      // second log call after the write is not guarded, so an exception there propagates.
      try
      {
        QlmVendorsMgr.LogEvent(connectionString, "QlmVendor.UpdateNumberOfIssuedKeys", 5, QlmApp.EventType.Information, "Message", "", $"Request new Key Vendor {this} on number {num}");
      }
      catch
      {
      }
      // A total that would fall below zero is not stored, yet the method still reports success.
      // For example, a stored total of 3 with an increment of -5 gives -2, returns true and leaves
      // 3 in the table.
      if (num < 0) return true;

      // *** update Vendors DB ***
      Vtx adapter = new Vtx();
      adapter.Connection.ConnectionString = connectionString;
      int table = adapter.UpdateNumIssuedKeysByVendorID(num, vendorID);
      QlmVendorsMgr.LogEvent(connectionString, "QlmVendor.UpdateNumberOfIssuedKeys", 10, QlmApp.EventType.Information, "Message", "", $"Update new Key Vendor {this} on number {num}, rows {table}");

      // False when no Vendors row matched this vendor ID, so nothing was updated.
      return table != 0;
    }
    #endregion
  } // class QlmVendor
} // namepace QlmServerUtils
