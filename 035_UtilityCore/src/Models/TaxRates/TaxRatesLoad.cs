/*
 * Carries a tax-rate load request and its result: a return year and a quarter as strings, with the
 * quarter chosen from QtrList, a FilePath, and a TaxRatesInfoList of rows. Each row holds
 * jurisdiction, country, rate effective date and WAIVE_INT as strings. isDisplayGrid lets the view
 * decide whether those rows are drawn.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Core.Models.TaxRates.TaxRatesLoad;

namespace Utility.Core.Models.TaxRates
{
    public class TaxRatesLoad : BaseViewModel
    {
        /// <summary>
        /// ReturnYear borrows the FleetExpirationYear range type but uses a literal length of 4
        /// instead of the matching MaxLengthType entry.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(4)]
        public string ReturnYear { get; set; }

        [Display(Name = "lblReturnQuater", ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> QtrList { get; set; }

        public List<TaxRatesInfo> TaxRatesInfoList { get; set; }

        public bool isDisplayGrid { get; set; }

        public string FilePath { get; set; }

        public class TaxRatesInfo
        {
            public string Jurisdiction { get; set; }
            public string Country { get; set; }
            public string RateEffDate { get; set; }
            public string WAIVE_INT { get; set; }
        }
    }
}
