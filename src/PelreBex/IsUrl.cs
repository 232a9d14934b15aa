/*
 * Parses a semicolon-separated list of entries into IsUrl objects, each holding an address, a port
 * string and a protocol. An entry of the form name=target takes its protocol from name and its
 * address and port from target. An entry without '=' is split at its first colon and gets the
 * protocol All. Failures are logged, and the array built so far is returned.
 */
using System;

namespace PelreBex
{
    public class IsUrl
    {
        private const string CLASSNAME = "IsUrl";
        #region Public fields
        public string strAddress;
        /// <summary>
        /// The port is kept as text: null when a name=target entry has no colon and is not parsed
        /// as a URI, and empty when a bare entry has no colon.
        /// </summary>
        public string strPort;
        /// <summary>
        /// Defaults to Http, but ParseValue sets eProtocol on every entry it builds.
        /// </summary>
        public Protocol eProtocol = Protocol.Http;
        #endregion
        #region Public methods
        public static IsUrl[] ParseValue(string strValue)
        {
            string[] pstrUrls = null;
            string strPort = string.Empty;
            Uri uriAddress = null;
            IsUrl[] pData = null;

            // An empty string gives null rather than an empty array; a null argument throws here,
            // before the try block, so it is not logged.
            if (strValue.Length == 0) return (null);

            try
            {
                // Empty pieces from doubled or trailing semicolons are dropped, so "a;;b;" yields
                // two entries.
                pstrUrls = strValue.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                // If parsing fails midway, the catch below returns this array with the remaining
                // slots still null.
                pData = new IsUrl[pstrUrls.Length];

                for (int i = 0; i < pstrUrls.Length; i += 1)
                {
                    string strUrl = pstrUrls[i];
                    strPort = string.Empty;
                    uriAddress = null;
                    if (strUrl.Length == 0) continue;
                    var temp = new IsUrl();
                    int index = 0;

                    // Determine if protocol is specified in url.
                    if (((index = strUrl.IndexOf("=", StringComparison.Ordinal)) != -1))
                    {
                        // Get the protocol
                        string strAddress = strUrl.Substring(0, index);
                        // For "https=proxy:8080", strAddress becomes "https" (the protocol name)
                        // and proto becomes "proxy:8080" (the target).
                        string proto = strUrl.Substring(index + 1, strUrl.Length - index - 1);

                        // Get address and port
                        if (proto.IndexOf(StringTable.GetString2(28207)) != -1)
                        {
                            // The target is parsed as a full URI, and Uri.Port supplies the
                            // scheme's default port when none is written.
                            uriAddress = new Uri(proto);
                            temp.strAddress = uriAddress.Host;
                            temp.strPort = uriAddress.Port.ToString();
                        }
                        else if (((index = proto.IndexOf(":", StringComparison.Ordinal)) != -1))
                        {
                            // Splits at the first colon, so "proxy:8080" gives address "proxy" and
                            // port "8080".
                            temp.strAddress = proto.Substring(0, index);
                            temp.strPort = proto.Substring(index + 1);
                        }
                        else
                            temp.strAddress = proto;

                        // Determine protocol
                        if (string.Compare(strAddress, "http", true) == 0)
                            temp.eProtocol = Protocol.Http;
                        else if (string.Compare(strAddress, "https", true) == 0)
                            temp.eProtocol = Protocol.Https;
                        else if (string.Compare(strAddress, "ftp", true) == 0)
                            temp.eProtocol = Protocol.Ftp;
                        else if (string.Compare(strAddress, "gopher", true) == 0)
                            temp.eProtocol = Protocol.Gopher;
                        else if (string.Compare(strAddress, "socks", true) == 0)
                            temp.eProtocol = Protocol.Socks;
                        else
                            temp.eProtocol = Protocol.All;
                    }
                    else
                    {
                        // A bare "proxy:3128" gives address "proxy" and port "3128"; without a
                        // colon the port stays empty and the whole text becomes the address.
                        if (((index = strUrl.IndexOf(":", StringComparison.Ordinal)) != -1))
                        {
                            strPort = strUrl.Substring(index + 1, strUrl.Length - (index + 1));
                            strUrl = strUrl.Substring(0, index);
                        }
                        temp.eProtocol = Protocol.All;
                        temp.strAddress = strUrl;
                        temp.strPort = strPort;
                    }
                    pData[i] = temp;
                }
            }
            catch (Exception ex)
            {
                // Failures, such as a malformed URI passed to the constructor above, are logged
                // here rather than thrown.
                TelroNex.WriteException(ex, 5, CLASSNAME + "::ParseValue");
            }
            return (pData);
        }
        #endregion
        #region Enums
        /// <summary>
        /// All marks an entry that is not tied to one protocol, and it also covers any protocol
        /// name not recognised above.
        /// </summary>
        public enum Protocol
        {
            Http,
            Https,
            Ftp,
            Gopher,
            Socks,
            All
        }
        #endregion
    }
}
