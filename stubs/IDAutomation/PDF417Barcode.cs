// Stand-in for IDAutomation's PDF417 barcode control, which no package registry serves. Written
// from the legacy parts' calls only; it is not IDAutomation's product. The symbol is encoded
// and drawn by ZXing.Net.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.PDF417;

namespace IDAutomation.PDF417ServerControl
{
    /// <summary>Draws <see cref="DataToEncode"/> as a PDF417 symbol and saves it as an image file.</summary>
    public class PDF417Barcode
    {
        /// <summary>The image kinds callers name (with differing casing): Png gives PNG, the rest JPEG.</summary>
        public enum ImageTypes
        {
            JPG,
            jpg,
            itJpegDisk,
            Png
        }

        public string DataToEncode { get; set; }

        /// <summary>Dots per inch of the saved image.</summary>
        public int ImageResolution { get; set; } = 96;

        public ImageTypes ImageType { get; set; } = ImageTypes.JPG;

        /// <summary>
        /// Saves the symbol at <paramref name="fileName"/>. A known image format given decides the
        /// encoding; any other (callers pass a new, unknown one) leaves it to <see cref="ImageType"/>.
        /// </summary>
        public void SaveImageAs(string fileName, ImageFormat imageFormat)
        {
            if (string.IsNullOrEmpty(DataToEncode))
                throw new InvalidOperationException("No data to encode.");
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.PDF_417,
                // About 3 x 1 inches at the image resolution; a longer code is drawn larger.
                Options = new PDF417EncodingOptions { Width = 3 * ImageResolution, Height = ImageResolution, Margin = 10 }
            };
            using (Bitmap image = writer.Write(DataToEncode))
            {
                image.SetResolution(ImageResolution, ImageResolution);
                image.Save(fileName, ChooseFormat(imageFormat));
            }
        }

        private ImageFormat ChooseFormat(ImageFormat given)
        {
            if (given != null)
            {
                foreach (ImageFormat known in new[] { ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff })
                    if (known.Guid == given.Guid)
                        return known;
            }
            return ImageType == ImageTypes.Png ? ImageFormat.Png : ImageFormat.Jpeg;
        }
    }
}
