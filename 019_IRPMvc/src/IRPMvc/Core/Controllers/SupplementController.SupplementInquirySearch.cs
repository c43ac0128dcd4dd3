/*
 * Runs the supplement inquiry search screen and the calls it makes for data.
 * HandleSupplementInquirySearch binds the posted form to a SupplementInquiryVM and acts on the
 * pressed button. On Search and Proceed, supplementInquiryProceed checks the service provider for
 * external users, logs the inquiry event and validates the criteria, then renders the search view.
 * The grid rows are fetched page by page through getSupplementInqDS, which uses
 * GetResultofSupplementInquiry to turn the dataset into string arrays. The methods share the
 * controller's errors collection, ModelState and webContext, and each rendered view first has its
 * three dropdowns bound.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenOutbound.Standard.UICService;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Supplement;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Fees;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.Enterprise;
using System.Numerics;

namespace IRPMvc.Core.Controllers {
    /// <summary>
    /// This Controller deals with Supplement Inquiry
    /// </summary>
    public partial class SupplementController : BaseController {

        /// <summary>
        /// Returns JSON holding the flattened app errors and onClickStr. onClickStr is a client
        /// call that opens the DMS page, or empty when no URL was found.
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data) {
            string onClickString = string.Empty;
            logger.debug("Entering SupplementController.DocumentTrackingFetchDmsLink()");
            SessionContext sessionContext = webContext.ToSessionContext();
            // The split happens outside the try block, so a null data throws before any logging.
            // For example "view#123" splits into two parts, and the document id comes from the
            // second part.
            string[] strArr = data.Split(new[] { "#" }, StringSplitOptions.None);
            try {
                Base64Encoder base64EncoderObj = new Base64Encoder();
                string pageNameIndicator = strArr[0];
                String dmsRedirectURL = string.Empty;

                // A "scan" request matches here and does nothing, so dmsRedirectURL stays empty
                // and onClickStr comes back empty.
                if(StringUtil.equalsIgnoreCase(pageNameIndicator, "scan")) {
                } else if(StringUtil.equalsIgnoreCase(strArr[0], "view")) {  //View
                    // When the split gives more than two parts, the id is read from the sixth
                    // part, so such input must have at least six parts. When it gives two or
                    // fewer, the second part is used.
                    long docId = StringUtil.ConvertToLongInt(strArr.Count() > 2 ? strArr[5] : strArr[1]);
                    // The service's errors go into the shared errors collection, and they come
                    // back to the client in appErrors.
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(sessionContext, docId, out dmsRedirectURL));
                }
                if(StringUtil.isNotBlank(dmsRedirectURL)) {
                    onClickString = ("openPopupofDMS('" + dmsRedirectURL + "');");
                }
            } catch(Exception e) {
                // Any failure is logged as fatal and rethrown wrapped, with the original kept as
                // the inner exception.
                logger.fatal("Exception in SupplementController.DocumentTrackingFetchDmsLink(): " + e.Message, e);
                throw new Exception("Exception in SupplementController.DocumentTrackingFetchDmsLink(): " + e.Message, e);
            }
            logger.debug("Exiting SupplementController.DocumentTrackingFetchDmsLink()");
            // Only the errors gathered by this request's calls are turned into one string here.
            return Json(new { appErrors = Constants.AppUtil.extractString(Constants.AppUtil.extractErrors(errors)), onClickStr = onClickString });
        }

        #region Little Methods

        /// <summary>
        /// Setting Payment Details from API
        /// </summary>
        /// <param name="supplement"></param>
        /// <param name="model"></param>
        private void setPaymentDetailsFromAPI(SupplementDto supplement, SupplementInquiryViewVM model) {

            // total is a double that adds up the payment amounts from both currency lists.
            double total = 0;
            SessionContext sessionContext = webContext.ToSessionContext();

            // The list is replaced on every call. When no pay record is found it stays empty and
            // the other payment fields are left unchanged.
            model.paymentDetails = new List<PaymentDetails>();
            // Looks up the common pay record for the supplement's account and invoice number.
            McsCommonPayDto mcsDto = _IMcsCommonPayQueryService.getMcsCommonPayDto(supplement.AccountNbr, supplement.InvoiceNbrInd, false, "");
            if (mcsDto != null) {

                // Asks the CMVSPaymentService interface for the current transaction status of the
                // record's session reference.
                UICInput uicInput = new UICInput {
                    ParameterDto = mcsDto.SessionRefNbr,
                    InterfaceName = "CMVSPaymentService",
                    OperationName = "CheckCurrentTransactionStatus",
                    UNAME = sessionContext.UserId,
                    Enitity = Constants.Entity.PAYMENT
                };

                UICOutput uicOutput = this._IUICConnector.execute(uicInput, sessionContext);
                // The cast needs the response to be a CurrentTransactionStatusResponseVo. Both
                // detail lists are enumerated without a null check.
                CurrentTransactionStatusResponseVo currentTransactionStatusResponseVo = (CurrentTransactionStatusResponseVo)uicOutput.ResponseDto;
                foreach (PaymentInfoDetailResponse primaryCurrencyPaymentDetail in currentTransactionStatusResponseVo.PrimaryCurrencyPaymentDetail) {
                    PaymentDetails paymentDetails = new PaymentDetails {
                        PaymentAmt = StringUtil.ConvertToDecimal(primaryCurrencyPaymentDetail.PaymentAmount.ToString()),
                        PaymentNo = primaryCurrencyPaymentDetail.PaymentReferenceNo,
                        PaymentType = primaryCurrencyPaymentDetail.PaymentType,
                        CurrencyType = primaryCurrencyPaymentDetail.CurrencyType,
                        PayType = string.Empty
                    };
                    model.paymentDetails.Add(paymentDetails);
                    // The decimal on the row is parsed from the amount's string form, while the
                    // running total keeps the double.
                    total = total + primaryCurrencyPaymentDetail.PaymentAmount;
                }
                foreach (PaymentInfoDetailResponse secondaryCurrencyPaymentDetail in currentTransactionStatusResponseVo.SecondaryCurrencyPaymentDetail) {
                    PaymentDetails paymentDetails = new PaymentDetails {
                        PaymentAmt = StringUtil.ConvertToDecimal(secondaryCurrencyPaymentDetail.PaymentAmount.ToString()),
                        PaymentNo = secondaryCurrencyPaymentDetail.PaymentReferenceNo,
                        PaymentType = secondaryCurrencyPaymentDetail.PaymentType,
                        CurrencyType = secondaryCurrencyPaymentDetail.CurrencyType,
                        PayType = string.Empty
                    };
                    model.paymentDetails.Add(paymentDetails);
                    total = total + secondaryCurrencyPaymentDetail.PaymentAmount;
                }

                model.PaidAccountNo = mcsDto.Can.ToString();
                // A zero or negative total shows as empty. For example, payments of 100.5 and 20
                // show as "120.5".
                model.TotalAmountpaidForAllInvoices = total > 0 ? total.ToString() : string.Empty;
                model.InvoicespaidTogether = mcsDto.InvoiceNbr.ToString();
                model.PaymentOfficeID = mcsDto.OfficeId;
                model.PaymentUserId = mcsDto.LastUpdUserid;
            }

        }


        /// <summary>
        /// To get Account from can or tin
        /// </summary>
        /// <param name="can"></param>
        /// <param name="tin"></param>
        /// <returns></returns>
        private AccountDto GetAccObjFromDatabase(int can, int tin) {
            IAccountQueryService accountQueryService = _iAccountQueryService;
            AccountDto accObj = null;
            // The CAN is used when it is positive. Otherwise the TIN is looked up, even when it is
            // zero or negative.
            if (can > 0)
                accObj = accountQueryService.getCANAccount(can);
            else
                accObj = accountQueryService.getTINAccount(tin);
            return accObj;
        }

        #endregion



        private ActionResult HandleSupplementInquirySearch(IFormCollection incommingFormCollection) {
           SupplementInquiryVM supplementInquiryVM = new SupplementInquiryVM();
            ActionResult result = null;

            // ModelState is cleared before binding, so errors from earlier binding do not carry
            // over. Wait blocks the request until binding finishes.
            ModelState.Clear();
            TryUpdateModelAsync(supplementInquiryVM).Wait();
            if (IsPostBack) {

                switch (supplementInquiryVM.form_button_Name) {

                    // Search, print and print preview leave result null, and the method returns
                    // that null.
                    case Buttons.Search:
                        {
                            break;
                        }
                    case Buttons.SEARCH_AND_PROCEED:
                        {
                            result = supplementInquiryProceed(supplementInquiryVM, incommingFormCollection);
                            break;
                        }
                    case Buttons.QUIT: {
                            // QUIT returns at once and skips the DoWebProLogicForIrpOO call below.
                            return Quit();
                        }
                    case Buttons.RESET:
                        {
                            // RESET renders the search page with a fresh, empty model instead of
                            // the posted one.
                            result = supplementInquiry(new SupplementInquiryVM());
                            break;
                        }
                    case Buttons.BtnPrint:
                        {
                            break;
                        }
                    case Buttons.BtnPrintPreview:
                        {
                            break;
                        }

                }


            } else {
                // A first visit that is not a postback renders the search page with the bound
                // model.
                result = supplementInquiry(supplementInquiryVM);
            }

            // Runs for every path except QUIT, using the model name taken from the result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);


            return result;
        }

        /// <summary>
        /// Writes a supplement inquiry entry to the event log
        /// </summary>
        /// <param name="mdlSupplementInquiry"></param>
        public void SetMcsEventLog(SupplementInquiryVM mdlSupplementInquiry) {
            logger.debug("Entering SupplementController.SetMcsEventLog()");
            McsEventLogDto mcsEventDto = new McsEventLogDto();
            try {
                // Criteria that are not filled in become zero through GetValueOrDefault.
                // SupplementNo and invoiceNbr instead become empty strings through the nullable
                // ToString.
                int accountNbr = Convert.ToInt32(mdlSupplementInquiry.AccountNO.GetValueOrDefault());
                short flNbr = Convert.ToInt16(mdlSupplementInquiry.FleetNo.GetValueOrDefault());
                short flExpCcyy = Convert.ToInt16(mdlSupplementInquiry.FleetExpiryYear.GetValueOrDefault());

                string supNbr = mdlSupplementInquiry.SupplementNo.ToString();
                string invoiceNo = mdlSupplementInquiry.invoiceNbr.ToString();
                int tin = Convert.ToInt32(mdlSupplementInquiry.Tin.GetValueOrDefault());

                int cvor = Convert.ToInt32(mdlSupplementInquiry.CVOR.GetValueOrDefault());
                string cmvFleetType = mdlSupplementInquiry.cmvFleetType;
                string suppStatus = mdlSupplementInquiry.SupplementStatus;
                short flExpMm = Convert.ToInt16(mdlSupplementInquiry.FleetExpiryMonth.GetValueOrDefault());

                mcsEventDto.AccountNbr = accountNbr;
                mcsEventDto.FlNbr = flNbr;
                mcsEventDto.FlExpCcyy = flExpCcyy;
                mcsEventDto.FlExpMm = flExpMm;

                // The fields are joined in a fixed order, each followed by CmndStrSep: account,
                // fleet, CVOR, expiry year, expiry month, supplement, invoice, TIN, fleet type,
                // status and CVOR again. So the string ends with a separator.
                mcsEventDto.Eventdata = mcsEventDto.AccountNbr.ToString() + Constants.CmndStrSep + flNbr.ToString() + Constants.CmndStrSep + cvor.ToString()
                    + Constants.CmndStrSep + flExpCcyy.ToString() + Constants.CmndStrSep + flExpMm.ToString() + Constants.CmndStrSep + supNbr + Constants.CmndStrSep
                   + invoiceNo + Constants.CmndStrSep + tin.ToString() + Constants.CmndStrSep + cmvFleetType + Constants.CmndStrSep + suppStatus + Constants.CmndStrSep
                    + cvor.ToString() + Constants.CmndStrSep;

                // The timestamp is local server time.
                mcsEventDto.EventTs = DateTime.Now;
                mcsEventDto.EventType = Constants.EventLog.SUPPLEMENT_INQUIRY;
                mcsEventDto.ApplicationType = "IRP";
                mcsEventDto.WorkStationId = webContext.WorkstationId;
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventDto, webContext.ToSessionContext());
            } catch(Exception e) {
                // A logging failure is rethrown, which stops supplementInquiryProceed before the
                // search runs.
                logger.fatal("Exception in SupplementController.SetMcsEventLog(): " + e.Message, e);
                throw new Exception("Exception in SupplementController.SetMcsEventLog(): " + e.Message, e);
            } finally {
            }
            logger.debug("Exiting SupplementController.SetMcsEventLog()");
        }

        public ActionResult getSupplementInqDS(JQueryDataTableParamModel param) {
            // A blank form field becomes -1, the same value supplementInquiryProceed passes for
            // missing criteria. A value that is not numeric makes Convert throw FormatException.
            int accNo = (Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            short fleetNo = (Request.Form["FleetNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetNo"]);
            short fleetExpYear = (Request.Form["FleetExpYear"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpYear"]);
            short fleetExpMonth = (Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpMonth"]);
            short suppNo = (Request.Form["SupplementNo"].ToString().Trim() == string.Empty) ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupplementNo"]);
            int invoiceNo = (Request.Form["InvoiceNo"].ToString().Trim() == string.Empty) ? Convert.ToInt32(-1) : Convert.ToInt32(Request.Form["InvoiceNo"]);
            int cvor = (Request.Form["CVOR"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(Request.Form["CVOR"]);
            int tin = (Request.Form["TIN"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(Request.Form["TIN"]);
            string cmvFleetType = (Request.Form["CMVFleetType"]).ToString().Trim();
            string supplementStaus = (Request.Form["SupplementStatus"]).ToString().Trim();
            string supplementType = (Request.Form["SupplementType"]).ToString().Trim();

            ISupplementQueryService iSupplementQueryService = _iSupplementQueryService;
            DataSet dt = null;

            int totalItems = -1;
            SortDirection sortDirection;
            string sortExpression = string.Empty;
            // The order of these names gives the database column for each grid column used when
            // sorting. When no sort is found, the grid sorts by SUP_STAT_IND.
            string[] sortColumns = { "ACCOUNT_NBR",  "FL_NBR", "FL_EXP_CCYY", "SUP_NBR", "SUP_EFF_DT", "SUP_TYPE_IND", "SUP_STAT_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumns, out sortExpression, out sortDirection);
            if(string.IsNullOrEmpty(sortExpression.Trim())) {
                sortExpression = "SUP_STAT_IND";
            }
            int blockSize = Utility.Standard.Util.Constants.UtilSettings.BlockSize;
            // The page number comes from the row offset. For example, iDisplayStart 50 with
            // blockSize 25 gives page 3. totalItems is filled through ref with the full match
            // count.
            dt = iSupplementQueryService.getSupplementDS(accNo, fleetNo, fleetExpYear, fleetExpMonth, suppNo, invoiceNo, tin, cvor, param.iDisplayStart / blockSize + 1, sortExpression, sortDirection, blockSize, ref totalItems, cmvFleetType, supplementStaus, supplementType);

            String autoOpenSuppDetailsUrl = String.Empty;
            //if single record is returned then automatically populate associated supplement details page
            if(dt.Tables[0].Rows.Count == 1) {
                // For a single match, builds a details-page key from the page name, account,
                // fleet, expiry year, supplement, an empty field and expiry month, in the same
                // layout as each grid row's link.
                autoOpenSuppDetailsUrl = (ControllerConstants.DisplayPage.SupplementInquiryView.ToString() + Constants.CmndStrSep + dt.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString() + Constants.CmndStrSep + dt.Tables[0].Rows[0]["FL_NBR"]?.ToString() + Constants.CmndStrSep
                 + dt.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString() + Constants.CmndStrSep + dt.Tables[0].Rows[0]["SUP_NBR"]?.ToString() + Constants.CmndStrSep + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[0]["FL_EXP_MM"]?.ToString()
                 + "" + Constants.CmndStrSep);
                // The key is passed through getZenleVikForUrl, and the JSON below URL-decodes the
                // result.
                autoOpenSuppDetailsUrl = _serviceUtil.getZenleVikForUrl(autoOpenSuppDetailsUrl).ToString();
            }

             List<string[]> resultset = GetResultofSupplementInquiry(dt);

            // Both totals report the full match count. oneRecordFound is true when that count is
            // above CLIENT_SIDE_MAX_RECORDS.
            return Json(new {
                sEcho = param.sEcho,
                iTotalRecords = totalItems,
                iTotalDisplayRecords = totalItems,
                ReturnedRecords = resultset,
                oneRecordFound = (totalItems) > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                autoOpenSuppDetailsUrl = System.Web.HttpUtility.UrlDecode(autoOpenSuppDetailsUrl)
            });
        }

        /// <summary>
        /// Convert dataset for search results to be put in ReturnedRecords
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<string[]> GetResultofSupplementInquiry(DataSet dt) {

            // Only the first table of the dataset is read. Its SUP_TYPE_IND column is rewritten in
            // place before the rows are built.
            List<string[]> returnList = new List<string[]>();
            int colCount = dt.Tables[0].Columns.Count;
            int rowCount = dt.Tables[0].Rows.Count;
            int rows;
            Dictionary<string, string> suppTypeCodes = _iCodeTableQueryService.getAllCodeTable("SUPPTYPE", webContext.UserLanguagePref);

            for(rows = 0; rows < rowCount; rows++) {
                // Each type code is replaced by its SUPPTYPE description in the user's language,
                // matched ignoring case, then put into proper case.
                dt.Tables[0].Rows[rows]["SUP_TYPE_IND"] = StringUtil.ChangeToProperCaseForSpecialWords(suppTypeCodes.Where(a => StringUtil.equalsIgnoreCase(a.Key, (dt.Tables[0].Rows[rows]["SUP_TYPE_IND"]).ToString())).FirstOrDefault().Value);
            }

            for(int counter = 0; counter < rowCount; counter++) {

                string fleetType = "";
                string vimsFleetType = "";


                // Both branches take the raw carrier type column, and it is upper-cased when added
                // to the row.
                if(StringUtil.equalsIgnoreCaseOr(dt.Tables[0].Rows[counter]["FL_CARRIER_TYPE_IND"].ToString(), FleetTypes.For_Hire, FleetTypes.Private, FleetTypes.Trailer, FleetTypes.For_Hire_rental)) {
                    fleetType = dt.Tables[0].Rows[counter]["FL_CARRIER_TYPE_IND"]?.ToString() + string.Empty;
                } else {
                    fleetType = dt.Tables[0].Rows[counter]["FL_CARRIER_TYPE_IND"]?.ToString() + string.Empty;
                }

                //Set fleetType for VIMS
                if(StringUtil.equalsIgnoreCaseOr(dt.Tables[0].Rows[counter]["CMV_FL_TYPE"].ToString(), AppResources.lblIRP)) {
                    vimsFleetType = AppResources.lblIRP;
                } else {
                    vimsFleetType = AppResources.lblIntrastate;
                }
                List<string> tmp = new List<string>();
                // The cells follow the grid's column order: an empty first cell, account, fleet,
                // expiry, supplement, effective date, type, fleet type, status and details link.
                tmp.Add(string.Empty);
                tmp.Add(dt.Tables[0].Rows[counter]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                // FL_NBR and SUP_NBR must hold numbers and are padded to three digits. For
                // example, fleet 7 shows as "007".
                tmp.Add((Convert.ToInt16(dt.Tables[0].Rows[counter]["FL_NBR"]?.ToString() + string.Empty)).ToString("000"));
                // The month is padded to two digits before the slash. For example, month 3 shows
                // as "03/" followed by the year.
                tmp.Add((Convert.ToInt32(dt.Tables[0].Rows[counter]["FL_EXP_MM"])).ToString("00") + "/" + dt.Tables[0].Rows[counter]["FL_EXP_CCYY"]?.ToString()+string.Empty);
                tmp.Add((Convert.ToInt32(dt.Tables[0].Rows[counter]["SUP_NBR"]?.ToString() + string.Empty)).ToString("000"));
                tmp.Add(StringUtil.DateToString(Convert.ToDateTime(dt.Tables[0].Rows[counter]["SUP_EFF_DT"])));
                tmp.Add(dt.Tables[0].Rows[counter]["SUP_TYPE_IND"]?.ToString() + string.Empty);
                tmp.Add(fleetType.ToUpper());
                // The status cell holds the SUPPSTS description with a hyphen, in the user's
                // language.
                tmp.Add(_iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", dt.Tables[0].Rows[counter]["SUP_STAT_IND"].ToString(), webContext.UserLanguagePref) + string.Empty);
                // The link uses the same key layout as autoOpenSuppDetailsUrl in
                // getSupplementInqDS.
                tmp.Add(_serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.SupplementInquiryView.ToString() + Constants.CmndStrSep + dt.Tables[0].Rows[counter]["ACCOUNT_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[counter]["FL_NBR"]?.ToString() 
                    + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[counter]["Fl_EXP_CCYY"]?.ToString() + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[counter]["SUP_NBR"]?.ToString() 
                    + string.Empty + Constants.CmndStrSep + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[counter]["FL_EXP_MM"]?.ToString()
                    + string.Empty + Constants.CmndStrSep));

                returnList.Add(tmp.ToArray());
            }
            return returnList;
        }

        #region Supplement Inquiry for Direct Online API
        /// <summary>
        /// Supplement Inquiry Proceed - PostBack events are handled in this method
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult supplementInquiryProceed(SupplementInquiryVM model, IFormCollection incommingFormCollection) {
            AppErrors providerErrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();

            // Only external users go through the service provider check. Missing account, fleet or
            // year values are sent as zero.
            if(!webContext.IsInternal) {
                WebUserUtilityIRP webUserUtilityIRP = _webUserUtilityIRP;
                int accountNo = model.AccountNO.HasValue ? Convert.ToInt32(model.AccountNO) : 0;
                short fleetNo = model.FleetNo.HasValue ? Convert.ToInt16(model.FleetNo) : (short)0;
                short fleetExpiryYear = model.FleetExpiryYear.HasValue ? Convert.ToInt16(model.FleetExpiryYear) : (short)0;

                providerErrors = webUserUtilityIRP.checkForServiceProvider(accountNo, fleetNo, fleetExpiryYear, sessionContext);
                // A non-null result from extractErrors means errors exist. The page is then
                // rendered with the grid hidden and the errors in ModelState.
                if(Constants.AppUtil.extractErrors(providerErrors) != null) {
                    model.isDisplayGrid = false;
                    bindFICmvFleetDdl(model);
                    bindFICmvSuppSts(model);
                    bindFICmvSuppType(model);
                    _CoreUtil.setModelErrors(providerErrors, ModelState);
                    return View(ControllerConstants.DisplayPage.SUPPLEMENT_INQUIRY.ToString(), model);
                }
                model.isDisplayGrid = true;
                
            }
            DataSet dt = null;

            // The event is logged before validation, so every proceed attempt is recorded, even
            // one that fails validation.
            SetMcsEventLog(model);
            TryUpdateModelAsync(model).Wait();
            // Service validation runs only when the bound model is valid. ModelState is cleared
            // first so that only the service errors show.
            if(ModelState.IsValid) {
                bindFICmvSuppSts(model);
                ModelState.Clear();
                errors.addAppErrors(_iSupplementQueryService.validateSupplementInquirySearch(model.ToSupplementInquiryVo()));

                if(Constants.AppUtil.extractErrors(errors) == null) {
                    // Criteria that are not filled in become -1, matching what getSupplementInqDS
                    // sends for blank fields.
                    int accountNo = model.AccountNO ?? -1;
                    short fleetNo = model.FleetNo ?? (short)-1;
                    short fleetExpiryYear = model.FleetExpiryYear ?? (short)-1;
                    short fleetExpiryMonth = model.FleetExpiryMonth ?? (short)-1;
                    short supplNo = model.SupplementNo ?? (short)-1;
                    int invoiceNo = Convert.ToInt32(model.invoiceNbr ?? -1);
                    int cvor = model.CVOR ?? -1;
                    int tin = model.Tin ?? -1;
                    // Fleet type and supplement type are read from the raw form rather than the
                    // model. Status comes from the model.
                    string cmvFleetType = (Request.Form["CMVFleetType"]).ToString().Trim();
                    string supplementType = (Request.Form["SupplementType"]).ToString().Trim();
                    string supplementStaus = model.SupplementStatus;
                    int totalItems = -1;
                    string sortExpression = string.Empty;
                    // A fixed ascending sort by account and expiry year, asking for page 1 only.
                    sortExpression = "ACCOUNT_NBR, FL_EXP_CCYY ";
                    SortDirection sortDirection = SortDirection.ASC;

                    int blockSize = Utility.Standard.Util.Constants.UtilSettings.BlockSize;
                    dt = _iSupplementQueryService.getSupplementDS(accountNo, fleetNo, fleetExpiryYear, fleetExpiryMonth, supplNo, invoiceNo, tin, cvor, 1,
                         sortExpression, sortDirection, blockSize, ref totalItems, cmvFleetType, supplementStaus, supplementType);

                    // The dataset is used only for this single-row check. The grid itself loads
                    // its rows later through getSupplementInqDS.
                    if(dt.Tables[0].Rows.Count == 1) {
                        model.isDisplayGrid = true;
                        model.isOneRecord = true;
                        // ValueForTree holds the account tree page key for the one matched
                        // account, passed through getZenleVikForUrl.
                        model.ValueForTree = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.ACCOUNT_TREE.ToString() + Constants.CmndStrSep + dt.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString()); ;
                    }

                    // The grid is shown whether one or many rows matched.
                    model.isDisplayGrid = true;
                }

                // Validation errors hide the grid and return the search view with its lists bound.
                if(Constants.AppUtil.extractErrors(errors) != null) {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    bindFICmvFleetDdl(model);
                    bindFICmvSuppSts(model);
                    bindFICmvSuppType(model);
                    model.isDisplayGrid = false;
                    return View(ControllerConstants.DisplayPage.SUPPLEMENT_INQUIRY.ToString(), model);

                }
            }

            // Reached when ModelState was invalid or the search found no errors.
            bindFICmvFleetDdl(model);
            bindFICmvSuppSts(model);
            bindFICmvSuppType(model);
            model.isDisplayGrid = true;

            // A pending IrpMessage is shown as an error and then cleared, so it appears only once.
            if (StringUtil.isNotBlank(webContext.IrpMessage))
            {
                errors.addAppError(webContext.IrpMessage);
            }
            _CoreUtil.setModelErrors(errors, ModelState);
            webContext.IrpMessage = null;
            return View(ControllerConstants.DisplayPage.SUPPLEMENT_INQUIRY.ToString(), model);
        }

        #endregion

        #region Supplement Inquiry Methods

        /// <summary>
        /// Clears ModelState so the view shows no binding errors, then binds the three dropdowns
        /// and renders the search page.
        /// </summary>
        [NonAction]
        public ActionResult supplementInquiry(SupplementInquiryVM model) {
            BaseViewModel baseVM = new BaseViewModel();
            ModelState.Clear();
            bindFICmvFleetDdl(model);
            bindFICmvSuppSts(model);
            bindFICmvSuppType(model);
            return View(ControllerConstants.DisplayPage.SUPPLEMENT_INQUIRY.ToString(), model);
        }
        

        #endregion

        #region Bind Methods

        [NonAction]
        public void bindFICmvFleetDdl(SupplementInquiryVM model) {
            // FLTTYPE items come first, then FLTTYPEI items are added after them.
            List<SelectListItem> fleetTypeListItems = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref), true, "")
            .ToSelectListItems();
            List<SelectListItem> fleetTypeListItems2 = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("FLTTYPEI", webContext.UserLanguagePref), false, "")
            .ToSelectListItems();

            foreach(SelectListItem item in fleetTypeListItems2) {
                fleetTypeListItems.Add(item);
            }
            // External users do not get the Trailer fleet type.
            if(!webContext.IsInternal) {
                fleetTypeListItems = fleetTypeListItems.Where(a => a.Value != FleetTypes.Trailer).ToList();
            }
            // Texts are upper-cased, while the values stay as they are.
            model.cmvFleetTypeListItems = fleetTypeListItems.AsEnumerable()
            .Select(t => new SelectListItem { Text = t.Text.ToUpper(), Value = t.Value }).ToList();

        }

        [NonAction]
        public void bindFICmvSuppSts(SupplementInquiryVM model) {

            List<SelectListItem> suppStartusItems = new List<SelectListItem>();
            // Built from the SUPPSTS code table in the user's language.
            suppStartusItems = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref), true, "")
                                .ToList().ToSelectListItems();
            model.SupplementStatusListItems = new List<SelectListItem>();
            if(model.SupplementStatusListItems != null) {
                model.SupplementStatusListItems.Clear();
                //for blank i.e. all
                model.SupplementStatusListItems.Add(suppStartusItems.Single(a => a.Value == ""));
                model.SupplementStatusListItems.Add(suppStartusItems.Single(a => a.Value == "O"));
                model.SupplementStatusListItems.Add(suppStartusItems.Single(a => a.Value == "I"));
                model.SupplementStatusListItems.Add(suppStartusItems.Single(a => a.Value == "P"));
                model.SupplementStatusListItems.Add(suppStartusItems.Single(a => a.Value == "C"));
            }

        }
        #endregion

    }
}
