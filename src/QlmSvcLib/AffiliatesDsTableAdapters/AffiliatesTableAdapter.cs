/*
 * Writes one row of affiliate settings to the database through the adapter's update command and
 * returns the count that the command reports. The single Update method fills the command's
 * parameters by position: new values for the row's columns first, then the row's original key,
 * then a flag and original value for most other columns. After that it opens the command's
 * connection if needed, runs the command and restores the connection's earlier closed state. The
 * only state involved is the adapter's UpdateCommand, whose parameter values this method
 * overwrites on every call.
 */
namespace QlmSvcLib.AffiliatesDsTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class AffiliatesTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Sends one UPDATE with explicit new and original values and returns the integer from
        /// ExecuteNonQuery, so the result is whatever the command reports, typically the number of
        /// affected rows. Parameter indexes 0 to 30 hold the 31 new column values and 31 holds
        /// Original_AffiliateID. Indexes 32 to 85 hold 27 pairs, each a null flag followed by an
        /// original value. Products, Searches and EmailTemplates have no Original_ argument, so no
        /// original value is sent for them. The attributes mark this as the default update method
        /// for data-binding designers and keep the debugger from stepping into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string AffiliateID, string AffiliateName, string Products, bool? CanCreateKeys, bool? CanActivateKeys, bool? CanReleaseKeys, bool? CanDeleteKeys, bool? CanRenewSubscription, bool? CanCreateCustomers, bool? CanDeleteCustomers, bool? CanExportKeys, bool? CanSetExpiryDuration, bool? CanSetExpiryDate, bool? CanSetMaintenancePlan, bool? CanSetGenericLicense, bool? CanRevokeKeys, bool? CanSeeAllData, bool? CanEditLicense, bool? MaintenancePlanEnabledByDefault, bool? CanSendMail, string Searches, string EmailTemplates, bool? CanSetFeatures, bool? CanSetProductProperties, bool? CanSetFloatingSeats, System.DateTime? MaxExpiryDate, int? CustomerID, bool? CanViewAnalytics, bool? CanSeeAllOrganizations, bool? CanLoginToMobileApp, bool? CanAccessLicenseServerEncryptionKeys, string Original_AffiliateID, string Original_AffiliateName, bool? Original_CanCreateKeys, bool? Original_CanActivateKeys, bool? Original_CanReleaseKeys, bool? Original_CanDeleteKeys, bool? Original_CanRenewSubscription, bool? Original_CanCreateCustomers, bool? Original_CanDeleteCustomers, bool? Original_CanExportKeys, bool? Original_CanSetExpiryDuration, bool? Original_CanSetExpiryDate, bool? Original_CanSetMaintenancePlan, bool? Original_CanSetGenericLicense, bool? Original_CanRevokeKeys, bool? Original_CanSeeAllData, bool? Original_CanEditLicense, bool? Original_MaintenancePlanEnabledByDefault, bool? Original_CanSendMail, bool? Original_CanSetFeatures, bool? Original_CanSetProductProperties, bool? Original_CanSetFloatingSeats, System.DateTime? Original_MaxExpiryDate, int? Original_CustomerID, bool? Original_CanViewAnalytics, bool? Original_CanSeeAllOrganizations, bool? Original_CanLoginToMobileApp, bool? Original_CanAccessLicenseServerEncryptionKeys) {
            // AffiliateID is the one new value that may not be null; it throws here before any
            // parameter is touched or the database is contacted.
            if ((AffiliateID == null)) {
                throw new global::System.ArgumentNullException("AffiliateID");
            }
            else {
                // Parameters are addressed by index rather than by name, so this order must match
                // the parameter collection of the UpdateCommand exactly; adding or moving a column
                // means shifting every index after it.
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(AffiliateID));
            }
            // For reference-type columns a null argument becomes DBNull.Value, because ADO.NET
            // parameters need DBNull rather than a C# null to send SQL NULL.
            if ((AffiliateName == null)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(AffiliateName));
            }
            // Products is passed only as a new value; no original Products value exists in the
            // argument list to compare against.
            if ((Products == null)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(Products));
            }
            // For nullable columns the test is HasValue instead of a null comparison, so an empty
            // Nullable<bool> becomes DBNull and a present value is sent as a plain bool. For
            // example, CanCreateKeys = false sends false, not NULL.
            if ((CanCreateKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((bool)(CanCreateKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            // Indexes 4 through 19 follow the same pattern: each nullable flag argument fills the
            // next index in declaration order.
            if ((CanActivateKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((bool)(CanActivateKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((CanReleaseKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((bool)(CanReleaseKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((CanDeleteKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((bool)(CanDeleteKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((CanRenewSubscription.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((bool)(CanRenewSubscription.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((CanCreateCustomers.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((bool)(CanCreateCustomers.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((CanDeleteCustomers.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((bool)(CanDeleteCustomers.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((CanExportKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((bool)(CanExportKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((CanSetExpiryDuration.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((bool)(CanSetExpiryDuration.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((CanSetExpiryDate.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((bool)(CanSetExpiryDate.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((CanSetMaintenancePlan.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((bool)(CanSetMaintenancePlan.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((CanSetGenericLicense.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((bool)(CanSetGenericLicense.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((CanRevokeKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((bool)(CanRevokeKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            // CanSeeAllData at index 16 follows the same pattern: a value is sent as-is and an
            // empty argument is sent as DBNull.
            if ((CanSeeAllData.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((bool)(CanSeeAllData.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((CanEditLicense.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((bool)(CanEditLicense.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((MaintenancePlanEnabledByDefault.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((bool)(MaintenancePlanEnabledByDefault.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((CanSendMail.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((bool)(CanSendMail.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            // Searches and EmailTemplates at indexes 20 and 21 are strings placed between the
            // boolean columns, so the index order follows the argument list and not the types.
            if ((Searches == null)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((string)(Searches));
            }
            if ((EmailTemplates == null)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((string)(EmailTemplates));
            }
            // Indexes 22 to 24 return to the nullable bool pattern for the remaining permission
            // flags before the date and integer columns.
            if ((CanSetFeatures.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((bool)(CanSetFeatures.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((CanSetProductProperties.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((bool)(CanSetProductProperties.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((CanSetFloatingSeats.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((bool)(CanSetFloatingSeats.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            // MaxExpiryDate keeps its DateTime value as-is; an empty argument clears the column to
            // NULL instead of leaving the stored date unchanged.
            if ((MaxExpiryDate.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((System.DateTime)(MaxExpiryDate.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            // CustomerID at index 26 is the only nullable int among the new values; an empty
            // argument writes NULL to that column.
            if ((CustomerID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((int)(CustomerID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((CanViewAnalytics.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((bool)(CanViewAnalytics.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((CanSeeAllOrganizations.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((bool)(CanSeeAllOrganizations.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((CanLoginToMobileApp.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((bool)(CanLoginToMobileApp.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            // Index 30 is the last new value; the original-value block starts at index 31.
            if ((CanAccessLicenseServerEncryptionKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((bool)(CanAccessLicenseServerEncryptionKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            // Original_AffiliateID is also mandatory and is the only original value sent without a
            // null flag. If it is null the throw happens after indexes 0 to 30 have already been
            // written to the command, so those values stay on the command while nothing is
            // executed.
            if ((Original_AffiliateID == null)) {
                throw new global::System.ArgumentNullException("Original_AffiliateID");
            }
            else {
                // The original key is sent as a single parameter, so the command can locate the
                // row being updated by the key it had before the change.
                this.Adapter.UpdateCommand.Parameters[31].Value = ((string)(Original_AffiliateID));
            }
            // From here each original value uses two slots, a flag at the even index and the value
            // at the odd index after it. The flag is 1 when the original is null and 0 otherwise.
            // For example, a null Original_AffiliateName gives index 32 = 1 and index 33 = DBNull.
            // A name such as "abc" gives 32 = 0 and 33 = "abc".
            if ((Original_AffiliateName == null)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            else {
                // The flag is boxed to object as an int 0 or 1 so that it can be assigned to the
                // parameter's Value property like the other values.
                this.Adapter.UpdateCommand.Parameters[32].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[33].Value = ((string)(Original_AffiliateName));
            }
            // Nullable originals use the same flag pair keyed on HasValue. If
            // Original_CanCreateKeys is true, index 34 = 0 and index 35 = true; if it is empty, 34
            // = 1 and 35 = DBNull. Note the branch order is reversed compared with the string case
            // above, but the flag meaning is the same.
            if ((Original_CanCreateKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[35].Value = ((bool)(Original_CanCreateKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            // Each later pair moves up by two indexes. Original_CanActivateKeys uses 36 and 37,
            // and Original_CanReleaseKeys uses 38 and 39, continuing through the list.
            if ((Original_CanActivateKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[37].Value = ((bool)(Original_CanActivateKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((Original_CanReleaseKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[39].Value = ((bool)(Original_CanReleaseKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((Original_CanDeleteKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[41].Value = ((bool)(Original_CanDeleteKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((Original_CanRenewSubscription.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[43].Value = ((bool)(Original_CanRenewSubscription.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((Original_CanCreateCustomers.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[45].Value = ((bool)(Original_CanCreateCustomers.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((Original_CanDeleteCustomers.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[47].Value = ((bool)(Original_CanDeleteCustomers.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((Original_CanExportKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[49].Value = ((bool)(Original_CanExportKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSetExpiryDuration.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[51].Value = ((bool)(Original_CanSetExpiryDuration.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSetExpiryDate.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[53].Value = ((bool)(Original_CanSetExpiryDate.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSetMaintenancePlan.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[55].Value = ((bool)(Original_CanSetMaintenancePlan.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSetGenericLicense.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[57].Value = ((bool)(Original_CanSetGenericLicense.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            if ((Original_CanRevokeKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[59].Value = ((bool)(Original_CanRevokeKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            // Original_CanSeeAllData uses flag index 60 and value index 61. The new CanSeeAllData
            // at index 16 has no link to this pair other than the command text.
            if ((Original_CanSeeAllData.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[61].Value = ((bool)(Original_CanSeeAllData.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((Original_CanEditLicense.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[63].Value = ((bool)(Original_CanEditLicense.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((Original_MaintenancePlanEnabledByDefault.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[65].Value = ((bool)(Original_MaintenancePlanEnabledByDefault.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSendMail.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[67].Value = ((bool)(Original_CanSendMail.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            // Original_CanSetFeatures follows Original_CanSendMail directly at 68 and 69, because
            // there is no original pair for Searches or EmailTemplates.
            if ((Original_CanSetFeatures.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[69].Value = ((bool)(Original_CanSetFeatures.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSetProductProperties.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[71].Value = ((bool)(Original_CanSetProductProperties.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSetFloatingSeats.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[73].Value = ((bool)(Original_CanSetFloatingSeats.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            // The original MaxExpiryDate pair at 74 and 75 sends the DateTime unchanged, with flag
            // 1 and DBNull when the argument is empty.
            if ((Original_MaxExpiryDate.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[75].Value = ((System.DateTime)(Original_MaxExpiryDate.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            // The original CustomerID pair at 76 and 77 follows the same rule for a nullable int:
            // 0 plus the number, or 1 plus DBNull.
            if ((Original_CustomerID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[77].Value = ((int)(Original_CustomerID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((Original_CanViewAnalytics.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[79].Value = ((bool)(Original_CanViewAnalytics.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((Original_CanSeeAllOrganizations.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[81].Value = ((bool)(Original_CanSeeAllOrganizations.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[81].Value = global::System.DBNull.Value;
            }
            if ((Original_CanLoginToMobileApp.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[83].Value = ((bool)(Original_CanLoginToMobileApp.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[82].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[83].Value = global::System.DBNull.Value;
            }
            // The last pair fills indexes 84 and 85, so the command must define at least 86
            // parameters or these assignments fail with an index error.
            if ((Original_CanAccessLicenseServerEncryptionKeys.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[85].Value = ((bool)(Original_CanAccessLicenseServerEncryptionKeys.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[85].Value = global::System.DBNull.Value;
            }
            // The connection state is saved before any change so the finally block can return the
            // connection to how the caller left it.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // ConnectionState is a flags enumeration, so the Open bit is tested with a mask rather
            // than by equality; a state that includes Open plus another bit still counts as open.
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // The connection is opened only when it is not already open. A connection the
                // caller opened, for example inside a transaction, is reused as-is.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            // returnValue is assigned only inside the try block; if ExecuteNonQuery throws, the
            // exception propagates after the finally block and nothing is returned.
            int returnValue;
            try {
                // ExecuteNonQuery runs the update with all 86 parameter values set above and
                // yields the count the provider reports.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                // Only a connection that was Closed on entry is closed again, and this happens
                // even when the command throws. A connection that was already open stays open for
                // the caller.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            // Callers can compare this count with the expected row count. If a row matching the
            // original key and values was not found, a zero result shows that nothing was updated.
            return returnValue;
        }
    }
}
