/*
 * Sends one affiliate's full set of settings to the database through a single prepared OleDb
 * command held by the AffiliatesTableAdapter partial class. UpdateAffiliate copies its 46
 * arguments into the command's parameters in a fixed positional order. Each null string or empty
 * nullable becomes DBNull. It then runs the command and returns the affected-row count. The
 * command object comes from the adapter's CommandCollection, so parameter values written here stay
 * on it after the call. The connection is opened only when needed and closed again only if this
 * method found it closed.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace QlmSvcLib.AffiliatesDsTableAdapters
{
    public partial class AffiliatesTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Updates affiliate data using entry 11 of CommandCollection. AffiliateID and
        /// Original_Param46 are the only arguments that may not be null. Every other argument is
        /// optional, and a missing value is sent as DBNull rather than left out, so the command
        /// always receives all 46 values. The method is virtual, so a subclass can replace how the
        /// update is carried out.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateAffiliate(
            string AffiliateID,
            string AffiliateName,
            long? MaxEvalKeysPerComputerID,
            long? MaxPermKeysPerComputerID,
            long? MaxTotalKeys,
            long? NumKeysIssued,
            string Products,
            bool? CanCreateKeys,
            bool? CanActivateKeys,
            bool? CanReleaseKeys,
            bool? CanDeleteKeys,
            bool? CanRenewSubscription,
            bool? CanCreateCustomers,
            bool? CanDeleteCustomers,
            bool? CanExportKeys,
            long? MaxActivationsPerKey,
            bool? CanSetExpiryDuration,
            long? DefaultExpiryDuration,
            bool? CanSetExpiryDate,
            bool? CanSetMaintenancePlan,
            long? DefaultMaintenancePlan,
            bool? CanSetGenericLicense,
            bool? CanRevokeKeys,
            bool? CanSeeAllData,
            bool? CanEditLicense,
            bool? MaintenancePlanEnabledByDefault,
            bool? CanSendMail,
            string Searches,
            string EmailTemplates,
            long? MaxPermKeys,
            long? MaxTrialKeys,
            long? MinTrialDuration,
            long? MaxTrialDuration,
            long? MaxActivationsInKey,
            long? MaxKeysPerCustomer,
            bool? CanSetFloatingSeats,
            bool? CanSetFeatures,
            bool? CanSetProductProperties,
            DateTime? MaxExpiryDate,
            long? MaxSubscriptionKeys,
            int? CustomerID,
            bool? CanViewAnalytics,
            bool? CanSeeAllOrganizations,
            bool? CanLoginToMobileApp,
            bool? CanAccessLicenseServerEncryptionKeys,
            string Original_Param46) {
            // Parameters are addressed by index, not by name, and OleDb binds them by position, so
            // index n must match the nth placeholder in the command text. Adding, removing or
            // reordering an argument means renumbering every later index below.
            OleDbCommand command = this.CommandCollection[11];
            // AffiliateID is mandatory: a null throws ArgumentNullException before any parameter
            // has been assigned, so the command is left untouched.
            if ((AffiliateID == null)) {
                throw new global::System.ArgumentNullException("AffiliateID");
            }
            else {
                command.Parameters[0].Value = ((string)(AffiliateID));
            }
            // String arguments use a null check, and only null is mapped to DBNull.Value; any
            // other string is sent unchanged.
            if ((AffiliateName == null)) {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[1].Value = ((string)(AffiliateName));
            }
            // Nullable numbers use HasValue. For example, MaxEvalKeysPerComputerID = 5 stores 5L
            // in parameter 2, while null stores DBNull. Zero is a real value and is sent as 0, not
            // as NULL.
            if ((MaxEvalKeysPerComputerID.HasValue == true)) {
                command.Parameters[2].Value = ((long)(MaxEvalKeysPerComputerID.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((MaxPermKeysPerComputerID.HasValue == true)) {
                command.Parameters[3].Value = ((long)(MaxPermKeysPerComputerID.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((MaxTotalKeys.HasValue == true)) {
                command.Parameters[4].Value = ((long)(MaxTotalKeys.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((NumKeysIssued.HasValue == true)) {
                command.Parameters[5].Value = ((long)(NumKeysIssued.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            // Products follows the same string rule as AffiliateName, so a null list is sent as
            // DBNull rather than rejected.
            if ((Products == null)) {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[6].Value = ((string)(Products));
            }
            // Booleans follow the nullable pattern, so three states stay distinct: true, false,
            // and null sent as DBNull. A caller that means "not allowed" must pass false, because
            // passing null sends NULL instead.
            if ((CanCreateKeys.HasValue == true)) {
                command.Parameters[7].Value = ((bool)(CanCreateKeys.Value));
            }
            else {
                command.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((CanActivateKeys.HasValue == true)) {
                command.Parameters[8].Value = ((bool)(CanActivateKeys.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((CanReleaseKeys.HasValue == true)) {
                command.Parameters[9].Value = ((bool)(CanReleaseKeys.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((CanDeleteKeys.HasValue == true)) {
                command.Parameters[10].Value = ((bool)(CanDeleteKeys.Value));
            }
            else {
                command.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((CanRenewSubscription.HasValue == true)) {
                command.Parameters[11].Value = ((bool)(CanRenewSubscription.Value));
            }
            else {
                command.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((CanCreateCustomers.HasValue == true)) {
                command.Parameters[12].Value = ((bool)(CanCreateCustomers.Value));
            }
            else {
                command.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((CanDeleteCustomers.HasValue == true)) {
                command.Parameters[13].Value = ((bool)(CanDeleteCustomers.Value));
            }
            else {
                command.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((CanExportKeys.HasValue == true)) {
                command.Parameters[14].Value = ((bool)(CanExportKeys.Value));
            }
            else {
                command.Parameters[14].Value = global::System.DBNull.Value;
            }
            // Numeric limits are interleaved with permission flags, so the parameter order follows
            // the argument list exactly rather than grouping by type; parameter 15 sits between
            // two booleans.
            if ((MaxActivationsPerKey.HasValue == true)) {
                command.Parameters[15].Value = ((long)(MaxActivationsPerKey.Value));
            }
            else {
                command.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((CanSetExpiryDuration.HasValue == true)) {
                command.Parameters[16].Value = ((bool)(CanSetExpiryDuration.Value));
            }
            else {
                command.Parameters[16].Value = global::System.DBNull.Value;
            }
            // No range or sign check is made on the long arguments here, so a negative or very
            // large value reaches the command unchanged.
            if ((DefaultExpiryDuration.HasValue == true)) {
                command.Parameters[17].Value = ((long)(DefaultExpiryDuration.Value));
            }
            else {
                command.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((CanSetExpiryDate.HasValue == true)) {
                command.Parameters[18].Value = ((bool)(CanSetExpiryDate.Value));
            }
            else {
                command.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((CanSetMaintenancePlan.HasValue == true)) {
                command.Parameters[19].Value = ((bool)(CanSetMaintenancePlan.Value));
            }
            else {
                command.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((DefaultMaintenancePlan.HasValue == true)) {
                command.Parameters[20].Value = ((long)(DefaultMaintenancePlan.Value));
            }
            else {
                command.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((CanSetGenericLicense.HasValue == true)) {
                command.Parameters[21].Value = ((bool)(CanSetGenericLicense.Value));
            }
            else {
                command.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((CanRevokeKeys.HasValue == true)) {
                command.Parameters[22].Value = ((bool)(CanRevokeKeys.Value));
            }
            else {
                command.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((CanSeeAllData.HasValue == true)) {
                command.Parameters[23].Value = ((bool)(CanSeeAllData.Value));
            }
            else {
                command.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((CanEditLicense.HasValue == true)) {
                command.Parameters[24].Value = ((bool)(CanEditLicense.Value));
            }
            else {
                command.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((MaintenancePlanEnabledByDefault.HasValue == true)) {
                command.Parameters[25].Value = ((bool)(MaintenancePlanEnabledByDefault.Value));
            }
            else {
                command.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((CanSendMail.HasValue == true)) {
                command.Parameters[26].Value = ((bool)(CanSendMail.Value));
            }
            else {
                command.Parameters[26].Value = global::System.DBNull.Value;
            }
            // Searches and EmailTemplates are strings and, like AffiliateName and Products, are
            // never rejected; null is the only value mapped to DBNull.
            if ((Searches == null)) {
                command.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[27].Value = ((string)(Searches));
            }
            if ((EmailTemplates == null)) {
                command.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[28].Value = ((string)(EmailTemplates));
            }
            if ((MaxPermKeys.HasValue == true)) {
                command.Parameters[29].Value = ((long)(MaxPermKeys.Value));
            }
            else {
                command.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((MaxTrialKeys.HasValue == true)) {
                command.Parameters[30].Value = ((long)(MaxTrialKeys.Value));
            }
            else {
                command.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((MinTrialDuration.HasValue == true)) {
                command.Parameters[31].Value = ((long)(MinTrialDuration.Value));
            }
            else {
                command.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((MaxTrialDuration.HasValue == true)) {
                command.Parameters[32].Value = ((long)(MaxTrialDuration.Value));
            }
            else {
                command.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MaxActivationsInKey.HasValue == true)) {
                command.Parameters[33].Value = ((long)(MaxActivationsInKey.Value));
            }
            else {
                command.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((MaxKeysPerCustomer.HasValue == true)) {
                command.Parameters[34].Value = ((long)(MaxKeysPerCustomer.Value));
            }
            else {
                command.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((CanSetFloatingSeats.HasValue == true)) {
                command.Parameters[35].Value = ((bool)(CanSetFloatingSeats.Value));
            }
            else {
                command.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((CanSetFeatures.HasValue == true)) {
                command.Parameters[36].Value = ((bool)(CanSetFeatures.Value));
            }
            else {
                command.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((CanSetProductProperties.HasValue == true)) {
                command.Parameters[37].Value = ((bool)(CanSetProductProperties.Value));
            }
            else {
                command.Parameters[37].Value = global::System.DBNull.Value;
            }
            // MaxExpiryDate is the only DateTime argument. Its value is passed as given, including
            // its time of day and Kind, with no conversion or truncation in this method.
            if ((MaxExpiryDate.HasValue == true)) {
                command.Parameters[38].Value = ((System.DateTime)(MaxExpiryDate.Value));
            }
            else {
                command.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((MaxSubscriptionKeys.HasValue == true)) {
                command.Parameters[39].Value = ((long)(MaxSubscriptionKeys.Value));
            }
            else {
                command.Parameters[39].Value = global::System.DBNull.Value;
            }
            // CustomerID is the only int argument; the other numeric arguments are long, so
            // parameter 40 receives a boxed Int32 rather than an Int64.
            if ((CustomerID.HasValue == true)) {
                command.Parameters[40].Value = ((int)(CustomerID.Value));
            }
            else {
                command.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((CanViewAnalytics.HasValue == true)) {
                command.Parameters[41].Value = ((bool)(CanViewAnalytics.Value));
            }
            else {
                command.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((CanSeeAllOrganizations.HasValue == true)) {
                command.Parameters[42].Value = ((bool)(CanSeeAllOrganizations.Value));
            }
            else {
                command.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((CanLoginToMobileApp.HasValue == true)) {
                command.Parameters[43].Value = ((bool)(CanLoginToMobileApp.Value));
            }
            else {
                command.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((CanAccessLicenseServerEncryptionKeys.HasValue == true)) {
                command.Parameters[44].Value = ((bool)(CanAccessLicenseServerEncryptionKeys.Value));
            }
            else {
                command.Parameters[44].Value = global::System.DBNull.Value;
            }
            // Original_Param46 is checked last, after parameters 0 through 44 have already been
            // written. A null throws ArgumentNullException and leaves those earlier values on the
            // command object, though nothing has been executed.
            if ((Original_Param46 == null)) {
                throw new global::System.ArgumentNullException("Original_Param46");
            }
            else {
                command.Parameters[45].Value = ((string)(Original_Param46));
            }
            // The connection state is captured before opening so the finally block can restore it.
            // A connection the caller already opened, for example to run several calls in a row,
            // is left open afterwards.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // The bitwise test looks only at the Open flag, so any state without that flag leads
            // to an Open call.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // If Open throws, no command runs and nothing is closed, because the try block has
                // not been entered yet.
                command.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery returns the number of rows the statement affected. An exception
                // here still reaches the caller, but only after the finally block has run.
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                // Only a connection that started out Closed is closed again. A connection this
                // method opened is therefore not left open after an exception from
                // ExecuteNonQuery. A connection the caller opened is not closed underneath it.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // A result of 0 means the statement affected no row. Callers must check this value
            // themselves, since no exception is raised when nothing is updated.
            return returnValue;
        }
    }
}
