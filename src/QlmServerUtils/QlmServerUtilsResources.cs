/*
 * Exposes the localized strings embedded in this assembly as static read-only properties. A single
 * ResourceManager is created on first use and kept in a static field, and it serves every lookup.
 * Each property passes its own fixed key and the shared Culture value to GetString, so text is
 * fetched from the resource set on each read rather than kept as strings here. Setting Culture
 * once changes the language of every later read across the process; leaving it null defers to the
 * calling thread's current UI culture.
 */
using System.Data;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Diagnostics;
using System.CodeDom.Compiler;

using System.Resources;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.LookAndFeel;

namespace QlmServerUtils
{
    /// <summary>
    /// The class has only static state and members. DebuggerNonUserCode marks these members as
    /// non-user code, so with Just My Code enabled, stepping passes over the property getters
    /// instead of into them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class QlmServerUtilsResources
    {

        /// <summary>
        /// Cached manager, null until the ResourceManager getter first runs; after that, every
        /// property reuses this instance and the resource sets it has already loaded.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture override shared by all lookups. While it stays null, GetString resolves against
        /// the current thread's CurrentUICulture, so different threads can get text in different
        /// languages.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create instances, and
        /// no instance is needed because every member is static. The attribute silences the
        /// analyzer rule about uncalled code for it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal QlmServerUtilsResources()
        {
        }

        /// <summary>
        /// EditorBrowsable Advanced hides this property from IntelliSense unless advanced members
        /// are shown; it stays public and callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The manager is built into a local and only then stored, so the field never
                    // refers to a partly set-up object. The base name must equal the
                    // namespace-qualified name of the embedded resources. If it does not,
                    // construction still succeeds, and the mismatch surfaces as
                    // MissingManifestResourceException on the first GetString.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QlmServerUtils.QlmServerUtilsResources", typeof(QlmServerUtilsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Because the value lives in a static field, setting this changes the language for every
        /// later property read on all threads; set it back to null to return to each thread's UI
        /// culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        /// <summary>
        /// Each property below follows the same pattern: it calls GetString with a literal key and
        /// resourceCulture. Lookup falls back from the requested culture to its neutral parent and
        /// then to the default resources in this assembly; with Culture set to fr-CA, the order is
        /// fr-CA, then fr, then default. Null is returned when no level has the key.
        /// </summary>
        public static string DuplicateUserName
        {
            get
            {
                // The key is matched case-sensitively and is independent of the property name.
                // Renaming the property leaves the lookup intact, while changing this literal
                // requires a matching entry in the resource file.
                return ResourceManager.GetString("DuplicateUserName", resourceCulture);
            }
        }

        /// <summary>
        /// EvaluationMessageDuration and EvaluationMessageSpecificDate read two separate entries.
        /// Either text is returned unformatted, so filling any placeholders it holds is left to the
        /// caller.
        /// </summary>
        public static string EvaluationMessageDuration
        {
            get
            {
                return ResourceManager.GetString("EvaluationMessageDuration", resourceCulture);
            }
        }

        public static string EvaluationMessageSpecificDate
        {
            get
            {
                return ResourceManager.GetString("EvaluationMessageSpecificDate", resourceCulture);
            }
        }

        public static string IllegalLicenseWarning_ReleasedLicenseInUse
        {
            get
            {
                return ResourceManager.GetString("IllegalLicenseWarning_ReleasedLicenseInUse", resourceCulture);
            }
        }

        public static string IllegalLicenseWarningExeededSeats
        {
            get
            {
                return ResourceManager.GetString("IllegalLicenseWarningExeededSeats", resourceCulture);
            }
        }

        public static string IllegalLicenseWarningNotRegistered
        {
            get
            {
                return ResourceManager.GetString("IllegalLicenseWarningNotRegistered", resourceCulture);
            }
        }

        public static string LatestVersion
        {
            get
            {
                return ResourceManager.GetString("LatestVersion", resourceCulture);
            }
        }

        public static string LicenseComputerKeyMismatch
        {
            get
            {
                return ResourceManager.GetString("LicenseComputerKeyMismatch", resourceCulture);
            }
        }

        public static string LicenseNotFound
        {
            get
            {
                return ResourceManager.GetString("LicenseNotFound", resourceCulture);
            }
        }

        public static string LicenseNotRegistered
        {
            get
            {
                return ResourceManager.GetString("LicenseNotRegistered", resourceCulture);
            }
        }

        public static string LicenseRevoked
        {
            get
            {
                return ResourceManager.GetString("LicenseRevoked", resourceCulture);
            }
        }

        public static string LicenseViolation
        {
            get
            {
                return ResourceManager.GetString("LicenseViolation", resourceCulture);
            }
        }

        /// <summary>
        /// LicenseViolation and LicenseViolationPlural are distinct keys, so choosing between
        /// singular and plural text is left to the caller; nothing here inspects a count.
        /// </summary>
        public static string LicenseViolationPlural
        {
            get
            {
                return ResourceManager.GetString("LicenseViolationPlural", resourceCulture);
            }
        }

        public static string MissingArguments
        {
            get
            {
                return ResourceManager.GetString("MissingArguments", resourceCulture);
            }
        }

        public static string MultipleLicenseValid
        {
            get
            {
                return ResourceManager.GetString("MultipleLicenseValid", resourceCulture);
            }
        }

        public static string OneLicenseValid
        {
            get
            {
                return ResourceManager.GetString("OneLicenseValid", resourceCulture);
            }
        }

        public static string ProductNotFound
        {
            get
            {
                return ResourceManager.GetString("ProductNotFound", resourceCulture);
            }
        }

        public static string Res_ActivationKeyExpired
        {
            get
            {
                return ResourceManager.GetString("Res_ActivationKeyExpired", resourceCulture);
            }
        }

        public static string Res_AvailableLicenses
        {
            get
            {
                return ResourceManager.GetString("Res_AvailableLicenses", resourceCulture);
            }
        }

        public static string Res_Bad_LicenseDll
        {
            get
            {
                return ResourceManager.GetString("Res_Bad_LicenseDll", resourceCulture);
            }
        }

        public static string Res_CurrentExpiryDate
        {
            get
            {
                return ResourceManager.GetString("Res_CurrentExpiryDate", resourceCulture);
            }
        }

        public static string Res_DefaultAffiliateName
        {
            get
            {
                return ResourceManager.GetString("Res_DefaultAffiliateName", resourceCulture);
            }
        }

        public static string Res_DefaultVendorName
        {
            get
            {
                return ResourceManager.GetString("Res_DefaultVendorName", resourceCulture);
            }
        }

        /// <summary>
        /// Res_DefaultVendorName1 reads its own entry, not Res_DefaultVendorName's. The two values
        /// can differ per culture, and neither falls back to the other.
        /// </summary>
        public static string Res_DefaultVendorName1
        {
            get
            {
                return ResourceManager.GetString("Res_DefaultVendorName1", resourceCulture);
            }
        }

        public static string Res_Duration
        {
            get
            {
                return ResourceManager.GetString("Res_Duration", resourceCulture);
            }
        }

        public static string Res_EmailCheckSmtpServerSettings
        {
            get
            {
                return ResourceManager.GetString("Res_EmailCheckSmtpServerSettings", resourceCulture);
            }
        }

        public static string Res_EngineVersion
        {
            get
            {
                return ResourceManager.GetString("Res_EngineVersion", resourceCulture);
            }
        }

        public static string Res_ErrorExecutingQuery
        {
            get
            {
                return ResourceManager.GetString("Res_ErrorExecutingQuery", resourceCulture);
            }
        }

        public static string Res_ExceededMaxCustomerAccounts
        {
            get
            {
                return ResourceManager.GetString("Res_ExceededMaxCustomerAccounts", resourceCulture);
            }
        }

        public static string Res_ExpiryDate
        {
            get
            {
                return ResourceManager.GetString("Res_ExpiryDate", resourceCulture);
            }
        }

        public static string Res_Features
        {
            get
            {
                return ResourceManager.GetString("Res_Features", resourceCulture);
            }
        }

        public static string Res_LicenseModel
        {
            get
            {
                return ResourceManager.GetString("Res_LicenseModel", resourceCulture);
            }
        }

        public static string Res_LicenseType
        {
            get
            {
                return ResourceManager.GetString("Res_LicenseType", resourceCulture);
            }
        }

        public static string Res_MaintenancePlanExpiresOn
        {
            get
            {
                return ResourceManager.GetString("Res_MaintenancePlanExpiresOn", resourceCulture);
            }
        }

        public static string Res_MustSyncrhonizeProducts
        {
            get
            {
                return ResourceManager.GetString("Res_MustSyncrhonizeProducts", resourceCulture);
            }
        }

        public static string Res_NoFeaturesSelected
        {
            get
            {
                return ResourceManager.GetString("Res_NoFeaturesSelected", resourceCulture);
            }
        }

        public static string Res_NoMoreEvalKeys
        {
            get
            {
                return ResourceManager.GetString("Res_NoMoreEvalKeys", resourceCulture);
            }
        }

        /// <summary>
        /// Likewise, Res_NoMoreEvalKeys1 is a separate key from Res_NoMoreEvalKeys and is looked up
        /// on its own.
        /// </summary>
        public static string Res_NoMoreEvalKeys1
        {
            get
            {
                return ResourceManager.GetString("Res_NoMoreEvalKeys1", resourceCulture);
            }
        }

        public static string Res_NoMorePermKeys
        {
            get
            {
                return ResourceManager.GetString("Res_NoMorePermKeys", resourceCulture);
            }
        }

        public static string Res_NumFloatingSeats
        {
            get
            {
                return ResourceManager.GetString("Res_NumFloatingSeats", resourceCulture);
            }
        }

        public static string Res_NumLicensesInDB
        {
            get
            {
                return ResourceManager.GetString("Res_NumLicensesInDB", resourceCulture);
            }
        }

        public static string Res_NumLicensesInKey
        {
            get
            {
                return ResourceManager.GetString("Res_NumLicensesInKey", resourceCulture);
            }
        }

        public static string Res_OriginalExpiryDate
        {
            get
            {
                return ResourceManager.GetString("Res_OriginalExpiryDate", resourceCulture);
            }
        }

        public static string Res_OriginalFeatures
        {
            get
            {
                return ResourceManager.GetString("Res_OriginalFeatures", resourceCulture);
            }
        }

        public static string Res_Product
        {
            get
            {
                return ResourceManager.GetString("Res_Product", resourceCulture);
            }
        }

        /// <summary>
        /// The last accessor uses the same lookup as the rest. Adding a string means adding an
        /// entry to the resource file and a property of this shape with the matching key.
        /// </summary>
        public static string UserVersion
        {
            get
            {
                return ResourceManager.GetString("UserVersion", resourceCulture);
            }
        }
    }
}
