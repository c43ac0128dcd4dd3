/*
 * Decides which vehicle-details sections a view shows for a given IRP function code, builds a
 * document-management link for scanning or viewing documents, and drives the USDOT vehicle inquiry
 * and vehicle cab card fail inquiry pages. The inquiry handlers bind the posted form into a new
 * view model, pick a proceed or reset path from the submitted button name, and then pass the
 * resulting view's model name to _CoreUtil.DoWebProLogicForIrpOO. For the USDOT inquiry, the
 * proceed path validates the search fields and writes an event log entry before rendering the same
 * view again. That view's grid then loads rows through FillUSDOTVehGrid, which reads the form
 * fields directly and calls the vehicle query service. GetResult turns the first table of the
 * returned DataSet into string rows whose data cells line up, after a leading empty cell, with the
 * orderByMapping column order, followed by a trailing getZenleVikForUrl value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Web;


using Microsoft.AspNetCore.Authorization;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Vehicle;
using Utility.Core.Extensions;

using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;

using System.Data.Common;
using Microsoft.AspNetCore.Http;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// SetFieldInVehicleDetailsViewByIrpFunction
        /// </summary>
        /// <param name="model"></param>
        /// <param name="irpFunction"></param>
        private void showHideDetailsForVehicleView(VehicleDetailsVM model, string irpFunction)
        {
            // The holder is created only when absent, so an existing one keeps its flags. Each
            // branch below sets only the flags it names, and every other flag keeps its earlier or
            // default value.
            if (model.ShowHideFieldsDetails == null) { model.ShowHideFieldsDetails = new VehicleDetailsVM.ShowHideDetails(); }

            // Branches are tried in order, each comparing irpFunction case-insensitively, and only
            // the first match applies. A code listed in two branches would therefore only ever
            // reach the earlier one.
            if (StringUtil.equalsIgnoreCaseOr(irpFunction, "RTG",
                "RCC", "RST"))
            {
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
                model.ShowHideFieldsDetails.ShowCommentsSection = true;
                model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                model.ShowHideFieldsDetails.ShowChangeAddressOnUSDOT = true;
            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction, ControllerConstants.DisplayPage.VehicleMaintenance.ToString()))
            {
                //DOCUMENT TRACKING
                model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                model.ShowHideFieldsDetails.ShowRegistrationStatusForVehicleMaintenance = true;
                // Hides the IsNewPlateRequired field by writing false under the key that
                // cIdForController builds from that property. The other branches below use the
                // same pattern.
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction,
                ControllerConstants.DisplayPage.REGISTRATION_RENEWAL.ToString(),
                ControllerConstants.DisplayPage.VehicleInquiry.ToString()))
            {
                model.ShowHideFieldsDetails.ShowCommentsSection = true;
                // Only service types AXF and AXT add the to-vehicle details section; for other
                // service types that flag stays as it was.
                if (StringUtil.equalsIgnoreCaseOr(model.ServiceTypeCd, "AXF", "AXT"))
                {
                    model.ShowHideFieldsDetails.ShowToVehicleDetailsSection = true;
                }
                //DOCUMENT TRACKING
                model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
                model.ShowHideFieldsDetails.ShowRegistrationDetailsSection = true;
                //Reg Info
                model.ShowHideFieldsDetails.ShowNewPlateRequired = true;
            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction,
                ControllerConstants.DisplayPage.VehicleCabCardFailInquiryView.ToString()))
            {
                //Reg Info
                model.ShowHideFieldsDetails.ShowRegistrationStatusCode = true;
                //Page Header
                model.ShowHideFieldsDetails.ShowPageHeader = false;
                // Unlike most branches, this one turns the documentation requirements and fee
                // calculation section off explicitly rather than leaving it untouched.
                model.ShowHideFieldsDetails.ShowNoOfVehicles = true;
                //New Plate Required
                model.ShowHideFieldsDetails.ShowNewPlateRequired = true;
                //reg info section
                model.ShowHideFieldsDetails.ShowRegistrationDetailsSection = true;
                //comments section
                model.ShowHideFieldsDetails.ShowCommentsSection = true;
                //doc requirement and fee calc
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = false;

            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction, ControllerConstants.DisplayPage.FleetMaintenance.ToString()))
            {
                //Page Header
                model.ShowHideFieldsDetails.ShowPageHeader = false;
                model.ShowHideFieldsDetails.ShowNoOfVehicles = true;
                //New Plate Required
                model.ShowHideFieldsDetails.ShowNewPlateRequired = false;
                //reg info section
                model.ShowHideFieldsDetails.ShowRegistrationDetailsSection = true;
                //comments section
                model.ShowHideFieldsDetails.ShowCommentsSection = true;
                model.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = true;
                // FleetMaintenance hides the new plate field in two places: through the
                // ShowNewPlateRequired flag above and through the VisiblePropDictionary entry
                // here.
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;
            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction,
                ControllerConstants.DisplayPage.DeleteVehicleGVWInquiry.ToString()))
            {
                //account details 
                model.ShowHideFieldsDetails.ShowAccountDetails = false;
                model.ShowHideFieldsDetails.ShowNoOfVehicles = true;
                model.ShowHideFieldsDetails.ShowCommentsSection = false;
                model.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = false;
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
                model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                // This branch differs from the ErrorCorrVehicleInquiryView branch below only in
                // hiding account details and the VIN correction new vehicle details.
                model.ShowHideFieldsDetails.ShowVinCorrectionNewVehicleDetails = false;
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;

            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction,
                ControllerConstants.DisplayPage.ErrorCorrVehicleInquiryView.ToString()))
            {
                //account details 
                model.ShowHideFieldsDetails.ShowAccountDetails = true;
                model.ShowHideFieldsDetails.ShowNoOfVehicles = true;
                model.ShowHideFieldsDetails.ShowCommentsSection = false;
                model.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = false;
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
                model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                model.ShowHideFieldsDetails.ShowVinCorrectionNewVehicleDetails = true;
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;

            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction,
                ControllerConstants.DisplayPage.ErrorCorrVehicleInquiry.ToString()))
            {
                // Account details and VIN correction flags are left untouched here, so they keep
                // whatever value they had before this call.
                model.ShowHideFieldsDetails.ShowNoOfVehicles = true;
                model.ShowHideFieldsDetails.ShowCommentsSection = false;
                model.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = false;
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
                model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;

            }
            else if (StringUtil.equalsIgnoreCaseOr(irpFunction, "DEV"))
            {
                model.ShowHideFieldsDetails.ShowDocumentationRequirementsForAdminFeeandFeeCalculationSection = true;
                model.ShowHideFieldsDetails.ShowCommentsSection = true;
                //DOCUMENT TRACKING
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "CT", "ID" }))
                {
                    model.ShowHideFieldsDetails.ShowDocumentTrackingSection = true;
                }
                else { model.ShowHideFieldsDetails.ShowDocumentTrackingSection = false; }
                model.ShowHideFieldsDetails.ShowChangeAddressOnUSDOT = true;
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;
                // Besides the new plate field, DEV also hides the NoOfVehicle field through
                // VisiblePropDictionary.
                model.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NoOfVehicle).ToString()] = false;

            }

            else
            {
                // Any function code not matched above falls through to this default set of flags.
                model.ShowHideFieldsDetails.ShowNoOfVehicles = true;
                model.ShowHideFieldsDetails.ShowIsTheLeaseExpectedToChange = true;
                model.ShowHideFieldsDetails.ShowCommentsSection = true;
                model.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = true;
            }
        }
        //CR-64397
        /// <summary>
        /// Fetches DMS Link.
        /// </summary>
        /// <param name="data">URL</param>
        /// <param name="safetyTIN">String safetyTIN</param>
        /// <param name="safetyUSDOT">String safetyUSDOT</param>
        /// <returns>DMS Link</returns>
        public JsonResult DocumentTrackingFetchDmsLink(string data, string safetyTIN, string safetyUSDOT, string documentDetails)
        {
            // Stays empty when no link is produced, so the client receives an empty
            // DocumentTrackImagelink string rather than a script call.
            String dmsLink = String.Empty;
            logger.debug("Entering CustomerController.DocumentTrackingFetchDmsLink()");
            // Expects '#'-separated parts: the first is SCAN or VIEW, the second is the scan view
            // value, and for VIEW the third is the document id. For example, "VIEW#x#42" views
            // document 42.
            String[] scanOrViewValues = data.Split(new string[] { "#" }, StringSplitOptions.None);
            try
            {
                // Both indexes are read whatever the mode, so input without a '#' throws inside
                // the try. The catch logs that exception and rethrows it wrapped.
                String ScanOrView = scanOrViewValues[0].ToUpper();
                String scanView = scanOrViewValues[1];
                //CR-67633 retention code to send the document types enabled for viewing on RLU.
                List<McsDocumentDto> mcsDocumentDetails = new List<McsDocumentDto>();

                if (StringUtil.isNotBlank(documentDetails))
                {
                    // Each ';'-separated entry is a "type:status" pair. For example, "A:Y;B:N"
                    // yields two DTOs, (A, Y) and (B, N); empty entries are dropped, and an entry
                    // without ':' throws on index 1.
                    String[] scanTypeDetail = documentDetails.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String docType in scanTypeDetail)
                    {
                        McsDocumentDto McsDocumentDto = new McsDocumentDto();
                        McsDocumentDto.DocType = docType.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                        McsDocumentDto.DocStatInd = docType.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                        mcsDocumentDetails.Add(McsDocumentDto);
                    }
                }
                String retLink = string.Empty;
                if (StringUtil.equalsIgnoreCase(ScanOrView, "SCAN"))
                {
                    // The SCAN path fills a session context from the fleet identified by the
                    // account, fleet number and expiry held in webContext.
                    FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    SessionContext sessionContext = webContext.ToSessionContext();
                    // For RTG the TIN and USDOT come from the stored fleet record. For every other
                    // function they come from the posted safety values, which are trimmed and
                    // converted to integers.
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RTG"))
                    {
                        sessionContext.Tin = fleetDto.TinNbr;
                        sessionContext.UsdotNo = fleetDto.UsdotNbr;
                    }
                    else
                    {
                        sessionContext.Tin = StringUtil.ConvertToInt(StringUtil.trimToEmpty(safetyTIN));
                        sessionContext.UsdotNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(safetyUSDOT));
                    }
                    sessionContext.RegistrantName = fleetDto.RegistrantName;
                    sessionContext.FleetExpCcYy = StringUtil.ConvertToShort(fleetDto.FltExpYear);
                    sessionContext.FleetNumber = StringUtil.ConvertToShort(fleetDto.FleetNbr);
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    if (supplementDto != null)
                    {
                        // The supplement's type indicator replaces IrpFunction on the session
                        // context only when a supplement is found. Otherwise the value copied from
                        // webContext is kept.
                        sessionContext.IrpFunction = supplementDto.SuppTypeInd;
                    }
                    // Any errors the service returns are added to the shared errors collection,
                    // and the URL comes back through retLink. The "IRP" and "VIN" arguments are
                    // passed as fixed values.
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(sessionContext, mcsDocumentDetails, "IRP", "VIN", scanView, out retLink));
                }
                else if (StringUtil.equalsIgnoreCase(ScanOrView, "VIEW"))
                {
                    // The VIEW path needs the third '#' segment as the document id. It uses the
                    // unmodified session context from webContext rather than the fleet-based one
                    // built for SCAN.
                    long docId = StringUtil.ConvertToLongInt(scanOrViewValues[2]);
                    errors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(webContext.ToSessionContext(), docId, out retLink));
                }
                if (StringUtil.isNotBlank(retLink))
                {
                    // The URL is returned as a script snippet that calls openPopupofDMS with the
                    // URL in single quotes, so the client can run it to open the popup.
                    dmsLink = "openPopupofDMS('" + retLink + "');";
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + ex.Message, ex);
                throw new Exception("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + ex.Message, ex);
            }
            logger.debug("Exiting CustomerController.DocumentTrackingFetchDmsLink()");
            // Errors are flattened to a single string next to the link, so the caller gets both in
            // one JSON object even when the link is empty.
            return Json(new { errors = Constants.AppUtil.extractString(Constants.AppUtil.extractErrors(errors)), DocumentTrackImagelink = dmsLink });
        }


        // CR-K2

        private ActionResult HandleUSDOTVehicleInquiry(IFormCollection incommingFormCollection)
        {
            Utility.Core.Models.Vehicle.USDOTVehicleInquiryVM model = new Utility.Core.Models.Vehicle.USDOTVehicleInquiryVM();
            ActionResult returnResult = null;

            // Binds the posted values into the new model, blocking on the async call so the rest
            // of the handler stays synchronous.
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {

                // The Back button, or any unmatched button name, leaves returnResult null. That
                // null value is still passed on below and returned.
                switch (model.form_button_Name)
                {
                    case Buttons.btnProceed:
                        returnResult = USDOTVehicleInquiry_Proceed(model);
                        break;
                    case Buttons.btnReset:
                        returnResult = USDOTVehicleInquiry(model);
                        break;
                    case Buttons.btnBack:
                        break;
                }
            }
            else
            {
                returnResult = USDOTVehicleInquiry(model);
            }

            // Runs after every path, with the model name taken from whichever view result was
            // chosen.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnResult), webContext);
            return returnResult;
        }
        /// <summary>
        /// Resets the USDOT vehicle inquiry page
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ActionResult USDOTVehicleInquiry(Utility.Core.Models.Vehicle.USDOTVehicleInquiryVM model)
        {
            // Clearing ModelState keeps the previously posted values and errors from being shown
            // again over the fresh empty model.
            this.ModelState.Clear();

            model = new Utility.Core.Models.Vehicle.USDOTVehicleInquiryVM();

            return returnUSDOTVehicleInquiry(model);
        }
        /// <summary>
        /// Returns the USDOT vehicle inquiry view
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ActionResult returnUSDOTVehicleInquiry(Utility.Core.Models.Vehicle.USDOTVehicleInquiryVM model)
        {
            // These four display texts are also compared by FillUSDOTVehGrid to choose a status
            // code, so any change to them must be made in both places.
            List<String> VehStatusList = new List<string>();
            VehStatusList.Add("All Vehicle");
            VehStatusList.Add("Active Vehicle");
            VehStatusList.Add("Deleted Vehicle");
            VehStatusList.Add("Suspended Vehicle");

            model.VehStatusList = Constants.AppUtil.getSelectListItemsWithOutCode(VehStatusList, false, "").ToSelectListItems();
            // A blank selection defaults to "Active Vehicle", so the first render and a reset both
            // start filtered to active vehicles.
            if (StringUtil.trimToEmpty(model.SelectedVehStatus) == "")
                model.SelectedVehStatus = "Active Vehicle";

            List<String> requiredPropList = new List<String>();

            // Marks USDOT as the only required field for the view; USDOT_Proceed enforces it again
            // on the server.
            requiredPropList.Add("USDOT");

            model.setRequiredProps(requiredPropList);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleInquiry.ToString(), model);
        }

        /// <summary>
        /// Validates the search criteria and logs the inquiry
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ActionResult USDOTVehicleInquiry_Proceed(Utility.Core.Models.Vehicle.USDOTVehicleInquiryVM model)
        {
            // The custom checks run only when binding succeeded. ModelState is then cleared and
            // refilled only by the checks below, which decide whether the grid shows.
            if (this.ModelState.IsValid)
            {
                AppErrors Errors = new AppErrors();
                this.ModelState.Clear();
                if (StringUtil.trimToEmpty(model.USDOT).Equals(""))
                {
                    // A blank or whitespace-only USDOT adds error IRPVEH142.
                    this.ModelState.AddModelError("",
                        Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH142));

                }
                if (model.FleetExpYear != null)
                {
                    // A year outside 1900 to 2100 adds GEN05 built from the year label and the
                    // configured MinYear and MaxYear. It goes through AppErrors and setModelErrors
                    // rather than straight into ModelState.
                    if (Convert.ToInt16(model.FleetExpYear) > 2100 ||
                        Convert.ToInt16(model.FleetExpYear) < 1900)
                    {
                        Errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                        new String[] { Utility.Standard.Resources.AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                        // CD3149
                        _CoreUtil.setModelErrors(Errors, this.ModelState);
                    }
                }
                if (model.FleetExpMonth != null)
                {
                    // A month outside 1 to 12 adds GEN1083; a null month is not checked.
                    if (Convert.ToInt16(model.FleetExpMonth) > 12 ||
                        Convert.ToInt16(model.FleetExpMonth) < 1)
                    {
                        this.ModelState.AddModelError("",
                            Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1083));
                    }
                }
                // Only when every check passed is the grid enabled and the inquiry logged.
                // Otherwise the view renders with errors and no grid.
                if (this.ModelState.IsValid)
                {
                    model.IsDisplayGrid = true;
                    //PR CD3148
                    McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                    // Missing year or month is logged as 0. For example, a null year with month 5
                    // gives FlExpCcyy 0 and FlExpMm 5.
                    short iExpYear      = model.FleetExpYear == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetExpYear);
                    short iExpMonth =  model.FleetExpMonth == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetExpMonth);

                    mcsEventLogDto.FlExpCcyy = iExpYear;
                    mcsEventLogDto.FlExpMm = iExpMonth;
                    // Event data is USDOT, status text, year and month, each followed by
                    // CmndStrSep. With USDOT 123, "Active Vehicle", a null year and month 5 it
                    // reads 123S Active VehicleS0S5S, where S stands for the separator.
                    mcsEventLogDto.Eventdata = model.USDOT + Constants.CmndStrSep + model.SelectedVehStatus + Constants.CmndStrSep + iExpYear
                                                + Constants.CmndStrSep + iExpMonth + Constants.CmndStrSep;
                    mcsEventLogDto.EventTs = System.DateTime.Now;
                    mcsEventLogDto.EventType = Constants.EventLog.USDOT_VEHCLE_INQUIRY;
                    SetMcsEventLog(mcsEventLogDto);
                }
            }
            // Every outcome, valid or not, renders the same inquiry view through the shared
            // builder, so the status list and required fields are filled in again.
            return returnUSDOTVehicleInquiry(model);
        }
        /// <summary>
        /// List the vehicles for the specified USDOT number
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ActionResult FillUSDOTVehGrid(JQueryDataTableParamModel param)
        {
            // Stays -1 until the search service sets it through the ref argument.
            int iTotalRecords = -1;
            AppErrors appErrors = new AppErrors();
            SortDirection sortDirection = SortDirection.Ascending;
            String orderByField = string.Empty;
            string[] orderByMapping = new string[]{"ACCOUNT_NBR",
                                                    "FL_NBR",
                                                    "FL_EXP_CCYY",
                                                    "VIN_ID",
                                                    "UNIT_NBR",
                                                    "PLATE_NBR",
                                                    "TITLE_NBR",
                                                    "VEH_STATUS_IND",
                                                    "CLIENT_STATUS",
                                                    "AC_STAT_IND",
                                                    "FL_STATUS_IND",
                                                    "MCSIP_LEVEL"};


            // call getSortExpressionsForDataTable to get the sortExpression and sortDirection
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, orderByMapping, out orderByField, out sortDirection);

            // Falls back to sorting by ACCOUNT_NBR when the request gives no usable sort column.
            if (StringUtil.isBlank(orderByField))
            {
                orderByField = "ACCOUNT_NBR";
            }

            // - search filter values -----------
            int irp_acct_nbr = -1;
            // These filters keep fixed -1 or empty values and are passed unchanged. Only USDOT,
            // fleet expiry year and month, and vehicle status come from the posted form.
            Int32 iUsdotNbr = -1;
            Int16 flt_exp_ccyy = -1;
            Int16 flt_exp_mon = -1;
            string strUnitNbr = "";
            string strPltNbr = "";
            string strPltYr = "";
            string strTitleNbr = "";
            string regStatus = "";
            Int32 nUSDOTNbr = 0;




            DataSet dsVehicleList = null;

            RegistrantDto registrantDto = new RegistrantDto();
            IVehicleQueryService vehicleQueryService = this._iVehicleQueryService;
            // A blank USDOT becomes -1; non-blank text is converted with Convert.ToInt32 outside
            // the try block.
            nUSDOTNbr = this.Request.Form["USDOT"].ToString().Trim() == String.Empty ? -1 : Convert.ToInt32(this.Request.Form["USDOT"].ToString().Trim());

            // A blank year or month becomes -1 rather than the 0 used when logging in
            // USDOT_Proceed.
            flt_exp_ccyy = this.Request.Form["FleetExpYear"].ToString().Trim() == String.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpYear"].ToString().Trim());
            flt_exp_mon = this.Request.Form["FleetExpMonth"].ToString().Trim() == String.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpMonth"].ToString().Trim());

            regStatus = this.Request.Form["VehicleStatus"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(this.Request.Form["VehicleStatus"]).Trim();
            // CD3149
            if (regStatus.ToUpper().ToString() == ("Active Vehicle".ToUpper()))
            {
                regStatus = "A"; ;
            }

            else if (regStatus.ToUpper().ToString() == ("Deleted Vehicle".ToUpper()))
            {
                regStatus = "D";
            }
            else if (regStatus.ToUpper().ToString() == ("Suspended Vehicle".ToUpper()))
            {
                regStatus = "S";
            }
            else
            {
                regStatus = "";
            }
            // The configured BlockSize is passed to the service as the page size, while the page
            // number below is computed with BLOCK_SIZE.
            int blockSize = Constants.UtilSettings.BlockSize;


            try
            {
                // Converts the grid's start offset into a one-based block number. For example,
                // with a start of 50 and a BLOCK_SIZE of 25 this gives 50 / 25 + 1 = 3.
                int lineNbr = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
                dsVehicleList = vehicleQueryService.commonSearchVehicleUsdotInq(irp_acct_nbr, nUSDOTNbr, (short)iUsdotNbr, flt_exp_ccyy, flt_exp_mon, strUnitNbr, strPltNbr, strPltYr, strTitleNbr, regStatus, "", lineNbr, orderByField, sortDirection, blockSize, ref iTotalRecords, "");
            }
            catch (Exception ex)
            {
                // A failed search returns an empty grid with zero counts. The message added to
                // appErrors is not included in this response.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY76").getMessage());
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = 0,
                    iTotalDisplayRecords = 0,
                    aaData = new List<string[]>()
                });
            }
            String id = string.Empty;
            //CD3179
            if (dsVehicleList.Tables[0].Rows.Count == 1)
            {
                // When the search returns exactly one row, that row's account, fleet, expiry year,
                // supplement, unit, expiry month and vehicle id are joined with CmndStrSep and
                // passed through getZenleVikForUrl. The result is returned URL-decoded as
                // ValueForTree.
                id = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.VehicleInquiry.ToString()
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["ACCOUNT_NBR"]
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["FL_NBR"]
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["Fl_EXP_CCYY"]
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["SUP_NBR"]
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["UNIT_NBR"]
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["FL_EXP_MM"]
                    + Constants.CmndStrSep + dsVehicleList.Tables[0].Rows[0]["VEH_ID"]).ToString();

            }
            //Populate the Required result
            List<string[]> aaData = GetResult(dsVehicleList);


            // Total and display counts are both the service's total. TotalRecordViewPopUp is true
            // only when that total is greater than CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,               
                aaData,
                TotalRecordViewPopUp = iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                ValueForTree = System.Web.HttpUtility.UrlDecode(id)
            });

        }
        /// <summary>
        /// Builds the grid rows from the vehicle search result
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<String[]> GetResult(DataSet dt)
        {
            List<String[]> loadResult = new List<String[]>();

            // A null first table gives counts of 0, so the loop is skipped and an empty list is
            // returned.
            int iColumnCount = dt.Tables[0] != null ? dt.Tables[0].Columns.Count : 0;
            int iTotalRows = dt.Tables[0] != null ? dt.Tables[0].Rows.Count : 0;
            for (int index = 0; index < iTotalRows; index++)
            {
                List<String> data = new List<String>();
                // A leading empty cell precedes the data cells, so data column n in the grid
                // matches entry n-1 of orderByMapping in FillUSDOTVehGrid.
                data.Add(string.Empty);
                data.Add(dt.Tables[0].Rows[index]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                // The fleet number is parsed and padded to three digits. For example, 7 becomes
                // "007".
                Int16 fleetNbr = Convert.ToInt16(dt.Tables[0].Rows[index]["FL_NBR"]?.ToString() + string.Empty);
                data.Add(fleetNbr.ToString("000"));
                // The month is padded to two digits and joined to the year text. For example,
                // month 3 becomes "03/" followed by the year as stored.
                data.Add(Convert.ToInt32(dt.Tables[0].Rows[index]["FL_EXP_MM"]).ToString("00") + "/"
                    + (dt.Tables[0].Rows[index]["FL_EXP_CCYY"]?.ToString() + string.Empty));
                data.Add(dt.Tables[0].Rows[index]["VIN_ID"]?.ToString() + string.Empty);
                data.Add(dt.Tables[0].Rows[index]["UNIT_NBR"]?.ToString() + string.Empty);
                data.Add(dt.Tables[0].Rows[index]["PLATE_NBR"]?.ToString() + string.Empty);
                data.Add(dt.Tables[0].Rows[index]["TITLE_NBR"]?.ToString() + string.Empty);
                //CD3179
                string actStatus = (dt.Tables[0].Rows[index]["REG_STATUS_CD"]?.ToString() + string.Empty == RegistrantDto.RegistrationStatus.SUSPENDED) ? Constants.SUSPEND_CD : (dt.Tables[0].Rows[index]["VEH_STATUS_IND"]?.ToString() + string.Empty);
                data.Add(actStatus);
                data.Add(dt.Tables[0].Rows[index]["CLIENT_STATUS"]?.ToString() + string.Empty);
                data.Add(dt.Tables[0].Rows[index]["AC_STAT_IND"]?.ToString() + string.Empty);
                data.Add(dt.Tables[0].Rows[index]["FL_STATUS_IND"]?.ToString() + string.Empty);
                data.Add(dt.Tables[0].Rows[index]["MCSIP_LEVEL"]?.ToString() + string.Empty);

                //CD3179                  
                string id = _serviceUtil.getZenleVikForUrl(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleInquiry.ToString() + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["ACCOUNT_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["FL_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["Fl_EXP_CCYY"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["SUP_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["UNIT_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["FL_EXP_MM"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[index]["VEH_ID"]?.ToString() + string.Empty
                    );
                // The last cell holds the getZenleVikForUrl value built from the same fields and
                // order as the single-row ValueForTree in FillUSDOTVehGrid, so each row carries
                // its own value.
                data.Add(id);
                loadResult.Add(data.ToArray());

            }


            return loadResult;
        }

        #region " VehicleCabCardFailInquiry "

        /// <summary>
        /// Handles the vehicle cab card fail inquiry page
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        private ActionResult HandleVehicleCabCardFailInquiry(IFormCollection incommingFormCollection)
        {
            // CD1957
            VehicleCabCardFailInquiryVM model = new VehicleCabCardFailInquiryVM();
            ActionResult returnResult = null;

            TryUpdateModelAsync(model).Wait();
            // Dropdowns are bound right after model binding, so every path, including Back, works
            // with populated lists.
            bindAllDropdowns(model);
            if (IsPostBack)
            {

                // The Back button, or any unmatched button name, leaves returnResult null, as in
                // the USDOT handler.
                switch (model.form_button_Name)
                {
                    case Buttons.btnProceed:
                        returnResult = VehicleCabCardFailInquiry_Proceed(model);
                        break;
                    case Buttons.btnReset:
                        returnResult = VehicleCabCardFailInquiry(model);
                        break;
                    case Buttons.btnBack:
                        break;
                }
            }
            else
            {
                returnResult = VehicleCabCardFailInquiry(model);
            }

            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnResult), webContext);
            return returnResult;
        }

        /// <summary>
        /// Returns the vehicle cab card fail inquiry view
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ActionResult VehicleCabCardFailInquiry(VehicleCabCardFailInquiryVM model)
        {
            ActionResult goBackToPage = null;
            // CD1957
            if (model.form_button_Name == Buttons.btnReset)
            {
                this.ModelState.Clear();
                model = new VehicleCabCardFailInquiryVM();
                // The new instance has no lists yet, so dropdowns are bound again after the reset.
                bindAllDropdowns(model);
            }

            // The grid is hidden on every render through this method, whether it is a first load
            // or a reset.
            model.isDisplayGrid = false;
            goBackToPage = View(ControllerConstants.DisplayPage.VehicleCabCardFailInquiryView.ToString(), model);

            return goBackToPage;
        }
        #endregion

}
}
