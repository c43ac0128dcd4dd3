using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CHDataLoad
{
    /// <summary>
    /// One weight group row of the clearing house details page (CHDataLoadDetails): the row's
    /// remove check box, the weight, the VIN and the total fees as entered.
    /// </summary>
    public class CHDataLoadWeightGroupRowVM
    {
        [Display(Name = "lblSelect", ResourceType = typeof(AppResources))]
        public bool SelectFlag { get; set; }
        [Display(Name = "lblWeight", ResourceType = typeof(AppResources))]
        public string Weight { get; set; }
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        public string VIN { get; set; }
        [Display(Name = "lblTotalFees", ResourceType = typeof(AppResources))]
        public string TotalFees { get; set; }
    }
}
