/*
 * Finds switches in an argument array by case-insensitive match, reporting positions through
 * nIndex. GetCommandLineValue reads the element after the first match, and the Int and Bool
 * readers parse it, keeping the caller's default when the switch is absent, has no following
 * element or fails to parse.
 */
using System;

namespace PelreBex{
    public class IsCommandLineParser
    {
        private IsCommandLineParser()
        { }

        //return the first instance of the given arg
        public static string GetCommandLineArgument(string[] args, string strArg, out int nIndex)
        {
            // -1 means no match.
            nIndex = -1;

            if( args != null && args.Length > 0 )
            {
                for(int i = 0; i < args.Length; i++ )
                {
                    //if matched return the arg if has value
                    if( String.Compare( args[i], strArg, true ) == 0 )
                    {
                        nIndex = i;
                        // Returns the array element itself, whose letter case may differ from
                        // strArg.
                        return args[i];
                    }
                }
            }

            return String.Empty;
        }

        //given a commandline argument, return is value
        public static string GetCommandLineValue(string[] args, string strArg, out int nIndex)
        {
            nIndex = -1;

            if( args != null && args.Length > 0 )
            {
                for(int i = 0; i < args.Length; i++ )
                {
                    //if matched return the arg if has value
                    if( string.Compare( args[i], strArg, true ) == 0 )
                    {
                        // nIndex points at the value, not the switch: {"-port","80"} gives 1 and
                        // "80", while a trailing switch gives args.Length and empty.
                        nIndex = i + 1;
                       return ( nIndex < args.Length? args[nIndex] : string.Empty );
                    }
                }
            }

            return String.Empty;
        }

        public static int GetIntCommandLineValue(
            string[] args, 
            string strArg,
            int defaultVal,
            out int nIndex
            )
        {
            string str;
            int i = defaultVal;

            // A missing switch, missing value or empty element all leave defaultVal.
            if ((str = GetCommandLineValue(args,strArg,out nIndex)) != string.Empty)
            {
                try
                {
                    i = int.Parse(str);
                }
                catch
                {}
            }

            return i;
        }

        public static bool GetBoolCommandLineValue(
            string[] args, 
            string strArg,
            bool defaultVal,
            out int nIndex
            )
        {
            string str;
            bool b = defaultVal;

            if ((str = GetCommandLineValue(args, strArg, out nIndex)) != string.Empty)
            {
                try
                {
                    // Only "true" or "false" parse, ignoring case; "1" or "yes" keep defaultVal.
                    b = bool.Parse(str);
                }
                catch
                {}
            }

            return b;
        }

        public static string GetCommandLineArgs(string[] args)
        {
            string strArgs = string.Empty;

            if( args.Length > 0 )
            {
                for( int i = 0; i < args.Length; i++)
                {
                    // Each element gets a leading space, so {"a","b"} yields " a b".
                    strArgs = string.Concat(strArgs ," ",args[i]);
                }
            }
            return strArgs;
        }
    }
}
