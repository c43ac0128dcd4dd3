/*
 * Holds a smaller set of the identifying fields that TaxReturnEntryVM also declares: account, TIN,
 * location, quarter, year and fuel type. Each carries the same attributes as its counterpart
 * there, except that TIN has no display format. The class declares no base class and no methods.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXTaxReturn
{
    public class TaxReturnInfoVM
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }
        /// <summary>
        /// The three option lists start null and must be filled by whoever builds this model before
        /// a dropdown uses them.
        /// </summary>
        public List<SelectListItem> ReturnQtrList { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }
    }
}
