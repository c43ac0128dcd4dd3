/*
 * Declares one command that writes a list of FeeAdjustmentVo records using the session context.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    public interface IAuditFeeAdjustmentCommandService
    {
        #region insertToAuditFeeAdjustment
        void insertToAuditFeeAdjustment(List<FeeAdjustmentVo> feeAdjustmentVos, SessionContext irpSessionContext);
        #endregion 
        
      
    }
}
