/*
 * Provides a named options object for the license server and two static checks used by server
 * code. IsFieldRequired tells whether a license attribute name is one of a fixed set of names,
 * ignoring letter case. IsComputerIDBlocked reads the blocked computer IDs, stored one per line in
 * a server property, and reports whether a given ID is among them. It logs each stage through
 * QlmDbUtils.LogEvent with its own step number. Any exception is logged as an error and the answer
 * is then false.
 */
using System;

using PelreBex;
using Is.Util;

using QlmLicenseLib;
using QlmServerHelper;

namespace QlmServerUtils
{
    public class QlmOptions: IsOptions
    {
        /// <summary>
        /// Passed as the source name to every LogEvent call in this class.
        /// </summary>
        private const string CLASS_NAME = "QlmOptions";
        public const string OPTION_KEY_ACTIVATION_URL = "KeyActivationURL";
        // The name of the application's options (IsOptions keeps its attributes under the product's registry key, not by this name).
        public const string QLM_OPTIONS_FILE = "QlmOptions";

        /// <summary>
        /// Passes QLM_OPTIONS_FILE as both of the first two arguments, the Default category cast to
        /// int, the Constant attribute type and a support page address built from
        /// TelroNex.COMPANY_URL.
        /// </summary>
        public QlmOptions()
            : base(QLM_OPTIONS_FILE, QLM_OPTIONS_FILE, (int) EAttributeCategory.Default, EAttributeType.Constant, TelroNex.COMPANY_URL + "/support.php?questionid=434")
        {
        }

        /// <summary>
        /// The nested comparisons check field against seventeen attribute names, ignoring case. Any
        /// match skips the remaining checks and reaches the final return true, so a name that
        /// differs from one of these constants only in letter case still counts as required.
        /// </summary>
        public static bool IsFieldRequired(string field)
        {
            if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_PRODUCT_NAME, field, true) != 0)
            {
                if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_LICENSED_TO_COMPANY_NAME, field, true) != 0)
                {
                    if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_KEY_STATUS, field, true) != 0)
                    {
                        if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_REMARKS, field, true) != 0)
                        {
                            if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_EXPIRATION_DATE, field, true) != 0)
                            {
                                if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_RETAINT_MAX_COUNT, field, true) != 0)
                                {
                                    if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_RETAINT_USAGECNT, field, true) != 0)
                                    {
                                        if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_MAX_USER_COUNT, field, true) != 0)
                                        {
                                            if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_MAX_USAGE_COUNT, field, true) != 0)
                                            {
                                                if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_MAX_COMPUTER_ACTIVATION_COUNT, field, true) != 0)
                                                {
                                                    if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_ALLOW_FLOAT, field, true) != 0)
                                                    {
                                                        if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_ALLOW_FLOAT_FOR_TSE, field, true) != 0)
                                                        {
                                                            if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_FLOAT_SESSION_TIMEOUT, field, true) != 0)
                                                            {
                                                                if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_MAX_FLOAT_USERS, field, true) != 0)
                                                                {
                                                                    if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_AUTO_PROLONG_TRIAL, field, true) != 0)
                                                                    {
                                                                        if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_IGNORE_MISSING_HOSTS, field, true) != 0)
                                                                        {
                                                                            if (string.Compare(QlmLicenseAttributes.ATTRIBUTE_RETAIN_ON_SYSTEM_RESTORE, field, true) != 0)
                                                                            {
                                                                                // Reached only when field differs from all seventeen
                                                                                // names.
                                                                                return false;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when computerID exactly equals one line of the blocked list. The final
        /// false result covers three cases: no match, an empty list and an exception.
        /// </summary>
        public static bool IsComputerIDBlocked(QlmContext qlmContext, QlmServerPropertyMgr spMgr, string computerID, int loggingLevel)
        {
            try
            {
                QlmDbUtils.LogEvent(qlmContext, CLASS_NAME, loggingLevel, 5, QlmEventType.Verbose, "QlmServerUtils", string.Empty, "   IsComputerIDBlocked(computerID=" + computerID + ")");

                // The whole blocked list comes back as a single string. A null or empty result
                // skips matching and only logs that the list is empty.
                string computerIDs = spMgr.GetServerProperty(string.Empty, QlmPropertyConstants.PROPERTY_BLOCKED_COMPUTER_IDS, QlmPropertyConstants.PROPERTY_BLOCKED_COMPUTER_IDS, string.Empty);
                if (!string.IsNullOrEmpty(computerIDs))
                {
                    string[] separators = { "\r\n" };
                    // Splits only on the two-character line break, so IDs separated by a bare line
                    // feed stay joined as one entry. RemoveEmptyEntries drops blank lines, so
                    // "A\r\n\r\nB" yields two IDs. Entries are not trimmed, so "A " does not match
                    // "A".
                    string[] arrComputerIDs = computerIDs.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);

                    // Logs the number of entries and the raw property text.
                    QlmDbUtils.LogEvent(qlmContext, CLASS_NAME, loggingLevel, 10, QlmEventType.Verbose, "QlmServerUtils", string.Empty, string.Format("    arrComputerIDs ({0} items):{1}", arrComputerIDs.Length, computerIDs, computerID));

                    for (int i = 0; i < arrComputerIDs.Length; i++)
                    {
                        string blockedComputerID = arrComputerIDs[i];
                        // This is ordinal, case-sensitive equality, so "abc" does not match "ABC".
                        // Split entries are never empty, so a null computerID matches nothing.
                        if (blockedComputerID == computerID)
                        {
                            // Returning here skips the closing FALSE log entry, so that entry
                            // appears only when no blocked ID matched.
                            return true;
                        }
                    }
                }
                else
                {
                    QlmDbUtils.LogEvent(qlmContext, CLASS_NAME, loggingLevel, 15, QlmEventType.Verbose, "QlmServerUtils", string.Empty, "computerIDs is empty");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. After logging, control falls through to the false
                // result, so a failed lookup treats the computer as not blocked.
                QlmDbUtils.LogEvent(qlmContext, CLASS_NAME, loggingLevel, 20, QlmEventType.Error, "QlmServerUtils", string.Empty, ex.ToString());
            }

            QlmDbUtils.LogEvent(qlmContext, CLASS_NAME, loggingLevel, 25, QlmEventType.Verbose, "QlmServerUtils", string.Empty, "    IsComputerIDBlocked(computerID=" + computerID + "):FALSE");
            return false;
        }

        /// <summary>
        /// Has only a Default member, which the constructor casts to int for the base class.
        /// </summary>
        public enum EAttributeCategory
        {
            Default
        }
    }
}
