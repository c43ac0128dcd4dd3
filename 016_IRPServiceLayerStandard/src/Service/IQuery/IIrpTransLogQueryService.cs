/*
 * Declares checks made against a session context, each reporting problems through AppErrors. The
 * checkForTA overloads either narrow the check to one vehicle id or leave it at session scope.
 * Three checkOpenEdit variants share the same vehicle id and weight group inputs. The other
 * members back out edits, build a refund DTO and check invoices against a cart id.
 */
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IIrpTransLogQueryService
    { 
        AppErrors checkForTA(SessionContext irpSessionContext, int vehicleId);
        AppErrors checkForTA(SessionContext irpSessionContext);
        AppErrors checkCountVehicle(SessionContext irpSessionContext, bool IsCancleButtonText);
        /// <summary>
        /// Inputs beyond the fixed parameters travel in a non-generic Hashtable, so their keys and
        /// value types are not checked at compile time.
        /// </summary>
        AppErrors irpBackOutEdit(int transId, string programGrpId, SessionContext irpSessionContext, string path,
            string baseJuris, Hashtable addlParameters);
        AppErrors irpBackoutEditForRenewal(SessionContext irpSessionContext);
        AppErrors checkOpenEdit(SessionContext irpSessionContext, int vehId, string wgtGroupNo);
        AppErrors checkOpenEditForCancelPayment(SessionContext irpSessionContext, int vehId, string wgtGroupNo);
        AppErrors checkOpenEditForCancelBilling(SessionContext irpSessionContext, int vehId, string wgtGroupNo);
        McsRefundTransDto getMcsRefundTransDto(SessionContext context, SupplementDto supplementDto, decimal refundMUsd);
        CelticMap validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId);
    }
}
