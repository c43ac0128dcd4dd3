/*
 * Builds the option lists and field-visibility flags for the admin report search page, and handles
 * the postback sent when its report type dropdown changes. On that postback the model state is
 * cleared, one field group is switched on from the report type, every dropdown is rebuilt, and the
 * required fields are worked out from the flags. The order matters because setRequiredProps reads
 * the ShowHideFieldsDetails flags that showHideDetails sets. The service location list is narrowed
 * or given an ALL entry depending on ReportType.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models.Admin;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    {

        #region Util Methods


        /// <summary>
        /// Fills the device type, report type, service location and app type lists on the model. It
        /// expects SupplementTypeList to exist already, because the last step inserts into it.
        /// </summary>
        private void defaultLoad(AdminReportSearchVM model)
        {
            var elecDevTypeList = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

            //Remove items if needd/Printers not available
            elecDevTypeList = elecDevTypeList
            .Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "X", "P", "E"))
            .ToDictionary(a => a.Key, a => a.Value);

            //Based on Printer availibiltiy
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                // Dictionary.Remove returns false without error when P was already filtered out.
                elecDevTypeList.Remove("P");
            }



            model.ElecDevTypeList = AppUtil.getSelectListItemsWithCode(elecDevTypeList, false, "D").ToSelectListItems();

            var reportTypeList = _CodeTableQueryService.getAllCodeTable("USERACTV", webContext.UserLanguagePref);
            model.ReportTypelist = AppUtil.getSelectListItemsWithCode(reportTypeList, false, "ADO").ToSelectListItems();            

            var cdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList("F");
            model.ServiceLocationList = new List<SelectListItem>();
            foreach (CdLocationDto cdLocationDto in cdLocationDtoList)
            {
                // Each option shows the id and name joined by a dash, so id 01 with name Main
                // reads "01-Main", while the posted value is the bare id.
                model.ServiceLocationList.Add(new SelectListItem() { Text = cdLocationDto.LocId + "-" + cdLocationDto.LocName, Value = cdLocationDto.LocId });
            }

            LoadAppTypeDropdown(model);

            if (model.ReportType != null)
            {
                if (model.ReportType.Equals("SEU"))
                {
                    // SEU keeps only the web user's own location and adds no ALL option.
                    model.ServiceLocationList = model.ServiceLocationList.Where(a => a.Value == UtilSettings.WebUserLocation).ToList();
                }
                else if (model.ReportType.Equals("SIU"))
                {
                    // SIU drops the web user's own location and appends ALL, which becomes the
                    // selection when none was posted.
                    model.ServiceLocationList = model.ServiceLocationList.Where(a => a.Value != UtilSettings.WebUserLocation).ToList();
                    model.ServiceLocationList.Insert(model.ServiceLocationList.Count, new SelectListItem() { Text = AppResources.lblAll, Value = "ALL" });
                    if (StringUtil.isEmpty(model.ServiceLocation))
                    {
                        model.ServiceLocation = "ALL";
                    }
                }
                else
                {
                    // Every other report type keeps all locations and appends ALL the same way.
                    model.ServiceLocationList.Insert(model.ServiceLocationList.Count, new SelectListItem() { Text = AppResources.lblAll, Value = "ALL" });
                    if (StringUtil.isEmpty(model.ServiceLocation))
                    {
                        model.ServiceLocation = "ALL";
                    }
                }

            }
            else
            {
                // With no report type, ALL is only added when there is more than one location, so
                // a single location stays the only choice.
                if (model.ServiceLocationList.Count > 1)
                {
                    model.ServiceLocationList.Insert(model.ServiceLocationList.Count, new SelectListItem() { Text = AppResources.lblAll, Value = "ALL" });
                    if (StringUtil.isEmpty(model.ServiceLocation))
                    {
                        model.ServiceLocation = "ALL";
                    }
                }
            }

            // Inserting at Count appends, so ALL is always the last supplement option.
            model.SupplementTypeList.Insert(model.SupplementTypeList.Count, new SelectListItem() { Text = AppResources.lblAll, Value = "ALL" });
        }

        /// <summary>
        /// Turns on exactly one flag per report type and clears none. A null or unrecognised type
        /// falls through to the default case and shows the ADO fields.
        /// </summary>
        private void showHideDetails(AdminReportSearchVM model)
        {

            var reportType = model.ReportType;

            if (model.ShowHideFieldsDetails == null)
                model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();

            switch (reportType)
            {
                case "ADO":
                    model.ShowHideFieldsDetails.ADO = true;
                    break;
                case "DTL":
                    model.ShowHideFieldsDetails.ADO = true;
                    break;
                case "PCD":
                    model.ShowHideFieldsDetails.ADO = true;
                    break;
                case "SIN":
                    model.ShowHideFieldsDetails.SEU = true;
                    break;
                case "DBC":
                    model.ShowHideFieldsDetails.DBC = true;
                    break;
                case "DLS":
                    model.ShowHideFieldsDetails.DLS = true;
                    break;
                case "SEU":
                    model.ShowHideFieldsDetails.SEU = true;
                    break;
                case "SIU":
                    model.ShowHideFieldsDetails.SEU = true;
                    break;
                case "CVI":
                    model.ShowHideFieldsDetails.SEU = true;
                    break;
                default:
                    model.ShowHideFieldsDetails.ADO = true;
                    break;
            }
        }

        /// <summary>
        /// Resets RequiredProps and rebuilds it. DLS needs only Date, and any other group needs
        /// FromDate and ToDate, plus AccountNO when DBC is on. It reads ShowHideFieldsDetails
        /// without a null check, so showHideDetails must run first.
        /// </summary>
        void setRequiredProps(AdminReportSearchVM model)
        {
            var reqProps = new List<string>();
            model.RequiredProps = null;

            if (!model.ShowHideFieldsDetails.DLS)
            {
                reqProps.Add("FromDate");
                reqProps.Add("ToDate");

                if (model.ShowHideFieldsDetails.DBC)
                {
                    reqProps.Add("AccountNO");
                }
            }
            else if (model.ShowHideFieldsDetails.DLS)
            {
                reqProps.Add("Date");
            }

            model.setRequiredProps(reqProps);

        }

        #endregion


        #region DROPDOWN

        /// <summary>
        /// Excluded from routing and dispatched on the posted dropdown name. Any name other than
        /// ReportType returns null, which the caller has to handle.
        /// </summary>
        [NonAction]
        private ActionResult HandleDorpDownListForReport(AdminReportSearchVM model)
        {
            ActionResult output = null;

            switch (model.Form_Dropdown_Name)
            {
                case "ReportType":
                    output = OnChange_ReportType(model);
                    break;
                default:
                    break;
            }

            return output;
        }

        /// <summary>
        /// Clearing ModelState matters because otherwise the form helpers would render the posted
        /// values stored there instead of the rebuilt model values.
        /// </summary>
        [NonAction]
        private ActionResult OnChange_ReportType(AdminReportSearchVM model)
        {
            //Required to refresh the page core values.
            ModelState.Clear();

            showHideDetails(model);
            defaultLoad(model);
            setRequiredProps(model);

            // Re-renders the same admin report page, using the enum member's name as the view
            // name.
            return View(ControllerConstants.DisplayPage.AdminReport.ToString(), model);
        }

        #endregion

    }
}
