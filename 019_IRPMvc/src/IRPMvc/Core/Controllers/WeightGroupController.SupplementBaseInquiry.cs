/*
 * Serves the weight-group inquiry screens: a paged data-table feed of weight groups, checks on the
 * inquiry forms, and the supplement-base inquiry page. getWeightGroupList reads search fields from
 * the posted form and fetches one block of rows through its overload. For external
 * service-provider users it then keeps only rows within their assigned fleet years, and it returns
 * JSON rows that each carry a URL token. HandleWeightGroupSupplementBaseInquiry binds the posted
 * model and dispatches on the pressed button. Proceed validates, checks service-provider access
 * for external users and queries page one before redisplaying the view, while Refresh redirects
 * and Quit delegates to Quit.
 */
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WeightGroup;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Resources = Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// Feeds a server-side data table: the posted search fields and the table's paging and sort
        /// state become one block of rows, returned as JSON arrays of strings in column order.
        /// </summary>
        public ActionResult getWeightGroupList(JQueryDataTableParamModel param)
        {
            // A field that is empty after trimming becomes -1 instead of being parsed, and each
            // search field below follows the same pattern.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == "" ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            short fleetNo = Request.Form["FleetNo"].ToString().Trim() == "" ? (short)-1 : Convert.ToInt16(Request.Form["FleetNo"]);
            short fleetExpMonth = Request.Form["FleetExpMonth"].ToString().Trim() == "" ? (short)-1 : Convert.ToInt16(Request.Form["FleetExpMonth"]);
            short fleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == "" ? (short)-1 : Convert.ToInt16(Request.Form["FleetExpYear"]);
            int wgtGroupNo = Request.Form["WgtGroupNo"].ToString().Trim() == "" ? -1 : Convert.ToInt32(Request.Form["WgtGroupNo"]);
            int no0ActiveVeh = Request.Form["NoOfActiveVehiclesw"].ToString().Trim() == "" ? -1 : Convert.ToInt32(Request.Form["NoOfActiveVehiclesw"]);
            int cvor = Request.Form["CVOR"].ToString().Trim() == "" ? -1 : Convert.ToInt32(Request.Form["CVOR"]);
            int inquiryId = cvor;
            int tin = Request.Form["TIN"].ToString().Trim() == "" ? -1 : Convert.ToInt32(Request.Form["TIN"]);
            int bn = Request.Form["BN"].ToString().Trim() == "" ? -1 : Convert.ToInt32(Request.Form["BN"]);
            tin = bn;

            DataSet dsWeightGroupMaintenance = null;
            int totalRecordCount = -1;
            string role = webContext.Role;
            string sortCol = string.Empty;
          
            SortDirection sortDirection = SortDirection.DESC;

            // Passed to the sort helper, which sets sortCol and sortDirection through its out
            // parameters; if it leaves the column blank, sorting falls back to ACCOUNT_NBR below.
            string[] SortColumns = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_MM", "FL_EXP_CCYY", "WGT_GROUP_NBR", "MAX_GROSS_WGT_LBS", "OLD_MAX_GROSS_WGT_KGS", "OLD_MAX_GROSS_WGT_LBS", "NO_OF_VEH" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, SortColumns, out sortCol, out sortDirection);
            if (StringUtil.isBlank(sortCol))
                sortCol = "ACCOUNT_NBR";
            // The page number comes from integer division of the row offset by the block size,
            // plus one. With a block size of 50, offsets 0 to 49 give page 1 and an offset of 100
            // gives page 3.
            dsWeightGroupMaintenance = getWeightGroupList(accountNo, fleetNo, fleetExpYear, wgtGroupNo, tin, inquiryId, param.iDisplayStart / Constants.UtilSettings.BlockSize + 1, sortCol, sortDirection, ref totalRecordCount);

            string urlProtectionToken = string.Empty;
            // The token stays empty unless exactly one row came back. It is sent URL-decoded in
            // the JSON, so the client can go straight to maintenance for that single row.
            if (dsWeightGroupMaintenance.Tables[0].Rows.Count == 1)
            {
                // Fields are joined with CmndStrSep in this order: page, account, fleet, year,
                // month, an empty field, group, vehicles.
                urlProtectionToken = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.WeightGroupMaintenance.ToString() + CmndStrSep + dsWeightGroupMaintenance.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString() + CmndStrSep + dsWeightGroupMaintenance.Tables[0].Rows[0]["FL_NBR"]?.ToString() + CmndStrSep + dsWeightGroupMaintenance.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString() + CmndStrSep + dsWeightGroupMaintenance.Tables[0].Rows[0]["FL_EXP_MM"]?.ToString() + CmndStrSep + "" + CmndStrSep + dsWeightGroupMaintenance.Tables[0].Rows[0]["WGT_GROUP_NBR"]?.ToString() + CmndStrSep + dsWeightGroupMaintenance.Tables[0].Rows[0]["NoOfActiveVehiclesw"]?.ToString());
            }
            // The rows are enumerated lazily. The filter and projections below only build queries,
            // and the work happens when the JSON result is serialized.
            var rowResult = dsWeightGroupMaintenance.Tables["Table"].AsEnumerable();
            EnumerableRowCollection<string[]> dataRowInit;
            // Only external users in the service-provider role are narrowed; internal users and
            // other roles get every row in the block.
            if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(role, Constants.Rooll.SRVC_PRVDR))
            {
                int ffa = webContext.SrvcProviderCan;
                // A provider number of zero or less skips the narrowing entirely.
                if (ffa > 0)
                {
                    // Loads this provider's assigned fleet rows for the account, which are the
                    // basis for the year cap below.
                    var data = _iFleetQueryService.searchFleetAccSrvcPrvdr(accountNo, ffa).ToList();
                    // When no assigned row has this fleet number, the highest year is -1. That
                    // includes a blank fleet, which arrives here as -1.
                    short maxYearAssigned = data.Where(a => a.FleetNbr == fleetNo).Select(a => a.FltExpYear).DefaultIfEmpty((short)-1).Max();
                    // Each row's sixth value is converted to an int and kept only if it is at most
                    // maxYearAssigned. For example, if fleet 1 is assigned for 2023 and 2024, the
                    // cap is 2024 and a row holding 2025 is dropped. When the cap is -1, every row
                    // with a non-negative value there is dropped.
                    rowResult = rowResult.Where(
                        finalResult => StringUtil.ConvertToInt(
                            finalResult.ItemArray[5].ToString()) <= maxYearAssigned);
                }
            }
            // Builds one string array per row. Cell 0 is an empty placeholder, the fleet is
            // zero-padded to three digits (7 becomes "007"), the month to two digits (3 becomes
            // "03"), and the last cell is a token for the inquiry page.
            dataRowInit = rowResult.Select(t => new[] { string.Empty, 
                            t.Field<object>("ACCOUNT_NBR").ToString(),
                            t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                            t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0'), 
                            t.Field<object>("Fl_EXP_CCYY").ToString(),
                            t.Field<object>("WGT_GROUP_NBR").ToString(), 
                            t.Field<object>("BaseJurWgt").ToString(),
                            t.Field<object>("MaxGrossWeight").ToString(), 
                            t.Field<object>("NoOfActiveVehiclesw").ToString(), 
                            _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.WeightGroupInquiry.ToString() + CmndStrSep + t.Field<object>("ACCOUNT_NBR").ToString() + CmndStrSep + t.Field<object>("FL_NBR").ToString() + CmndStrSep + t.Field<object>("Fl_EXP_CCYY").ToString() + CmndStrSep + t.Field<object>("FL_EXP_MM").ToString() + CmndStrSep + "" + CmndStrSep +  t.Field<object>("WGT_GROUP_NBR").ToString() + CmndStrSep + t.Field<object>("NoOfActiveVehiclesw").ToString())
            });
            // With the kilogram flag on, this projection replaces the one above. Since nothing has
            // been enumerated yet, only this one runs.
            if (Constants.checkWgtInKgs)
            {
                // Adds MaxGrossWeightCA ahead of MaxGrossWeight, so each row has 11 cells instead
                // of 10 and the client table's columns must match. In the response,
                // isClientSideRecords is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS.
                dataRowInit = rowResult.Select(t => new[] { string.Empty, 
                            t.Field<object>("ACCOUNT_NBR").ToString(),
                            t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                            t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0'), 
                            t.Field<object>("Fl_EXP_CCYY").ToString(),
                            t.Field<object>("WGT_GROUP_NBR").ToString(), 
                            t.Field<object>("BaseJurWgt").ToString(),
                            t.Field<object>("MaxGrossWeightCA").ToString(),
                            t.Field<object>("MaxGrossWeight").ToString(), 
                            t.Field<object>("NoOfActiveVehiclesw").ToString(), 
                            _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.WeightGroupInquiry.ToString() + CmndStrSep + t.Field<object>("ACCOUNT_NBR").ToString() + CmndStrSep + t.Field<object>("FL_NBR").ToString() + CmndStrSep + t.Field<object>("Fl_EXP_CCYY").ToString() + CmndStrSep + t.Field<object>("FL_EXP_MM").ToString() + CmndStrSep + "" + CmndStrSep + t.Field<object>("WGT_GROUP_NBR").ToString() + CmndStrSep + t.Field<object>("NoOfActiveVehiclesw").ToString())
            });
            }
            // and fill it with Json object
            return Json(new { param.sEcho, iTotalRecords = totalRecordCount, iTotalDisplayRecords = totalRecordCount, aaData = dataRowInit, isClientSideRecords = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)), urlProtectionToken = HttpUtility.UrlDecode(urlProtectionToken) });
        }

        /// <summary>
        /// Runs every check and adds one message per failure, so the caller can get several errors
        /// at once. Fields that are null are skipped by each check.
        /// </summary>
        private AppErrors ValidateWeightGroupInquiry(WeightGroupInquiryVM model)
        {
            AppErrors appError = new AppErrors();
           
            // Only a given account number that converts to 0 is rejected; the message states the
            // range 1 to 999999999.
            if (model.AccountNo.HasValue)
            {
                if (StringUtil.ConvertToInt(model.AccountNo) == 0)
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225,
                         Resources.AppResources.lblAccountNo, "1", "999999999"));
                }
            }

            if (model.FleetNo.HasValue && StringUtil.ConvertToInt(model.FleetNo) == 0)
            {
                appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225,
                     Resources.AppResources.lblFleetNo,"1","999"));
               }

            // A year outside 1900 to 2100 inclusive is rejected. A null year compares false on
            // both sides, so a missing year passes.
            if ((model.FleetExpYear < StringUtil.ConvertToInt(1900)) || (model.FleetExpYear > StringUtil.ConvertToInt(2100)))
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                         Resources.AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear));
                }
            // With the flag set, group 0 is accepted and the range is 0 to 9999; without it, the
            // range is 1 to 9999. A null group passes in both cases.
            if (Constants.is0WgtGroupTrailerAvailable)
            {
                
                if ((model.WgtGroupNo > 9999) || (model.WgtGroupNo < 0))
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWGTGRP24));
                }
            }
            else
            {
                if ((model.WgtGroupNo > 9999) || (model.WgtGroupNo <= 0))
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWGTGRP24));
                }
            }
            
            // BN messages from validateTin are merged into this result.
            appError.addAppErrors(validateTin(model.BN));
           
            // A CVOR of 0 is rejected. French-language users see the label with " n°" appended;
            // all others see the plain label.
            if (model.CVOR.HasValue && StringUtil.ConvertToInt(model.CVOR) == 0)
            {
                if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN42", 
                            Resources.AppResources.lblcvor + " n°", "1", "999999999"));
                else
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN42", 
                            Resources.AppResources.lblcvor, "1", "999999999"));
            }

            return appError;
        }
        /// <summary>
        /// A supplement-base variant of the checks above that always uses GEN05. The year bounds
        /// come from the MinYear and MaxYear settings, group 0 is never allowed, and BN and CVOR
        /// are not checked.
        /// </summary>
        private AppErrors ValidateWeightGroupSupplBaseInquiry(WeightGroupSupplementBaseInquiryVM model)
        {
            AppErrors appError = new AppErrors();
      
            if (model.AccountNo.HasValue)
            {
                if (StringUtil.ConvertToInt(model.AccountNo) == 0)
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                          Resources.AppResources.lblAccountNo, "1", "999999999"));
                }
            }

            if (model.FleetNo.HasValue && StringUtil.ConvertToInt(model.FleetNo) == 0)
            {
                appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                    Resources.AppResources.lblFleetNo, "1", "999"));
            }
 
            // The year bounds are converted from settings, so a change to MinYear or MaxYear moves
            // both the check and the numbers shown in the message.
            if ((model.FleetExpYear < StringUtil.ConvertToInt(Constants.UtilSettings.MinYear)) || (model.FleetExpYear > StringUtil.ConvertToInt(Constants.UtilSettings.MaxYear)))
            {
                appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                    Resources.AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear));
            }

            if ((model.WgtGroupNo > 9999) || (model.WgtGroupNo <= 0))
            {
                appError.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWGTGRP24));

            }
            return appError;
        }
        /// <summary>
        /// A null BN is treated as empty. A blank or whitespace-only BN adds no error, and only a
        /// non-blank value that converts to 0 adds the range message.
        /// </summary>
        public AppErrors validateTin(string BN)
        {
            AppErrors appError = new AppErrors();

            BN = BN ?? string.Empty;

            //check for bn
            if (!StringUtil.isEmptyTrim(BN))
            {
                if (StringUtil.ConvertToInt(BN) == 0)
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225,
                        Resources.AppResources.lblBN,
                        "000000001", "999999999"));
                }
            }
            return appError;
        }
        /// <summary>
        /// Single entry point for the supplement-base inquiry page. The model is bound by blocking
        /// on the async binder, then a postback is routed by the pressed button, and any other
        /// request shows the form.
        /// </summary>
        public ActionResult HandleWeightGroupSupplementBaseInquiry(IFormCollection incommingFormCollection)
        {
           
                WeightGroupSupplementBaseInquiryVM model = new WeightGroupSupplementBaseInquiryVM(); // Create the model directly
                ActionResult viewResult = null;
                TryUpdateModelAsync(model).GetAwaiter().GetResult();

                if (IsPostBack)
                {
                    // A button name matching no case leaves viewResult null.
                    switch (model.form_button_Name)
                    {
                        case Buttons.Proceed:
                            viewResult = WeightGroupSupplementBaseInquiry_btnProceed(model, incommingFormCollection);
                            break;
                        case Buttons.Refresh:
                            viewResult = WeightGroupSupplementBaseInquiry_btnRefresh();
                            break;
                        case Buttons.Quit:
                            viewResult = WeightGroupSupplementBaseInquiry_btnQuit();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // On a first visit the freshly bound model goes straight to the view without
                    // validation.
                    viewResult = WeightGroupSupplementBaseInquiry(model);
                }
                // Runs after every branch, using the model name taken from the chosen result.
                _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(viewResult), webContext);
                return viewResult;
            }
     
        /// <summary>
        /// Validates the criteria, checks service-provider access for external users, and runs the
        /// query only if no error was found. The page is always redisplayed with the same model, so
        /// its entered values are kept.
        /// </summary>
        public ActionResult WeightGroupSupplementBaseInquiry_btnProceed(WeightGroupSupplementBaseInquiryVM mdlwgtGroupSupBseInquiry, IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();

            int accountNo = -1;
            int currentPage = 1;
            int totalRecordCount = -1;
            short fleetNo = -1;
            short fleetExpYear = -1;
            short supplementNo = -1;
            int wgtGroupNo = -1;
            string sortCol = "ACCOUNT_NBR";
            SortDirection sortDirection = SortDirection.ASC;
            int blockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            DataSet dsWgtGroupSupBaseInq = null;
            // Each missing criterion becomes -1, which the blank-criteria test below relies on.
            accountNo = mdlwgtGroupSupBseInquiry.AccountNo.GetValueOrDefault(-1);
            fleetNo = mdlwgtGroupSupBseInquiry.FleetNo.GetValueOrDefault(-1);
            fleetExpYear = mdlwgtGroupSupBseInquiry.FleetExpYear.GetValueOrDefault(-1);
            supplementNo = mdlwgtGroupSupBseInquiry.SupplementNo.GetValueOrDefault(-1);
            wgtGroupNo = mdlwgtGroupSupBseInquiry.WgtGroupNo.GetValueOrDefault(-1);
            var ssnCtxt = webContext.ToSessionContext();

          

            // When all five criteria are blank, only this error is raised, because the field
            // checks below run only when no error exists yet.
            if ((accountNo == -1 && fleetNo == -1 && fleetExpYear == -1) && ((supplementNo == -1 && wgtGroupNo == -1)))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
            }

            // A null from extractErrors means no errors so far. In that case the field-check
            // result replaces appErrors, which is safe because it holds nothing yet.
            if (appErrors.extractErrors() == null)
                appErrors = ValidateWeightGroupSupplBaseInquiry(mdlwgtGroupSupBseInquiry);

            // External users also pass through the service-provider check, which receives 0 for
            // blank fields instead of -1. The grid is hidden when any error exists at that point.
            if (!webContext.IsInternal)
            {
                appErrors.addAppErrors(_webUserUtilityIRP.checkForServiceProvider(mdlwgtGroupSupBseInquiry.AccountNo.HasValue? Convert.ToInt32(mdlwgtGroupSupBseInquiry.AccountNo) :0,
                    mdlwgtGroupSupBseInquiry.FleetNo.HasValue ? Convert.ToInt16(mdlwgtGroupSupBseInquiry.FleetNo): (short)0, mdlwgtGroupSupBseInquiry.FleetExpYear.HasValue ? Convert.ToInt16(mdlwgtGroupSupBseInquiry.FleetExpYear):(short)0, ssnCtxt));

                if (appErrors.extractErrors() != null)
                {
                    mdlwgtGroupSupBseInquiry.isDisplayWgtGroupGrid = false;
                }
                else
                {
                   
                     mdlwgtGroupSupBseInquiry.isDisplayWgtGroupGrid = true;
                }
            }

            // The query always asks for page 1, sorted ascending by ACCOUNT_NBR.
            if (appErrors.extractErrors() == null)
            {
                dsWgtGroupSupBaseInq = getWeightGroupSupplementBaseList(
                           accountNo, fleetNo, fleetExpYear, wgtGroupNo
                                , supplementNo, currentPage, sortCol, sortDirection, ref totalRecordCount);

                if (dsWgtGroupSupBaseInq.Tables[0].Rows.Count == 0)
                {
                }
                else
                {
                  
                    if (dsWgtGroupSupBaseInq.Tables[0].Rows.Count == 1)
                    {
                        string strDrvrNo = dsWgtGroupSupBaseInq.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString().Trim();
                        string strFleetNo = dsWgtGroupSupBaseInq.Tables[0].Rows[0]["FL_NBR"].ToString().Trim();
                        string strFltStartMonth = dsWgtGroupSupBaseInq.Tables[0].Rows[0]["FL_EXP_MM"].ToString().Trim();
                        string strFltStartYear = dsWgtGroupSupBaseInq.Tables[0].Rows[0]["FL_EXP_CCYY"].ToString().Trim();
                        string strSupNbr = dsWgtGroupSupBaseInq.Tables[0].Rows[0]["SUP_NBR"].ToString().Trim();
                        string strWgtGroupNbr = dsWgtGroupSupBaseInq.Tables[0].Rows[0]["WGT_GROUP_NBR"].ToString().Trim();
                    }
                }

                // The grid is shown after any successful query, including one that returned no
                // rows.
                mdlwgtGroupSupBseInquiry.isDisplayWgtGroupGrid = true;
            }
           
            // Errors are copied into ModelState so the redisplayed view can show them next to the
            // form.
            if (appErrors.extractErrors() != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry.ToString(), mdlwgtGroupSupBseInquiry);
        }

        /// <summary>
        /// Clearing ModelState stops stale values and errors from reaching the next page. The
        /// redirect makes the browser issue a fresh request for the empty inquiry page, and
        /// NonAction keeps this method from being routed directly.
        /// </summary>
        [NonAction]
       public ActionResult WeightGroupSupplementBaseInquiry_btnRefresh()
        {
            ModelState.Clear();
            return RedirectToAction("ProcessRequest", "WeightGroup", new
            {
                displayPage = ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry
            });
        }

       
        /// <summary>
        /// Reached only through the button dispatch, and leaves the page through the shared Quit
        /// handling.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupSupplementBaseInquiry_btnQuit()
        {
            return Quit();
        }
        /// <summary>
        /// Initial display of the inquiry form with the bound model, without validation or a query.
        /// </summary>
        public ActionResult WeightGroupSupplementBaseInquiry(WeightGroupSupplementBaseInquiryVM mdlwgtGroupSupBseInquiry)
    {
            return View(ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry.ToString(), mdlwgtGroupSupBseInquiry);
        }
    }
}
