/*
 * Reprints shipping documents and serves the search grids for shipping and temporary authorization
 * (TA) reprints. RerintShipping_Proceed checks access and page input, builds the shipping document
 * through a GenerateReport resolved from the Unity container, and delivers it by download, fax,
 * email or printer according to the chosen delivery type, then records an event log entry.
 * FillShippingGrid and FillTAGrid read search keys from posted form fields, turn DataTables paging
 * and sorting into a page number and a sort column, and return JSON rows. HandleReprintTA routes
 * TA postbacks by button name. Every TA view rendered here passes through setPageLoadForReprintTA,
 * which fills the dropdowns and required fields, and messages gathered in the controller's
 * appErrors field are copied into ModelState before views render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.ReprintIrp;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Core.Extensions;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.ICommand;
using System.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using GenServiceLayer.Standard.Util;
using System.Data;
using Utility.Core.Models;

using Utility;
using GenServiceLayer.Standard.Service.IQuery;
using System.Data.Common;

using Microsoft.Extensions.Logging;
using Utility.Standard.Dto.Enterprise;
using Unity;
using Microsoft.AspNetCore.Hosting;

namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        #region Methods
        /// <summary>
        /// Runs in two gated stages. The first checks access and validates the page, and may record
        /// errors. The second is entered only while ModelState is still valid, and it generates and
        /// delivers the document. If ModelState is invalid on entry, both stages are skipped and
        /// the posted model is rendered again unchanged.
        /// </summary>
        [NonAction]
        private ActionResult RerintShipping_Proceed(ReprintShippingVM model)
        {
            if (ModelState.IsValid)
            {

                    // The value object is what validateReprintShippingPage checks, and the view
                    // model is rebuilt from it afterwards.
                    ReprintShippingVo reprintShippingVo = model.toReprintShippingVo();
                    AppErrors serviceProviderErrors = new AppErrors();
                    SessionContext sessionContext = webContext.ToSessionContext();

                    if (!webContext.IsInternal)
                    {
                        // External users must be allowed to act for this account and fleet. A
                        // missing account, fleet or expiration year is passed as 0 here, unlike
                        // the -1 used for generation below. Convert throws if a value cannot be
                        // converted to the target type.
                        serviceProviderErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo != null ? Convert.ToInt32(model.AccountNo) : 0,
                                                                                model.FleetNbr != null ? Convert.ToInt16(model.FleetNbr) : (Int16)0,
                                                                                model.FltExpYear != null ? Convert.ToInt16(model.FltExpYear) : (Int16)0,
                                                                                sessionContext);
                        // Only errors stop the request here, and messages alone from the provider
                        // check are ignored. On failure the grid is hidden and the page returns
                        // before page validation runs.
                        if (Constants.AppUtil.extractErrors(serviceProviderErrors) != null)
                        {
                            model.isDisplayShippingGrid = false;
                            _CoreUtil.setModelErrors(serviceProviderErrors, ModelState);
                            return returnReprintshipping(model);
                        }
                    }

                    // Clearing drops earlier binding errors, so the second ModelState.IsValid
                    // check below reflects only what validation adds. It also makes the view
                    // render values from the rebuilt model rather than the posted ones.
                    ModelState.Clear();

                    // Assigns the controller's appErrors field and replaces anything it held; the
                    // later generation and delivery steps mostly add to this same object.
                    appErrors = _iReprintQueryService.validateReprintShippingPage(reprintShippingVo);
                    model = new ReprintShippingVM(reprintShippingVo);
                    //in case of black shipping there will no grid and so we are not going to display the message in grid 
                    //we will display it in UI screen

                    if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                    else
                    {
                        if (model.isBlankShipping)
                            model.isDisplayShippingGrid = false;
                    }
             }

                // Generation stage. It runs only while ModelState has no errors, so anything
                // recorded by the checks above skips it and the page returns with those messages.
                if (ModelState.IsValid)
                {
                    SessionContext session = webContext.ToSessionContext();
                    int accountNumber = -1;
                    short fleetNumber= -1, fleetExpYear = -1, supNo = -1, fleetExpMonth = -1;
                    // Each key falls back to -1 when it is null or empty. For example, a blank
                    // expiration month becomes -1 and is passed as such to getShippingDocData and
                    // generateShippingDocument.
                    accountNumber = model.AccountNo != null && model.AccountNo.ToString() != "" ? Convert.ToInt32(model.AccountNo) : -1;
                    fleetNumber = model.FleetNbr != null && model.FleetNbr.ToString() != "" ? Convert.ToInt16(model.FleetNbr) : Convert.ToInt16(-1);
                    fleetExpYear = model.FltExpYear != null && model.FltExpYear.ToString() != "" ? Convert.ToInt16(model.FltExpYear) : Convert.ToInt16(-1);
                    fleetExpMonth = model.FltExpMm != null && model.FltExpMm.ToString() != "" ? Convert.ToInt16(model.FltExpMm) : Convert.ToInt16(-1);
                    supNo = model.SupNbr != null && model.SupNbr.ToString() != "" ? Convert.ToInt16(model.SupNbr) : Convert.ToInt16(-1);
                    List<string> generatedDocumentList = new List<string>();

                        // The generator's delivery settings must be set before
                        // generateShippingDocument runs, and its AppErrors_ are read afterwards
                        // for printer delivery.
                        IRPServiceLayer.Standard.Util.GenerateReport reprint = _iUnityContainer.Resolve<IRPServiceLayer.Standard.Util.GenerateReport>();

                        // Only printer delivery configures the generator itself, passing the
                        // selected printer. Download, fax and email are handled after the
                        // generated document string comes back.
                        if (model.SelectedElectronicDelieveryType == "P")
                        {
                            reprint.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                            reprint.ElectronicDeliveryDetails = model.Printer;
                            
                        }

                        string generatedDoc = "";
                        List<int> unitList = new List<int>(); // unit list is added to generate only selected unit 
                        bool isReprintRequest = false;
                        //to check the prepared fleet existance in the db
                        FleetDto fleet = _iFleetQueryService.getShippingDocData(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth);
                        // When no fleet record is found for the keys, generation is skipped,
                        // generatedDoc stays empty and the GEN1100 message below is raised
                        // instead.
                        if (fleet != null)
                        {
                            generatedDoc = reprint.generateShippingDocument(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, supNo, unitList, isReprintRequest, session);
                        }
                    

                        // A blank result covers both a missing fleet and a generator that produced
                        // nothing. In that case no delivery is tried and no event is logged.
                        if (StringUtil.isBlank(generatedDoc))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1100,
                                AppResources.lblforgivencriteria));
                            
                        }
                        else
                        {
                            // Download: ShowOrPrintReport adds its own errors and returns a name
                            // through the out parameter, and the view receives that name as
                            // ViewBag.JavaScript.
                            if (model.SelectedElectronicDelieveryType == "D")
                            {
                                generatedDocumentList.Add(generatedDoc);
                                string generatedNameWithAccno;
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(generatedDoc, AppResources.hdrShippingDocument,
                                    "D", Constants.UtilSettings.AppUrl, out generatedNameWithAccno, webContext));
                                ViewBag.JavaScript = generatedNameWithAccno;

                                // Copies the session context used for generation back into
                                // webContext.
                                webContext.FromSessionContextVO(session);
                            }
                            else if (model.SelectedElectronicDelieveryType == "F")// for fax
                            {
                                bool isfax = false;
                                // Strips the input mask by removing underscores and dashes, so the
                                // number reaches PhoneFaxForm and FaxSender without mask
                                // characters.
                                string faxNum = model.FaxNo.Replace("_", "").Replace("-", "").Trim();
                                // PhoneFaxForm splits the number into three parts, which are
                                // joined with dashes for the GEN1261 success message.
                                PhoneFaxForm tmpPhFax = new PhoneFaxForm(faxNum);
                                if (generatedDoc.Trim().Length > 0)
                                {
                                    isfax = FaxSender.doFax(faxNum, generatedDoc);
                                }
                                // GEN1261 reports success with the dashed number, and GEN1262 is
                                // used when doFax returns false. Both go into appErrors and are
                                // shown through ModelState at the end.
                                if (isfax)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261,
                                        AppResources.hdrShippingDocument, tmpPhFax.getFirstNum() + "-" + tmpPhFax.getSecNum() + "-" +
                                        tmpPhFax.getThrdNum()));
                                }
                                else
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262,
                                        AppResources.hdrShippingDocument));
                                }
                            }
                            else if (model.SelectedElectronicDelieveryType == "E") //for email
                            {
                                // setting EmailVo
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Reprint Shipping Document";
                                string emailVoTemplate = Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
                                //Populate template URL
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                // Email assigns appErrors instead of adding to it, so whatever was
                                // collected before is replaced by the result of
                                // sendEmailForAllApp. The document is sent as a one-item list to
                                // the address in EmailId, using the CREDENTIALTEMPLATE template
                                // text.
                                appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(session, "IRP",
                                    new List<string>() { generatedDoc }, emailVo, model.EmailId, emailVoTemplate, "Email");
                            }
                            else if (model.SelectedElectronicDelieveryType == "P")
                            {
                                // Printer settings were given to the generator before generation,
                                // so only the generator's collected AppErrors_ are added here.
                                appErrors.addAppErrors(reprint.AppErrors_);
                            }


                        }
                        /////////////////////Capturing Reprint Shipping Document in MSC LOG Table

                        if (StringUtil.isNotBlank(generatedDoc))
                        {
                            // The event is logged whenever a document was generated, whatever the
                            // outcome of the delivery step.
                            McsEventLogDto mscEventLogDtoDetails = new McsEventLogDto();

                            int acctNum = accountNumber;
                            // These values are already short, so the conversions leave them
                            // unchanged, and any unset keys are logged as -1.
                            short flNo = Convert.ToInt16(fleetNumber);
                            short flexpYear = Convert.ToInt16(fleetExpYear);
                            short superNum = Convert.ToInt16(supNo);
                            short flexpMonth = Convert.ToInt16(fleetExpMonth);

                            mscEventLogDtoDetails.AccountNbr = acctNum;
                            mscEventLogDtoDetails.FlNbr = flNo;
                            mscEventLogDtoDetails.FlExpCcyy = flexpYear;
                            mscEventLogDtoDetails.FlExpMm = flexpMonth;
                            mscEventLogDtoDetails.SupNbr = superNum;
                            // The event data is the word Reprint and the account number, each
                            // followed by CmndStrSep.
                            mscEventLogDtoDetails.Eventdata = "Reprint" + Constants.CmndStrSep + mscEventLogDtoDetails.AccountNbr + Constants.CmndStrSep;
                            mscEventLogDtoDetails.EventType = Constants.EventLog.REPRINT_SHIPPING_DOCUMENT;
                            // The timestamp uses the server's local time.
                            mscEventLogDtoDetails.EventTs = System.DateTime.Now;
                            mscEventLogDtoDetails.ApplicationType = "IRP";
                            mscEventLogDtoDetails.WorkStationId = webContext.WorkstationId;

                            // A new session context is taken from webContext, which for download
                            // already holds the session copied back above.
                            _iMcsEventLogCommandService.insertMcsEventLogDto(mscEventLogDtoDetails, webContext.ToSessionContext());
                        }
       

                // Copies everything gathered during generation and delivery into ModelState for
                // display, including success messages such as the fax confirmation.
                if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            return returnReprintshipping(model);
        }

        /// <summary>
        /// Serves the shipping search grid for a jQuery DataTables request. Search keys come from
        /// the posted form, and sorting and paging come from param. The reply holds one string
        /// array per row of the first result table, plus the total count, which is used for both
        /// the total and the filtered count.
        /// </summary>
        public ActionResult FillShippingGrid(JQueryDataTableParamModel param)
        {
            ///DBSchema :: Get All the columns mapped to grid/list
            var AccountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 :
                                              Convert.ToInt32(Request.Form["AccountNo"]);

            var FleetNo = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) :
                                              Convert.ToInt16(Request.Form["FleetNo"]);
            var FleetExpYear = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) :
                                              Convert.ToInt16(Request.Form["FleetExpYear"]);
            // Unlike the three keys above, these two are compared with an empty string without
            // trimming, so only an exactly empty value maps to -1.
            var SupNo = Convert.ToString(Request.Form["SupplementNo"]) == "" ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupplementNo"]);
            var FltExpMonth = Convert.ToString(Request.Form["FleetExpMonth"]) == "" ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpMonth"]);



            SortDirection sortDirection = SortDirection.Ascending;
            string sortField = String.Empty;
            // Sortable column names in grid column order. getSortExpressionsForDataTable uses the
            // request and param to pick the sort column and direction, and a blank result falls
            // back to SUP_NBR.
            string[] cols = { "ACCOUNT_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "FL_CARRIER_TYPE_IND", "SUP_NBR", "SUP_TYPE_IND"};

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, cols, out sortField, out sortDirection);

            if (StringUtil.isBlank(sortField))
            {
                sortField = "SUP_NBR";
            }
           
            int recordCount = -1;
            // Converts the DataTables start offset into a one-based page. With a start of 50 and a
            // BLOCK_SIZE of 25, the page is 50 / 25 + 1 = 3. Integer division maps any offset
            // inside a block to that block's page.
            int PageNum = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            DataSet dsShippingResult = null;
            try
            {
                // The service fills recordCount with the total number of matches. That number
                // drives both counts in the JSON and the over-limit flag.
                dsShippingResult = _iSupplementQueryService.getDataForShippingReport(AccountNo, FleetNo, FleetExpYear, SupNo, FltExpMonth, PageNum, Constants.UtilSettings.BlockSize, sortField, sortDirection, ref recordCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ReprintController.FillShippingGrid(). Exception : " + ex);
                // The failure is logged as fatal and rethrown wrapped, with the original kept as
                // the inner exception, so the grid request fails instead of returning empty data.
                throw new Exception("Exception in ReprintController.FillShippingGrid(). Exception : " + ex, ex);
            }
            // loop and create data for datatable output
            int dataCount = dsShippingResult.Tables[0].Rows.Count;
            // Each row becomes eight strings. The first is a value from getZenleVikForUrl over
            // account, fleet, month, year, supplement and supplement type, each followed by
            // CmndStrSep; the rest are display columns. Fleet and supplement numbers are
            // zero-padded to three digits, so 7 shows as 007, and the month is padded to two. The
            // final JSON argument is true when recordCount exceeds CLIENT_SIDE_MAX_RECORDS.
            var output =
                (from t in dsShippingResult.Tables[0].AsEnumerable()
                 select new[]
                     {
                                _serviceUtil.getZenleVikForUrl(
                                                            t.Field<object>("ACCOUNT_NBR").ToString() 
                                                            +Constants.CmndStrSep 
                                                            +t.Field<object>("FL_NBR").ToString() 
                                                            +Constants.CmndStrSep 
                                                            + t.Field<object>("FL_EXP_MM").ToString().Trim() 
                                                            +Constants.CmndStrSep 
                                                            +t.Field<object>("FL_EXP_CCYY").ToString() 
                                                            +Constants.CmndStrSep 
                                                            + t.Field<object>("SUP_NBR").ToString() 
                                                            +Constants.CmndStrSep 
                                                            + t.Field<object>("SUP_TYPE_IND").ToString() 
                                                            + Constants.CmndStrSep),

                                t.Field<object>("ACCOUNT_NBR").ToString(),
                                t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                                t.Field<object>("FL_EXP_CCYY").ToString(),
                                t.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
                                t.Field<object>("SUP_NBR").ToString().PadLeft(3, '0'),
                               
                                t.Field<object>("SUP_TYPE_IND").ToString(),
                                t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0')
                     });

            //extract the actual displayed data 

            return Json(new JQueryDataTableResultModel<string>
                        (param.sEcho, recordCount, recordCount,
                         output, (recordCount >Convert.ToInt32( Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))));
        }




        /// <summary>
        /// Entry point for the TA reprint page. It binds a new ReprintTAVM from the request. On
        /// postback it runs the handler chosen by the pressed button, and on first load it runs the
        /// reset handler. It then calls DoWebProLogicForIrpOO with the model name of the chosen
        /// result before returning that result.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintTA(IFormCollection incommingFormCollection)
        {
            ReprintTAVM reprintTAVM = new ReprintTAVM();
            ActionResult actionRes = null;
            // Binding is awaited synchronously with Wait, so the model is filled before the button
            // name is read.
            this.TryUpdateModelAsync<ReprintTAVM>(reprintTAVM).Wait();

            if (IsPostBack)
            {
                switch (reprintTAVM.form_button_Name)
                {
                    // Proceed, or any button not listed, leaves actionRes null, and that null is
                    // what gets passed on and returned.
                    case Buttons.btn_Proceed:
                        break;
                    case Buttons.btn_TaExtended:
                        actionRes = ReprintExtendedTA(reprintTAVM);
                        break;
                    case Buttons.btn_Search://Search
                        actionRes = RerintTA_Search(reprintTAVM);
                        break;
                    case Buttons.btn_Generate: //Genarate
                        actionRes = RerintTA_Generate(reprintTAVM);
                        break;
                    case Buttons.btn_Quit:
                        // Quit returns at once, so DoWebProLogicForIrpOO is not called for it.
                        return Quit();
                    case Buttons.btn_Reset: //Reset
                        actionRes = ReprintTA(reprintTAVM);
                        break;
                }
            }
            else if (!IsPostBack)//on click of any tab filling actionRes with the function respective to the PageDropdown Value.
            {
                actionRes = ReprintTA(reprintTAVM);
            }

            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionRes), webContext);
            return actionRes;


        }

        /// <summary>
        /// Resets the page by discarding the posted values and ModelState and rendering a blank
        /// model. The account number is prefilled from webContext only when the current action is
        /// CUST_DASHBOARD, compared ignoring case.
        /// </summary>
        [NonAction]
        public ActionResult ReprintTA(ReprintTAVM model)
        {
            ModelState.Clear();
            model = new ReprintTAVM();
            if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, "CUST_DASHBOARD"))
            {
                model.AccountNo = webContext.AccountNumber;
            }
            return returnReprintTA(model);
        }
        /// <summary>
        /// Handles a change of TA type. The grid is hidden, and extended mode and the days field
        /// follow whether EXT is selected. ModelState is cleared so the view shows these new values
        /// instead of the posted ones.
        /// </summary>
        [NonAction]
        public ActionResult ReprintExtendedTA(ReprintTAVM model)
        {
            model.isDisplayTAGrid = false;
            if (model.SelectedTAType == "EXT")
            {
                model.isTAExtended = true;
                // The default is the first entry of the comma-separated TANoOfDays setting, for
                // example 30 from 30,60,90.
                model.NoOfDays = Constants.UtilSettings.TANoOfDays.Split(',')[0];//Defaulting first no of days as text box 
            }
            else
            {
                model.isTAExtended = false;
                model.NoOfDays = string.Empty;
            }
            this.ModelState.Clear();

            setPageLoadForReprintTA(model);

            return View("~/Views/Reprint/ReprintTA.cshtml", model);
        }
        private ActionResult returnReprintTA(ReprintTAVM model)
        {
            setPageLoadForReprintTA(model);

            return View("~/Views/Reprint/ReprintTA.cshtml", model);
        }

        /// <summary>
        /// Prepares shared page data before every TA render: the delivery dropdown, the TA type
        /// list filtered by user type and role, the selected type and the required fields. It fills
        /// the model in place.
        /// </summary>
        private void setPageLoadForReprintTA(ReprintTAVM model)
        {
           

            string[] superRoles = Constants.IrpSettings.SuperRoles.Split(',');

            bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Reprint_TaxInstallmentAgreement_index, null, null, null, null, model, null, null, null);

            // Loads TA type codes mapped to display text in the user's language; entries removed
            // below never reach the dropdown.
            Dictionary<string, string> taCodeTables = _iCodeTableQueryService.getAllCodeTable("TATYPE", webContext.UserLanguagePref);
            //load the TA type dropdown
            if (!webContext.IsInternal)
            {
                // External users never get EXT or REI. Dictionary.Remove ignores keys that are
                // absent.
                taCodeTables.Remove("EXT");
                taCodeTables.Remove("REI");
            }
            else
            {
                // Internal users keep EXT only when their role matches SuperRoles or RoleLBP,
                // compared ignoring case. REI is removed for internal users too, so no user is
                // ever offered it.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, superRoles))
                {
                    string[] superRolesLBP = Constants.UtilSettings.RoleLBP.Split(',');
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, superRolesLBP))
                    {
                        taCodeTables.Remove("EXT");
                    }
                }
                
                taCodeTables.Remove("REI");
            }

            model.TATypes = Constants.AppUtil.getSelectListItemsWithCode(taCodeTables, false, "").ToSelectListItems();

            // A null or empty selection defaults to REP with extended mode off, while a selection
            // of EXT turns extended mode on.
            if (model.SelectedTAType == null || model.SelectedTAType == string.Empty)
            {
                model.SelectedTAType = "REP";
                model.isTAExtended = false;
            }
            if (model.SelectedTAType == "EXT")
            {
                model.isTAExtended = true;
            }
            setPropertiesForReprintTA(model);
        }

        /// <summary>
        /// Marks account number, fleet number and fleet expiration year as required, using the
        /// element ids the helper generates for those properties.
        /// </summary>
        private void setPropertiesForReprintTA(ReprintTAVM model)
        {
            List<string> requiredList = new List<string>();
            requiredList.Add(CelticGenericHtmlHelper.cIdForController(_ReprintTAVMHelper, m => m.AccountNo).ToString());
            requiredList.Add(CelticGenericHtmlHelper.cIdForController(_ReprintTAVMHelper, m => m.FleetNbr).ToString());
            requiredList.Add(CelticGenericHtmlHelper.cIdForController(_ReprintTAVMHelper, m => m.FltExpYear).ToString());

            //required
            model.setRequiredProps(requiredList);
        }

        /// <summary>
        /// Validates TA search input and decides whether the grid is shown; no rows are fetched
        /// here. If binding is invalid on entry, the page is rendered again as posted.
        /// </summary>
        [NonAction]
        private ActionResult RerintTA_Search(ReprintTAVM model)
        {
            if (ModelState.IsValid)
            {
                // This local appErrors holds only the provider check result. The missing-field
                // checks below write to the controller's appErrors field instead.
                AppErrors appErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                if (!webContext.IsInternal)
                {
                    appErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo != null ? Convert.ToInt32(model.AccountNo) : 0,
                                                                            model.FleetNbr != null ? Convert.ToInt16(model.FleetNbr) : (Int16)0,
                                                                            model.FltExpYear != null ? Convert.ToInt16(model.FltExpYear) : (Int16)0,
                                                                            sessionContext);
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        model.isDisplayTAGrid = false;
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return returnReprintTA(model);
                    }
                    // External users who pass the provider check get the grid flag set here,
                    // before the required-field checks run.
                    model.isDisplayTAGrid = true;
                }

                // Clearing ModelState drops binding errors, so only the GEN1226 errors added below
                // can make the later validity check fail. An empty result list is attached to the
                // model.
                ModelState.Clear();
                model.reprintTAVM = new List<ReprintTAVM>();
                // Each missing key adds GEN1226 with its own label. For example, a missing fleet
                // number adds GEN1226 naming lblFleetNo, and all three can be reported together.
                if (model.AccountNo == null)
                {
                    this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                    Constants.ErrorMessages.GEN1226, AppResources.lblAccountNo));
                }
                if (model.FleetNbr == null)
                {
                    this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                    Constants.ErrorMessages.GEN1226, AppResources.lblFleetNo));
                }
                if (model.FltExpYear == null)
                {
                    this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                   Constants.ErrorMessages.GEN1226, AppResources.lblFleetExpirationYear));
                }
                    // extractString decides whether the field's contents are copied into
                    // ModelState.
                    if (Constants.AppUtil.extractString(this.appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(this.appErrors, ModelState);
                    }
                    // Internal users get the grid flag only here, and only when ModelState is
                    // still valid after the copy.
                    if (ModelState.IsValid)
                    {
                        model.isDisplayTAGrid = true;
                    }


                    return returnReprintTA(model);
                

            }
            else
            {
                return returnReprintTA(model);
                  }
        }

        /// <summary>
        /// Serves the TA grid for a jQuery DataTables request. It reads search keys and filters
        /// from the form, loads the fleet and supplement, and fetches a page of vehicles. It
        /// returns JSON with the rows, the total count, an over-limit flag, the TA effective date
        /// as text and the posted number of days. When no fleet matches, the reply has no rows, a
        /// count of 0 and the effective date left at DateTime.MinValue.
        /// </summary>
        public ActionResult FillTAGrid(JQueryDataTableParamModel param)
        {
            int totRecCount = 0;
            ReprintTAVM rePrintTA = new ReprintTAVM();
            string noOfDays = "";
            DateTime taAutheff = DateTime.MinValue;
            DateTime flExpDate = DateTime.MinValue;
            List<string[]> output = new List<string[]>();
      
            try
            {
                // Numeric keys fall back to -1 and text filters to an empty string when the posted
                // value is blank or missing. A value that cannot be converted makes Convert throw
                // into the catch below.
                var AccountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 :
                                                  Convert.ToInt32(Request.Form["AccountNo"]);

                var FleetNbr = this.Request.Form["FleetNbr"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) :
                                                  Convert.ToInt16(Request.Form["FleetNbr"]);

                var FltExpYear = this.Request.Form["FltExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) :
                                                  Convert.ToInt16(Request.Form["FltExpYear"]);
                var FltExpMonth = this.Request.Form["FltExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) :
                                                  Convert.ToInt16(Request.Form["FltExpMonth"]);
                var SupNbr = this.Request.Form["SupNbr"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) :
                                                  Convert.ToInt16(Request.Form["SupNbr"]);

                var vinNumber = this.Request.Form["VinNbr"].ToString().Trim() == string.Empty ? "" :
                                                  Convert.ToString(Request.Form["VinNbr"]).Trim();

                var plateNumber = this.Request.Form["plateNbr"].ToString().Trim() == string.Empty ? "" :
                                                  Convert.ToString(Request.Form["plateNbr"]).Trim();

                var unitNumber = this.Request.Form["unitNbr"].ToString().Trim() == string.Empty ? "" :
                                                  Convert.ToString(Request.Form["unitNbr"]).Trim();
                var selectedTAType = this.Request.Form["TAType"].ToString().Trim() == string.Empty ? "" :
                                                 Convert.ToString(Request.Form["TAType"]).Trim();
                 noOfDays = this.Request.Form["NoOfDays"].ToString().Trim() == string.Empty ? "" :
                                                 Convert.ToString(Request.Form["NoOfDays"]).Trim();
                bool isUser;
                // isUser is true only when the trimmed UserID value equals TRUE ignoring case. Any
                // other value, including a missing field, gives false.
                if (this.Request.Form["UserID"].ToString() == null || this.Request.Form["UserID"].ToString().Trim().ToUpper() == "TRUE")
                    isUser = true;
                else
                    isUser = false;


                SortDirection sortDirection = SortDirection.Ascending;
                string sortField = String.Empty;
                string[] cols = {
                                 "UNIT_NBR", 
                                 "VIN_ID", 
                                 "PLATE_NBR", 
                                 "TMP_AUTH_DAYS_NBR", 
                                 "TMP_AUTH_EFF_DT", 
                                 "SUP_NBR",
                                 "SUP_TYPE_IND",
                                 "FL_CARRIER_TYPE_IND"};

                // Sort column and direction come from the request, with UNIT_NBR as the fallback
                // when none is resolved.
                _CoreUtil.getSortExpressionsForDataTable(this.Request, param, cols, out sortField, out sortDirection);

                if (StringUtil.isBlank(sortField))
                {
                    sortField = "UNIT_NBR";
                }
                 
             

                List<VehicleSuppSearchDto> vehicleSuppSerListDto = new List<VehicleSuppSearchDto>();
                bool isTAAssignment = false;
                // Uses the same one-based page calculation as the shipping grid, so an offset of 0
                // gives page 1 for any block size.
                int PageNum = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
                // getting fleet data
                FleetDto fleetDtoObj = _iFleetQueryService.getFleet(AccountNo, FleetNbr, FltExpYear, FltExpMonth);
                // Vehicles are looked up only for an existing fleet. Otherwise output stays empty
                // and totRecCount stays 0.
                if(fleetDtoObj != null)
                {
                    // The supplement from this lookup is passed to both the vehicle search and
                    // GetResultofTAGrid, and it is checked for null before its TempAuthDaysNbr is
                    // used.
                    SupplementDto suppDtoObj = _iSupplementQueryService.getSupplement(AccountNo, FleetNbr, FltExpYear, FltExpMonth, SupNbr);

                    // Receives the page, block size, sort, keys and filters, with TA assignment
                    // mode off, and sets totRecCount through ref.
                    vehicleSuppSerListDto = getVehiclesForTaAssignment(
                                                            PageNum,
                                                            Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                                                           sortField,
                                                            sortDirection,
                                                            AccountNo,
                                                            FleetNbr,
                                                            FltExpYear,
                                                            FltExpMonth,
                                                            SupNbr,
                                                            vinNumber,
                                                             plateNumber,
                                                            unitNumber,
                                                            selectedTAType,
                                                            isTAAssignment,
                                                            ref totRecCount,
                                                            isUser,
                                                            fleetDtoObj,
                                                            suppDtoObj);

                    rePrintTA.isDisplayTAGrid = true;
                    

                    // GetResultofTAGrid builds the display rows and sets taAutheff and flExpDate
                    // through ref. taAutheff is what the JSON reply carries.
                    output = GetResultofTAGrid(vehicleSuppSerListDto, suppDtoObj, ref taAutheff, ref flExpDate);

                    if (flExpDate != DateTime.MinValue && suppDtoObj != null)
                    {
                        flExpDate = flExpDate.AddDays(suppDtoObj.TempAuthDaysNbr);
                        DateTime effDate = new DateTime((int)fleetDtoObj.FltExpYear, (int)fleetDtoObj.FltExpMonth, (int)fleetDtoObj.FltExpDay);
                        if (flExpDate > effDate.Date)
                        {
                            flExpDate = effDate;
                        }
                    }
                }

               
            }
            catch (Exception ex)
            {
               // The message is added to appErrors, and the exception is logged as fatal and
               // rethrown wrapped, with the original as the inner exception. The grid request
               // therefore fails rather than returning rows.
               appErrors.addAppError( "Excpetion While Fetching Data:"+ex.Message);
               logger.fatal("Exception in ReprintController.FillTAGrid(). Exception : " + ex);
               throw new Exception("Exception in ReprintController.FillTAGrid(). Exception : " + ex, ex);
            }

            //extract the actual displayed data 
            
           
            return Json(new JQueryDataTableResultModel<string>
                         (param.sEcho, totRecCount, totRecCount, 
                         output, (totRecCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                         StringUtil.DateToString(taAutheff),noOfDays));
        }
        #endregion
    }
}
