using System;
using System.Collections;

namespace QlmUtils
{
    /// <summary>
    /// Address-book helpers of the e-mail form.
    /// </summary>
    public static class EmailUtils
    {
        const int olFolderContacts = 10;
        const int olDistributionList = 69;

        /// <summary>
        /// The names of the contact groups (distribution lists) in the local Outlook's default contacts
        /// folder; null when there are none or Outlook is not installed.
        /// </summary>
        public static ArrayList GetContactGroups()
        {
            object session = OutlookUtils.GetSession(null);
            if (session == null)
            {
                return null;
            }
            ArrayList groups = new ArrayList();
            object folder = OutlookUtils.Call(session, "GetDefaultFolder", olFolderContacts);
            object items = OutlookUtils.Get(folder, "Items");
            int count = Convert.ToInt32(OutlookUtils.Get(items, "Count"));
            for (int i = 1; i <= count; i++)
            {
                object item = OutlookUtils.Call(items, "Item", i);
                if (Convert.ToInt32(OutlookUtils.Get(item, "Class")) == olDistributionList)
                {
                    groups.Add(Convert.ToString(OutlookUtils.Get(item, "DLName")));
                }
            }
            return groups.Count > 0 ? groups : null;
        }
    }
}
