/*
 * Builds the header view model for the signed-in user from the session context, the user's
 * locations, the current office and its business day, and renders it through a shared partial
 * view. Along the way it writes state back into the session context: it stores the business date
 * and clears the report title, report path and credential display flag. The missing-data checks
 * throw only when the user has exactly one location. Users with zero or several locations get a
 * header with blank office fields instead of an error.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core;
using Utility.Core.Util;
using Utility.Core.Models;

namespace EntMvc.Core.Components.PVHeader
{
    public class PVHeaderViewComponent : ViewComponent
    {
        private readonly IAppSettings _AppSettings;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IBusinessDayQueryService _BusinessDayQueryService;

        public PVHeaderViewComponent(
            IAppSettings appSettings,
            IHttpContextAccessor httpContextAccessor,
            IMvUserQueryService mvUserQueryService,
            ICdLocationQueryService cdLocationQueryService,
            IBusinessDayQueryService businessDayQueryService
        )
        {
            this._AppSettings = appSettings;
            this._HttpContextAccessor = httpContextAccessor;
            this._MvUserQueryService = mvUserQueryService;
            this._CdLocationQueryService = cdLocationQueryService;
            this._BusinessDayQueryService = businessDayQueryService;
        }

        public static string ComponentName
        {
            get { return "PVHeader"; }
        }

        public IViewComponentResult Invoke()
        {
            EntHeaderVM entHeaderVM = new EntHeaderVM();
            // The session context supplies the user, office and flags for every later step, and
            // the writes to it below change the session's state.
            var context = this._HttpContextAccessor.HttpContext.Session.GetSessionContext();
            String version = Constants.UtilSettings.Version;
            entHeaderVM.WelvidexHeader = _AppSettings.CelticHeader;
            entHeaderVM.VersionNo = version;

            MvUserDto mvUserDto = this._MvUserQueryService.getMvUserDto(context.UserId);
            List<CdLocationDto> cdLocList = new List<CdLocationDto>();
            if (mvUserDto != null)
            {
                // With no user record the list stays empty, so the single-location checks below
                // never throw for that user.
                cdLocList = this._CdLocationQueryService.getCdLocationGivenUserId(mvUserDto.UserId);
            }

            // Only a user with exactly one location must have an office selected. With 0 or 2+
            // locations a missing office falls through and the lookups below yield nothing.
            if (context.OfficeId == null && cdLocList.Count == 1)
            {
                throw new Exception("context.getOfficeId() not found.");
            }

            CdLocationDto cdLoc = this._CdLocationQueryService.getCdLocationDto(context.OfficeId);
            if (cdLoc == null && cdLocList.Count == 1)
            {
                throw new Exception("cdLoc[" + context.OfficeId + "]" + "not found.");
            }

            string[] basdStatus = new string[] { "O", "P" };
            // Fetches business days for the office with status "O" or "P", passing
            // DateTime.MinValue as the date argument.
            List<MvBusinessDayDto> businessDayList = this._BusinessDayQueryService.fetchBusinessDay(context.OfficeId.ToString(), DateTime.MinValue, basdStatus);
            if (businessDayList == null && cdLocList.Count == 1)
            {
                throw new Exception("Businsess Day not found for cdLoc[" + context.OfficeId + "].");
            }

            // Login, office and business-day fields are filled only when the office resolved,
            // otherwise they keep the view model's defaults.
            if (cdLoc != null)
            {
                entHeaderVM.LoginName = context.UserId;
                entHeaderVM.OfficeId = context.OfficeId;
                entHeaderVM.OfficeName = cdLoc.LocName.Trim();
                if (businessDayList != null && businessDayList.Count > 0)
                {
                    entHeaderVM.ShowBusinessDay = true;
                    entHeaderVM.BusinessDay = StringUtil.DateToString(businessDayList[0].BusDt);
                    // The first returned business day becomes the session's business date. With
                    // none found it is reset to DateTime.MinValue, so a date from an earlier
                    // request never carries over.
                    context.BusinessDate = businessDayList[0].BusDt;
                }
                else
                {
                    entHeaderVM.ShowBusinessDay = false;
                    context.BusinessDate = DateTime.MinValue;
                }
            }

            // The DMS link needs both an internal user and a resolved office.
            if (context.IsInternal && cdLoc != null)
            {
                entHeaderVM.ShowDMSLink = true;
            }
            else
            {
                entHeaderVM.ShowDMSLink = false;
            }

            // This flag is consumed once: the report title and path are cleared and the flag is
            // reset to "" so the next render skips this block.
            if (StringUtil.equalsIgnoreCase(context.DisplayPageInCredential, "FILE_OPEN_SAVE_CANCEL"))
            {
                string reportTitle = context.ReportTitle;
                if (reportTitle == null)
                {
                    reportTitle = "";
                }
                else
                {
                    context.ReportTitle = "";
                }

                string reportPath = context.ReportPath;
                if (reportPath == null)
                {
                    reportPath = "";
                }
                else
                {
                    context.ReportPath = "";
                }

                context.DisplayPageInCredential = "";
            }
            // The view is given by path, so it does not depend on the component's name.
            return View("~/Views/Shared/PartialView/_SidebarMenu.cshtml", entHeaderVM);
        }
    }
}
