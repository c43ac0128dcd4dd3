/*
 * Returns the image file whose path comes encrypted in the FileName query value, decrypted through
 * ServiceUtil; with no such value the action returns null.
 */
using EntMvc.Core.Controllers;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace MvcApp.Controllers
{
    /// <summary>
    /// Controller for Displaying Images
    /// </summary>
    public class BaseImageController : BaseController
    {
        private readonly ServiceUtil _ServiceUtil;
        public BaseImageController(ServiceUtil serviceUtil)
        {
            _ServiceUtil = serviceUtil;
        }

        public override ActionResult ProcessRequest(IFormCollection incomingIFormCollection, DisplayPage displayPage)
        {
            ActionResult result = null;
            if (Request.Query["FileName"].Count > 0)
            {
                string filePath = _ServiceUtil.getCelticDecrypted((string)Request.Query["FileName"]);
                // The text after the last dot, lower-cased, names both content type and download:
                // a path ending photo.PNG gives image/png and image.png.
                string fileExtension = StringUtil.substringAfterLast(filePath, ".").ToLower();
                // The file is opened read-only with shared reads, and FileStreamResult disposes
                // the stream after writing it.
                result = new FileStreamResult(
                            new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read),
                            "image/" + fileExtension)
                { FileDownloadName = "image." + fileExtension };
            }
            return result;
        }
    }
}
