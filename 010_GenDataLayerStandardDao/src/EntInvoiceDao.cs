/*
 * Declares the operations a class must provide over EntInvoiceDto records. These cover single
 * lookups by invoice number or by the can value, array and list fetches by financial transaction,
 * cart, date or filter set, a paged DataSet query, updates and deletes. Callers program against
 * this interface, so a class must implement every member here to stand in for it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_ENT_INVOICE' that has to be implemented.
    /// </summary>
    public interface EntInvoiceDao
    {
        void insertInv(EntInvoiceDto entInvoiceDto);
        int getInvNo();
        bool updateEntInv(EntInvoiceDto entInvoiceDto);
        /// <summary>
        /// Callers may omit name.
        /// </summary>
        EntInvoiceDto fetchInvDtls(int invNo, string name = "");

        EntInvoiceDto fetchInvForMiscellaneousSearch(int can);

        int DeleteInv(int invNo);
        EntInvoiceDto[] fetchInvDetailsFromFinancialTrans(int financialTrans);
        bool UpdateInvoiceForLeeway(List<EntInvoiceDto> InvoiceDtoList);
        EntInvoiceDto[] fetchIftaInvDetailsFromFinancialTrans(int financialTrans);
        EntInvoiceDto getEntInvoiceForCANandInvoiceNbr(int invoiceNbr, int Can);
        EntInvoiceDto getEntInvoiceForCANandProgramTxnData(int Can, string ProgramTxnData);
        EntInvoiceDto[] fetchEntInventoryDtos(int can);
        /// <summary>
        /// DataSet is written fully qualified because the file has no using for System.Data.
        /// totalCount is ref, so the caller's variable must be assigned before the call, and the
        /// implementation may overwrite it.
        /// </summary>
        System.Data.DataSet fetchEntInvoiceforMiscellaneousfee(int can, DateTime invoicedate, DateTime fromdate, DateTime todate, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
        List<EntInvoiceDto> fetchInvforLeeway(DateTime date);
        List<EntInvoiceDto> getMvInvoiceDtosGivenCartId(int cartId);
        List<EntInvoiceDto> getMvInvoiceDtos(int can, int invoiceNo, DateTime invBegDt, DateTime invEndDt, String invStat, String LegalName, String LegalName2, int cartId, String userId, String firstName, String lastName);

        List<EntInvoiceDto> getMcsPaidInvoiceDtosGivenCartId(int cartId);

        List<EntInvoiceDto> getInvoiceDtos(int[] invoiceNbrs);

        /// <summary>
        /// These four members take the statement text as their first argument, followed by the
        /// values it uses, and return an int.
        /// </summary>
        int cancelInvoice(string query, int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId);
        int updateRegdetails(string dbquery, int Regid, int oldUSDOT, int oldTIN, int USDOT, int TIN, string userId);
        int updateWebPayDetails(string dbquery, int WebPayUID, string Confirmationno, decimal PaymentAmt, decimal TotalAmtPaid, string paytype, string userId);
        int InsertWebprocess(string dbquery, int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string wbuser, DateTime invoiedt, string Suptype, string userId);
    }
}
