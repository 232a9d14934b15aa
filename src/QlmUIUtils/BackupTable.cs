using QlmLicenseLib;
using System.ComponentModel;

namespace QlmUIUtils;

public class BackupTable
{
    string tableName;
    bool included;
    bool ignoreErrors;
    long lastOffset;

    /// <summary>
    /// Holds one or more version rules. It stays empty when the two-argument constructor is used,
    /// so both version methods then find nothing.
    /// </summary>
    List<BackupTableVersionInformation> backupTableVersionInfo = [];/*single or multiple backuptable version information*/
    BackupTableVersionInformation currentBackupVersionInformation;/*This would be the current backuptable version info that should be used*/

    public BackupTable(string tableName, bool included, bool ignoreErrors, BackupTableVersionInformation btvi)
    {
        this.tableName = tableName;
        backupTableVersionInfo.Add(btvi);
        this.included = included;
        this.ignoreErrors = ignoreErrors;
    }

    /// <summary>
    /// Keeps the caller's list rather than a copy, so sorting it later also reorders the caller's
    /// list.
    /// </summary>
    public BackupTable(string tableName, bool included, bool ignoreErrors, List<BackupTableVersionInformation> btvi)
    {
        this.tableName = tableName;
        this.backupTableVersionInfo = btvi;
        this.included = included;
        this.ignoreErrors = ignoreErrors;
    }

    /// <summary>
    /// All tables will not have backuptableversioninfo assigned.
    /// Those tables will start of with same info
    /// for instance products table will start off with its basic info
    /// License table will start off with its basic info
    /// When some version change occurs, in Products or License table
    /// The respective version info will be updated with number of
    /// versions of historic version. In other tables it may remain same as default.
    /// </summary>
    public BackupTable(string tableName, bool included)
    {
        this.tableName = tableName;
        this.included = included;
    }

    public string TableName
    {
        set{tableName = value;}
        get{return tableName;}
    }

    public bool Included
    {
        set { included = value; }
        get { return included; }
    }

    public bool IgnoreErrors
    {
        set { ignoreErrors = value; }
        get { return ignoreErrors; }
    }

    public long LastOffset
    {
        set{lastOffset = value;}
        get{return lastOffset;}
    }

    public BackupTableVersionInformation CurrentBackupVersionInformation
    {
        set{currentBackupVersionInformation = value;}
        get{return currentBackupVersionInformation;}
    }

    /// <summary>
    /// A rule matches when MinVersion &lt;= serverVersion &lt; MaxVersion, and a null MaxVersion
    /// means no upper bound. For example, min 5.0 and max 6.0 accept 5.0 and 5.9 but not 6.0.
    /// Returns false when there are no rules.
    /// </summary>
    public bool IsVersionCompatibleWithServer(Version serverVersion)
    {
        foreach(BackupTableVersionInformation btvi in backupTableVersionInfo)
        {
            if( serverVersion >= btvi.MinVersion &&
                (btvi.MaxVersion == null || btvi.MaxVersion > serverVersion))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sorts the rules, then keeps the last one whose MinVersion is strictly below the server
    /// version. MaxVersion is not checked here, and a rule whose MinVersion equals the server
    /// version is never picked. If no rule qualifies, the current value is left unchanged.
    /// </summary>
    public void SetBackupVersionInformation(Version serverVersion)
    {
        backupTableVersionInfo.Sort(new BackupTableVersionInformationSorter());
        foreach(BackupTableVersionInformation btvi in backupTableVersionInfo)
        {
            if (!(btvi.MinVersion < serverVersion))
                continue;
            currentBackupVersionInformation = btvi;
        }
        return;
    }
}

public class BackupTableVersionInformation
{
    Version minVersion;
    Version maxVersion;
    bool performBackupInBatches;/*Means this table would not fit in a json so we need to prompt the user to specify how many rows to take per batch so that splitting can be done per batchwise*/
    string tablePrimaryKey;
    bool numericalPrimaryKey = true;/*True if key is just number false if its combination of char and numbers. Would require to sort rows appropriately*/

    /// <summary>
    /// A rule with only a lower bound. A version string that does not parse leaves MinVersion null.
    /// </summary>
    public BackupTableVersionInformation(string _version, bool performBackupInBatches, string tablePrimaryKey, bool numericalPrimaryKey)
    {
        try
        {
            minVersion = new(_version);
        }
        catch { }
        maxVersion = null;
        this.performBackupInBatches = performBackupInBatches;
        this.tablePrimaryKey = tablePrimaryKey;
        this.numericalPrimaryKey = numericalPrimaryKey;
    }

    /// <summary>
    /// A string that fails to parse leaves its bound null. For MaxVersion this means the rule has
    /// no upper bound.
    /// </summary>
    public BackupTableVersionInformation(string _minversion, string _maxVersion, bool performBackupInBatches, string tablePrimaryKey, bool numericalPrimaryKey)
    {
        try
        {
            minVersion = new(_minversion);
        }
        catch { }
        try
        {
            maxVersion = new(_maxVersion);
        }
        catch { }
        this.performBackupInBatches = performBackupInBatches;
        this.tablePrimaryKey = tablePrimaryKey;
        this.numericalPrimaryKey = numericalPrimaryKey;
    }

    public Version MinVersion
    {
        set{minVersion = value;}
        get{return minVersion;}
    }

    public Version MaxVersion
    {
        set{maxVersion = value;}
        get{return maxVersion;}
    }

    public bool PerformBackupInBatches
    {
        set{performBackupInBatches = value;}
        get{return performBackupInBatches;}
    }

    public string TablePrimaryKey
    {
        set{tablePrimaryKey = value;}
        get{return tablePrimaryKey;}
    }

    public bool NumericalPrimaryKey
    {
        set{numericalPrimaryKey = value;}
        get{return numericalPrimaryKey;}
    }

    /// <summary>The version the rule applies from.</summary>
    public Version GetVersionNumber()
    {
        return minVersion;
    }
}

/// <summary>
/// Sorts the table version rules from the lowest MinVersion to the highest, so the last rule
/// below a server version is the highest one that applies.
/// </summary>
public class BackupTableVersionInformationSorter : IComparer<BackupTableVersionInformation>
{
    public int Compare(BackupTableVersionInformation x, BackupTableVersionInformation y)
    {
        return Comparer<Version>.Default.Compare(x.MinVersion, y.MinVersion);
    }
}
