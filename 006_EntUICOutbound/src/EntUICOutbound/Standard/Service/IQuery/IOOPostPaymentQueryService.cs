/*
 * Declares two lookups: a program area string by invoice number and a non-nullable bad-check date
 * by account number.
 */
using System;

namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface IOOPostPaymentQueryService
    {
        String getprogAreabyInvId(int invoiceNo);
        DateTime getBadCheckDateByAccountNo(int accountNo);
    }
}
