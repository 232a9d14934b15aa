using System.Windows.Forms;
using DrameTix;
using PelreBex;
using QlmServerUtils;
using QlmUtils;

/// <summary>The console's start.</summary>
public static partial class Program
{
  static partial void RunConsole()
  {
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);

    TelroNex.Initialize();
    var settings = QlmJsonSettingsManager.Instance.Settings;
    // The log level is the flag set of the kinds of entries the settings ask to log.
    int logLevel = (settings.QlmApp.LogErrors ? (int)IsEventLog.ELogLevel.Error : 0)
      | (settings.QlmApp.LogWarnings ? (int)IsEventLog.ELogLevel.Warning : 0)
      | (settings.QlmApp.LogInformation ? (int)IsEventLog.ELogLevel.Information : 0);
    string error = string.Empty;
    QlmApp.Initialize(logLevel, ref error);

    // The console's own licence check: its result is the state the main form opens in.
    MachineId = new QlmLicenseLib.QlmHardware().GetMachineName();
    string key = TelroNex.LicenseKey, mac = string.Empty, message = string.Empty;
    var type = QlmLicenseLib.ELicenseType.Evaluation;
    QlmApp.CheckLicenseEx(ref key, MachineId, ref mac, ref type, ref message);

    Application.Run(new QlmMainFrm());
  }
}
