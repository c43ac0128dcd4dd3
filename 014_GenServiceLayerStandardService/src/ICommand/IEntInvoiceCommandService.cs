/*
 * Declares invoice writes and related account operations: updating one invoice or a list,
 * inserting an invoice, cancelling invoices or supplements, updating registrant and web payment
 * records, and adding web process entries.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IEntInvoiceCommandService
    {
        /// <summary>
        /// Both update methods return Boolean; the other members return int.
        /// </summary>
        Boolean updateEntInv(EntInvoiceDto mcsInvoiceDto);
        Boolean UpdateEntInvoice(List<EntInvoiceDto> InvoiceDtoList);
        int insertEntInvoice(EntInvoiceDto entInvoiceDto, SessionContext context);
        /// <summary>
        /// The three cancel methods and InsertintoWebProcess identify the record by account, fleet
        /// number, fleet expiry year and month, and supplement number, and also take the
        /// SupplementDto.
        /// </summary>
        int cancelInvoice(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, SessionContext context);

        int cancelSupplement(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, SessionContext context);
        int cancelOpenSupplement(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, SessionContext context);
        /// <summary>
        /// Takes both the old and the new USDOT and TIN values, as well as the RegistrantDto.
        /// </summary>
        int updateRegdto(int RegId,  int oldUSDOT, int oldTIN, int USDOT, int TIN, RegistrantDto regdto, string userId, SessionContext context);
        int updateWebpaydto(int WebPayUID,string Confirmationno, decimal PaymentAmt, decimal TotalAmtPaid, string paytype, string userId, SessionContext context, MvWebPayDto webpaydto);
        int InsertintoWebProcess(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, string webuserid, SessionContext context);
    }
}
