/*
 * A flat row of insurance values used in HouseMoversLicenseDetailVM's insurance lists; every field
 * except InsuranceId is a string, so dates and the liability limit stay text and are not parsed
 * here.
 */
namespace Utility.Core.Models.OPA
{
    public class InsuranceDetailRowVM : BaseViewModel
    {
        public int InsuranceId { get; set; }
        public string InsuranceFormType { get; set; }
        public string InsuranceCoverageType { get; set; }
        public string InsuranceCompany { get; set; }
        public string InsuranceOwnerName { get; set; }
        public string InsurancePolicyNumber { get; set; }
        public string InsuranceEffDate { get; set; }
        public string InsuranceReceivedDate { get; set; }
        public string InsuranceCancellationDate { get; set; }
        public string InsuranceCoverageLiabilityLimit { get; set; }
        public string LicID { get; set; }
    }
}
