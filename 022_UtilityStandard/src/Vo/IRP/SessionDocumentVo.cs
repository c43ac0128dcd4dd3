/*
 * Groups eleven document fields as plain strings, one per form or permit, with no defaults, so
 * each reads null until set.
 */
namespace Utility.Standard.Vo.IRP
{
    public class SessionDocumentVo
    {
        public string FedVeh { get; set; }
        public string OverLengthPermit { get; set; }
        public string PSCForm4 { get; set; }
        public string SafetyResponsibilityF { get; set; }
        public string LeaseContractF { get; set; }
        public string TitleDocumentF { get; set; }
        public string OwnerPermissionF { get; set; }
        public string InspectionReportF { get; set; }
        public string InsuranceDocumentF { get; set; }
        public string InspectionFeeComplianceF { get; set; }
        public string OverWeighPermit { get; set; }

    }
}
