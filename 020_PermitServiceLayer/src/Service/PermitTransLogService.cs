/*
 * Declares the transaction-log operations: looking up service transaction ids for a session as
 * long values, two backing-out operations with identical parameter lists, and a validation that
 * checks invoices and a cart id for payment cancellation.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using System.Collections;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PermitTransLogService
    {
        long getOldServiceTransId(long sessionNbr);
        long getMaxServiceTransId(long sessionNbr);

        /// <summary>
        /// addlParameters is a non-generic Hashtable, so keys and values are object and the caller
        /// and the implementation must agree on their types.
        /// </summary>
        AppErrors backOutOdow(int transId, string programGrpId, GenUtil.Util.SessionContext irpSessionContext, string path, string baseJuris, Hashtable addlParameters);
        AppErrors odowBackOutEdit(int transId, string programGrpId, GenUtil.Util.SessionContext irpSessionContext, string path, string baseJuris, Hashtable addlParameters);

        CelticMap validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId);
    }
}
