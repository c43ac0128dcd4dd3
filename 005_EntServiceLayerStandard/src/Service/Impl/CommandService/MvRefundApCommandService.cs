/*
 * Moves refund and transmittal-fee amounts into an accounts-payable staging table, and later sends
 * the staged lines to an external AP service. LoadAPRecords reads pending refund rows, merges them
 * by transaction, account and org, remaps accounts and inserts them. It then stamps the source
 * refund transactions and adds one line per undistributed transmittal fee, built from jurisdiction
 * vendor data. ProcessAPWebService reads rows via getMvRefundApDtosByAPStatusIsNull, drops those
 * marked "N", gets an AP batch id, sends all rows in one request inside a transaction scope, and
 * writes the returned status back to each row. Both methods report counts and errors through the
 * caller's BatchResponse.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.Impl;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.APproxy.Service;
using GenServiceLayer.Standard.Service.IQuery;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Transactions;
using Utility.Standard.Dto.APPayment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.APSabhrAccounts;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Command service for <see cref="MvRefundApCommandService"/> related classes.
    /// </summary>
    public class MvRefundApCommandService : IMvRefundApCommandService
    {
        /// <summary>
        /// Staging-table access used by every method here, for reads, inserts and status updates.
        /// </summary>
        private readonly MvRefundApDao _mvRefundApDao;
        /// <summary>
        /// Refund transactions whose ApDistributionDt is stamped once their rows have been staged.
        /// </summary>
        private readonly McsRefundTransDao _McsRefundTransDao;
        private readonly CdGlCodeDao _CdGlCodeDao;
        /// <summary>
        /// Source of transmittal fees and target of their distribution stamp.
        /// </summary>
        private readonly MvTransmittalFeesDao _MvTransmittalFeesDao;
        /// <summary>
        /// Supplies the IRP, IFTA and permit jurisdiction lists that hold vendor and address ids
        /// for fee lines.
        /// </summary>
        private readonly ICdJurQueryService _cdJurQueryService;
        /// <summary>
        /// Gateway to the external AP service, used for both the batch-id request and the load
        /// request.
        /// </summary>
        private readonly ApProxyService _apProxyService;
        private AppLogger logger = new AppLogger(typeof(MvRefundApCommandService));

        /// <summary>
        /// Stores the injected collaborators as they are passed in.
        /// </summary>
        public MvRefundApCommandService(MvRefundApDao mvRefundApDao, McsRefundTransDao mcsRefundTransDao, CdGlCodeDao cdGlCodeDao, MvTransmittalFeesDao mvTransmittalFeesDao, ICdJurQueryService cdJurQueryService, GenOutbound.Standard.APproxy.Service.ApProxyService apProxyService)
        {
            _mvRefundApDao = mvRefundApDao;
            _McsRefundTransDao = mcsRefundTransDao;
            _CdGlCodeDao = cdGlCodeDao;
            _MvTransmittalFeesDao = mvTransmittalFeesDao;
            _cdJurQueryService = cdJurQueryService;
            _apProxyService = apProxyService;
        }

        /// <summary>
        /// Create new instance of <b>MvRefundApDto</b> in the database using insertMvRefundApDto().
        /// </summary>
        public void insertMvRefundApDto(MvRefundApDto mvRefundApDto, SessionContext SessionContext)
        {
            logger.debug("Entering MvRefundApCommandService.insertMvRefundApDto()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // Creation and last-update audit fields are both stamped from the current session,
                // so any values the caller set on the DTO are overwritten.
                mvRefundApDto.CreateTs = System.DateTime.Now;
                mvRefundApDto.CreateUserid = SessionContext.UserId;
                mvRefundApDto.LastUpdTs = System.DateTime.Now;
                mvRefundApDto.LastUpdUserid = SessionContext.UserId;
                mvRefundApDto.OfficeId = SessionContext.OfficeId;
                mvRefundApDto.WorkstationId = SessionContext.WorkstationId;
                _mvRefundApDao.insertMvRefundApDto(mvRefundApDto);
            }
            catch (System.Exception e)
            {
                // Logs the failure, then rethrows it wrapped with the method name, keeping the
                // original exception as the inner exception.
                logger.fatal("Exception in MvRefundApCommandService.insertMvRefundApDto():" + e?.ToString());
                AppError appError = new AppError(e.Message);
                appErrors.addAppError(appError);
                throw new System.Exception("Exception in MvRefundApCommandService.insertMvRefundApDto():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting MvRefundApCommandService.insertMvRefundApDto()");
        }

        /// <summary>
        /// Code to create AP records in MV_REFUND_AP table.
        /// </summary>
        public void LoadAPRecords(SessionContext context, BatchResponse batchResponse, int batchId)
        {
            logger.debug("Entering MvRefundApCommandService.LoadAPRecords()");
            AppErrors appErrors = new AppErrors();
            // Every staged row goes through this one DAO, both for refund lines and for fee lines.
            var mvRefundDao = _mvRefundApDao;
            var mvRefunds = new List<MvRefundApDto>();
            var mvTransmittalFees = new List<MvTransmittalFeesDto>();
            // Counts inserted rows; the finally block reports it even when the loop stops part
            // way.
            int successCount = 0;
            try
            {
                // These rows are the raw input; the grouping below replaces the list, so later
                // totals count merged lines, not source rows.
                mvRefunds = mvRefundDao.getDataToLoadApRecords(); //Get data to insert
                // Rows sharing FinancialTrans, EvrevanAccount and EvrevanOrg collapse into one line.
                // Amount is their sum, and every other field comes from the first row of the
                // group. For example, rows of 10.00 and 15.00 with the same key become one line of
                // 25.00.
                mvRefunds = mvRefunds.GroupBy(a => new { a.FinancialTrans, a.EvrevanAccount, a.EvrevanOrg }).Select(b => new MvRefundApDto
                {
                    Amount = b.Sum(a => a.Amount),
                    AccountNbr = b.First().AccountNbr,
                    ApBatchId = b.First().ApBatchId,
                    ApStatus = b.First().ApStatus,
                    ApVendorAddrSeq = b.First().ApVendorAddrSeq,
                    ApVendorId = b.First().ApVendorId,
                    BatchId = b.First().BatchId,
                    CreateTs = b.First().CreateTs,
                    CreateUserid = b.First().CreateUserid,
                    FinancialTrans = b.First().FinancialTrans,
                    FiscalCcyy = b.First().FiscalCcyy,
                    InterfaceType = b.First().InterfaceType,
                    InvoiceDesc = b.First().InvoiceDesc,
                    InvoiceDt = b.First().InvoiceDt,
                    JurCd = b.First().JurCd,
                    LastUpdTs = b.First().LastUpdTs,
                    LastUpdUserid = b.First().LastUpdUserid,
                    LineNumber = b.First().LineNumber,
                    OfficeId = b.First().OfficeId,
                    OpenItemKey = b.First().OpenItemKey,
                    RefundType = b.First().RefundType,
                    EvrevanAccount = b.First().EvrevanAccount,
                    EvrevanOrg = b.First().EvrevanOrg,
                    TransactionType = b.First().TransactionType,
                    Uid1 = b.First().Uid1,
                    RefundTrans = b.First().RefundTrans,
                    WorkstationId = b.First().WorkstationId
                }).ToList();

                // Only a counter: after the post-increment below, successCount equals the number
                // of rows inserted so far (first insert gives 1). It is shared with the fee loop.
                var lineNumber = 1;
                foreach (MvRefundApDto dto in mvRefunds)
                {
                    string evrevanAcc = dto.EvrevanAccount;
                    string evrevanOrg = dto.EvrevanOrg;
                    // Accounts found in the map are replaced by the mapped account and org pair.
                    // Others keep their own values, so an unmapped account still reaches the AP
                    // table unchanged.
                    if (APSabhrAccounts.EvrevanAccountMapToAPSabhrAccounts.ContainsKey(dto.EvrevanAccount))
                    {
                        evrevanAcc = APSabhrAccounts.EvrevanAccountMapToAPSabhrAccounts[dto.EvrevanAccount].Item1;
                        evrevanOrg = APSabhrAccounts.EvrevanAccountMapToAPSabhrAccounts[dto.EvrevanAccount].Item2;
                    }
                    dto.EvrevanAccount = evrevanAcc;
                    dto.EvrevanOrg = evrevanOrg;
                    // ApBatchId and LineNumber start at 0 here; ProcessAPWebService assigns the
                    // real AP batch id and a sequential line number when it sends the rows.
                    dto.ApBatchId = 0;
                    dto.BatchId = batchId;
                    dto.CreateTs = System.DateTime.Now;
                    dto.CreateUserid = context.UserId;
                    dto.WorkstationId = context.WorkstationId;
                    dto.LastUpdTs = System.DateTime.Now;
                    dto.OfficeId = context.OfficeId;
                    dto.LastUpdUserid = context.UserId;
                    dto.LineNumber = 0;
                    // A blank vendor id marks the row "N", and ProcessAPWebService removes rows
                    // with that status before sending, so such rows stay staged but are never
                    // transmitted.
                    if (StringUtil.isBlank(dto.ApVendorId) || StringUtil.isBlank(dto.ApVendorId))
                        dto.ApStatus = "N";
                    mvRefundDao.insertMvRefundApDto(dto);
                    successCount = lineNumber++;
                }

                // Each refund transaction is fetched and updated once, even when several merged
                // lines refer to it.
                var transId = mvRefunds.Select(a => a.RefundTrans).Distinct();
                foreach (var id in transId)
                {
                    // RefundTrans is converted to an int key for the lookup.
                    McsRefundTransDto transDto = _McsRefundTransDao.getMcsRefundTransDto(StringUtil.ConvertToInt(id));
                    // ApDistributionDt records that this transaction's amounts have been staged
                    // for AP.
                    transDto.ApDistributionDt = System.DateTime.Now;
                    transDto.WorkStationId = context.WorkstationId;
                    transDto.LastUpdTs = System.DateTime.Now;
                    transDto.OfficeId = context.OfficeId;
                    transDto.LastUpdUserid = context.UserId;
                    _McsRefundTransDao.updateMcsRefundTransDto(transDto);
                }

                //Transmittal Fees
                mvTransmittalFees = _MvTransmittalFeesDao.getMvTransmittalFeesDtosByAbDistDateIsNull();
                // Each map is keyed by jurisdiction code. ToDictionary throws if a query returns
                // the same Jur twice, which ends the run in the catch block below.
                var iftas = new Dictionary<string, CdJurDto>();
                var iris = new Dictionary<string, CdJurDto>();
                var wrs = new Dictionary<string, CdJurDto>();
                iris = _cdJurQueryService.getIRPJurisdiction().ToDictionary(a => a.Jur);
                iftas = _cdJurQueryService.getIftaJurisdiction().ToDictionary(a => a.Jur);
                wrs = _cdJurQueryService.getPermitJurisdiction().ToDictionary(a => a.Jur);
                var tmpJurDto = new CdJurDto();
                // Each fee becomes one AP line. A fee whose Jur is absent from the selected map
                // throws KeyNotFoundException, which stops the remaining fees and lands in the
                // catch block.
                foreach (MvTransmittalFeesDto dtoTF in mvTransmittalFees)
                {
                    var dto = new MvRefundApDto();
                    // AppType picks both the jurisdiction list that supplies vendor data and the
                    // fixed account and org pair for the line: IF uses IFTA, IR uses IRP and WR
                    // uses permit jurisdictions.
                    if (dtoTF.AppType == "IF")
                    {
                        tmpJurDto = iftas[dtoTF.Jur];
                        dto.EvrevanAccount = "510223";
                        dto.EvrevanOrg = "109602";
                    }
                    else if (dtoTF.AppType == "IR")
                    {
                        tmpJurDto = iris[dtoTF.Jur];
                        dto.EvrevanAccount = "2506C";
                        dto.EvrevanOrg = "000000";
                    }
                    else if (dtoTF.AppType == "WR")
                    {
                        tmpJurDto = wrs[dtoTF.Jur];
                        dto.EvrevanAccount = "501068";
                        dto.EvrevanOrg = "097005";
                    }
                    dto.ApBatchId = 0;
                    dto.BatchId = batchId;
                    // Fiscal year is the current year before the configured start month and the
                    // next year from it onward. With a start month of 7, month 3 gives the current
                    // year and month 9 gives the next.
                    dto.FiscalCcyy = (System.DateTime.Now.Month < System.Convert.ToInt32(Constants.UtilSettings.StartMonthForFiscal) ? (short)System.DateTime.Now.Year : (short)(System.DateTime.Now.Year + 1));
                    dto.AccountNbr = dtoTF.TransmittalBatchId;
                    dto.JurCd = dtoTF.Jur;
                    // "EPRT" is the same interface type that ProcessAPWebService sends when it
                    // asks for a batch id and loads the refunds.
                    dto.InterfaceType = "EPRT";
                    // Missing vendor data marks the line "N", so ProcessAPWebService will not send
                    // it.
                    if (StringUtil.isBlank(tmpJurDto.VendorID) || StringUtil.isBlank(tmpJurDto.AddressID.ToString()))
                        dto.ApStatus = "N";
                    dto.ApVendorId = tmpJurDto.VendorID;
                    dto.ApVendorAddrSeq = tmpJurDto.AddressID;
                    dto.Amount = dtoTF.AmountDue;
                    dto.LineNumber = 0;
                    // TransactionType joins jurisdiction, start date and end date with "#", both
                    // dates in Constants.DateFormat.
                    dto.TransactionType = dtoTF.Jur + "#" + dtoTF.TransmittalStartDate.ToString(Constants.DateFormat)
                        + "#" + dtoTF.TransmittalEndDate.ToString(Constants.DateFormat);
                    dto.InvoiceDt = dtoTF.RemittalDate;
                    // "T" tags the line as coming from a transmittal fee rather than a refund.
                    dto.RefundType = "T";
                    // InvoiceDesc joins jurisdiction, AppType and both dates with "#", with
                    // slashes stripped from the dates. The end date uses MM/dd/yy, so it becomes
                    // six digits.
                    dto.InvoiceDesc = dtoTF.Jur + "#" + dtoTF.AppType + "#"
                        + StringUtil.DateToString(dtoTF.TransmittalStartDate).Replace("/", "")
                        + "#" + dtoTF.TransmittalEndDate.ToString("MM/dd/yy").Replace("/", "");
                    dto.CreateTs = System.DateTime.Now;
                    dto.CreateUserid = context.UserId;
                    dto.WorkstationId = context.WorkstationId;
                    dto.LastUpdTs = System.DateTime.Now;
                    dto.OfficeId = context.OfficeId;
                    dto.LastUpdUserid = context.UserId;
                    mvRefundDao.insertMvRefundApDto(dto);
                    successCount = lineNumber++;
                    // The fee is stamped only after its AP line is inserted, so a failure mid-loop
                    // leaves later fees unstamped.
                    dtoTF.ApDistributionDt = System.DateTime.Now;
                    dtoTF.WorkstationId = context.WorkstationId;
                    dtoTF.LastUpdTs = System.DateTime.Now;
                    dtoTF.OfficeId = context.OfficeId;
                    dtoTF.LastUpdUserid = context.UserId;
                    _MvTransmittalFeesDao.updateMvTransmittalFeesDto(dtoTF);
                }
            }
            catch (System.Exception e)
            {
                // The exception is logged and recorded on batchResponse but not rethrown, so the
                // caller learns of the failure only through SuccessFlag and ErrorMessage.
                batchResponse.SuccessRecords = successCount;
                batchResponse.SuccessFlag = false;
                batchResponse.ErrorMessage.AppendLine("Exception: " + e?.ToString());
                logger.fatal("Exception in MvRefundApCommandService.LoadAPRecords():" + e?.ToString());
            }
            finally
            {
                // Runs on success and failure alike. The total is the merged refund lines plus the
                // fee count, so SuccessRecords below TotalRecords shows how far the run got.
                batchResponse.SuccessRecords = successCount;
                batchResponse.TotalRecords = mvRefunds.Count + mvTransmittalFees.Count;
            }
            logger.debug("Exiting MvRefundApCommandService.LoadAPRecords()");
        }

        /// <summary>
        /// Sends data to AP WebService (Accounts Payable System).
        /// </summary>
        public void ProcessAPWebService(SessionContext context, BatchResponse batchResponse, int sysBatchId)
        {
            logger.debug("Entering MvRefundApCommandService.ProcessAPWebService()");
            AppErrors appErrors = new AppErrors();
            var mvRefundDao = _mvRefundApDao;
            var mvRefunds = new List<MvRefundApDto>();
            int successCount = 0;
            // Unused here; report text goes into batchResponse.Info and errors into
            // batchResponse.ErrorMessage.
            StringBuilder sbMessage = new StringBuilder();
            try
            {
                //<---Transaction
                mvRefunds = mvRefundDao.getMvRefundApDtosByAPStatusIsNull(); //Start
                // Rows marked "N" by LoadAPRecords lack vendor data and are excluded from this
                // send.
                mvRefunds.RemoveAll(a => a.ApStatus == "N"); //No Error

                //Ordered by UID1;
                mvRefunds = mvRefunds.OrderBy(a => a.Uid1).ToList();

                var lineNumber = 1;

                int batchID = 0;
                // A batch id is requested only when there is something to send; with no rows,
                // batchID stays 0 and no request is made.
                if(mvRefunds.Count > 0)
                {
                    UICInput uicIn = new UICInput
                    {
                        InterfaceName = "APSERVICE",
                        OperationName = "GetAPBatchId",
                        ParameterDto = "EPRT",
                        UNAME = context.UserId
                    };
                    var uicOut = _apProxyService.realExecute(uicIn, context);
                    string tmp = "";
                    if (uicOut != null)
                    {
                        // On any reported error the method returns before touching any row. The
                        // finally block still runs, leaving SuccessRecords at 0.
                        if (Constants.AppUtil.extractErrors(uicOut.AppErrors) != null)
                        {
                            batchResponse.SuccessFlag = false;
                            batchResponse.ErrorMessage.AppendLine(Constants.AppUtil.extractString(uicOut.AppErrors));
                            return;
                        }
                        tmp = uicOut.ResponseDto != null ? uicOut.ResponseDto.ToString() : "";
                    }
                    // A null or blank response gives batch id 0, and the send still goes ahead
                    // with that id.
                    batchID = !StringUtil.isBlank(tmp) ? StringUtil.ConvertToInt(tmp) : 0;
                }

                // The row updates below run in one ReadCommitted scope whose timeout is the
                // configured number of minutes. Leaving the block without ts.Complete, as on an
                // exception, rolls back enlisted work.
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions
                    {
                        IsolationLevel = IsolationLevel.ReadCommitted,
                        Timeout = new System.TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0)
                    }))
                {
                    // Each column name is padded by a fixed extra width and followed by a tab; the
                    // row code uses the same widths so columns line up. For example, "JUR_CD" (6
                    // characters) pads to 11.
                    string header = "FISCAL_CCYY".PadRight("FISCAL_CCYY".Length + 5) + "\t";
                    header += "ACCOUNT_NBR".PadRight("ACCOUNT_NBR".Length + 10) + "\t";
                    header += "REFUND_TYPE".PadRight("REFUND_TYPE".Length + 10) + "\t";
                    header += "JUR_CD".PadRight("JUR_CD".Length + 5) + "\t";
                    header += "INTERFACE_TYPE".PadRight("INTERFACE_TYPE".Length + 5) + "\t";
                    header += "AP_BATCH_ID".PadRight("AP_BATCH_ID".Length + 5) + "\t";
                    header += "BATCH_ID".PadRight("BATCH_ID".Length + 5) + "\t";
                    header += "AP_VENDOR_ID".PadRight("AP_VENDOR_ID".Length + 5) + "\t";
                    header += "AP_VENDOR_ADDR_SEQ".PadRight("AP_VENDOR_ADDR_SEQ".Length + 5) + "\t";
                    header += "INVOICE_DESC".PadRight("INVOICE_DESC".Length + 20) + "\t";
                    header += "EVREVAN_ACCOUNT".PadRight("EVREVAN_ACCOUNT".Length + 5) + "\t";
                    header += "EVREVAN_ORG".PadRight("EVREVAN_ORG".Length + 10) + "\t";
                    header += "AMOUNT".PadRight("AMOUNT".Length + 10) + "\t";
                    header += "FINANCIAL_TRANS".PadRight("FINANCIAL_TRANS".Length + 5) + "\t";
                    header += "AP_STATUS".PadRight("AP_STATUS".Length + 5) + "\t";
                    header += "LINE_NUMBER".PadRight("LINE_NUMBER".Length + 5) + "\t";
                    header += "TRANSACTION_TYPE".PadRight("TRANSACTION_TYPE".Length + 25) + "\t";
                    header += "INVOICE_DT".PadRight("INVOICE_DT".Length + 5) + "\t";
                    header += "OPEN_ITEM_KEY".PadRight("OPEN_ITEM_KEY".Length + 20);
                    // The header goes into Info first, so the report lists rows under it in send
                    // order.
                    batchResponse.Info.AppendLine(header);

                    var refunds = new List<refund>();
                    foreach (MvRefundApDto dto in mvRefunds)
                    {
                        refund refund = new refund();
                        // The sequential line number is written to both the staged row and the
                        // outgoing refund, so both records carry the same number.
                        dto.LineNumber = lineNumber;
                        refund.addressID = dto.ApVendorAddrSeq;
                        refund.vendorID = (StringUtil.ConvertToInt(dto.ApVendorId));
                        refund.amount = dto.Amount;
                        // The *Specified flags tell the serializer to include the optional amount
                        // and invoice-date values; without them those fields would be omitted from
                        // the request.
                        refund.amountFieldSpecified = true;
                        refund.invoiceDate = dto.InvoiceDt;
                        refund.invoiceDateFieldSpecified = true;
                        refund.invoiceNum = dto.InvoiceDesc.ToString();
                        refund.lineNumber = dto.LineNumber;
                        refund.openItemKey = dto.OpenItemKey;
                        refund.orgUnitID = dto.EvrevanOrg;
                        refund.evrevanAccountID = dto.EvrevanAccount;
                        refund.transType = dto.TransactionType;

                        // Set before the row text is built so the report shows the batch id the
                        // rows are sent under.
                        dto.ApBatchId = batchID;
                        refunds.Add(refund);

                        // Each value is padded to its header's width, so columns stay aligned only
                        // while a value fits that width.
                        string row = dto.FiscalCcyy.ToString().PadRight("FISCAL_CCYY".Length + 5) + "\t";
                        row += dto.AccountNbr.ToString().PadRight("ACCOUNT_NBR".Length + 10) + "\t";
                        row += dto.RefundType.PadRight("REFUND_TYPE".Length + 10) + "\t";
                        row += StringUtil.trimToEmpty(dto.JurCd).PadRight("JUR_CD".Length + 5) + "\t";
                        row += dto.InterfaceType.PadRight("INTERFACE_TYPE".Length + 5) + "\t";
                        row += dto.ApBatchId.ToString().PadRight("AP_BATCH_ID".Length + 5) + "\t";
                        row += dto.BatchId.ToString().PadRight("BATCH_ID".Length + 5) + "\t";
                        row += dto.ApVendorId.PadRight("AP_VENDOR_ID".Length + 5) + "\t";
                        row += dto.ApVendorAddrSeq.ToString().PadRight("AP_VENDOR_ADDR_SEQ".Length + 5) + "\t";
                        row += dto.InvoiceDesc.ToString().PadRight("INVOICE_DESC".Length + 20) + "\t";
                        row += dto.EvrevanAccount.PadRight("EVREVAN_ACCOUNT".Length + 5) + "\t";
                        row += dto.EvrevanOrg.PadRight("EVREVAN_ORG".Length + 10) + "\t";
                        row += dto.Amount.ToString().PadRight("AMOUNT".Length + 10) + "\t";
                        row += dto.FinancialTrans.ToString().PadRight("FINANCIAL_TRANS".Length + 5) + "\t";
                        row += StringUtil.trimToEmpty(dto.ApStatus).PadRight("AP_STATUS".Length + 5) + "\t";
                        row += dto.LineNumber.ToString().PadRight("LINE_NUMBER".Length + 5) + "\t";
                        row += dto.TransactionType.PadRight("TRANSACTION_TYPE".Length + 25) + "\t";
                        row += dto.InvoiceDt.ToString(Constants.DateFormat).PadRight("INVOICE_DT".Length + 5) + "\t";
                        row += StringUtil.trimToEmpty(dto.OpenItemKey).PadRight("OPEN_ITEM_KEY".Length + 20);
                        batchResponse.Info.AppendLine(row);
                        lineNumber++;
                    }
                    // All refunds go out in a single request. Its fiscal year is taken from the
                    // first row in Uid1 order.
                    if (refunds.Count > 0)
                    {
                        LoadAPTransRequestDto refund = new LoadAPTransRequestDto();
                        refund.batchID = batchID;
                        refund.fiscalYear = mvRefunds[0].FiscalCcyy.ToString();
                        refund.intefaceType = "EPRT";
                        refund.refunds = refunds.ToArray();

                        UICInput uicIn = new UICInput
                        {
                            InterfaceName = "APSERVICE",
                            OperationName = "LoadApTransWebService",
                            ParameterDto = refund,
                            UNAME = context.UserId
                        };
                        var uicOut = _apProxyService.realExecute(uicIn, context);
                        string apBatchStatus = "";
                        if (uicOut != null)
                        {
                            // A reported error marks the batch "E" and fails the response, but
                            // every row is still updated with that status below, and successCount
                            // stays 0.
                            if (Constants.AppUtil.extractErrors(uicOut.AppErrors) != null)
                            {
                                batchResponse.SuccessFlag = false;
                                batchResponse.ErrorMessage.AppendLine(Constants.AppUtil.extractString(uicOut.AppErrors));
                                apBatchStatus = "E";
                            }
                            else
                            {
                                batchResponse.SuccessFlag = true;
                                string result = (string)uicOut.ResponseDto;
                                if(StringUtil.isNotBlank(result))
                                {
                                    result = result.Trim();
                                    // The response's status is "S" unless the trimmed text starts
                                    // with "E:", which gives "E". A blank response leaves the
                                    // status empty, and each row is updated with an empty status.
                                    apBatchStatus = result.Substring(0,1);
                                    if(!result.StartsWith("E:")) apBatchStatus = "S";
                                    batchResponse.Info.AppendLine();
                                    batchResponse.Info.AppendLine("AP Web Service Response");
                                    batchResponse.Info.AppendLine(result);
                                }
                                // On a non-error response every sent row counts as a success,
                                // whatever the response text says.
                                successCount = mvRefunds.Count;
                            }
                            // Runs for both error and success responses. When uicOut is null no
                            // row is updated, yet the scope still completes.
                            foreach (MvRefundApDto dto in mvRefunds)
                            {
                                // BatchId is overwritten with the batch id passed to this call,
                                // replacing the one written by LoadAPRecords.
                                dto.ApBatchId = batchID;
                                dto.BatchId = sysBatchId;
                                dto.ApStatus = apBatchStatus;
                                dto.WorkstationId = context.WorkstationId;
                                dto.LastUpdTs = System.DateTime.Now;
                                dto.OfficeId = context.OfficeId;
                                dto.LastUpdUserid = context.UserId;
                                mvRefundDao.updateMvRefundApDto(dto);
                            }
                        }
                    }
                    // Reached only when nothing above threw, which commits the row updates made in
                    // the scope.
                    ts.Complete();
                }//--->Transaction ends
            }
            catch (System.Exception e)
            {
                // The 0 set here is replaced in finally by successCount, which is still 0 unless
                // the failure came after the success count was set. The exception is then rethrown
                // wrapped with the method name.
                batchResponse.SuccessRecords = 0;
                batchResponse.SuccessFlag = false;
                logger.fatal("Exception in MvRefundApCommandService.ProcessAPWebService():" + e?.ToString());
                throw new System.Exception("Exception in MvRefundApCommandService.ProcessAPWebService():" + e.Message, e);
            }
            finally
            {
                // Also runs on the early return after a batch-id error, so TotalRecords reports
                // the rows that would have been sent.
                batchResponse.SuccessRecords = successCount;
                batchResponse.TotalRecords = mvRefunds.Count;
            }
            logger.debug("Exiting MvRefundApCommandService.ProcessAPWebService()");
        }
    }
}
