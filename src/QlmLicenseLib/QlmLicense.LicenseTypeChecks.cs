/*
 * Classifies licenses by model, by type and by key: each static check compares an ELicenseModel or
 * ELicenseType against a fixed set of enum members, and each instance method with an "A" in its
 * name forwards to its static twin and returns the same result. Key-based checks first turn a key
 * into a type through GetLicenseTypeFromKey, which reads only the key's first character, and then
 * either call the type check or repeat its set. The two engine-version helpers read the same first
 * character and pick one of two version labels, depending on whether it matches the computer-key
 * or activation variant for the given model. Apart from reading v6LicenseModels, no state is
 * involved and no call order is needed.
 */
using System;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Methods

        /// <summary>
        /// True only for the three cloud models; every other model, including plain trial,
        /// subscription and permanent, gives false.
        /// </summary>
        public static bool IsLicenseModelCloudLicense(ELicenseModel licenseModel)
        {
            return licenseModel == ELicenseModel.subscription_cloud ||
                   licenseModel == ELicenseModel.permanent_cloud ||
                   licenseModel == ELicenseModel.trial_cloud;
        }

        /// <summary>
        /// Check if the license model is a floating license.
        /// It calls the real function.
        /// </summary>
        ///
        public bool IsLicenseModelAFloatingLicense(ELicenseModel licenseModel)
        {
            return QlmLicense.IsLicenseModelFloatingLicense(licenseModel);
        }

        /// <summary>
        /// True only for the three floating models, so no model counts as both cloud and floating
        /// here.
        /// </summary>
        public static bool IsLicenseModelFloatingLicense(ELicenseModel licenseModel)
        {
            return licenseModel == ELicenseModel.subscription_floating ||
                   licenseModel == ELicenseModel.permanent_floating ||
                   licenseModel == ELicenseModel.trial_floating;
        }

        /// <summary>
        /// Instance form that returns exactly what IsLicenseTypeCloudLicense returns.
        /// </summary>
        public bool IsLicenseTypeACloudLicense(ELicenseType licenseType)
        {
            return QlmLicense.IsLicenseTypeCloudLicense(licenseType);
        }

        /// <summary>
        /// The six cloud types are the activation and computer-key variants for permanent,
        /// subscription and trial. IsLicenseKeyCloudLicense repeats the same six rather than
        /// calling this method, so a change here must be made there too, or key and type answers
        /// will disagree.
        /// </summary>
        public static bool IsLicenseTypeCloudLicense(ELicenseType licenseType)
        {
            return licenseType == ELicenseType.PermanentCloudActivation ||
                   licenseType == ELicenseType.PermanentCloudComputerKey ||
                   licenseType == ELicenseType.SubscriptionCloudActivation ||
                   licenseType == ELicenseType.SubscriptionCloudComputerKey ||
                   licenseType == ELicenseType.TrialCloudActivation ||
                   licenseType == ELicenseType.TrialCloudComputerKey;
        }

        public bool IsLicenseTypeATrialLicense(ELicenseType licenseType)
        {
            return QlmLicense.IsLicenseTypeTrialLicense(licenseType);
        }

        /// <summary>
        /// Every trial-prefixed type counts, including the cloud and floating variants, so
        /// TrialCloudActivation is true here and also in IsLicenseTypeCloudLicense; trial, cloud
        /// and floating are overlapping categories, not exclusive ones.
        /// </summary>
        public static bool IsLicenseTypeTrialLicense(ELicenseType licenseType)
        {
            return licenseType == ELicenseType.Trial ||
                   licenseType == ELicenseType.TrialActivation ||
                   licenseType == ELicenseType.TrialComputerKey ||
                   licenseType == ELicenseType.TrialComputerName ||
                   licenseType == ELicenseType.TrialCloudActivation ||
                   licenseType == ELicenseType.TrialCloudComputerKey ||
                   licenseType == ELicenseType.TrialFloatingActivation ||
                   licenseType == ELicenseType.TrialFloatingComputerKey;
        }

        public bool IsLicenseTypeASubscriptionLicense(ELicenseType licenseType)
        {
            return QlmLicense.IsLicenseTypeSubscriptionLicense(licenseType);
        }

        /// <summary>
        /// Cloud and floating subscription variants count as subscriptions too, so one type can
        /// pass this check and the cloud or floating check at once.
        /// </summary>
        public static bool IsLicenseTypeSubscriptionLicense(ELicenseType licenseType)
        {
            return licenseType == ELicenseType.SubscriptionActivation ||
                    licenseType == ELicenseType.SubscriptionCloudComputerKey ||
                    licenseType == ELicenseType.SubscriptionCloudActivation ||
                    licenseType == ELicenseType.SubscriptionFloatingActivation ||
                    licenseType == ELicenseType.SubscriptionFloatingComputerKey ||
                    licenseType == ELicenseType.SubscriptionComputerKey;
        }

        public bool IsLicenseKeyACloudLicense(string licenseKey)
        {
            return QlmLicense.IsLicenseKeyCloudLicense(licenseKey);
        }

        /// <summary>
        /// The key's type comes from its first character. A null or empty key gives Undefined,
        /// which is not among the six, so the result is false.
        /// </summary>
        public static bool IsLicenseKeyCloudLicense(string licenseKey)
        {
            var licenseType = QlmLicense.GetLicenseTypeFromKey(licenseKey);
            // Same six members as IsLicenseTypeCloudLicense, repeated inline.
            return licenseType == ELicenseType.PermanentCloudActivation ||
                   licenseType == ELicenseType.PermanentCloudComputerKey ||
                   licenseType == ELicenseType.SubscriptionCloudActivation ||
                   licenseType == ELicenseType.SubscriptionCloudComputerKey ||
                   licenseType == ELicenseType.TrialCloudActivation ||
                   licenseType == ELicenseType.TrialCloudComputerKey;
        }

        public bool IsLicenseTypeAFloatingLicense(ELicenseType licenseType)
        {
            return QlmLicense.IsLicenseTypeFloatingLicense(licenseType);
        }

        /// <summary>
        /// The six floating types. IsLicenseKeyFloatingLicense repeats this list inline, so both
        /// must be edited together.
        /// </summary>
        public static bool IsLicenseTypeFloatingLicense(ELicenseType licenseType)
        {
            return licenseType == ELicenseType.SubscriptionFloatingActivation ||
                   licenseType == ELicenseType.SubscriptionFloatingComputerKey ||
                   licenseType == ELicenseType.PermanentFloatingActivation ||
                   licenseType == ELicenseType.PermanentFloatingComputerKey ||
                   licenseType == ELicenseType.TrialFloatingActivation ||
                   licenseType == ELicenseType.TrialFloatingComputerKey;
        }

        public bool IsLicenseKeyAFloatingLicense(string licenseKey)
        {
            return QlmLicense.IsLicenseKeyFloatingLicense(licenseKey);
        }

        /// <summary>
        /// Follows the same pattern as the cloud key check: resolve the type from the first
        /// character, then compare it against the repeated floating list; a null or empty key
        /// yields false.
        /// </summary>
        public static bool IsLicenseKeyFloatingLicense(string licenseKey)
        {
            var licenseType = QlmLicense.GetLicenseTypeFromKey(licenseKey);
            return licenseType == ELicenseType.SubscriptionFloatingActivation ||
                   licenseType == ELicenseType.SubscriptionFloatingComputerKey ||
                   licenseType == ELicenseType.PermanentFloatingActivation ||
                   licenseType == ELicenseType.PermanentFloatingComputerKey ||
                   licenseType == ELicenseType.TrialFloatingActivation ||
                   licenseType == ELicenseType.TrialFloatingComputerKey;
        }

        public bool IsLicenseTypeAPermanentLicense(ELicenseType licenseType)
        {
            return QlmLicense.IsLicenseTypePermanentLicense(licenseType);
        }

        /// <summary>
        /// Counts the six Permanent-prefixed types plus Activation; any other type, including
        /// Undefined, gives false.
        /// </summary>
        public static bool IsLicenseTypePermanentLicense(ELicenseType licenseType)
        {
            return licenseType == ELicenseType.Activation ||
                   licenseType == ELicenseType.PermanentGeneric ||
                   licenseType == ELicenseType.PermanentComputerKey ||
                   licenseType == ELicenseType.PermanentCloudActivation ||
                   licenseType == ELicenseType.PermanentCloudComputerKey ||
                   licenseType == ELicenseType.PermanentFloatingActivation ||
                   licenseType == ELicenseType.PermanentFloatingComputerKey;
        }

        public bool IsLicenseKeyATrialLicense(string licenseKey)
        {
            return QlmLicense.IsLicenseKeyTrialLicense(licenseKey);
        }

        /// <summary>
        /// Unlike the cloud and floating key checks, this delegates to the type check, so it
        /// follows any change to IsLicenseTypeTrialLicense automatically. A null or empty key
        /// resolves to Undefined, which is not a trial type, so the result is false.
        /// </summary>
        public static bool IsLicenseKeyTrialLicense(string licenseKey)
        {
            var licenseType = QlmLicense.GetLicenseTypeFromKey(licenseKey);
            return QlmLicense.IsLicenseTypeTrialLicense(licenseType);
        }

        public bool IsLicenseKeyASubscriptionLicense(string licenseKey)
        {
            return QlmLicense.IsLicenseKeySubscriptionLicense(licenseKey);
        }

        /// <summary>
        /// Delegates to IsLicenseTypeSubscriptionLicense after resolving the type, so an empty key
        /// again gives false.
        /// </summary>
        public static bool IsLicenseKeySubscriptionLicense(string licenseKey)
        {
            var licenseType = QlmLicense.GetLicenseTypeFromKey(licenseKey);
            return QlmLicense.IsLicenseTypeSubscriptionLicense(licenseType);
        }

        public bool IsLicenseKeyAPermanentLicense(string licenseKey)
        {
            return QlmLicense.IsLicenseKeyPermanentLicense(licenseKey);
        }

        /// <summary>
        /// Delegates to IsLicenseTypePermanentLicense after resolving the type; Undefined is not in
        /// the permanent set.
        /// </summary>
        public static bool IsLicenseKeyPermanentLicense(string licenseKey)
        {
            var licenseType = QlmLicense.GetLicenseTypeFromKey(licenseKey);
            return QlmLicense.IsLicenseTypePermanentLicense(licenseType);
        }

        #endregion Methods

        /// <summary>
        /// Checks if a license model is one of the v6 license models.
        /// </summary>
        public static bool IsV6LicenseModel(ELicenseModel licenseModel)
        {
            // Linear scan that returns on the first equal entry; an empty v6LicenseModels
            // collection makes every model return false.
            foreach (var model in v6LicenseModels)
            {
                if (licenseModel == model)
                {
                    return true;
                }
            }

            return false;
        }

        public ELicenseType GetALicenseTypeFromKey(string licenseKey)
        {
            return QlmLicense.GetLicenseTypeFromKey(licenseKey);
        }

        /// <summary>
        /// Only the first character of the key matters; the rest of the key is ignored.
        /// </summary>
        public static ELicenseType GetLicenseTypeFromKey(string licenseKey)
        {
            // Returned unchanged for a null or empty key.
            ELicenseType licenseType = ELicenseType.Undefined;
            if (!string.IsNullOrEmpty(licenseKey))
            {
                char c = licenseKey[0];
                try
                {
                    // The character's numeric code becomes the enum value directly, with no check
                    // that a named member has that value. A character that matches no member
                    // produces an unnamed value, which every Is check in this class treats as
                    // false.
                    licenseType = (ELicenseType)c;
                }
                catch { }
            }

            return licenseType;
        }


        /// <summary>
        /// Returns the Engine version found in a computer key given an input computer key and license model.
        /// The first character of the computer key determines the license type.
        /// </summary>
        /// <param name="licenseModel"></param>
        /// <param name="computerKey"></param>
        /// <returns></returns>
        public static string GetEngineVersionFromComputerKey(ELicenseModel licenseModel, string computerKey)
        {
            // The names stand as written: a key whose type matches the model's computer-key
            // variant yields engineVersionV6 ("FLOATING6"), and anything else yields
            // defaultEngineVersion ("CLOUD6").
            string defaultEngineVersion = "CLOUD6";
            string engineVersionV6 = "FLOATING6";

            // A null or empty key returns an empty string rather than the default label, so
            // callers can tell a missing key from an unmatched one.
            if (string.IsNullOrEmpty(computerKey))
            {
                return string.Empty;
            }

            char c = computerKey[0];

            try
            {
                ELicenseType licenseType = (ELicenseType)c;

                // Worked case: with permanent_floating, a key whose first character converts to
                // PermanentFloatingComputerKey returns "FLOATING6", while a key starting with the
                // PermanentFloatingActivation character returns "CLOUD6". The plain trial and
                // permanent models return the default whatever the key holds.
                switch (licenseModel)
                {
                    case ELicenseModel.trial_cloud:
                        return licenseType == ELicenseType.TrialCloudComputerKey ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.trial_floating:
                        return licenseType == ELicenseType.TrialFloatingComputerKey ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.trial:
                        return defaultEngineVersion;

                    case ELicenseModel.subscription_cloud:
                        return licenseType == ELicenseType.SubscriptionCloudComputerKey ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.subscription_floating:
                        return licenseType == ELicenseType.SubscriptionFloatingComputerKey ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.subscription:
                        return licenseType == ELicenseType.SubscriptionComputerKey ? engineVersionV6 : defaultEngineVersion;

                    case ELicenseModel.permanent_cloud:
                        return licenseType == ELicenseType.PermanentCloudComputerKey ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.permanent_floating:
                        return licenseType == ELicenseType.PermanentFloatingComputerKey ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.permanent:
                        return defaultEngineVersion;
                }
            }
            catch
            {
            }

            // Reached for any model the switch does not list, and when the try block throws.
            return defaultEngineVersion;
        }

        /// <summary>
        /// Checks if the input Qlm version is equal or higher than 6
        /// </summary>
        /// <param name="qlmVersion"></param>
        /// <returns></returns>
        public static bool IsEngineVersion6OrHigher(string qlmVersion)
        {
            try
            {
                // The threshold sits just below 6.0, so any version with major 6 or above compares
                // greater.
                var qlm6 = System.Version.Parse("5.99.99.99");

                // For example, "6.0" gives true because major 6 is greater than 5, and "5.9" gives
                // false. "6" alone fails to parse because Version needs at least a major and a
                // minor part, so it lands in the catch and returns false; a null or malformed
                // string also throws and returns false.
                return System.Version.Parse(qlmVersion) > qlm6;
            }
            catch { }

            return false;
        }


        /// <summary>
        /// Returns the Engine version found in an activation key given an input activation key and license model.
        /// The first character of the activation key determines the license type.
        /// </summary>
        /// <param name="licenseModel"></param>
        /// <param name="activationKey"></param>
        /// <returns></returns>
        public static string GetEngineVersionFromActivationKey(ELicenseModel licenseModel, string activationKey)
        {
            // Mirrors GetEngineVersionFromComputerKey but compares against the activation
            // variants, so a computer key passed here gets the default label and an activation key
            // passed there does too.
            string defaultEngineVersion = "CLOUD6";
            string engineVersionV6 = "FLOATING6";

            if (string.IsNullOrEmpty(activationKey))
            {
                return string.Empty;
            }

            char c = activationKey[0];

            try
            {
                ELicenseType licenseType = (ELicenseType)c;

                // For example, with subscription, a key whose first character converts to
                // SubscriptionActivation returns "FLOATING6", and a key whose type is
                // SubscriptionComputerKey returns "CLOUD6".
                switch (licenseModel)
                {
                    case ELicenseModel.trial_cloud:
                        return licenseType == ELicenseType.TrialCloudActivation ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.trial_floating:
                        return licenseType == ELicenseType.TrialFloatingActivation ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.trial:
                        return defaultEngineVersion;

                    case ELicenseModel.subscription_cloud:
                        return licenseType == ELicenseType.SubscriptionCloudActivation ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.subscription_floating:
                        return licenseType == ELicenseType.SubscriptionFloatingActivation ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.subscription:
                        return licenseType == ELicenseType.SubscriptionActivation ? engineVersionV6 : defaultEngineVersion;

                    case ELicenseModel.permanent_cloud:
                        return licenseType == ELicenseType.PermanentCloudActivation ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.permanent_floating:
                        return licenseType == ELicenseType.PermanentFloatingActivation ? engineVersionV6 : defaultEngineVersion;
                    case ELicenseModel.permanent:
                        return defaultEngineVersion;
                }
            }
            catch
            {
            }

            // Covers models missing from the switch and any exception in the try block, as in the
            // computer-key version.
            return defaultEngineVersion;
        }
    }
}
