/*
 * Builds the weight-group inquiry screens: a paged, sortable grid of weight groups by supplement,
 * and the model for one group's inquiry page. The grid action reads search fields from the posted
 * form, pages and sorts through getWeightGroupSupplementBaseList, and returns DataTables-style
 * JSON in which each row carries a link value from _serviceUtil.getZenleVikForUrl. The two fill
 * methods load fleet, group header, supplement and weight data from the query services into the
 * WeightGroupVM passed in. Both then order the weight rows with sortWeightVM, which must run after
 * WeightList has been built, because it reads that list and returns a new one.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    #region using
    using GenServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Util;
    using IRPServiceLayer.Standard.Service.ICommand;
    using IRPServiceLayer.Standard.Service.IQuery;
    using Microsoft.AspNetCore.Mvc;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using Utility.Core;
    using Utility.Core.Interface;
    using Utility.Core.Models;
    using Utility.Core.Models.WeightGroup;
    using Utility.Core.MVC;
    using Utility.Standard.Dto.Errorcorrection;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Vo.Enterprise;
    #endregion

    public partial class WeightGroupController : BaseController
	{

        /// <summary>
        /// Answers the grid's server-side request: param supplies the paging start and sort
        /// columns, and Request.Form supplies the search criteria.
        /// </summary>
        public ActionResult getWeightGroupSupplementBaseListForGrid(JQueryDataTableParamModel param)
        {
            // A blank or whitespace-only field becomes -1. Any other value goes to Convert.ToInt32
            // or ToInt16, so a non-numeric value throws FormatException, and a value too large for
            // short throws OverflowException.
            int searchAccNo = string.Compare(Request.Form["AccountNo"].ToString().Trim(), string.Empty) == 0 ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            short searchFleetNo = string.Compare(Request.Form["FleetNo"].ToString().Trim(), string.Empty) == 0 ? (short)-1 : Convert.ToInt16(Request.Form["FleetNo"]);
            short SearchExpMonth = string.Compare(Request.Form["FleetExpMonth"].ToString().Trim(), string.Empty) == 0 ? (short)-1 : Convert.ToInt16(Request.Form["FleetExpMonth"]);
            short SearchExpYear = string.Compare(Request.Form["FleetExpYear"].ToString().Trim(), string.Empty) == 0 ? (short)-1 : Convert.ToInt16(Request.Form["FleetExpYear"]);
            short searchSupplNo = string.Compare(Request.Form["SupplementNo"].ToString().Trim(), string.Empty) == 0 ? (short)-1 : Convert.ToInt16(Request.Form["SupplementNo"]);
            int searchWeightGroupNo = string.Compare(Request.Form["WgtGroupNo"].ToString().Trim(), string.Empty) == 0 ? -1 : Convert.ToInt32(Request.Form["WgtGroupNo"]);
            DataSet dataSet = null;
            int totalCount = -1;
            SortDirection sortDirection = SortDirection.Ascending;
            string sortExpression = string.Empty;
            string[] primaryColumns = { "ACCOUNT_NBR",
                                                "FL_NBR",
                                                "FL_EXP_CCYY",
                                                "SUP_NBR",
                                                "WGT_GROUP_NBR"};

            // Fills sortExpression and sortDirection from the grid's sort request, using
            // primaryColumns as the columns on offer.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, primaryColumns, out sortExpression, out sortDirection);

            //For Default Sorting
            if (string.IsNullOrWhiteSpace(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }

            // The page number is 1-based and counts blocks of UtilSettings.BlockSize rows: with a
            // block size of 100 and iDisplayStart 200, page 3 is requested. totalCount goes in as
            // -1 and is set by the service through ref. FleetExpMonth is read from the form but is
            // not among the arguments.
            dataSet = getWeightGroupSupplementBaseList(searchAccNo, searchFleetNo, SearchExpYear, searchWeightGroupNo, searchSupplNo, param.iDisplayStart / UtilSettings.BlockSize + 1, sortExpression, sortDirection, ref totalCount);
            string encryptedQueryStr = string.Empty;
            // The url value is filled only when the page holds exactly one row; for zero or
            // several rows it stays empty.
            if (dataSet.Tables[0].Rows.Count == 1)
            {
                // Key parts are joined with Constants.CmndStrSep in a fixed order: page name,
                // account, fleet, expiry year, expiry month, supplement and weight group. SUP_NBR
                // goes through Convert.ToInt32, which drops any leading zeros.
                encryptedQueryStr = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry.ToString() + Constants.CmndStrSep + dataSet.Tables[0].Rows[0]["ACCOUNT_NBR"] + Constants.CmndStrSep +
                                                                                                              dataSet.Tables[0].Rows[0]["FL_NBR"] + Constants.CmndStrSep +
                                                                                                              dataSet.Tables[0].Rows[0]["Fl_EXP_CCYY"] + Constants.CmndStrSep +
                                                                                                              dataSet.Tables[0].Rows[0]["FL_EXP_MM"] + Constants.CmndStrSep +
                                                                                                              Convert.ToInt32(dataSet.Tables[0].Rows[0]["SUP_NBR"]) + Constants.CmndStrSep +
                                                                                                              dataSet.Tables[0].Rows[0]["WGT_GROUP_NBR"]);
            }

            // Each row becomes a string array in column order. The first cell is empty, and the
            // last cell holds a link value built the same way as the single-row url. Fleet and
            // supplement numbers are padded to three digits (7 becomes "007"), and the expiry
            // shows as month/year (3 and 2024 give "03/2024").
            var resultData = (from t in dataSet.Tables[0].AsEnumerable()

                              select new string[]{
                                    string.Empty,
                                    t.Field<object>("ACCOUNT_NBR").ToString(),
                                    t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                                    t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0') + "/" +
                                    t.Field<object>("Fl_EXP_CCYY").ToString(),
                                    t.Field<object>("SUP_NBR").ToString().PadLeft(3,'0'),
                                    t.Field<object>("WGT_GROUP_NBR").ToString(),
                                    _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry.ToString() + Constants.CmndStrSep + 
                                                                           t.Field<object>("ACCOUNT_NBR").ToString() + Constants.CmndStrSep +
                                                                           t.Field<object>("FL_NBR").ToString() + Constants.CmndStrSep  +
                                                                           t.Field<object>("Fl_EXP_CCYY").ToString() + Constants.CmndStrSep  +
                                                                           t.Field<object>("FL_EXP_MM").ToString() + Constants.CmndStrSep +
                                                                           Convert.ToInt32(t.Field<object>("SUP_NBR")) + Constants.CmndStrSep  +
                                                                           t.Field<object>("WGT_GROUP_NBR").ToString())
                                });


            // iTotalRecords and iTotalDisplayRecords both report the service's total.
            // isDisplayRecUpdation is true only when that total exceeds CLIENT_SIDE_MAX_RECORDS.
            // The single-row url is URL-decoded before it is returned.
            return Json(new { param.sEcho, iTotalRecords = totalCount, iTotalDisplayRecords = totalCount, aaData = resultData, 
                              isDisplayRecUpdation=(totalCount > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS)), url = HttpUtility.UrlDecode(encryptedQueryStr)});
        }

        /// <summary>
        /// Passes the criteria to commonSearchWeightGroupSuppDS with UtilSettings.BlockSize as the
        /// page size and returns the DataSet unchanged. currentIndex is the 1-based page number
        /// worked out by the caller.
        /// </summary>
        protected DataSet getWeightGroupSupplementBaseList(int AccountNo, short FleetNo, short FleetExpYear, int WgtGroupNo, short SupplementNo,
                                           int currentIndex, string sortingText, SortDirection sortDirection, ref int totalCount)
        {
            AppErrors appErrors = new AppErrors();
            DataSet dataSet = null;
            int MaxRows = UtilSettings.BlockSize;

            // totalCount is handed through by ref, so the caller's variable receives the count the
            // service sets.
            dataSet = _iWeightGroupQueryService.commonSearchWeightGroupSuppDS(AccountNo, FleetNo, FleetExpYear,
                WgtGroupNo, SupplementNo, currentIndex, sortingText, sortDirection, MaxRows, ref totalCount);

            return dataSet;
        }

        /// <summary>
        /// Fills the inquiry model for one weight group as it stood at a given supplement. Weights
        /// stored for that supplement or earlier are combined with default weights for any other
        /// jurisdiction found in the fleet's mileage.
        /// </summary>
        public void fillWeightGroupSupplementBaseInquiry(WeightGroupVM mdlWgtGroup)
        {
            List<WeightDto> weightDtoList = new List<WeightDto>();
            List<string> listOfSearchedJurs = new List<string>();
            // A null result becomes an empty array, so the later loops simply skip when there is
            // no mileage.
            MileageDto[] mileages = _iWeightGroupQueryService.searchMileage((int)mdlWgtGroup.AccountNo, StringUtil.ConvertToShort(mdlWgtGroup.FleetNo), (short)mdlWgtGroup.FleetExpYear, Convert.ToInt16(mdlWgtGroup.FleetExpMonth)) ?? new MileageDto[0];
            if (mileages != null && mileages.Length > 0)
            {
                // The mileage order set here is the order in which default weight rows are added
                // further down.
                mileages = _iMileageQueryService.sortMileageDto(mileages, true);
            }
            WeightGroupDto wgtGrpDto = _iWeightGroupQueryService.fetchWeightGroupForInquiry((int)mdlWgtGroup.AccountNo, StringUtil.ConvertToShort(mdlWgtGroup.FleetNo), (int)mdlWgtGroup.WgtGroupNo);
            FleetDto fleetDto = _iFleetQueryService.getFleet((int)mdlWgtGroup.AccountNo, StringUtil.ConvertToShort(mdlWgtGroup.FleetNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth));
            // Fleet and supplement details are optional: when their lookups return null, the
            // matching model fields are left as they were.
            if (fleetDto != null)
            {
                // A USDOT number above zero is padded to nine digits (12345 gives "000012345");
                // zero or less gives an empty string.
                mdlWgtGroup.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
                mdlWgtGroup.fleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);
                mdlWgtGroup.Tin = fleetDto.TinNbr;
            }
            SupplementDto supplementdto = _iSupplementQueryService.getSupplement((int)mdlWgtGroup.AccountNo, StringUtil.ConvertToShort(mdlWgtGroup.FleetNo), (short)mdlWgtGroup.FleetExpYear, Convert.ToInt16(mdlWgtGroup.FleetExpMonth), StringUtil.ConvertToShort(mdlWgtGroup.SupplementNo));
            if (supplementdto != null)
            {
                mdlWgtGroup.SupplementEffDate = supplementdto.SuppEffDate;
            }

            foreach (MileageDto mileage in mileages)
            {
                // Looks up the stored weight of each mileage jurisdiction for this group and
                // supplement.
                WeightDto weight = _iWeightGroupQueryService.fetchWeightGroupSelection((int)mdlWgtGroup.AccountNo, StringUtil.ConvertToShort(mdlWgtGroup.FleetNo), (int)mdlWgtGroup.WgtGroupNo, mileage.Jur, (short)mdlWgtGroup.FleetExpYear, Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                if (weight != null)
                {
                    // A stored weight is kept only if its fleet year is earlier than the requested
                    // one, or the year is the same and its supplement number is no later. For
                    // example, at year 2024 and supplement 3, weights from 2024 supplement 2 or
                    // 2023 supplement 9 are kept, but 2024 supplement 4 is dropped.
                    if (weight.FltExpCcYy < mdlWgtGroup.FleetExpYear || (weight.FltExpCcYy == mdlWgtGroup.FleetExpYear && weight.SupNbr <= Convert.ToInt16(mdlWgtGroup.SupplementNo)))
                    {
                        weightDtoList.Add(weight);
                    }
                }
            }
            mdlWgtGroup.MaxGrossWeight = wgtGrpDto.MaxGrossWgtQ.ToString();
            mdlWgtGroup.MaxGrossWeightCA = wgtGrpDto.MaxGrossWgtKgs.ToString();
            // Only an indicator of "P" after trimming gives a power-unit group; any other value
            // gives semi-trailer.
            mdlWgtGroup.WgtGroupType = wgtGrpDto.WgtGrpTypeInd.Trim().Equals("P") ? WgtGrpType.PowerUnit : WgtGrpType.SemiTrailer;
            if (fleetDto != null)
            {
                mdlWgtGroup.LegalName = fleetDto.RegistrantName;
                mdlWgtGroup.DBA = fleetDto.DBA;
            }

            if (supplementdto != null)
            {
                // Supplement types "EOD" and "EOU" get fixed resource labels, with "EOD" further
                // split by the correction's operation type. Any other non-empty type is described
                // from the SUPPTYPE code table, and a null or empty type leaves the description
                // unset.
                if (StringUtil.equalsIgnoreCase(supplementdto.SuppTypeInd, "EOD"))
                {
                    CorrectionDto errorDto = _iErrorCorrectionQueryService.getCorDetails(supplementdto.UId);
                    if (StringUtil.equalsIgnoreCase(errorDto.OperationType, "VEHICLE"))
                    {
                        mdlWgtGroup.SupplementDesc = AppResources.lblErrorDoVehicle;
                    }
                    else if (StringUtil.equalsIgnoreCase(errorDto.OperationType, "MILEAGE"))
                    {
                        mdlWgtGroup.SupplementDesc = AppResources.lblErrorDoDistance;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(supplementdto.SuppTypeInd, "EOU"))
                {
                    mdlWgtGroup.SupplementDesc = AppResources.lblErrorUndoVehicle;
                }
                else { if (supplementdto.SuppTypeInd != null && !supplementdto.SuppTypeInd.Equals(string.Empty)) { mdlWgtGroup.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementdto.SuppTypeInd, webContext.UserLanguagePref); } }
            }
            // Adds a default weight row for each mileage jurisdiction that has no row yet.
            // weightDtoList grows inside this loop, so a jurisdiction listed twice in mileages
            // gets only one row.
            bool skipJuris = false;
            foreach (MileageDto mileage in mileages)
            {
                foreach (WeightDto existingWeights in weightDtoList)
                {
                    // A jurisdiction is skipped when an entry already in the list carries it, or
                    // when the mileage's supplement number is above the requested one. Both tests
                    // run only inside this inner loop, so nothing is skipped while the list is
                    // still empty.
                    if (mileage.Jur.Equals(existingWeights.Juris) || mileage.SuppNumber > Convert.ToInt16(mdlWgtGroup.SupplementNo))
                    {
                        skipJuris = true;
                        break;
                    }
                }
                if (!skipJuris)
                {
                    // The default row takes the group header's current and old maximum gross
                    // weights, its fleet year and its supplement number. The kilogram weight is
                    // copied only when Constants.checkWgtInKgs is set.
                    WeightDto weightObject = new WeightDto();
                    weightObject.Juris = mileage.Jur;

                    weightObject.OldWgtQ = wgtGrpDto.getOldMaxGrossWgtQ();
                    weightObject.WgtQ = wgtGrpDto.MaxGrossWgtQ;
                    if (Constants.checkWgtInKgs)
                    {
                        weightObject.WgtKgs = wgtGrpDto.MaxGrossWgtKgs;
                    }

                    weightObject.FltExpCcYy = wgtGrpDto.FltExpCcYy;
                    weightObject.SupNbr = wgtGrpDto.SupNbr;
                    weightDtoList.Add(weightObject);
                    listOfSearchedJurs.Add(mileage.Jur);
                }
                // Reset so that one skipped jurisdiction does not carry over to the next.
                skipJuris = false;
            }
            // The flag passed is false only when WgtGroupType equals "P", ignoring case; otherwise
            // it is true.
            mdlWgtGroup.WeightList = mdlWgtGroup.getWeightsModelFromDtos(weightDtoList, StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "P") ? false : true);

            mdlWgtGroup.WeightList = sortWeightVM(mdlWgtGroup);
            // The stored weights of this exact supplement supply the audit fields. If the first
            // row has a non-blank last-update user, that row is used; otherwise the group header's
            // values are used.
            var weightListFromDb = _iWeightGroupQueryService.fetchWeightInquiryUsingSuppNbr((int)mdlWgtGroup.AccountNo, StringUtil.ConvertToShort(mdlWgtGroup.FleetNo), (short)mdlWgtGroup.FleetExpYear, Convert.ToInt16(mdlWgtGroup.FleetExpMonth), StringUtil.ConvertToShort(mdlWgtGroup.SupplementNo), (int)mdlWgtGroup.WgtGroupNo).ToList();
            if (weightListFromDb != null && weightListFromDb.Count > 0 && StringUtil.isNotBlank(weightListFromDb[0].LastUpdUserId))
            {
                // ViewBag receives the full user id, while the model receives the form cut down by
                // AppUtil.TruncatedUserId.
                ViewBag.LastUpdateUserId = weightListFromDb[0].LastUpdUserId.ToString();
                mdlWgtGroup.LastUpdatedUserId = AppUtil.TruncatedUserId(weightListFromDb[0].LastUpdUserId.ToString());
                mdlWgtGroup.LastUpdatedTimeStamp = StringUtil.DateTimeToString(weightListFromDb[0].LastUpdTs);
                mdlWgtGroup.OfficeId = weightListFromDb[0].OfficeId;
            }
            else
            {
                ViewBag.LastUpdateUserId = wgtGrpDto.LastUpdUserId.ToString();
                mdlWgtGroup.LastUpdatedUserId = AppUtil.TruncatedUserId((wgtGrpDto.LastUpdUserId.ToString()));               
                mdlWgtGroup.LastUpdatedTimeStamp = StringUtil.DateTimeToString(wgtGrpDto.LastUpdTs);
                mdlWgtGroup.OfficeId = (wgtGrpDto.OfficeId);
            }
        }

        /// <summary>
        /// Fills the inquiry model of a weight group outside any one supplement: fleet, group
        /// header and the latest stored weight of each jurisdiction, sorted as on the supplement
        /// inquiry.
        /// </summary>
        public void fillWeigtGroupInqiry(WeightGroupVM mdlWgtGroup)
        {
            // The fleet number is converted once and reused by every lookup below.
            short fleetNo = StringUtil.ConvertToShort(mdlWgtGroup.FleetNo);
            WeightGroupDto wgtGrpDto = _iWeightGroupQueryService.fetchWeightGroupForInquiry((int)mdlWgtGroup.AccountNo, fleetNo, (int)mdlWgtGroup.WgtGroupNo);
            FleetDto fleetDto = _iFleetQueryService.getFleet((int)mdlWgtGroup.AccountNo, fleetNo, Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth));
            if (fleetDto != null)
            {
                mdlWgtGroup.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
                mdlWgtGroup.fleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);
                mdlWgtGroup.Tin = fleetDto.TinNbr;
                mdlWgtGroup.LegalName = fleetDto.RegistrantName;
                mdlWgtGroup.DBA = fleetDto.DBA;
            }
            // Without a group header the page shows the fleet details and an empty weight list.
            // The header fields and audit fields are then left untouched.
            if (wgtGrpDto == null)
            {
                mdlWgtGroup.WeightList = new List<WeightVM>();
                return;
            }
            mdlWgtGroup.MaxGrossWeight = wgtGrpDto.MaxGrossWgtQ.ToString();
            mdlWgtGroup.MaxGrossWeightCA = wgtGrpDto.MaxGrossWgtKgs.ToString();
            mdlWgtGroup.WgtGroupType = wgtGrpDto.WgtGrpTypeInd.Trim().Equals("P") ? WgtGrpType.PowerUnit : WgtGrpType.SemiTrailer;
            WeightDto[] weights = _iWeightGroupQueryService.fetchWeightInquiry((int)mdlWgtGroup.AccountNo, fleetNo, (int)mdlWgtGroup.WgtGroupNo);
            // A null weight array is treated as empty, so the list conversion and the sort still
            // run.
            mdlWgtGroup.WeightList = mdlWgtGroup.getWeightsModelFromDtos((weights ?? new WeightDto[0]).ToList(), StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "P") ? false : true);
            mdlWgtGroup.WeightList = sortWeightVM(mdlWgtGroup);
            ViewBag.LastUpdateUserId = wgtGrpDto.LastUpdUserId.ToString();
            mdlWgtGroup.LastUpdatedUserId = AppUtil.TruncatedUserId(wgtGrpDto.LastUpdUserId.ToString());
            mdlWgtGroup.LastUpdatedTimeStamp = StringUtil.DateTimeToString(wgtGrpDto.LastUpdTs);
            mdlWgtGroup.OfficeId = wgtGrpDto.OfficeId;
        }

        /// <summary>
        /// Orders weight rows into groups. First comes the row of Constants.UtilSettings.BaseJuris,
        /// then the "C" and "U" groups in an order set by Constants.IsCanadianJurisdiction, then
        /// every other jurisdiction. Each of the last three groups is sorted by jurisdiction code.
        /// </summary>
        private List<WeightVM> sortWeightVM(WeightGroupVM mdlWgtGroup, bool isIncludeOtherJur = true)
        {
            List<WeightVM> listCanada = new List<WeightVM>();
            List<WeightVM> listUS = new List<WeightVM>();
            List<WeightVM> listInterNationalJuris = new List<WeightVM>();
            List<WeightVM> listOtherJuris = new List<WeightVM>();
            // Jurisdiction codes by country code, plus the non-IRP codes, are fetched on each
            // call. A code in the non-IRP list is never placed in the "U" or "C" group.
            List<string> listOfCanadaJuris = _iCdJurQueryService.getJurisByCountryCode("C");
            List<string> listOfUsJuris = _iCdJurQueryService.getJurisByCountryCode("U");
            List<string> listOfNonIrpJuris = _iCdJurQueryService.getJurisForNonIRP();
            foreach (WeightVM weightVM in mdlWgtGroup.WeightList)
            {
                // Rows for the base jurisdiction are inserted at position 0, so if several match,
                // the last one read comes first.
                if (Constants.UtilSettings.BaseJuris == weightVM.Juris)
                {
                    listCanada.Insert(0, weightVM);
                }
                else if (listOfUsJuris.Contains(weightVM.Juris) && !listOfNonIrpJuris.Contains(weightVM.Juris))
                {
                    listUS.Add(weightVM);
                }
                else if (listOfCanadaJuris.Contains(weightVM.Juris) && !listOfNonIrpJuris.Contains(weightVM.Juris))
                {
                    listInterNationalJuris.Add(weightVM);
                }
                else
                {
                    listOtherJuris.Add(weightVM);
                }
            }
            listUS = listUS.OrderBy(x => x.Juris).ToList();
            listInterNationalJuris = listInterNationalJuris.OrderBy(x => x.Juris).ToList();
            listOtherJuris = listOtherJuris.OrderBy(x => x.Juris).ToList();
            // For example, take rows for the base jurisdiction, a "C" code, a "U" code and an
            // unlisted code. With IsCanadianJurisdiction set, the result is base, C, U, unlisted;
            // without it, the result is base, U, C, unlisted.
            if (Constants.IsCanadianJurisdiction)
            {
                listCanada.AddRange(listInterNationalJuris);
                listCanada.AddRange(listUS);
            }
            else
            {
                listCanada.AddRange(listUS);
                listCanada.AddRange(listInterNationalJuris);
            }
            // Both callers use the default of true, so their results also include the other
            // jurisdictions.
            if (isIncludeOtherJur)
            {
                listCanada.AddRange(listOtherJuris);
            }
            return listCanada;
        }

    }
}
