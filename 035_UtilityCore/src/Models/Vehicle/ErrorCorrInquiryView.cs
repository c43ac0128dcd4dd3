using Utility.Core.Models.Supplement;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// Model of the error-correction inquiry view of one supplement: the supplement inquiry page's
    /// fields plus the correction's case, operation and revised fee figures.
    /// </summary>
    public class ErrorCorrInquiryView : SupplementInquiryViewVM
    {
        /// <summary>Case number of the correction.</summary>
        public string CaseNo { get; set; }

        /// <summary>Corrected supplement number, three digits.</summary>
        public string corrSupNo { get; set; }

        /// <summary>Correction operation: vehicle, or DO, DU, DD.</summary>
        public string OprtType { get; set; }

        /// <summary>True when the correction is a vehicle operation.</summary>
        public bool isVehicleOp { get; set; }

        /// <summary>The supplement's negative-escrow (PSC form 4) flag.</summary>
        public string isNegativeEscrow { get; set; }

        public bool LateInspectionWaive { get; set; }
        public bool ReInspectionWaive { get; set; }
        public string PlateFee { get; set; }
        public string revisedFees { get; set; }
        public string revisedCreditFees { get; set; }
    }
}
