/*
 * Declares IFTA queries over fleets, supplements, tax returns and audits, mostly keyed by can with
 * fleet number and expiry year. It also has cancel-payment validation over invoices and a cart id,
 * and an open-transaction check. Several lookups take invoice-number arrays and return matching
 * arrays.
 */
using System;

using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenOutbound.Standard.Service.IQuery {
    public interface IIFTAQueryServices {
        string getIftaStatus(int accountNbr, short fltNbr, short fltExpYear);
        IfTaxReturnDto[] GetTaxReturnDtosForInvoiceNbr(int[] invoiceNbr);
        IfTaxReturnAuditDto GetTaxReturnAuditDtoForCancel(int auditID);
        IfTaxReturnAuditDto checkIfAuditRecExist(int can, int fleetNo, String fuelType, int fromQtr, int fromYr, int toQtr, int toYear);
        IfFleetSupplementDto[] GetSupplementDtosForInvoiceNbr(int[] invoiceNbr);
        IfFleetSupplementDto getSupplementSS(int can, int flNbr, int flExpCcyy, int supNo);
        IfFleetDto getFleet(int can, int flNbr, int flExpCcyy);
        int getMaxFleet(int can);
        List<IfFleetDto> getFleetAccDetails(int can);
        /// <summary>
        /// Same signature as the back-out in the fuel-tax contract: transaction ids, a program
        /// indicator, session context, a path, an untyped dictionary and a flag.
        /// </summary>
        AppErrors getTransBackOut(List<int> TransIds, string ProgInd, SessionContext context, string path, Dictionary<Object, object> hashTable, bool transactionBackOpenEditCheck);
        String ValidateIFTAForCancelPayment(List<EntInvoiceDto> invoiceDtos, int cartid);
        IfFleetDto[] searchFleetAccSerPro(int can, int serviceProvider);
        List<EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr);
        string ProgAreaFromInvoiceNo(int invoiceNo);
        /// <summary>
        /// Takes a service-provider id with invoice numbers and returns a list of ints.
        /// </summary>
        List<int> invoiceAssociatedForUser(int srvcPrvdrId, int[] invoice_nbr);
        IfTaxReturnAuditDto getIftaTaxReturnAuditFromInvoice(int invoice_nbr);
        bool isOpenTransactionExist(int can);
        IfClientDto getCANAccount(int can);
    }
}
