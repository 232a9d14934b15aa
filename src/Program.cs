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

  [STAThread]
  public static void Main(string[] args)
  {
    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);

    TelroNex.Initialize();
    var settings = QlmJsonSettingsManager.Instance.Settings;
    string error = string.Empty;
    QlmApp.Initialize(settings.QlmApp.LogLevel, ref error);

    // The console's own licence check: its result is the state the main form opens in.
    MachineId = QlmLicenseLib.LicenseUtil.GetCurrentMachine();
    string key = TelroNex.LicenseKey, mac = string.Empty, message = string.Empty;
    var type = QlmLicenseLib.ELicenseType.Evaluation;
    QlmApp.CheckLicenseEx(ref key, MachineId, ref mac, ref type, ref message);

    Application.Run(new QlmMainFrm());
  }
}
