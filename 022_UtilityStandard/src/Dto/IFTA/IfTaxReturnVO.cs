/*
 * Holds AmtDue, BankRPTCY_F and BankRPCT_EndDate as plain auto-properties; IfTaxReturnDto
 * references it through ifTaxReturnVO.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTaxReturnVO
    {
        #region Properties		
        public decimal AmtDue {get;set;}
        public String BankRPTCY_F { get; set; }
        public DateTime BankRPCT_EndDate { get; set; }
        #endregion
    }
}
