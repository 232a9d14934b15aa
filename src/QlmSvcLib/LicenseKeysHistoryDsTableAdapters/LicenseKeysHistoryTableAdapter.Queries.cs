namespace QlmSvcLib.LicenseKeysHistoryDsTableAdapters {
    
    public partial class LicenseKeysHistoryTableAdapter : System.ComponentModel.Component {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Delete, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int DeleteAll() {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[1];
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Delete, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int DeleteOneRecord(string ActivationKey, string ComputerID) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[2];
            if ((ActivationKey == null)) {
                command.Parameters[0].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[0].Value = ((string)(ActivationKey));
            }
            if ((ComputerID == null)) {
                command.Parameters[1].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((string)(ComputerID));
            }
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Delete, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int DeleteRecordByID(int ID) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[3];
            command.Parameters[0].Value = ((int)(ID));
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual System.Nullable<int> GetNumberOfReleases(string ActivationKey, System.Nullable<System.DateTime> ReleaseDate) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[5];
            if ((ActivationKey == null)) {
                command.Parameters[0].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[0].Value = ((string)(ActivationKey));
            }
            if ((ReleaseDate.HasValue == true)) {
                command.Parameters[1].Value = ((System.DateTime)(ReleaseDate.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(System.DBNull.Value));
            }
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            object returnValue;
            try {
                returnValue = command.ExecuteScalar();
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((returnValue == null) 
                        || (returnValue.GetType() == typeof(System.DBNull)))) {
                return new System.Nullable<int>();
            }
            else {
                return new System.Nullable<int>(((int)(returnValue)));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual System.Nullable<int> GetNumberOfReleasesPerActivationKey(string ActivationKey) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[6];
            if ((ActivationKey == null)) {
                command.Parameters[0].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[0].Value = ((string)(ActivationKey));
            }
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            object returnValue;
            try {
                returnValue = command.ExecuteScalar();
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((returnValue == null) 
                        || (returnValue.GetType() == typeof(System.DBNull)))) {
                return new System.Nullable<int>();
            }
            else {
                return new System.Nullable<int>(((int)(returnValue)));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual System.Nullable<int> GetNumberOfReleasesPerClient(string ActivationKey, System.Nullable<System.DateTime> ReleaseDate, string ComputerID) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[7];
            if ((ActivationKey == null)) {
                command.Parameters[0].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[0].Value = ((string)(ActivationKey));
            }
            if ((ReleaseDate.HasValue == true)) {
                command.Parameters[1].Value = ((System.DateTime)(ReleaseDate.Value));
            }
            else {
                command.Parameters[1].Value = ((object)(System.DBNull.Value));
            }
            if ((ComputerID == null)) {
                command.Parameters[2].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((string)(ComputerID));
            }
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            object returnValue;
            try {
                returnValue = command.ExecuteScalar();
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            if (((returnValue == null) 
                        || (returnValue.GetType() == typeof(System.DBNull)))) {
                return new System.Nullable<int>();
            }
            else {
                return new System.Nullable<int>(((int)(returnValue)));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InitializeActivationCount() {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[11];
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InitializeAffiliateID() {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[12];
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InitializeCreationDate() {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[13];
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InitializeDisabled() {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[14];
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Update, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InitializeOrderStatus() {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[15];
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.DataObjectMethodAttribute(System.ComponentModel.DataObjectMethodType.Insert, false)]
        [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InsertActivationKey(string ActivationKey, string ComputerKey, string ComputerID, System.Nullable<int> UserID, System.Nullable<System.DateTime> OrderDate, System.Nullable<System.DateTime> ActivationDate, System.Nullable<System.DateTime> LastAccessedDate, System.Nullable<System.DateTime> CreationDate, System.Nullable<int> ActivationCount, string OrderID, string Comment, System.Nullable<System.DateTime> MaintenanceRenewalDate, System.Nullable<bool> GenericLicense, System.Nullable<int> ReleaseCount, System.Nullable<System.DateTime> ReleaseDate, System.Nullable<int> NumLicenses, System.Nullable<int> AvailableLicenses, string ComputerName, string ClientVersion, string UserData1, string AffiliateID, string ReceiptID, System.Nullable<int> OrderStatus, System.Nullable<int> ProductID, string MajorVersion, string MinorVersion, System.Nullable<bool> Disabled, System.Nullable<System.DateTime> SubscriptionExpiryDate, string IP_Address, System.Nullable<int> SubscriptionDuration, System.Nullable<int> LicenseModel, string Features, System.Nullable<int> FloatingSeats, string FloatingLicenseLocation, string Properties, System.Nullable<int> ComputerType, System.Nullable<System.DateTime> OfflineExpiryDate) {
            System.Data.OleDb.OleDbCommand command = this.CommandCollection[16];
            if ((ActivationKey == null)) {
                command.Parameters[0].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[0].Value = ((string)(ActivationKey));
            }
            if ((ComputerKey == null)) {
                command.Parameters[1].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[1].Value = ((string)(ComputerKey));
            }
            if ((ComputerID == null)) {
                command.Parameters[2].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[2].Value = ((string)(ComputerID));
            }
            if ((UserID.HasValue == true)) {
                command.Parameters[3].Value = ((int)(UserID.Value));
            }
            else {
                command.Parameters[3].Value = ((object)(System.DBNull.Value));
            }
            if ((OrderDate.HasValue == true)) {
                command.Parameters[4].Value = ((System.DateTime)(OrderDate.Value));
            }
            else {
                command.Parameters[4].Value = ((object)(System.DBNull.Value));
            }
            if ((ActivationDate.HasValue == true)) {
                command.Parameters[5].Value = ((System.DateTime)(ActivationDate.Value));
            }
            else {
                command.Parameters[5].Value = ((object)(System.DBNull.Value));
            }
            if ((LastAccessedDate.HasValue == true)) {
                command.Parameters[6].Value = ((System.DateTime)(LastAccessedDate.Value));
            }
            else {
                command.Parameters[6].Value = ((object)(System.DBNull.Value));
            }
            if ((CreationDate.HasValue == true)) {
                command.Parameters[7].Value = ((System.DateTime)(CreationDate.Value));
            }
            else {
                command.Parameters[7].Value = ((object)(System.DBNull.Value));
            }
            if ((ActivationCount.HasValue == true)) {
                command.Parameters[8].Value = ((int)(ActivationCount.Value));
            }
            else {
                command.Parameters[8].Value = ((object)(System.DBNull.Value));
            }
            if ((OrderID == null)) {
                command.Parameters[9].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[9].Value = ((string)(OrderID));
            }
            if ((Comment == null)) {
                command.Parameters[10].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[10].Value = ((string)(Comment));
            }
            if ((MaintenanceRenewalDate.HasValue == true)) {
                command.Parameters[11].Value = ((System.DateTime)(MaintenanceRenewalDate.Value));
            }
            else {
                command.Parameters[11].Value = ((object)(System.DBNull.Value));
            }
            if ((GenericLicense.HasValue == true)) {
                command.Parameters[12].Value = ((bool)(GenericLicense.Value));
            }
            else {
                command.Parameters[12].Value = ((object)(System.DBNull.Value));
            }
            if ((ReleaseCount.HasValue == true)) {
                command.Parameters[13].Value = ((int)(ReleaseCount.Value));
            }
            else {
                command.Parameters[13].Value = ((object)(System.DBNull.Value));
            }
            if ((ReleaseDate.HasValue == true)) {
                command.Parameters[14].Value = ((System.DateTime)(ReleaseDate.Value));
            }
            else {
                command.Parameters[14].Value = ((object)(System.DBNull.Value));
            }
            if ((NumLicenses.HasValue == true)) {
                command.Parameters[15].Value = ((int)(NumLicenses.Value));
            }
            else {
                command.Parameters[15].Value = ((object)(System.DBNull.Value));
            }
            if ((AvailableLicenses.HasValue == true)) {
                command.Parameters[16].Value = ((int)(AvailableLicenses.Value));
            }
            else {
                command.Parameters[16].Value = ((object)(System.DBNull.Value));
            }
            if ((ComputerName == null)) {
                command.Parameters[17].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[17].Value = ((string)(ComputerName));
            }
            if ((ClientVersion == null)) {
                command.Parameters[18].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[18].Value = ((string)(ClientVersion));
            }
            if ((UserData1 == null)) {
                command.Parameters[19].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[19].Value = ((string)(UserData1));
            }
            if ((AffiliateID == null)) {
                command.Parameters[20].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[20].Value = ((string)(AffiliateID));
            }
            if ((ReceiptID == null)) {
                command.Parameters[21].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[21].Value = ((string)(ReceiptID));
            }
            if ((OrderStatus.HasValue == true)) {
                command.Parameters[22].Value = ((int)(OrderStatus.Value));
            }
            else {
                command.Parameters[22].Value = ((object)(System.DBNull.Value));
            }
            if ((ProductID.HasValue == true)) {
                command.Parameters[23].Value = ((int)(ProductID.Value));
            }
            else {
                command.Parameters[23].Value = ((object)(System.DBNull.Value));
            }
            if ((MajorVersion == null)) {
                command.Parameters[24].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[24].Value = ((string)(MajorVersion));
            }
            if ((MinorVersion == null)) {
                command.Parameters[25].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[25].Value = ((string)(MinorVersion));
            }
            if ((Disabled.HasValue == true)) {
                command.Parameters[26].Value = ((bool)(Disabled.Value));
            }
            else {
                command.Parameters[26].Value = ((object)(System.DBNull.Value));
            }
            if ((SubscriptionExpiryDate.HasValue == true)) {
                command.Parameters[27].Value = ((System.DateTime)(SubscriptionExpiryDate.Value));
            }
            else {
                command.Parameters[27].Value = ((object)(System.DBNull.Value));
            }
            if ((IP_Address == null)) {
                command.Parameters[28].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[28].Value = ((string)(IP_Address));
            }
            if ((SubscriptionDuration.HasValue == true)) {
                command.Parameters[29].Value = ((int)(SubscriptionDuration.Value));
            }
            else {
                command.Parameters[29].Value = ((object)(System.DBNull.Value));
            }
            if ((LicenseModel.HasValue == true)) {
                command.Parameters[30].Value = ((int)(LicenseModel.Value));
            }
            else {
                command.Parameters[30].Value = ((object)(System.DBNull.Value));
            }
            if ((Features == null)) {
                command.Parameters[31].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[31].Value = ((string)(Features));
            }
            if ((FloatingSeats.HasValue == true)) {
                command.Parameters[32].Value = ((int)(FloatingSeats.Value));
            }
            else {
                command.Parameters[32].Value = ((object)(System.DBNull.Value));
            }
            if ((FloatingLicenseLocation == null)) {
                command.Parameters[33].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[33].Value = ((string)(FloatingLicenseLocation));
            }
            if ((Properties == null)) {
                command.Parameters[34].Value = ((object)(System.DBNull.Value));
            }
            else {
                command.Parameters[34].Value = ((string)(Properties));
            }
            if ((ComputerType.HasValue == true)) {
                command.Parameters[35].Value = ((int)(ComputerType.Value));
            }
            else {
                command.Parameters[35].Value = ((object)(System.DBNull.Value));
            }
            if ((OfflineExpiryDate.HasValue == true)) {
                command.Parameters[36].Value = ((System.DateTime)(OfflineExpiryDate.Value));
            }
            else {
                command.Parameters[36].Value = ((object)(System.DBNull.Value));
            }
            System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if ((command.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open) {
                command.Connection.Open();
            }
            try {
                int returnValue = command.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
    }
}
