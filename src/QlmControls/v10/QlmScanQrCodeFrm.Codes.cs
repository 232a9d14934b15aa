using System;
using System.Text;
using OtpNet;

namespace QlmControls.v10
{
    /// <summary>The time-based activation code of the QR-code link (QlmScanQrCodeFrm).</summary>
    public static class QwCodes
    {
        public static string GenerateCode(string password, string email, int productID, DateTime time)
        {
            byte[] secret = Encoding.UTF8.GetBytes(password + email + productID);
            return new Totp(secret).ComputeTotp(time.ToUniversalTime());
        }
    }

    /// <summary>Coloured trace lines on the console (QlmScanQrCodeFrm logs the screen it sizes the QR code for).</summary>
    public static class QlmConsole
    {
        public static void WriteLine(ConsoleColor color, string format, params object[] args)
        {
            ConsoleColor previous = Console.ForegroundColor;
            Console.ForegroundColor = color;
            Console.WriteLine(format, args);
            Console.ForegroundColor = previous;
        }
    }
}
