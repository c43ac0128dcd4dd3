/*
 * Declares the payment commands for confirming an initial payment, running the GRATIS call for a
 * supplement and inserting a quarterly penalty amount.
 */
using System;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;


namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    /// <summary>
    /// ConfirmInitPayment takes the model by ref, so the caller may get back a different
    /// InitPaymentVo. In insertQuarPenaltyAmnt, transLogEntryRequired defaults to true.
    /// </summary>
    public interface IEntPaymentCommandService
    {
        //1
        void ConfirmInitPayment(AppErrors AppErrors, ref InitPaymentVo model, bool IsErrorCorr, bool IsInstallmentPayment, bool IsAudit, SessionContext context);

        //2
        AppErrors callCviewGRATIS(SupplementDto supplementDto, SessionContext sessionContext);
        //3
        void insertQuarPenaltyAmnt(SessionContext context, String translogType, InitPaymentVo model, bool transLogEntryRequired = true);
    }
}
