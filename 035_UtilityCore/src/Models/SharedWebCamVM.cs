/*
 * Holds the settings and data for one image widget: which of the capture, upload, scan and
 * signature controls are shown, where the image and its default come from, and base64 copies of
 * the image and signature. Nothing is initialized, so strings start null and flags false.
 */
namespace Utility.Core.Models
{
    public class SharedWebCamVM
    {
        public string ImageFileSrc { get; set; }

        public string ImageBase64 { get; set; }

        public string DefaultImage { get; set; }

        public string Index { get; set; }

        public string AspectRatio { get; set; }

        public bool ShowCapture { get; set; }
        public bool ShowUpload { get; set; }
        public bool ShowScan { get; set; }

        public bool ShowCaptureSignature { get; set; }

        public string NamePrefix { get; set; }

        public string ImageFilePath { get; set; }

        public string UrlForDMSFunctionality { get; set; }

        public string SimulatedImageFilePath { get; set; }

        public string SimDefaultImageFilePath { get; set; }

        public string HdnImageBase64 { get; set; }

        public string HdnSignImageBase64 { get; set; }

        /// <summary>
        /// isImageUpdated and ImageUpdate are separate values that nothing here keeps in step; they
        /// start as false and 0.
        /// </summary>
        public bool isImageUpdated { get; set; }

        public int ImageUpdate { get; set; }
    }
}
