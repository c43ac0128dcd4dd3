/*
 * Drives a three-panel MVC screen that changes the effective date of an open supplement.
 * ProcessRequest sends first loads to SuppEffDtPageLoad and sends posts to
 * HandleUpdateSuppEffctDate. That method binds UpdateSuppEffctDateVM and dispatches on the pressed
 * button to Proceed (search on panel 1), GridSelect (pick a grid row, panel 2), Done (validate the
 * new date, panel 3), Update (save), or Back, Reset and Quit. getSupplementList feeds the panel-1
 * grid as JSON, and each row carries a '#'-joined key that GridSelect splits back into account,
 * fleet, expiry and supplement numbers. Those numbers are kept in webContext between requests, so
 * GridSelect must run before Done, ValidateSuppEffDate and Update read them.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Supplement;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Rendering;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Controller for the supplement effective-date screen; each request rebuilds the view model
    /// from the posted form, and cross-request state lives only in webContext and the posted panel
    /// flags.
    /// </summary>
    public class UpdateSuppEffctDateController : BaseController
    {
        private readonly ISupplementCommandService _iSupplementCommandService = null;
        private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService = null;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService = null;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService = null;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil = null;
        private readonly ServiceUtil _serviceUtil = null;
        private readonly ICodeTableQueryService _iCodeTableQueryService = null;
        private readonly IHtmlHelper<Utility.Core.Models.Supplement.UpdateSuppEffctDateVM> _UpdateSuppEffctDateVM = null;
        /// <summary>
        /// One logger shared by all instances; every catch block here writes to it at fatal level
        /// before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(UpdateSuppEffctDateController));
        /// <summary>
        /// All services arrive through dependency injection; the MVC and hosting services are
        /// handed unchanged to BaseController, and the rest are kept in the readonly fields above.
        /// </summary>
        public UpdateSuppEffctDateController(IRPServiceLayer.Standard.Service.ICommand.ISupplementCommandService iSupplementCommandService, IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService, IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService iFleetQueryService, IErrorCorrectionQueryService iErrorCorrectionQueryService, ServiceUtil serviceUtil, GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICodeTableQueryService iCodeTableQueryService, Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil, Utility.Core.Interface.ICoreUtil coreUtil, IHtmlHelper<Utility.Core.Models.Supplement.UpdateSuppEffctDateVM> updateSuppEffctDateVM, IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            this._serviceUtil = serviceUtil;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._CoreUtil = coreUtil;
            this._UpdateSuppEffctDateVM = updateSuppEffctDateVM;
            this._iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iSupplementCommandService = iSupplementCommandService;
        }



        /// <summary>
        /// Feeds the log and exception messages below, so they read as
        /// "UpdateSuppEffctDateController.&lt;method&gt;()".
        /// </summary>
        public static string ControllerName
        {

            get { return "UpdateSuppEffctDate"; }
        }

        /// <summary>
        /// Actions Are Putted after ProcessRequest Method.To Separate Constructor and other Methods
        /// Handles All POST Request
        /// All Action Handling is Initiated From This Method
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [ServiceFilter(typeof(ActionFilters.OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Stays null when a postback names a display page other than UpdateSuppEffctDate,
            // because the switch has no other case and no default.
            ActionResult rslt = null;
            // Cleared on every request, whether it is a first load or a postback.
            this.webContext.ModuleName = string.Empty;
            if (IsPostBack)
            {
                switch (displayPage)
                {
                    case ControllerConstants.DisplayPage.UpdateSuppEffctDate:
                        {
                            rslt = this.HandleUpdateSuppEffctDate(incommingFormCollection);
                            break;
                        }
                }
            }
            else
            {
                // A first, non-postback call always shows the empty panel-1 search form.
                rslt = this.SuppEffDtPageLoad();
            }

            return rslt;
        }


        /// <summary>
        /// PageLoad 
        /// </summary>
        /// <returns></returns>
        private ActionResult SuppEffDtPageLoad()
        {
            // Clearing ModelState matters because HTML helpers prefer posted ModelState values
            // over model values; without it, old input would reappear in the fresh form.
            ModelState.Clear();

            UpdateSuppEffctDateVM model = new UpdateSuppEffctDateVM();
            // Panel 1 starts with the supplement grid hidden; Proceed turns it on after a
            // successful search.
            model.isDisplayCustGrid = false;
            model.isPanel1 = true;
            model.isPanel2 = false;
            model.isPanel3 = false;
            // The required list is rebuilt for each panel: panel 1 and this first load use
            // AccountNO and newSupEffDate, Back to panel 1 uses only AccountNO, and Back to panel
            // 3's predecessor adds newSupEffDate.
            List<string> requiredProp = new List<string>();
            requiredProp.Add("AccountNO");
            requiredProp.Add("newSupEffDate");
            model.setRequiredProps(requiredProp);

            return this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
        }


        /// <summary>
        /// This Method handles All Postback.
        /// All Button Click Events are Handled from this Method
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleUpdateSuppEffctDate(IFormCollection incommingFormCollection)
        {
            // A new model is filled from the posted form, so the isPanel flags and
            // form_button_Name come from hidden fields the view posts back.
            UpdateSuppEffctDateVM model = new UpdateSuppEffctDateVM();
            ActionResult rslt = null;
            List<string> requiredProp = new List<string>();

            // Blocks on the asynchronous binder so the model is complete before the button switch
            // reads it; binding errors land in ModelState and are checked later by Proceed and
            // Done.
            this.TryUpdateModelAsync(model).Wait();//Bind Model


            #region Request Is Post Back Button Actions
            if (IsPostBack)
            {

                // A button name that matches no case leaves rslt null.
                switch (model.form_button_Name)
                {

                    #region Proceed Button
                    case Utility.Core.Util.Buttons.BUTTON_PROCEED: //Proceed Button
                        {
                            // Proceed leaves isPanel2 false and GridSelect is reached by a
                            // different button, so a panel-1 post only runs the Proceed branch; a
                            // panel-2 post runs Done.
                            if (model.isPanel1)
                            {
                                rslt = this.UpdateSuppEffctDate_Proceed(model, incommingFormCollection);
                            }
                            if (model.isPanel2)
                            {
                                rslt = this.UpdateSuppEffctDate_Done(model, incommingFormCollection);
                            }
                            break;
                        }
                    #endregion

                    #region Quit Button
                    case Utility.Core.Util.Buttons.BUTTON_QUIT: //Quit
                        {
                            rslt = this.Quit();
                            break;
                        }
                    #endregion

                    #region Reset Button
                    //Reset Button.
                    // Reset Screen
                    case Utility.Core.Util.Buttons.BUTTON_RESET:

                        // The freshly built model and the cleared ModelState discard everything
                        // the user entered before the page-load view is produced.
                        model = new UpdateSuppEffctDateVM();
                        ModelState.Clear();
                        rslt = this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
                        rslt = this.SuppEffDtPageLoad();
                        break;

                    #endregion

                    #region Grid Select Button
                    //Grid Select Supplement
                    case Utility.Core.Util.Buttons.BUTTON_GRID_SELECT_SUPPLEMENT:
                        //Grid Select
                        {

                            // Fired by a grid row's select button; the row key travels in the
                            // grid_argument form field.
                            rslt = this.UpdateSuppEffctDate_GridSelect(model, incommingFormCollection);

                            break;
                        }
                    #endregion

                    #region Back Button
                    //Back
                    case Utility.Core.Util.Buttons.BUTTON_BACK:
                        {
                            // Back from panel 2 returns to the search panel with the grid shown,
                            // and FillModelValue restores the search fields from hidden inputs so
                            // the grid can be queried again.
                            if (model.isPanel2)
                            {
                                ModelState.Clear();
                                model.isDisplayCustGrid = true;
                                this.FillModelValue(model);
                                requiredProp.Add("AccountNO");
                                model.setRequiredProps(requiredProp);
                                model.isPanel1 = true;
                                model.isPanel2 = false;
                                model.isPanel3 = false;
                                rslt = this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
                            }

                            // Back from panel 3 returns to the date-entry panel. The panel-2
                            // branch above has already set isPanel3 false, so at most one of the
                            // two branches runs per request.
                            if (model.isPanel3)
                            {
                                ModelState.Clear();
                                model.isDisplayCustGrid = false;
                                requiredProp.Add("newSupEffDate");
                                model.setRequiredProps(requiredProp);
                                this.FillModelValue(model);
                                model.isPanel1 = false;
                                model.isPanel2 = true;
                                model.isPanel3 = false;
                                rslt = this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
                            }
                            break;

                        }

                    #endregion

                    #region Update Button
                    //Update Button
                    case Utility.Core.Util.Buttons.BUTTON_UPDATE:
                        {
                            // Saving is only reachable from panel 3, which Done shows only after
                            // ValidateSuppEffDate leaves no blocking errors.
                            rslt = this.UpdateSuppEffctDate_Update(model, incommingFormCollection);

                            break;
                        }
                    #endregion

                }

            }
            #endregion

            #region Request Is Get/First Call Actions

            else
            {
                // Not reached from ProcessRequest, which only calls this method for postbacks; it
                // covers direct calls without a postback.
                rslt = this.SuppEffDtPageLoad();
            }
            #endregion
            return rslt;

        }

        /// <summary>
        /// User Clicks Proceed Button On First Panel
        /// </summary>
        /// <param name="model"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateSuppEffctDate_Proceed(UpdateSuppEffctDateVM model, IFormCollection incommingFormCollection)
        {
            //Prepare Return View With Model Values.
            ActionResult rslt = this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
            // Binding and required-field errors stop the search, and the view built above is
            // returned with those errors still in ModelState.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                //Set Session
                webContext.FleetNumber = (model.FleetNo == null ? (short)-1 : Convert.ToInt16(model.FleetNo));
                webContext.FleetExpCcYy = (model.FleetExpiryYear == null ? (short)-1 : model.FleetExpiryYear.Value);
                webContext.FleetExpMm = (model.FleetExpiryMonth == null ? (short)-1 : Convert.ToInt16(model.FleetExpiryMonth));
                webContext.SupplementNbr = (model.SupplementNo == null ? (short)-1 : Convert.ToInt16(model.SupplementNo));
                // The grid is shown even when the search finds nothing, so the client-side grid
                // call to getSupplementList runs with the same criteria.
                model.isDisplayCustGrid = true;

                model.isPanel1 = true;
                model.isPanel2 = false;
                model.isPanel3 = false;
                AppErrors errorList = new AppErrors();
                // All calls in this controller are wrapped the same way: log at fatal level, then
                // rethrow a new Exception whose message includes the original and whose
                // InnerException is the original.
                try
                {
                    //Call Service Web Methods
                    Utility.Standard.Dto.IRP.SupplementDto[] suppDtotList = _iSupplementQueryService.searchOpenSupplements(Convert.ToInt32(model.AccountNO), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.SupplementNbr);
                    // An empty result does not stop the panel change; it only adds error GEN1000
                    // to ModelState for display above the grid.
                    if (!(suppDtotList.Count() > 0))
                    {
                        errorList.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000)));
                        this._CoreUtil.setModelErrors(errorList, this.ModelState);
                    }
                }
                catch (Exception exp) { logger.fatal("Exception in " + ControllerName + "Controller.UpdateSuppEffctDate_Proceed(). Exception : " + exp); throw new Exception("Exception in " + ControllerName + "Controller.UpdateSuppEffctDate_Proceed(). Exception : " + exp, exp); }

                // Rebuilt after ModelState was cleared and possibly filled with GEN1000, so the
                // view shows the flag changes and any search error.
                rslt = this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
            }
            return rslt;
        }

        /// <summary>
        /// To Populate Grid
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ActionResult getSupplementList(JQueryDataTableParamModel param)
        {
            AppErrors errorList = new AppErrors();

            // An empty posted value is replaced by "-1" before conversion, so blank AccountNo,
            // FleetNo, FleetExpYear or SupplementNo fields reach the search as -1.
            int _accountNo = StringUtil.ConvertToInt(((((this.Request.Form["AccountNo"]).ToString() == null) ? "-1" : this.Request.Form["AccountNo"].ToString()) == string.Empty ? "-1" : this.Request.Form["AccountNo"].ToString()));
            short fleetNo = StringUtil.ConvertToShort(((((this.Request.Form["FleetNo"]).ToString() == null) ? "-1" : this.Request.Form["FleetNo"].ToString()) == string.Empty ? "-1" : this.Request.Form["FleetNo"].ToString()));
            short expCcYy = StringUtil.ConvertToShort(((((this.Request.Form["FleetExpYear"]).ToString() == null) ? "-1" : this.Request.Form["FleetExpYear"].ToString()) == string.Empty ? "-1" : this.Request.Form["FleetExpYear"].ToString()));
            short suppNbr = StringUtil.ConvertToShort(((((this.Request.Form["SupplementNo"]).ToString() == null) ? "-1" : this.Request.Form["SupplementNo"].ToString()) == string.Empty ? "-1" : this.Request.Form["SupplementNo"].ToString()));
            int recCnt = -1;

            /* sort */
            string sortExpression = string.Empty;
            SortDirection direction = SortDirection.Ascending;

            // Maps grid column positions to database column names for
            // getSortExpressionsForDataTable, which returns the sort column and direction for the
            // column the grid asks for.
            string[] fieldColumns = { "Fl_EXP_CCYY", "ACCOUNT_NBR", "FL_NBR", "FL_EXP_MM", "FL_EXP_CCYY", "SUP_NBR", "SUP_TYPE_IND", "SUP_STAT_IND" };
            this._CoreUtil.getSortExpressionsForDataTable(Request, param, fieldColumns, out sortExpression, out direction);


            // Without a requested sort the grid falls back to account number order.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            int iTakeCount = 0;
            iTakeCount = int.Parse(Constants.UtilSettings.BLOCK_SIZE);
            int TotalRecordCount = -1;
            Utility.Standard.Dto.IRP.SupplementDto[] Data = null;
            try
            {
                // The page number is derived by integer division of the grid's start offset; for
                // example, with BlockSize 50 and iDisplayStart 100, it asks for page 100 / 50 + 1
                // = 3. The service writes the total match count into TotalRecordCount by ref.
                Data = this._iSupplementQueryService.searchOpenSupplements(_accountNo, fleetNo, expCcYy, suppNbr,
                                                                        param.iDisplayStart / Constants.UtilSettings.BlockSize + 1,
                                                                        sortExpression,
                                                                        direction,
                                                                        param.iDisplayLength,
                                                                        ref TotalRecordCount);
            }
            catch (Exception exp) { logger.fatal("Exception in " + ControllerName + "Controller.getSupplementList(). Exception : " + exp); throw new Exception("Exception in " + ControllerName + "Controller.getSupplementList(). Exception : " + exp, exp); }

            // Maps supplement status codes to text in the user's language; the dictionary indexer
            // below throws KeyNotFoundException for any row whose status code is missing from
            // SUPPSTS.
            Dictionary<string, string> supplementStatusDictionary = this._iCodeTableQueryService.getAllCodeTable("SUPPSTS", this.webContext.UserLanguagePref);
            recCnt = TotalRecordCount;
            List<Utility.Standard.Dto.IRP.SupplementDto> records = null;
            records = Data.ToList<Utility.Standard.Dto.IRP.SupplementDto>();



            // The first column is getZenleVikForUrl applied to a '#'-joined key of account, fleet
            // (three digits), expiry year, expiry month (two digits), supplement (three digits),
            // type and state. GridSelect reads fields 0 to 5 of that key by position, so the order
            // must match on both sides.
            var result = from t in records
                         select new[] { this._serviceUtil.getZenleVikForUrl(t.AccountNbr + "#" + (t.FltNbr).ToString("000") + "#" + (t.FltExpCcYy).ToString() + "#" + (t.FltExpMm).ToString("00") + "#" + (t.SuppNbr).ToString("000") + "#" + (t.SuppTypeInd) + "#" + (t.SuppStateInd)), 
                            
                            ((t.SuppNbr).ToString("000")), (t.SuppTypeInd).ToString(), ((t.SuppStateInd).ToString()+" - "+ supplementStatusDictionary[(t.SuppStateInd).ToString()]), t.AccountNbr.ToString(), t.FltNbr.ToString("000"), t.FltExpCcYy.ToString(), t.FltExpMm.ToString("00")};
            // Returns the DataTables reply shape; the echo value goes back unchanged so the grid
            // can match the reply to its request, and isOver is true when the total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalRecords = recCnt, iTotalDisplayRecords = recCnt, aaData = result, isOver = (recCnt > (System.Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))) });
        }
        /// <summary>
        /// User clicks Grid Edit Button - So Panel 2 Should Be Displayed
        /// </summary>
        /// <param name="model"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateSuppEffctDate_GridSelect(UpdateSuppEffctDateVM model, IFormCollection incommingFormCollection)
        {
            // ModelState is cleared first so the values set below, not the posted ones, are
            // rendered.
            this.ModelState.Clear();
            model.isPanel1 = false;
            model.isPanel3 = false;
            model.isPanel2 = true;


            // These -1 values stay in place when no grid argument was posted, so the search below
            // then runs with -1 for every key.
            int accNumber = -1;
            short fleetOriginalNbr = -1;
            short fleetExpCCYY = -1;
            short fleetExpMM = -1;
            short suppNo = -1;
            string suppTypeInd = string.Empty;

            //Grid_Argument
            string gridArg = this.Request.Form["grid_argument"].ToString();
            // The presence check reads the raw form field, while the value decoded below comes
            // from the bound model.grid_argument.
            if (gridArg != null && gridArg != string.Empty)
            {
                //Acccount#Number
                string decryptedArgment = this._serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(model.grid_argument));
                // Split always returns at least one element, so the check below always passes; the
                // key must have at least six '#'-separated parts, or indexing argumentDatas throws
                // IndexOutOfRangeException.
                string[] argumentDatas = decryptedArgment.Split('#');
                if (argumentDatas.Count() != 0)
                {
                    accNumber = StringUtil.ConvertToInt(argumentDatas[0].ToString());
                    fleetOriginalNbr = StringUtil.ConvertToShort(argumentDatas[1].ToString());
                    fleetExpCCYY = StringUtil.ConvertToShort(argumentDatas[2].ToString());
                    fleetExpMM = StringUtil.ConvertToShort(argumentDatas[3].ToString());
                    suppNo = StringUtil.ConvertToShort(argumentDatas[4].ToString());
                    suppTypeInd = argumentDatas[5].ToString();
                    // These webContext values are what ValidateSuppEffDate and Update read later;
                    // FleetExpMm is set only here, not in Proceed.
                    this.webContext.AccountNumber = accNumber; this.webContext.FleetNumber = fleetOriginalNbr;
                    this.webContext.FleetExpCcYy = fleetExpCCYY;
                    this.webContext.FleetExpMm = fleetExpMM;
                    this.webContext.SupplementNbr = suppNo;
                }

            }

            // The selected supplement is looked up again so its current effective date is shown; a
            // row closed since the grid was drawn gives no result.
            Utility.Standard.Dto.IRP.SupplementDto[] supplementDtoList = this._iSupplementQueryService.searchOpenSupplements(accNumber, fleetOriginalNbr, fleetExpCCYY, suppNo);
            // No match sends the user back to panel 1 with GEN1000 and the grid shown, requiring
            // only AccountNO.
            if (supplementDtoList == null || supplementDtoList.Length == 0)
            {
                AppErrors errorList = new AppErrors();
                errorList.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000)));
                this._CoreUtil.setModelErrors(errorList, this.ModelState);
                List<string> panel1RequiredProp = new List<string>();
                panel1RequiredProp.Add("AccountNO");
                model.setRequiredProps(panel1RequiredProp);
                model.isDisplayCustGrid = true;
                model.isPanel1 = true;
                model.isPanel2 = false;
                model.isPanel3 = false;
                return View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
            }

            // The first match supplies the old effective date; the new date defaults to today so
            // panel 2 opens pre-filled.
            model.oldSupEffDate = supplementDtoList[0].SuppEffDate;
            List<string> requiredProp = new List<string>();
            requiredProp.Add("AccountNO");
            requiredProp.Add("newSupEffDate");
            model.setRequiredProps(requiredProp);
            model.newSupEffDate = DateTime.Now.Date;
            model.isPanel1 = false;
            model.isPanel2 = true;
            model.isPanel3 = false;
            return View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
        }

        /// <summary>
        /// User Clicks Done Button - So Panel 3 Should Be Displayed
        /// </summary>
        /// <param name="model"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateSuppEffctDate_Done(UpdateSuppEffctDateVM model, IFormCollection incommingFormCollection)
        {
            // Returned unchanged when binding or required-field validation fails, so panel 2 is
            // shown again with those errors.
            ActionResult rslt = this.View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
            AppErrors _suppEffdDtErrorList = new AppErrors();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();

                bool _overrideAuthFailed = true;

                // Hidden fields restore the search values that panel 2 does not post as model
                // fields.
                this.FillModelValue(model);
                _suppEffdDtErrorList.addAppErrors(this.ValidateSuppEffDate(model));
                // Any overridable error prepares the override authenticator on the model; the
                // authenticator view model is read from route data under
                // "overrideAuthenticatorVM".
                if (Constants.AppUtil.extractOverridableErrors(_suppEffdDtErrorList) != null)
                {
                    model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    model.ShowOverrideAuthenticator = true;
                    var _overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                    // When already authenticated, the authenticator is hidden and the flag stays
                    // true, so the overridable errors are removed below and no longer block the
                    // move to panel 3.
                    if (_overrideAuthenticatorVM.IsAuthenticated)
                    {
                        _overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(_suppEffdDtErrorList);
                        model.overrideAuthenticatorVM = _overrideAuthenticatorVM;
                        _overrideAuthFailed = true;
                        model.ShowOverrideAuthenticator = false;
                    }
                    else
                    {
                        // When not authenticated, the flag becomes false, the overridable errors
                        // stay in the list, and the authenticator remains shown.
                        _overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(_suppEffdDtErrorList);
                        model.overrideAuthenticatorVM = _overrideAuthenticatorVM;
                        _overrideAuthFailed = false;
                    }
                }

                if (_overrideAuthFailed)
                {
                    _suppEffdDtErrorList.IrpError = _suppEffdDtErrorList.IrpError.Where(a => !a.IsOverridable).ToArray();

                }



                // Panel 3 opens only when extractErrors returns null for what is left in the list.
                // Otherwise every remaining error goes to ModelState and panel 2 is shown again.
                if (Constants.AppUtil.extractErrors(_suppEffdDtErrorList) == null && (_overrideAuthFailed || Constants.AppUtil.extractOverridableErrors(_suppEffdDtErrorList) == null))
                {
                    model.isPanel1 = false;
                    model.isPanel2 = false;
                    model.isPanel3 = true;
                    // The fleet expiry date uses the day count getNoOfDaysForMonth gives for the
                    // expiry month and year from webContext, so FleetExpMm and FleetExpCcYy must
                    // hold a valid month and year or the DateTime constructor throws.
                    DateTime fleetExpiry = new DateTime(Convert.ToInt32(webContext.FleetExpCcYy),
                                                       Convert.ToInt32(webContext.FleetExpMm),
                                                       Constants.AppUtil.getNoOfDaysForMonth(Convert.ToInt32(webContext.FleetExpMm), Convert.ToInt32(webContext.FleetExpCcYy)));
                    //   newSupEffDt - Original_Fleet_Expiry_Date - + 1 Day = Official_Reg_Months
                    int elapsedMonths = (fleetExpiry.Month + (((fleetExpiry.Year - model.newSupEffDate.Value.Year) * 12) + 1)) - model.newSupEffDate.Value.Month;
                    model.regMonth = elapsedMonths.ToString();
                    rslt = View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);

                }
                else
                {
                    this._CoreUtil.setModelErrors(_suppEffdDtErrorList, this.ModelState);
                }
            }
            return rslt;
        }
        /// <summary>
        /// This Method Used to validate The Supp EffDate.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private AppErrors ValidateSuppEffDate(UpdateSuppEffctDateVM model)
        {
            // Gathers every rule failure instead of stopping at the first, so the user sees all
            // errors at once; only the last group of checks depends on earlier ones.
            AppErrors _errors = new AppErrors();
            DateTime _oldSuppEffDate = Utility.Standard.Util.StringUtil.ConvertToDateTime(model.oldSupEffDate);
            DateTime _newSuppEffDate = Utility.Standard.Util.StringUtil.ConvertToDateTime(model.newSupEffDate);
            // The fleet lookup and the expiry date built from its parts sit outside the try block,
            // so failures here reach the caller without the logging wrapper.
            Utility.Standard.Dto.IRP.FleetDto _fleetDto = this._iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            DateTime fleetExpiryDate = new DateTime(((int)_fleetDto.getFltExpYear()), ((int)_fleetDto.getFltExpMonth()), ((int)_fleetDto.getFltExpDay()));

            try
            {

                // Supplement number 0 is fetched as the fleet's base record; its effective date
                // and type are the reference for the later checks.
                Utility.Standard.Dto.IRP.SupplementDto _fleetObj = this._iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, 0);
                Utility.Standard.Dto.IRP.SupplementDto _supplementObj = this._iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                Utility.Standard.Dto.IRP.SupplementDto[] _prevSupplementList = this._iSupplementQueryService.searchPreviousSupplements(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                // tableDesc only feeds the IRPSUPP68 message; for EOD and EOU it is replaced by an
                // upper-cased resource label chosen from the correction's operation type.
                string tableDesc = this._iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", _supplementObj.SuppTypeInd, webContext.UserLanguagePref);
                if (StringUtil.equalsIgnoreCaseOr(_supplementObj.SuppTypeInd, new string[]{
					"EOD",
					"EOU"}))
                {
                    Utility.Standard.Dto.Errorcorrection.CorrectionDto corDTO = this._iErrorCorrectionQueryService.getCorDetails(_supplementObj.UId);
                    string _resourceName = "";
                    if (StringUtil.equalsIgnoreCase(_supplementObj.SuppTypeInd, "EOD"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(corDTO.getOperationType().ToUpper().Trim(), new string[]{
													Constants.ErrorCorrectionModule.Vehicle}))
                        {
                            _resourceName = Utility.Standard.Resources.AppResources.lblerrCorrDoVeh;
                        }
                        else
                        {
                            _resourceName = Utility.Standard.Resources.AppResources.lblerrCorrDodist;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(_supplementObj.SuppTypeInd, "EOU"))
                    {
                        _resourceName = Utility.Standard.Resources.AppResources.lblerrCorrUnDoVeh;
                    }
                    tableDesc = _resourceName.ToUpper();
                }
                // For supplement 0 the new date must lie within the fleet's own dates: not before
                // FltEffDate (IRPSUPP69) and not after the fleet expiry date (IRPSUPP15).
                if (_supplementObj.SuppNbr == 0)
                {

                    if (_newSuppEffDate.Date < _fleetDto.FltEffDate)
                    {
                        _errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP69));
                    }
                    if (_newSuppEffDate.Date.CompareTo(fleetExpiryDate) > 0)
                    {
                        Utility.Standard.Util.AppError error = new AppError("supplement", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP15), "00030");
                        _errors.addAppError(error);
                    }

                }
                else
                {
                    // The types listed here cannot take a new effective date and get IRPSUPP68
                    // with tableDesc; all other types go through the date checks below.
                    if (!StringUtil.equalsIgnoreCaseOr(_supplementObj.SuppTypeInd, new string[]{
																"RWC",
																"RNC",
																"REI",
																"EOD",
																"EOU",
																"SFN"}))
                    {


                        // AUD supplements skip the range checks against the base supplement and
                        // fleet expiry, but still get the REI and previous-supplement checks.
                        if (!StringUtil.equalsIgnoreCase(_supplementObj.SuppTypeInd, "AUD"))
                        {
                            bool isAvgTypeClaim = false;
                            if (StringUtil.equalsIgnoreCaseOr(_supplementObj.SuppTypeInd, new string[]{"AVE"}) && isAvgTypeClaim)
                            {
                                if (_fleetDto != null && _newSuppEffDate.Date < new DateTime(((int)_fleetDto.getFltExpYear()), ((int)_fleetDto.getFltExpMonth()), 1).AddMonths(-18))
                                {
                                    _errors.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP39)));
                                }
                            }
                            else
                            {
                                // A new date earlier than the base supplement's effective date
                                // adds an error tagged "SUPP EFF DATE OVER".
                                if (_fleetObj != null && (_newSuppEffDate.Date < _fleetObj.getSuppEffDate().Date))
                                {
                                    _errors.addAppError(new Utility.Standard.Util.AppError("SUPP EFF DATE OVER", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT63), true, true));
                                }
                            }
                            if ((_fleetObj != null && (_newSuppEffDate.Date.CompareTo(fleetExpiryDate) > 0)))
                            {
                                Utility.Standard.Util.AppError error = new AppError("supplement", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP15), "00030");
                                _errors.addAppError(error);
                            }

                        }


                        // A base supplement of type REI blocks the change with IRPSUPP18, whatever
                        // the date.
                        if ((_fleetObj != null) && StringUtil.Equals(_fleetObj.getSuppTypeInd().Trim(), "REI"))
                        {
                            _errors.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP18)));
                        }
                        // Previous supplements are only compared once no error that extractErrors
                        // reports has been collected.
                        if (Constants.AppUtil.extractErrors(_errors) == null)
                        {
                            // Each earlier supplement whose effective date is later than the new
                            // date adds an IRPSUPP45 error naming that supplement's number and
                            // date; null entries are skipped, and VCV supplements skip the
                            // comparison entirely.
                            for (int i = 0; _prevSupplementList != null && i < _prevSupplementList.Length; i++)
                            {
                                Utility.Standard.Dto.IRP.SupplementDto _prevSupplementDTO = _prevSupplementList[i];
                                if (_prevSupplementDTO == null)
                                {
                                    continue;
                                }

                                if (_supplementObj.SuppEffDate.Date != DateTime.MinValue)
                                {
                                    if (!StringUtil.equalsIgnoreCase(_supplementObj.SuppTypeInd, "VCV"))
                                    {
                                        if (_newSuppEffDate.CompareTo(_prevSupplementDTO.getSuppEffDate().Date) < 0)
                                        {
                                            _errors.addAppError(new Utility.Standard.Util.AppError("SUPP EFF DATE OVER", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP45), _prevSupplementDTO.getSuppNbr(), StringUtil.DateToString(_prevSupplementDTO.getSuppEffDate())), true, true, webContext.IsInternal));
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        _errors.addAppError(new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP68), tableDesc)));
                    }
                }


                // Applies to all supplement numbers, including 0: an AJU supplement on an FRP
                // fleet always adds IRPSUPP62.
                if (webContext.IsFRPFleet && StringUtil.equalsIgnoreCase(_supplementObj.SuppTypeInd, "AJU"))
                {
                    _errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP62));
                }
            }
            catch (Exception exp) { logger.fatal("Exception in " + ControllerName + "Controller.ValidateSuppEffDate(). Exception : " + exp); throw new Exception("Exception in " + ControllerName + "Controller.ValidateSuppEffDate(). Exception : " + exp, exp); }


            return _errors;
        }
        /// <summary>
        /// User clicks Update Button Next to Panel 3 Display
        /// </summary>
        /// <param name="model"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateSuppEffctDate_Update(UpdateSuppEffctDateVM model, IFormCollection incommingFormCollection)
        {

            // The session context built from webContext tells the command service which account,
            // fleet and supplement to change.
            Utility.Standard.Util.SessionContext _context = this.webContext.ToSessionContext();
            AppErrors errorList = new AppErrors();
            this.ModelState.Clear();
            // After saving, the screen returns to panel 1 with the model's values.
            model.isPanel1 = true;
            model.isPanel3 = false;
            model.isPanel2 = false;
            // Nullable.Value throws InvalidOperationException if no new date was posted.
            DateTime suppEffDate = model.newSupEffDate.Value;
            try
            {
                _iSupplementCommandService.updateForSuppDt(suppEffDate, _context);
            }
            catch (Exception exp) { logger.fatal("Exception in " + ControllerName + "Controller.UpdateSuppEffctDate_Update(). Exception : " + exp); throw new Exception("Exception in " + ControllerName + "Controller.UpdateSuppEffctDate_Update(). Exception : " + exp, exp); }


            // The confirmation GEN1140 is shown through ModelState, the same path the errors use,
            // so the view displays it where errors appear.
            errorList.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1140));
            this._CoreUtil.setModelErrors(errorList, this.ModelState);
            return View(ControllerConstants.DisplayPage.UpdateSuppEffctDate.ToString(), model);
        }


        /// <summary>
        /// Restores the search fields from hidden inputs the view keeps across panels. Blank hidden
        /// fields leave the bound values unchanged, and a non-numeric hdfAccountNo makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private void FillModelValue(UpdateSuppEffctDateVM model)
        {

            if (StringUtil.isNotBlank(Request.Form["hdfAccountNo"])) model.AccountNO = Convert.ToInt32(this.Request.Form["hdfAccountNo"].ToString());
            if (StringUtil.isNotBlank(Request.Form["hdfFleetNbr"])) model.FleetNo = this.Request.Form["hdfFleetNbr"].ToString();
            if (StringUtil.isNotBlank(Request.Form["hdfSupNbr"])) model.SupplementNo = this.Request.Form["hdfSupNbr"].ToString();
            if (StringUtil.isNotBlank(Request.Form["hdfFltExpYear"])) model.FleetExpiryYear = (StringUtil.ConvertToShort(Request.Form["hdfFltExpYear"].ToString()));

        }




    }
}
