namespace QlmLicenseLib
{
    /// <summary>
    /// The settings that LoadSettings reads from a settings file and the pieces of the class read back.
    /// </summary>
    public partial class QlmLicense
    {
        public string ProductCode { get; set; }
        public string LicenseKeyType { get; set; }
        public string FloatingLicenseFilename { get; set; }
        public bool IsFloatingLicense { get; set; }
        public bool CustomTimeDeviationEnabled { get; set; }
        public string FloatingLicenseProfileName { get; set; }
        public bool CheckIfLicenseIsRevoked { get; set; } = true;
        public bool CheckIfComputerIsRegistered { get; set; } = true;
        public bool ExpiryDateRequired { get; set; }
        public string DefaultLicenseType { get; set; }
        public string FloatingLicenseCheckInterval { get; set; }
        public bool EnableHeartbeat { get; set; }
        public int FloatingLicenseTimeout { get; set; } = -1;
        public string LicenseMetricPropertyName { get; set; }
        public string LicenseMetricPropertyValue { get; set; }
        public bool CheckLicenseOnline { get; set; }
        public bool AllowOfflineActivation { get; set; }
        public bool SkipServerTimeCheck { get; set; }
        public string HelpUrl { get; set; }
        public bool EnableAutoActivation { get; set; }
        public int ServerCheckInterval { get; set; } = -1;
        public int LicenseCheckFrequency { get; set; } = -1;
        public string TrialRequestUrl { get; set; }
        public int AutoActivationRetries { get; set; } = 24;
        public string UserSecureKey { get; set; }
        public string UserPublicKey { get; set; }
        public string ProtectionKey { get; set; }
        public int PingTimeout { get; set; } = -1;
        public string UniqueHardwareId { get; set; }
        public string UniqueMachineId { get; set; }
        public string ProxyUrl { get; set; }
        public string DataFileLocation { get; set; }
        /// <summary>Ping the license host before a server call, and return at once when it does not answer.</summary>
        public bool ShouldCheckConnectivity { get; set; }
        /// <summary>Timeout in seconds of the asynchronous server ping; -1 pings synchronously.</summary>
        public int IISTimeoutSecs { get; set; } = -1;
        /// <summary>The last date the license was synchronised with the server; MinValue when never.</summary>
        public System.DateTime LastSyncDate { get; set; } = System.DateTime.MinValue;
        /// <summary>The license is served by a hosted (cloud) license server.</summary>
        public bool IsCloudBased { get; set; }
        /// <summary>The Windows service resets the offline period, so the timer keeps its own floor.</summary>
        public bool ResetWindowServiceOffline { get; set; }

        /// <summary>
        /// Applies the settings file's header values: the web service timeout and the key pair's
        /// public key.
        /// </summary>
        internal void ApplyLicenseSettings(int timeout, string xmlns, int encryption, int methodCode, string secureKey, string publicKey)
        {
            this.Timeout = timeout;
            if (!string.IsNullOrEmpty(publicKey))
                this.PublicKey = publicKey;
        }
    }
}
