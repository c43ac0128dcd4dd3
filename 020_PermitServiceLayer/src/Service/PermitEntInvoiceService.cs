/*
 * Declares invoice operations for permits. A single insert returns an int, single and list updates
 * each return a bool, and a total amount is returned as a decimal for the supplied statuses.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PermitEntInvoiceService
    {
        int insertEntInvoice(PermitEntInvoiceDto entInvoiceDto);
        PermitEntInvoiceDto fetchInvDtls(int invNo);

        bool updateEntInv(PermitEntInvoiceDto entInvoiceDto);

        bool UpdateEntInvoice(List<PermitEntInvoiceDto> InvoiceDtoList);
        decimal getTotalInvoiceAmt(int accountNbr, string[] supStatuses);

        List<string> getSupTypeListFromCartId(int cartId);
    }
}
