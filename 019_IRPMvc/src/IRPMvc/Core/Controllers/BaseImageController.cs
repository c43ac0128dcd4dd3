/*
 * Streams an image file whose path arrives encrypted in the FileName query value. ProcessRequest
 * decrypts the path with ServiceUtil and uses the text after the last dot both as the image/ MIME
 * subtype and as the extension of the download name. The file is then opened read-only and
 * returned as a FileStreamResult. Without a FileName query key the method returns null.
 */
using System;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.Extensions.Options;
using Utility.Standard.Util;
using System.IO;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core;
using IRPMvc.Core.Models;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Utility.Standard.Interface;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Hosting;

namespace IRPMvc.Core.Controllers
{
    public class BaseImageController : BaseController
    {
        #region [Class_Variables]
        /// <summary>
        /// This is the concrete ServiceUtil; the same instance also reaches BaseController as its
        /// IServiceUtil.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;
        #endregion

        #region [Constructor]
        public BaseImageController(ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) :
            base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _ServiceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
        }
        #endregion

        #region [ProcessRequest]
        public override ActionResult ProcessRequest(IFormCollection incomingIFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            #region [Local_Variables]
            ActionResult actionResult = null;
            #endregion

            #region [Get_File_Name]
            // The block runs only when the FileName key is present. If the key is repeated, the
            // string cast joins its values with commas before decryption.
            if (this.Request.Query["FileName"].Count > 0)
            {
                string FileName = _ServiceUtil.getCelticDecrypted((string)this.Request.Query["FileName"]);

                // Example: a decrypted path ending "logo.PNG" gives ext "png", content type
                // "image/png" and download name "image.png".
                string ext = StringUtil.substringAfterLast(FileName, ".").ToLower();
                // The FileStreamResult owns the stream and disposes it after writing the response.
                // FileShare.Read lets other readers open the file at the same time, and a missing
                // file throws from the FileStream constructor.
                FileStreamResult fileContent = new FileStreamResult(new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read), "image/" + ext);
                fileContent.FileDownloadName = "image." + ext;
                actionResult = fileContent;
            }
            #endregion
            // This stays null when the request has no FileName.
            return actionResult;
        }
        #endregion
    }
}
