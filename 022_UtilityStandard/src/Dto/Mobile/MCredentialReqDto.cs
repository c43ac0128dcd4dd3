/*
 * Credential lookup request that adds can, fleet, supplement, IFTA license, vehicle and
 * registration identifiers, a generic search type and value, and a credential type, all strings,
 * to the inherited session fields.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MCredentialReqDto : BaseReqDto
    {
        public string can { get; set; }
        public string fleetNo { get; set; }
        public string fleetExpCCYY { get; set; }
        public string fleetExpMM { get; set; }
        public string suppNo { get; set; }
        public string IFTALicenseNbr { get; set; }
        public string vehId { get; set; }
        public string regId { get; set; }
        public string searchCriteriaType { get; set; }
        public string searchCriteriaValue { get; set; }
        public string CredentialType { get; set; }
    }
}
