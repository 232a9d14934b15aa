/*
 * Holds one row of database and product metadata: version strings, license keys and the times each
 * data area was last updated. InitFromXml deserializes a NewDataSet document, takes its first
 * DbInfo row through NewDataSet.Init, and copies that row field by field into the current instance
 * through Init.
 */
using QlmLicenseLib;
using System;
using System.IO;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
  public class DbInfo
  {
    public string DbVersion;
    public string ProductVersion;
    public DateTime LastDbUpdate;
    public DateTime LastProductUpdate;
    public DateTime LastAffiliatesUpdate;
    public string LicenseKey;
    public string PortalLicenseKey;
    public string WebServiceVersion;
    public string PortalLicenseKeys;
    public string DbVersionHistory;
    public DateTime LastCustomersUpdate;
    public DateTime LastOrganizationsUpdate;
    public DateTime LastEmailTemplatesUpdate;
    public DateTime LastSearchesUpdate;

    /// <summary>
    /// Shallow copy of every field from si into this instance; a null si throws
    /// NullReferenceException.
    /// </summary>
    public void Init(DbInfo si)
    {
      this.DbVersion = si.DbVersion;
      this.LastCustomersUpdate = si.LastCustomersUpdate;
      this.ProductVersion = si.ProductVersion;
      this.ProductVersion = si.ProductVersion;
      this.LastDbUpdate = si.LastDbUpdate;
      this.LicenseKey = si.LicenseKey;
      this.LastAffiliatesUpdate = si.LastAffiliatesUpdate;
      this.LastProductUpdate = si.LastProductUpdate;
      this.LastEmailTemplatesUpdate = si.LastEmailTemplatesUpdate;
      this.LastOrganizationsUpdate = si.LastOrganizationsUpdate;
      this.PortalLicenseKey = si.PortalLicenseKey;
      this.PortalLicenseKeys = si.PortalLicenseKeys;
      this.DbVersionHistory = si.DbVersionHistory;
      this.WebServiceVersion = si.WebServiceVersion;
      this.LastSearchesUpdate = si.LastSearchesUpdate;
    }

    public void InitFromXml(string xml)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(NewDataSet));
      using (StringReader reader = new StringReader(xml))
      {
        // With no DbInfo element the row is a new DbInfo, so Init resets this instance's strings
        // to null and dates to DateTime.MinValue; malformed XML makes Deserialize throw
        // InvalidOperationException.
        DbInfo di = (DbInfo)((NewDataSet)serializer.Deserialize(reader)).Init();
        this.Init(di);
      }
    }
    
  }

  /// <summary>
  /// The server's DataSet XML of the DbInfo table, read by DbInfo.InitFromXml.
  /// </summary>
  [XmlRoot("NewDataSet")]
  public class NewDataSet
  {
    /// <summary>
    /// Each DbInfo child of the root becomes one array element, with no wrapping element around
    /// them.
    /// </summary>
    [XmlElement("DbInfo")]
    public DbInfo[] Rows;

    /// <summary>The first DbInfo row, or an empty DbInfo when there is none.</summary>
    public DbInfo Init()
    {
      return (Rows != null && Rows.Length > 0) ? Rows[0] : new DbInfo();
    }
  }
}
