using QlmUtils;

/// <summary>The program's start: the console, or with `--server URL` the e-commerce handlers' host.</summary>
public static partial class Program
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

    RunConsole();
  }

  /// <summary>The console's start: src/Program.Console.cs.</summary>
  static partial void RunConsole();
}
