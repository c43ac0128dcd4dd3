/*
 * Serves the mileage screens: a paged JSON feed for the mileage inquiry grid, a JSON endpoint that
 * turns a '#'-delimited request into a DMS popup script, and loaders that fill a MileageVM for
 * display. Each grid row carries a link string made by _serviceUtil.getZenleVikForUrl from the
 * page name and the fleet key, joined by Constants.CmndStrSep. MileageInquiryView_Load later
 * passes the "id" query value through getCelticDecryptionForUrl and splits it on the same
 * separator. When the first part matches the inquiry page name, it calls Mileage_details, which
 * gathers fleet, supplement, document and mileage data and hands the mileage rows to
 * mileageDtoToViewpnl for totals and comments. HandleMileageView dispatches postbacks by button
 * name, and MileageView_btnBack rebuilds the editable details page from the posted model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Comments;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
namespace IRPMvc.Core.Controllers
{
    using IRPServiceLayer.Standard.Service.IQuery;
    using Utility.Core.Models.Mileage;
    using Utility.Standard.Dto;
    using Utility.Standard.Dto.IRP;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Vo;
    using Utility.Standard.Vo.Enterprise;
    using Utility.Standard.Vo.IRP;
    using static Utility.Standard.Util.ControllerConstants;

    public partial class MileageController : BaseController
    {
        /// <summary>
        /// Answers one DataTables request with one page of matching fleets plus paging counts, and
        /// adds a ready-made detail link when the search finds exactly one fleet.
        /// </summary>
        public ActionResult getMileageInquiryListForGrid(JQueryDataTableParamModel param)
        {


            // A numeric filter is -1 when its posted field is blank after trimming; otherwise it
            // is parsed, so " 1234 " becomes 1234. The short fields use Convert.ToInt16, which
            // throws on text that is not a number within the short range.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt((string)Request.Form["AccountNo"]);
            short fleetNo = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16((string)Request.Form["FleetNo"]);
            short fleetExpMonth = Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16((string)Request.Form["FleetExpMonth"]);
            short fleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? (short)-1 : Convert.ToInt16((string)Request.Form["FleetExpYear"]);
            int bn = Request.Form["BN"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt((string)Request.Form["BN"]);
            // The posted BN value is what getMileageInquiryList receives as its fein argument.
            int fein = bn;
            int parentRin = Request.Form["ParentRin"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt((string)Request.Form["ParentRin"]);
            string customerName = Request.Form["CustomerName"].ToString().Trim();
            string dbaName = Request.Form["DbaName"].ToString().Trim();
            string firstName = Request.Form["FirstName"].ToString().Trim();
            string lastName = Request.Form["LastName"].ToString().Trim();

            DataSet dsMileageData = null;



            // Starts at -1 and is filled by getMileageInquiryList through ref. The result is
            // reported as both iTotalRecords and iTotalDisplayRecords.
            Int32 totalRecordsCount = -1;

            SortDirection direction = SortDirection.ASC;
            string sortExpression = string.Empty;
            // The grid's sortable columns map to these database column names in this order. If the
            // request resolves to no sort expression, sorting falls back to ACCOUNT_NBR.
            string[] displayColumns = new string[] { "ACCOUNT_NBR", "FL_NBR", "Fl_EXP_CCYY" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, displayColumns, out sortExpression, out direction);
            if (StringUtil.isBlank(sortExpression))
                sortExpression = "ACCOUNT_NBR";
            //Proper skip number based on the display size of the grid and the current page number
            int blksize = Constants.UtilSettings.BlockSize;
            // The page number is iDisplayStart / blksize + 1 using integer division. For example,
            // a BlockSize of 100 and an iDisplayStart of 250 give page 3.
            dsMileageData = getMileageInquiryList(accountNo, fleetNo, fleetExpYear, fein, parentRin, customerName, dbaName, firstName, lastName, (param.iDisplayStart / blksize) + 1, sortExpression, direction, ref totalRecordsCount, Constants.SkipMilageAndWeightPageForIntrastate);

            string encUrlQueryString = string.Empty; //to display when record is single at client side
            // The key parts go in the order page name, account, fleet, expiry year, expiry month.
            // MileageInquiryView_Load reads them back by these positions, so the order must stay
            // in step with it and with the per-row link below.
            if (dsMileageData.Tables[0].Rows.Count == 1)
            {
                //url contruction at server side for single rec
                encUrlQueryString = _serviceUtil.getZenleVikForUrl(DisplayPage.MileageInquiry.ToString() + Constants.CmndStrSep + dsMileageData.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString() + Constants.CmndStrSep + dsMileageData.Tables[0].Rows[0]["FL_NBR"]?.ToString() + Constants.CmndStrSep + dsMileageData.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString() + Constants.CmndStrSep + dsMileageData.Tables[0].Rows[0]["FL_EXP_MM"]?.ToString());
            }
            // Each row becomes a five-cell array: an empty first cell, the account number, the
            // fleet number padded to three digits, the expiry as MM/CCYY, and the link string. For
            // example, FL_NBR 7 and FL_EXP_MM 3 show as "007" and "03/" followed by the year.
            var result = from t in dsMileageData.Tables[0].AsEnumerable()

                         select new[] {
                        "",
                        t.Field<object>("ACCOUNT_NBR").ToString(),
                        StringUtil.ConvertToInt(t.Field<object>("FL_NBR").ToString()).ToString("000"),
                        Convert.ToInt32(t.Field<object>("FL_EXP_MM")).ToString("00")+"/"+t.Field<object>("Fl_EXP_CCYY").ToString(),
                        _serviceUtil.getZenleVikForUrl(DisplayPage.MileageInquiry.ToString() + Constants.CmndStrSep + t.Field<object>("ACCOUNT_NBR").ToString() + Constants.CmndStrSep +
                        t.Field<object>("FL_NBR").ToString() +Constants.CmndStrSep + t.Field<object>("Fl_EXP_CCYY").ToString() +Constants.CmndStrSep + t.Field<object>("FL_EXP_MM").ToString())
                            	};


            // isClientSideRecords is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            // detailUrlString is the URL-decoded single-row link, or an empty string when the page
            // did not hold exactly one row.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                isClientSideRecords = (totalRecordsCount > Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                detailUrlString = System.Web.HttpUtility.UrlDecode(encUrlQueryString)
            });

        }

        /// <summary>
        /// Builds a JavaScript call that opens a DMS page for either scanning or viewing a
        /// document, and returns it with any service errors as JSON.
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data)
        {
            // Collects the errors returned by both DMS URL services. They are flattened into
            // errorMessage through extractErrors and extractString.
            AppErrors appErrors = new AppErrors();
            string script = string.Empty;
            logger.debug("Entering CustomerController.DocumentTrackingFetchDmsLink()");
            Utility.Standard.Util.SessionContext args = webContext.ToSessionContext();
            // Beyond the parts listed here, index 6 holds the document list. Index 5 is read as a
            // supplement number on the SCAN path and as a document reference number on the VIEW
            // path.
            string[] queryString = data.Split(new string[] { "#" }, System.StringSplitOptions.None); /// 0 - src will be ES /SCAN etc , 1 - Registrant Name , 2. USDOT, 3. FEIN , 4. Fleet Exp Year , 5.  DocRefNbr

            try
            {
                // All indexing happens inside the try block, so data with fewer than seven '#'
                // parts is logged and rethrown as a wrapped exception instead of being answered
                // with JSON.
                string source = queryString[0].ToUpper();
                string registrantName = queryString[1].ToUpper();
                string usdotNo = queryString[2];
                string feinNbr = queryString[3];
                // Part 4 is parsed as a date and only its year is kept as a string. It is
                // converted back to a short for FleetExpCcYy on the SCAN path.
                string fleetExpYear = StringUtil.ConvertToDateTime(queryString[4]).Year.ToString();
                string supplementNumber = queryString[5];
                string mcsDocuments = queryString[6];
                List<McsDocumentDto> documents = new List<McsDocumentDto>();
                //0:NFDDAD,1:NFDUNV,2:NFDLCC,3:NFDISS,4:INSCOI,5:INSFMC,6:INSPAB,7:VOSACORDAD,8:VOSACORDUNV,9:CCC,10:CCCCR,11:RSB,12:CRT503,13:CRT314,14:CRT313,15:CRT118,16:CT158,17:LBN100,18:LBN101"
                string[] docs = mcsDocuments.Split(new string[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);
                // Each non-empty ';' entry is read as "type:status", for example "A:B" becomes
                // DocType "A" and DocStatInd "B". An entry without ':' throws at the second split,
                // and the catch below wraps that failure.
                foreach (var item in docs)
                {
                    McsDocumentDto doc = new McsDocumentDto();
                    doc.DocType = item.Split(new string[] { ":" }, System.StringSplitOptions.None)[0];
                    doc.DocStatInd = item.Split(new string[] { ":" }, System.StringSplitOptions.None)[1];
                    documents.Add(doc);
                }
                string url = string.Empty;
                // The source is compared case-insensitively. Any value other than SCAN or VIEW
                // leaves url empty, so the response carries an empty scriptMsg.
                if (StringUtil.equalsIgnoreCase(source, "SCAN"))
                {
                    // The new session context takes the registrant, TIN, USDOT, expiry year and
                    // fleet number parsed from data. The supplement lookup still keys on the
                    // account, fleet, expiry and supplement values already held in webContext, and
                    // its SuppTypeInd becomes IrpFunction only when a supplement is found.
                    SessionContext sessionContext = webContext.ToSessionContext();
                    sessionContext.RegistrantName = registrantName;
                    sessionContext.Tin = StringUtil.ConvertToInt(StringUtil.trimToEmpty(feinNbr));
                    sessionContext.UsdotNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(usdotNo));
                    sessionContext.FleetExpCcYy = StringUtil.ConvertToShort(fleetExpYear);
                    sessionContext.FleetNumber = StringUtil.ConvertToShort(supplementNumber);
                    SupplementDto supplement = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    if (supplement != null)
                    {
                        sessionContext.IrpFunction = supplement.SuppTypeInd;
                    }
                    // The scan service sets url through its out parameter and returns errors,
                    // which are merged into appErrors. "IRP" and the two empty strings are passed
                    // as they stand.
                    appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(sessionContext, documents, "IRP", "", "", out url));
                }
                else if (StringUtil.equalsIgnoreCase(source, "VIEW"))
                {
                    // The view path uses the unmodified session context from args and reads part 5
                    // as a long reference number.
                    long docRefNbr = StringUtil.ConvertToLongInt(queryString[5]);
                    appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(args, docRefNbr, out url));
                }
                if (StringUtil.isNotBlank(url))
                {
                    // The url is inserted between single quotes exactly as returned. The client
                    // receives the whole call as scriptMsg.
                    script = "openPopupofDMS('" + url + "');";
                }
            }
            catch (Exception ex)
            {
                // The error is logged as fatal and then rethrown with the method name as prefix,
                // so the caller sees an exception rather than an errorMessage in the JSON.
                logger.fatal("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + ex.Message, ex);
                throw new Exception("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + ex.Message, ex);
            }
            logger.debug("Exiting CustomerController.DocumentTrackingFetchDmsLink()");
            return Json(new
            {
                errorMessage = Constants.AppUtil.extractString(Constants.AppUtil.extractErrors(appErrors)),
                scriptMsg = script
            });
        }
        /// <summary>
        /// Fills mdlMileage for one fleet, keyed by the string AccountNo, FleetNo, FltExpYear,
        /// FltExpMonth and SupplementNo fields that were bound earlier.
        /// </summary>
        public void Mileage_details(MileageVM mdlMileage)
        {
            FleetDto fleetDto = new FleetDto();
            List<MileageDto> mileageDtoList = new List<MileageDto>();
            int accNo = StringUtil.ConvertToInt(mdlMileage.AccountNo);
            short fltNo = StringUtil.ConvertToShort(mdlMileage.FleetNo);
            short prevExpYear = StringUtil.ConvertToShort(mdlMileage.FltExpYear);
            short prevExpMonth = StringUtil.ConvertToShort(mdlMileage.FltExpMonth);
            short suppNbr = Convert.ToInt16(mdlMileage.SupplementNo);

            // Mileage rows are fetched by account, fleet and expiry year only. The fleet and
            // supplement lookups below also use the expiry month.
            mileageDtoList = _iMileageQueryService.getMileageInformation(accNo, fltNo, prevExpYear).ToList();

            fleetDto = _iFleetQueryService.getFleet(accNo, fltNo, prevExpYear, prevExpMonth);

            SupplementDto suppDto = _iSupplementQueryService.getSupplement(accNo, fltNo, prevExpYear, prevExpMonth, suppNbr);
            // set MCS Doc Refs
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus(accNo, fltNo, prevExpYear, prevExpMonth, suppNbr, "MLG", new List<string>() { });
            // Every "MLG" document is scanned. If EDDEC or IDDEC occurs more than once, the last
            // occurrence in the list sets the status and reference number.
            for (int i = 0; i < mcsDocumentRelIrpDtos.Count; i++)
            {
                if (mcsDocumentRelIrpDtos[i].DocType == "EDDEC")
                {
                    mdlMileage.EstimatedDistanceDeclaration = mcsDocumentRelIrpDtos[i].DocStatus;
                    mdlMileage.EstimatedDistanceDeclarationDocRefNbr = mcsDocumentRelIrpDtos[i].DocRefNbr.ToString();

                }
                if (mcsDocumentRelIrpDtos[i].DocType == "IDDEC")
                {
                    mdlMileage.InitialRegDistanceDeclaration = mcsDocumentRelIrpDtos[i].DocStatus;
                    mdlMileage.InitialRegDistanceDeclarationDocRefNbr = mcsDocumentRelIrpDtos[i].DocRefNbr.ToString();
                }
            }
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;
            // The fleet expiry date is built from the fleet record. setMileagePeriod then replaces
            // the MinValue placeholders in fromDate and toDate through ref with the reporting
            // period.
            DateTime fltExpDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);

            _iMileageQueryService.setMileagePeriod(fltExpDate, ref fromDate, ref toDate);
            mdlMileage.ReportingPeriodFrom = StringUtil.DateToString(fromDate);
            mdlMileage.ReportingPeriodTo = StringUtil.DateToString(toDate);

            // A USDOT of 0 is shown as empty. Any other value is zero-padded to nine digits, so
            // 12345 becomes "000012345".
            mdlMileage.UsdotNbr = fleetDto.UsdotNbr == 0 ? string.Empty : fleetDto.UsdotNbr.ToString("000000000");
            mdlMileage.Tin = fleetDto.TinNbr;
            mdlMileage.SupplementEffDate = suppDto.SuppEffDate;

            // The confirmation is set only when the fleet has a flag and Constants allows it, and
            // it is true only for "Y". Otherwise the bound value is kept.
            if (fleetDto.ActualDistanceVerified != null && Constants.IsActualDistanceVerifiedFlagAllowed)
            {
                mdlMileage.ActualDistConfirmation = fleetDto.ActualDistanceVerified == "Y";
            }


            // The expiry strings are replaced from the fleet record, with the month padded to two
            // digits, so 3 becomes "03".
            if (fleetDto != null)
            {
                //$Start bug#3995 on 8/26/2019. Both Month and Year keeps resetting, to fix it set it as below
                mdlMileage.FltExpMonth = fleetDto.FltExpMonth.ToString("00");
                mdlMileage.FltExpYear = fleetDto.FltExpYear.ToString();
                //$End bug 3995
                mdlMileage.RegistrantName = fleetDto.RegistrantName;
                mdlMileage.DBAName = fleetDto.DBA;
            }



            // Totals, the grid rows and CommentsVM1 are filled only when mileage rows exist. With
            // no rows they keep their bound values.
            if (mileageDtoList != null && mileageDtoList.Count > 0)
            {
                mileageDtoToViewpnl(mileageDtoList, fleetDto, mdlMileage);
            }

            //Filter out logic for customer. Only show comments with access level P
            if (!StringUtil.equalsIgnoreCase(webContext.UserType, "I"))
            {
                // This runs after mileageDtoToViewpnl may have created CommentsVM1. It applies
                // whenever UserType differs from "I", ignoring case, and does nothing when there
                // are no comments.
                if (mdlMileage.CommentsVM1 != null)
                    mdlMileage.CommentsVM1.CommentList = mdlMileage.CommentsVM1.CommentList.Where(a => a.AccessLevel == "P").ToList();
            }
        }
        /// <summary>
        /// Makes one pass over the rows to build the grid and the distance sums. "A" counts as
        /// actual, any type starting with "E" as estimated, and "N" as non-apportioned.
        /// TotalFleetDistance is actual plus estimated only, so A 1000, E 500 and N 200 give 1500.
        /// The percentages of all rows are summed and shown as "000.000", so 60.5 and 39.5 give
        /// "100.000".
        /// </summary>
        protected void mileageDtoToViewpnl(List<MileageDto> mileageDtos, FleetDto fleetDto, MileageVM mdlMileage)
        {
            List<MileageDataDto> mdlMileageDataList = new List<MileageDataDto>();

            decimal Totperc = new decimal();
            decimal TotMiles = new decimal();
            long sumActMiles = 0;
            long sumEstMiles = 0;
            long totalMileage = 0;
            long sumNoAportobznod = 0;
            // Ends as the highest SuppNumber among the rows. That supplement supplies the creator
            // shown on the page.
            short iCurrent = -1;

            //Check if FRPFleet
            mdlMileage.isFRP = _iFleetSupplementQueryService.isFRPFleet(fleetDto);
            // For an FRP fleet, the rows for the previous expiry year (same month) are loaded and
            // kept only when they are actual and above zero. Each current row gets IsFRPPrevious
            // set when its Jur appears among them, and that flag is copied to the grid rows below.
            if (mdlMileage.isFRP)
            {
                var mileageDtoOld = _iMileageQueryService.searchMileageForRenewal(fleetDto.AccountNbr, fleetDto.FleetNbr, (short)(fleetDto.FltExpYear - 1), fleetDto.FltExpMonth);
                mileageDtoOld = mileageDtoOld.Where(a => a.MileageType == "A" && a.MileageNumber > 0).ToArray();
                mileageDtos.ToList().ForEach(a => a.IsFRPPrevious = mileageDtoOld.Any(b => b.Jur.Equals(a.Jur)) ? true : false);
            }
            foreach (MileageDto mileageDto in mileageDtos)
            {
                MileageDataDto objViewDto = new MileageDataDto();
                if (iCurrent < mileageDto.SuppNumber)
                {
                    iCurrent = mileageDto.SuppNumber;
                }
                objViewDto.JurCode = mileageDto.Jur;
                objViewDto.Mileage = mileageDto.MileageNumber;
                objViewDto.MileageType = mileageDto.MileageType;
                objViewDto.SuppNbr = (int)mileageDto.SuppNumber;
                objViewDto.MonthNbr = StringUtil.ConvertToInt(mileageDto.MileageEffMonth);
                objViewDto.YearNbr = StringUtil.ConvertToInt(mileageDto.MileageEffYear);
                objViewDto.Percent = StringUtil.ConvertToDecimal(mileageDto.MileagePercentage);
                objViewDto.IsFRPPrevious = mileageDto.IsFRPPrevious;
                // "A" and "N" are matched ignoring case, while "E" is matched on the trimmed type
                // with case kept. A row whose type matches none of them still adds its percentage
                // and its grid row.
                if (StringUtil.equalsIgnoreCase(mileageDto.MileageType, "A"))
                {
                    sumActMiles = sumActMiles + mileageDto.MileageNumber;
                    TotMiles += Convert.ToDecimal(mileageDto.MileageNumber);
                }

                if (mileageDto.MileageType.Trim().StartsWith("E"))
                {
                    sumEstMiles = sumEstMiles + mileageDto.MileageNumber;
                    TotMiles += Convert.ToDecimal(mileageDto.MileageNumber);
                }

                if (StringUtil.equalsIgnoreCase(mileageDto.MileageType, "N"))
                {
                    sumNoAportobznod = sumNoAportobznod + mileageDto.MileageNumber;
                    TotMiles += Convert.ToDecimal(mileageDto.MileageNumber);
                }

                Totperc = Totperc + Convert.ToDecimal(mileageDto.MileagePercentage);
                mdlMileageDataList.Add(objViewDto);

            }
            int currSupp = (int)iCurrent;
            totalMileage = sumActMiles + sumEstMiles;
            mdlMileage.ActualDistance = StringUtil.longToString(sumActMiles);
            mdlMileage.EstimatedDistance = StringUtil.longToString(sumEstMiles);
            mdlMileage.NonAportioned = StringUtil.longToString(sumNoAportobznod);
            mdlMileage.TotalFleetDistance = StringUtil.longToString(totalMileage);
            mdlMileage.TotalPercentage = Totperc.ToString("000.000");

            // The service orders the rows before they are converted to view rows. The last-update
            // fields below still come from the list as first returned.
            List<MileageDataDto> sortedMileageDataDtoList = _iMileageQueryService.sortMilageDataDto(mdlMileageDataList);

            mdlMileage.MileageDataVMList = mdlMileage.setMileageDataDtoList(sortedMileageDataDtoList);

            // Looks up the supplement with the highest supplement number found above. It supplies
            // the creator id, truncated by AppUtil, and the creation timestamp.
            SupplementDto supdto = _iSupplementQueryService.getSupplement(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, (short)currSupp);

            if (supdto != null)
            {
                if (supdto != null)
                {
                    mdlMileage.CreateUserId = AppUtil.TruncatedUserId(supdto.CreateUserId);
                    mdlMileage.CreateTs = StringUtil.DateTimeToString(supdto.CreateTS);
                }
            }
            // The last-update user, time and office come from the first mileage row only.
            if (mileageDtos.Count > 0)
            {
                ViewBag.LastUpdateUserId = mileageDtos[0].LastUpdUserId.ToString();
                mdlMileage.LastUpdatedUserId = AppUtil.TruncatedUserId(mileageDtos[0].LastUpdUserId.ToString());
                mdlMileage.LastUpdatedTimeTs = StringUtil.DateTimeToString(mileageDtos[0].LastUpdTs);
                mdlMileage.OfficeId = mileageDtos[0].OfficeId;
            }
            //Comments
            List<CommentDtoVO> commentDtoList = _iCommentQueryService.getCommentDtosForSup(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, -1, "MLG", webContext.ToSessionContext());
            if (commentDtoList.Count > 0)
            {
                mdlMileage.CommentsVM1 = new CommentsVM();
                mdlMileage.CommentsVM1.CommentList = mdlMileage.CommentsVM1.SetCommentList(commentDtoList);
            }

        }
        /// <summary>
        /// Binds a new MileageVM from the request, then clears ModelState so binding errors are not
        /// shown. On postback, the posted button name picks the handler, and a name that matches no
        /// case returns null. A first request renders MileageView.
        /// </summary>
        [NonAction]
        public ActionResult HandleMileageView(IFormCollection incommingFormCollection)
        {
            MileageVM model = new MileageVM();
            ActionResult actionResult = null;
            // Blocks until binding finishes, because form_button_Name must be filled before the
            // switch reads it.
            TryUpdateModelAsync(model).GetAwaiter().GetResult();
            ModelState.Clear();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.btnProceed:
                        //This falls through to Proceed below:
                    case Buttons.btnNext:
                        actionResult = MileageView_btnProceed(model, incommingFormCollection);
                        break;
                    case Buttons.btnBack:
                        actionResult = MileageView_btnBack(model);
                        break;
                    case Buttons.btnBackWithRefresh:
                        actionResult = MileageView_btnBackWithRefresh(model, incommingFormCollection);

                        break;

                    case Buttons.btnCancel:
                        actionResult = MileageDetails_Cancel(model, incommingFormCollection);
                        break;
                }
            }
            else
            {
                actionResult = MileageView(model);

            }
            return actionResult;

        }
        /// <summary>
        /// Binds the model from the request again, then renders the view named by
        /// DisplayPage.MileageView.
        /// </summary>
        public ActionResult MileageView(MileageVM mdlMileage)
        {
            MileageView_Load(mdlMileage);
            return View(DisplayPage.MileageView.ToString(), mdlMileage);
        }
        public void MileageView_Load(MileageVM mdlMileage)
        {
            string id = Constants.AppUtil.getQueryStringValue("id");
            string search = Constants.AppUtil.getQueryStringValue("search");
            TryUpdateModelAsync(mdlMileage).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Renders the inquiry view only on a first request. A postback returns null.
        /// </summary>
        [NonAction]
        public ActionResult HandleMileageInquiryView(IFormCollection incommingFormCollection)
        {
            MileageVM model = new MileageVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).GetAwaiter().GetResult();
            if (!IsPostBack)
            {
                actionResult = MileageInquiryView(model);

            }
            return actionResult;

        }
        public ActionResult MileageInquiryView(MileageVM mdlMileage)
        {
            MileageInquiryView_Load(mdlMileage);
            return View(DisplayPage.MileageInquiryView.ToString(), mdlMileage);
        }
        /// <summary>
        /// Fills the inquiry model from the "id" query value built by getMileageInquiryListForGrid,
        /// after binding the request into the model.
        /// </summary>
        public void MileageInquiryView_Load(MileageVM mdlMileage)
        {
            string id = Constants.AppUtil.getQueryStringValue("id");
            string search = Constants.AppUtil.getQueryStringValue("search");
            TryUpdateModelAsync(mdlMileage).GetAwaiter().GetResult();
            if (StringUtil.isNotBlank(id))
            {
                // The decoded key is split into parts ordered page name, account, fleet, year,
                // month. For example, parts [page, 1234, 7, year, 3] give FleetNo "007" and
                // FltExpMonth "03". Fewer than five parts would throw at the indexing below.
                string key = _serviceUtil.getCelticDecryptionForUrl(id);
                string[] arrStr = key.Split(Constants.CmndStrSep);
                if (arrStr != null && arrStr.Length > 0)
                {
                    if (arrStr[0].Trim().Equals(DisplayPage.MileageInquiry.ToString()))
                    {
                        mdlMileage.IrpFunction = DisplayPage.MileageInquiry.ToString();

                        mdlMileage.AccountNo = arrStr[1];
                        mdlMileage.FleetNo = StringUtil.ConvertToInt(arrStr[2]).ToString("000");
                        mdlMileage.FltExpYear = arrStr[3];
                        mdlMileage.FltExpMonth = StringUtil.ConvertToInt(arrStr[4]).ToString("00");

                        if (!StringUtil.equalsIgnoreCase(arrStr[0], "History"))
                        {
                            Mileage_details(mdlMileage);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the editable mileage details page from the posted model. It refills the lists,
        /// reapplies the column rules, and sets the IFTA notice, the power-unit count and the
        /// document defaults before rendering "MileageDetails".
        /// </summary>
        public ActionResult MileageView_btnBack(MileageVM model)
        {
            if (webContext.IsTrailerFleet)
            {
                model.JurisdictionId = Constants.UtilSettings.BaseJuris;
            }
            FillJurisdictionList(model);
            // DisableOnMileagePage returns the model that every later step uses.
            model = DisableOnMileagePage(model);
            BindSuppNos(model);
            // Current rows get the column rules with false and original rows with true. Months are
            // trimmed and padded to two digits, so "3 " becomes "03".
            foreach (MileageVM.MileageDataVM mdlMileageData in model.MileageDataVMList)
            {
                DisableColumnsInMileageGrid(mdlMileageData, false);
                mdlMileageData.MonthNbr = mdlMileageData.MonthNbr.Trim().PadLeft(2, '0');
            }
            if (model.MileageDataVMOriList != null)
            {
                foreach (MileageVM.MileageDataVM mdlMileageData in model.MileageDataVMOriList)
                {
                    DisableColumnsInMileageGrid(mdlMileageData, true);
                }
            }
            //Show the IFTA distance indication and message when the fleet's IFTA mileage check is set.
            var fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            if (fleetDto.IftaMileageChk == "Y")
            {
                model.isIFTADistance = true;
                // The "[I]" token in message IRPMLG58 is removed before the message is shown as
                // InfoMsg.
                model.InfoMsg = Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPMLG58).Replace("[I]", "");
            }
            model.NoOfPowerVehicleForHidden = Convert.ToString(getNoOfPowerUnits(model));


            // Blank values default to "N" and DocumentStatus.NOTREQUIRED before fillDocumentDDl
            // runs.
            model.scanDocumentNowOrLater = StringUtil.isNotBlank(model.scanDocumentNowOrLater) ? model.scanDocumentNowOrLater : "N";
            model.EstimatedDistanceDeclaration = StringUtil.isNotBlank(model.EstimatedDistanceDeclaration) ? model.EstimatedDistanceDeclaration : Constants.DocumentStatus.NOTREQUIRED;
            model.InitialRegDistanceDeclaration = StringUtil.isNotBlank(model.InitialRegDistanceDeclaration) ? model.InitialRegDistanceDeclaration : Constants.DocumentStatus.NOTREQUIRED;
            fillDocumentDDl(model);
            return View("MileageDetails", model);
        }
    }
}
