using System.Windows.Forms;
using DrameTix;
using PelreBex;
using QlmServerUtils;
using QlmUtils;

/// <summary>The console's start.</summary>
public static class Program
{
  /// <summary>The identity of this computer, as the console's licence is bound to it.</summary>
  public static string MachineId = string.Empty;

  /// <summary>The folder that holds the console's settings file.</summary>
  public static string qlmPath = QlmJsonSettingsManager.SettingsFolder;

  [STAThread]
  public static void Main(string[] args)
  {
    // The server start hosts the e-commerce handlers only: no forms, splash or console licence check.
    if (args.Length > 1 && args[0] == "--server")
    {
      QlmServerHelper.QlmServerHost.Run(args[1]);
      return;
    }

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
