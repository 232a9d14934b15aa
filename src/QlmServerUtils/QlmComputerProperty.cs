/*
 * Holds one computer's activation key, computer ID, permission value and deleted flag, and reports
 * changes through INotifyPropertyChanged. The key and ID are kept in their fields only in the form
 * returned by PelreBex.IsCrypt.Encrypt with PelreBex.TelroNex.ISGUIDE, and each read passes them
 * through Decrypt. Null input is written as an empty string before encryption. An optional
 * QlmContext is kept so that ConnectionString can be forwarded to it.
 */
using System;
using System.ComponentModel;

namespace QlmServerUtils
{
    public class QlmComputerProperty : INotifyPropertyChanged
    {
        private const string Module = "QlmComputerProperty";

        /// <summary>
        /// Both key fields hold the encrypted form; getters decrypt that stored value on
        /// read.
        /// </summary>
        private string activationKey;
        private string computerID;
        /// <summary>
        /// -1 matches EPermissions.Undefined, so an object built without an explicit value reads as
        /// undefined.
        /// </summary>
        private int permissions = -1;
        private bool deleted;
        private QlmServerHelper.QlmContext qlmContext;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName = "")
        {
            // Copying the delegate to a local first means a subscriber removed by another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Public properties
        public string ActivationKey
        {
            get
            {
                // An empty field is returned as empty without calling Decrypt; this covers the
                // parameterless constructor, where the field is still null.
                if (string.IsNullOrEmpty(activationKey))
                    return string.Empty;
                return PelreBex.IsCrypt.Decrypt(activationKey, PelreBex.TelroNex.ISGUIDE);
            }
            set
            {
                if (!string.Equals(activationKey, value))
                {
                    // Null is encrypted as an empty string rather than passed to Encrypt.
                    activationKey = PelreBex.IsCrypt.Encrypt(value ?? string.Empty, PelreBex.TelroNex.ISGUIDE);
                    NotifyPropertyChanged("ActivationKey");
                }
            }
        }

        public string ComputerID
        {
            get
            {
                if (string.IsNullOrEmpty(computerID))
                    return string.Empty;
                return PelreBex.IsCrypt.Decrypt(computerID, PelreBex.TelroNex.ISGUIDE);
            }
            set
            {
                if (!string.Equals(computerID, value))
                {
                    computerID = PelreBex.IsCrypt.Encrypt(value ?? string.Empty, PelreBex.TelroNex.ISGUIDE);
                    NotifyPropertyChanged("ComputerID");
                }
            }
        }

        public int Permissions
        {
            get
            {
                return permissions;
            }
            set
            {
                // The event fires only when the number actually changes; setting the same value
                // again raises nothing.
                if (permissions != value)
                {
                    permissions = value;
                    NotifyPropertyChanged("Permissions");
                }
            }
        }
        public enum EPermissions
        {
            Denied = 0,
            Allowed = 1,
            Undefined = -1
        }

        /// <summary>
        /// Write-only; with the parameterless constructor there is no context to set it on.
        /// </summary>
        public string ConnectionString
        {
            set
            {
                if (qlmContext != null) qlmContext.ConnectionString = value;
            }
        }

        /// <summary>
        /// A property not yet written to the database.
        /// </summary>
        public bool IsNew { get; set; }

        public bool Deleted
        {
            get
            {
                return deleted;
            }
            set
            {
                // Only marks the object; nothing in this class removes it from storage.
                if (deleted != value)
                {
                    deleted = value;
                    NotifyPropertyChanged("Deleted");
                }
            }
        }
        #endregion Public properties

        public QlmComputerProperty()
        {
        }

        public QlmComputerProperty(QlmServerHelper.QlmContext qlmContext)
        {
            this.qlmContext = qlmContext;
        }

        public QlmComputerProperty(QlmServerHelper.QlmContext qlmContext, string activationKey, string computerID, int permissions)
        {
            this.activationKey = PelreBex.IsCrypt.Encrypt(activationKey ?? string.Empty, PelreBex.TelroNex.ISGUIDE);
            this.qlmContext = qlmContext;
            this.computerID = PelreBex.IsCrypt.Encrypt(computerID ?? string.Empty, PelreBex.TelroNex.ISGUIDE);
            // Fields are written directly, so building an object this way raises no
            // PropertyChanged events.
            this.permissions = permissions;
        }

        public override string ToString()
        {
            // Goes through the property getter, so any string conversion of the object shows the
            // decrypted activation key.
            return ActivationKey;
        }
    }
}
