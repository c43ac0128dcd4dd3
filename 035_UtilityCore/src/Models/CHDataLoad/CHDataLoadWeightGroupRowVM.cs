namespace Utility.Core.Models.CHDataLoad
{
    /// <summary>
    /// One weight group row of the clearing house details page (CHDataLoadDetails): the row's
    /// remove check box, the weight, the VIN and the total fees as entered.
    /// </summary>
    public class CHDataLoadWeightGroupRowVM
    {
        public bool SelectFlag { get; set; }
        public string Weight { get; set; }
        public string VIN { get; set; }
        public string TotalFees { get; set; }
    }
}
