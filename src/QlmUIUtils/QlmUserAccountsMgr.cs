using System;
using System.Collections.Generic;
using System.Data;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmUIUtils
{
    /// <summary>
    /// The console's cache of the licence server's user accounts (the data set DownloadUserAccounts
    /// returns), looked up by user name.
    /// </summary>
    public class QlmUserAccountsMgr
    {
        private readonly List<QlmUserAccount> accounts = new List<QlmUserAccount>();
        private bool cacheSet;

        /// <summary>A new, empty manager (the context, account id and logging level are not kept: the cache is local).</summary>
        public static QlmUserAccountsMgr getUserAccountsMgr(QlmServerHelper.QlmContext qlmContext, int accountId, int loggingLevel)
        {
            return new QlmUserAccountsMgr();
        }

        public List<QlmUserAccount> Accounts => accounts;

        public bool isCacheSet()
        {
            return cacheSet;
        }

        public void setCacheSet(bool value)
        {
            cacheSet = value;
        }

        /// <summary>
        /// Loads the accounts from the rows of the data set's first table; the columns named as the
        /// account's properties fill them. False, with the reason, when the XML holds no data set.
        /// </summary>
        public bool initializeFromXML(string xml, ref string errorMessage)
        {
            try
            {
                DataSet ds = QlmXmlUtils.LoadDataSetFromXml(xml);
                if (ds == null || ds.Tables.Count == 0)
                {
                    errorMessage = errorMessage + "No user accounts data.";
                    return false;
                }
                accounts.Clear();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    QlmUserAccount account = new QlmUserAccount();
                    account.UserName = Column(row, "UserName");
                    account.Email = Column(row, "Email");
                    account.Mobile = Column(row, "Mobile");
                    account.VendorID = Column(row, "VendorID");
                    account.AffiliateID = Column(row, "AffiliateID");
                    QlmUserAccount.EUserType userType;
                    if (Enum.TryParse(Column(row, "UserType"), true, out userType))
                    {
                        account.UserType = userType;
                    }
                    accounts.Add(account);
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = errorMessage + ex.Message;
                return false;
            }
        }

        /// <summary>The account with this user name (case ignored), or null.</summary>
        public QlmUserAccount getAccountInfo(string userName)
        {
            return accounts.Find(a => string.Equals(a.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        private static string Column(DataRow row, string name)
        {
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? Convert.ToString(row[name]) : string.Empty;
        }
    }
}
