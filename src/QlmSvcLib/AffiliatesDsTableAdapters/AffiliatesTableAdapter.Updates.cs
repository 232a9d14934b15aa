/*
 * Runs parameterized OleDb update commands that the adapter keeps in its CommandCollection,
 * picking each one by a fixed index from 12 to 15. Each method copies its arguments into the
 * chosen command's parameters strictly by position. A null string or an empty nullable is sent as
 * DBNull, and a null key string throws ArgumentNullException. Each method then opens the command's
 * connection if needed, runs ExecuteNonQuery and returns the affected-row count. A connection that
 * was Closed before the call is closed again in a finally block, so callers can pass an open or a
 * closed connection and get it back in the same state.
 */
namespace QlmSvcLib.AffiliatesDsTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class AffiliatesTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Fills command 12 with 45 positional values: AffiliateID at slot 0, the 43 settings at
        /// slots 1 to 43 in argument order, and Original_Param45 at slot 44. Only position links an
        /// argument to a parameter. Adding, removing or reordering an argument or a command
        /// parameter must therefore be done in both places, or values may land in the wrong
        /// parameter. AffiliateID and Original_Param45 must be non-null, and every other argument
        /// accepts null. The result is the row count that ExecuteNonQuery reports.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateAffiliateDefinition(string AffiliateID, string AffiliateName, global::System.Nullable<long> MaxEvalKeysPerComputerID, global::System.Nullable<long> MaxPermKeysPerComputerID, global::System.Nullable<long> MaxTotalKeys, string Products, global::System.Nullable<bool> CanCreateKeys, global::System.Nullable<bool> CanActivateKeys, global::System.Nullable<bool> CanReleaseKeys, global::System.Nullable<bool> CanDeleteKeys, global::System.Nullable<bool> CanRenewSubscription, global::System.Nullable<bool> CanCreateCustomers, global::System.Nullable<bool> CanDeleteCustomers, global::System.Nullable<bool> CanExportKeys, global::System.Nullable<long> MaxActivationsPerKey, global::System.Nullable<bool> CanSetExpiryDuration, global::System.Nullable<long> DefaultExpiryDuration, global::System.Nullable<bool> CanSetExpiryDate, global::System.Nullable<bool> CanSetMaintenancePlan, global::System.Nullable<long> DefaultMaintenancePlan, global::System.Nullable<bool> CanSetGenericLicense, global::System.Nullable<bool> CanRevokeKeys, global::System.Nullable<bool> CanSeeAllData, global::System.Nullable<bool> CanEditLicense, global::System.Nullable<bool> MaintenancePlanEnabledByDefault, global::System.Nullable<bool> CanSendMail, string Searches, string EmailTemplates, global::System.Nullable<long> MaxPermKeys, global::System.Nullable<long> MaxTrialKeys, global::System.Nullable<long> MinTrialDuration, global::System.Nullable<long> MaxTrialDuration, global::System.Nullable<long> MaxActivationsInKey, global::System.Nullable<long> MaxKeysPerCustomer, global::System.Nullable<bool> CanSetFloatingSeats, global::System.Nullable<bool> CanSetFeatures, global::System.Nullable<bool> CanSetProductProperties, global::System.Nullable<System.DateTime> MaxExpiryDate, global::System.Nullable<long> MaxSubscriptionKeys, global::System.Nullable<int> CustomerID, global::System.Nullable<bool> CanViewAnalytics, global::System.Nullable<bool> CanSeeAllOrganizations, global::System.Nullable<bool> CanLoginToMobileApp, global::System.Nullable<bool> CanAccessLicenseServerEncryptionKeys, string Original_Param45) {
            // The index 12 ties this method to one entry in CommandCollection. If commands are
            // added or reordered there, this index and the indexes in the other methods here (13,
            // 14, 15) must move with them.
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[12];
            // A null AffiliateID throws before any other parameter is written and before the
            // connection is touched.
            if ((AffiliateID == null)) {
                throw new global::System.ArgumentNullException("AffiliateID");
            }
            else {
                command.Parameters[0].Value = ((string)(AffiliateID));
            }
            if ((AffiliateName == null)) {
                // Null strings become DBNull, so the database receives SQL NULL. An empty string
                // is sent as-is and is not treated as missing.
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[1].Value = ((string)(AffiliateName));
            }
            // Nullable numbers follow the same rule: no value means DBNull. A caller cannot use
            // null to mean "keep the current value", because the command gets a NULL parameter
            // like any other value. For example, MaxEvalKeysPerComputerID = 3 puts the Int64 3 in
            // slot 2, while null puts DBNull there.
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
            if ((Products == null)) {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[5].Value = ((string)(Products));
            }
            // Each Can... flag is sent as a bool when set, so false and null reach the command as
            // two different values: false, or DBNull.
            if ((CanCreateKeys.HasValue == true)) {
                command.Parameters[6].Value = ((bool)(CanCreateKeys.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((CanActivateKeys.HasValue == true)) {
                command.Parameters[7].Value = ((bool)(CanActivateKeys.Value));
            }
            else {
                command.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((CanReleaseKeys.HasValue == true)) {
                command.Parameters[8].Value = ((bool)(CanReleaseKeys.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((CanDeleteKeys.HasValue == true)) {
                command.Parameters[9].Value = ((bool)(CanDeleteKeys.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((CanRenewSubscription.HasValue == true)) {
                command.Parameters[10].Value = ((bool)(CanRenewSubscription.Value));
            }
            else {
                command.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((CanCreateCustomers.HasValue == true)) {
                command.Parameters[11].Value = ((bool)(CanCreateCustomers.Value));
            }
            else {
                command.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((CanDeleteCustomers.HasValue == true)) {
                command.Parameters[12].Value = ((bool)(CanDeleteCustomers.Value));
            }
            else {
                command.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((CanExportKeys.HasValue == true)) {
                command.Parameters[13].Value = ((bool)(CanExportKeys.Value));
            }
            else {
                command.Parameters[13].Value = global::System.DBNull.Value;
            }
            // Slot 14 breaks the run of flags, because long and bool arguments interleave. The
            // parameter's type at each slot must match the cast used here.
            if ((MaxActivationsPerKey.HasValue == true)) {
                command.Parameters[14].Value = ((long)(MaxActivationsPerKey.Value));
            }
            else {
                command.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((CanSetExpiryDuration.HasValue == true)) {
                command.Parameters[15].Value = ((bool)(CanSetExpiryDuration.Value));
            }
            else {
                command.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((DefaultExpiryDuration.HasValue == true)) {
                command.Parameters[16].Value = ((long)(DefaultExpiryDuration.Value));
            }
            else {
                command.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((CanSetExpiryDate.HasValue == true)) {
                command.Parameters[17].Value = ((bool)(CanSetExpiryDate.Value));
            }
            else {
                command.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((CanSetMaintenancePlan.HasValue == true)) {
                command.Parameters[18].Value = ((bool)(CanSetMaintenancePlan.Value));
            }
            else {
                command.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((DefaultMaintenancePlan.HasValue == true)) {
                command.Parameters[19].Value = ((long)(DefaultMaintenancePlan.Value));
            }
            else {
                command.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((CanSetGenericLicense.HasValue == true)) {
                command.Parameters[20].Value = ((bool)(CanSetGenericLicense.Value));
            }
            else {
                command.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((CanRevokeKeys.HasValue == true)) {
                command.Parameters[21].Value = ((bool)(CanRevokeKeys.Value));
            }
            else {
                command.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((CanSeeAllData.HasValue == true)) {
                command.Parameters[22].Value = ((bool)(CanSeeAllData.Value));
            }
            else {
                command.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((CanEditLicense.HasValue == true)) {
                command.Parameters[23].Value = ((bool)(CanEditLicense.Value));
            }
            else {
                command.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((MaintenancePlanEnabledByDefault.HasValue == true)) {
                command.Parameters[24].Value = ((bool)(MaintenancePlanEnabledByDefault.Value));
            }
            else {
                command.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((CanSendMail.HasValue == true)) {
                command.Parameters[25].Value = ((bool)(CanSendMail.Value));
            }
            else {
                command.Parameters[25].Value = global::System.DBNull.Value;
            }
            // Searches and EmailTemplates are passed as whole strings with no length check in this
            // method. Any limit comes from the command's parameter and the database.
            if ((Searches == null)) {
                command.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[26].Value = ((string)(Searches));
            }
            if ((EmailTemplates == null)) {
                command.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[27].Value = ((string)(EmailTemplates));
            }
            if ((MaxPermKeys.HasValue == true)) {
                command.Parameters[28].Value = ((long)(MaxPermKeys.Value));
            }
            else {
                command.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((MaxTrialKeys.HasValue == true)) {
                command.Parameters[29].Value = ((long)(MaxTrialKeys.Value));
            }
            else {
                command.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((MinTrialDuration.HasValue == true)) {
                command.Parameters[30].Value = ((long)(MinTrialDuration.Value));
            }
            else {
                command.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((MaxTrialDuration.HasValue == true)) {
                command.Parameters[31].Value = ((long)(MaxTrialDuration.Value));
            }
            else {
                command.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((MaxActivationsInKey.HasValue == true)) {
                command.Parameters[32].Value = ((long)(MaxActivationsInKey.Value));
            }
            else {
                command.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((MaxKeysPerCustomer.HasValue == true)) {
                command.Parameters[33].Value = ((long)(MaxKeysPerCustomer.Value));
            }
            else {
                command.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((CanSetFloatingSeats.HasValue == true)) {
                command.Parameters[34].Value = ((bool)(CanSetFloatingSeats.Value));
            }
            else {
                command.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((CanSetFeatures.HasValue == true)) {
                command.Parameters[35].Value = ((bool)(CanSetFeatures.Value));
            }
            else {
                command.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((CanSetProductProperties.HasValue == true)) {
                command.Parameters[36].Value = ((bool)(CanSetProductProperties.Value));
            }
            else {
                command.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((MaxExpiryDate.HasValue == true)) {
                // MaxExpiryDate is handed to OleDb as a DateTime. Conversion to the database's
                // date format is left to the parameter's declared type.
                command.Parameters[37].Value = ((System.DateTime)(MaxExpiryDate.Value));
            }
            else {
                command.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((MaxSubscriptionKeys.HasValue == true)) {
                command.Parameters[38].Value = ((long)(MaxSubscriptionKeys.Value));
            }
            else {
                command.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((CustomerID.HasValue == true)) {
                // CustomerID is the only Int32 value in this method. The int cast keeps slot 39 as
                // Int32, while the counts around it are Int64.
                command.Parameters[39].Value = ((int)(CustomerID.Value));
            }
            else {
                command.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((CanViewAnalytics.HasValue == true)) {
                command.Parameters[40].Value = ((bool)(CanViewAnalytics.Value));
            }
            else {
                command.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((CanSeeAllOrganizations.HasValue == true)) {
                command.Parameters[41].Value = ((bool)(CanSeeAllOrganizations.Value));
            }
            else {
                command.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((CanLoginToMobileApp.HasValue == true)) {
                command.Parameters[42].Value = ((bool)(CanLoginToMobileApp.Value));
            }
            else {
                command.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((CanAccessLicenseServerEncryptionKeys.HasValue == true)) {
                command.Parameters[43].Value = ((bool)(CanAccessLicenseServerEncryptionKeys.Value));
            }
            else {
                command.Parameters[43].Value = global::System.DBNull.Value;
            }
            // Original_Param45 is the second required string. It fills the last slot, 44,
            // separately from AffiliateID in slot 0, so the two may carry different values.
            if ((Original_Param45 == null)) {
                // The ArgumentNullException reports ParamName "Original_AffiliateID", not the
                // argument's own name. Code that inspects ParamName sees that string.
                throw new global::System.ArgumentNullException("Original_AffiliateID");
            }
            else {
                command.Parameters[44].Value = ((string)(Original_Param45));
            }
            // The state is saved before opening so the finally block can tell whether the
            // connection was already open before this method ran.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // The test masks the Open bit, so any state without that bit, such as Closed, leads to
            // Open().
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                // If ExecuteNonQuery throws, the exception reaches the caller only after the
                // finally block has run.
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                // Only an exact Closed prior state leads to Close. A connection the caller opened
                // beforehand, for example to run several updates in a row, stays open after this
                // call.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // The value is the affected-row count from ExecuteNonQuery. Zero means the command
            // changed no rows.
            return returnValue;
        }
        
        /// <summary>
        /// Writes two counters and the key into command 13: NumKeysIssued to slot 0,
        /// NumPermKeysIssued to slot 1 and Original_AffiliateID to slot 2. Both counters may be
        /// null and are then sent as DBNull. For example, (10, 4, "A") sets the slots to 10L, 4L
        /// and "A" and returns the row count. The method passes the values as given and does no
        /// arithmetic on them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateNumPermKeysIssued(global::System.Nullable<long> NumKeysIssued, global::System.Nullable<long> NumPermKeysIssued, string Original_AffiliateID) {
            // Index 13 selects this command. Like index 12 above, it must stay in step with the
            // order of CommandCollection.
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[13];
            if ((NumKeysIssued.HasValue == true)) {
                command.Parameters[0].Value = ((long)(NumKeysIssued.Value));
            }
            else {
                command.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((NumPermKeysIssued.HasValue == true)) {
                command.Parameters[1].Value = ((long)(NumPermKeysIssued.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            // The key is required here too. A null key throws with ParamName Original_AffiliateID
            // before the connection is opened.
            if ((Original_AffiliateID == null)) {
                throw new global::System.ArgumentNullException("Original_AffiliateID");
            }
            else {
                command.Parameters[2].Value = ((string)(Original_AffiliateID));
            }
            // Uses the same open-then-restore pattern as UpdateAffiliateDefinition: it opens only
            // when the Open bit is missing, and closes in finally only if the saved state was
            // Closed.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Has the same shape as UpdateNumPermKeysIssued, but runs command 14 with int counters:
        /// NumKeysIssued at slot 0, NumSubscriptionKeysIssued at slot 1 and the key at slot 2.
        /// Because the arguments are Nullable&lt;int&gt;, values above Int32.MaxValue (2147483647)
        /// cannot be passed, unlike the long counters in the neighbouring methods.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateNumSubscriptionKeysIssued(global::System.Nullable<int> NumKeysIssued, global::System.Nullable<int> NumSubscriptionKeysIssued, string Original_AffiliateID) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[14];
            if ((NumKeysIssued.HasValue == true)) {
                // The int cast places an Int32 in the parameter. The command parameter's declared
                // type decides how it is converted for the database.
                command.Parameters[0].Value = ((int)(NumKeysIssued.Value));
            }
            else {
                command.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((NumSubscriptionKeysIssued.HasValue == true)) {
                command.Parameters[1].Value = ((int)(NumSubscriptionKeysIssued.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Original_AffiliateID == null)) {
                throw new global::System.ArgumentNullException("Original_AffiliateID");
            }
            else {
                command.Parameters[2].Value = ((string)(Original_AffiliateID));
            }
            // Connection handling matches the other methods. A failure in ExecuteNonQuery still
            // reaches the finally block, which closes the connection again if it was Closed before
            // the call.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Writes the overall and trial key counters plus the key into command 15, at slots 0, 1
        /// and 2. The null rules match UpdateNumPermKeysIssued: null counters become DBNull, and a
        /// null key throws. For example, (null, 2, "A") puts DBNull, 2L and "A" in the three slots.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, false)]
        public virtual int UpdateNumTrialKeysIssued(global::System.Nullable<long> NumKeysIssued, global::System.Nullable<long> NumTrialKeysIssued, string Original_AffiliateID) {
            // Index 15 is the last of the four fixed command indexes in this file. It selects the
            // command for the trial counters.
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[15];
            if ((NumKeysIssued.HasValue == true)) {
                command.Parameters[0].Value = ((long)(NumKeysIssued.Value));
            }
            else {
                command.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((NumTrialKeysIssued.HasValue == true)) {
                command.Parameters[1].Value = ((long)(NumTrialKeysIssued.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Original_AffiliateID == null)) {
                throw new global::System.ArgumentNullException("Original_AffiliateID");
            }
            else {
                command.Parameters[2].Value = ((string)(Original_AffiliateID));
            }
            // The prior state is saved so that a connection the caller opened stays open after the
            // call.
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            // Returns ExecuteNonQuery's count unchanged. This method does not check the count, so
            // a zero result is left for the caller to handle.
            return returnValue;
        }
    }
}
