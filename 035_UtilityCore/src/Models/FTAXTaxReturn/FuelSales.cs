/*
 * Describes one fuel sale line of a tax return as strings plus a selection flag. Only BuyerName,
 * OriginState, SoldDate and SoldGallons carry input attributes from Utility.Core.Util and labels
 * from AppResources. Selected, LineItem, ReportPeriod and FuelType carry no attributes at all.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;


namespace Utility.Core.Models.FTAXTaxReturn
{
    public class FuelSales
    {
        public bool Selected { get; set; }
        public string LineItem { get; set; }
        public string ReportPeriod { get; set; }
        public string FuelType { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        [Display(Name = "lblLineItemNumberBuyerName", ResourceType = typeof(AppResources))]
        public string BuyerName { get; set; }

        [cTextBoxMaxlength(2)]
        [Display(Name = "lblLineItemNumberOriginState", ResourceType = typeof(AppResources))]
        public string OriginState { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblLineItemNumberSoldDate", ResourceType = typeof(AppResources))]
        public string SoldDate { get; set; }

        /// <summary>
        /// SoldGallons stays a string, so the Numbers filter and the nine-character cap are its
        /// only rules here; nothing in this class converts it to a number.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [Display(Name = "lblLineItemNumberSoldGallon", ResourceType = typeof(AppResources))]
        public string SoldGallons { get; set; }
    }
}
