/*
 * Holds search criteria for tax return entries, plus the option lists and flags the search page
 * needs. Each input field takes its label from a resource key through Display. The custom
 * attributes add digit-only filters, length caps and range checks. Quarter, year, fuel type and
 * status are each split into a selected string value and a SelectListItem list of choices. Nothing
 * in this class fills those lists, so the code that builds the model must supply them.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.FTAXTaxReturn
{
    public class TaxEntrySearchVM : BaseViewModel
    {

        /// <summary>
        /// Nullable, so a blank field binds to null instead of forcing a value into the search.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Kept as a string, unlike AccountNo, so the text stays as typed, including any leading
        /// zeros. The digit and range rules come only from the attributes.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblLocationNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(Standard.Resources.AppResources))]
        public string ReturnQtr { get; set; }
        /// <summary>
        /// Choices for ReturnQtr. The matching pair is ReturnYear with ReturnYearList, FuelType
        /// with FuelTypeList, and ReturnStatus with ReturnStatusList.
        /// </summary>
        public List<SelectListItem> ReturnQtrList { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(Standard.Resources.AppResources))]
        public string ReturnYear { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(Standard.Resources.AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBA { get; set; }

        /// <summary>
        /// ShowResultGrid, IsAmend and OnlyAudit carry no attributes, so they get no resource label
        /// or input rule.
        /// </summary>
        public bool ShowResultGrid { get; set; }
        public bool IsAmend { get; set; }

        [Display(Name = "lblAmendmentNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AmdNo { get; set; }

        /// <summary>
        /// Uses the AccountNo range type, so invoice numbers are checked against the same bounds as
        /// account numbers.
        /// </summary>
        [Display(Name = "lblInvoiceNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string InvNo { get; set; }

        [Display(Name = "lblStatus", ResourceType = typeof(Standard.Resources.AppResources))]
        public string ReturnStatus { get; set; }
        public List<SelectListItem> ReturnStatusList { get; set; }

        /// <summary>
        /// A plain string with no filter or length attribute, so any text is accepted here.
        /// </summary>
        public string AmountDue { get; set; }
        public bool OnlyAudit { get; set; }
    }
}
