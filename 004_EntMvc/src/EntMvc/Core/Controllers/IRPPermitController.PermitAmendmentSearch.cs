/*
 * Backs the permit amendment search screen with jQuery DataTables endpoints and a postback
 * dispatcher. The endpoints for customers, fleet vehicles and amendable permits each read filters
 * from the posted form, call a paged query service and return a JSON envelope of sEcho, total
 * counts, aaData rows and an isClientSide flag. HandlePermitAmendmentSearch binds a
 * PermitInquiryVM and picks a handler from the pressed button. The search handler runs no query:
 * it only validates the criteria and sets IsDisplayGrid. Grid select checks the chosen permit and
 * writes account, permit number, type and sequence number onto webContext before redirecting to
 * the single-permit page.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

using EntServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Permit;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
#endregion Using directives

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// This Controller class for IRP PermitController
    /// </summary>
    /// <version>09.01</version>
    /// <since>09.01</since>
    public partial class IRPPermitController : BaseController
    {
        #region Method to show warning or questions messages
        /// <summary>
        /// <Summary>
        /// get the customer detail from the search
        /// </summary>
        /// <returns></returns>
        public ActionResult getCustomerList(JQueryDataTableParamModel param)
        {
            // Blank numeric filters become 0 in this endpoint. getVehicleListForInq and
            // getPermitListForAmendment use -1 for the same case, so keep each service's
            // convention when changing defaults.
            int accNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt((string)this.Request.Form["AccountNo"]);
            int tin = this.Request.Form["TIN"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt((string)this.Request.Form["TIN"]);
            string dbaName = this.Request.Form["DbaName"].ToString().Trim();
            string legalName = this.Request.Form["CustomerName"].ToString().Trim();
            int usdotNo = this.Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt((string)this.Request.Form["USDOT"]);
            int totalRecords = -1;
            // The page index below is one-based. For example, with BLOCK_SIZE 50 and iDisplayStart
            // 100, the page is 100 / 50 + 1 = 3.
            string sortColumnName = string.Empty;
            // this should be current index, not what the datatable counter says
            int pageIndex = Convert.ToInt32(param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1);
            int sortColumnInd = Convert.ToInt32(this.Request.Form["iSortCol_0"]);
            string sortDir = this.Request.Form["sSortDir_0"].ToString();
            // Picks the sort column by position in the comma-separated sColumns list sent by
            // DataTables. For example, sColumns ",CAN,TIN" with iSortCol_0 of 1 sorts by CAN.
            sortColumnName = param.sColumns.Split(',')[sortColumnInd];
            SortDirection sortDirection = new SortDirection();
            // Only the exact text "asc" gives Ascending. Any other value, including an empty one,
            // sorts descending.
            if (sortDir.ToString() == "asc")
            {
                sortDirection = SortDirection.Ascending;
            }
            else
            {
                sortDirection = SortDirection.Descending;
            }
            IEntClientQueryService entClientQueryService = this._entClientQueryService;
            // totalRecords starts at -1 and is filled through the ref argument. That value drives
            // both total counts and the isClientSide flag in the response.
            DataSet dsGetClientDtoData = entClientQueryService.getDsClientDtoFor(accNo, tin, usdotNo,
                                                                     0, legalName, dbaName, "", "", pageIndex
                                                                      , sortColumnName,
                                                                     sortDirection,
                                                                      Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalRecords);
            // Each row becomes an object array whose leading empty string fills the first grid
            // column. A TIN or USDOT of "0" shows blank; other values are left-padded to nine
            // digits, so 12345 becomes "000012345". The last element is CAN, LEGACY_CUST_ID and
            // REG_TYPE joined with '#' and passed to getCelticEncrypted.
            var result = from t in dsGetClientDtoData.Tables[0].AsEnumerable()
                         select new object[] { ""
                                               , t.Field<object>("CAN").ToString() ,
                                                ( t.Field<object>("TIN").ToString() == "0" ? string.Empty : t.Field<object>("TIN").ToString().PadLeft(9, '0') ),
                                                 ( t.Field<object>("USDOT_NBR").ToString() == "0" ? string.Empty : t.Field<object>("USDOT_NBR").ToString().PadLeft(9, '0') ),
                                                 t.Field<object>("DBA_NAME").ToString() , t.Field<object>("BUS_NAME"),
                                                 _ServiceUtil.getCelticEncrypted(t.Field<object>("CAN").ToString() + "#" + t.Field<object>("LEGACY_CUST_ID").ToString() + "#" + t.Field<object>("REG_TYPE").ToString())
                                                     
                        };
            // The LINQ query is lazy, so rows are projected only when the JSON is serialized.
            // isClientSide is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecords,
                iTotalDisplayRecords = totalRecords,
                aaData = result,
                isClientSide = (totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// <Summary>
        /// get the vehcile detail from the search
        /// </summary>
        /// <returns></returns>
        public ActionResult getVehicleListForInq(JQueryDataTableParamModel param)
        {
            // Blank filters become -1. Convert.ToInt32 and Convert.ToInt16 throw FormatException
            // on non-numeric text, and the fleet fields throw OverflowException outside the short
            // range.
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            short fleetNbr = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16((string)this.Request.Form["FleetNo"]);
            short fleetExpMonth = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16((string)this.Request.Form["FleetExpMonth"]);
            short fleetExpYear = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16((string)this.Request.Form["FleetExpYear"]);
            // VIN and PlateNo keep their untrimmed text when non-blank, while UnitNo and Title
            // below are trimmed before use.
            string vin = this.Request.Form["VIN"].ToString().Trim() == string.Empty ? "" : this.Request.Form["VIN"].ToString();
            string licensePlate = this.Request.Form["PlateNo"].ToString().Trim() == string.Empty ? "" : this.Request.Form["PlateNo"].ToString();
            string unitNo = this.Request.Form["UnitNo"].ToString().Trim() == string.Empty ? "" : this.Request.Form["UnitNo"].ToString().Trim();
            string fuelType = this.Request.Form["FuelType"].ToString().Trim() == string.Empty ? "" : this.Request.Form["FuelType"].ToString();
            string vehStatus = this.Request.Form["VehicleStatus"].ToString().Trim() == string.Empty ? "" : this.Request.Form["VehicleStatus"].ToString();
            string title = this.Request.Form["Title"].ToString().Trim() == string.Empty ? "" : this.Request.Form["Title"].ToString().Trim();
            string mcsip = this.Request.Form["MCSIP"].ToString().Trim() == string.Empty ? "" : this.Request.Form["MCSIP"].ToString();
            string cmvTypeInd = this.Request.Form["CMVFleetType"].ToString().Trim();
            // The fleet expiry year is stored on the shared webContext. When the field is blank,
            // -1 is stored.
            webContext.FleetExpCcYy = fleetExpYear;
            List<SelectListItem> entFuelTypes = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();

            int totalRecords = -1;
            SortDirection sortDirection;
            string dgSortExpression = string.Empty;

            // Lists the database columns in grid column order so getSortExpressionsForDataTable
            // can map the DataTables sort index to a column name.
            string[] arrGridViewSortColumn =  { "VIN_ID"
                                               , "UNIT_NBR"
                                               , "MODEL_CCYY"
                                               , "MODEL_MAKE_IND"
                                               , "PLATE_NBR"
                                               , "FL_NBR"
                                              ,"FL_EXP_MM"
                                                           };

            //  Setting Sort direction and sorting column
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, arrGridViewSortColumn, out dgSortExpression, out sortDirection);

            DataSet ds = null;
            // Rows are ordered by fleet expiry year descending, then expiry month, with Ascending
            // as the direction argument and BlockSize as the size argument. The other numeric
            // arguments are passed -1.
            ds = _searchVehForPermitQuery.commonSearchVehicleforPermit(
                                                                        accountNo, -1,
                                                                        fleetNbr, fleetExpMonth, fleetExpYear,
                                                                        vin, licensePlate, title, unitNo,
                                                                        vehStatus, -1,
                                                                         "FL_EXP_CCYY DESC , FL_EXP_MM ",
                                           (SortDirection)Enum.Parse(typeof(SortDirection), "Ascending"), Constants.UtilSettings.BlockSize, ref totalRecords, -1);

            // The fleet number is padded to three digits, so 7 becomes "007". The expiry shows as
            // the two-digit month, a slash and the year, so month 3 shows as "03/" followed by the
            // year. The last element joins account, fleet, expiry year, SUP_NBR, VEH_ID, VIN and
            // the padded month with '#' and passes the result to getZenleVikForUrl.
            var result = from t in ds.Tables[0].AsEnumerable()
                         select new object[] { ""
                                               ,  t.Field<object>("VIN_ID")
                                               ,  t.Field<object>("UNIT_NBR").ToString()
                                               ,  t.Field<object>("MODEL_CCYY").ToString()
                                               ,  t.Field<object>("MODEL_MAKE_IND").ToString()
                                               ,  t.Field<object>("PLATE_NBR")
                                               ,  t.Field<object>("FL_NBR").ToString().PadLeft(3, '0')
                                               ,  t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0') + "/" + t.Field<object>("FL_EXP_CCYY").ToString()
                                               ,
                                                 _ServiceUtil.getZenleVikForUrl(t.Field<object>("ACCOUNT_NBR").ToString() + "#" + t.Field<object>("FL_NBR").ToString() +
                                         "#" + t.Field<object>("Fl_EXP_CCYY").ToString() + "#" + t.Field<object>("SUP_NBR").ToString() + "#" + t.Field<object>("VEH_ID").ToString() + "#" +
                                         t.Field<object>("VIN_ID")?.ToString() + "#" + t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0')
                                          )
                        };
            // Uses the same DataTables envelope as getCustomerList, so the client grid code can
            // treat both endpoints alike.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecords,
                iTotalDisplayRecords = totalRecords,
                aaData = result,
                isClientSide = (totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
        #region To Get the Vehicle Type from the vehicle status and regStatusCode
        /// <summary>
        /// To Get the Vehicle Type from the vehicle status and regStatusCode
        /// </summary>
        /// <param name="vehicleStatus"></param>
        /// <param name="regStatusCode"></param>
        /// <returns></returns>
        public String getVehilceType(String vehicleStatus, String regStatusCode)
        {
            // Returns a one-character code, or an empty string when no branch matches. The branch
            // order matters: a "D" status yields the deleted code even when regStatusCode is
            // suspended, and "A" yields the active code only when not suspended.
            String vehicleStatusCode = string.Empty;
            Dictionary<string, string> vehicleStatusList = getVehicleStatusList();
            if (vehicleStatus.Equals("D"))
            {
                // getVehicleStatusList always holds this key, so the lookup finds it. The result
                // is the first character of the DELETED constant.
                vehicleStatusCode = vehicleStatusList.Where(v => v.Key == VehicleStatus.DELETED).FirstOrDefault().Key.Substring(0, 1);
            }
            else if (vehicleStatus.Equals("A") && !regStatusCode.Equals(VehicleStatus.SUSPENDED))
            {
                // The same lookup as the deleted branch, but for ACTIVE. The key is always
                // present, so its first character is returned.
                vehicleStatusCode = vehicleStatusList.Where(v => v.Key == VehicleStatus.ACTIVE).FirstOrDefault().Key.Substring(0, 1);
            }
            else if (regStatusCode.Equals(VehicleStatus.SUSPENDED))
            {
                // The suspended code comes straight from the constant, because
                // getVehicleStatusList holds no suspended entry.
                vehicleStatusCode = VehicleStatus.SUSPENDED.Substring(0, 1);
            }
            return vehicleStatusCode;
        }
        #endregion
        #region To Get the Vehicle Status List
        /// <summary>
        /// To Get the Vehicle Status List 
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> getVehicleStatusList()
        {
            // Builds a new dictionary on each call. ACTIVE and DELETED must differ, or the second
            // Add throws ArgumentException. getVehilceType reads only the keys.
            Dictionary<string, string> VehicleStatusList = new Dictionary<string, string>();
            VehicleStatusList.Add(VehicleStatus.ACTIVE, "Active Vehicle");
            VehicleStatusList.Add(VehicleStatus.DELETED, "Delete Vehicle");
            return VehicleStatusList;
        }
        #endregion
        #endregion
        #region Methods For Permit Inqury

        #region Methods For Permit Amend  Search

        /// <Summary>
        /// PermitAmendSearch_Load
        /// It handles the PermitInquiries Events Like Click Txtstatus,ErrorImage,btnSearchNPermit,btnQuit
        /// </Summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        private ActionResult HandlePermitAmendmentSearch(IFormCollection incommingFormCollection)
        {
            // The model is built fresh and filled from the posted form. Wait blocks until binding
            // finishes, so the switch below sees the bound values.
            PermitInquiryVM mdlPermitInquirySearch = new PermitInquiryVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(mdlPermitInquirySearch).Wait();
            if (IsPostBack)
            {
                // form_button_Name holds the id of the button the user pressed, and it selects the
                // handler.
                switch (mdlPermitInquirySearch.form_button_Name)
                {
                    case (Buttons.FormSearchButtonId):
                        actionResult = PermitAmendmentSearch_Proceed(mdlPermitInquirySearch);
                        break;
                    // Cancel discards every search field and keeps only IrpFunction, so the page
                    // reloads empty but in the same function.
                    case (Buttons.FormCancelButtonId):
                        PermitInquiryVM model = new PermitInquiryVM();
                        model.IrpFunction = mdlPermitInquirySearch.IrpFunction;
                        actionResult = PermitAmendmentSearchPage_Load(model);
                        break;
                    case (Buttons.GridSelectButtonId):
                        actionResult = PermitAmendmentSearch_GridSelect(mdlPermitInquirySearch);
                        break;
                    case (Buttons.FormQuitButtonId):
                        actionResult = Quit();
                        break;
                    // The error-image button leaves actionResult null, and so does any button id
                    // not listed here.
                    case (Buttons.ImageErrorButtonId):
                        break;
                }
            }
            else
            {
                actionResult = PermitAmendmentSearchPage_Load(mdlPermitInquirySearch);
            }
            // Runs for every path with the model name taken from the chosen result and with
            // webContext.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;

        }



        /// <Summary>
        /// PermitAmendSearch_GridSlect
        /// </Summary>
        private ActionResult PermitAmendmentSearch_GridSelect(PermitInquiryVM model)
        {
            ActionResult view = null;
            AppErrors appErrors = new AppErrors();
            // Drop-downs are bound before any check, so every view returned below has its lists
            // filled.
            bindAllDropDownInquiry(model);
            string select_PermitNo = string.Empty;
            if (ModelState.IsValid)
            {
                // grid_argument is passed through getCelticDecrypted to get the permit number.
                // That number is used for the lookup and later stored in webContext.PermitNo.
                string sPermitResult = _ServiceUtil.getCelticDecrypted(model.grid_argument);
                // Permit Validation Flags
                PermitDto permitDtls = _PermitQueryService.getActivePermitDto(sPermitResult);
                // Validation runs against the permit's account number. The remaining checks run
                // only when it adds no errors.
                appErrors = ValidatePermitAdminSearch(Convert.ToString(permitDtls.Can), appErrors);
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    var arrCdPmtTypeDtos = GetPermitTypes(false, false);
                    var permitType = permitDtls.PermitType.ToString();
                    // currentPermitType is null when the permit's type is not in the list. In that
                    // case the update and delete checks below add nothing.
                    CdPmtTypeDto currentPermitType = arrCdPmtTypeDtos.FirstOrDefault(p => p.PermitType == permitType);
                    if (!StringUtil.equalsIgnoreCase(model.grid_target, "IRPRENEWALPERMIT"))
                    {
                        // DateTime.MinValue is treated as "no expiry date", so the expired-permit
                        // check is skipped. Any target other than renewal with an expiry before
                        // now gets PERMITALT007.
                        if (permitDtls.PermitExpDate != DateTime.MinValue)
                        {
                            if (permitDtls.PermitExpDate < DateTime.Now)
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.PERMITALT007, new[] { permitDtls.PermitNbr }));
                        }
                    }
                    else
                    {
                        // For renewal, ValidateForRenewal returns the permit number only when the
                        // expiry lies beyond the renewal window. That adds PERMIT14, filled with
                        // the month range and the number.
                        select_PermitNo = ValidateForRenewal(permitDtls.PermitNbr, permitDtls.PermitExpDate, string.Empty);
                        if (!string.IsNullOrEmpty(select_PermitNo))
                        {
                            appErrors.addAppError(
                                       new AppError(
                                          string.Format(Constants.UtilSettings.ErrorMessages("PERMIT14"),
                                                       Constants.UtilSettings.PermitRenewalMonthRange.ToString(),
                                                       string.Format("{0}", select_PermitNo))));
                        }
                    }

                    //Checking For IRP Permits Update,Delete
                    string message = string.Empty;
                    bool denyAction = false;
                    // Update requires the type's AmendmentF to be "Y", and delete requires DeleteF
                    // to be "Y", compared without case. Other targets are not checked here.
                    switch (model.grid_target)
                    {
                        case "IRPUPDATEPERMIT":
                            if (currentPermitType != null && !(StringUtil.equalsIgnoreCase(currentPermitType.AmendmentF, "Y")))
                            {
                                denyAction = true;
                                message = ErrorMessages.PERMITALT005;
                            }
                            break;
                        case "IRPDELETEPERMIT":
                            if (currentPermitType != null && !(StringUtil.equalsIgnoreCase(currentPermitType.DeleteF, "Y")))
                            {
                                denyAction = true;
                                message = ErrorMessages.PERMITALT006;
                            }
                            break;

                    }
                    if (denyAction)
                    {
                        // currentPermitType is non-null here, because denyAction is set only
                        // inside branches that test it.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(message, new[] { currentPermitType.PermitNameE }));
                    }

                    else
                    {
                        // This branch runs even when expiry or renewal errors were added above.
                        // webContext is therefore updated before the error check at the end swaps
                        // the redirect for the search view.
                        webContext.AccountNumber = Convert.ToInt32(permitDtls.Can);
                        webContext.AccountNumber = Convert.ToInt32(permitDtls.Can);
                        // A new permit sequence number is fetched only when webContext.IrpFunction
                        // is not delete and no errors exist. Note that it tests webContext, not
                        // model.grid_target.
                        if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPDELETEPERMIT") && Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            webContext.PermitSeqNbr = StringUtil.ConvertToInt(_PermitQueryService.getNewPermitNumber(string.Empty));
                        }
                        webContext.PermitNo = sPermitResult;
                        webContext.PermitType = permitType;
                        view = RedirectToAction("ProcessRequest", ControllerName, new { DisplayPage = nameof(DisplayPage.PERMITAMENDSEARCHSINGLE) });
                    }
                }
                // Any collected error overrides the redirect. The errors are copied into
                // ModelState and the search page is redisplayed with its grid visible.
                if(Constants.AppUtil.extractErrors(appErrors)!=null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    model.IsDisplayGrid = true;
                    view = View(nameof(DisplayPage.PERMITAMENDSEARCH), model);
                }
            }
            else
                view = View(nameof(DisplayPage.PERMITAMENDSEARCH), model);
            return view;
        }

        /// <summary>
        /// Appends permitNo to selPermitNo when today plus PermitRenewalMonthRange months, as a
        /// date only, falls before the expiry date. For example, with a range of 2 and an expiry
        /// five months away, the permit number is returned. When selPermitNo already holds numbers,
        /// the new one is added after ", ". A range of zero or less returns selPermitNo unchanged.
        /// </summary>
        private string ValidateForRenewal(string permitNo, DateTime permitExpDate, string selPermitNo)
        {
            if (Constants.UtilSettings.PermitRenewalMonthRange > 0)
            {
                DateTime dt = DateTime.Now;
                dt = dt.AddMonths(Constants.UtilSettings.PermitRenewalMonthRange);
                dt = dt.Date;
                if (dt.CompareTo(permitExpDate.Date) < 0)
                {
                    selPermitNo = string.IsNullOrEmpty(selPermitNo) ? permitNo : string.Format("{0}, {1}",
                                                                                                selPermitNo,
                                                                                                permitNo);
                }
            }
            return selPermitNo;
        }

        /// <Summary>
        /// PermitAmendmentSearchPage_Load will load the Preoload content into the fields
        /// </Summary>
        /// <param name="mdlPermitInquirySearch"></param>
        private ActionResult PermitAmendmentSearchPage_Load(PermitInquiryVM mdlPermitInquirySearch)
        {
            // The view holds a reference to the same model object, so the changes below still
            // appear in the rendered page.
            ActionResult view = View(nameof(DisplayPage.PERMITAMENDSEARCH), mdlPermitInquirySearch);
            // Clearing ModelState makes the rendered inputs show the model values set here, not
            // the posted ones.
            ModelState.Clear();
            List<string> disableList = new List<string>();
            // For a vendor location, the PermitType field is added to the list of disabled fields.
            mdlPermitInquirySearch.VendorF = CheckForVendorLocation(webContext);
            if (mdlPermitInquirySearch.VendorF) disableList.Add(nameof(mdlPermitInquirySearch.PermitType));
            bindAllDropDownInquiry(mdlPermitInquirySearch);
            string function = Constants.AppUtil.getQueryStringValue("Function");
            if (StringUtil.isNotBlank(function))
            {
                // The Function query value is URL-decoded and then passed to
                // getCelticDecryptionForUrl. Only a non-blank result overrides IrpFunction.
                string function_ = _ServiceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(function));
                if ((object)(function_) != null && !StringUtil.isEmptyTrim(function_))
                {
                    mdlPermitInquirySearch.IrpFunction = function_;
                }
            }
            string permitNbrHdr = Constants.AppUtil.getQueryStringValue("applicationNbr");
            if (StringUtil.isNotBlank(permitNbrHdr))
            {
                // A non-blank applicationNbr query value is decoded the same way and put into
                // ApplicationNo. It also turns the results grid on.
                string permitNbr_ = _ServiceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(permitNbrHdr));
                mdlPermitInquirySearch.ApplicationNo = permitNbr_;
                mdlPermitInquirySearch.IsDisplayGrid = true;  // Search Result
            }
            mdlPermitInquirySearch.setDisableProp(disableList);
            if (!IsPostBack)
            {
                view = View(nameof(DisplayPage.PERMITAMENDSEARCH), mdlPermitInquirySearch);
            }
            return view;
        }

        /// <Summary>
        /// To Get the Details of the Permit
        /// </Summary>
        /// <returns></returns>
        public ActionResult getPermitListForAmendment(JQueryDataTableParamModel param)
        {
            PermitInquiryVM mdlPermitInquirySearch = new PermitInquiryVM();
            AppErrors appErrors = new AppErrors();
            // Blank text filters become empty strings and blank numeric filters become -1.
            // Non-numeric AccountNo or PermitYear throws FormatException.
            string sPermitNo = this.Request.Form["PermitNo"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString((string)this.Request.Form["PermitNo"]);
            int iAccNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            string sLegalName = this.Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString((string)this.Request.Form["LegalName"]);
            int iPermitYear = this.Request.Form["PermitYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)this.Request.Form["PermitYear"]);
            string sPermitType = this.Request.Form["PermitType"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString((string)this.Request.Form["PermitType"]);
            string sPrevPermitNo = this.Request.Form["PreviousPermitNo"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString((string)this.Request.Form["PreviousPermitNo"]);
            int iTotalRecords = -1;
            SortDirection sortDirection;
            string dgSortExpression = string.Empty;
            string[] arrGridViewSortColumn =  { "CAN"
                                               , "BUS_NAME"   
                                               , "PERMIT_TYPE"
                                               , "PERMIT_NBR"   
                                               , "PREVIOUS_PERMIT_NBR"
                                               , "PERMIT_CCYY"
                                               , "PERMIT_STATUS"
                                               , "SUP_TYPE_IND"
                                               , "PERMIT_EFF_DT"
                                                , "PERMIT_EXP_DT"
                                                           };
            // Maps the DataTables sort request onto the column list above. An empty result falls
            // back to sorting by CAN.
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, arrGridViewSortColumn, out dgSortExpression, out sortDirection);
            if (StringUtil.isBlank(dgSortExpression))
            {
                dgSortExpression = "CAN";
            }
            int iPageIndex = Convert.ToInt32(param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1);
            // The status filter is a single element: "REN" when webContext.IrpFunction is renewal,
            // otherwise "ENQ".
            string[] entStatus = { StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPRENEWALPERMIT") ? "REN" : "ENQ" };
            int irecords = -1;
            int BLOCK_SIZE = int.Parse(Constants.UtilSettings.BLOCK_SIZE);
            DataSet ds;
            bool vendorF = false;
            vendorF = CheckForVendorLocation(webContext);
            // irecords is filled through the ref argument. vendorF and webContext.IsInternal are
            // passed to the service along with the filters and paging values.
            ds = _PermitQueryService.getDataForAmendment(iAccNo, sPermitType, sPermitNo, iPermitYear, sLegalName, iPageIndex, dgSortExpression, sortDirection
                  , BLOCK_SIZE, ref irecords, entStatus, sPrevPermitNo, vendorF, webContext.IsInternal);
            //Removed Duplicates From the Result
            DataSet removeDups = new DataSet();
            // Builds a one-column table of the distinct PERMIT_NBR values in the page.
            removeDups.Tables.Add(ds.Tables[0].DefaultView.ToTable(true, "PERMIT_NBR"));
            // For each distinct number, all rows are scanned. The first matching row is kept, and
            // later matches get column 0 set to -1. This compares and overwrites column 0 but
            // reads PERMIT_NBR by name below, so it relies on PERMIT_NBR being the first column.
            // For rows A, A, B the result is A, -1, B. The duplicate row stays in the grid with a
            // blank permit number, and its key column encodes "-1".
            for (int i = 0; i < removeDups.Tables[0].Rows.Count; i++)
            {
                int count = 0;
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    if (ds.Tables[0].Rows[j][0].ToString() == removeDups.Tables[0].Rows[i][0].ToString())
                    {
                        if (count == 0) count++;
                        else
                            ds.Tables[0].Rows[j][0] = -1;
                    }
                }
            }
            // Commits the -1 edits so the table's rows are left unmodified before projection.
            ds.AcceptChanges();


            // Permit status descriptions come from the PMTSTATUS code table. A status code missing
            // from that table makes the indexer below throw KeyNotFoundException.
            Dictionary<string, string> permitStatus = _CodeTableQueryService.getAllCodeTable("PMTSTATUS", webContext.UserLanguagePref);
            // Each row becomes an array of strings: the encoded permit number as the row key, then
            // display columns. A permit number or year of "-1" shows blank. Status and
            // SUP_TYPE_IND show as "code - description", and dates use FullDateFormat. An empty
            // expiry date shows blank.
            var result = from t in ds.Tables[0].AsEnumerable()
                         select new string[] { 
                       _ServiceUtil.getCelticEncrypted(t.Field<object>("PERMIT_NBR").ToString() )
                       , (t.Field<object>("CAN")??string.Empty).ToString()
                       , (t.Field<object>("BUS_NAME")??string.Empty).ToString()
                       , (t.Field<object>("PERMIT_TYPE")??string.Empty).ToString()
                       
                       , (t.Field<object>("PERMIT_NBR").ToString()=="-1"? "" : t.Field<object>("PERMIT_NBR")).ToString()
                       , (t.Field<object>("PREVIOUS_PERMIT_NBR")??string.Empty).ToString()
                       , (t.Field<object>("PERMIT_CCYY").ToString()=="-1"? "" : t.Field<object>("PERMIT_CCYY")).ToString()
                       , t.Field<object>("PERMIT_STATUS").ToString().Trim()==string.Empty?string.Empty:t.Field<object>("PERMIT_STATUS").ToString() + " - " + permitStatus[t.Field<object>("PERMIT_STATUS").ToString()]
                       , (StringUtil.isNotBlank(Convert.ToString((t.Field<object>("SUP_TYPE_IND"))).Trim()) ?
                                  string.Format("{0} - {1}", Convert.ToString((t.Field<object>("SUP_TYPE_IND"))).Trim(), GetFullNameTransType(Convert.ToString((t.Field<object>("SUP_TYPE_IND"))).Trim())) : string.Empty) 
                       , Convert.ToDateTime((t.Field<object>("PERMIT_EFF_DT"))).ToString(Constants.FullDateFormat)
                       , (StringUtil.isNotBlank(Convert.ToString((t.Field<object>("PERMIT_EXP_DT"))).Trim()) ?
                                  Convert.ToDateTime((t.Field<object>("PERMIT_EXP_DT"))).ToString(Constants.FullDateFormat) : string.Empty)
                
                                
                      };
            // The reported total stays -1 unless the service returns a positive count.
            if (irecords > 0)
            {
                iTotalRecords = irecords;
            }
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                isClientSide = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <Summary>
        /// PermitSearch_Proceed Validates Search Staus And Fills The grdPermitInquiry
        /// </Summary>
        ///<param name="model"></param>
        [NonAction]
        private ActionResult PermitAmendmentSearch_Proceed(PermitInquiryVM model)
        {
            // ModelState is cleared first so that only errors from this validation reach the view.
            ModelState.Clear();
            bindAllDropDownInquiry(model);
            // The event log is written before validation, so it is recorded even for searches that
            // fail.
            SetMcsEventLog(model);
            AppErrors appErrors = new AppErrors();
            int accountNo = -1;
            // A non-null account number is stored on webContext before validation, so it remains
            // there even when the search is rejected.
            if ((object)(model.AccountNo) != null)
            {
                accountNo = StringUtil.ConvertToInt(model.AccountNo);
                webContext.AccountNumber = accountNo;
            }
            int permitYear = -1;
            if ((object)(model.PermitYear) != null)
                permitYear = StringUtil.ConvertToInt(model.PermitYear);

            int appNBr = -1;
            if ((object)(model.AccountNo) != null)
                appNBr = StringUtil.ConvertToInt(model.AccountNo);

            string strPermitNo = (model.PermitNo) ?? string.Empty;
            string strLegalName = (model.LegalName) ?? string.Empty;
            string strPermitType = (model.PermitType) ?? string.Empty;
            string strPrevPermitNo = (model.PreviousPermitNo) ?? string.Empty;
            int iMaxRecords = Constants.UtilSettings.BlockSize;
            string branch = (model.AccountNo == null) ? "0" : model.AccountNo;

            // When every criterion is empty or -1, ENTCLT105 is raised and the detailed validation
            // is skipped.
            if ((appNBr == -1) &&
                (permitYear == -1) &&
                (strPermitNo == "") &&
                (StringUtil.isEmptyTrim(strLegalName)) &&
                (StringUtil.isEmptyTrim(strPermitType)) &&
                (strPrevPermitNo == ""))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            else
            {
                appErrors = this.ValidateAmendPermitSearch(model);
            }
            // Errors hide the grid; otherwise the grid is shown. Either way the same search page
            // is returned with the bound model.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                model.IsDisplayGrid = false;
            }
            else
            {
                model.IsDisplayGrid = true;
            }
            return View(DisplayPage.PERMITAMENDSEARCH.ToString(), model);
        }

        /// <summary>
        /// This method is used to Verify the status of the permit if any restriction is there mark the invalid grid record,if all records are valid proceeds 
        /// </summary>
        /// <param name="model"></param>
        /// <returns>AppErrors</returns>
        private AppErrors ValidateAmendPermitSearch(PermitInquiryVM model)
        {
            // Clears and reuses the controller's appErrors member, so earlier errors are dropped.
            // The member is then replaced by the result of ValidatePermitAdminSearch for the
            // entered account number.
            appErrors.clear();
            appErrors = this.ValidatePermitAdminSearch(model.AccountNo, appErrors);
            return appErrors;
        }
        #endregion


        #endregion
    }
}
