/*
 * Declares invoice storage operations: insert and update take a whole DTO, fetch and delete take
 * an integer invoice number, and account queries filter by an array of status codes, returning
 * either the invoices or their decimal total.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface PermitEntInvoiceDao
    {
        void insertInv(PermitEntInvoiceDto entInvoiceDto);

        int getInvNo();

        bool updateEntInv(PermitEntInvoiceDto entInvoiceDto);

        PermitEntInvoiceDto fetchInvDtls(int invNo);

        int DeleteInv(int invNo);

        PermitEntInvoiceDto[] fetchInvDetailsFromFinancialTrans(int financialTrans);

        List<PermitEntInvoiceDto> getEntInvoiceDtos(int accountNbr, string[] supStatuses);

        decimal getTotalInvoiceAmt(int accountNbr, string[] supStatuses);

        List<String> getSupTypeListFromCartId(int cartId);
    }
}
