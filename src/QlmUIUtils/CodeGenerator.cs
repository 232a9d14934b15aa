/*
 * Builds licensing setup source code for a chosen target language by reading a template file and
 * swapping marker strings in it for generated text. GenerateCode is the entry point. It calls
 * GetTemplateData to map the target (and, for .NET, the UI target and the language) to a folder
 * and file under the root folder given to the constructor. It then reads that file and passes its
 * text to ReplaceTokenInCode. ReplaceTokenInCode builds up to three fragments from product, web
 * service profile, license and edition values, using format strings from StringTable, and puts
 * them in place of the markers. The nested enums and DotNetSettings carry the caller's choices
 * into both steps.
 */
using System;
using System.IO;
using QlmLicenseLib; 
using QlmServerUtils;

namespace QlmUIUtils
{
    /// <summary>
    /// Holds only the templates root folder, so one instance can produce code for any number of
    /// targets. Nothing is cached between calls, and each GenerateCode call reads its template from
    /// disk again.
    /// </summary>
    public class CodeGenerator
    {
        /// <summary>
        /// Base directory that every per-target template folder is combined onto. The constructor
        /// sets it once and it never changes afterwards. It is not checked here, so a null value
        /// makes Path.Combine throw ArgumentNullException on the first GetTemplateData call for a
        /// target that has a template.
        /// </summary>
        private string TemplatesRootFolder;

        /// <summary>
        /// Stores the root exactly as given and does not check that it exists. GetTemplateData
        /// later creates the per-target folder, along with any missing parent folders such as the
        /// root itself, when it is absent.
        /// </summary>
        public CodeGenerator(string templatesRootFolder)
        {
            TemplatesRootFolder = templatesRootFolder;
        }

        /// <summary>
        /// Returns the template text with its markers replaced, or an empty string when
        /// GetTemplateData has no template for the target, as for Other, Python or Java. filename
        /// is written only on success and then receives just the template's file name without its
        /// folder, such as csharp_template.txt. On failure the caller's value is left as it was.
        /// evalKey, license, the edition and validateLicenseOnServer pass straight through to
        /// ReplaceTokenInCode.
        /// </summary>
        public string GenerateCode(CodeGenTarget codeGenTarget, DotNetSettings dotNetSettings, QlmProduct product, WebServiceProfile wsp, QlmLicense license, string evalKey, bool validateLicenseOnServer, QlmEdition qlmEdition, ref string filename)
        {
            // returns the final code
            string templateFolder = string.Empty, templateFile = string.Empty;
            // Stays empty unless a template is found, and that empty string is what the caller
            // receives for targets without a template.
            string code = "";

            // get template file
            if (GetTemplateData(codeGenTarget, dotNetSettings, ref templateFolder, ref templateFile))
            {
                // The template is read whole into memory, and the reader is closed before
                // substitution starts. Encoding is detected from a byte order mark, with UTF-8
                // otherwise. Only the folder is created on demand, so a missing template file
                // makes the StreamReader constructor throw FileNotFoundException, which leaves
                // this method unhandled.
                using (StreamReader sw = new StreamReader(templateFile))
                    code = sw.ReadToEnd();

                // Path.GetFileName strips the folder part. For the C++ Builder and Qt 5 targets
                // the caller gets main.cpp, and for ManagedCplusplus, DelphiPascal, QtWindows6 and
                // the VB6/VBA targets plugin_template.txt.
                filename = Path.GetFileName(templateFile);

                // Substitution runs once over the whole template after the file name has been
                // captured. No second pass is made over the result.
                code = ReplaceTokenInCode(code, codeGenTarget, dotNetSettings, product, wsp, license, evalKey, validateLicenseOnServer, qlmEdition);
            }
            return code;
        }

        /// <summary>
        /// Chooses the marker strings for the target, builds three fragments, then replaces the
        /// markers in code. codeInsert carries the main block of settings. codeInsert2 is filled
        /// only by the two .NET language branches. codeInsert3 holds only the mobile public key
        /// line. Fragments are appended in a fixed sequence, so the generated statements come out
        /// in the same order as the calls below, and moving a call moves its output in the
        /// generated source.
        /// </summary>
        private string ReplaceTokenInCode(string code, CodeGenTarget codeGenTarget, DotNetSettings dotNetSettings, QlmProduct product, WebServiceProfile wsp, QlmLicense license, string evalKey, bool validateLicenseOnServer, QlmEdition qlmEdition)
        {
            // Default markers, used as literal search strings in the template text. C# .NET, VC
            // and ManagedCplusplus keep all three. Qt 5 and Qt 6 keep t1 and t3 and swap only t2.
            // VB.NET, the VB6/VBA group, Delphi and C++ Builder replace all three with StringTable
            // values.
            string t1 = "{51172b48-e0fd-4b32-9f60-5ec82b11e8dc}";
            string t2 = "{1c80d153-de69-44b5-b557-bb26419b7d80}";
            string t3 = "{c9cc7936-5bb8-47bd-9b82-1efe90e864c7}";

            // All three start empty. codeInsert also serves as the signal, checked after the
            // switch, that a branch produced anything at all.
            string codeInsert = string.Empty, codeInsert2 = string.Empty, codeInsert3 = string.Empty;

            // Edition flags are set below by testing single bits, and their names are used as the
            // code has them. With qlmEdition = Pro | Docs (value 5): 5 & Enterprise is 0, so
            // bActivationKey is false; 5 & Pro is 1, so bOfflineActivationKey is true; 5 & Docs is
            // 4, so bServerActivationKey is true.
            bool bActivationKey = false;
            bool bOfflineActivationKey = false;
            bool bServerActivationKey = false;
            // Express is 0, so it has no bits to test and all three flags stay false. Sdk (8) is
            // never tested here, so an edition of Sdk alone also leaves all three false, while Sdk
            // | Pro (9) still sets bOfflineActivationKey.
            if (qlmEdition != QlmEdition.Express)
            {
                bActivationKey = (qlmEdition & QlmEdition.Enterprise) == QlmEdition.Enterprise;
                bOfflineActivationKey = (qlmEdition & QlmEdition.Pro) == QlmEdition.Pro;
                bServerActivationKey = (qlmEdition & QlmEdition.Docs) == QlmEdition.Docs;
            }

            // Retry count that AutoActivationRetries is compared against in every branch. The
            // retries line is emitted only when the license value differs from 24, so 24 adds
            // nothing and 3 adds one line carrying 3.
            int defaultSetting = 24;
            // True only when the Enterprise bit is set and CheckLicenseOnline is on. For example,
            // Pro | Enterprise (3) with CheckLicenseOnline true gives true, while Pro alone or
            // Enterprise with CheckLicenseOnline false gives false.
            bool bDisplayRenewalNotices = bActivationKey && license.CheckLicenseOnline;
            string sEvalKey;
            // sEvalKey is the evaluation-setting text used by the C#, VC, ManagedCplusplus,
            // Delphi, C++ Builder and Qt branches. With none of the three edition bits set, it is
            // a two-character string of two double quotes. Otherwise it is validateLicenseOnServer
            // lowercased, giving true or false, since bool.ToString yields True or False. The
            // VB.NET and VB6/VBA branches pass validateLicenseOnServer itself instead.
            if (!bActivationKey && !bOfflineActivationKey && !bServerActivationKey)
                sEvalKey = "\"\"";
            else
                sEvalKey = validateLicenseOnServer.ToString().ToLower();

            // Each case fills the fragments for one target. Targets with no case here, such as the
            // Java, PHP, Python, mobile and cross-platform entries, leave every fragment empty.
            // Within a case the statements mirror the other cases, differing mainly in the
            // StringTable entry used, the indent, whether booleans are lowercased, and where enum
            // type names come from.
            switch (codeGenTarget)
            {
                case CodeGenTarget.DotNet:
                    // dotNetSettings is dereferenced only inside this case. Any other target may
                    // therefore pass any value for it, while the .NET target needs a real settings
                    // object.
                    if (dotNetSettings.dotNetLanguage == DotNetLanguage.CSharp)
                    {
                        // Each later fragment in this branch receives indent as its first
                        // argument, so each setting starts on a new line followed by the
                        // StringTable prefix. The product fragment just below gets no indent
                        // argument.
                        string indent = Environment.NewLine + StringTable.GetString2(511842);
                        // Product identity is passed as six arguments in the order ID, Name,
                        // MajorVersion, MinorVersion, EncryptionKey and GUID, which map to {0}
                        // through {5} of the format string. Plain assignment rather than += makes
                        // this the start of codeInsert. If the table entry referred to an index
                        // past {5}, string.Format would throw FormatException.
                        codeInsert = string.Format(StringTable.GetString2(505168), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        // Takes only the indent and carries no product or license value, so it is
                        // written for every C# product.
                        codeInsert += string.Format(StringTable.GetString2(511938), indent);
                        // The public key line is skipped when PublicKey is null or empty. The
                        // mobile key line that follows is always written, even when
                        // MobilePublicKey is empty.
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(509681), indent, product.PublicKey);
                        codeInsert += string.Format(StringTable.GetString2(508553), indent, product.MobilePublicKey);
                        // The same mobile key text is also kept alone in codeInsert3, so the
                        // template receives it a second time wherever the t3 marker appears.
                        codeInsert3 += string.Format(StringTable.GetString2(508553), indent, product.MobilePublicKey);

                        // web service parameters
                        if (wsp != null)
                        {
                            // Profile name and URL are written only when a WebServiceProfile was
                            // given. With null, the generated code gets neither line, and the
                            // following license lines move up accordingly.
                            codeInsert += string.Format(StringTable.GetString2(508516), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(508443), indent, wsp.ActiveUrl);
                        }

                        // license parameters
                        if (license != null)
                        {
                            // Enum settings pass two values: the runtime type name from
                            // GetType().Name and the value itself, which string.Format renders
                            // through the enum's ToString.
                            codeInsert += string.Format(StringTable.GetString2(508875), indent, license.StoreKeysLocation.GetType().Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(508827), indent, license.StoreKeysOptions.GetType().Name, license.StoreKeysOptions);
                            // A grace period of 0 emits nothing, so any nonzero value, including a
                            // negative one, produces the line.
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(508771), indent, license.DateTamperingGracePeriod);
                            // The algorithm line is written only when the value equals ENone. Any
                            // other algorithm adds nothing in this branch.
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(508686), indent, license.EncryptionAlgorithm.GetType().Name, license.EncryptionAlgorithm);
                            // Key strings are inserted as they are. No escaping or quoting happens
                            // in this method, so whatever the license holds reaches the generated
                            // source unchanged.
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(508105), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(508060), indent, license.PreviousEncryptionKeys);
                        }
                        // evalKey comes from the caller rather than from the license, and nothing
                        // is written for it when it is null or empty.
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(508010), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(508364), indent, license.TrialRequestUrl);
                        // Uses sEvalKey, so with no edition bits the generated value is a pair of
                        // double quotes, and with any of the three bits it is true or false.
                        codeInsert += string.Format(StringTable.GetString2(508268), indent, sEvalKey);
                        // DefaultLicenseType is formatted through its own ToString, with no
                        // lowercasing, unlike the booleans that follow.
                        codeInsert += string.Format(StringTable.GetString2(508174), indent, license.DefaultLicenseType);
                        // Boolean settings from here on are lowercased because bool.ToString
                        // yields True or False. Each of the ten lines up to EnableAutoActivation
                        // is always written, whatever its value.
                        codeInsert += string.Format(StringTable.GetString2(516071), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515687), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515722), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515284), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515634), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(516023), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515592), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515959), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(508214), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(515780), indent, license.EnableAutoActivation.ToString().ToLower());
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(515213), indent, license.AutoActivationRetries);
                        // The three offline lines are written together when either limit differs
                        // from -1. For example, MaxDaysOffline 30 with MaxDaysOfflineDuringTrial
                        // -1 still writes all three lines, including the -1.
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(515146), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(515528), indent, license.MaxDaysOfflineDuringTrial);
                            // Here the type name comes from typeof(EOfflinePeriodExceededAction)
                            // rather than from the value's GetType, and the value is turned into
                            // its name with ToString before formatting.
                            codeInsert += string.Format(StringTable.GetString2(515473), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        // A Timeout of -1 is skipped; 0 or any other value is written.
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(515416), indent, license.Timeout);
                        // A redirector URL brings a second line whose argument is the fixed string
                        // true. It is already lowercase, so no conversion is needed.
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(515341), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(514799), indent, "true");
                        }
                        // MaxInstancesPerSession is written unconditionally, including when it is
                        // 0.
                        codeInsert += string.Format(StringTable.GetString2(514730), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(514694), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(513687), indent, license.ProtectionKey);
                        // The binding pair depends on LicenseBindingPerFeature alone. When that
                        // string is empty, LicenseBinding is not written even if it holds a value.
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            codeInsert += string.Format(StringTable.GetString2(513614), indent, license.LicenseBinding.GetType().Name, license.LicenseBinding.ToString());
                            codeInsert += string.Format(StringTable.GetString2(513553), indent, license.LicenseBindingPerFeature);
                        }
                        // codeInsert2 is a fixed StringTable text with no arguments, set only in
                        // the two .NET branches. Every other target leaves it empty, so the t2
                        // marker is removed from its template.
                        codeInsert2 = StringTable.GetString2(514030);
                    }
                    else if (dotNetSettings.dotNetLanguage == DotNetLanguage.VbNet)
                    {
                        // VB.NET swaps all three markers for StringTable values. These are the
                        // same three entries the VB6/VBA case uses, so one marker set serves every
                        // VB-style template.
                        t2 = StringTable.GetString2(514003);
                        t1 = StringTable.GetString2(513877);
                        t3 = StringTable.GetString2(513818);

                        // Follows the C# layout line for line, but every fragment comes from a
                        // VB-specific StringTable entry.
                        string indent = Environment.NewLine + StringTable.GetString2(511842);
                        codeInsert = string.Format(StringTable.GetString2(513218), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        codeInsert += string.Format(StringTable.GetString2(513159), indent);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(513079), indent, product.PublicKey);
                        codeInsert += string.Format(StringTable.GetString2(513530), indent, product.MobilePublicKey);
                        codeInsert3 += string.Format(StringTable.GetString2(513530), indent, product.MobilePublicKey);

                        // web service parameters
                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(513503), indent, wsp.Name);
                            // This branch writes the profile URL here, where the C# branch uses
                            // wsp.ActiveUrl.
                            codeInsert += string.Format(StringTable.GetString2(513419), indent, wsp.Url);
                        }

                        // license parameters
                        if (license != null)
                        {
                            // Enum type names again come from GetType().Name, matching the C#
                            // branch, unlike the VC and Qt branches, which use typeof.
                            codeInsert += string.Format(StringTable.GetString2(512746), indent, license.StoreKeysLocation.GetType().Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(512685), indent, license.StoreKeysOptions.GetType().Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(512601), indent, license.DateTamperingGracePeriod);
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(512521), indent, license.EncryptionAlgorithm.GetType().Name, license.EncryptionAlgorithm);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(512952), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(512889), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(512824), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(512776), indent, license.TrialRequestUrl);
                        // Unlike the C# branch, validateLicenseOnServer is passed directly. The
                        // edition bits play no part here, and the value renders as True or False.
                        codeInsert += string.Format(StringTable.GetString2(512229), indent, validateLicenseOnServer);
                        codeInsert += string.Format(StringTable.GetString2(512092), indent, license.DefaultLicenseType);
                        // Booleans in this branch are not lowercased, so string.Format renders
                        // each one as True or False.
                        codeInsert += string.Format(StringTable.GetString2(512455), indent, bDisplayRenewalNotices);
                        codeInsert += string.Format(StringTable.GetString2(512335), indent, license.CheckIfLicenseIsRevoked);
                        codeInsert += string.Format(StringTable.GetString2(512256), indent, license.ValidateDllIntegrity);
                        codeInsert += string.Format(StringTable.GetString2(519779), indent, license.CheckIfComputerIsRegistered);
                        codeInsert += string.Format(StringTable.GetString2(519734), indent, license.EnableMultibyte);
                        codeInsert += string.Format(StringTable.GetString2(520181), indent, license.EvaluationPerUser);
                        codeInsert += string.Format(StringTable.GetString2(520096), indent, license.ExpiryDateRequired);
                        codeInsert += string.Format(StringTable.GetString2(517332), indent, license.SkipServerTimeCheck);
                        codeInsert += string.Format(StringTable.GetString2(517609), indent, license.EnableHeartbeat);
                        codeInsert += string.Format(StringTable.GetString2(517583), indent, license.EnableAutoActivation);
                        // Same retry rule as the other branches: a value of 24 writes nothing.
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(517531), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(517445), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(517388), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(516818), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(516746), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(516719), indent, license.RedirectorUrl);
                            // The argument here is the bool true rather than the string, so it
                            // renders as True.
                            codeInsert += string.Format(StringTable.GetString2(516679), indent, true);
                        }
                        codeInsert += string.Format(StringTable.GetString2(516633), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(517119), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(517022), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            // LicenseBinding is passed as the enum value rather than its ToString
                            // result. string.Format produces the same text either way.
                            codeInsert += string.Format(StringTable.GetString2(516972), indent, license.LicenseBinding.GetType().Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(516896), indent, license.LicenseBindingPerFeature);
                        }
                        codeInsert2 = StringTable.GetString2(516319);
                    }
                    break;

                // VC keeps the default markers and never sets codeInsert2, so the t2 marker is
                // deleted from its template. Its indent uses a different StringTable prefix from
                // the .NET branches.
                case CodeGenTarget.VC:
                    {
                        string indent = Environment.NewLine + StringTable.GetString2(516120);
                        // The product fragment again takes no indent argument, so its layout is
                        // fixed entirely by the table entry.
                        codeInsert = string.Format(StringTable.GetString2(491090), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        codeInsert += string.Format(StringTable.GetString2(560814), indent);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(560705), indent, product.PublicKey);

                        // web service parameters
                        if (wsp != null)
                        {
                            // Unlike the .NET branches, the profile lines come before the mobile
                            // key line here, and the profile's Url is written.
                            codeInsert += string.Format(StringTable.GetString2(560451), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(559781), indent, wsp.Url);
                        }
                        // The mobile key line follows the profile lines because codeInsert grows
                        // in statement order. With a null profile it directly follows the public
                        // key line.
                        codeInsert += string.Format(StringTable.GetString2(559387), indent, product.MobilePublicKey);
                        // codeInsert3 is built with its own indent from another StringTable
                        // prefix. The mobile key at t3 can therefore be laid out differently from
                        // the copy inside codeInsert.
                        codeInsert3 += string.Format(StringTable.GetString2(559387), Environment.NewLine + StringTable.GetString2(558785), product.MobilePublicKey);

                        // license parameters
                        if (license != null)
                        {
                            // Type names here come from typeof(EStoreKeysTo) and
                            // typeof(EStoreKeysOptions), not from the value's GetType().
                            codeInsert += string.Format(StringTable.GetString2(558782), indent, typeof(EStoreKeysTo).Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(559101), indent, typeof(EStoreKeysOptions).Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(568810), indent, license.DateTamperingGracePeriod.ToString());
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(568748), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(568654), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(568586), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(567964), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(567207), indent, license.TrialRequestUrl);
                        // sEvalKey is used here as in C#. The booleans below are lowercased, so
                        // this group of targets writes the same true/false spelling as C#.
                        codeInsert += string.Format(StringTable.GetString2(567075), indent, sEvalKey);
                        codeInsert += string.Format(StringTable.GetString2(565314), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(573404), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573171), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573000), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(572946), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573286), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565696), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565384), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573126), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(566451), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565575), indent, license.EnableAutoActivation.ToString().ToLower());
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(572634), indent, license.AutoActivationRetries);
                        // Either limit differing from -1 writes all three offline lines, as in the
                        // other branches.
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(572492), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(569528), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(569471), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(569852), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(577010), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(576223), indent, "true");
                        }
                        codeInsert += string.Format(StringTable.GetString2(576144), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(576087), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(576020), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            // The binding type name comes from typeof(ELicenseBinding), and the
                            // value renders through the enum's ToString.
                            codeInsert += string.Format(StringTable.GetString2(575883), indent, typeof(ELicenseBinding).Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(575793), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;

                // ManagedCplusplus keeps the default markers. Its indent is a bare newline with no
                // prefix, so every setting line starts at the left margin apart from what the
                // format string adds.
                case CodeGenTarget.ManagedCplusplus:
                    {
                        string indent = Environment.NewLine;
                        // Reuses the same StringTable entry as the C# product fragment, so both
                        // targets open codeInsert with identical product text.
                        codeInsert = string.Format(StringTable.GetString2(505168), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        codeInsert += string.Format(StringTable.GetString2(575147), indent);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(575069), indent, product.PublicKey);
                        codeInsert += string.Format(StringTable.GetString2(575010), indent, product.MobilePublicKey);
                        codeInsert3 += string.Format(StringTable.GetString2(575010), indent, product.MobilePublicKey);

                        // The profile lines sit after the mobile key line here, as in C#, rather
                        // than before it as in VC.
                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(575430), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(575363), indent, wsp.Url);
                        }

                        // Enum type names come from GetType().Name, while the ENone line below
                        // takes only the indent, as in VC.
                        if (license != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(574701), indent, license.StoreKeysLocation.GetType().Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(574770), indent, license.StoreKeysOptions.GetType().Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(574206), indent, license.DateTamperingGracePeriod.ToString());
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(574145), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(574083), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(573625), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(573557), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(580883), indent, license.TrialRequestUrl);
                        // The evaluation value uses sEvalKey, and the booleans are lowercased,
                        // matching C#.
                        codeInsert += string.Format(StringTable.GetString2(580313), indent, sEvalKey);
                        codeInsert += string.Format(StringTable.GetString2(580181), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(580542), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(580394), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(583998), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(583310), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(583251), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(583198), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(583563), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(583437), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(581919), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(589429), indent, license.EnableAutoActivation.ToString().ToLower());
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(588542), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(587264), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(587634), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(586919), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(586783), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(586424), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(527922), indent, "true");
                        }
                        codeInsert += string.Format(StringTable.GetString2(527252), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(526528), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(526489), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            // LicenseBinding is formatted as the enum value, together with its
                            // runtime type name.
                            codeInsert += string.Format(StringTable.GetString2(526453), indent, license.LicenseBinding.GetType().Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(526373), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;

                // Delphi swaps all three markers, using the same three StringTable entries as C++
                // Builder.
                case CodeGenTarget.DelphiPascal:
                    {
                        t2 = StringTable.GetString2(526826);
                        t1 = StringTable.GetString2(526788);
                        t3 = StringTable.GetString2(526748);

                        string indent = Environment.NewLine;
                        // The product fragment also receives the indent as a seventh argument,
                        // {6}, after GUID. Its table entry can therefore place a line break after
                        // the product values.
                        codeInsert = string.Format(StringTable.GetString2(526657), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID, indent);
                        codeInsert += string.Format(StringTable.GetString2(525441), indent);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(525346), indent, product.PublicKey);

                        // As in VC, the profile lines precede the mobile key line, and codeInsert3
                        // uses the same bare-newline indent as codeInsert.
                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(525313), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(525765), indent, wsp.Url);
                        }
                        codeInsert += string.Format(StringTable.GetString2(525582), indent, product.MobilePublicKey);
                        codeInsert3 += string.Format(StringTable.GetString2(525582), indent, product.MobilePublicKey);

                        if (license != null)
                        {
                            // Type names come from typeof rather than the value's type, and the
                            // ENone line below takes only the indent.
                            codeInsert += string.Format(StringTable.GetString2(524935), indent, typeof(EStoreKeysTo).Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(525290), indent, typeof(EStoreKeysOptions).Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(525236), indent, license.DateTamperingGracePeriod.ToString());
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(524511), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(532137), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(532078), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(532021), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(532443), indent, license.TrialRequestUrl);
                        // The evaluation value uses sEvalKey, and the booleans are lowercased,
                        // matching the other non-VB targets.
                        codeInsert += string.Format(StringTable.GetString2(532379), indent, sEvalKey);
                        codeInsert += string.Format(StringTable.GetString2(531681), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(531070), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(530953), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(531382), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(531276), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(529883), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(528560), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(528481), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(528416), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(528882), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(528714), indent, license.EnableAutoActivation.ToString().ToLower());
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(536474), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(535472), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(535028), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(534960), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(534837), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(534786), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(534183), indent, "true");
                        }
                        codeInsert += string.Format(StringTable.GetString2(534129), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(534056), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(534526), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            codeInsert += string.Format(StringTable.GetString2(534449), indent, typeof(ELicenseBinding).Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(534397), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;

                // C++ Builder uses Delphi's three markers. It reuses many VC format entries,
                // including the evaluation, boolean, retry, offline, timeout and redirector-flag
                // lines, but has its own entries for the product, engine library, keys, profile,
                // store settings, max instances and binding.
                case CodeGenTarget.CppBuilder:
                    {
                        t2 = StringTable.GetString2(526826);
                        t1 = StringTable.GetString2(526788);
                        t3 = StringTable.GetString2(526748);

                        string indent = Environment.NewLine + StringTable.GetString2(516120);
                        codeInsert = string.Format(StringTable.GetString2(534332), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        // Where other targets write an argument-free line second, this target
                        // writes the engine library type name and value taken from the license.
                        codeInsert += string.Format(StringTable.GetString2(540364), indent, typeof(ELicenseEngineLibrary).Name, license.LicenseEngineLibrary);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(540244), indent, product.PublicKey);

                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(540578), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(539827), indent, wsp.Url);
                        }
                        codeInsert += string.Format(StringTable.GetString2(539755), indent, product.MobilePublicKey);
                        // codeInsert3 is built with the same separate indent prefix that VC uses
                        // for its mobile key line.
                        codeInsert3 += string.Format(StringTable.GetString2(539755), Environment.NewLine + StringTable.GetString2(558785), product.MobilePublicKey);

                        if (license != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(539953), indent, typeof(EStoreKeysTo).Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(538831), indent, typeof(EStoreKeysOptions).Name, license.StoreKeysOptions);
                            // Shares the VC entry for the grace-period line, so both targets emit
                            // the same text for it.
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(568810), indent, license.DateTamperingGracePeriod.ToString());
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(538692), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(539068), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(538974), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(538355), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(538528), indent, license.TrialRequestUrl);
                        // Evaluation and boolean lines reuse the VC entries unchanged, so fixing
                        // one of those table entries affects both targets.
                        codeInsert += string.Format(StringTable.GetString2(567075), indent, sEvalKey);
                        codeInsert += string.Format(StringTable.GetString2(565314), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(573404), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573171), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573000), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(572946), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573286), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565696), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565384), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573126), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(566451), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565575), indent, license.EnableAutoActivation.ToString().ToLower());
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(572634), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(572492), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(569528), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(569471), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(569852), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(536624), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(576223), indent, "true");
                        }
                        codeInsert += string.Format(StringTable.GetString2(536930), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(544414), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(544289), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            codeInsert += string.Format(StringTable.GetString2(544626), indent, typeof(ELicenseBinding).Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(543923), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;

                case CodeGenTarget.QtWindows5:
                    {
                        t2 = StringTable.GetString2(526826);

                        string indent = Environment.NewLine + StringTable.GetString2(558785);
                        // Qt 5 replaces only t2, keeping the default t1 and t3. Its indent uses
                        // the prefix that VC uses for codeInsert3.
                        codeInsert = string.Format(StringTable.GetString2(543800), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        codeInsert += string.Format(StringTable.GetString2(544241), indent, typeof(ELicenseEngineLibrary).Name, license.LicenseEngineLibrary);
                        // With a public key present, two lines are written, first an argument-free
                        // one and then the key line. Both are skipped together when PublicKey is
                        // null or empty.
                        if (!string.IsNullOrEmpty(product.PublicKey))
                        {
                            codeInsert += string.Format(StringTable.GetString2(544142), indent);
                            codeInsert += string.Format(StringTable.GetString2(544031), indent, product.PublicKey);
                        }

                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(543421), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(542911), indent, wsp.Url);
                        }
                        codeInsert += string.Format(StringTable.GetString2(543155), indent, product.MobilePublicKey);
                        codeInsert3 += string.Format(StringTable.GetString2(543155), indent, product.MobilePublicKey);

                        if (license != null)
                        {
                            // Type names come from typeof, and the ENone line takes only the
                            // indent.
                            codeInsert += string.Format(StringTable.GetString2(543012), indent, typeof(EStoreKeysTo).Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(542446), indent, typeof(EStoreKeysOptions).Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(542359), indent, license.DateTamperingGracePeriod.ToString());
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(542310), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(545875), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(545817), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(552031), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(552428), indent, license.TrialRequestUrl);
                        // The evaluation value uses sEvalKey. From here to the binding pair, every
                        // entry is specific to Qt 5.
                        codeInsert += string.Format(StringTable.GetString2(552258), indent, sEvalKey);
                        codeInsert += string.Format(StringTable.GetString2(551608), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(551472), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(550047), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(549941), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(550272), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(549586), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(549527), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(549401), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(549846), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(549096), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(548973), indent, license.EnableAutoActivation.ToString().ToLower());
                        // A retry count of 24 writes nothing, as elsewhere.
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(629862), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(628238), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(628626), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(628570), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(627807), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(628124), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(627385), indent, "true");
                        }
                        codeInsert += string.Format(StringTable.GetString2(627301), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(627569), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(627088), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            codeInsert += string.Format(StringTable.GetString2(634605), indent, typeof(ELicenseBinding).Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(634459), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;

                case CodeGenTarget.QtWindows6:
                    {
                        // Qt 6 shares Qt 5's marker change, indent and product entry. Most later
                        // lines come from the VC entries, while its own entries cover the engine
                        // library, public key, profile, mobile key, store settings, evaluation
                        // key, offline action, max instances and binding.
                        t2 = StringTable.GetString2(526826);

                        string indent = Environment.NewLine + StringTable.GetString2(558785);
                        codeInsert = string.Format(StringTable.GetString2(543800), product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        codeInsert += string.Format(StringTable.GetString2(634764), indent, typeof(ELicenseEngineLibrary).Name, license.LicenseEngineLibrary);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                        {
                            codeInsert += string.Format(StringTable.GetString2(633942), indent);
                            codeInsert += string.Format(StringTable.GetString2(634263), indent, product.PublicKey);
                        }

                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(633574), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(633371), indent, wsp.Url);
                        }
                        codeInsert += string.Format(StringTable.GetString2(633734), indent, product.MobilePublicKey);
                        codeInsert3 += string.Format(StringTable.GetString2(633734), indent, product.MobilePublicKey);

                        if (license != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(633681), indent, typeof(EStoreKeysTo).Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(633608), indent, typeof(EStoreKeysOptions).Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(568810), indent, license.DateTamperingGracePeriod.ToString());
                            // The ENone line reuses the C++ Builder entry rather than one from VC
                            // or Qt 5.
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(538692), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(568654), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(568586), indent, license.PreviousEncryptionKeys);
                        }
                        if (!string.IsNullOrEmpty(evalKey))
                            codeInsert += string.Format(StringTable.GetString2(633297), indent, evalKey);
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(567207), indent, license.TrialRequestUrl);
                        // From the evaluation value through the offline limits, Qt 6 produces the
                        // same text as VC for the same license values.
                        codeInsert += string.Format(StringTable.GetString2(567075), indent, sEvalKey);
                        codeInsert += string.Format(StringTable.GetString2(565314), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(573404), indent, bDisplayRenewalNotices.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573171), indent, license.CheckIfLicenseIsRevoked.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573000), indent, license.ValidateDllIntegrity.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(572946), indent, license.CheckIfComputerIsRegistered.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573286), indent, license.EnableMultibyte.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565696), indent, license.EvaluationPerUser.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565384), indent, license.ExpiryDateRequired.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(573126), indent, license.SkipServerTimeCheck.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(566451), indent, license.EnableHeartbeat.ToString().ToLower());
                        codeInsert += string.Format(StringTable.GetString2(565575), indent, license.EnableAutoActivation.ToString().ToLower());
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(572634), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(572492), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(569528), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(631314), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(569852), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(577010), indent, license.RedirectorUrl);
                            codeInsert += string.Format(StringTable.GetString2(576223), indent, "true");
                        }
                        codeInsert += string.Format(StringTable.GetString2(638355), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(576087), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(576020), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            codeInsert += string.Format(StringTable.GetString2(637618), indent, typeof(ELicenseBinding).Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(637516), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;

                // Other builds nothing. GetTemplateData also has no case for it, so GenerateCode
                // returns an empty string before this method is ever called.
                case CodeGenTarget.Other:
                    break;

                // The three VB-style targets share one branch and the VB.NET markers. Their only
                // difference is the extra leading line for VB6.
                case CodeGenTarget.VB6:
                case CodeGenTarget.VBA_Excel:
                case CodeGenTarget.VBA_Access:
                    {
                        t2 = StringTable.GetString2(514003);
                        t1 = StringTable.GetString2(513877);
                        t3 = StringTable.GetString2(513818);

                        // For VB6 only, a fixed StringTable line and a newline are put first.
                        // codeInsert is still empty at this point, so Concat just starts it with
                        // that line. For VBA_Excel and VBA_Access, codeInsert begins with the
                        // product fragment.
                        if (codeGenTarget == CodeGenTarget.VB6)
                            codeInsert = string.Concat(codeInsert, StringTable.GetString2(516278), Environment.NewLine);

                        string indent = Environment.NewLine + StringTable.GetString2(516120);
                        // Uses += with indent as argument {0}, so the six product values shift to
                        // {1} through {6}.
                        codeInsert += string.Format(StringTable.GetString2(516223), indent, product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
                        codeInsert += string.Format(StringTable.GetString2(516102), indent);
                        if (!string.IsNullOrEmpty(product.PublicKey))
                            codeInsert += string.Format(StringTable.GetString2(461700), indent, product.PublicKey);
                        codeInsert += string.Format(StringTable.GetString2(461643), indent, product.MobilePublicKey);
                        // codeInsert3 repeats the mobile key line with the same indent, as in the
                        // .NET branches.
                        codeInsert3 += string.Format(StringTable.GetString2(461643), indent, product.MobilePublicKey);

                        if (wsp != null)
                        {
                            codeInsert += string.Format(StringTable.GetString2(466139), indent, wsp.Name);
                            codeInsert += string.Format(StringTable.GetString2(475126), indent, wsp.Url);
                        }

                        if (license != null)
                        {
                            // Enum type names come from GetType().Name, as in C# and VB.NET.
                            codeInsert += string.Format(StringTable.GetString2(473121), indent, license.StoreKeysLocation.GetType().Name, license.StoreKeysLocation);
                            codeInsert += string.Format(StringTable.GetString2(473586), indent, license.StoreKeysOptions.GetType().Name, license.StoreKeysOptions);
                            if (license.DateTamperingGracePeriod != 0)
                                codeInsert += string.Format(StringTable.GetString2(473532), indent, license.DateTamperingGracePeriod.ToString());
                            if (license.EncryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                                codeInsert += string.Format(StringTable.GetString2(479821), indent);
                            if (!string.IsNullOrEmpty(license.CommunicationEncryptionKey))
                                codeInsert += string.Format(StringTable.GetString2(480236), indent, license.CommunicationEncryptionKey);
                            if (!string.IsNullOrEmpty(license.PreviousEncryptionKeys))
                                codeInsert += string.Format(StringTable.GetString2(480172), indent, license.PreviousEncryptionKeys);
                        }
                        // This branch has no evalKey line, so whatever the caller passed for
                        // evalKey does not appear in VB6 or VBA output.
                        if (!string.IsNullOrEmpty(license.TrialRequestUrl))
                            codeInsert += string.Format(StringTable.GetString2(480092), indent, license.TrialRequestUrl);
                        // validateLicenseOnServer is passed raw, as in VB.NET. The booleans below
                        // also keep their True/False capitalisation.
                        codeInsert += string.Format(StringTable.GetString2(480023), indent, validateLicenseOnServer);
                        codeInsert += string.Format(StringTable.GetString2(479451), indent, license.DefaultLicenseType);
                        codeInsert += string.Format(StringTable.GetString2(479355), indent, bDisplayRenewalNotices);
                        codeInsert += string.Format(StringTable.GetString2(479301), indent, license.CheckIfLicenseIsRevoked);
                        codeInsert += string.Format(StringTable.GetString2(479238), indent, license.ValidateDllIntegrity);
                        codeInsert += string.Format(StringTable.GetString2(479653), indent, license.CheckIfComputerIsRegistered);
                        codeInsert += string.Format(StringTable.GetString2(479571), indent, license.EnableMultibyte);
                        codeInsert += string.Format(StringTable.GetString2(479496), indent, license.EvaluationPerUser);
                        codeInsert += string.Format(StringTable.GetString2(487423), indent, license.ExpiryDateRequired);
                        codeInsert += string.Format(StringTable.GetString2(487274), indent, license.SkipServerTimeCheck);
                        codeInsert += string.Format(StringTable.GetString2(487212), indent, license.EnableHeartbeat);
                        codeInsert += string.Format(StringTable.GetString2(486640), indent, license.EnableAutoActivation);
                        if (license.AutoActivationRetries != defaultSetting)
                            codeInsert += string.Format(StringTable.GetString2(486587), indent, license.AutoActivationRetries);
                        if (license.MaxDaysOffline != -1 || license.MaxDaysOfflineDuringTrial != -1)
                        {
                            codeInsert += string.Format(StringTable.GetString2(486161), indent, license.MaxDaysOffline);
                            codeInsert += string.Format(StringTable.GetString2(485567), indent, license.MaxDaysOfflineDuringTrial);
                            codeInsert += string.Format(StringTable.GetString2(485480), indent, typeof(EOfflinePeriodExceededAction).Name, license.OfflinePeriodExceededAction.ToString());
                        }
                        if (license.Timeout != -1)
                            codeInsert += string.Format(StringTable.GetString2(484810), indent, license.Timeout);
                        if (!string.IsNullOrEmpty(license.RedirectorUrl))
                        {
                            codeInsert += string.Format(StringTable.GetString2(484754), indent, license.RedirectorUrl);
                            // As in VB.NET, the bool true is passed here and renders as True.
                            codeInsert += string.Format(StringTable.GetString2(484669), indent, true);
                        }
                        codeInsert += string.Format(StringTable.GetString2(484072), indent, license.MaxInstancesPerSession);
                        if (!string.IsNullOrEmpty(license.UserPublicKey))
                            codeInsert += string.Format(StringTable.GetString2(484153), indent, license.UserPublicKey);
                        if (!string.IsNullOrEmpty(license.ProtectionKey))
                            codeInsert += string.Format(StringTable.GetString2(483583), indent, license.ProtectionKey);
                        if (!string.IsNullOrEmpty(license.LicenseBindingPerFeature))
                        {
                            codeInsert += string.Format(StringTable.GetString2(483426), indent, license.LicenseBinding.GetType().Name, license.LicenseBinding);
                            codeInsert += string.Format(StringTable.GetString2(483708), indent, license.LicenseBindingPerFeature);
                        }
                    }
                    break;
            }


            // Markers are replaced only when codeInsert received text. For DotNet with a language
            // other than CSharp or VbNet, or for a target with no case, the template comes back
            // with its markers intact. Order matters: text inserted at t1 is itself searched for
            // t2 and then t3, and string.Replace swaps every occurrence, not only the first.
            if(codeInsert.Length > 0)
            {
                code = code.Replace(t1, codeInsert);
                // An empty codeInsert2 deletes every t2 marker rather than leaving it in place.
                code = code.Replace(t2, codeInsert2);
                code = code.Replace(t3, codeInsert3);
            }

            return code;
        }

        /// <summary>
        /// Maps a target to a folder under TemplatesRootFolder and a file inside it. It returns
        /// true only for the ten targets that have a case. For any other target both ref values
        /// keep whatever the caller passed, and false is returned. Being public, it can also be
        /// called alone to locate or prepare a template folder.
        /// </summary>
        public bool GetTemplateData(CodeGenTarget codeGenTarget, DotNetSettings dotNetSettings, ref string templateFolder, ref string templateFile)
        {
            bool done = false;
            switch (codeGenTarget)
            {
                case CodeGenTarget.DotNet:
                    {
                        // Example: root C:\T with WindowsForms and CSharp gives the folder
                        // C:\T\DotNet\All\CSharp\ and the file
                        // C:\T\DotNet\All\CSharp\csharp_template.txt. Each piece ends in the
                        // platform separator, so Path.Combine joins the pieces without adding
                        // another one.
                        templateFolder = Path.Combine(TemplatesRootFolder, "DotNet" + Path.DirectorySeparatorChar);
                        if (dotNetSettings.dotNetTarget == DotNetTarget.WindowsForms)
                            templateFolder = Path.Combine(templateFolder, "All" + Path.DirectorySeparatorChar);
                        else
                        {
                            // DotNetTarget.All adds no subfolder, so its language folder sits
                            // directly under DotNet.
                            if (dotNetSettings.dotNetTarget == DotNetTarget.AspNet)
                                templateFolder = Path.Combine(templateFolder, "AspNet" + Path.DirectorySeparatorChar);
                        }

                        // Any language other than CSharp, which in practice means VbNet, goes to
                        // the VB folder.
                        if (dotNetSettings.dotNetLanguage == DotNetLanguage.CSharp)
                        {
                            templateFolder = Path.Combine(templateFolder, "CSharp" + Path.DirectorySeparatorChar);
                            templateFile = Path.Combine(templateFolder, "csharp_template.txt");
                        }
                        else
                        {
                            templateFolder = Path.Combine(templateFolder, "VB" + Path.DirectorySeparatorChar);
                            templateFile = Path.Combine(templateFolder, "visualbasic_template.txt");        // for VB.NET templates have a different naming convention
                        }
                        done = true;
                    }
                    break;
                    
                case CodeGenTarget.VB6:
                case CodeGenTarget.VBA_Excel:
                case CodeGenTarget.VBA_Access:
                    // VB6, VBA_Excel and VBA_Access share one folder and file. The three get the
                    // same template text and differ only in what ReplaceTokenInCode inserts.
                    templateFolder = Path.Combine(TemplatesRootFolder, "VB6" + Path.DirectorySeparatorChar);
                    templateFile = Path.Combine(templateFolder, "plugin_template.txt");
                    done = true;
                    break;                   
                case CodeGenTarget.VC:
                    {
                        // VC's folder and file names come from StringTable rather than from
                        // literals.
                        templateFolder = Path.Combine(TemplatesRootFolder, StringTable.GetString2(690582));
                        templateFile = Path.Combine(templateFolder, StringTable.GetString2(614084));
                        done = true;
                    }
                    break;
                    
                case CodeGenTarget.ManagedCplusplus:
                    {
                        // These folder literals end in a backslash rather than
                        // Path.DirectorySeparatorChar, so their trailing separator is a backslash
                        // on every platform.
                        templateFolder = Path.Combine(TemplatesRootFolder, @"VC++\");
                        templateFile = Path.Combine(templateFolder, "plugin_template.txt");
                        done = true;
                    }
                    break;

                case CodeGenTarget.DelphiPascal:
                    {
                        templateFolder = Path.Combine(TemplatesRootFolder, @"Pascal\");
                        templateFile = Path.Combine(templateFolder, "plugin_template.txt");
                        done = true;
                    }
                    break;
                case CodeGenTarget.CppBuilder:
                    {
                        templateFolder = Path.Combine(TemplatesRootFolder, @"C++Builder\");
                        // C++ Builder and Qt 5 read main.cpp, and GenerateCode hands that name
                        // back through filename.
                        templateFile = Path.Combine(templateFolder, "main.cpp");
                        done = true;
                    }
                    break;
                case CodeGenTarget.QtWindows5:
                    {
                        templateFolder = Path.Combine(TemplatesRootFolder, @"QT5\");
                        templateFile = Path.Combine(templateFolder, "main.cpp");
                        done = true;
                    }
                    break;
                case CodeGenTarget.QtWindows6:
                    {
                        templateFolder = Path.Combine(TemplatesRootFolder, @"QT6\");
                        templateFile = Path.Combine(templateFolder, "plugin_template.txt");
                        done = true;
                    }
                    break;
            }
            // Only the folder is created, together with any missing parents; the file is not. A
            // true result therefore means the target is known, not that the template exists, and
            // an absent file surfaces later when GenerateCode opens it.
            if (done)
            {
                if (!Directory.Exists(templateFolder))
                    Directory.CreateDirectory(templateFolder);
            }
            return done;
        }

        /// <summary>
        /// Each value apart from Express (0) is a single bit, so editions combine with |; for
        /// example, Pro | Enterprise is 3. ReplaceTokenInCode tests Pro, Enterprise and Docs with
        /// &amp; and never tests Sdk.
        /// </summary>
        public enum QlmEdition
        {
            Express = 0x00,
            Pro = 0x01,
            Enterprise = 0x02,
            Docs = 0x04,
            Sdk = 0x08
        };

        /// <summary>
        /// Description attributes hold display text for each target. Members take implicit values
        /// from 0 upward in declaration order, so inserting one in the middle renumbers every
        /// member after it. Only ten of these have templates in GetTemplateData, and
        /// ReplaceTokenInCode has cases for those ten plus Other.
        /// </summary>
        public enum CodeGenTarget
        {
            [System.ComponentModel.Description(".NET")]
            DotNet,
            [System.ComponentModel.Description("VB6")]
            VB6,
            [System.ComponentModel.Description("VC++")]
            VC,
            [System.ComponentModel.Description("Managed C++")]
            ManagedCplusplus,
            [System.ComponentModel.Description("Other")]
            Other,
            [System.ComponentModel.Description("Delphi/Pascal")]
            DelphiPascal,
            [System.ComponentModel.Description("C++ Builder")]
            CppBuilder,
            [System.ComponentModel.Description("Qt 5.x C++ Windows")]
            QtWindows5,
            [System.ComponentModel.Description("Qt 6.x C++ Windows")]
            QtWindows6,
            [System.ComponentModel.Description("Android/Java")]
            Android_Java,
            [System.ComponentModel.Description("iOS/ObjectiveC")]
            iOS_ObjectiveC,
            [System.ComponentModel.Description("Java")]
            Java,
            [System.ComponentModel.Description("Javascript")]
            Javascript,
            [System.ComponentModel.Description("OSX/ObjectiveC")]
            OSX_ObjectiveC,
            [System.ComponentModel.Description("OSX/Swift")]
            OSX_Swift,
            [System.ComponentModel.Description("PHP")]
            Php,
            [System.ComponentModel.Description("Qt C++ Cross Platform")]
            Qt_CrossPlatform,
            [System.ComponentModel.Description("JUCE C++")]
            Juce,
            [System.ComponentModel.Description("Linux C++")]
            Linux_Cpp,
            [System.ComponentModel.Description("Python")]
            Python,
            [System.ComponentModel.Description("VBA Excel")]
            VBA_Excel,
            [System.ComponentModel.Description("VBA Access")]
            VBA_Access
        };

        /// <summary>
        /// Plain holder for the .NET options read by GetTemplateData and ReplaceTokenInCode. Enum
        /// fields that are left unset default to their first members, WindowsForms and CSharp.
        /// </summary>
        public class DotNetSettings
        {
            public string dotNetVersion = "2.0";
            public DotNetTarget dotNetTarget;
            public DotNetLanguage dotNetLanguage;
        }

        /// <summary>
        /// GetTemplateData maps WindowsForms to the All template folder, AspNet to the AspNet
        /// folder, and All to no extra folder.
        /// </summary>
        public enum DotNetTarget
        {
            WindowsForms,
            AspNet,
            All
        };
        /// <summary>
        /// CSharp selects csharp_template.txt and the C# fragments; VbNet selects the VB folder and
        /// the VB.NET fragments.
        /// </summary>
        public enum DotNetLanguage
        {
            CSharp,
            VbNet
        };

    }
}
