namespace Utility.Core.Models.Admin
{
    /// <summary>
    /// The form fields the vehicle status grid posts to AdminController.getGvVehicleStatus with each
    /// page request (the filters of the search above the grid).
    /// </summary>
    public class VehicleStatusGridRequest
    {
        public string AccountNo { get; set; }
        public string FleetNo { get; set; }
        public string FleetExpYear { get; set; }
        public string FleetExpMonth { get; set; }
        public string SupplementNo { get; set; }
        public string CMVFleetType { get; set; }
        public string SupplementType { get; set; }
        public string SupplementStatus { get; set; }
    }
}
