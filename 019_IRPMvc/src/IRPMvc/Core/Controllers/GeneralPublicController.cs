/*
 * Serves two public responses chosen by a display-page value: an error screen and a generated
 * watermark image. ProcessRequest picks the handler. The error handler reads an optional "status"
 * query value. Without one, it looks up the exception log stored for the current session and
 * copies its entries into the view model. With one, it builds a single message from a configured
 * text. The watermark handler streams a PNG built from the configured watermark text as a
 * download.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.IO;

namespace IRPMvc.Core.Controllers
{
    public class GeneralPublicController : BasePublicController
    {
        public static string ControllerName { get { return "GeneralPublic"; } }
        private AppLogger logger = new AppLogger(typeof(GeneralPublicController));
        /// <summary>
        /// Used only by ErrorPage to find the exception log recorded for the current session.
        /// </summary>
        private readonly IExceptionLogsQueryService _iExceptionLogsQueryService;

        #region Constructors

        /// <summary>
        /// Keeps only the exception-log query service here; the other services listed in the base
        /// call are handed to the base controller.
        /// </summary>
        public GeneralPublicController(IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IExceptionLogsQueryService iExceptionLogsQueryService,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options,
            IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService,
                  utilSettings, httpContextAccessor, htmlGenerator,
                  compositeViewEngine, modelMetadataProvider, viewBufferScope,
                  actionContextAccessor, options, webHostEnvironment)
        {
            _iExceptionLogsQueryService = iExceptionLogsQueryService;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Both error values render the same error screen; any other display page falls through the
        /// switch and returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.GENERAL_PUBLIC_ERROR_PAGE:
                case ControllerConstants.DisplayPage.Error: // 035 ConfigurePipelineForMvc's exception handler (/GeneralPublic/ProcessRequest/Error)
                    result = ErrorPage();
                    break;
                case ControllerConstants.DisplayPage.GENERAL_PUBLIC_WATERMARK_PAGE:
                    result = handleWatermarkText();
                    break;
            }

            return result;
        }

        #endregion Public methods

        #region Private methods

        private ActionResult handleWatermarkText()
        {
            // The helper returns a file path, which is opened read-only below.
            string fileName = AppUtil.generateDynamicImageForWatermark(UtilSettings.WaterMarkTxt, false);
            // FileShare.Read lets concurrent requests open the same generated file.
            // FileStreamResult disposes the stream once the response is written.
            FileStreamResult res = new FileStreamResult(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read), "image/png");
            // Setting a download name makes the response an attachment named watermark.png rather
            // than an inline image.
            res.FileDownloadName = "watermark.png";
            return res;
        }

        /// <summary>
        /// Displaying an Error screen
        /// </summary>
        /// <returns> The <see cref="ActionResult"/>.</returns>
        [NonAction]
        public ActionResult ErrorPage()
        {
            logger.debug("Entering into ErrorPage()");

            ErrorVM errorVM = new ErrorVM();
            try
            {
                // Binds request values into the view model, blocking until done; the binding
                // result is ignored, so failed binding still renders the page.
                TryUpdateModelAsync(errorVM).Wait();

                String statusCode = string.Empty;
                //Getting the status code from query string parameter
                if (AppUtil.getQueryStringValue("status") != null && StringUtil.isNotBlank(AppUtil.getQueryStringValue("status")))
                {
                    statusCode = AppUtil.getQueryStringValue("status");
                }
                // A blank status means the request came from the exception pipeline, so the logged
                // exception is shown instead of a status message.
                if (StringUtil.isBlank(statusCode))
                {
                    if (session != null && session.Id != null)
                        errorVM.SessionNbr = session.Id;

                    // All three links start enabled and exactly one of login or close is switched
                    // off below; the back link stays on.
                    errorVM.isDisplayBackLink = true;
                    errorVM.isDisplayGoToLoginLink = true;
                    errorVM.isDisplayCloseLink = true;

                    // The match is case-insensitive: an IrpFunction of "CaseInquiry" contains
                    // "INQUIRY" once uppercased, so the close link is kept and the login link
                    // hidden.
                    if (webContext.IsFromPhoenixClient || (webContext.IrpFunction != null && webContext.IrpFunction.ToUpper().Contains("inquiry".ToUpper())))
                    {
                        errorVM.isDisplayGoToLoginLink = false;
                    }
                    else
                    {
                        errorVM.isDisplayCloseLink = false;
                    }
                    // Without a session neither lookup runs and the page shows no exception
                    // details. Otherwise the log is first matched on user ID plus session ID.
                    ExceptionLogsDto exceptionLogsDto = session == null ? null : _iExceptionLogsQueryService.getExceptionLogsDto(webContext.ToSessionContext().getUserId(), session.Id);
                    if (exceptionLogsDto == null && session != null)
                    {
                        // Falls back to a match on session ID alone when the user-specific lookup
                        // finds nothing.
                        exceptionLogsDto = _iExceptionLogsQueryService.getExceptionLogsDto(session.Id);
                    }
                    if (exceptionLogsDto != null)
                    {
                        errorVM.BackLink = exceptionLogsDto.LastPageUrl;

                        // LogDetail holds a serialized list of exceptions; each entry is copied
                        // field by field into an ExceptionModel for the view.
                        ExceptionLogDetailVo exceptionLogDetailVo = SerializationUtil.DeSerializeObject(exceptionLogsDto.LogDetail, new ExceptionLogDetailVo());
                        List<ExceptionVo> exceptionList = exceptionLogDetailVo.ExceptionVos;
                        errorVM.ExceptionList = new List<ExceptionModel>();
                        errorVM.ExceptionLogID = exceptionLogsDto.LogId;
                        foreach (ExceptionVo exceptionVo in exceptionList)
                        {
                            ExceptionModel exceptionVM = new ExceptionModel();
                            exceptionVM.Message = exceptionVo.Message;
                            exceptionVM.StackTrace = exceptionVo.StackTrace;
                            exceptionVM.HelpLink = exceptionVo.HelpLink;
                            exceptionVM.Source = exceptionVo.Source;
                            exceptionVM.TargetSite = exceptionVo.TargetSite;
                            errorVM.ExceptionList.Add(exceptionVM);
                        }
                    }
                }
                else
                {
                    ExceptionModel exceptionVM = new ExceptionModel();
                    // The configured GEN2029 message is filled with the status value, e.g.
                    // status=404 yields that message with "404" supplied.
                    exceptionVM.Message = UtilSettings.ApplicationMessages("GEN2029", statusCode).getMessage();

                    errorVM.ExceptionList = new List<ExceptionModel>();

                    errorVM.ExceptionList.Add(exceptionVM);

                    // StatusCode is set only on this branch, so the view can tell a status error
                    // from a logged exception.
                    errorVM.StatusCode = statusCode;
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack trace, so a failure here is not
                // replaced by a partial error page.
                logger.fatal("Exception occurred into ErrorPage()", ex);

                throw;
            }

            logger.debug("Exiting from ErrorPage()");

            // Renders the "ErrorPage" view explicitly, since the action is reached through
            // ProcessRequest rather than by its own name.
            return View("ErrorPage", errorVM);
        }

        #endregion Private methods
    }
}
