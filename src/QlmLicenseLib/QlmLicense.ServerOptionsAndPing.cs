/*
 * Holds several parts of the license class: a check that a license type belongs to a license
 * model, configuration properties (most over backing fields, some over helper objects), static
 * helpers for hosted-server detection and key comparison, a lazily cached computer type, and an
 * async ping. In the ping, a state machine builds a PingContext, runs the blocking Ping on the
 * thread pool, and races it against a cancellable delay. Timeouts and errors become text in the
 * returned PingData instead of faulting the task. The properties read and write fields shared with
 * the other parts of this partial class, such as wsUtils and qlmHardware.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Determines whether a license type belongs to a license model.
        /// </summary>
        /// <param name="lt">License type to check</param>
        /// <param name="lm">License model to check against</param>
        /// <returns>True when the license type matches the license model</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public bool LicenseTypeMatchesLicenseModel(ELicenseType lt, ELicenseModel lm)
        {
            // Each known model accepts only its listed types. For example, (TrialCloudActivation,
            // trial) reaches the trial branch, is not listed there and returns false.
            switch (lm)
            {
                case ELicenseModel.trial_cloud:
                    switch (lt)
                    {
                        case ELicenseType.TrialCloudActivation:
                        case ELicenseType.TrialCloudComputerKey:
                            return true;
                        default:
                            return false;
                    }
                case ELicenseModel.trial_floating:
                    switch (lt)
                    {
                        case ELicenseType.TrialFloatingActivation:
                        case ELicenseType.TrialFloatingComputerKey:
                            return true;
                        default:
                            return false;
                    }
                // The plain trial model is the only branch that accepts three types, including the
                // bare Trial value.
                case ELicenseModel.trial:
                    switch (lt)
                    {
                        case ELicenseType.Trial:
                        case ELicenseType.TrialComputerKey:
                        case ELicenseType.TrialActivation:
                            return true;
                        default:
                            return false;
                    }
                case ELicenseModel.subscription_cloud:
                    switch (lt)
                    {
                        case ELicenseType.SubscriptionCloudActivation:
                        case ELicenseType.SubscriptionCloudComputerKey:
                            return true;
                        default:
                            return false;
                    }
                case ELicenseModel.subscription_floating:
                    switch (lt)
                    {
                        case ELicenseType.SubscriptionFloatingActivation:
                        case ELicenseType.SubscriptionFloatingComputerKey:
                            return true;
                        default:
                            return false;
                    }
                case ELicenseModel.subscription:
                    switch (lt)
                    {
                        case ELicenseType.SubscriptionActivation:
                        case ELicenseType.SubscriptionComputerKey:
                            return true;
                        default:
                            return false;
                    }
                case ELicenseModel.permanent_cloud:
                    switch (lt)
                    {
                        case ELicenseType.PermanentCloudActivation:
                        case ELicenseType.PermanentCloudComputerKey:
                            return true;
                        default:
                            return false;
                    }
                case ELicenseModel.permanent_floating:
                    switch (lt)
                    {
                        case ELicenseType.PermanentFloatingActivation:
                        case ELicenseType.PermanentFloatingComputerKey:
                            return true;
                        default:
                            return false;
                    }
                // The permanent model accepts the unprefixed ELicenseType.Activation, not a
                // Permanent-prefixed activation value.
                case ELicenseModel.permanent:
                    switch (lt)
                    {
                        case ELicenseType.Activation:
                        case ELicenseType.PermanentComputerKey:
                            return true;
                        default:
                            return false;
                    }
                // A model with no case of its own, whatever its value, matches every license type.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Simulates the absence of an internet connection.
        /// </summary>
        public bool SimulateNoConnectivity { get { return simulateNoConnectivity; } set { simulateNoConnectivity = value; } }

        /// <summary>
        /// Sets up options for how license bindings occur.
        /// </summary>
        public ELicenseBinding LicenseBinding
        {
            get
            {
                return licenseBinding;
            }
            set
            {
                licenseBinding = value;
            }
        }
        /// <summary>
        /// This can be used to set a path which is used to store license keys.
        /// </summary>
        public String StoreKeysCommonDataFolder
        {
            get
            {
                return storeKeysCommonDataFolder;
            }
            set
            {
                storeKeysCommonDataFolder = value;
            }
        }
        /// <summary>
        /// Filename used for storing product keys.
        /// </summary>
        public String StoreKeysCommonDataFilename
        {
            get
            {
                return storeKeysCommonDataFilename;
            }
            set
            {
                storeKeysCommonDataFilename = value;
            }
        }
        /// <summary>
        /// When set to true, encrypted keys are checked first when reading keys.
        /// </summary>
        internal bool ReadKeysTryDecryptFirst
        { get { return readKeysTryDecryptFirst; } set { readKeysTryDecryptFirst = value; } }

        /// <summary>
        /// Determines which protocol to use for communication with the License Server. 
        /// </summary>
        public int CommunicationProtocolType { get { return communicationProtocolType; } set { communicationProtocolType = value; if (wsUtils != null) { wsUtils.CommunicationProtocolType = value; wsUtils.ConfigureCommunicationProtocol(communicationProtocolType);} } }

        /// <summary>
        /// Key to use during evaluations.
        /// </summary>
        public string EvaluationLicenseKey { get { return evaluationLicenseKey; } set { evaluationLicenseKey = value; } }
        /// <summary>
        /// Exceptions applied when the unique system identifier is computed.
        /// </summary>
        public string UniqueSystemIdentifierExceptions { get { return qlmHardware.UniqueSystemIdentifierExceptions; } set { qlmHardware.UniqueSystemIdentifierExceptions = value; } }

        /// <summary>
        /// Path of the file used to store license properties.
        /// </summary>
        public string LicenseFilePath { get { return licenseFilePath; } set { licenseFilePath = value; } }

        /// <summary>
        /// Path of the file used to store product properties.
        /// </summary>
        public string ProductPropertiesFilePath { get { return productPropertiesFilePath; } set { productPropertiesFilePath = value; } }

        /// <summary>
        /// Static, so it uses no instance settings; each message is written as an Information entry
        /// under the given event id and module.
        /// </summary>
        public static void LogInfo(int eventID, String module, string message)
        {
            QlmLogging.QlmLogEvent.LogEvent(System.Diagnostics.EventLogEntryType.Information, eventID, module, message);
        }

        /// <summary>
        /// Read-only accessor for the static list of host fragments that IsBratelorHostedServer
        /// scans.
        /// </summary>
        public static String[] HostedServers
        {
            get
            {
                return hostedServers;
            }
        }

        /// <summary>
        /// Stored as a raw string; nothing here parses or checks its format.
        /// </summary>
        public string LicenseBindingPerFeature
        {
            get
            {
                return licenseBindingPerFeature;
            }
            set
            {
                licenseBindingPerFeature = value;
            }
        }

        /// <summary>
        /// Has no backing field and no null check, unlike CommunicationProtocolType, so wsUtils
        /// must already be assigned before this property is read or written.
        /// </summary>
        public bool EnableLicenseServerRedirectCaching
        {
            get
            {
                return wsUtils.EnableLicenseServerRedirectCaching;
            }
            set
            {
                wsUtils.EnableLicenseServerRedirectCaching = value;
            }
        }

        /// <summary>
        /// Stored as given, with no range check, so zero or negative values are kept unchanged.
        /// </summary>
        public int MaxServerSideValidationFrequency
        {
            get
            {
                return maxServerSideValidationFrequency;
            }
            set
            {
                maxServerSideValidationFrequency = value;
            }
        }

        /// <summary>
        /// Plain flag stored alongside MaxServerSideValidationFrequency; setting it here changes
        /// nothing else.
        /// </summary>
        public bool EnforceServerSideValidationFrequency
        {
            get
            {
                return enforceServerSideValidationFrequency;
            }
            set
            {
                enforceServerSideValidationFrequency = value;
            }
        }

        /// <summary>
        /// Determines whether the url points to one of the hosted servers.
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        public static bool IsBratelorHostedServer(string serverUrl)
        {
            // A null or empty URL returns false without building a Uri.
            if (string.IsNullOrEmpty(serverUrl) == false)
            {
                // Only the host is compared, so scheme, port and path play no part; new Uri throws
                // on a relative or malformed string, and that exception reaches the caller.
                String hostName = new Uri(serverUrl).Host;
                String[] serversList = HostedServers;
                int position = 0;

                while (position < serversList.Length)
                {
                    // This is a substring test, not an equality test, so an entry matches any host
                    // that contains it, including subdomains of a listed domain.
                    if (hostName.Contains(serversList[position]))
                    {
                        return true;
                    }
                    position += 1;
                }
            }
            return false;
        }
        /// <summary>
        /// Compares two license keys, ignoring dashes and case.
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public static bool AreLicenseKeysEqual(String key1, String key2)
        {
            // Null and empty are treated alike, so null compared with an empty string counts as
            // equal.
            if (string.IsNullOrEmpty(key1) && string.IsNullOrEmpty(key2))
            {
                return true;
            }
            // Reached only when exactly one key is null or empty.
            if (string.IsNullOrEmpty(key1) || string.IsNullOrEmpty(key2))
            {
                return false;
            }
            // Dashes carry no meaning for the comparison: "AB-12-cd" and "ab12CD" both become
            // "ab12cd" and compare equal.
            key1 = key1.Replace("-", "").ToLower();
            key2 = key2.Replace("-", "").ToLower();
            // The case-insensitive flag repeats the ToLower above, so the result depends only on
            // the characters left after dashes are removed.
            return string.Compare(key1, key2, true) == 0;
        }

        /// <summary>
        /// Used to detect if this system is a terminal server
        /// </summary>
        private EComputerType GetComputerType()
        {
            // EComputerType.None is the "not yet computed" marker, so the hardware probe runs once
            // per instance, and later calls return the cached value.
            if(myComputerType == EComputerType.None)
            {
                // A new QlmHardware is created here instead of using the qlmHardware field behind
                // UniqueSystemIdentifierExceptions.
                QlmHardware qlmHardware = new QlmHardware();
                // Only two outcomes are cached: TerminalServer when the probe reports a terminal
                // server, and PC otherwise.
                myComputerType = qlmHardware.RunningOnTerminalServer() ? EComputerType.TerminalServer : EComputerType.PC;
            }
            return myComputerType;
        }

        /// <summary>
        /// Carries the ping's inputs to the thread-pool work item and receives its outputs, so the
        /// state machine can read Result after the task ends.
        /// </summary>
        internal sealed class PingContext
        {
            internal void ExecutePing()
            {
                // Ping writes response and serverDate straight into Result's fields through its
                // out parameters, so nothing needs to be copied back.
                Sender.Ping(WebServiceUrl, out Result.response, out Result.serverDate);
            }

            public QlmLicense Sender;

            public string WebServiceUrl;

            public PingData Result;
        }

        /// <summary>
        /// Drives the async ping. state -2 means finished, 0 means suspended on the awaiter, and
        /// any other value means a first run that still needs setup.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct PingStateMachine : IAsyncStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                int currentState = state;
                PingData result;
                try
                {
                    if (currentState != 0)
                    {
                        // First-run setup: the result is filled in before the ping, so a timeout
                        // or failure still returns the URL, with an empty or error response and
                        // DateTime.MinValue.
                        context = new PingContext();
                        context.Sender = sender;
                        context.WebServiceUrl = webServiceUrl;
                        PingData pingData = new PingData();
                        pingData.webServiceUrl = context.WebServiceUrl;
                        pingData.response = string.Empty;
                        pingData.serverDate = DateTime.MinValue;
                        context.Result = pingData;
                        cancellationSource = new CancellationTokenSource();
                        // timeoutSeconds is used both to arm this cancellation and to build the
                        // timeout message.
                        cancellationSource.CancelAfter(timeoutSeconds);
                    }
                    try
                    {
                        ConfiguredTaskAwaitable.ConfiguredTaskAwaiter taskAwaiter;
                        if (currentState != 0)
                        {
                            // The ping is raced against a delay bound to the token, so a
                            // cancellation that fires before or during the ping surfaces as
                            // OperationCanceledException when GetResult runs. ConfigureAwait(false) lets the continuation run
                            // without returning to the caller's synchronization context, such as a
                            // WinForms UI thread.
                            ConfiguredTaskAwaitable configuredTaskAwaitable = Task.WhenAny(Task.Run(new Action(context.ExecutePing), cancellationSource.Token), Task.Delay(System.Threading.Timeout.Infinite, cancellationSource.Token)).Unwrap().ConfigureAwait(false);
                            taskAwaiter = configuredTaskAwaitable.GetAwaiter();
                            // If the race has not finished, the awaiter and state 0 are saved and
                            // a continuation is registered; the method returns, and the builder
                            // calls MoveNext again later, which takes the else branch below.
                            if (!taskAwaiter.IsCompleted)
                            {
                                currentState = 0;
                                state = 0;
                                awaiter = taskAwaiter;
                                builder.AwaitUnsafeOnCompleted<ConfiguredTaskAwaitable.ConfiguredTaskAwaiter, PingStateMachine>(ref taskAwaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            // Resumption path: the saved awaiter is restored and its field
                            // cleared, and state becomes -1 so the machine is no longer marked as
                            // suspended.
                            taskAwaiter = awaiter;
                            awaiter = default(ConfiguredTaskAwaitable.ConfiguredTaskAwaiter);
                            currentState = -1;
                            state = -1;
                        }
                        // Unwrap yields whichever task won, and GetResult rethrows its exception.
                        // The infinite delay can finish only by cancellation, so reaching this
                        // point normally means the ping completed.
                        taskAwaiter.GetResult();
                    }
                    catch (OperationCanceledException)
                    {
                        // Tells this machine's own timeout token apart from a cancellation that
                        // came from anywhere else.
                        if (cancellationSource.Token.IsCancellationRequested)
                        {
                            // The timeout message embeds the timeoutSeconds value between two
                            // table strings.
                            context.Result.response = $"{StringTable.GetString2(785631)}{timeoutSeconds}{StringTable.GetString2(785584)}";
                        }
                        else
                        {
                            context.Result.response = StringTable.GetString2(785578);
                        }
                        context.Result.serverDate = DateTime.MinValue;
                    }
                    catch (Exception fault)
                    {
                        // Any other failure of the ping is reported as a table prefix followed by
                        // the exception message, and the task still completes normally.
                        context.Result.response = string.Concat(StringTable.GetString2(785534), fault.Message);
                        context.Result.serverDate = DateTime.MinValue;
                    }
                    // After every handled outcome, success or one of the caught cases, the caller
                    // receives the same PingData object.
                    result = context.Result;
                }
                catch (Exception fault)
                {
                    // Reached only when something fails outside the inner handlers, such as during
                    // setup or inside a catch block; the returned task then faults instead of
                    // returning data.
                    state = -2;
                    context = null;
                    cancellationSource = null;
                    builder.SetException(fault);
                    return;
                }
                // Clearing context and cancellationSource releases their references once the
                // result is set; state -2 marks the machine as complete.
                state = -2;
                context = null;
                cancellationSource = null;
                builder.SetResult(result);
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                // Passes the boxed copy of the machine to the builder, so later continuations act
                // on that copy.
                builder.SetStateMachine(stateMachine);
            }

            public int state;

            /// <summary>
            /// Creates and completes the Task&lt;PingData&gt; seen by the caller.
            /// </summary>
            public AsyncTaskMethodBuilder<PingData> builder;

            public QlmLicense sender;

            public string webServiceUrl;

            public int timeoutSeconds;

            private PingContext context;

            private CancellationTokenSource cancellationSource;

            /// <summary>
            /// Keeps the pending awaiter across the suspension so the resumed MoveNext can call
            /// GetResult on it.
            /// </summary>
            private ConfiguredTaskAwaitable.ConfiguredTaskAwaiter awaiter;
        }

        /// <summary>
        /// Managed event signature that receives the offline-period details as an
        /// OfflinePeriodExceeded_EventArgs.
        /// </summary>
        public delegate void OfflinePeriodExceeded_EventHandler(object sender, OfflinePeriodExceeded_EventArgs e);

        /// <summary>
        /// StdCall layout lets unmanaged code invoke this callback, which receives its arguments by
        /// reference through the interface type.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void QlmOfflinePeriodExceededCallback(ref IOfflinePeriodExceeded_EventArgs e);

        /// <summary>
        /// Delegate that returns a native-sized integer and takes no arguments.
        /// </summary>
        internal delegate nint IntPtrGetter();
    }
}
