/*
 * Builds the data behind two dashboard widgets and one redirect: an IFTA tax return summary, an
 * audit to-do list, and a quick-link handler for audit pages. GetIFTATaxReturnSummaryWidget walks
 * the account's fleets in the allowed return years. It uses findOutReturnQtrForDashboard to get
 * each fleet's completed quarters, emits a row for every fuel type and quarter with no filed
 * return unless isLiabilityDateViolated excludes it, then appends rows for PAID returns and
 * returns everything as JSON. The audit part turns schedule rows into view models, adds a fixed
 * set of seven to-do items with loadAuditToDoWidget, then sets each item's visible, checked or
 * expired state in setAuditToDoWidget. HandleAuditQuickLinks maps a page name from the query
 * string to an audit tracking page and redirects there.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using Microsoft.AspNetCore.Http;
using System.Collections;
using System.Collections.Generic;
using Utility.Core.Util;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System.Web;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using GenServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using System.Net.Http;
using Serilog;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Core.Models;
using System.Data;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.DataProtection.KeyManagement;
using Utility.Standard.Dto.IFTA;
using System.Security.Cryptography.X509Certificates;
using Utility.Core.Models.Dashboard;
using Utility.Standard.Dto;
using System.Transactions;
using Microsoft.AspNetCore.Authorization;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        #region  IFTA Dashboard methods

        /// <summary>
        /// Returns { data = rows }, where every row is an 11-element string array with the same
        /// positions for both row kinds: account, fleet padded to three digits, year, quarter, a
        /// number (0 for originals, months late for paid returns), fuel type, status text, amount,
        /// amend number, a kind label and an encrypted token.
        /// </summary>
        public  ActionResult GetIFTATaxReturnSummaryWidget()
        {
            IfFleetDto[] fleetDtos = _dashboardQueryService.searchFleetForDelinquent(webContext.AccountNumber);
            List<int> listReturnYear = IFTAConstants.GetRetrunYears();

            // Keeps only fleets whose expiry year is one of the return years from
            // IFTAConstants.GetRetrunYears.
            IEnumerable<IfFleetDto> filteredCollection = fleetDtos.Where(x => listReturnYear.Contains(x.FlExpCcyy));

            List<string[]> listDatesInRange = new();
            // One variable is reused for every row, but each Add receives a freshly allocated
            // array, so rows already added are not overwritten.
            string[] datesInRange = null;
            foreach (var fleetDto in filteredCollection)
            {
                int returnYr = fleetDto.FlExpCcyy;
                DateTime fleetEffDate = fleetDto.FlEffDt;
                // DateTime.Today has no time part, so in findOutReturnQtrForDashboard a quarter
                // that ends today counts as not yet complete.
                DateTime currentDate = DateTime.Today;

                if (!listReturnYear.Contains(returnYr))
                    continue;

                ArrayList returnQuaters = new();
                // The result holds the QuaterNo values of the completed quarters, which are later
                // compared as strings against ReturnQtr.
                returnQuaters = findOutReturnQtrForDashboard(fleetEffDate, currentDate, returnYr);

                // The fleet's tax returns are fetched once here and then scanned for every fuel
                // type and quarter pair below.
                var taxReturnDtos = _dashboardQueryService.getTaxReturnForSummary(webContext.AccountNumber, fleetDto.FlNbr, returnYr);

                // Only fuel types registered for this fleet and year are checked, so a fleet with
                // none produces no original-return rows.
                var ifFuelTypesDtos = _dashboardQueryService.getIfAllFuelTypes(fleetDto.Can, fleetDto.FlNbr, fleetDto.FlExpCcyy);
                var fuelTypes = ifFuelTypesDtos.Select(x => x.FuelType).ToArray();
                string encrypted = string.Empty;

                foreach (var fuelType in fuelTypes)
                {

                    for (int j = 0; j < returnQuaters.Count; j++)
                    {
                        string returnQuterStr = returnQuaters[j].ToString();
                        int checkAmended = 0;

                        decimal balance = 0.00M;
                        bool taxReturnExists = false;
                        string fmTransTypeDesc = string.Empty;

                        // This is a linear scan that matches on the quarter string and a
                        // case-insensitive fuel type. It keeps going after a hit, and only whether
                        // any dto matched is used.
                        for (int k = 0; k < taxReturnDtos.Length; k++)
                        {
                            IfTaxReturnDto dto = taxReturnDtos[k];
                            if (dto.ReturnQtr.ToString() == returnQuterStr && dto.FuelType.equalsIgnoreCase(fuelType))
                            {
                                taxReturnExists = true;
                            }
                        }

                        // Only quarters with no filed return for this fuel type become
                        // original-return rows.
                        if (taxReturnExists == false)
                        {
                            // The check returns true when the fleet's liability date lies in a
                            // later quarter than this return and no return exists, and such
                            // quarters are left out of the widget.
                            bool isLiabilityDueDateViolated = isLiabilityDateViolated(fleetDto.Can, fleetDto.FlNbr, fleetDto.FlExpCcyy, returnQuterStr.ConvertToInt(), fuelType);
                            if (isLiabilityDueDateViolated == false)
                            {
                                // Readable key for the original return: fleet, year, quarter and
                                // fuel type joined with " # " after an ORIG tag.
                                string returnOrigencp = "ORIG # " + fleetDto.FlNbr.ToString()
                                                   + " # " + fleetDto.FlExpCcyy.ToString()
                                                   + " # " + returnQuterStr.ToString()
                                                   + " # " + fuelType.ToString();


                                // The key is prefixed with TAX, OPEN, 0 and the account number,
                                // then passed to getCelticEncrypted; the result becomes the last
                                // column of the row.
                                encrypted = _ServiceUtil.getCelticEncrypted("TAX".ToString() + " # OPEN # 0 # "
                                                              + fleetDto.Can.ToString() + " # " + returnOrigencp);
                                // For original rows, checkAmended is always 0, fmTransTypeDesc is
                                // always empty and balance is always 0.00 as formatted by
                                // amtToString.
                                datesInRange = new string[]{fleetDto.Can.ToString(),
                                                                    fleetDto.FlNbr.ToString("000"),
                                                                    fleetDto.FlExpCcyy.ToString(),
                                                                    returnQuterStr,checkAmended.ToString(),
                                                                    fuelType,
                                                                    fmTransTypeDesc,
                                                                    balance.amtToString(true),
                                                                    string.Empty,
                                                        "ORIGINAL RETURN",encrypted};
                                
                                listDatesInRange.Add(datesInRange);
                            }
                        }
                    }
                }
            }

            // Second pass: lists the account's returns with status PAID and passes -1 or empty
            // values for the other arguments. Each return that passes the liability check becomes
            // an amendment row.
            var tax_returns_1 = _dashboardQueryService.SelectTaxReturnInquiry(webContext.AccountNumber, -1, -1, -1, string.Empty, -1, -1, "PAID", false);

            for (int i = 0; i < tax_returns_1.Length; i++)
            {
                IfTaxReturnDto app = tax_returns_1[i];
                // Uses the same exclusion as the original rows, but with the paid return's own
                // fleet, year, quarter and fuel type.
                bool isLiabilityDateExists = isLiabilityDateViolated(app.Can, app.FleetNo, app.ReturnYear, app.ReturnQtr, app.FuelType);
                if(isLiabilityDateExists == false)
                {
                    // Built like the original key, but with an AMND tag and values taken from the
                    // paid return.
                    string returnCfgElement = "AMND # " + app.FleetNo.ToString()
                                                + " # " + app.ReturnYear.ToString()
                                                + " # " + app.ReturnQtr.ToString()
                                                + " # " + app.FuelType.ToString();

                    string encrypted = _ServiceUtil.getCelticEncrypted("TAX".ToString() + " # OPEN # 0 # "
                                                      + app.Can.ToString() + " # " + returnCfgElement);
                    // Status is fixed to PAID, the amount comes from LeeWayM and the amend number
                    // fills the position that is empty for original rows.
                    datesInRange = new string[]{app.Can.ToString(), app.FleetNo.ToString("000"),
                                                     app.ReturnYear.ToString(),app.ReturnQtr.ToString(),
                                                     app.NbrMonthsLate.ToString(),app.FuelType,
                                                     "PAID",
                                                    app.LeeWayM.amtToString(true),
                                                    app.AmendNbr.ToString(),"AMENDMENT RETURN",
                                                    encrypted};
                    listDatesInRange.Add(datesInRange);
                }
            }
            // Original rows come first, in fleet, fuel type and quarter order, followed by the
            // paid returns in the order the query returned them.
            return Json(new { data = listDatesInRange });
        }

        /// <summary>
        /// Returns true only when all of these hold: the fleet exists, a quarter covering its
        /// liability date is found, that quarter is later than (returnYear, returnQtr), and no tax
        /// return exists for this combination. Example: if the liability date falls in quarter 3 of
        /// 2023 and there is no return, then 2023 quarter 2 and any 2022 quarter give true, while
        /// 2023 quarters 3 and 4 give false.
        /// </summary>
        private bool isLiabilityDateViolated(int can,
            int fleetNo,
            int returnYear,
            int returnQtr,
            string fuelType)
        {
            bool isLiabilitydateViolated = false;
            // An unknown fleet gives false, so the quarter is shown.
            var fleetDto = _iIFTAQueryServices.getFleet(can, fleetNo, returnYear);
            if(fleetDto != null)
            {
                // This return is fetched before it is known to be needed, and it is used only in
                // the final condition.
                var taxReturnDto = _dashboardQueryService.getTaxReturnDto(can, fleetNo, returnYear, returnQtr, fuelType);            
                // The quarter containing the liability date; null when no quarter row covers that
                // date, which leaves the result false.
                var quartersDto = GiveCurrentQtr(fleetDto.LiabilityDate);
                if (quartersDto != null)
                {
                    // QuaterNo is a string, so Convert.ToInt32 throws if it is not numeric. The
                    // comparison orders by year first, then by quarter within the same year.
                    if ((quartersDto.ReturnYear > returnYear
                                                || (quartersDto.ReturnYear == returnYear && Convert.ToInt32(quartersDto.QuaterNo) > returnQtr))
                                                && taxReturnDto == null)

                    {
                        isLiabilitydateViolated = true;
                    }
                }
            }
            return isLiabilitydateViolated;
        }

        /// <summary>
        /// Returns the QuaterNo of every quarter of returnYr whose end date is on or after
        /// fleetEffDate and strictly before currentDate, in the order GetQuaters returns them.
        /// Example: with an effective date of 10 February, today 15 August, and quarters ending
        /// "0331", "0630" and "0930" of the same year, the first two are kept and the third is not.
        /// </summary>
        private ArrayList findOutReturnQtrForDashboard(DateTime fleetEffDate, DateTime currentDate, int returnYr)

        {
            ArrayList returnQuaters = new ArrayList();
            CdQuaterDto[] cdQTRs = _dashboardQueryService.GetQuaters(returnYr);
            for (int c = 0; c < cdQTRs.Length; c++)
            {
                CdQuaterDto appCdQtr = cdQTRs[c];
                int currentYear = appCdQtr.ReturnYear;
                // Quarter 4's end month-day is placed in the year after ReturnYear, using the same
                // rule as GiveCurrentQtr.
                if (StringUtil.ConvertToInt(appCdQtr.QuaterNo) == 4)
                {
                    currentYear = appCdQtr.ReturnYear + 1;
                }
                // EndMonthDay is read as MMDD: the first two characters give the month and the
                // rest give the day. A value that does not form a valid date makes the DateTime
                // constructor throw.
                DateTime qtrEndDate = new DateTime(currentYear,
                    Convert.ToInt32(appCdQtr.EndMonthDay.Substring(0, 2)),
                    Convert.ToInt32(appCdQtr.EndMonthDay.Substring(2)));

                bool cndOne = true;
                // A quarter that ended before the fleet became effective is skipped, while one
                // ending exactly on the effective date is kept.
                if (qtrEndDate < fleetEffDate)
                {
                    cndOne = false;
                }

                bool cndTwo = true;
                // A quarter that ends today or later is still open and is not returned.
                if (qtrEndDate > currentDate || qtrEndDate == currentDate)
                {
                    cndTwo = false;
                }

                // The non-short-circuit & behaves like && here, because both flags are plain
                // booleans that are already computed.
                if (cndOne & cndTwo)
                {
                    returnQuaters.Add(appCdQtr.QuaterNo);
                }
            }

            return returnQuaters;
        }

        /// <summary>
        /// Searches only the quarter rows returned for the date's calendar year and returns the
        /// first one whose begin-to-end range contains the date, inclusive at both ends. It returns
        /// null when no row matches.
        /// </summary>
        public CdQuaterDto GiveCurrentQtr(DateTime currentdate)
        {

            CdQuaterDto currentQtr = null;
            var cdQuaters = _dashboardQueryService.GetQuaters(currentdate.Year);
            for (int i = 0; i < cdQuaters.Length; i++)
            {
                // The begin date always uses ReturnYear, while the end date uses ReturnYear + 1
                // for quarter 4, so that quarter's range runs into the next year.
                DateTime bDate = CdQuaterDto.getCompleteDate(cdQuaters[i].BeginMonthDay,
                    cdQuaters[i].ReturnYear);
                DateTime eDate = CdQuaterDto.getCompleteDate(cdQuaters[i].EndMonthDay,
                    Convert.ToInt32(cdQuaters[i].QuaterNo.Trim()) == 4
                    ? (cdQuaters[i].ReturnYear + 1) : cdQuaters[i].ReturnYear);
                // Comparing .Date values drops the time, so a timestamp late on a quarter's last
                // day still matches.
                if (currentdate.Date >= bDate.Date && currentdate.Date <= eDate.Date)
                {
                    currentQtr = cdQuaters[i];
                    break;
                }
            }

            return currentQtr;
        }
        #endregion

        #region Audit Tracking Dashboard

        #region Audit ToDo Widget

        /// <summary>
        /// Appends one view model per row of the account's audit schedule to the caller's list,
        /// then builds and evaluates their to-do items. The two ForEach calls run over the whole
        /// list, so entries already in it before the call also get items added and evaluated.
        /// </summary>
        private void LoadAuditTrackingDetails(string accountNbr, List<AuditTrackingDashboardVM> auditTrackingVM)
        {
            Dictionary<string, string> audStstusCodes = _CodeTableQueryService.getAllCodeTable("AUDSTAT", webContext.UserLanguagePref);
            Dictionary<string, string> audAppTypeCodes = _CodeTableQueryService.getAllCodeTable("AUTOPTYPE", webContext.UserLanguagePref);
            DataSet audtScheduleDS = null;
            // The account number string is converted to int, and an empty status array and empty
            // strings are passed for the remaining filters.
            audtScheduleDS = _dashboardQueryService.getAtAudScheduleDtos(Utility.Standard.Util.StringUtil.ConvertToInt(accountNbr),
                 new List<string>().ToArray(),string.Empty, string.Empty, string.Empty,string.Empty);
            // A null DataSet leaves the list untouched. Otherwise Tables[0] is read directly.
            if (audtScheduleDS != null)
            {

                foreach (DataRow dr in audtScheduleDS.Tables[0].Rows)
                {
                    AuditTrackingDashboardVM auditFormData = new AuditTrackingDashboardVM();
                    // Field<int> throws if AUD_ID is DBNull.
                    auditFormData.AuditId = dr.Field<int>("AUD_ID");
                    setAuditToDWarningoWidget(auditFormData, dr);
                    setAuditToDoWidgetData(auditFormData, dr);
                    auditTrackingVM.Add(auditFormData);
                }
                // The items must be added before setAuditToDoWidget runs, because that method only
                // walks the existing AuditModuleVM entries and matches them by label.
                auditTrackingVM.ForEach(x => loadAuditToDoWidget(x));
                auditTrackingVM.ForEach(x => setAuditToDoWidget(x, x.AuditStatus));
            }
        }

        /// <summary>
        /// Returns true when the questionnaire query returns at least one row. As a side effect,
        /// the assignment inside the Select lambda runs for every row once ToList forces it, so
        /// QuestType ends up holding the last row's QUE_TYPE.
        /// </summary>
        private bool getAudQuestDto(string audiId, string queType, AuditTrackingDashboardVM auditTrackingVM)
        {
            DataSet auditQuestDS = null;
            auditQuestDS = _dashboardQueryService.getAtAudQuestDtos(queType, audiId);
        
            if (auditQuestDS != null)
            {
                List<string[]> nbrDatesInRanges = auditQuestDS.Tables[0].AsEnumerable().Select(t => new string[] { auditTrackingVM.QuestType = t.Field<object>("QUE_TYPE").ToString() }).ToList();


                // A count above zero only means that the query returned some row. The arrays
                // themselves are not used.
                if (nbrDatesInRanges.Count() > 0)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Loads schedules with account 0 and statuses COMP, EXRP and SUPV on every call, and
        /// reports whether any row's AUD_ID, converted to a string, equals auditId.
        /// </summary>
        private bool getAudTaxPayerDto(string auditId)
        {
            DataSet taxPayerDS = null;
            taxPayerDS = _dashboardQueryService.getAtAudScheduleDtos(0, new string[] {"COMP", "EXRP", "SUPV"}, string.Empty, string.Empty, string.Empty, string.Empty);
            if (taxPayerDS != null)
            {
                var isAudit = taxPayerDS.Tables[0].AsEnumerable().Any(row => auditId == row.Field<int>("AUD_ID").ToString());
                return isAudit;
            }
            return false;
        }

        /// <summary>
        /// Returns nothing. The Select lambda sets ModuleName to each row's MODULE_NAME in turn, so
        /// the last row wins, and with zero rows ModuleName keeps its previous value.
        /// </summary>
        private void getAudDoctDto(string audiId, string moduleName, AuditTrackingDashboardVM auditTrackingVM)
        {
            DataSet auditDocDS = null;
            auditDocDS = _dashboardQueryService.getAtAudDocDtos(moduleName, audiId);

            if (auditDocDS != null)
            {
                List<string[]> nbrDatesInRanges = auditDocDS.Tables[0].AsEnumerable().Select(t => new string[] { auditTrackingVM.ModuleName = t.Field<object>("MODULE_NAME").ToString() }).ToList();
            }
        }

        /// <summary>
        /// Maps the header columns. APPLICATION values IFTA, TAX and IFTAAUDIT, in any case, are
        /// all shown as IFTA, and ToString throws if that column is null.
        /// </summary>
        private void setAuditToDWarningoWidget(AuditTrackingDashboardVM auditTrackingDashboardVM, DataRow data)
        {
            auditTrackingDashboardVM.ApplicatiionType = (data.Field<string>("APPLICATION").ToString()).equalsIgnoreCaseOr(new[] { "IFTA", "TAX", "IFTAAUDIT" }) ? "IFTA" : data.Field<string>("APPLICATION").ToString();
            auditTrackingDashboardVM.AuditStatus = data.Field<object>("AUD_STAT_IND").ToString();
            // Padding and then converting back to short does not keep the zeros: for example, 7
            // becomes "007" and then 7 again. The same applies to the "00" month format on the
            // next line.
            auditTrackingDashboardVM.FleetNo = StringUtil.ConvertToShort(data.Field<short>("FL_NBR").ToString().PadLeft(3, '0'));
            auditTrackingDashboardVM.FleetExpiryMonth = StringUtil.ConvertToShort(data.Field<short>("FL_EXP_MM").ToString("00"));
            auditTrackingDashboardVM.FleetExpiryYear = StringUtil.ConvertToShort(data.Field<short>("FL_EXP_CCYY").ToString());
        }

        private void setAuditToDoWidgetData(AuditTrackingDashboardVM auditTrackingDashboardVM, DataRow dataRow)
        {
            // A DBNull column comes back as null from Field<object>, and ?? "" hands
            // ConvertToDateTime an empty string in that case.
            auditTrackingDashboardVM.NoaaEndDate = StringUtil.DateToString(StringUtil.ConvertToDateTime( dataRow.Field<object>("NOAA_DT") ?? ""));
            auditTrackingDashboardVM.NopaEndDate = StringUtil.DateToString(StringUtil.ConvertToDateTime( dataRow.Field<object>("NOPA_DT") ?? ""));
            auditTrackingDashboardVM.NoarEndDate = StringUtil.DateToString(StringUtil.ConvertToDateTime( dataRow.Field<object>("NOAR_DT") ?? ""));
            // The review flags are kept as raw strings; "Y" and blank values are tested later in
            // setAuditToDoWidget.
            auditTrackingDashboardVM.SupervisorReviewFlg = dataRow.Field<string>("RECONS_AS_F");
            auditTrackingDashboardVM.AdminReviewFlg = dataRow.Field<string>("RECONS_AA_F");
            auditTrackingDashboardVM.PnltyWaiveF = dataRow.Field<string>("PNLTY_WAIVE_F");
            auditTrackingDashboardVM.HearingFlg = dataRow.Field<string>("HEARING_F");
        }

        /// <summary>
        /// Sets each item's flags by matching its DocumentDesc against the resource labels. An item
        /// whose label matches no branch, or whose branch conditions all fail, keeps the defaults
        /// of a new AuditModuleVM. The admin item is evaluated only when the supervisor flag is
        /// "Y", and the penalty waiver item only when that flag is null or empty.
        /// </summary>
        private void setAuditToDoWidget(AuditTrackingDashboardVM auditTrackingVM, string audStatus = "")
        {
            for (int i = 0; i < auditTrackingVM.AuditModuleVM.Count(); i++)
            {
                if (auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblQuestionnaire)
                {
                    // The questionnaire item is visible and checked only when questionnaire rows
                    // exist for the audit.
                    bool isAudit = getAudQuestDto(auditTrackingVM.AuditId.ToString(), "Q", auditTrackingVM);
                    if (isAudit)
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = true;
                    }
                }

                else if(auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblAuditTaxPayer )
                {
                    // The tax payer item is visible but unchecked when the audit appears among the
                    // COMP, EXRP or SUPV schedules.
                    bool isAudit = getAudTaxPayerDto(auditTrackingVM.AuditId.ToString());
                    if (isAudit)
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = false;
                    }
                }

                else if (auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblAuditSubmitDoc)
                {
                    // The submit-document item is always made visible and is checked when
                    // ModuleName equals QUEST. ModuleName stays on the view model, so it reflects
                    // the last lookup that returned rows.
                    getAudDoctDto(auditTrackingVM.AuditId.ToString(), "QUEST", auditTrackingVM);

                    if (StringUtil.isNotBlankAny(auditTrackingVM.ModuleName) && StringUtil.equalsIgnoreCase(auditTrackingVM.ModuleName, "QUEST"))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = true;
                    }
                    else
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = false;
                    }
                }
                else if (auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblAuditReconsToSupervisor)
                {
                    // Deadline = NOAR date + AuditReconsiderationProcessDays, or DateTime.MinValue
                    // when there is no date. Example: with a NOAR date of day 0 and a setting of
                    // 30, the item counts as expired from just after midnight of day 30.
                    var DateOrMinValue = StringUtil.isNotEmpty(auditTrackingVM.NoarEndDate)
                        ? StringUtil.ConvertToDateTime(auditTrackingVM.NoarEndDate).AddDays((double)(Constants.UtilSettings.AuditReconsiderationProcessDays)) : System.DateTime.MinValue;

                    // The branch order matters. A blank supervisor flag shows an open item even
                    // past the deadline. Otherwise an elapsed deadline marks the item expired
                    // before "Y" can check it, and any other flag within the deadline leaves the
                    // item hidden.
                    if (string.IsNullOrWhiteSpace(auditTrackingVM.SupervisorReviewFlg))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = false;
                    }
                    else if (StringUtil.ConvertToDateTime(auditTrackingVM.NoarEndDate) != System.DateTime.MinValue && DateTime.Now > DateOrMinValue)
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsExipred = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(auditTrackingVM.SupervisorReviewFlg, "Y"))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = true;
                    }
                }
                else if (auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblAuditReconsToAdmin &&
                   StringUtil.equalsIgnoreCase(auditTrackingVM.SupervisorReviewFlg, "Y"))
                {
                    // The admin item measures its deadline from the NOPA date. It is open only
                    // when the audit status is ADMR and the admin flag is blank.
                    var DateOrMinValue = StringUtil.isNotEmpty(auditTrackingVM.NopaEndDate)
                        ? StringUtil.ConvertToDateTime(auditTrackingVM.NopaEndDate).AddDays((double)((Constants.UtilSettings.AuditReconsiderationProcessDays))) : System.DateTime.MinValue;

                    if (StringUtil.equalsIgnoreCaseOr(audStatus, new[] { "ADMR" }) && string.IsNullOrWhiteSpace(auditTrackingVM.AdminReviewFlg)
                        && StringUtil.equalsIgnoreCase(auditTrackingVM.SupervisorReviewFlg, "Y"))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = false;
                    }
                    else if (StringUtil.ConvertToDateTime(auditTrackingVM.NopaEndDate) != System.DateTime.MinValue && DateTime.Now > DateOrMinValue)
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsExipred = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(auditTrackingVM.AdminReviewFlg, "Y"))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = true;
                    }
                }
                else if (auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblAuditReqPaneltyWaiver && string.IsNullOrEmpty(auditTrackingVM.SupervisorReviewFlg))
                {
                    // The penalty waiver item also uses the NOPA date. It is open only when the
                    // status is ADMR, and it is checked when PnltyWaiveF is "Y" and the deadline
                    // has not passed.
                    var DateOrMinValue = StringUtil.isNotEmpty(auditTrackingVM.NopaEndDate)
                        ? StringUtil.ConvertToDateTime(auditTrackingVM.NopaEndDate).AddDays((double)((Constants.UtilSettings.AuditReconsiderationProcessDays))) : System.DateTime.MinValue;
                    if (StringUtil.equalsIgnoreCaseOr(audStatus, new[] { "ADMR" }) 
                        && string.IsNullOrWhiteSpace(auditTrackingVM.SupervisorReviewFlg))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = false;
                    }
                    else if (StringUtil.ConvertToDateTime(auditTrackingVM.NopaEndDate) != System.DateTime.MinValue && DateTime.Now > DateOrMinValue)
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsExipred = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(auditTrackingVM.PnltyWaiveF, "Y"))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = true;
                    }
                }
                else if (auditTrackingVM.AuditModuleVM[i].DocumentDesc == AppResources.lblAuditReqhearing)
                {
                    // The hearing item uses the NOAA date. With status EXRP, the hearing flag
                    // alone decides between open and checked, so the expiry branch is reached only
                    // for other statuses.
                    var DateOrMinValue = StringUtil.isNotEmpty(auditTrackingVM.NoaaEndDate)
                        ? StringUtil.ConvertToDateTime(auditTrackingVM.NoaaEndDate).AddDays((double)((Constants.UtilSettings.AuditReconsiderationProcessDays))) : System.DateTime.MinValue;
                    if (StringUtil.equalsIgnoreCaseOr(audStatus, new[] { "EXRP" })
                        && string.IsNullOrWhiteSpace(auditTrackingVM.HearingFlg))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = false;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(audStatus, new[] { "EXRP" })
                        && !string.IsNullOrWhiteSpace(auditTrackingVM.HearingFlg))
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsChecked = true;
                    }
                    else if (StringUtil.ConvertToDateTime(auditTrackingVM.NoaaEndDate) != System.DateTime.MinValue && DateTime.Now > DateOrMinValue)
                    {
                        auditTrackingVM.AuditModuleVM[i].IsVisible = true;
                        auditTrackingVM.AuditModuleVM[i].IsExipred = true;
                    }
                }


            }
        }

        /// <summary>
        /// Appends seven items in a fixed order, one per label, to the existing AuditModuleVM
        /// collection. Calling it twice for the same model adds duplicates.
        /// </summary>
        private void loadAuditToDoWidget(AuditTrackingDashboardVM auditTrackingVM)
        {
            List<string> sampleList = new List<string> { AppResources.lblQuestionnaire,
                                                        AppResources.lblAuditSubmitDoc,
                                                        AppResources.lblAuditReconsToSupervisor,
                                                        AppResources.lblAuditReconsToAdmin,
                                                        AppResources.lblAuditReqPaneltyWaiver,
                                                        AppResources.lblAuditReqhearing,
                                                        AppResources.lblAuditTaxPayer };
            sampleList.ForEach(x =>
            {
                AuditModuleVM auditModuleVM = new AuditModuleVM();
                auditModuleVM.DocumentDesc = x;

                auditTrackingVM.AuditModuleVM.Add(auditModuleVM);
            });
        }
        #endregion
        /// <summary>
        /// Reads pageName and Id from the query string, stores the audit id and tab ids, then picks
        /// the target page by matching pageName against the same labels the to-do items use. If
        /// nothing matches, nextAction stays empty and is still passed to the redirect.
        /// </summary>
        public ActionResult HandleAuditQuickLinks()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            ActionResult actionResult = null;
            string nextAction = string.Empty;
            string pageName = Constants.AppUtil.getQueryStringValue("pageName");
            string auditId = Constants.AppUtil.getQueryStringValue("Id");
            // Both tab ids travel with sessionContext into the redirect below.
            sessionContext.DefaultTabId = "24";
            sessionContext.NextTabId = "4";
            webContext.AuditId = StringUtil.ConvertToInt(auditId);

            if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblQuestionnaire))
            {
                sessionContext.SupplementDescHeader = AppResources.lblQuestionnaire;
                // Every target URL has the form StartUrl + audit tracking path +
                // "/WebUser/ProcessRequest/" + the DisplayPage enum name.
                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                     + "/WebUser/ProcessRequest/"
                     + ControllerConstants.DisplayPage.AT_QUESTIONNAIRE.ToString());
            }
            else if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblAuditSubmitDoc))
            {
                // Only some branches set IrpFunction. The questionnaire and tax payer branches
                // leave whatever value webContext already holds.
                webContext.IrpFunction = "AT_DOC_COLLECTION";
                sessionContext.SupplementDescHeader = AppResources.lblAuditSubmitDoc;
                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                     + "/WebUser/ProcessRequest/"
                     + ControllerConstants.DisplayPage.AT_AUDIT_TRUCK_SUBMIT_DOCS.ToString());
            }
            else if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblAuditTaxPayer))
            {
                sessionContext.SupplementDescHeader = AppResources.lblAuditTaxPayer;
                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                     + "/WebUser/ProcessRequest/"
                     + ControllerConstants.DisplayPage.AT_AUDIT_TAXPAYER.ToString());

            }
            else if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblAuditReconsToSupervisor))
            {
                webContext.IrpFunction = "AT_REQUEST_RECONSIDERATION";
                sessionContext.SupplementDescHeader = AppResources.lblAuditReconsToSupervisor;

                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                         + "/WebUser/ProcessRequest/"
                         + ControllerConstants.DisplayPage.AT_RECONSIDERATION_SUPERVISOR_ASSESS.ToString());
            }
            else if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblAuditReconsToAdmin))
            {
                // Admin reconsideration uses the same function and page as the supervisor branch,
                // and only the header text differs.
                webContext.IrpFunction = "AT_REQUEST_RECONSIDERATION";
                sessionContext.SupplementDescHeader = AppResources.lblAuditReconsToAdmin;

                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                         + "/WebUser/ProcessRequest/"
                         + ControllerConstants.DisplayPage.AT_RECONSIDERATION_SUPERVISOR_ASSESS.ToString());


            }
            else if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblAuditReqPaneltyWaiver))
            {
                webContext.IrpFunction = "AT_REQUEST_PENALTY_WAIVER";
                sessionContext.SupplementDescHeader = AppResources.lblAuditReqPaneltyWaiver;

                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                         + "/WebUser/ProcessRequest/"
                         + ControllerConstants.DisplayPage.AT_PENALTY.ToString());

            }
            else if (StringUtil.equalsIgnoreCase(pageName, AppResources.lblAuditReqhearing))
            {
                webContext.IrpFunction = "AT_REQUEST_HEARING";
                sessionContext.SupplementDescHeader = AppResources.lblAuditReqhearing;

                nextAction = (Constants.UtilSettings.StartUrl + Constants.UtilSettings._AuditTrackingPath
                         + "/WebUser/ProcessRequest/"
                         + ControllerConstants.DisplayPage.AT_HEARING.ToString());
            }

            // sessionContext carries the tabs and the header chosen above into the redirect.
            actionResult = _BasePageController.RedirectToAuditTrackingBydb(nextAction, sessionContext);

            return actionResult;
        }

        #endregion
    }
}
