/*
 * Each public method hands its work to the injected EntInvoiceDao, with debug lines on entry and
 * exit and a fatal log on failure. Any exception is rethrown as a plain Exception that has a
 * prefixed message and keeps the original as its inner exception, and the exit line is then
 * skipped. The invoice writes call the DAO directly. Every correction method goes through run:
 * with cancel in between for the three cancellations, run reads the statement text for an
 * operation code from configManager and passes it to a DAO call built as a lambda, returning the
 * DAO's row count.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Invoice writes, and the data-defect corrections of client support (cancel an invoice or a
    /// supplement, fix a registrant's USDOT/TIN or a web payment, put a supplement back into web
    /// processing). The statements of a correction are not held in code: each is read from the
    /// ENT configuration, scope DataDefect, under the operation code the support screen offers
    /// (CONV_CAN_INV, CONV_CAN_SUP, CONV_CAN_OPN, UPD_REG, UPD_CRED_PAY, CONV_WEB_PRO), and the
    /// DAO binds the :NAME placeholders it finds in the text.
    /// </summary>
    public class EntInvoiceCommandService : IEntInvoiceCommandService
    {
        /// <summary>
        /// First key of all six configuration lookups in run; changing it moves every correction to
        /// another configuration scope.
        /// </summary>
        public const string DataDefectScope = "DataDefect";

        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly IConfigManager configManager;

        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(EntInvoiceCommandService));

        /// <summary>
        /// Both dependencies are stored as given, without null checks; a null one fails only when a
        /// method first uses it.
        /// </summary>
        public EntInvoiceCommandService(EntInvoiceDao entInvoiceDao, IConfigManager configManager)
        {
            _EntInvoiceDao = entInvoiceDao;
            this.configManager = configManager;
        }

        /// <summary>
        /// Returns the DAO's result unchanged; the initial false is never returned, because a
        /// failure leaves by the throw instead.
        /// </summary>
        public Boolean updateEntInv(EntInvoiceDto mcsInvoiceDto)
        {
            Applogger.debug("Entering in EntInvoiceServiceImpl.updateEntInv()");
            bool flag = false;
            try
            {
                flag = _EntInvoiceDao.updateEntInv(mcsInvoiceDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in EntInvoiceServiceImpl.updateEntInv() from database." + exception.Message, exception);
                throw new Exception("Exception in EntInvoiceServiceImpl.updateEntInv() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.updateEntInv()");
            return flag;
        }

        /// <summary>
        /// The whole list goes to the DAO's UpdateInvoiceForLeeway in one call, so the returned
        /// flag covers the list, not each invoice.
        /// </summary>
        public Boolean UpdateEntInvoice(List<EntInvoiceDto> InvoiceDtoList)
        {
            Applogger.debug("Entering in EntInvoiceServiceImpl.UpdateEntInvoice()");
            bool flag = false;
            try
            {
                flag = _EntInvoiceDao.UpdateInvoiceForLeeway(InvoiceDtoList);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in EntInvoiceServiceImpl.UpdateEntInvoice() from database." + exception.Message, exception);
                throw new Exception("Exception in EntInvoiceServiceImpl.UpdateEntInvoice() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.UpdateEntInvoice()");
            return flag;
        }

        /// <summary>
        /// Gives the invoice the next invoice number and the session's workstation, inserts it and
        /// returns the number.
        /// </summary>
        public int insertEntInvoice(EntInvoiceDto entInvoiceDto, SessionContext context)
        {
            Applogger.debug("Entering in EntInvoiceServiceImpl.insertEntInvoice()");
            try
            {
                // The number must be set before insertInv, which writes the DTO as it stands.
                // Because the caller's DTO is changed in place, it keeps the new number and
                // workstation even if the insert then fails.
                entInvoiceDto.InvoiceNo = _EntInvoiceDao.getInvNo();
                entInvoiceDto.WorkStationId = context.WorkstationId;
                _EntInvoiceDao.insertInv(entInvoiceDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in EntInvoiceServiceImpl.insertEntInvoice() from database." + exception.Message, exception);
                throw new Exception("Exception in EntInvoiceServiceImpl.insertEntInvoice() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.insertEntInvoice()");
            // Read back from the DTO, so this is the number fetched above.
            return entInvoiceDto.InvoiceNo;
        }

        /// <summary>
        /// The three cancel methods differ only in operation code, which selects a different
        /// configured statement for the same DAO cancelInvoice call and the same key values.
        /// </summary>
        public int cancelInvoice(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, SessionContext context)
        {
            return cancel("CONV_CAN_INV", accountno, FlNbr, FlExpyr, FlExpMon, Supno, userId);
        }

        public int cancelSupplement(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, SessionContext context)
        {
            return cancel("CONV_CAN_SUP", accountno, FlNbr, FlExpyr, FlExpMon, Supno, userId);
        }

        public int cancelOpenSupplement(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, SessionContext context)
        {
            return cancel("CONV_CAN_OPN", accountno, FlNbr, FlExpyr, FlExpMon, Supno, userId);
        }

        public int updateRegdto(int RegId, int oldUSDOT, int oldTIN, int USDOT, int TIN, RegistrantDto regdto, string userId, SessionContext context)
        {
            // Both the old and the new USDOT/TIN reach the DAO, which binds them into the
            // configured UPD_REG statement.
            return run("UPD_REG", query => _EntInvoiceDao.updateRegdetails(query, RegId, oldUSDOT, oldTIN, USDOT, TIN, userId));
        }

        public int updateWebpaydto(int WebPayUID, string Confirmationno, decimal PaymentAmt, decimal TotalAmtPaid, string paytype, string userId, SessionContext context, MvWebPayDto webpaydto)
        {
            return run("UPD_CRED_PAY", query => _EntInvoiceDao.updateWebPayDetails(query, WebPayUID, Confirmationno, PaymentAmt, TotalAmtPaid, paytype, userId));
        }

        public int InsertintoWebProcess(int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId, SupplementDto supplementDto, string webuserid, SessionContext context)
        {
            // supplementDto is read only inside the lambda, so a null one throws within run's try
            // and comes out wrapped like a database error.
            return run("CONV_WEB_PRO", query => _EntInvoiceDao.InsertWebprocess(query, accountno, FlNbr, FlExpyr, FlExpMon, Supno, webuserid,
                supplementDto.InvoiceD, supplementDto.SuppTypeInd, userId));
        }

        /// <summary>
        /// Shared by the three cancellations; it fixes the DAO method and leaves only the operation
        /// code to vary.
        /// </summary>
        private int cancel(string operation, int accountno, short FlNbr, short FlExpyr, short FlExpMon, short Supno, string userId)
        {
            return run(operation, query => _EntInvoiceDao.cancelInvoice(query, accountno, FlNbr, FlExpyr, FlExpMon, Supno, userId));
        }

        /// <summary>
        /// Reads the statement of the operation and runs it; returns the rows changed. An
        /// operation without a configured statement is an error.
        /// </summary>
        private int run(string operation, Func<string, int> daoCall)
        {
            Applogger.debug("Entering in EntInvoiceServiceImpl." + operation + "()");
            int count = 0;
            try
            {
                // Looked up on every call, so a changed configuration value takes effect without a
                // restart of this class.
                string query = configManager.getENTProperty(DataDefectScope, operation);
                if (StringUtil.isBlank(query))
                {
                    // This is caught by the catch below and wrapped again. For operation
                    // CONV_CAN_INV the caller sees "Exception in
                    // EntInvoiceServiceImpl.CONV_CAN_INV() from database.No statement is
                    // configured for DataDefect/CONV_CAN_INV.", and the DAO is never called.
                    throw new Exception("No statement is configured for " + DataDefectScope + "/" + operation + ".");
                }
                // Whatever count the DAO returns is passed back as is; nothing here checks it
                // against an expected number of rows.
                count = daoCall(query);
            }
            catch (Exception exception)
            {
                // The operation code takes the place of a method name in the log text, so log
                // lines for corrections read as if they came from methods named after the codes.
                Applogger.fatal("Exception in EntInvoiceServiceImpl." + operation + "() from database." + exception.Message, exception);
                throw new Exception("Exception in EntInvoiceServiceImpl." + operation + "() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl." + operation + "()");
            return count;
        }
    }
}
