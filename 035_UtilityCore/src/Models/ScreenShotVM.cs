/*
 * Carries four strings with no validation or methods: an image as base64 text, plus browser, PDF
 * reader and pop-up information.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models
{
    public class ScreenShotVM
    {
        #region Properties
        public string ImageBase64 { get; set; }

        public string BrowserInfo { get; set; }

        public string PdfReaderInfo { get; set; }

        public string PopUpInfo { get; set; }
        #endregion
    }
}
