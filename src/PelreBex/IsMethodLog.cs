using System;
using Qlmsvc;

namespace PelreBex
{
    /// <summary>
    /// The log of one server-side method run into its result (Qlmsvc.IsResult), as the methods that
    /// fill an IsResult call it: the method's name is kept in the result, errors are written into the
    /// result (which marks it failed) and into the event log, messages are added to the result's message.
    /// </summary>
    public static class IsMethodLog
    {
        private const string MethodKey = "method";

        private static string MethodName(IsResult result)
        {
            return result?[MethodKey] as string ?? nameof(IsMethodLog);
        }

        /// <summary>Starts the log of a method: its name is kept in the result for the entries that follow.</summary>
        public static void SetupMethodLogging(IsResult result, string methodName)
        {
            if (result == null)
                return;
            result[MethodKey] = methodName;
            TelroNex.WriteInformation(methodName, 5, methodName);
        }

        /// <summary>Writes an error into the result (it is then failed) and the event log.</summary>
        public static void LogMethodError(IsResult result, string message, int errorCode)
        {
            result?.WriteError(message, errorCode);
            TelroNex.WriteError(message, errorCode, MethodName(result));
        }

        public static void LogMethodError(IsResult result, string message)
        {
            LogMethodError(result, message, 0);
        }

        /// <summary>
        /// An error with a detail of the caller's; the detail (the one caller passes an authorization code) is kept
        /// out of the result and the log.
        /// </summary>
        public static void LogMethodError(IsResult result, string message, string detail)
        {
            LogMethodError(result, message, 0);
        }

        /// <summary>Adds a line to the result's message.</summary>
        public static void AddResultsString(IsResult result, string text)
        {
            if (result == null || string.IsNullOrEmpty(text))
                return;
            result.Message = string.IsNullOrEmpty(result.Message) ? text : result.Message + Environment.NewLine + text;
        }

        /// <summary>Ends the log of the method.</summary>
        public static void ExitMethod(IsResult result)
        {
            TelroNex.WriteInformation(MethodName(result), 5, MethodName(result));
        }
    }

    /// <summary>Flag tests on the values the console keeps as int bit sets.</summary>
    public static class IsTypes
    {
        /// <summary>Whether every bit of flag is set in the authentication method value.</summary>
        public static bool AuthMethod_GetFlagSet(int authMethod, int flag)
        {
            return (authMethod & flag) == flag;
        }
    }
}
