/*
 * Fills the admin report-search view model for whichever report function is active in
 * webContext.IrpFunction. FillDropDownlist loads code tables, service locations and counties into
 * select lists. Supplement_init adds fleet types only for one base jurisdiction. showHideDetails
 * switches on the display flag for the matching report panel, and RequiredProperty records the
 * element ids of the fields that report requires. The methods do not call each other; each writes
 * its own properties of the AdminReportSearchVM passed in.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Newtonsoft.Json.Linq;
using Utility.Standard.Util;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Models.Admin;
using Utility.Core.Models;
using System.Web;
using System.Dynamic;
using Newtonsoft.Json.Serialization;
using Microsoft.Extensions.Options;
using System.Collections.Generic;

namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {

        /// <summary>
        /// Builds the four drop-down lists from query services. The electric device types and the
        /// user's language preference come from the "DELTYPE" code table, and the service locations
        /// come from the "F" location list. The report-by options come from the fixed
        /// AppConstants.ReportByOptionsDict, so no language preference is passed for them.
        /// </summary>
        public void FillDropDownlist(AdminReportSearchVM mdlAdminReportSearch)
        {
            Dictionary<string, string> elecDevTypDict = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            // Dictionary.Remove returns false rather than throwing when the key is absent, so this
            // is harmless if the code table has no "C" entry. When it does, that code is never
            // offered in ElecDevTypeList.
            elecDevTypDict.Remove("C");
            List<CdLocationDto> cdLocList = _iCdLocationQueryService.getCdLocationDtoList("F");

            var cdCountyDtoList = _iCdCountyQueryService.getAllCountyDetails();
            // Each helper result goes through ToSelectListItems so the view model holds select
            // items. The boolean and string arguments are handed straight to the helper, and each
            // list passes its own values.
            mdlAdminReportSearch.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(elecDevTypDict, false, "PDF").ToSelectListItems();
            mdlAdminReportSearch.ReportBylist = Constants.AppUtil.getSelectListItemsWithCode(AppConstants.ReportByOptionsDict).ToSelectListItems();
            mdlAdminReportSearch.CountyList = Constants.AppUtil.getCountySelectListItemsWithCode(cdCountyDtoList, true).ToSelectListItems();
            mdlAdminReportSearch.ServiceLocationList = Constants.AppUtil.getLocationSelectListItemsWithCode(cdLocList,false).ToSelectListItems();
        }


        /// <summary>
        /// Populates Fleettypes from the "FLTAPTYP" code table in the user's language. For any
        /// other base jurisdiction the property is left untouched, so the view must cope with it
        /// being unset.
        /// </summary>
        private void Supplement_init(AdminReportSearchVM adminReportSearchVM)
        {
            
            // A plain == string comparison, so it is ordinal and case-sensitive: "ID" matches but
            // "id" does not.
            if(Constants.UtilSettings.BaseJuris == "ID")
            {
                Dictionary<string, string> fleettypeDict = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                adminReportSearchVM.Fleettypes = Constants.AppUtil.getSelectListItemsWithCode(fleettypeDict, true).ToSelectListItems();

            }
           
        }

        /// <summary>
        /// Maps the current IrpFunction to a single flag on ShowHideFieldsDetails, which the view
        /// uses to decide which search panel to show. The switch matches exact, case-sensitive
        /// strings. An unknown function matches no case and leaves every flag as it was. Flags are
        /// only ever set to true, never cleared, so flags already set on the model survive the
        /// call.
        /// </summary>
        void showHideDetails(AdminReportSearchVM mdlAdminReportSearch )
        {
            var IprFunction = webContext.IrpFunction;
            
            // Creating the details object first ensures the flag assignments below cannot throw a
            // NullReferenceException on a model whose ShowHideFieldsDetails was never set.
            if (mdlAdminReportSearch.ShowHideFieldsDetails == null)
            {
                mdlAdminReportSearch.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();
            }
            switch (IprFunction)
            {
                
                case "Annual Report of Plan Activity":            
                    mdlAdminReportSearch.ShowHideFieldsDetails.IRPAnnualReport = true;
                    
                    break;
                case "VEHICLE_GVW_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.VehicleGVWFees = true;
                    break;
                case "PRISM SUSPENSION/DENIAL":
                    
                    mdlAdminReportSearch.ShowHideFieldsDetails.prismSuspDenial = true;
                    
                    break;    

                case "EQUIPMENT_BY_USDOT":    
                    mdlAdminReportSearch.ShowHideFieldsDetails.EquipmentByUsdot = true;
                    
                    break;

                case "ACCOUNT_LIST":
                    mdlAdminReportSearch.ShowHideFieldsDetails.AccountListReport = true;
                break;

                case "TA REPORT":
                mdlAdminReportSearch.ShowHideFieldsDetails.TAReport = true;

                break;

                case "NON BILLED TA":
                    mdlAdminReportSearch.ShowHideFieldsDetails.IncompleteTempAutho = true;

                    break;
                case "JURIDICTIONAL_DIST/FEE_LISTING":
                    mdlAdminReportSearch.ShowHideFieldsDetails.JurisdictionalMileageFeeListing = true;

                    break;
                case "AUDIT_APPORTIONED_VEH_LISTING":
                    mdlAdminReportSearch.ShowHideFieldsDetails.AuditApportionedVehicleListing = true;

                    break;
                case "NON-RENEWED_ACC_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.NonRenewedAccount = true;

                    break;
                case "YEAR END VEHICLE":
                    mdlAdminReportSearch.ShowHideFieldsDetails.YearEndVehicleReport = true;

                    break;
                case "JUR_FEE_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.JurFeesSummary = true;

                    break;
                case "LARGE_ACCOUNTS":
                    mdlAdminReportSearch.ShowHideFieldsDetails.LargeAccounts = true;

                    break;
                case "GVW_GREATER_THAN54999":
                    mdlAdminReportSearch.ShowHideFieldsDetails.GVW_GREATER_THAN54999 = true;

                    break;
                case "SUPPLEMENTS_NOT_PAID":
                    mdlAdminReportSearch.ShowHideFieldsDetails.SupplementsNotPaid = true;

                    break;
                case "SUPPLEMENT_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.SupplementReport = true;

                    break;
                case "DAILY_USER_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.DailyUserReport = true;

                    break;
                // This case sets the same SupplementsNotPaid flag as "SUPPLEMENTS_NOT_PAID", so
                // both functions show the same panel.
                case "ORIGINALS_NOT_PAID":
                    mdlAdminReportSearch.ShowHideFieldsDetails.SupplementsNotPaid = true;

                    break;
                case "SUPPLEMENTS_PAID_NOT_COMPLETED":
                    mdlAdminReportSearch.ShowHideFieldsDetails.SupplementsPaidNotCompleted = true;

                    break;
                case "SUPPLEMENT_TRACKING":
                    mdlAdminReportSearch.ShowHideFieldsDetails.SupplementTracking = true;

                    break;
                case "SUPPLEMENT_KEYED":
                    mdlAdminReportSearch.ShowHideFieldsDetails.SupplementKeyed = true;

                    break;
                case "CMV_VEHICLE_REG_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.AAVTVehicleReg = true;

                    break;
                case "CARRIER_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.CARRIERReport = true;

                    break;
                case "INACTIVE_ACCOUNT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.InactiveAccountReport = true;

                    break;
                case "IRP_IFTA_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.IRP_VS_IFTA = true;

                    break;

                case "AGING_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.AgingReport = true;

                    break;

                
                case "ADMINISTRATION FEE REVENUE":
                    mdlAdminReportSearch.ShowHideFieldsDetails.AdministrativeFeeRevenue = true;

                    break;

                case "OFFICE STATISTICS":
                    mdlAdminReportSearch.ShowHideFieldsDetails.OfficeStatistics = true;

                    break;
                case "CERTIFIED CHEQUE REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.ChequeNotification = true;
                    break;
                case "ACCOUNT_PAID_REPORT":
                    mdlAdminReportSearch.ShowHideFieldsDetails.AccountPaidReport = true;
                    break;
            }
        }

        /// <summary>
        /// Collects the client element ids of the fields the current report requires and hands them
        /// to model.setRequiredProps. Matching here uses StringUtil.equalsIgnoreCase, unlike the
        /// exact switch in showHideDetails. For example, "office statistics" in any case yields
        /// three ids: FromDt, ToDt and ServiceLocation. A function not listed here yields an empty
        /// list.
        /// </summary>
        void RequiredProperty(AdminReportSearchVM model)
        {
            List<string> inCaseOfCDivValidtn = new List<string>();

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ACCOUNT_LIST"))
            {
                // The generic type argument must match the property's type: int? for Year, Month
                // and ReportYear, and string for the date and location fields. Otherwise the
                // lambda would not compile against the expression signature.
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, int?>(this._htmlHelperAdminReportSearchVM, a => a.Year).ToString());
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, int?>(this._htmlHelperAdminReportSearchVM, a => a.Month).ToString());
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Annual Report of Plan Activity"))
            {
                // "Annual Report of Plan Activity" and "CMV_VEHICLE_REG_REPORT" each require only
                // ReportYear, so both branches add the same single id.
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, int?>(this._htmlHelperAdminReportSearchVM, a => a.ReportYear).ToString());
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMV_VEHICLE_REG_REPORT"))
            {
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, int?>(this._htmlHelperAdminReportSearchVM, a => a.ReportYear).ToString());
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "ADMINISTRATION FEE REVENUE"))
            {
                // The administration fee revenue report needs both ends of its date range, FromDt
                // and ToDt. Office statistics adds ServiceLocation on top of these two.
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>(this._htmlHelperAdminReportSearchVM, a => a.FromDt).ToString());
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>(this._htmlHelperAdminReportSearchVM, a => a.ToDt).ToString());
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OFFICE STATISTICS"))
            {
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>(this._htmlHelperAdminReportSearchVM, a => a.FromDt).ToString());
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>(this._htmlHelperAdminReportSearchVM, a => a.ToDt).ToString());
                inCaseOfCDivValidtn.Add(WelvidexGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>(this._htmlHelperAdminReportSearchVM, a => a.ServiceLocation).ToString());
            }
            // Always called, even with an empty list, so the model always receives a
            // required-field set that matches the current function.
            model.setRequiredProps(inCaseOfCDivValidtn);
        }

    }
}
