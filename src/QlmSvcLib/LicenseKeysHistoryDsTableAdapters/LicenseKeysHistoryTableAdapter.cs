using System;
using System.Data;
using System.Data.Common;

namespace QlmSvcLib.LicenseKeysHistoryDsTableAdapters {
    public partial class LicenseKeysHistoryTableAdapter : System.ComponentModel.Component {

        //----------------------------------------------------------------
        // Delete
        //----------------------------------------------------------------
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [System.ComponentModel.Design.HelpKeyword("vs.data.TableAdapter")]
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_ID, string Original_ActivationKey, string Original_ComputerKey, string Original_ComputerID, int? Original_UserID, int? Original_ProductID, string Original_MajorVersion, string Original_MinorVersion, DateTime? Original_OrderDate, DateTime? Original_ActivationDate, DateTime? Original_LastAccessedDate, DateTime? Original_CreationDate, int? Original_ActivationCount, string Original_OrderID, string Original_Comment, DateTime? Original_MaintenanceRenewalDate, bool? Original_MaintenancePlanNotification, bool? Original_GenericLicense, int? Original_ReleaseCount, DateTime? Original_ReleaseDate, int? Original_NumLicenses, int? Original_AvailableLicenses, string Original_ComputerName, string Original_ClientVersion, bool? Original_Disabled, string Original_AffiliateID, string Original_ReceiptID, DateTime? Original_SubscriptionExpiryDate, int? Original_FloatingSeats, string Original_FloatingLicenseLocation, string Original_IP_Address, string Original_Features, int? Original_ComputerType, int? Original_SubscriptionDuration, string Original_BundleID, string Original_LegacyKey, int? Original_MaxReleaseCount, int? Original_MaxReleasePeriodInDays, int? Original_OrganizationID, DateTime? Original_OfflineExpiryDate) {
            DbParameterCollection parameters = this.Adapter.DeleteCommand.Parameters;
            parameters[0].Value = Original_ID;
            SetOriginalDeleteParameter(parameters, 1, Original_ActivationKey);
            SetOriginalDeleteParameter(parameters, 3, Original_ComputerKey);
            SetOriginalDeleteParameter(parameters, 5, Original_ComputerID);
            SetOriginalDeleteParameter(parameters, 7, Original_UserID);
            SetOriginalDeleteParameter(parameters, 9, Original_ProductID);
            SetOriginalDeleteParameter(parameters, 11, Original_MajorVersion);
            SetOriginalDeleteParameter(parameters, 13, Original_MinorVersion);
            SetOriginalDeleteParameter(parameters, 15, Original_OrderDate);
            SetOriginalDeleteParameter(parameters, 17, Original_ActivationDate);
            SetOriginalDeleteParameter(parameters, 19, Original_LastAccessedDate);
            SetOriginalDeleteParameter(parameters, 21, Original_CreationDate);
            SetOriginalDeleteParameter(parameters, 23, Original_ActivationCount);
            SetOriginalDeleteParameter(parameters, 25, Original_OrderID);
            SetOriginalDeleteParameter(parameters, 27, Original_Comment);
            SetOriginalDeleteParameter(parameters, 29, Original_MaintenanceRenewalDate);
            SetOriginalDeleteParameter(parameters, 31, Original_MaintenancePlanNotification);
            SetOriginalDeleteParameter(parameters, 33, Original_GenericLicense);
            SetOriginalDeleteParameter(parameters, 35, Original_ReleaseCount);
            SetOriginalDeleteParameter(parameters, 37, Original_ReleaseDate);
            SetOriginalDeleteParameter(parameters, 39, Original_NumLicenses);
            SetOriginalDeleteParameter(parameters, 41, Original_AvailableLicenses);
            SetOriginalDeleteParameter(parameters, 43, Original_ComputerName);
            SetOriginalDeleteParameter(parameters, 45, Original_ClientVersion);
            SetOriginalDeleteParameter(parameters, 47, Original_Disabled);
            SetOriginalDeleteParameter(parameters, 49, Original_AffiliateID);
            SetOriginalDeleteParameter(parameters, 51, Original_ReceiptID);
            SetOriginalDeleteParameter(parameters, 53, Original_SubscriptionExpiryDate);
            SetOriginalDeleteParameter(parameters, 55, Original_FloatingSeats);
            SetOriginalDeleteParameter(parameters, 57, Original_FloatingLicenseLocation);
            SetOriginalDeleteParameter(parameters, 59, Original_IP_Address);
            SetOriginalDeleteParameter(parameters, 61, Original_Features);
            SetOriginalDeleteParameter(parameters, 63, Original_ComputerType);
            SetOriginalDeleteParameter(parameters, 65, Original_SubscriptionDuration);
            SetOriginalDeleteParameter(parameters, 67, Original_BundleID);
            SetOriginalDeleteParameter(parameters, 69, Original_LegacyKey);
            SetOriginalDeleteParameter(parameters, 71, Original_MaxReleaseCount);
            SetOriginalDeleteParameter(parameters, 73, Original_MaxReleasePeriodInDays);
            SetOriginalDeleteParameter(parameters, 75, Original_OrganizationID);
            SetOriginalDeleteParameter(parameters, 77, Original_OfflineExpiryDate);

            ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if ((this.Adapter.DeleteCommand.Connection.State & ConnectionState.Open) != ConnectionState.Open) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                return this.Adapter.DeleteCommand.ExecuteNonQuery();
            } finally {
                if (previousConnectionState == ConnectionState.Closed) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }

        // Sets the "is null" flag at isNullIndex and the original value right after it.
        private static void SetOriginalDeleteParameter(DbParameterCollection parameters, int isNullIndex, object value) {
            if (value == null) {
                parameters[isNullIndex].Value = 1;
                parameters[isNullIndex + 1].Value = DBNull.Value;
            } else {
                parameters[isNullIndex].Value = 0;
                parameters[isNullIndex + 1].Value = value;
            }
        }

    }
}
