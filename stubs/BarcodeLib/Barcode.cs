// Stand-in for the BarcodeLib barcode library: Barcode.Encode draws the barcode of a text as an
// image, handing the encoding and drawing on to ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128
    }

    public class Barcode
    {
        private const int Width = 300;
        private const int Height = 150;

        /// <summary>Draws <paramref name="text"/> as a 300 x 150 pixel barcode (wider when the code
        /// needs it), without a text label.</summary>
        public Image Encode(TYPE type, string text)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = Width, Height = Height, Margin = 0, PureBarcode = true }
            };
            return writer.Write(text);
        }
    }
}
