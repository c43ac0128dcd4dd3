/*
 * Builds the page header partial for the IRP plate renewal display page. ProcessRequest takes the
 * posted form and a display page and sends the one page it handles to EnterpriseHeader.
 * EnterpriseHeader fills an IRPHeaderVM from app settings, the version constant and webContext,
 * and looks up the office name through the location query service. It throws when the office id or
 * its location record is missing. When a file-dialog marker is set, it clears the marker and the
 * report values in webContext, so one header render consumes them.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Hosting;

namespace IRPMvc.Core.Controllers
{
    public class PVHeaderController : BasePublicController
    {
        /// <summary>
        /// Fixed name of this controller, without the "Controller" suffix.
        /// </summary>
        public static string ControllerName
        {
            get { return "PVHeader"; }
        }
        private readonly ICdLocationQueryService _iCdLocationQueryService;

        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly IAppSettings _AppSettings;

        AppErrors errors = new AppErrors();

        /// <summary>
        /// Most dependencies go straight to the base controller; only the location query service,
        /// core utility and app settings are kept here.
        /// </summary>
        public PVHeaderController(IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            ICdLocationQueryService iCdLocationQueryService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IAppUtil appUtil,
            Utility.Core.Interface.ICoreUtil coreUtil,
            IAppSettings appSettings,
            IWebHostEnvironment webHostEnvironment) :
            base(iMcsSessionActivityCommandService, utilSettings, httpContextAccessor, htmlGenerator,
            compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iCdLocationQueryService = iCdLocationQueryService;
            _CoreUtil = coreUtil;
            _AppSettings = appSettings;
        }

        #region Public Base Method Override
        /// <summary>
        /// Any display page other than PVHeaderIRPPlateRenewal falls through the switch and returns
        /// null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult partialResult = null;

            switch (displayPage)
            {
                case DisplayPage.PVHeaderIRPPlateRenewal:
                    partialResult = HandleIRPHeader(incommingFormCollection);
                    break;
            }


            return partialResult;
        }
        #endregion

        #region Handle IRP Header Request

        /// <summary>
        /// The posted form is not read; the header depends only on settings and webContext.
        /// </summary>
        [NonAction]
        private ActionResult HandleIRPHeader(IFormCollection incommingFormCollection)
        {
            return EnterpriseHeader();
        }

        private ActionResult EnterpriseHeader()
        {
            IRPHeaderVM irpHeaderVM = new IRPHeaderVM();

            // Version and header text come from configuration, not from the request.
            string ver = Constants.UtilSettings.Version;
            irpHeaderVM.WelvidexHeader = _AppSettings.CelticHeader;
            irpHeaderVM.VersionNo = ver;
            // The office id is needed for the location lookup below, so a missing id stops the
            // render with an exception.
            if (webContext.OfficeId == null)
            {
                throw new Exception("webContext.OfficeId not found.");
            }

            CdLocationDto cdLocDto = _iCdLocationQueryService.getCdLocationDto(webContext.OfficeId);
            if (cdLocDto == null)
            {
                throw new Exception("cdLoc[" + webContext.OfficeId + "]not found.");
            }

            irpHeaderVM.LoginName = webContext.UserId;
            irpHeaderVM.OfficeId = webContext.OfficeId;
            // Trimmed so padding stored with the location name does not show in the header.
            irpHeaderVM.OfficeName = cdLocDto.LocName.Trim();

            // DateTime.MinValue marks an unset business date; only a real date is formatted and
            // shown.
            if (webContext.BusinessDate != DateTime.MinValue)
            {
                irpHeaderVM.ShowBusinessDay = true;
                irpHeaderVM.BusinessDay = StringUtil.DateToString(webContext.BusinessDate);
            }
            else
            {
                irpHeaderVM.ShowBusinessDay = false;
                webContext.BusinessDate = DateTime.MinValue;
            }

            // The DMS link is shown only for internal users, so ShowDMSLink equals IsInternal.
            if (!webContext.IsInternal)
            {
                irpHeaderVM.ShowDMSLink = false;
            }
            else
            {
                irpHeaderVM.ShowDMSLink = true;
            }

            // The match ignores case, so "file_open_save_cancel" also takes this branch.
            if (StringUtil.equalsIgnoreCase(webContext.DisplayPageInCredential, "FILE_OPEN_SAVE_CANCEL"))
            {
                String reportTitle = webContext.ReportTitle;
                if (reportTitle == null)
                {
                    reportTitle = "";
                }
                else
                {
                    // A non-null stored title is reset to an empty string so a later render does
                    // not pick it up again.
                    webContext.ReportTitle = "";
                }
                String reportPath = webContext.ReportPath;
                if (reportPath == null)
                {
                    reportPath = "";
                }
                else
                {
                    webContext.ReportPath = "";
                }

                // Clearing the marker keeps the next header render out of this branch.
                webContext.DisplayPageInCredential = "";
            }

            // The header model is rendered through the shared sidebar menu partial.
            return PartialView("~/Views/Shared/PartialView/_SidebarMenu.cshtml", irpHeaderVM);
        }
        #endregion
    }
}
