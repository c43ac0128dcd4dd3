/*
 * Builds the enterprise sidebar header and returns it as the shared "_SidebarMenu" partial view.
 * ProcessRequest routes on the requested display page, and only LicenseTypeRedirect reaches
 * EnterpriseHeader. EnterpriseHeader reads the session's user and office from webContext and looks
 * up the user's locations, the office location and its business days through the injected query
 * services. It fills the view model and also writes back into webContext: the business date, and,
 * when a pending file-open flag is set, it clears the report title, report path and that flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Standard.Interface;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Dto.IRP;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Handles header requests through the shared ProcessRequest dispatch that the base controller
    /// defines.
    /// </summary>
    public class PVHeaderController : BasePublicController
    {
        AppErrors errors = new AppErrors();
        private readonly IBusinessDayQueryService _businessDayQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;

        private readonly IAppSettings _IAppSettings;


        /// <summary>
        /// The view-rendering and session services go to the base controller; only the user,
        /// location, business-day, session-activity and app-settings services are kept here.
        /// </summary>
        public PVHeaderController(IBusinessDayQueryService businessDayQueryService,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            IMvUserQueryService mvUserQueryService,
            ICdLocationQueryService cdLocationQueryService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
                IHtmlGenerator htmlGenerator,
                ICompositeViewEngine compositeViewEngine,
                IModelMetadataProvider modelMetadataProvider,
                IViewBufferScope viewBufferScope,
                IActionContextAccessor actionContextAccessor,
                IOptions<MvcViewOptions> options,
                IAppSettings iAppSettings,
                IWebHostEnvironment webHostEnvironment)
            : base(utilSettings,
            httpContextAccessor,
                htmlGenerator,
                compositeViewEngine,
                modelMetadataProvider,
                viewBufferScope,
                actionContextAccessor,
                options,
                webHostEnvironment,
                mcsSessionActivityCommandService)
        {
            _MvUserQueryService = mvUserQueryService;
            _businessDayQueryService = businessDayQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _IAppSettings = iAppSettings;
        }

        /// <summary>
        /// Controller name without the "Controller" suffix.
        /// </summary>
        public static string ControllerName
        {
            get { return "PVHeader"; }
        }

        /// <summary>
        /// Of the listed pages, only LicenseTypeRedirect builds a result; every other listed value
        /// and any unlisted value returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult retVal = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.BusinessDay_Search:

                    break;

                case ControllerConstants.DisplayPage.CanStatusView:

                    break;

                case ControllerConstants.DisplayPage.SubContractor_Search:

                    break;

                case ControllerConstants.DisplayPage.Going_to_UrlSafetyView:

                    break;

                case ControllerConstants.DisplayPage.UrlSafetyView:

                    break;

                case ControllerConstants.DisplayPage.ConvictionViewPopUp:

                    break;

                case ControllerConstants.DisplayPage.ConvictionViewNoPopUp:

                    break;

                case ControllerConstants.DisplayPage.REC_BondAmount_Search:

                    break;

                case ControllerConstants.DisplayPage.LicenseTypeRedirect:

                    retVal = this.HandelEntHeader(incommingFormCollection);

                    break;

                case ControllerConstants.DisplayPage.EntHeaderSubmit:

                    break;

                case ControllerConstants.DisplayPage.EntHeaderSubmitTest:

                    break;

                case ControllerConstants.DisplayPage.TECEntityView:

                    break;

                case ControllerConstants.DisplayPage.ECEntityView:

                    break;

                case ControllerConstants.DisplayPage.IR_PAEntityView:

                    break;

                case ControllerConstants.DisplayPage.Credential:

                    break;

                case ControllerConstants.DisplayPage.REC_LicenseType_Search:

                    break;

                case ControllerConstants.DisplayPage.Credential_PopUp:

                    break;

                case ControllerConstants.DisplayPage.SessionExpiredView:

                    break;
                case ControllerConstants.DisplayPage.SessionExpiredView_PopUp:

                    break;
            }

            return retVal;
        }

        /// <summary>
        /// The form collection is passed in but not read; the header is built only from session
        /// state.
        /// </summary>
        private ActionResult HandelEntHeader(IFormCollection incommingFormCollection)
        {
            return this.EnterpriseHeader();
        }

        /// <summary>
        /// Every value comes from webContext and the lookup services, and the method also updates
        /// webContext.BusinessDate and may clear report state there.
        /// </summary>
        private ActionResult EnterpriseHeader()
        {
            EntHeaderVM vm = new EntHeaderVM();
            string Version_No = Constants.UtilSettings.Version;

            // The view model's WelvidexHeader property takes the CelticHeader setting.
            vm.WelvidexHeader = _IAppSettings.CelticHeader;

            vm.VersionNo = Version_No;

            // A null result means the session user was not found; the location list then stays
            // empty.
            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(webContext.UserId);

            List<CdLocationDto> cdLoc;
            if (mvUserDto != null)
            {
                cdLoc = _CdLocationQueryService.getCdLocationGivenUserId(mvUserDto.UserId);
            }
            else
                cdLoc = new List<CdLocationDto>();

            // The office is required only for a user with exactly one location; users with zero or
            // several locations continue with a null office.
            if (webContext.OfficeId == null && cdLoc.Count == 1)
                throw new Exception("webContext.OfficeId not found.");


            // The lookups below run even when OfficeId is null, so the later checks on
            // cdLocationDto and mvBusDayList handle that case.
            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(webContext.OfficeId);

            // As with the office id, a missing location aborts only for single-location users.
            if (cdLocationDto == null && cdLoc.Count == 1)
                throw new Exception("cdLoc[" + webContext.OfficeId + "]not found.");

            // Only business days with status "O" or "P" are fetched for the office.
            string[] busDayStat = new string[2] { "O", "P" };
            IList<MvBusinessDayDto> mvBusDayList = _businessDayQueryService.fetchBusinessDay(webContext.OfficeId.ToString(), DateTime.MinValue, busDayStat);

            // An empty list does not throw here; it only hides the business day below.
            if (mvBusDayList == null && cdLoc.Count == 1)
                throw new Exception("Businsess Day not found for cdLoc[" + webContext.OfficeId + "].");

            // Login name, office id, office name and business day are set only when the office
            // location was found; otherwise they keep their defaults.
            if (cdLocationDto != null)
            {
                vm.LoginName = webContext.UserId;
                vm.OfficeId = webContext.OfficeId;

                vm.OfficeName = cdLocationDto.LocName.Trim();

                // The first returned day is shown and also stored in the session. For example, a
                // list whose first entry has BusDt 2 March shows that date and sets
                // webContext.BusinessDate to it. With no days the date becomes DateTime.MinValue.
                if (mvBusDayList != null && mvBusDayList.Count > 0)
                {
                    vm.ShowBusinessDay = true;
                    vm.BusinessDay = StringUtil.DateToString(mvBusDayList[0].BusDt);
                    webContext.BusinessDate = mvBusDayList[0].BusDt;

                }
                else
                {
                    vm.ShowBusinessDay = false;
                    webContext.BusinessDate = DateTime.MinValue;
                }
            }

            // The DMS link appears only for internal users whose office location was found.
            if (!webContext.IsInternal || cdLocationDto == null)
            {
                vm.ShowDMSLink = false;
            }
            else
            {
                vm.ShowDMSLink = true;
            }

            // The case-insensitive match on "FILE_OPEN_SAVE_CANCEL" runs this block once: it
            // blanks a non-null ReportTitle and ReportPath in the session, then clears the flag so
            // the next header request skips it.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.DisplayPageInCredential, "FILE_OPEN_SAVE_CANCEL"))
            {

                String delReportTitle = webContext.ReportTitle;
                if (delReportTitle == null)
                    delReportTitle = "";
                else
                    webContext.ReportTitle = "";

                String delDocumentPath = webContext.ReportPath;
                if (delDocumentPath == null)
                    delDocumentPath = "";
                else
                    webContext.ReportPath = "";
                webContext.DisplayPageInCredential = "";
            }



            // The view model is rendered as the shared sidebar partial rather than a full page.
            return PartialView("~/Views/Shared/PartialView/_SidebarMenu.cshtml", vm);
        }
    }
}
