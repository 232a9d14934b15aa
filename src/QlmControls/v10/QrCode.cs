using System.Drawing;
using QRCoder;

namespace QlmControls.v10
{
    /// <summary>
    /// Draws a text as a QR code bitmap (QRCoder).
    /// </summary>
    public class QrCode
    {
        /// <summary>
        /// The caller owns the returned bitmap and must dispose it. A zero or negative width or
        /// height makes new Bitmap throw.
        /// </summary>
        public Bitmap GenerateAsBitmap(string text, Color color, int width, int height)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            using (QRCode code = new QRCode(data))
            using (Bitmap modules = code.GetGraphic(1, color, Color.White, true))
            {
                Bitmap bitmap = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The module image has one pixel per module. Nearest-neighbour sampling with a
                    // half-pixel offset scales it with hard edges, rather than blurring the
                    // modules or shifting them by half a pixel.
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    g.DrawImage(modules, 0, 0, width, height);
                }
                return bitmap;
            }
        }
    }
}
