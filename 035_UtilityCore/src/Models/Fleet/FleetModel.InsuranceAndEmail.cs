namespace Utility.Core.Models.Fleet
{
    /// <summary>
    /// Field names the fleet page lists among its required and read-only fields (FleetController):
    /// the insurer and policy boxes and the e-mail box.
    /// </summary>
    public partial class FleetModel
    {
        public string InsuranceCompName { get; set; }
        public string InsurancePolicyNo { get; set; }
        public string InsurancePolEffDt { get; set; }
        public string InsurancePolExpDt { get; set; }
        public string EMailID { get; set; }
    }
}
