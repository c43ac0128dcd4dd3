/*
 * Holds the input and result of an inquiry by effective year: the year as text, a flag for showing
 * the grid, and the grid rows as pairs of strings.
 */
using System;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.Mileage
{
    public class AVDChartInquiryVM : BaseViewModel
    {
        #region Properties
        [System.ComponentModel.DataAnnotations.Display(Name = "lblEffectiveYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(4)]
        public string EffectiveYear { get; set; }
        public bool isDisplayGrid { get; set; }
        public List<Tuple<string, string>> GridData { get; set; }
        public AVDChartInquiryVM()
        {
            // An empty list lets a view loop over GridData before any rows are added, with no null
            // check.
            GridData = new List<Tuple<string, string>>();
        }
        #endregion
    }
}
