/*
 * Builds the application's sidebar header for the IRP home page from app settings and the user's
 * session. Invoke returns a view only for the IRP home page. For every other display page, listed
 * or not, it returns null and nothing is rendered. The header model carries the header text,
 * version, user id, office id and name, business day and the DMS-link flag, and is rendered
 * through the shared sidebar partial. Rendering also clears any pending report title, report path
 * and credential display marker from the session, so each is used once. The session context is
 * captured when the component is constructed.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration.UserSecrets;
using System;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace IRPMvc.Core.Components.PVHeader
{
    public class PVHeaderViewComponent : ViewComponent
    {

        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly ICoreUtil _CoreUtil;
        private readonly IAppSettings _AppSettings;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        /// <summary>
        /// Read from the session at construction, so an HTTP context with a session is required
        /// when the component is created; the header writes back into this same object.
        /// </summary>
        private readonly Utility.Core.Util.WebSessionContext webContext;

        public static string ComponentName => "PVHeader";
        private AppErrors errors = new AppErrors();

        public PVHeaderViewComponent(IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            ICdLocationQueryService iCdLocationQueryService,
            ICoreUtil coreUtil, IAppSettings appSettings, IWebHostEnvironment webHostEnvironment,
            IHttpContextAccessor httpContextAccessor)
        {
            _iCdLocationQueryService = iCdLocationQueryService;
            _CoreUtil = coreUtil;
            _AppSettings = appSettings;
            _HttpContextAccessor = httpContextAccessor;
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
        }

        /// <summary>
        /// Only IRPHome assigns a result. Each other case breaks with the result still null, as
        /// does any page without a case.
        /// </summary>
        public IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage)
        {
            IViewComponentResult viewComponentResult = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.EnterpriseHomePage:
                    break;
                case ControllerConstants.DisplayPage.FunctionMenu:
                    break;
                case ControllerConstants.DisplayPage.TabMenu:
                    break;
                case ControllerConstants.DisplayPage.ValidationErrorMsg:
                    break;
                case ControllerConstants.DisplayPage.ErrorMessage2:
                    break;
                case ControllerConstants.DisplayPage.Confirmation:
                    break;
                case ControllerConstants.DisplayPage.CustomerSearch:
                    break;
                case ControllerConstants.DisplayPage.CustomerSearchCriteria:
                    break;
                case ControllerConstants.DisplayPage.Calendar:
                    break;
                case ControllerConstants.DisplayPage.IRPHome:
                    viewComponentResult = HandleIRPHeader();
                    break;
                case ControllerConstants.DisplayPage.UserProfile:
                    break;
                case ControllerConstants.DisplayPage.GraphicalSearch:
                    break;
                case ControllerConstants.DisplayPage.GraphicalSearchMap:
                    break;
            }
            return viewComponentResult;
        }
        [NonAction]
        private IViewComponentResult HandleIRPHeader()
        {
            return EnterpriseHeader();
        }

        /// <summary>
        /// Throws instead of rendering when the session has no office id, or when that id has no
        /// location record, so a header always shows a valid office name.
        /// </summary>
        private IViewComponentResult EnterpriseHeader()
        {
            IRPHeaderVM iRPHeaderVM = new IRPHeaderVM();

            string version = Utility.Standard.Util.Constants.UtilSettings.Version;

            iRPHeaderVM.WelvidexHeader = _AppSettings.CelticHeader;
            iRPHeaderVM.VersionNo = version;

            if (webContext.OfficeId == null)
            {
                throw new Exception("webContext.OfficeId not found.");
            }

            CdLocationDto cdLoc = _iCdLocationQueryService.getCdLocationDto(webContext.OfficeId);

            if (cdLoc == null)
            {
                throw new Exception("cdLoc[" + webContext.OfficeId + "]not found.");
            }

            iRPHeaderVM.LoginName = webContext.UserId;
            iRPHeaderVM.OfficeId = webContext.OfficeId;
            // The location name is trimmed because it may carry padding, and a null name would
            // throw here.
            iRPHeaderVM.OfficeName = cdLoc.LocName.Trim();

            // DateTime.MinValue marks a business date that has not been set; only a real date is
            // formatted and shown.
            if (webContext.BusinessDate != DateTime.MinValue)
            {
                iRPHeaderVM.ShowBusinessDay = true;
                iRPHeaderVM.BusinessDay = Utility.Standard.Util.StringUtil.DateToString(webContext.BusinessDate);
            }
            else
            {
                iRPHeaderVM.ShowBusinessDay = false;
                webContext.BusinessDate = DateTime.MinValue;
            }

            // Only internal users get the DMS link.
            if (webContext.IsInternal)
                iRPHeaderVM.ShowDMSLink = true;
            else
                iRPHeaderVM.ShowDMSLink = false;

            // This marker is matched ignoring case. When it is present, the report title, report
            // path and the marker itself are reset to empty strings, so a report request is acted
            // on only for the page that follows it.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.DisplayPageInCredential, "FILE_OPEN_SAVE_CANCEL"))
            {
                string reportTitle = webContext.ReportTitle ?? "";
                if (webContext.ReportTitle != null)
                    webContext.ReportTitle = "";

                string reportPath = webContext.ReportPath ?? "";
                if (webContext.ReportPath != null)
                    webContext.ReportPath = "";

                webContext.DisplayPageInCredential = "";
            }

            IViewComponentResult viewComponentResult = null;
            // The header is delivered through the sidebar menu partial, not a separate header
            // view.
            viewComponentResult = View("~/Views/Shared/PartialView/_SidebarMenu.cshtml", iRPHeaderVM);
            return viewComponentResult;
        }
    }
}
