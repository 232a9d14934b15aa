#pragma warning disable 1591

namespace QlmSvcLib.LicenseKeysDsTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class LicenseKeysTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Writes a single row and returns the count of affected rows reported by ExecuteNonQuery.
        /// Argument position is the only link to the command: argument n is written to
        /// Parameters[n], so the command's parameter list must hold at least 43 entries in exactly
        /// this order. Adding, removing or reordering an argument without changing the command's
        /// parameters would shift every later value into the wrong column without any error here.
        /// Because the method is virtual, a derived class can replace the whole insert.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "18.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string ActivationKey, string ComputerKey, string ComputerID, global::System.Nullable<int> UserID, global::System.Nullable<int> ProductID, string MajorVersion, string MinorVersion, global::System.Nullable<global::System.DateTime> OrderDate, global::System.Nullable<global::System.DateTime> ActivationDate, global::System.Nullable<global::System.DateTime> LastAccessedDate, global::System.Nullable<global::System.DateTime> CreationDate, global::System.Nullable<int> ActivationCount, string OrderID, string Comment, global::System.Nullable<global::System.DateTime> MaintenanceRenewalDate, global::System.Nullable<bool> MaintenancePlanNotification, global::System.Nullable<bool> GenericLicense, global::System.Nullable<int> ReleaseCount, global::System.Nullable<global::System.DateTime> ReleaseDate, global::System.Nullable<int> NumLicenses, global::System.Nullable<int> AvailableLicenses, string ComputerName, string ClientVersion, global::System.Nullable<bool> Disabled, string UserData1, string AffiliateID, string ReceiptID, global::System.Nullable<global::System.DateTime> SubscriptionExpiryDate, global::System.Nullable<int> FloatingSeats, string FloatingLicenseLocation, string Features, string IP_Address, string Properties, global::System.Nullable<long> LicenseModel, global::System.Nullable<int> SubscriptionDuration, global::System.Nullable<long> OrderStatus, global::System.Nullable<int> ComputerType, string BundleID, string LegacyKey, global::System.Nullable<int> MaxReleaseCount, global::System.Nullable<int> MaxReleasePeriodInDays, global::System.Nullable<int> OrganizationID, global::System.Nullable<global::System.DateTime> OfflineExpiryDate) {
            // Reference-typed arguments are checked against null. A null ActivationKey is sent as
            // DBNull.Value, so the database receives SQL NULL rather than a .NET null the provider
            // would not accept as a parameter value.
            if ((ActivationKey == null)) {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            else {
                // Any non-null string, including one that holds only whitespace, is passed through
                // unchanged; no trimming or length check happens here.
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(ActivationKey));
            }
            if ((ComputerKey == null)) {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(ComputerKey));
            }
            if ((ComputerID == null)) {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(ComputerID));
            }
            // Value-typed arguments arrive as Nullable<T> and are tested with HasValue instead of
            // a null comparison. For example, UserID = 42 stores the boxed int 42 in
            // Parameters[3], while UserID = null fails HasValue and stores DBNull.Value.
            if ((UserID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(UserID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((ProductID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((int)(ProductID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((MajorVersion == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(MajorVersion));
            }
            if ((MinorVersion == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(MinorVersion));
            }
            // Dates follow the same rule: OrderDate with a value is stored as a DateTime exactly
            // as given. No time-zone conversion or rounding is applied here, so any precision
            // limit comes from the column type.
            if ((OrderDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((System.DateTime)(OrderDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((ActivationDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((System.DateTime)(ActivationDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((LastAccessedDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((System.DateTime)(LastAccessedDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((CreationDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((System.DateTime)(CreationDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // ActivationCount is passed as given, so zero or a negative number is written as that
            // number; only a missing value becomes NULL.
            if ((ActivationCount.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((int)(ActivationCount.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((OrderID == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(OrderID));
            }
            if ((Comment == null)) {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = ((string)(Comment));
            }
            if ((MaintenanceRenewalDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((System.DateTime)(MaintenanceRenewalDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            // Flags are Nullable<bool>, giving three outcomes: true, false, or DBNull.Value when
            // no value is supplied. A caller that wants false stored must pass false explicitly,
            // not null.
            if ((MaintenancePlanNotification.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((bool)(MaintenancePlanNotification.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((GenericLicense.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((bool)(GenericLicense.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((ReleaseCount.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((int)(ReleaseCount.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((ReleaseDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((System.DateTime)(ReleaseDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((NumLicenses.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((int)(NumLicenses.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((AvailableLicenses.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((int)(AvailableLicenses.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((ComputerName == null)) {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = ((string)(ComputerName));
            }
            if ((ClientVersion == null)) {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = ((string)(ClientVersion));
            }
            // Disabled follows the same three-way mapping, so an insert that leaves it null stores
            // NULL in that column rather than false.
            if ((Disabled.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((bool)(Disabled.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((UserData1 == null)) {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = ((string)(UserData1));
            }
            if ((AffiliateID == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(AffiliateID));
            }
            if ((ReceiptID == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(ReceiptID));
            }
            if ((SubscriptionExpiryDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((System.DateTime)(SubscriptionExpiryDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((FloatingSeats.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((int)(FloatingSeats.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((FloatingLicenseLocation == null)) {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = ((string)(FloatingLicenseLocation));
            }
            if ((Features == null)) {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = ((string)(Features));
            }
            if ((IP_Address == null)) {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = ((string)(IP_Address));
            }
            if ((Properties == null)) {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = ((string)(Properties));
            }
            // LicenseModel and OrderStatus are Nullable<long> while the other numbers are
            // Nullable<int>, so these two parameters receive a boxed long. The cast keeps the
            // value unchanged.
            if ((LicenseModel.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((long)(LicenseModel.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((SubscriptionDuration.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((int)(SubscriptionDuration.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((OrderStatus.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((long)(OrderStatus.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((ComputerType.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((int)(ComputerType.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((BundleID == null)) {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = ((string)(BundleID));
            }
            if ((LegacyKey == null)) {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = ((string)(LegacyKey));
            }
            if ((MaxReleaseCount.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((int)(MaxReleaseCount.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((MaxReleasePeriodInDays.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((int)(MaxReleasePeriodInDays.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((OrganizationID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((int)(OrganizationID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            // OfflineExpiryDate fills the last index, 42. Every call writes all 43 parameters, so
            // a value left on the shared InsertCommand by an earlier call is always overwritten
            // before the command runs.
            if ((OfflineExpiryDate.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((System.DateTime)(OfflineExpiryDate.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            // The state is saved before any change so that the finally block can tell whether this
            // method opened the connection itself.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // State is tested with a bitwise AND against Open instead of equality, so a state that
            // combines Open with other flag bits still counts as open. For example, Open combined
            // with Executing passes the test, and Open is not called a second time.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // A connection is opened here only when the Open bit is clear. Opening happens
                // before the try block, so if Open throws, the finally block does not run and no
                // close is attempted.
                this.Adapter.InsertCommand.Connection.Open();
            }
            // The try/finally ensures the connection-restoring step runs even when ExecuteNonQuery
            // throws. The exception still reaches the caller after the finally block has run.
            try {
                // ExecuteNonQuery runs the insert and returns the provider's affected-row count,
                // which the method returns unchanged. Constraint or type errors from the database
                // surface here as exceptions instead of a special return value.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // The connection is closed only when it was Closed on entry. Trace: saved state
                // Closed, so it is opened, executed, then closed; saved state Open, so it is
                // executed and left open. A caller that manages its own connection or transaction
                // therefore keeps its connection after the call.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
    }
}

#pragma warning restore 1591
