using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace IsLicenseNet
{

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class IsLicenseNetRes
    {
        private static ResourceManager? resourceMan;

        private static CultureInfo? resourceCulture;

        internal IsLicenseNetRes()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                resourceMan ??= new ResourceManager("IsLicenseNet.Properties.IsLicenseNetRes", typeof(IsLicenseNetRes).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo? Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LocalizedText01
        {
            get
            {
                return ResourceManager.GetString("InvalidProductCode", resourceCulture);
            }
        }

        internal static string LocalizedText02
        {
            get
            {
                return ResourceManager.GetString("LicenseRevoked", resourceCulture);
            }
        }

        internal static string LocalizedText03
        {
            get
            {
                return ResourceManager.GetString("ProductVer", resourceCulture);
            }
        }

        internal static string LocalizedText04
        {
            get
            {
                return ResourceManager.GetString("ServerResponse", resourceCulture);
            }
        }

        internal static string LocalizedText05
        {
            get
            {
                return ResourceManager.GetString("ErrFeatureSetFileNotFound", resourceCulture);
            }
        }

        internal static string LocalizedText06
        {
            get
            {
                return ResourceManager.GetString("ErrorInvalidFeatureSetFile", resourceCulture);
            }
        }

        internal static string LocalizedText07
        {
            get
            {
                return ResourceManager.GetString("ErrorClientContext", resourceCulture);
            }
        }

        internal static string LocalizedText08
        {
            get
            {
                return ResourceManager.GetString("ErrorClientContextGenerate", resourceCulture);
            }
        }

        internal static string LocalizedText09
        {
            get
            {
                return ResourceManager.GetString("ErrorContextService", resourceCulture);
            }
        }

        internal static string LocalizedText10
        {
            get
            {
                return ResourceManager.GetString("ErrorContextValidation", resourceCulture);
            }
        }

        internal static string LocalizedText11
        {
            get
            {
                return ResourceManager.GetString("ErrorDecryptCountryCode", resourceCulture);
            }
        }

        internal static string LocalizedText12
        {
            get
            {
                return ResourceManager.GetString("ErrorIncompatVersion", resourceCulture);
            }
        }

        internal static string LocalizedText13
        {
            get
            {
                return ResourceManager.GetString("ErrorInvalidLicenseKey", resourceCulture);
            }
        }

        internal static string LocalizedText14
        {
            get
            {
                return ResourceManager.GetString("ErrorInvalidLicenseKey1", resourceCulture);
            }
        }

        internal static string LocalizedText15
        {
            get
            {
                return ResourceManager.GetString("ErrorKeyUsedByOther", resourceCulture);
            }
        }

        internal static string LocalizedText16
        {
            get
            {
                return ResourceManager.GetString("ErrorKeyUsedOtherContext", resourceCulture);
            }
        }

        internal static string LocalizedText17
        {
            get
            {
                return ResourceManager.GetString("ErrorServerAvailable", resourceCulture);
            }
        }

        internal static string LocalizedText18
        {
            get
            {
                return ResourceManager.GetString("ErrorCommunicationPrivision", resourceCulture);
            }
        }

        internal static string LocalizedText19
        {
            get
            {
                return ResourceManager.GetString("ErrorKeyValidation1", resourceCulture);
            }
        }

        internal static string LocalizedText20
        {
            get
            {
                return ResourceManager.GetString("ErrorInvalidLicenseData", resourceCulture);
            }
        }

        internal static string LocalizedText21
        {
            get
            {
                return ResourceManager.GetString("ErrorHTTP", resourceCulture);
            }
        }

        internal static string LocalizedText22
        {
            get
            {
                return ResourceManager.GetString("LocalizedText22", resourceCulture);
            }
        }

        internal static string LocalizedText23
        {
            get
            {
                return ResourceManager.GetString("LocalizedText23", resourceCulture);
            }
        }
    }
}
