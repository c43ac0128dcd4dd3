/*
 * Serves the cancel-reinstatement screens: a paged search grid, a details page built from
 * supplement, fleet and client lookups, and the routing of that page's Back and Cancel buttons.
 * getSupplementList reads the account and fleet keys from the posted form and asks getSupplement
 * for one block of rows. It then returns those rows as JSON in the shape the data-table grid
 * expects. HandleCancelReinstatementDetails binds the posted details form and dispatches on the
 * pressed button. Cancel backs out the transaction tied to the supplement's session, while Back
 * rebuilds the inquiry model from the delimited key string. updateSuppStatus closes a supplement
 * when the status parsed from its argument string is "C".
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Core.Models.Supplement;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.GRATIS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;

#endregion

namespace IRPMvc.Core.Controllers
{
	public partial class SupplementController : BaseController
	{

		private static AppLogger logger = new AppLogger(typeof(SupplementController));

        private static int tempAcc = 0;
        private static int warningCounter = 0;

        /// <summary>
        /// Turns the numeric supplement keys into zero-padded display strings, for example fleet 7
        /// becomes "007" and month 3 becomes "03", and resolves code descriptions in the user's
        /// preferred language. Customer name and DBA are set only when the fleet is found, and
        /// customer and carrier type only when a client is found for the account's CAN. A null
        /// supplementDto leaves the model untouched.
        /// </summary>
        public void FillReinstatementDetails(CancelReinstatementDetailsVM mdlCancelReinstatementDetails, SupplementDto supplementDto)
        {
            if (supplementDto != null)
            {
                mdlCancelReinstatementDetails.AccountNo = supplementDto.AccountNbr.ToString();
                mdlCancelReinstatementDetails.FleetNbr = supplementDto.FltNbr.ToString("000");
                mdlCancelReinstatementDetails.FleetExpYear = supplementDto.FltExpCcYy.ToString("0000");
                mdlCancelReinstatementDetails.FleetExpMonth = supplementDto.FltExpMm.ToString("00");
                mdlCancelReinstatementDetails.SupplementNo = supplementDto.SuppNbr.ToString("000");
                mdlCancelReinstatementDetails.EffectiveDate = StringUtil.DateToString(supplementDto.SuppEffDate);
                mdlCancelReinstatementDetails.SupplementType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd, webContext.UserLanguagePref);
                mdlCancelReinstatementDetails.SupplementStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", supplementDto.SuppStateInd, webContext.UserLanguagePref);

                FleetDto mFleetDto = _iFleetQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                if (mFleetDto != null)
                {
                    mdlCancelReinstatementDetails.CustomerName = mFleetDto.RegistrantName;
                    mdlCancelReinstatementDetails.DBA = mFleetDto.DBA;
                }
                // The client is found in two steps: first the CAN for the account number, then the
                // client for that CAN.
                int can = _iAccountQueryService.getCan(supplementDto.AccountNbr);
                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                if (entClientDto != null)
                {
                    mdlCancelReinstatementDetails.CustomerType = _iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", entClientDto.regType, webContext.UserLanguagePref);
                    mdlCancelReinstatementDetails.CarrierType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CARRTYP", entClientDto.carrierType, webContext.UserLanguagePref);
                }
            }
        }

        #region Validation
        /// <summary>
        /// ValidateCancelReinstatement
        /// </summary>
        public AppErrors ValidateCancelReinstatement(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth)
        {
            // Every failing rule adds its own message, so one call can return several errors. A
            // value of -1 means the field is absent: for the account it raises the required-field
            // message GEN01, and for year and month it skips the range check. A value of 0 for
            // account or fleet raises the range message with bounds 1–999999999 or 1–999.
            AppErrors appErrors = new AppErrors();

            if (AccountNo == -1)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(@"GEN01", new string[] { AppResources.lblAccountNo }));
            }
            if (AccountNo == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(@"GEN05", new string[] { AppResources.lblAccountNo, "1", "999999999" }));
            }
            if (FleetNo == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(@"GEN05", new string[] { AppResources.lblFleetNo, "1", "999" }));
            }

            if (FleetExpYear != -1)
            {
                // The year bounds are setting strings converted to int, and the same strings fill
                // the message, so the text shown matches the range that was checked.
                if ((FleetExpYear < StringUtil.ConvertToInt(Constants.UtilSettings.MinYear)) || (FleetExpYear > StringUtil.ConvertToInt(Constants.UtilSettings.MaxYear)))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(@"GEN05", new string[] { AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                }
            }

            if (FleetExpMonth != -1)
            {
                if ((FleetExpMonth < 1) || (FleetExpMonth > 12))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(@"GEN05", new string[] { AppResources.lblFleetExpirationMonth, "1", "12" }));
                }
            }

            return appErrors;
        }
        #endregion

        public ActionResult getSupplementList(JQueryDataTableParamModel param)
		{
            // The search keys come from the posted form fields, not from the grid parameter model,
            // which supplies only paging and sorting.
            int AccountNo = StringUtil.ConvertToInt(Request.Form["AccountNo"].ToString() ?? string.Empty);
            short FleetNo = StringUtil.ConvertToShort(Request.Form["FleetNo"].ToString() ?? string.Empty);
            short FleetExpYear = StringUtil.ConvertToShort(Request.Form["FleetExpYear"].ToString() ?? string.Empty);
            short FleetExpMonth = StringUtil.ConvertToShort(Request.Form["FleetExpMonth"].ToString() ?? string.Empty);

            #region PAGING CODE
            SortDirection _sortDirection = SortDirection.Ascending;
			string _sortingText = string.Empty;
			// Entry i names the database column that grid column i sorts on; when no sort text
			// results, sorting falls back to FL_EXP_MM.
			string[] column = { "Fl_EXP_CCYY", "ACCOUNT_NBR", "FL_NBR", "FL_EXP_MM", "FL_EXP_CCYY", "FL_CARRIER_TYPE_IND" };
			_CoreUtil.getSortExpressionsForDataTable(Request, param, column, out _sortingText, out _sortDirection);
			if (StringUtil.isBlank(_sortingText))
				_sortingText = "FL_EXP_MM";
			// Starts at -1 and is overwritten by the query service through the ref argument.
			int _totalRecordCount = -1;

            // Gives a one-based block number by integer division. For example, with a block size
            // of 100 and iDisplayStart 250, the result is 250/100 + 1 = 3.
            int _currentIndex = (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1;

            //fetch only the required data based on the blocksize, page no and also total records count
            DataSet _ds = getSupplement(AccountNo, FleetNo, FleetExpYear, FleetExpMonth, _sortingText, _sortDirection, _currentIndex, ref _totalRecordCount);
            #endregion

			// Each row becomes a string array in grid column order, with the first cell left blank
			// and fleet, month and year padded (fleet 5 becomes "005"). Select is deferred, so the
			// rows are read when the JSON result is serialized.
			var rowVListToDataTable = _ds.Tables[0].AsEnumerable().Select(x => new string[]
				{
					string.Empty,
					x.Field<object>("ACCOUNT_NBR").ToString(),
					x.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
					x.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0'),
					x.Field<object>("FL_EXP_CCYY").ToString().PadLeft(4, '0'),
					x.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
					x.Field<object>("SUP_NBR").ToString(),
					x.Field<object>("SUP_TYPE_IND").ToString()
					
				}
				);


            // fetchLimitExceeded is true when the total count is larger than the
            // CLIENT_SIDE_MAX_RECORDS setting.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = _totalRecordCount,  // must be equals to "iTotalRecords" to display all the pages in the grid
                iTotalRecords = _totalRecordCount,         // must be equals to "iTotalDisplayRecords" to display all the pages in the grid
                aaData = rowVListToDataTable,              // holds the data of particular page size
                fetchLimitExceeded = (_totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) //Check if the record count is exceeded the user's prefrence. We can show message to refine the search
            }); // return result objects in Json format.
		}
        /// <summary>
        /// DataSet
        /// </summary>
        public DataSet getSupplement(int AccountNbr, short FleetNo, short FleetExpYear, short FleetExpMonth, string sortingText, SortDirection sortDirection, int CurrentIndex, ref int totalCount)
		{
			// The block size setting is passed as the page size, so one call returns at most one
			// block of rows for block CurrentIndex. The full match count is written back into
			// totalCount.
			DataSet _ds = null;
            int _minimumBlockSize = Constants.UtilSettings.BlockSize;
            _ds = _iSupplementQueryService.fetchRecordForFTFXfrWOVehAandFltReinstatment(AccountNbr, FleetNo, FleetExpYear, FleetExpMonth, _minimumBlockSize, sortDirection, CurrentIndex, sortingText, ref totalCount);

            return _ds;
        }

        /// <summary>
        /// HandleCancelReinstatementDetails
        /// </summary>
        [NonAction]
        public ActionResult HandleCancelReinstatementDetails(IFormCollection incommingFormCollection)
        {
            // The model is filled from the request by blocking on TryUpdateModelAsync. A first
            // request shows the details page as bound. A postback goes by form_button_Name, and a
            // name that matches no case returns the still-null _ActionResult.
            CancelReinstatementDetailsVM mdlCancelReinstatementDetails = new CancelReinstatementDetailsVM();
            ActionResult _ActionResult = null;
            this.TryUpdateModelAsync(mdlCancelReinstatementDetails).GetAwaiter().GetResult();
            if (IsPostBack)
            {
                switch (mdlCancelReinstatementDetails.form_button_Name)
                {

                    case Buttons.id_CancelReinstatementDetailsBackButtonAction:
                    case Buttons.cmdBack:   // the details page's buttons by the names its view gives them
                        _ActionResult = CancelReinstatementDetails_Back(mdlCancelReinstatementDetails);
                        break;

                    case Buttons.id_CancelReinstatementDetailsCancelButtonAction:
                    case Buttons.cmdCancel:
                        _ActionResult = CancelReinstatementDetails_Cancel(mdlCancelReinstatementDetails);
                        break;

                }

                return _ActionResult;
            }
            else
                return CancelReinstatementDetails_Load(mdlCancelReinstatementDetails);
        }

        /// <summary>
        /// CancelReinstatementDetails_Cancel
        /// </summary>
        [NonAction]
        public ActionResult CancelReinstatementDetails_Cancel(CancelReinstatementDetailsVM mdlCancelReinstatementDetails)
        {
            // The keys are parsed back from the display strings of the details model, so "007"
            // becomes fleet 7.
            int accountNo = StringUtil.ConvertToInt(mdlCancelReinstatementDetails.AccountNo);
            short fleetNo = StringUtil.ConvertToShort(mdlCancelReinstatementDetails.FleetNbr);
            short fleetExpMonth = StringUtil.ConvertToShort(mdlCancelReinstatementDetails.FleetExpMonth);
            short fleetExpYear = StringUtil.ConvertToShort(mdlCancelReinstatementDetails.FleetExpYear);
            short supplementNo = StringUtil.ConvertToShort(mdlCancelReinstatementDetails.SupplementNo);

            SupplementDto mSupplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo);
            AppErrors mAppErrors = new AppErrors();
            // The supplement's SessionNbr is the link used to look up the transaction id that
            // backOut reverses.
            int transId = _iTransLogQueryService.getOldServiceTransId(mSupplementDto.SessionNbr);

            #region Updating AppErrors
            // The session context carries the supplement keys, session number and transaction id
            // into backOut, in place of the current web context values.
            SessionContext mSessionContext = webContext.ToSessionContext();
            mSessionContext.AccountNumber = accountNo;
            mSessionContext.FleetNumber = fleetNo;
            mSessionContext.FleetExpCcYy = fleetExpYear;
            mSessionContext.FleetExpMm = fleetExpMonth;
            mSessionContext.SupplementNbr = supplementNo;
            mSessionContext.SessionNbr = mSupplementDto.SessionNbr;
            mSessionContext.TransectionId = transId;

            #endregion
            mAppErrors = _iIrpTransLogCommandService.backOut(transId, string.Empty, mSessionContext, null, null, null);
            // A non-null extracted error list makes the details page show again with the errors
            // bound to ModelState. Otherwise the returned messages are kept in webContext so the
            // home page can show them after the redirect.
            var lstAppErrors = Constants.AppUtil.extractErrors(mAppErrors);
            if (lstAppErrors != null)
            {
                _CoreUtil.setModelErrors(mAppErrors, this.ModelState);
                return View(ControllerConstants.DisplayPage.CancelReinstatementDetails.ToString(), mdlCancelReinstatementDetails);
            }
            else
            {
                webContext.AppErrors.AddAppErrors(mAppErrors);
                return RedirectToAction("ProcessRequest", "General", new {  displayPage = ControllerConstants.DisplayPage.Home });
            }
        }


        [NonAction]
        public ActionResult CancelReinstatementDetails_Back(CancelReinstatementDetailsVM mdlCancelReinstatementDetails)
        {
            CancelReinstatementVM mdlCancelReinstatement = new CancelReinstatementVM();

            // Clearing ModelState makes the inquiry view render from the new model rather than
            // from values posted by the details form.
            this.ModelState.Clear();

            if (!StringUtil.isEmptyTrim(mdlCancelReinstatementDetails.selectedString))
            {
                // selectedString must hold at least four separator-delimited parts, in the order
                // account, fleet, expiry year and expiry month.
                String[] selectedKeysStr = mdlCancelReinstatementDetails.selectedString.Split(Constants.CmndStrSep2, StringSplitOptions.None);
                mdlCancelReinstatement.AccountNo = (selectedKeysStr[0] ?? string.Empty).Trim();
                mdlCancelReinstatement.FleetNbr = (selectedKeysStr[1] ?? string.Empty).Trim();
                mdlCancelReinstatement.FleetExpYear = (selectedKeysStr[2] ?? string.Empty).Trim();
                mdlCancelReinstatement.FleetExpMonth = (selectedKeysStr[3] ?? string.Empty).Trim();
            }
            List<string> requiredProperties = new List<string>();
            // Only the account number is registered as required on the inquiry model.
            requiredProperties.Add(_CancelFleetReinstatementVMHelper1.cIdForController(m => m.AccountNo).ToString());
            mdlCancelReinstatement.setRequiredProps(requiredProperties);
            // Setting this flag makes the inquiry page show its result grid when it is displayed
            // again.
            mdlCancelReinstatement.isDisplayGrid = true;

            return View(ControllerConstants.DisplayPage.CancelReinstatementInquiry.ToString(), mdlCancelReinstatement);
        }

        [NonAction]
        public ActionResult CancelReinstatementDetails_Load(CancelReinstatementDetailsVM mdlCancelReinstatementDetails)
        {
            return View(ControllerConstants.DisplayPage.CancelReinstatementDetails.ToString(), mdlCancelReinstatementDetails);
        }

        private AppErrors callCustomerInq(MnFrmCustomerInqDto mnFrmCustomerDto, int? can)
        {
            AppErrors cfeAppErrors = new AppErrors();
            
            return cfeAppErrors;
        }

        private void getCartDetail(SupplementInquiryViewVM model, int cartId)
        {
            // Copies the cart's customer, cash drawer, cart, payment and distribution data onto
            // the model. When no cart detail is found, the model is left as it was.
            CashDrawerTransReportCartDetailVO cartDetail = _iIRPUICPaymentQueryService.getCartDetail(cartId, model.PaymentCurrencyType, webContext.UserLanguagePref);

            if (cartDetail != null)
            {
                model.CustomerNo = cartDetail.CustomerNo;
                model.LegalName = cartDetail.LegalName;
                model.CashDrawerId = cartDetail.CashDrawerId;
                model.CashDrawerUserId = cartDetail.CashDrawerUserId;
                model.ServiseLoc = cartDetail.ServiseLoc;
                model.cartDetails = cartDetail.cartDetails;
                model.paymentDetails = cartDetail.paymentDetails;
                model.EVREVANCodeDistibution = cartDetail.EVREVANCodeDistibution;
                model.glCodeDistibution = cartDetail.glCodeDistibution;
            }
        }

        public ActionResult updateSuppStatus(string args)
        {
            // args must hold six CmndStrSep-delimited parts: account, fleet, expiry year, expiry
            // month, supplement number and status. Only the text before the first hyphen of the
            // status is kept, so "C - Closed" gives "C".
            string[] str_params = args.Split(Constants.CmndStrSep, System.StringSplitOptions.None);
            int nAccountNo = Convert.ToInt32(str_params[0]);
            short nFledtNo = Convert.ToInt16(str_params[1]);
            short nFltExpCcYy = Convert.ToInt16(str_params[2]);
            short nFltExpMm = Convert.ToInt16(str_params[3]);
            short nSuppNo = Convert.ToInt16(str_params[4]);
            string strStatus = str_params[5].Split("-")[0].ToString().Trim();
            bool closeSupp = false;
            SupplementDto mSupplementDto = _iSupplementQueryService.getSupplement(nAccountNo, nFledtNo, nFltExpCcYy, nFltExpMm, nSuppNo);
            // The supplement is closed only when it exists and the status equals "C" in any letter
            // case. In that case the JSON result is true and a confirmation message is stored in
            // webContext.IrpMessage; in every other case it is false.
            if (mSupplementDto != null && StringUtil.equalsIgnoreCase(strStatus, "C"))
            {
                _iSupplementCommandService.updateSupplementToCloseForCredential(mSupplementDto, webContext.ToSessionContext());
                closeSupp = true;
                webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(@"PERMITACC09", new string[] { AppResources.lblSupplementStatus }).Message;
            }
            return Json(closeSupp);
        }
	}
}
