using System;
using QlmSvcLib;

namespace QlmServerUtils
{
    /// <summary>
    /// Provides utilities for parsing, updating, and managing portal license keys (Cloud Portal Activation / Computer Keys)
    /// Handles package management, key combination, and synchronization between portal instances.
    /// </summary>
    public class QlmPortalUtils
    {

        /// <summary>
        /// Parses the input string and assigns the "Cloud Activation Key" and "Cloud Computer Key" to the outputs
        /// </summary>
        /// <param name="key">Portfolio package key containing Cloud Portal Activation and Computer Keys</param>
        /// <param name="portalActivationKey">Output Cloud Portal Activation Key</param>
        /// <param name="portalComputerKey">Output Cloud Computer Key</param>
        public static void GetPortalKeys(string key, out string portalActivationKey, out string portalComputerKey)
        {
            char[] delim = { '|' };

            portalComputerKey = string.Empty;
            portalActivationKey = string.Empty;

            // Input without a '|' is treated as a bare computer key, and the activation key stays
            // empty.
            if (!String.IsNullOrEmpty(key) && key.Contains("|"))
            {
                string[] keys = key.Split(delim);
                if (null != keys)
                {
                    // Only the first two pipe-separated parts are used; extra parts are ignored.
                    portalActivationKey = keys[0];
                    if (keys.Length > 1)
                    {
                        portalComputerKey = keys[1];
                    }
                }
            }
            else
            {
                portalComputerKey = key;
            }
        }

        /// <summary>
        /// Creates the single portfolio package to include both Cloud Portal Activation and 
        /// Cloud Computer Keys
        /// </summary>
        /// <param name="ak">Cloud Portal Activation Key</param>
        /// <param name="ck">Cloud Computer Key</param>
        /// <returns>Portfolio package key</returns>
        public static string PackagePortalKey(string ak, string ck)
        {
            // A null ak or ck is formatted as an empty string, giving for example "|ck".
            return string.Format("{0}|{1}", ak, ck);
        }
        /// <summary>
        /// Parses through a portfolio package key which contains lists of Cloud Portal Activation and corresponding Cloud
        /// Computer Keys and updates them if they were found in an earlier parsing.
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="ak"></param>
        /// <param name="ck"></param>
        /// <returns></returns>
        public static string UpdatePortalComputerKey(string keys, string ak, string ck)
        {
            string results = string.Empty;

            char[] semicolon = { ';' };
            char[] pipe = { '|' };
            // Throws if keys is null. A trailing ';' creates an empty entry, which adds a "|" to
            // the result.
            string[] portalLicenseKeys = keys.Split(semicolon);
            for (int i = 0; i < portalLicenseKeys.Length; i++)
            {
                string portalLicenseKey = portalLicenseKeys[i];
                string acKey = string.Empty;
                string comKey = string.Empty;

                if (portalLicenseKey.Contains("|"))
                {
                    string[] keyPair = portalLicenseKey.Split(pipe);
                    if (null != keyPair)
                    {
                        acKey = keyPair[0];
                        if (keyPair.Length > 1)
                        {
                            comKey = keyPair[1];
                        }
                    }

                    // The activation key comparison is case-insensitive. An entry without '|'
                    // loses its text and is written out as "|".
                    if (String.Compare(acKey, ak, true) == 0)
                    {
                        comKey = ck;
                    }
                }

                // The pairs are joined with no ';' between them, so the result cannot be split
                // back by portalKeyColl.
                results = string.Concat(results, PackagePortalKey(acKey, comKey));
            }
            return results;
        }
        /// <summary>
        /// Removes the portal keys pairs.
        /// 
        /// </summary>
        /// <param name="keys">keys of the form ak1|ck1;ak2|ck2;</param>
        /// <param name="ak">activation key e.g ak1</param>
        /// <returns>string value of the output keys</returns>
        public static string RemovePortalKey(string keys, string ak)
        {
            string results = string.Empty;
            // Removal is case-insensitive, but portalKeyColl keeps keys that differ only in case
            // as separate entries.
            foreach (System.Collections.Generic.KeyValuePair<string, string> entry in QlmPortalUtils.portalKeyColl(keys))
            {
                if (String.Compare(entry.Key, ak, true) != 0)
                {
                    // As in UpdatePortalComputerKey, the output pairs are joined without a
                    // separator.
                    results = string.Concat(results, PackagePortalKey(entry.Key, entry.Value));
                }
            }

            return results;
        }
        /// <summary>
        /// combines the keys so that no activation key is missing a computer key / 
        /// computer key gets associated with the correct computer element locally
        /// </summary>
        /// <param name="portalLicenseKeys">keys from local</param>
        /// <param name="registeredPortalLicenseKeys">keys from registry</param>
        /// <returns></returns>
        public static string MergePortalKeys(string portalLicenseKeys, string registeredPortalLicenseKeys)
        {
            string results = string.Empty;

            System.Collections.Generic.Dictionary<string, string> localKeysColl = portalKeyColl(portalLicenseKeys);
            System.Collections.Generic.Dictionary<string, string> registryKeysColl = portalKeyColl(registeredPortalLicenseKeys);

            foreach (System.Collections.Generic.KeyValuePair<string, string> entry in localKeysColl)
            {
                string ck = entry.Value;
                // The registry value only fills a missing local computer key; a local computer key
                // that is present always wins.
                if (String.IsNullOrEmpty(ck))
                {
                    if (registryKeysColl.ContainsKey(entry.Key) == true)
                    {
                        // The lookup is case-sensitive, unlike the comparisons in the update and
                        // remove methods.
                        ck = registryKeysColl[entry.Key];
                    }
                }

                results = string.Concat(results, PackagePortalKey(entry.Key, ck));
            }

            return results;
        }
        /// <summary>
        /// Combines the portal keys, and updates the local computer keys with their corresponding
        /// registry's entries.
        /// </summary>
        /// <param name="portalLicenseKeys">keys from local</param>
        /// <param name="registeredPortalLicenseKeys">keys from registry</param>
        /// <returns>string value of the combined keys</returns>
        public static string CombinePortalKeys(string portalLicenseKeys, string registeredPortalLicenseKeys)
        {
            string results = string.Empty;
            System.Collections.Generic.Dictionary<string, string> localKeysColl = portalKeyColl(portalLicenseKeys);
            System.Collections.Generic.Dictionary<string, string> registryKeysColl = portalKeyColl(registeredPortalLicenseKeys);

            foreach (System.Collections.Generic.KeyValuePair<string, string> l in localKeysColl)
            {
                // All local pairs come first, followed by registry pairs whose activation keys are
                // not in the local list.
                results = string.Concat(results, PackagePortalKey(l.Key, l.Value));
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> r in registryKeysColl)
            {
                if (!localKeysColl.ContainsKey(r.Key)) results = string.Concat(results, PackagePortalKey(r.Key, r.Value));
            }

            return results;
        }
        private static System.Collections.Generic.Dictionary<string, string> portalKeyColl(string portalLicenseKeys)
        {
            System.Collections.Generic.Dictionary<string, string> hash = new System.Collections.Generic.Dictionary<string, string>();

            // Both ';' and ',' separate pairs here, while UpdatePortalComputerKey splits on ';'
            // only.
            char[] semicolon = { ';', ',' };
            string[] keys = portalLicenseKeys.Split(semicolon);

            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];

                string activationKey = string.Empty;
                string computerKey = string.Empty;

                char[] pipe = { '|' };
                if (key.Contains("|"))
                {
                    string[] keyParts = key.Split(pipe);
                    if (null != keyParts)
                    {
                        activationKey = keyParts[0];

                        if (keyParts.Length > 1)
                        {
                            computerKey = keyParts[1];
                        }
                    }
                }
                else
                {
                    activationKey = key;
                }

                // Empty activation keys are dropped. For duplicates the first occurrence wins, so
                // a later "ak|ck" does not replace an earlier bare "ak".
                if (!String.IsNullOrEmpty(activationKey) && !hash.ContainsKey(activationKey))
                {
                    hash.Add(activationKey, computerKey);
                }
            }
            return hash;
        }
    }
}
