/*
 * Serves the permit reprint screen. One entry point routes form posts by button name to page load,
 * proceed validation or grid selection, and two JSON actions return paged rows for jQuery
 * DataTables grids. Each screen path rebuilds the PermitReprintSearchVM dropdowns through
 * bindPermitReprintDropDown, which also records whether the user is at a vendor location.
 * Validation gathers AppErrors, copies them into ModelState, and sets isDisplayPermitGrid only
 * when none remain. The grid actions read filters from the posted form, turn the DataTables start
 * offset into a block number, query a service and project each DataRow into a string array
 * alongside the service's ref total.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntServiceLayer.Standard;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        #region Permit reprint

        #region Public Methods
         
        /// <summary>
        /// Load work in progress permits.
        /// </summary>
        /// <param name="param">recordset information</param>
        /// <returns>returns the list of work in progress</returns>
        public ActionResult getGvWIPList(JQueryDataTableParamModel param)
        {
            #region Variables

            // A blank or whitespace form value becomes the sentinel -1 (string filters become
            // empty strings), so the query receives "not entered" rather than a conversion of
            // empty text.
            int AccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt(Request.Form["AccountNo"]);
            string PermitType = StringUtil.isBlank(Request.Form["PermitType"].ToString().Trim()) ? string.Empty : Convert.ToString(Request.Form["PermitType"]);
            string PermitNo = StringUtil.isBlank(Request.Form["PermitNo"].ToString().Trim()) ? string.Empty : Convert.ToString(Request.Form["PermitNo"]);
            string PreviousPermitNo = StringUtil.isBlank(Request.Form["PreviousPermitNo"].ToString().Trim()) ? string.Empty : Convert.ToString(Request.Form["PreviousPermitNo"]);
            // The year follows the same blank-to-minus-one rule as the account number, narrowed to
            // short for the query signature.
            short PermitYear = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort(Request.Form["PermitYear"]);
            // No default year is taken from the form; the query always receives -1 here.
            short DefaultPmtYear = (short)-1;
            string LegalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Request.Form["LegalName"].ToString();
            int Total = -1;
            // This is a block number, not a row index: with a block size of 10, a DataTables start
            // offset of 20 gives 20 / 10 + 1 = 3, and an offset of 0 gives block 1.
            int CurrentRow = (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1;
            string SortExpression = string.Empty;
            SortDirection SortDirection = SortDirection.ASC;

            // Storing Header Names  for Sorting
            string[] headerCols = 
            new string[]{   "CAN",
                            "BUS_NAME",
                            "PERMIT_TYPE",                            
                            "PERMIT_NBR",
                            "PERMIT_CCYY",
                            "PERMIT_STATUS",
                            "SUP_TYPE_IND"};
            // check whether it is sorting
            _CoreUtil.getSortExpressionsForDataTable(Request, param, headerCols, out SortExpression, out SortDirection);
            // When the request carries no sortable column, the grid falls back to ascending order
            // by account number (CAN).
            if (StringUtil.isBlank(SortExpression))
            {
                SortExpression = "CAN";
            }
            #endregion

            #region Get Work in progress list

            #region check if the logged in user is vendor location then restrict the records accordingly
            // Vendor-location users get a restricted result set; the flag is passed to the query
            // together with webContext.IsInternal.
            bool vendorFilter = false;
            vendorFilter = CheckForVendorLocation(webContext);
            #endregion

            // Total is passed by ref and holds the full match count after the call, which is used
            // for both record counts in the JSON reply.
            DataSet ds = _wipPermitQueryService.searchPermitSuppForWIP(AccountNo,
                                                PermitType,
                                                PreviousPermitNo,
                                                PermitNo,
                                                PermitYear,
                                                DefaultPmtYear,
                                                LegalName,
                                                CurrentRow,
                                                SortExpression,
                                                SortDirection,
                                                Constants.UtilSettings.BlockSize,
                                                vendorFilter,
                                                webContext.IsInternal,
                                                ref Total);
            #endregion

            #region Binding GridRecord for JTable
            // The permit status code table is loaded once per request so each row can show its
            // status as "code - description".
            var permitStatus = _CodeTableQueryService.getAllCodeTable("PMTSTATUS", webContext.UserLanguagePref);
            var resultSet = new object();
            // Each row becomes a fixed-order string array whose first cell is empty. The status
            // and SUP_TYPE_IND cells are "code - description" or empty when the code is blank, and
            // the last cell is getZenleVikForUrl applied to CAN, PERMIT_CCYY, SUP_NBR, PERMIT_NBR,
            // PERMIT_TYPE and FL_EXP_CCYY joined by '#', where a null type or FL_EXP_CCYY becomes
            // an empty segment.
            if (ds != null)
                resultSet = ds.Tables[0].AsEnumerable().Select(t => new string[] {
                "",                
                t.Field<object>("CAN").ToString(),
                t.Field<object>("BUS_NAME").ToString(),
                t.Field<object>("PERMIT_TYPE").ToString(),
                t.Field<object>("PERMIT_NBR").ToString(),
                t.Field<object>("PERMIT_CCYY").ToString(),
                StringUtil.isNotBlank(Convert.ToString(t.Field<object>("PERMIT_STATUS")).Trim()) ? (string.Format("{0} - {1}", Convert.ToString(t.Field<object>("PERMIT_STATUS")).Trim(), permitStatus[Convert.ToString(t.Field<object>("PERMIT_STATUS")).Trim()])) : string.Empty,
                StringUtil.isNotBlank(Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim()) ? (string.Format("{0} - {1}", Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim(), GetFullNameTransType(Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim()))) : string.Empty,
                _ServiceUtil.getZenleVikForUrl(t.Field<object>("CAN").ToString()+ "#"
                                                        + t.Field<object>("PERMIT_CCYY").ToString() + "#"
                                                        + t.Field<object>("SUP_NBR").ToString() + "#"
                                                        + t.Field<object>("PERMIT_NBR").ToString() + "#"
                                                        + (t.Field<object>("PERMIT_TYPE") ?? string.Empty).ToString() + "#"
                                                        + (t.Field<object>("FL_EXP_CCYY")?? string.Empty).ToString()
                                                        )      
                });
            // Both totals carry the unfiltered count, and bClientSide becomes true only when that
            // count is larger than CLIENT_SIDE_MAX_RECORDS.
            return Json(
                new {
                    param.sEcho, //not required for JTable scenario
                    iTotalRecords = Total,//total no of records without filtering
                    iTotalDisplayRecords = Total,//current display records
                    aaData = resultSet,
                    bClientSide = (Total > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                });
            #endregion
        }
        #endregion
        #region Private Methods

        #region Controller Actions
        /// <summary>
        /// Entry point for the reprint screen: it binds the posted form into a fresh model and
        /// picks the result by the pressed button, then runs the IRP web-pro setup using the model
        /// name taken from the chosen result.
        /// </summary>
        [NonAction]
        ActionResult HandlePermitReprint(IFormCollection incommingFormCollection)
        {
            // The posted model is used only to choose the button path; the page-load path builds
            // and returns its own model.
            PermitReprintSearchVM model = new PermitReprintSearchVM();
            ActionResult actionResult = null;

            // Dropdown lists are filled before binding, so the posted selections bind onto a model
            // that already has its option lists.
            bindPermitReprintDropDown(model);
            // Binding is awaited synchronously with Wait(), so this action stays synchronous.
            TryUpdateModelAsync(model).Wait();
            // Binding errors are cleared here, so later ModelState.IsValid checks see only errors
            // added by this controller's own validation.
            ModelState.Clear();

            if (IsPostBack)
            {
                // Routing relies on form_button_Name; a button name not listed here leaves
                // actionResult null.
                switch (model.form_button_Name)
                {
                    case Buttons.BTN_PROCEED:
                        actionResult = PermitReprint_Proceed(model);
                        break;
                    case Buttons.BTN_FILTER:
                        actionResult = PermitReprintPageload();
                        break;
                    case Buttons.BTN_CANCEL:
                        actionResult = Quit();
                        break;
                    case Buttons.form_SELECT:
                        break;
                    case Buttons.grid_SELECT:
                        actionResult = PermitReprint_GridSelect(model);
                        break;

                }
            }
            else
            {
                // A first request (not a post-back) always shows the empty search page.
                actionResult = PermitReprintPageload();
                model.isPostBack = "false";
            }

            //Irp Webpro setup
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }
        #endregion
        #region PermitReprintPageload
        /// <summary>
        /// Permit Reprint Page Load
        /// </summary>  
        /// <returns>Displaying Permit Reprint Page</returns>
        [NonAction]
        ActionResult PermitReprintPageload()
        {
            // A brand-new model is built, so page load and the Filter button both discard earlier
            // search values.
            PermitReprintSearchVM model = new PermitReprintSearchVM();

            List<string> disableDropDownIfNull = new List<string>();
            bindPermitReprintDropDown(model);            
            // Non-internal users cannot change the delivery type, so that dropdown is disabled for
            // them.
            if (!webContext.IsInternal)
            {
                disableDropDownIfNull.Add(_PermitReprintSearchVM.cNameFor(m => m.SelectedElectronicDelieveryType).ToString());
            }
            // Vendor users cannot change the permit type, so that dropdown is disabled when
            // VendorF was set during dropdown binding.
            if (model.VendorF)
                disableDropDownIfNull.Add("PermitType");
            model.setDisableProp(disableDropDownIfNull);
            // Marks AccountNo and PermitYear as required on the page model.
            PermitReprintSearch_SetRequiredFieldValidation(model);
            return View(ControllerConstants.DisplayPage.PermitReprint.ToString(), model);
        }
        #endregion

        #region private method PermitReprintSearch_SetRequiredFieldValidation
        /// <summary>
        /// private method PermitReprintSearch_SetRequiredFieldValidation
        /// </summary>
        /// <param name="model"></param>
        [NonAction]
        void PermitReprintSearch_SetRequiredFieldValidation(PermitReprintSearchVM model)
        {
            // Names come from cNameFor expressions rather than literals, so renaming a model
            // property keeps these required-field names in step.
            List<string> lstrequired = new List<string>();
            lstrequired.Add(_PermitReprintSearchVM.cNameFor(a => a.AccountNo).ToString());
            lstrequired.Add(_PermitReprintSearchVM.cNameFor(a => a.PermitYear).ToString());
            model.setRequiredProps(lstrequired);
        }
        #endregion

        #region private method bindPermitReprintDropDown
        /// <summary>
        /// private method bindPermitReprintDropDown
        /// </summary>
        /// <param name="model"></param>

        [NonAction]
        void bindPermitReprintDropDown(PermitReprintSearchVM model)
        {
            // VendorF is set on every bind, so each screen path that calls this method refreshes
            // the vendor restriction from the current web context.
            model.VendorF = CheckForVendorLocation(webContext);
            var ElectricDeliveryType = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            // Delivery codes X, C and M are never offered on this screen; the remaining codes come
            // from the DELTYPE table in the user's language.
            ElectricDeliveryType.Remove("X");            
            ElectricDeliveryType.Remove("C");
            ElectricDeliveryType.Remove("M");
            if (!webContext.IsInternal)
                ElectricDeliveryType.Remove("E"); // vendor cannont reprint to email
            // When the configured base jurisdiction is ID (case-insensitive), the P delivery code,
            // which validateReprintPermit treats as printer delivery, is also removed.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                ElectricDeliveryType.Remove("P");
            // The false flag is passed through to getSelectListItemsWithCode unchanged; the permit
            // type list below passes true.
            model.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(ElectricDeliveryType, false).ToSelectListItems();

            CdPmtTypeDto[] pmt = GetPermitTypes(false, false);
            if (model.VendorF)
                pmt = pmt.Where(p => p.PermitType == "HSP").ToArray();
            var ipmttype = _CodeTableQueryService.getAllCodeTable("PMTTYPE", webContext.UserLanguagePref);
            // The permit type list is built from the full PMTTYPE code table for every user.
            model.PermitTypeList = Constants.AppUtil.getSelectListItemsWithCode(ipmttype, true).ToSelectListItems();
        }
        #endregion

        #region PermitReprint_Search
        /// <summary>
        /// Validates the permit reprint search criteria and shows the permit grid
        /// </summary>
        /// <param name="model">search criteria entered on the screen</param>
        /// <returns>returns the permit grid view with the validation errors, if any</returns>
        [NonAction]
        ActionResult PermitReprint_Search(PermitReprintSearchVM model)
        {
            // Errors accumulate in one AppErrors object and reach ModelState once, at the end.
            AppErrors errors = new AppErrors();
            bindPermitReprintDropDown(model);
            // For the renewal-notice and shipping-document reprint functions only the delivery
            // contact is checked, and isDisplayPermitGrid is left unchanged on this path.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "ReprintRenewalNoticeSearch", "ReprintShippingDocSearch"))
            {
                if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "E"))
                {
                    if (model.EmailId != null)
                        errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, model.EmailId.Trim()));
                    else
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", AppResources.lblEmail));
                }
                else if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "F"))
                {
                    // Underscores and hyphens from the input mask are stripped before checking;
                    // for example "123-456-7890" becomes "1234567890", ten characters, and passes,
                    // while "123-456-____" becomes six characters and gets IRPBILL34.
                    if ((model.FaxNo == null) || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", AppResources.lblFaxNo));
                    else if (!(model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10)))
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                    }
                }

            }
            else
            {
                // At least one of account number, legal name, permit number or permit year must be
                // given; a name or permit number that is only whitespace counts as missing.
                if (((!model.AccountNo.HasValue && (model.LegalName == null || StringUtil.isEmptyTrim(model.LegalName)))
                     && (model.PermitNo == null || StringUtil.isEmptyTrim(model.PermitNo)) && model.PermitYear == null)
                    )
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4001"));
                }

                else
                {
                    if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "E"))
                    {
                        if (model.EmailId != null)
                            errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, model.EmailId.Trim()));
                        else
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", AppResources.lblEmail));
                    }
                    else if (StringUtil.equalsIgnoreCase(model.SelectedElectronicDelieveryType, "F"))
                    {
                        if ((model.FaxNo == null) || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4223", AppResources.lblFaxNo));
                        else if (!(model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10)))
                        {
                            errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                        }
                    }
                    // The grid is shown only when the delivery checks added no errors.
                    if (errors.IrpError == null || errors.IrpError.Count() == 0)
                    {
                        model.isDisplayPermitGrid = true;
                    }
                }
            }
            // Errors reach ModelState only when the IrpError list exists.
            if (errors.IrpError != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            // Every outcome renders OOPermitGrid; with errors the grid flag stays false and the
            // messages show through ModelState.
            return View("OOPermitGrid", model);
        }
        #endregion

        #region PermitReprint_Proceed
        [NonAction]
        ActionResult PermitReprint_Proceed(PermitReprintSearchVM model)
        {
            // Validation runs in two stages: web-pro checks for the account first, and the field
            // checks in validateReprintPermit only when the first stage returned no errors.
            AppErrors errors = new AppErrors();
            bindPermitReprintDropDown(model);
            // HandlePermitReprint has already cleared ModelState, so this check sees only errors
            // added after that point.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // A missing account number is sent as 0, and the two -1 arguments are passed as
                // fixed values.
                errors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(model.AccountNo.GetValueOrDefault(), -1, -1,webContext.ToSessionContext(), true));
                // When the web-pro checks return nothing, errors is replaced by the result of
                // validateReprintPermit.
                if (Constants.AppUtil.extractErrors(errors) == null)
                    errors = validateReprintPermit(model);
                // Any errors go into ModelState, which makes the next IsValid check false and
                // keeps the grid hidden.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }
            // The grid flag is set only when neither validation stage added a ModelState error.
            if (ModelState.IsValid)
            {
                model.isDisplayPermitGrid = true;
            }
            return View(ControllerConstants.DisplayPage.PermitReprint.ToString(), model);
        }

        /// <summary>
        /// Runs every check and returns all errors together, so the user sees every problem at
        /// once; SelectedElectronicDelieveryType must be set, since it is compared with
        /// case-sensitive Equals calls.
        /// </summary>
        AppErrors validateReprintPermit(PermitReprintSearchVM model)
        {
            AppErrors errors = new AppErrors();

            // Each field becomes a trimmed string, with missing values turned into empty strings,
            // so the at-least-one-field check sees the same shape for all inputs.
            string AccNo = !model.AccountNo.HasValue ? string.Empty : model.AccountNo.ToString().Trim();
            string PmtYear = model.PermitYear == null ? string.Empty : model.PermitYear.ToString().Trim();
            string LglName = model.LegalName == null ? string.Empty : model.LegalName.Trim();
            string PmtNo = model.PermitNo == null ? string.Empty : model.PermitNo.ToString().Trim();
            string PrevPmtNo = model.PreviousPermitNo == null ? string.Empty : model.PreviousPermitNo.ToString().Trim();
            // The six values include PermitType as posted, so choosing a permit type alone
            // satisfies this check.
            errors.addAppErrors(Constants.AppUtil.ValidateForRequiredAtleastOneField(new[] { AccNo, PmtYear, PmtNo, LglName, PrevPmtNo, model.PermitType }, webContext.ApplicationType));

            if (StringUtil.isNotBlank(AccNo))
            {
                // The account number must convert to a number above zero; the message quotes the
                // range 1 to 999999999 but only the lower limit is checked here.
                if (!(StringUtil.ConvertToInt(AccNo) > 0))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new[] { AppResources.lblAccountNo, "1", "999999999" }));
                }
            }

            if (StringUtil.isNotBlank(PmtYear))
            {
                if (!(StringUtil.ConvertToInt(PmtYear) > 0))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new[] { AppResources.lblYear, "1", "9999" }));
                }
            }


            // With delivery type E, a missing or blank email gets IRPPAY01; otherwise the trimmed
            // address goes through ValidateEmailId.
            if (model.SelectedElectronicDelieveryType.Equals("E"))
            {
                if ((model.EmailId == null) || model.EmailId.Trim() == "")
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01), AppResources.lblEmail));
                }
                else
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                }
            }
            if (model.SelectedElectronicDelieveryType.Equals("F"))
            {
                // With delivery type F, the fax number is checked only when one was entered, so a
                // blank fax adds no error here.
                if (!StringUtil.isBlank(model.FaxNo))
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateFaxNbr(AppResources.lblFaxNo, model.FaxNo.Trim()));
                }
            }
            // With delivery type P, a printer must be chosen or IRPPAY67 is added.
            if (model.SelectedElectronicDelieveryType.Equals("P"))
            {
                if (StringUtil.isBlank(model.Printer))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                }
            }

            // An empty AppErrors means the reprint request passed every field check.
            return errors;
        }

        #endregion

        #region FillReprintPermitGrid
        /// <summary>
        /// Loads the permits that can be reprinted into the grid
        /// </summary>
        /// <param name="param">recordset information</param>
        /// <returns>returns the list of permits</returns>
        public ActionResult FillReprintPermitGrid(JQueryDataTableParamModel param)
        {
            // This model only receives the grid flag and is not part of the JSON reply.
            PermitReprintSearchVM model = new PermitReprintSearchVM();
            AppErrors errors = new AppErrors();

            string PermitNo = Request.Form["PermitNo"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitNo"]);
            // Blank account number and year become -1; non-blank values go straight to
            // Convert.ToInt32 and must be numeric text.
            int AccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)Request.Form["AccountNo"]);
            string LegalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["LegalName"]);
            int PermitYear = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)Request.Form["PermitYear"]);
            string PermitType = Request.Form["PermitType"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitType"]);
            string PreviousPermitNbr = Request.Form["PreviousPermitNo"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PreviousPermitNo"]);


            string SortExpression = string.Empty;
            SortDirection SortDirection = SortDirection.ASC;
            // These sort columns include PREVIOUS_PERMIT_NBR, unlike the work-in-progress grid,
            // and the default sort below is by permit number.
            string[] headerCols = new[] { "CAN", "BUS_NAME", "PERMIT_TYPE", "PERMIT_NBR", "PREVIOUS_PERMIT_NBR", "PERMIT_CCYY", "PERMIT_STATUS", "SUP_TYPE_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, headerCols, out SortExpression, out SortDirection);
            if (StringUtil.isBlank(SortExpression))
            {
                SortExpression = "PERMIT_NBR";
            }
            // The block number is worked out as in getGvWIPList, but the block size is taken from
            // the string setting BLOCK_SIZE.
            int CurrentRow = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            // The query receives RPT as its required permit code list, along with the previous
            // permit number and the vendor flag.
            string[] PermitCodeReq = new[] { "RPT" };
            int Total = -1;
            int BlockSize = Int32.Parse(Constants.UtilSettings.BLOCK_SIZE);
            #region check if the logged in user is vendor location then restrict the records accordingly
            bool vendorFilter = false;
            vendorFilter = CheckForVendorLocation(webContext);
            #endregion

            // Total comes back through ref and is reported unchanged in the JSON reply.
            DataSet ds = _PermitQueryService.getDataForPermitInquiry(AccountNo, PermitType, PermitNo, PermitYear, LegalName, CurrentRow, SortExpression, SortDirection, BlockSize, ref Total, PermitCodeReq, PreviousPermitNbr, vendorFilter, string.Empty)
                ;

            // Holds the distinct PERMIT_NBR values of the returned page, in order of first
            // appearance.
            DataSet dt = new DataSet();
            dt.Tables.Add(ds.Tables[0].DefaultView.ToTable(true, "PERMIT_NBR"));
            // For each distinct permit number, every page row whose first column equals it is
            // visited; the first match keeps its value and later matches get -1. Rows are never
            // removed, so with first-column values A, A, B the page becomes A, -1, B.
            for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
            {
                int temp = 0;
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    if (ds.Tables[0].Rows[j][0].ToString() == dt.Tables[0].Rows[i][0].ToString())
                    {
                        if (temp == 0)
                        {
                            temp = temp + 1;
                        }
                        else
                        {
                            // Writing -1 marks a repeat row so the projection below shows its
                            // permit number as blank.
                            ds.Tables[0].Rows[j][0] = -1;
                        }
                    }
                }
            }
            // Commits the -1 edits so the rows read back as ordinary unchanged rows before
            // projection.
            ds.AcceptChanges();
            model.isDisplayPermitGrid = true;
            var PermitStatus = _CodeTableQueryService.getAllCodeTable("PMTSTATUS", webContext.UserLanguagePref);
            // Cells follow the same order as headerCols after a leading empty cell. A PERMIT_NBR
            // or PERMIT_CCYY of "-1" is shown blank, a null type or previous number is shown
            // empty, and status and SUP_TYPE_IND appear as "code - description" when present.
            var result = ds.Tables[0].AsEnumerable().Select(t => new string[] {
                                ""                      ,
                                t.Field<object>("CAN").ToString(),
                                t.Field<object>("BUS_NAME").ToString(),
                                (t.Field<object>("PERMIT_TYPE") ?? string.Empty).ToString(),
                                (t.Field<object>("PERMIT_NBR").ToString()) == "-1" ? "":t.Field<object>("PERMIT_NBR").ToString(),
                                (t.Field<object>("PREVIOUS_PERMIT_NBR")?? string.Empty).ToString(),
                                (t.Field<object>("PERMIT_CCYY").ToString()) == "-1" ? "":t.Field<object>("PERMIT_CCYY").ToString(),
                                (t.Field<object>("PERMIT_STATUS")).ToString().Trim() == string.Empty ?string.Empty : t.Field<object>("PERMIT_STATUS").ToString()  +" - " + PermitStatus[t.Field<object>("PERMIT_STATUS").ToString()],
                                StringUtil.isNotBlank(Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim()) ? (string.Format("{0} - {1}", Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim(), GetFullNameTransType(Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim()))) : string.Empty
                            });
            // The reply has the same shape as getGvWIPList: both totals equal the service count,
            // and bClientSide is set when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(
               new {
                   param.sEcho, //not required for JTable scenario
                   iTotalRecords = Total,//total no of records without filtering
                   iTotalDisplayRecords = Total,//current display records
                   aaData = result,
                   bClientSide = (Total > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
               });
            
        }
        #endregion

        #region getPermitCode
        /// <summary>
        /// Get Description for Permit Code
        /// </summary>
        /// <param name="PermitCd"></param>
        /// <returns></returns>
        [NonAction]
        string getPermitCode(string PermitCd)
        {
            // Returns an empty string for a null, empty or whitespace code without calling the
            // service; otherwise the description comes from getcdPermitType.
            string desc = string.Empty;
            if (!StringUtil.isEmptyTrim(PermitCd ?? string.Empty))
            {
                desc = _ooQueryService.getcdPermitType(PermitCd);
            }
            return desc;
        }
        #endregion

        #endregion
        #endregion
    }
}
