/*
 * Holds the settings and run-time state of a multi-page licence wizard as a Windows Forms user
 * control: product identity, server addresses, key storage, proxy, trial, offline limits, page
 * visibility, captions, images and child controls. Nearly every default is set by a field
 * initializer, many by StringTable lookups by numeric id, so all of it is in place before the
 * constructor body runs. Three public mouse events each keep their own private delegate field and
 * update it with a lock-free compare-and-retry loop. The type is marked for XmlSerializer with the
 * root element licensewizard. It also declares a Windows networking call that turns a path on a
 * redirected drive into its universal form.
 */
using Microsoft.Win32;
using QlmLicenseLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace QlmControls.v10;
  [DisplayName("QlmWizardControl for .NET")]
  [XmlRoot("licensewizard", Namespace="http://vendor.example/schema/2", IsNullable=false)]
  [XmlType(Namespace="http://vendor.example/schema/2")]
  [ToolboxItem(true)]
  [Description("Quick License Manager Wizard Control for .NET")]
  [ToolboxBitmap(typeof(QlmWizardControl), "QlmControls.QlmActivationControl.bmp")]
  public partial class QlmWizardControl : UserControl, ISupportInitialize
  {
    /// <summary>
    /// An instance field rather than a constant like the page and size values below, so it can be
    /// changed on each instance at run time.
    /// </summary>
    private int DefaultMaxTrialDays = 25;
    /// <summary>
    /// Backing delegate for ChildMouseDown. It is null while no handler is subscribed, and each add
    /// or remove replaces it with a new delegate instead of changing it in place.
    /// </summary>
    private MouseEventHandler ChildMouseDownHandler;
    private MouseEventHandler ChildMouseMoveHandler;
    const string CLASS_NAME = "QlmWizardControl";
    private const int FirstPageIndex = 1;
    private const int SecondPageIndex = 2;
    private const int ControlMaxWidth = 234;
    private const int ControlMaxHeight = 2250;
    private const int NoPageIndex = 0;
    private bool isInitializing;
    internal bool isLoaded;
    protected bool proxyEnabled;
    protected bool useProxyHost;
    private bool IsInitialized;

    /// <summary>
    /// The custom accessors keep the subscriber list consistent when several threads subscribe or
    /// unsubscribe at once, without taking a lock.
    /// </summary>
    public event MouseEventHandler ChildMouseDown
    {
      add
      {
        // Take a snapshot of the current list. Delegates are immutable, so combining builds a new
        // instance and leaves the snapshot as it was.
        MouseEventHandler mouseEventHandler = this.ChildMouseDownHandler;
        while (true)
        {
          MouseEventHandler mouseEventHandler2 = mouseEventHandler;
          // If the snapshot is null, Delegate.Combine returns the new handler itself. Adding the
          // same handler twice puts it in the list twice, and it then runs twice each time the
          // event is raised.
          MouseEventHandler mouseEventHandler3 = (MouseEventHandler)Delegate.Combine(mouseEventHandler2, value);
          // CompareExchange stores the combined list only if the field still holds the snapshot,
          // and it returns what the field held. Example: thread A reads H1, then thread B stores
          // H1+H2 first. A's exchange fails and returns H1+H2, and A retries on that value, so
          // neither subscription is lost.
          mouseEventHandler = Interlocked.CompareExchange(ref this.ChildMouseDownHandler, mouseEventHandler3, mouseEventHandler2);
          // Equal references mean the exchange took effect, so the loop ends. Otherwise the value
          // just returned becomes the snapshot for the next pass.
          if (mouseEventHandler == mouseEventHandler2)
            break;
        }
      }
      remove
      {
        MouseEventHandler mouseEventHandler = this.ChildMouseDownHandler;
        while (true)
        {
          MouseEventHandler mouseEventHandler2 = mouseEventHandler;
          // Delegate.Remove takes out the last occurrence of the handler. If the handler is
          // absent, the list comes back unchanged. Removing the only handler gives null.
          MouseEventHandler mouseEventHandler3 = (MouseEventHandler)Delegate.Remove(mouseEventHandler2, value);
          // The same compare-and-retry step as in add, so an add or remove on another thread
          // between the read and the write is never overwritten.
          mouseEventHandler = Interlocked.CompareExchange(ref this.ChildMouseDownHandler, mouseEventHandler3, mouseEventHandler2);
          if (mouseEventHandler == mouseEventHandler2)
            break;
        }
      }
    }

    /// <summary>
    /// Uses the same lock-free pattern as ChildMouseDown but its own backing field, so the three
    /// events never share a subscriber list.
    /// </summary>
    public event MouseEventHandler ChildMouseMove
    {
      add
      {
        MouseEventHandler mouseEventHandler = this.ChildMouseMoveHandler;
        while (true)
        {
          MouseEventHandler mouseEventHandler2 = mouseEventHandler;
          MouseEventHandler mouseEventHandler3 = (MouseEventHandler)Delegate.Combine(mouseEventHandler2, value);
          // The loop exits only once the field held exactly the snapshot that this pass combined
          // from.
          mouseEventHandler = Interlocked.CompareExchange(ref this.ChildMouseMoveHandler, mouseEventHandler3, mouseEventHandler2);
          if (mouseEventHandler == mouseEventHandler2)
            break;
        }
      }
      remove
      {
        MouseEventHandler mouseEventHandler = this.ChildMouseMoveHandler;
        while (true)
        {
          MouseEventHandler mouseEventHandler2 = mouseEventHandler;
          // Removing a handler that was never added leaves the list as it is. The exchange still
          // succeeds, so the loop ends after one pass.
          MouseEventHandler mouseEventHandler3 = (MouseEventHandler)Delegate.Remove(mouseEventHandler2, value);
          mouseEventHandler = Interlocked.CompareExchange(ref this.ChildMouseMoveHandler, mouseEventHandler3, mouseEventHandler2);
          if (mouseEventHandler == mouseEventHandler2)
            break;
        }
      }
    }

    /// <summary>
    /// Backing delegate for ChildMouseUp. It sits next to its event rather than with the other two
    /// handler fields, and where it is declared has no effect on behaviour.
    /// </summary>
    private MouseEventHandler ChildMouseUpHandler;

    /// <summary>
    /// This is the third copy of the accessor pair, so any change to the retry logic has to be made
    /// in all three events.
    /// </summary>
    public event MouseEventHandler ChildMouseUp
    {
      add
      {
        MouseEventHandler mouseEventHandler = this.ChildMouseUpHandler;
        while (true)
        {
          MouseEventHandler mouseEventHandler2 = mouseEventHandler;
          MouseEventHandler mouseEventHandler3 = (MouseEventHandler)Delegate.Combine(mouseEventHandler2, value);
          mouseEventHandler = Interlocked.CompareExchange(ref this.ChildMouseUpHandler, mouseEventHandler3, mouseEventHandler2);
          if (mouseEventHandler == mouseEventHandler2)
            break;
        }
      }
      remove
      {
        MouseEventHandler mouseEventHandler = this.ChildMouseUpHandler;
        while (true)
        {
          MouseEventHandler mouseEventHandler2 = mouseEventHandler;
          // Swapping the field leaves any delegate instance that other code has already read
          // unchanged, so code already holding the old list still runs every handler in it.
          MouseEventHandler mouseEventHandler3 = (MouseEventHandler)Delegate.Remove(mouseEventHandler2, value);
          mouseEventHandler = Interlocked.CompareExchange(ref this.ChildMouseUpHandler, mouseEventHandler3, mouseEventHandler2);
          if (mouseEventHandler == mouseEventHandler2)
            break;
        }
      }
    }
    
    protected string proxyUser = string.Empty;
    protected string proxyDomain = string.Empty;
    protected string proxyHost = string.Empty;
    /// <summary>
    /// SecureString keeps its characters encrypted in memory and implements IDisposable. This field
    /// owns the instance created here.
    /// </summary>
    protected SecureString proxyPwd = new SecureString();
    protected int proxyPort = 80;
    protected string qlmUserData = string.Empty;
    protected string activationKey = string.Empty;
    protected string computerKey = string.Empty;
    protected string customerEmail = string.Empty;
    protected int productID = 1;
    protected int majorVersion = 1;
    /// <summary>
    /// These defaults come from StringTable lookups by numeric id rather than literals, so changing
    /// a default means changing the table entry for that id.
    /// </summary>
    protected string productName = StringTable.GetString2(173663);
    protected string webServiceUrl = StringTable.GetString2(173646);
    protected string customerSiteUrl = StringTable.GetString2(174055);
    protected string redirectorUrl = "";
    protected string storeKeysCommonDataFolder = string.Empty;
    protected string storeKeysCommonDataFilename = string.Empty;
    /// <summary>
    /// Left at the int default of 0, so with majorVersion at 1 the default version pair is 1.0.
    /// </summary>
    protected int minorVersion;
    protected string uniqueSystemIdentifierExceptions;
    int remainingDays;
    protected ELicenseBinding licenseType;
    protected int communicationProtocolType;
    protected string previousPublicKeys;
    protected string previousRsaPublicKeys;
    protected string exeWrapperFilenameExtension = StringTable.GetString2(173933);
    internal string settingsFolder = string.Empty;
    internal string settingsFilename = string.Empty;
    protected string floatingLicenseFilename = StringTable.GetString2(173922);
    protected Image checkForUpdatesDownloadImage;
    protected Image checkForUpdatesInstallImage;
    protected bool favorMachineLevelLicenseKey;
    protected bool simulateNoConnectivity;
    protected Color borderColorButton = Color.Transparent;
    protected Color formBackColor = System.Drawing.Color.Gainsboro;
    protected string applicationVersion = "";
    protected string licenseBindingPerFeature = "";
    protected string qlmVersion = StringTable.GetString2(173883);
    protected string publicKey = StringTable.GetString2(173837);
    protected string rsaPublicKey = StringTable.GetString2(173245);
    protected bool validateLicenseOnServer;
    protected bool validateCertificate = true;
    protected bool checkForUpdatesVerifyTrust = true;
    protected string checkForUpdatesPinnedPublisher = string.Empty;
    protected bool limitTerminalServerInstances;
    protected bool encryptLicenseKeysInStore = true;
    protected bool unicodeEncryptionEncoding = true;
    protected bool formatLicenseKey = true;
    protected int formatLicenseKeyGroupSize = 5;
    protected int formatLicenseKeyMaxGroupSize = 5;
    protected int formCurvature = 12;
    protected bool enableAnalytics = true;
    protected bool downloadLicenseFile;
    protected bool downloadProductProperties;
    protected EStoreKeysTo storeKeysTo = EStoreKeysTo.EFileCommonData;
    protected EStoreKeysOptions storeKeysOption = EStoreKeysOptions.EStoreKeysPerUser;
    /// <summary>
    /// Starts at DateTime.MinValue, the earliest DateTime value, which no real clock reading
    /// equals.
    /// </summary>
    protected DateTime simulatedDate = DateTime.MinValue;
    protected bool evaluationPerUser = true;
    protected string evaluationLicenseKey = string.Empty;
    protected bool maxDaysOfflineTimerEnabled;
    private bool trialKeyCreated;
    protected string overrideKeyStoreRegistry = string.Empty;
    protected bool generateTrialKeyAfterUserRegistration;
    protected bool emailTrialKeyAfterUserRegistration;
    protected bool allowMultipleTrialKeyRequests;
    protected bool useTryButtonToCreateTrialKey;
    protected bool showCustomerEmailInsteadOfActivationKey;
    protected bool enableMultiByte = true;
    protected int maxServerSideValidationFrequency = 720;
    protected string licenseFilePath = string.Empty;
    protected string productPropertiesPath = string.Empty;
    protected string cloudFloatingLicenseFeature = string.Empty;
    protected string onPremiseFloatingLicenseFeature = string.Empty;
    protected bool captureComputerName = true;
    protected bool enableSoapExtension = true;
    protected bool enableClientLanguageDetection = true;
    protected string buyNowCaption = StringTable.GetString2(173502);
    protected string buyNowInAppCloseCaption = StringTable.GetString2(173336);
    protected string tryButtonCaption = StringTable.GetString2(172597);
    protected string scanQRCodeCaption = CaptionResources.GetCaption();
    protected string buyNowUrl = StringTable.GetString2(172570);
    protected string howToGetComputerKeyUrl = StringTable.GetString2(173044);
    protected string howToGetComputerKeyCaption = StringTable.GetString2(172953);
    /// <summary>
    /// Both offline day limits start at -1, below any count of days, which start at zero.
    /// </summary>
    protected int maxDaysOffline = -1;
    protected int maxDaysOfflineDuringTrial = -1;
    protected EOfflinePeriodExceededAction offlinePeriodExceededAction = EOfflinePeriodExceededAction.DoNothing;
    protected bool expiryDateRoundHoursUp = true;
    protected bool deleteActivationKeyWhenDeactivating = true;
    protected bool userRegistrationFullNameRequired;
    protected bool userRegistrationEmailRequired;
    protected bool userRegistrationCompanyRequired;
    protected bool userRegistrationPhoneRequired;
    protected bool userRegistrationCountryRequired;
    protected string trialKeyFeatures;
    protected string trialKeyArgs;
    protected string trialKeyUserGroup;
    protected string trialKeyUserData;
    protected int trialKeyDuration = 30;
    protected string trialKeyEmailTemplate = StringTable.GetString2(172934);
    protected string eulaUrl = StringTable.GetString2(172908);
    protected string eula = "";
    protected string eulaCaption = StringTable.GetString2(172286);
    protected string privacyPolicy = "";
    protected string privacyPolicyCaption = StringTable.GetString2(172275);

    protected string bundleFile = string.Empty;
    protected string floatingLicenseDbPath = string.Empty;
    private EPrivacyConsentStatus privacyConsentStatus;
    protected FloatingDbFormat floatingDbFormat = FloatingDbFormat.Xml;

    public QlmLicense license;
    protected QlmWizardControl.EUserRegistrationPageVisibility userRegistrationPageVisibility;
    protected bool showWizardVersion = true;
    protected EShowButton showTryButton = EShowButton.Trial;
    protected EShowButton showBuyNowButton = EShowButton.Trial;
    protected bool buyNowInApp;
    protected bool showMinimizeButton = true;
    protected bool showDeactivate = true;
    protected bool showProxyButton = true;
    protected bool showFloatingLicencePage;
    protected bool showCheckForUpdates = true;
    protected bool showOfflineActivationKey = true;
    protected bool showUserRegistrationPage;
    protected bool showPrivacyPolicyPage;
    protected bool showEulaPage;
    protected bool enableActivationKeyValidation = true;
    protected bool exitProcessAfterInstall = true;
    protected bool buyNowInAppRetrieveActivationKey = true;
    /// <summary>
    /// The Size arguments are width 768 and height 1280, so the in-app purchase window defaults to
    /// a portrait shape, taller than it is wide.
    /// </summary>
    protected System.Drawing.Size buyNowInAppWindowSize = new System.Drawing.Size(768, 1280);
    protected bool showWelcomePage = true;
    protected bool showActivationMethodPage = true;
    protected bool showOnlineActivationPage = true;
    protected bool showOfflineActivationPage = true;
    protected bool showDeactivationPage = true;
    protected bool showEulaLink = true;
    protected string messageRemainingDays = StringTable.GetString2(172258);
    protected string messageExpired = "";
    protected string messageTrial = string.Empty;
    protected bool registerFloatingLicenseDatabase;
    protected bool registerFloatingLicenseKey;
    /// <summary>
    /// Unlike persistenceKey and the other keys nearby, encryptionKey has no initializer and stays
    /// null until it is assigned.
    /// </summary>
    protected internal string encryptionKey;
    protected internal string persistenceKey = StringTable.GetString2(172219);
    /// <summary>
    /// Starts at 1, the same value StatusValidated holds below.
    /// </summary>
    public int licenseStatus = 1;
    /// <summary>
    /// Keys are compared with the default string comparer, which is ordinal and case-sensitive, so
    /// two keys that differ only in case are counted separately.
    /// </summary>
    protected System.Collections.Generic.Dictionary<string, ReferenceCount> referenceCount = new System.Collections.Generic.Dictionary<string, ReferenceCount>();
    protected internal string communicationEncryptionKey = StringTable.GetString2(172178);
    protected internal string floatingDbPassword = StringTable.GetString2(172090);
    protected internal int floatingLicenseMaxOfflineDuration = 24;
    protected internal string computerID = string.Empty;
    protected internal bool licenseDefinitionDirty = true;
    protected internal bool floatingLicenseCheckBoxDefaultState;
    protected internal string floatingLicenseCheckBoxCaption = StringTable.GetString2(172077);
    protected internal bool floatingLicenseCheckBoxVisible;
    protected internal QlmFloatingBase floatingLicense;
    /// <summary>
    /// Each control instance builds its own hardware object when the instance is created.
    /// </summary>
    internal QlmHardware hardwareInfo = new QlmHardware();
    internal bool IsRegistrationPending;
    internal string macAddress = string.Empty;
    /// <summary>
    /// The result code and the step result both start at -1, so they differ from any zero or
    /// positive result until a result is stored.
    /// </summary>
    internal int lastResultCode = -1;
    internal bool isFirstRun = true;
    internal bool activationCompleted;
    private ESupportedLocales workingLocale;
    private ELicenseModel licenseModel;
    internal string lastMessage = string.Empty;
    internal string lastDetails = string.Empty;
    internal int lastStepResult = -1;
    internal bool isClosing;
    bool isCancelled;
    internal Image welcomeImage = WelcomeImageProvider.GetImage();
    internal Image bundleImage = BundleImageProvider.GetImage();
    internal Image activationImage = ActivationImageProvider.GetImage();
    internal Image registerImage = RegisterImageProvider.GetImage();
    internal Image floatingImage = FloatingImageProvider.GetImage();
    internal Image deactivationImage = DeactivationImageProvider.GetImage();

    private int retryCount = 3;
    private EIncrementActivationCount incrementActivationCount;
    private bool isFirstLoad = true;
    private EConnectionStatus connectionStatus;
    private int textFieldBorderRadius;
    private Color glowColor;
    private string enforcedProductProperties;
    private Image resultErrorImage48 = QlmControlResourceBitmaps.shield_error_48x48_blue;
    private Image resultWarningImage48 = QlmControlResourceBitmaps.cloud_alert_48x48_blue;
    private Image resultErrorImage24 = QlmControlResourceBitmaps.shield_error_24x24_blue;
    private Image resultWarningImage24 = QlmControlResourceBitmaps.cloud_alert_24x24_blue;
    private bool isBusy;
    private bool isSubscriptionLicense;
    protected int timeout = -1;
    protected bool qlmAllowGenericKeys;
    private string[] commandLineArgs;
    protected string showWelcomeWindow = string.Empty;
    private string m_deactivateVerificationCaption = string.Empty;
    private Image wizardLogo;
    internal bool isLicenseValid;
    private int allowedActivationMethods = 3;
    private Image resultSuccessImage48 = QlmControlResourceBitmaps.cloud_check_48x48_blue;
    private string authorizationCode = string.Empty;
    private string translationFilePath = string.Empty;
    private bool licenseFileSaved;
    internal string activationInfo = string.Empty;
    internal bool IsLicenseExpired;
    internal bool IsTrialAvailable;
    internal bool IsPrivacyAccepted;
    internal bool IsEulaAccepted;
    bool isActivating;
    bool IsDeactivationRequested;
    private string lastErrorMessage = string.Empty;
    private string userFullName = string.Empty;
    private string userEmail = string.Empty;
    private bool showStatus = true;
    private Color statusColor = InstanceHolder168.GetColor();
    private string statusText = string.Empty;
    private string versionText = "";
    bool isRefreshing;
    bool isUpdating;
    internal int startPageIndex = -1;
    internal int activationStep;
    private DateTime lastValidationTime = DateTime.MinValue;
    /// <summary>
    /// The status codes 1 through 8 are plain int instance fields, not constants or an enum, so C#
    /// does not allow them as switch case labels. Code that compares licenseStatus against them has
    /// to use if tests or literal values.
    /// </summary>
    internal int StatusValidated = 1;
    internal int StatusActivated = 2;
    internal int StatusTrial = 3;
    internal int StatusExpired = 4;
    internal int StatusRegistered = 5;
    internal int StatusDeactivated = 6;
    internal int StatusFloating = 7;
    internal int StatusOffline = 8;
    /// <summary>
    /// The values 99 and 100 are one apart, so in numeric order the summary step comes directly
    /// before the last step.
    /// </summary>
    internal int SummaryStepIndex = 99;
    internal int LastStepIndex = 100;
    /// <summary>
    /// Step (index in wizardPages) of each page, set by InitializeStepIndices; -1 for a page not added.
    /// </summary>
    internal int BundleTabNum = -1;
    internal int WelcomeTabNum;
    internal int FloatingLicenseTabNum;
    internal int ActivationMethodTabNum;
    internal int IdPrivacyPolicyTabNum;
    internal int TabNumbAnalyticConsentNumb;
    internal int OnlineActivationTabNum;
    internal int DeactivationTabNum;
    /// <summary>
    /// Outcome of the last floating licence registration, handed to QlmRegisterFloatingLicense.
    /// </summary>
    private string floatingLicenseMessage = string.Empty;
    private bool floatingLicenseStatus;
    private bool qlmDesignMode;
    private DateTime creationDateUtc;
    private string featuresDefinition = string.Empty;
    private bool closeFormOnFinish = true;
    /// <summary>
    /// Set with the error state of the last validation, cleared once the licence is saved.
    /// </summary>
    private bool licenseError;
    /// <summary>
    /// Message of the last deactivation, handed to QlmDeactivate.
    /// </summary>
    internal string deactivationMessage = string.Empty;
    private Image authSendCodeImage = QlmControlResourceBitmaps.send_blue;
    private Image authUserPasswordImage = QlmControlResourceBitmaps.user_auth_blue;
    private bool allowOfflineActivationOfTrialLicense = true;
    Icon formIcon;
    Image logoImage;
    decimal dpiScale;
    bool isDragging;
    Point dragStart;
    int currentPageIndex;
    QlmWizardPage currentPage;
    /// <summary>
    /// The TabNum fields above hold indexes into this list. pageHistory is a separate list that
    /// also starts empty.
    /// </summary>
    List<QlmWizardPage> wizardPages = new List<QlmWizardPage>();
    List<QlmWizardPage> pageHistory = new List<QlmWizardPage>();
    string[] infoLabels;
    QlmCloseHandler closeHandler;
    QlmBuyNowHandler buyNowHandler;
    QlmTryHandler tryHandler;
    QlmHowToGetComputerKeyHandler howToGetComputerKeyHandler;
    QlmEULAHandler eulaHandler;
    QlmCancelHandler cancelHandler;
    QlmActivateHandler activateHandler;
    QlmDeactivateHandler deactivateHandler;
    QlmRegisterFloatingLicenseHandler registerFloatingLicenseHandler;
    Image progressImage = ProgressImageSource.GetImage();
    Image trayImage = TrayImageSource.GetImage();
    IContainer components;
    QlmButton backButton;
    QlmButton nextButton;
    QlmButton buyNowButton;
    internal PictureBox pictureBoxLogo;
    Panel headerPanel;
    Panel contentPanel;
    Panel footerPanel;
    Panel pagePanel;
    Panel buttonPanel;
    Panel statusPanel;
    Label labelVersion;
    QlmButton proxyButton;
    FolderBrowserDialog folderBrowserDialog;
    System.Windows.Forms.OpenFileDialog openFileDialog;
    Label LabelHeader;
    ToolTip toolTip;
    internal wizardPageWelcome welcomePage;
    internal wizardPageBundle bundlePage;
    internal wizardPageActivationMethod activationMethodPage;
    internal wizardPageRegisterUser registerUserPage;
    internal wizardPageOnlineActivation onlineActivationPage;
    internal wizardPageFloatingLicense floatingLicensePage;
    internal wizardPageDeactivation deactivationPage;
    internal wizardPageOfflineActivation offlineActivationPage;
    internal wizardPagePrivacyPolicy privacyPolicyPage;
    internal wizardPageEula eulaPage;
    internal ImageList imageListLarge;
    internal ImageList imageListSmall;
    protected LinkLabel linkEULA;
    QlmButton ButtonCancel;
    QlmButton ButtonFinish;
    QlmButton ButtonMinimize;
    TableLayoutPanel tableLayoutPanel;

    /// <summary>
    /// Field initializers run before this body, so every default, image and list above already
    /// exists when these calls start. ControlStartup.Run is called before SetupControlStyles.
    /// </summary>
    public QlmWizardControl()
    {
      ControlStartup.Run();
      SetupControlStyles();
    }
    
    /// <summary>
    /// Windows networking call that converts a path on a redirected drive to its universal form.
    /// dwInfoLevel selects the structure written into lpBuffer, which is unmanaged memory the
    /// caller allocates and frees. On input lpBufferSize gives the buffer size in bytes; if the
    /// buffer is too small, it receives the size needed. The return value is a Windows error code,
    /// with 0 meaning success. With CharSet.Unicode the runtime binds the wide-character export.
    /// </summary>
    [DllImport("mpr.dll", EntryPoint="WNetGetUniversalName", CharSet=CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.U4)]
    private static extern int WNetGetUniversalName(string lpLocalPath, [MarshalAs(UnmanagedType.U4)] int dwInfoLevel, nint lpBuffer,  
        [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

    private static void ResetStaticState()
    {
    }
  }
