namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// One row of the vehicle grid of the error-correction vehicle selection page; the grid's
    /// columns are named after these members.
    /// </summary>
    public class SearchVehicleItem
    {
        public string UnitNo { get; set; }
        public string Vin { get; set; }
        public string PermitNo { get; set; }
        public string VehId { get; set; }
        public string SysVIN { get; set; }
        public string ServiceTypeDescription { get; set; }
    }
}
