/*
 * Reads password rules from a database table into a settings object and copies them onto ASP.NET
 * Core Identity password options. GetPasswordPolicyFromDatabase opens a connection, runs one
 * parameterised query and passes each row's name and value to ApplyPolicySetting.
 * ApplyPolicySetting matches the name and parses the value with ParseBool or ParseInt. Each step
 * falls back to the value already held, so a fresh PasswordPolicySettings supplies the defaults
 * for anything missing or unreadable. ConfigurePasswordOptions is the last step: it takes the
 * filled settings and writes all six fields onto IdentityOptions.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Identity;

namespace QlmServerUtils
{
    /// <summary>
    /// Servizio per caricare e gestire le policy della password da PasswordPolicy table
    /// </summary>
    public partial class PasswordPolicyService
    {
        private const string DEFAULT_CATEGORY = "security";

        /// <summary>
        /// Carica password policy dal database
        /// </summary>
        /// <param name="connectionString">Stringa di connessione DB</param>
        /// <returns>PasswordPolicySettings con valori dal DB</returns>
        public static PasswordPolicySettings GetPasswordPolicyFromDatabase( string connectionString )
        {
            DbParameter par = null;

            // Created before any checks so that every exit path returns an object; when no rows
            // are read it holds the defaults, which are length 6, one unique character and all
            // four requirements true.
            PasswordPolicySettings settings = new PasswordPolicySettings();

            // A null or empty connection string skips the database entirely and yields those
            // defaults.
            if ( string.IsNullOrEmpty( connectionString ) )
                return settings;

            // Any exception below is caught and logged, and the method still returns settings.
            // Rows applied before the failure stay applied, so a policy can come back partly
            // loaded.
            try
            {
                // Pulisci il connection string
                connectionString = Regex.Replace( connectionString, StringTable.GetString2( 247213 ), "", RegexOptions.IgnoreCase );

                System.Diagnostics.Debug.WriteLine( StringTable.GetString2( 247191 ) );

                {
                DbConnection conn = ZallaTra.ZallaTraFactory.CreateConnection( connectionString );
                // The nested try/finally blocks dispose the reader, then the command, then the
                // connection, the same order as nested using statements.
                try {
                    conn.Open();

                    DbCommand cmd = conn.CreateCommand();
                    try {
                        cmd.CommandText = StringTable.GetString2( 247116 );

                        par = cmd.CreateParameter();
                        par.ParameterName = StringTable.GetString2( 245892 );
                        // The query is filtered by one fixed parameter value, so every call reads
                        // the same row set.
                        par.Value = StringTable.GetString2( 245899 );
                        cmd.Parameters.Add( par );

                        {
                        DbDataReader reader = cmd.ExecuteReader();
                        try {
                            // Rows are applied in the order the reader returns them; if a name
                            // appears twice, the later row overwrites the earlier value.
                            while ( reader.Read() )
                            {
                                // A database NULL comes back as DBNull, whose ToString gives an
                                // empty string, and the parsers treat an empty string as keeping
                                // the current value.
                                string propertyName = reader[ StringTable.GetString2( 245861 ) ]?.ToString() ?? string.Empty;
                                string propertyValue = reader[ StringTable.GetString2( 253296 ) ]?.ToString() ?? string.Empty;
                                string propertyType = reader[ StringTable.GetString2( 253264 ) ]?.ToString() ?? string.Empty;

                                ApplyPolicySetting( settings, propertyName, propertyValue, propertyType );
                            }
                        }
                        finally { if ( reader != null ) reader.Dispose(); } }
                    }
                    finally { if ( cmd != null ) cmd.Dispose(); }
                }
                finally { if ( conn != null ) conn.Dispose(); } }
            }
            catch ( Exception ex )
            {
                System.Diagnostics.Debug.WriteLine( string.Concat( StringTable.GetString2( 253252 ), ex.Message ) );
                System.Diagnostics.Debug.WriteLine( StringTable.GetString2( 252540 ) );
            }

            return settings;
        }

        /// <summary>
        /// Applica una singola impostazione di policy
        /// </summary>
        private static void ApplyPolicySetting( PasswordPolicySettings settings, string propertyName, string propertyValue, string propertyType )
        {
            try
            {
                // Names are trimmed and lowercased with the invariant culture, so names that
                // differ only in case or surrounding spaces compare alike; the comparisons below
                // are ordinal. A name that matches none of the six branches is ignored.
                string prop = ( propertyName ?? string.Empty ).Trim().ToLowerInvariant();

                // Each branch passes the current value as the fallback, so an unparsable value
                // leaves that field as it was: rows '8' and then 'abc' for the same integer
                // property leave 8.
                if ( string.Equals( prop, StringTable.GetString2( 252896 ) ) )
                    settings.RequireDigit = ParseBool( propertyValue, settings.RequireDigit );
                else if ( string.Equals( prop, StringTable.GetString2( 251736 ) ) )
                    settings.RequireLowercase = ParseBool( propertyValue, settings.RequireLowercase );
                else if ( string.Equals( prop, StringTable.GetString2( 251659 ) ) )
                    settings.RequireNonAlphanumeric = ParseBool( propertyValue, settings.RequireNonAlphanumeric );
                else if ( string.Equals( prop, StringTable.GetString2( 251074 ) ) )
                    settings.RequireUppercase = ParseBool( propertyValue, settings.RequireUppercase );
                else if ( string.Equals( prop, StringTable.GetString2( 251032 ) ) )
                    settings.RequiredLength = ParseInt( propertyValue, settings.RequiredLength );
                else if ( string.Equals( prop, StringTable.GetString2( 251014 ) ) )
                    settings.RequiredUniqueChars = ParseInt( propertyValue, settings.RequiredUniqueChars );
            }
            catch ( Exception ex )
            {
                // A failure here is logged with the property name and does not propagate to the
                // reader loop.
                System.Diagnostics.Debug.WriteLine( string.Concat( StringTable.GetString2( 250969 ), propertyName, StringTable.GetString2( 251146 ), ex.Message ) );
            }
        }

        /// <summary>
        /// Converte stringa in bool
        /// </summary>
        private static bool ParseBool( string value, bool defaultValue )
        {
            // A null or empty value keeps the fallback.
            if ( string.IsNullOrEmpty( value ) )
                return defaultValue;

            bool result;
            // bool.TryParse accepts 'true' and 'false' in any case and with surrounding white
            // space, so 'TRUE' gives true.
            if ( bool.TryParse( value, out result ) )
                return result;

            // The two extra forms are matched exactly and case-sensitively; any other text returns
            // the fallback.
            if ( string.Equals( value, StringTable.GetString2( 250515 ) ) )
                return true;

            if ( string.Equals( value, StringTable.GetString2( 250391 ) ) )
                return false;

            return defaultValue;
        }

        /// <summary>
        /// Converte stringa in int
        /// </summary>
        private static int ParseInt( string value, int defaultValue )
        {
            if ( string.IsNullOrEmpty( value ) )
                return defaultValue;

            int result;
            // int.TryParse uses the current culture and rejects fractions and overflow, so '12'
            // gives 12 while '12.5' or '99999999999' return the fallback. There is no range check,
            // so '-3' is stored as -3.
            if ( int.TryParse( value, out result ) )
                return result;

            return defaultValue;
        }

        /// <summary>
        /// Configura le opzioni di Identity Framework con i valori da policy
        /// </summary>
        public static void ConfigurePasswordOptions( IdentityOptions options, PasswordPolicySettings settings )
        {
            // Settings must be non-null. All six values are copied, overwriting whatever the
            // options held before.
            options.Password.RequireDigit = settings.RequireDigit;
            options.Password.RequireLowercase = settings.RequireLowercase;
            options.Password.RequireUppercase = settings.RequireUppercase;
            options.Password.RequireNonAlphanumeric = settings.RequireNonAlphanumeric;
            options.Password.RequiredLength = settings.RequiredLength;
            options.Password.RequiredUniqueChars = settings.RequiredUniqueChars;
        }
    }

    /// <summary>
    /// Modello per le impostazioni della password policy dal DB
    /// </summary>
    public class PasswordPolicySettings
    {
        public bool RequireDigit 
        { 
            get => requireDigit; 
            set => requireDigit = value; 
        }
        
        public bool RequireLowercase 
        { 
            get => requireLowercase; 
            set => requireLowercase = value; 
        }
        
        public bool RequireUppercase 
        { 
            get => requireUppercase; 
            set => requireUppercase = value; 
        }
        
        public bool RequireNonAlphanumeric 
        { 
            get => requireNonAlphanumeric; 
            set => requireNonAlphanumeric = value; 
        }
        
        public int RequiredLength 
        { 
            get => requiredLength; 
            set => requiredLength = value; 
        }
        
        public int RequiredUniqueChars 
        { 
            get => requiredUniqueChars; 
            set => requiredUniqueChars = value; 
        }

        public override string ToString()
        {
            // 131 is only the initial capacity; the builder grows if the text is longer.
            System.Text.StringBuilder builder = new System.Text.StringBuilder( 131 );
            builder.Append( StringTable.GetString2( 250820 ) );
            // Booleans append as 'True' or 'False', and integers are formatted in the current
            // culture.
            builder.Append( RequireDigit );
            builder.Append( StringTable.GetString2( 257109 ) );
            builder.Append( RequireLowercase );
            builder.Append( StringTable.GetString2( 257173 ) );
            builder.Append( StringTable.GetString2( 257123 ) );
            builder.Append( RequireUppercase );
            builder.Append( StringTable.GetString2( 257145 ) );
            builder.Append( RequireNonAlphanumeric );
            builder.Append( StringTable.GetString2( 257173 ) );
            builder.Append( StringTable.GetString2( 257905 ) );
            builder.Append( RequiredLength );
            builder.Append( StringTable.GetString2( 257234 ) );
            builder.Append( RequiredUniqueChars );
            return builder.ToString();
        }

        /// <summary>
        /// These initialisers are the defaults used whenever the database is unreachable or lacks a
        /// property.
        /// </summary>
        private bool requireDigit = true;
        private bool requireLowercase = true;
        private bool requireUppercase = true;
        private bool requireNonAlphanumeric = true;
        private int requiredLength = 6;
        private int requiredUniqueChars = 1;
    }
}
