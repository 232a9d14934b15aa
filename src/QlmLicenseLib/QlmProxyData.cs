namespace QlmLicenseLib
{
    /// <summary>
    /// Proxy server settings of the application; proxyData holds the ones in use.
    /// </summary>
    public class QlmProxyData
    {
        /// <summary>The proxy settings the application uses.</summary>
        public static QlmProxyData proxyData = new QlmProxyData();

        public bool UseProxy { get; set; }

        public string ProxyAddress { get; set; } = string.Empty;

        public string ProxyPort { get; set; } = string.Empty;

        public bool BasicAccessAuthentication { get; set; }

        public string ProxyUsername { get; set; } = string.Empty;

        /// <summary>The password as the settings keep it (encrypted).</summary>
        public string ProxyPassword { get; set; } = string.Empty;

        public string Domain { get; set; } = string.Empty;

        /// <summary>Hosts reached without the proxy.</summary>
        public string NonProxyHosts { get; set; } = string.Empty;
    }
}
