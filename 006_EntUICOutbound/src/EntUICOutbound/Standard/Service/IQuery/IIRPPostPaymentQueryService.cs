/*
 * Declares IRP reads used for post-payment: program area by invoice, bad-check date by account,
 * payment validation and denial information.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface IIRPPostPaymentQueryService
    {
        string getprogAreabyInvId(int invoiceNo);

        DateTime getBadCheckDateByAccountNo(int accountNo);

        /// <summary>
        /// depInvId is passed by ref, so a value can come back through it besides the AppErrors
        /// result; fleetRin in getDenialInfoFromIRP works the same way.
        /// </summary>
        AppErrors validateForPayment(string appType, ref int depInvId, int[] invoiceIds);

        decimal getDenialInfoFromIRP(int invoiceNo, ref int fleetRin);
    }
}
