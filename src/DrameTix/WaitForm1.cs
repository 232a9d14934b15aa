using System;
using DevExpress.XtraWaitForm;

/// <summary>
/// The wait form shown through SplashScreenManager while long operations run; UpdateStatus sets
/// its description, SendObject hands it an object (such as a cancellation source) to hold.
/// </summary>
public class WaitForm1 : WaitForm
{
    public enum WaitFormCommand
    {
        UpdateStatus,
        SendObject
    }

    public object SentObject { get; private set; }

    public override void ProcessCommand(Enum cmd, object arg)
    {
        base.ProcessCommand(cmd, arg);
        if ((WaitFormCommand)cmd == WaitFormCommand.UpdateStatus)
        {
            SetDescription(Convert.ToString(arg));
        }
        else if ((WaitFormCommand)cmd == WaitFormCommand.SendObject)
        {
            SentObject = arg;
        }
    }
}
