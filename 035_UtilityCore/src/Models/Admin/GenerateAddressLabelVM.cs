/*
 * Holds the search inputs and result rows for generating address labels: report and delivery type
 * choices, fleet expiration, account, fleet, TIN and names. All inputs are strings, so blank or
 * partial fields bind without number conversion errors. The class nests a list of itself to carry
 * grid rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Admin
{
    public class GenerateAddressLabelVM : BaseViewModel
    {
        public List<SelectListItem> ReportTypes { get; set; }

        public string SelectedReportType { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationYear")]
        public string FltExpYear { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationMonth")]
        public string FltExpMm { get; set; }

        /// <summary>
        /// AccountNo and FleetNbr have a length and a filter but no range or label attribute,
        /// unlike the expiration fields.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string AccountNo { get; set; }

        /// <summary>
        /// Shares FltExpYear's length, filter, range and label, so both fields render with the same
        /// label.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationYear")]
        public string FltExpYearFleetPnl { get; set; }

        [cTextBoxMaxlength(3)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetNbr { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TinNbr { get; set; }

        [cTextBoxMaxlength(72)]
        public string LegalName { get; set; }

        [cTextBoxMaxlength(72)]
        public string DBAName { get; set; }

        public List<SelectListItem> ElectronicDelieveryTypes { get; set; }

        public string SelectedElectronicDelieveryType { get; set; }

        public bool IsDisplayGrid { get; set; }

        public bool isSelected { get; set; }

        public string currentPageNbr { get; set; }

        /// <summary>
        /// Each row is itself a GenerateAddressLabelVM, so a row carries every field, including
        /// isSelected and its own generateAddressLabelVM list. Nothing here limits how deep that
        /// list can nest.
        /// </summary>
        public List<GenerateAddressLabelVM> generateAddressLabelVM { get; set; }
    }
}
