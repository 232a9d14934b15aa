using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace QlmUtils
{
    public partial class QlmEmailer
    {
        /// <summary>The addresses the mailer was given (the string constructor) or the form filled in.</summary>
        public string Recipients
        {
            get { return md.to; }
            set { md.to = value; }
        }

        /// <summary>Send a blind copy to the owner of the licence's user group.</summary>
        public bool BccUserGroupOwner
        {
            get { return md.bccUserGroupOwner; }
            set { md.bccUserGroupOwner = value; }
        }

        /// <summary>The value a grid row shows in a column, as text (empty when the column is missing or empty).</summary>
        string GetCurrentRowColumnValue(System.Windows.Forms.DataGridViewRow row, string columnName)
        {
            try
            {
                object value = row.Cells[columnName].Value;
                return value == null ? string.Empty : value.ToString();
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The text of a template file, or an empty string when there is no such file.
        /// </summary>
        public string LoadTemplate(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return string.Empty;
            }
            return File.ReadAllText(fileName);
        }

        /// <summary>
        /// Replaces each %Column% of text with the row's value (dates with EmailDateFormat, keys grouped with
        /// the key format sizes), then, when a callback is set and args are given, lets the callback finish
        /// the message for this row: it gets the row's keys and the attachments list, and its result is returned.
        /// </summary>
        public string ProcessVariables2(DataRow dr, string text, List<string> attachments, int sendMailTo, MailProcessorCallbackArgs args)
        {
            if (string.IsNullOrEmpty(text) || dr == null)
            {
                return text;
            }

            string result = text;
            foreach (DataColumn column in dr.Table.Columns)
            {
                string variable = "%" + column.ColumnName + "%";
                if (result.IndexOf(variable, StringComparison.Ordinal) < 0)
                {
                    continue;
                }
                string value = GetDataRowValue(dr, column.ColumnName);
                if (column.DataType == typeof(DateTime) && !dr.IsNull(column))
                {
                    value = ((DateTime)dr[column]).ToString(EmailDateFormat, CultureInfo.InvariantCulture);
                }
                else if ((column.ColumnName == "ActivationKey" || column.ColumnName == "ComputerKey") && value.Length > 0)
                {
                    value = QlmLicenseLib.QlmLicense.FormatLicenseKey(value.Trim(), LicenseKeyFormatGroupSize, LicenseKeyFormatMaxGroupSize);
                }
                else if (column.ColumnName == "EnabledFeatures" && !string.IsNullOrEmpty(FeaturesSeparator))
                {
                    value = value.Replace(",", FeaturesSeparator);
                }
                result = result.Replace(variable, value);
            }

            if (args != null && mp != null && mp.callback != null)
            {
                args.message = result;
                args.sendMailTo = sendMailTo;
                args.activationKey = GetDataRowValue(dr, MailProcessor.ACTIVATIONSCREENURL);
                args.computerKey = GetDataRowValue(dr, "ComputerKey");
                args.computerID = GetDataRowValue(dr, "ComputerID");
                args.userGroupID = GetDataRowValue(dr, MailProcessor.URIHOSTNAME);
                args.attachments = attachments ?? new List<string>();
                result = mp.callback(mp.webServiceProfile, args);
            }
            return result;
        }
    }
}
