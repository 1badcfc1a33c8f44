using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Velvator.Shared
{
    /// <summary>
    /// The barcode image as PNG bytes, the form in which the reports take images.
    /// </summary>
    public static class CanvasHelper
    {
        public static byte[] SaveCanvasToByteArray(Image canvas)
        {
            using (var stream = new MemoryStream())
            {
                canvas.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
