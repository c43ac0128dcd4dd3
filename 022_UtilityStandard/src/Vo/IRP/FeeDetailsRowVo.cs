/*
 * A plain fee-line record of jurisdiction, fee code and description, decimal amounts, waiver and
 * visibility flags, and string-typed service, count and adjustment values.
 * BillingVo.FeeDetailRow's constructor copies every member except WaiverReasonsList.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    public class FeeDetailsRowVo
    {
        public string Jur { get; set; }
        public string FeeDescription { get; set; }
        public string FeeCode { get; set; }
        public decimal TotalDue { get; set; }
        public decimal FeeAmount { get; set; }
        public decimal OriginalFeeAmount { get; set; }
        public string GlCode { get; set; }
        public string SrvfeeAmt { get; set; }
        public bool isWaivable { get; set; }
        public bool WaiveF { get; set; }
        /// <summary>
        /// The only member that the FeeDetailRow copy constructor does not carry over.
        /// </summary>
        public List<SelectListItemVo> WaiverReasonsList { get; set; }
        public bool VisibleF { get; set; }
        public bool DisplayInFooter { get; set; }
        public string Vehiclecount { get; set; }
        public string ManualAdjAmt { get; set; }
        public string hdfManualAdjAmt { get; set; }
    }

}
