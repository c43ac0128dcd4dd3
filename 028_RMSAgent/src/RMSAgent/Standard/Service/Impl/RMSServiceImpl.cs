/*
 * Posts paid carts to the RMS accounting tables. insertPaymentDetailsintoRMS picks carts by cart
 * id, by payment date, or by both, and opens a TransactionScope per cart or per block of carts. It
 * hands each cart to insertDetailsInRMS, which writes a batch row, an accounting transaction whose
 * SourceIdentifier is finished from its generated Id, its aliases, and then its entries through
 * insertAccountingEntryDetails. The convert helpers build the transaction and alias DTOs, and the
 * account-code switches map pay types to four-digit codes. Run state (report width, current cart
 * id, the triplet list, a user with a blank mainframe id) lives in instance fields that the entry
 * method reads and partly resets at its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace RMSAgent.Standard.Service.Impl
{
    public partial class RMSServiceImpl : RMSService
    {
        private readonly MvWebPayDao _mvWebPayDao;
        private readonly ICartQueryService _iCartQueryService;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly IMvUserQueryService _iMvUserQueryService;
        private readonly CdLocationDao _cdLocationDao;
        private readonly PermitSuppDao _permitSuppDao;
        private readonly McsDenialFeeDetailDao _mcsDenialFeeDetailDao;
        private readonly AccountingControlDao _accountingControlDao;
        private readonly AccountingEntryAliasDao _accountingEntryAliasDao;
        private readonly AccountingEntryDao _accountingEntryDao;
        private readonly AccountingEntryItemDao _accountingEntryItemDao;
        private readonly AccountingTransactionAliasDao _accountingTransactionAliasDao;
        private readonly AccountingTransactionDao _accountingTransactionDao;
        private readonly McsRmsBatchDao _mcsRmsBatchDao;
        private readonly EntRMSActivityService _entRMSActivityService;
        private readonly IRPRMSActivityService _irpRMSActivityService;
        private readonly OORMSActivityService _ooRMSActivityService;
        /// <summary>
        /// Writes to the general application log, while each run's batch report goes through the
        /// BatchLogger created inside insertPaymentDetailsintoRMS.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(RMSServiceImpl));
        /// <summary>
        /// Cleared at the end of every insertPaymentDetailsintoRMS call, on both the success path
        /// and the exception path, so it holds entries for one run only.
        /// </summary>
        List<TripletVo> triplet4CreditDebit = new List<TripletVo>();
        /// <summary>
        /// Set to 210 once the report header is written, which is the sum of the column widths
        /// 14+10+14+14+64+18+18+12+18+18+10. It is reset to 0 when the run ends.
        /// </summary>
        private int seperatorLength = 0;
        /// <summary>
        /// Last cart handed to processing. The catch block in insertPaymentDetailsintoRMS puts it
        /// in the error message to identify the cart that failed.
        /// </summary>
        private int cartId = 0;
        /// <summary>
        /// Set by insertDetailsInRMS to the UserId of a cart creator whose MainframeUserId is
        /// blank. When non-empty, the exception handler appends a note naming that user to the
        /// error message. It is not cleared at the end of a run.
        /// </summary>
        String userIdOfMainFrameUserIdBlank = String.Empty;

        /// <summary>
        /// Only stores the injected collaborators; no other work happens at construction.
        /// </summary>
        public RMSServiceImpl(MvWebPayDao mvWebPayDao,
            ICartQueryService iCartQueryService,
            EntInvoiceDao entInvoiceDao,
            IMvUserQueryService iMvUserQueryService,
            CdLocationDao cdLocationDao,
            PermitSuppDao permitSuppDao,
            McsDenialFeeDetailDao mcsDenialFeeDetailDao,
            AccountingControlDao accountingControlDao,
            AccountingEntryAliasDao accountingEntryAliasDao,
            AccountingEntryDao accountingEntryDao,
            AccountingEntryItemDao accountingEntryItemDao,
            AccountingTransactionAliasDao accountingTransactionAliasDao,
            AccountingTransactionDao accouningTransactionDao,
            McsRmsBatchDao mcsRmsBatchDao,
            EntRMSActivityService entRMSActivityService,
            IRPRMSActivityService irpRMSActivityService,
            OORMSActivityService ooRMSActivityService
        )
        {
            _mvWebPayDao = mvWebPayDao;
            _iCartQueryService = iCartQueryService;
            _entInvoiceDao = entInvoiceDao;
            _iMvUserQueryService = iMvUserQueryService;
            _cdLocationDao = cdLocationDao;
            _permitSuppDao = permitSuppDao;
            _mcsDenialFeeDetailDao = mcsDenialFeeDetailDao;
            _accountingControlDao = accountingControlDao;
            _accountingEntryAliasDao = accountingEntryAliasDao;
            _accountingEntryDao = accountingEntryDao;
            _accountingEntryItemDao = accountingEntryItemDao;
            _accountingTransactionAliasDao = accountingTransactionAliasDao;
            _accountingTransactionDao = accouningTransactionDao;
            _mcsRmsBatchDao = mcsRmsBatchDao;
            _entRMSActivityService = entRMSActivityService;
            _irpRMSActivityService = irpRMSActivityService;
            _ooRMSActivityService = ooRMSActivityService;
        }

        /// <summary>
        /// Entry point for a payment run. Returns a response whose ErrorCode is 0 and SuccessFlag
        /// is true when the flow completes. Any exception is caught, logged and turned into
        /// ErrorCode 1 instead of propagating.
        /// </summary>
        public RMSResponseDto insertPaymentDetailsintoRMS(RMSRequestDto request)
        {
            logger.debug("Entering RMSServiceImpl.insertPaymentDetailsintoRMS()");
            logger.info("Entering RMSServiceImpl.insertPaymentDetailsintoRMS()");
            RMSResponseDto responseDto = new RMSResponseDto();
            responseDto.RmsBatchResponse = new BatchResponse();
            responseDto.RmsBatchResponse.SuccessFlag = false;
            // The original request is attached to the batch response so the final report shows the
            // inputs the run started from.
            responseDto.RmsBatchResponse.AddPara("request", request);
            var batchLogger = new BatchLogger("RmsBatchProcessDetails");
            batchLogger.CommonProcess("Entering insertPaymentDetailsintoRMS().");
            // Applied to every TransactionScope in this method. TimeSpan(0, m, 0) is m minutes, so
            // a setting of 5 lets each scope run for five minutes.
            var txOptions = new TransactionOptions()
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0)
            };
            try
            {
                responseDto.RmsBatchResponse.Info.AppendLine("Entered in RMSServiceImpl.insertPaymentDetailsintoRMS()");
                responseDto.RmsBatchResponse.Info.AppendLine("Process Date : " + request.PaymentDate.ToString());
                Boolean isRecordExists = false;
                // A run needs a real payment date, a positive cart id, or both. Otherwise it falls
                // through to the "No Records found." error branch below.
                if (request.PaymentDate != DateTime.MinValue || request.CartId > 0)
                {
                    responseDto.RmsBatchResponse.Info.AppendLine();
                    // Each header cell is centred in a fixed width that matches the data rows
                    // written later, so the separator row below must use the same widths.
                    responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("CART ID", 10) + StringUtil.center("INVOICE NO.", 14)
                        + StringUtil.center("PAYMENT DATE", 14) + StringUtil.center("ADDITION. INFO", 64) + StringUtil.center("CRED. AMT. CAD", 18) + StringUtil.center("DEBT. AMT. CAD", 18) + StringUtil.center("MATCH CAD", 12)
                        + StringUtil.center("CRED. AMT. USD", 18) + StringUtil.center("DEBT. AMT. USD", 18) + StringUtil.center("MATCH USD", 10));
                    responseDto.RmsBatchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("_______", 10) + StringUtil.center("___________", 14)
                        + StringUtil.center("____________", 14) + StringUtil.center("______________", 64) + StringUtil.center("______________", 18) + StringUtil.center("______________", 18) + StringUtil.center("_________", 12)
                        + StringUtil.center("______________", 18) + StringUtil.center("______________", 18) + StringUtil.center("_________", 10));
                    seperatorLength = 210;
                    // With both inputs, the cart lookup is constrained by id and payment date. A
                    // cart paid on another date yields null and an error response.
                    if (request.CartId > 0 && request.PaymentDate != DateTime.MinValue) // when both given -- > for both individual
                    {
                        MvCartDto mvCartDto = _accountingTransactionDao.getMvCartDto(request.CartId, request.PaymentDate);
                        if (mvCartDto != null)
                        {
                            // Required joins an ambient transaction if one exists. Otherwise it
                            // starts a new one that commits only when Complete is reached, so an
                            // exception in insertDetailsInRMS rolls back that cart's writes.
                            using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                            {
                                cartId = mvCartDto.CartId;
                                responseDto.RmsBatchResponse.TotalRecords = 1;
                                insertDetailsInRMS(mvCartDto, request, responseDto, ref isRecordExists);
                                txScope.Complete();
                            }
                        }
                        else
                        {
                            responseDto.ErrorCode = 1;
                            responseDto.ErrorMsg = "No Records found for given inputs.";
                        }
                    }
                    else if (request.CartId > 0)
                    {
                        MvCartDto mvCart = _accountingTransactionDao.getMvCartDto(request.CartId);
                        if (mvCart != null)
                        {
                            using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                            {
                                cartId = mvCart.CartId;
                                responseDto.RmsBatchResponse.TotalRecords = 1;
                                // The request has no date in this mode, so the cart's payment date
                                // is copied in. ConvertToMcsRmsBatchDto then uses it for FinPayDt
                                // and for the scan-number lookup.
                                request.PaymentDate = mvCart.FinPayDt;
                                insertDetailsInRMS(mvCart, request, responseDto, ref isRecordExists);
                                txScope.Complete();
                            }
                        }
                        else
                        {
                            responseDto.ErrorCode = 1;
                            responseDto.ErrorMsg = "No Records found for given cartId " + request.CartId.ToString() + ".";
                        }
                    }
                    else
                    {
                        // Date-only mode processes every cart returned for that payment date, in
                        // blocks.
                        List<MvCartDto> mvCartDtos = _accountingTransactionDao.getCartDtoList(request.PaymentDate);
                        // TotalRecords counts every cart for the date, including carts later
                        // skipped for missing invoices.
                        responseDto.RmsBatchResponse.TotalRecords = mvCartDtos.Count;
                        if (mvCartDtos.Count > 0)
                        {
                            int totalCartCount = mvCartDtos.Count;
                            int blockSize = StringUtil.ConvertToInt(UtilSettings.RMSBlock);
                            // Number of blocks, rounded up. For example, 25 carts with a block
                            // size of 10 gives ceil(2.5) = 3 blocks. A block size of 0 makes the
                            // decimal division throw.
                            int loopCount = Convert.ToInt32(Math.Ceiling((decimal)totalCartCount / (decimal)blockSize));
                            try
                            {
                                for (int loopI = 1; loopI <= loopCount; loopI++)
                                {
                                    // Each block gets its own scope. Unless an ambient transaction
                                    // exists, blocks that already completed stay committed if a
                                    // later block throws.
                                    using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                                    {                                        
                                        // One-based bounds of this block. With block size 10,
                                        // block 3 covers indexes 21 to 30, and with 25 carts the
                                        // loop breaks at index 26.
                                        int beginCnt = ((loopI - 1) * blockSize) + 1;
                                        int endCnt = loopI * blockSize;
                                        for (int index = beginCnt; index <= endCnt; index++)
                                        {
                                            if (index <= totalCartCount)
                                            {
                                                MvCartDto mvCartDto = mvCartDtos[index - 1];
                                                cartId = mvCartDto.CartId;
                                                // Set when any invoice linked to the cart cannot be
                                                // fetched. The whole cart is then skipped, because
                                                // insertDetailsInRMS sums InvoiceAmtDueCad from
                                                // every invoice without a null check.
                                                Boolean isExits = false;
                                                List<MvCartInvPayDto>
                                                    mvCartInvPayDtos = _iCartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(mvCartDto.CartId, 0);
                                                foreach (MvCartInvPayDto mvCartInvPay in mvCartInvPayDtos)
                                                {
                                                    var invoice = _entInvoiceDao.fetchInvDtls(mvCartInvPay.InvId, "");
                                                    if (invoice == null)
                                                    {
                                                        responseDto.RmsBatchResponse.Info.Append("Invoice record not found for the Invoice: " + mvCartInvPay.InvId + " and Cart: " + mvCartDto.CartId);
                                                        isExits = true;
                                                    }
                                                }
                                                if (!isExits)
                                                {
                                                    insertDetailsInRMS(mvCartDto, request, responseDto, ref isRecordExists);
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        // Reached only if no cart in the block threw, so one
                                        // failing cart rolls back the whole block, not just
                                        // itself.
                                        txScope.Complete();
                                    }                                    
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message is concatenated without a separator. The outer catch
                                // turns this into the error response.
                                throw new Exception("Exception in RMSServiceImpl.insertPaymentDetailsintoRMS()" + ex.Message);
                            }
                            // Only the date-batch path prints payment-date totals, and only after
                            // every block has been processed.
                            printPaymentDateTotalInLogger(responseDto);
                        }
                        else
                        {
                            // An empty date leaves ErrorCode at 0, so this case still ends with
                            // SuccessFlag true and only a message to the user.
                            responseDto.RmsBatchResponse.MessageToUser = "No Records found for Payment Date " + StringUtil.DateToString(request.PaymentDate) + ".";
                        }
                    }
                }
                else
                {
                    responseDto.ErrorCode = 1;
                    responseDto.ErrorMsg = "No Records found.";
                }
                if (responseDto.ErrorCode == 0)//No Error Happend. Flow was good.
                {
                    responseDto.RmsBatchResponse.SuccessFlag = true;
                    batchLogger.CommonProcess(responseDto.ErrorCode + "- No Error(s) found. Process executed successfully.");
                }
                else
                {
                    batchLogger.CommonProcess(responseDto.ErrorCode.ToString());
                    batchLogger.CommonProcess(responseDto.ErrorMsg);
                }
                // isRecordExists becomes true only when insertAccountingEntryDetails reports at
                // least one record for some cart. Skipped, already-batched or entry-less carts all
                // lead to the "No Data Found." line.
                if (!isRecordExists)
                {
                    responseDto.RmsBatchResponse.Info.AppendLine();
                    responseDto.RmsBatchResponse.Info.AppendLine("No Data Found.");
                }
                responseDto.RmsBatchResponse.Info.AppendLine();
                responseDto.RmsBatchResponse.Info.AppendLine("Exiting from RMSServiceImpl.insertPaymentDetailsintoRMS()");
                batchLogger.CommonProcess(responseDto.RmsBatchResponse.toString());
                batchLogger.CommonProcess("End - RMSServiceImpl.insertPaymentDetailsintoRMS().");
                // Run-level state is reset here and in the catch block, so the next call on this
                // instance starts with an empty triplet list and width 0.
                seperatorLength = 0;
                triplet4CreditDebit.Clear();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in RMSServiceImpl.insertPaymentDetailsintoRMS():" + ex);
                responseDto.ErrorCode = 1;
                // cartId is the last cart assigned before the failure. In batch mode this is the
                // cart being processed when the exception was raised.
                responseDto.ErrorMsg = ex.Message + " for CartID = " + cartId;
                if (userIdOfMainFrameUserIdBlank != String.Empty)
                {
                    responseDto.ErrorMsg = responseDto.ErrorMsg + ", Mainframe Userid should be required for user '" + userIdOfMainFrameUserIdBlank + "'";
                }
                responseDto.RmsBatchResponse.SuccessFlag = false;
                seperatorLength = 0;
                triplet4CreditDebit.Clear();
                batchLogger.CommonProcess("Exception in RMSServiceImpl.insertPaymentDetailsintoRMS()");
                batchLogger.CommonProcess(responseDto.ErrorCode.ToString());
                batchLogger.CommonProcess(responseDto.ErrorMsg);
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                responseDto.RmsBatchResponse.Info.Append("Exception while RMSServiceImpl.insertPaymentDetailsintoRMS()" + ex.Message);
                responseDto.RmsBatchResponse.InsertException(ex);
                // Returns from inside the catch. The finally block still runs first, so the batch
                // log file is written on failure too.
                return responseDto;
            }
            finally
            {
                batchLogger.CommonProcess("Exiting RMSServiceImpl.insertPaymentDetailsintoRMS().");
                // Writes the accumulated batch log to its file on every exit path, success or
                // failure.
                if (batchLogger != null) batchLogger.DisplayLogByDiffFileNameSingFolder("RMSBatchProcess_Payment");
            }
            logger.debug("Exiting RMSServiceImpl.insertPaymentDetailsintoRMS()");
            logger.info("Exiting RMSServiceImpl.insertPaymentDetailsintoRMS()");
            return responseDto;
        }

        /// <summary>
        /// Builds the batch record for one cart, with status START and RecordCount 0.
        /// insertDetailsInRMS later updates the record to PROCESSED with the real count.
        /// </summary>
        private McsRmsBatchDto ConvertToMcsRmsBatchDto(int Id, RMSRequestDto RMSRequest)
        {
            McsRmsBatchDto modelDto = new McsRmsBatchDto();
            modelDto.CmcsId = Id;
            modelDto.RecordCount = 0;
            int scanNo = 0;
            scanNo = RMSRequest.SacnNo;
            // Each mode sets both RequestType and FinPayDt. DEPOSIT takes its date from DepositDt,
            // and every other listed mode takes PaymentDate. A mode matching none of the branches
            // leaves both at their defaults.
            if (RMSRequest.Mode.Equals(RMSRequestTypes.SUPPLEMENT))
            {
                modelDto.RequestType = RMSRequestTypes.SUPPLEMENT;
                modelDto.FinPayDt = RMSRequest.PaymentDate;
            }
            else if (RMSRequest.Mode.Equals(RMSRequestTypes.DEPOSIT))
            {
                modelDto.RequestType = RMSRequestTypes.DEPOSIT;
                modelDto.FinPayDt = RMSRequest.DepositDt;
            }
            else if (RMSRequest.Mode.Equals(RMSRequestTypes.STORED_CREDIT))
            {
                modelDto.RequestType = RMSRequestTypes.STORED_CREDIT;
                modelDto.FinPayDt = RMSRequest.PaymentDate;
            }
            else if (RMSRequest.Mode.Equals(RMSRequestTypes.REFUND))
            {
                modelDto.RequestType = RMSRequestTypes.REFUND;
                modelDto.FinPayDt = RMSRequest.PaymentDate;
            }
            else if (RMSRequest.Mode.Equals(RMSRequestTypes.AUDIT))
            {
                modelDto.RequestType = RMSRequestTypes.AUDIT;
                modelDto.FinPayDt = RMSRequest.PaymentDate;
            }
            // A scan number already on the request is reused. This is what lets every cart in one
            // batch run share a single scan number.
            if (scanNo > 0)
            {
                modelDto.ScanNbr = scanNo;
            }
            else
            {
                if (StringUtil.equalsIgnoreCaseOr(RMSRequest.Mode, RMSRequestTypes.SUPPLEMENT, RMSRequestTypes.STORED_CREDIT, RMSRequestTypes.REFUND, RMSRequestTypes.AUDIT))
                {
                    // The next scan number is looked up by the same date that FinPayDt was taken
                    // from: PaymentDate here, DepositDt for deposits.
                    scanNo = _accountingTransactionDao.getNextScanNbr(RMSRequest.PaymentDate);
                }
                else if (RMSRequest.Mode.Equals(RMSRequestTypes.DEPOSIT))
                {
                    scanNo = _accountingTransactionDao.getNextScanNbr(RMSRequest.DepositDt);
                }
                modelDto.ScanNbr = scanNo;
                // Written back to the request, so the following carts of the same run take the
                // branch above. For example, if the first cart gets scan 7, every later cart also
                // gets 7. A mode matching neither branch leaves scanNo at 0.
                RMSRequest.SacnNo = scanNo;
            }
            modelDto.Status = RMSBatchStatus.START;
            modelDto.LastUpdTs = DateTime.Now;
            modelDto.LastUpdUserid = "RMS";
            return modelDto;
        }

        /// <summary>
        /// Writes one cart's batch record, accounting transaction, aliases and entries. Exceptions
        /// here are logged and rethrown, so the caller does not complete its transaction scope.
        /// </summary>
        private void insertDetailsInRMS(MvCartDto cartDto, RMSRequestDto request, RMSResponseDto responseDto, ref Boolean isRecordExits)
        {
            logger.debug("Entering RMSServiceImpl.insertDetailsInRMS()");
            try
            {
                // Writes nothing when the batch table already records this cart for this mode, so
                // re-running a date does not post a cart twice.
                if (NotExistInMcsRMSBatch(cartDto.CartId, request.Mode))
                {
                    //Insert Mcs Rms Batch record for supplement or dp
                    McsRmsBatchDto mcsRmsBatchDto = ConvertToMcsRmsBatchDto(cartDto.CartId, request);
                    // The batch row is inserted before the transaction rows. Its ScanNbr, set
                    // during conversion, is stamped on the accounting transaction below.
                    _mcsRmsBatchDao.insertMcsRmsBatchDto(mcsRmsBatchDto);
                    //Insert AccountingTransaction
                    MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(cartDto.CreateUserid);
                    // A blank mainframe id is remembered before the Substring call below. If that
                    // call then throws on the empty value, the outer error message can name the
                    // user.
                    if (mvUserDto.MainframeUserId.Trim() == String.Empty)
                    {
                        userIdOfMainFrameUserIdBlank = mvUserDto.UserId;
                    }
                    // The operator identifier is only the last character of the mainframe user id.
                    // For a value of length n, Substring(n - 1) returns one character.
                    var operatorId = mvUserDto.MainframeUserId.Substring((mvUserDto.MainframeUserId).Length - 1);
                    var acctTransactionDto = convertToAccountingTransactionDto(request, cartDto.LocId.ToString(), operatorId, mcsRmsBatchDto.ScanNbr, cartDto);
                    _accountingTransactionDao.insertAccountingTransactionDto(acctTransactionDto);
                    // Uses the Id read from the DTO after the insert. The SourceIdentifier built
                    // during conversion is therefore completed only after the row exists, and is
                    // saved with the update that follows.
                    String last3Digits = getLast3DigitsOfAccountingTransactionId(acctTransactionDto.Id);
                    //Insert to accountingtransactionalias
                    acctTransactionDto.SourceIdentifier += last3Digits;
                    _accountingTransactionDao.updateAccountingTransactionDto(acctTransactionDto);
                    List<AccountingTransactionAliasDto> accountingTransactionAliasDtos = new List<AccountingTransactionAliasDto>();
                    decimal amountToBePaid = 0;
                    List<MvCartInvPayDto> mvCartInvPayDtos = _iCartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartDto.CartId, 0);
                    // Sums the CAD amount due across every invoice in the cart. A negative total
                    // marks the cart as a refund.
                    foreach (MvCartInvPayDto mvCartInvPay in mvCartInvPayDtos)
                    {
                        var invoice = _entInvoiceDao.fetchInvDtls(mvCartInvPay.InvId, "");
                        amountToBePaid += invoice.InvoiceAmtDueCad;
                    }
                    AccountingTransactionAliasDto accountingTransactionAliasDto1 = null;
                    // A refund gets an extra alias of type "J" with the text "REFUND", and it is
                    // placed ahead of the account alias in the list passed to the entry step.
                    if (amountToBePaid < 0)
                    {
                        accountingTransactionAliasDto1 = new AccountingTransactionAliasDto();
                        accountingTransactionAliasDto1.AlternateIdentifier = "REFUND";
                        accountingTransactionAliasDto1.AliasTypeIdentifier = "J";
                        accountingTransactionAliasDto1.AccountingTransactionId = acctTransactionDto.Id;
                        _accountingTransactionAliasDao.insertAccountingTransactionAliasDto(accountingTransactionAliasDto1);
                        accountingTransactionAliasDtos.Add(accountingTransactionAliasDto1);
                    }
                    // Every processed cart gets an alias of type "O" carrying its customer account
                    // number, linked to the transaction just inserted.
                    AccountingTransactionAliasDto accountingTransactionAliasDto2 = convertToAccountingTransactionAliasDto(cartDto.Can);
                    accountingTransactionAliasDto2.AccountingTransactionId = acctTransactionDto.Id;
                    _accountingTransactionAliasDao.insertAccountingTransactionAliasDto(accountingTransactionAliasDto2);
                    accountingTransactionAliasDtos.Add(accountingTransactionAliasDto2);
                    // The aliases built above are passed along with the transaction and cart. The
                    // returned count decides both isRecordExits and the batch RecordCount.
                    int totalNoOfRecordsFound = insertAccountingEntryDetails(acctTransactionDto, accountingTransactionAliasDtos, cartDto, responseDto);
                    if (totalNoOfRecordsFound > 0)
                    {
                        isRecordExits = true;
                    }
                    mcsRmsBatchDto.Status = RMSBatchStatus.PROCESSED;
                    mcsRmsBatchDto.RecordCount = totalNoOfRecordsFound + 2; //We are inserting one record in cmcs_rms_batch table with status "S" and adding one more record for status "P"
                    mcsRmsBatchDto.LastUpdUserid = "RMS";
                    mcsRmsBatchDto.LastUpdTs = DateTime.Now;
                    _mcsRmsBatchDao.updateMcsRmsBatchDto(mcsRmsBatchDto);
                    // Overwritten for each cart, so after a batch run the response holds the scan
                    // number of the last cart processed.
                    responseDto.ScanNbr = mcsRmsBatchDto.ScanNbr;
                }                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in RMSServiceImpl.insertDetailsInRMS():" + ex);
                // Rethrows after logging, which skips Complete in the caller's scope and rolls
                // back this cart's writes together with the rest of the scope.
                throw;
            }
            logger.debug("Exiting RMSServiceImpl.insertDetailsInRMS()");
        }

        private String getLast3DigitsOfAccountingTransactionId(int accTransId)
        {
            // The lookahead (?!.{4}) matches only where fewer than four characters remain, so the
            // match is the last three digits at most. For example, 12345 gives "345", and 7 gives
            // "7", padded to "007".
            string last3ChAccountingTransactionId = Regex.Match(accTransId.ToString(), @"(?!.{4}).*").Value.PadLeft(3, '0');
            return last3ChAccountingTransactionId;
        }

        /// <summary>
        /// officeId is the cart's location id as text. It picks the region, the channel and, with
        /// the program area, the office written on the transaction.
        /// </summary>
        private AccountingTransactionDto convertToAccountingTransactionDto(RMSRequestDto request, String officeId, String operatorId, int scanNbr, MvCartDto cartDto)
        {
            CdLocationDto cdLocationDto = _cdLocationDao.getCdLocationDto(officeId);
            AccountingTransactionDto accountingTransactionDto = new AccountingTransactionDto();
            string tempOfficeId = string.Empty;
            // O/O carts sold through the web location are filed under a separate RMS office. The
            // channel check below still compares the original officeId.
            if (cartDto.ProgramArea.Equals("O/O") && officeId.Equals(UtilSettings.WebUserLocation))
            {
                tempOfficeId = Constants.WeblocationOOForRMS;
            }
            else
            {
                tempOfficeId = officeId;
            }
            accountingTransactionDto.OfficeIdentifier = tempOfficeId.PadLeft(3, '0');
            accountingTransactionDto.OperatorIdentifier = operatorId;
            accountingTransactionDto.SourceEffectiveDate = cartDto.FinPayDt;
            accountingTransactionDto.SourceBusinessDate = cartDto.FinPayDt;
            accountingTransactionDto.SourceSystemDatetime = cartDto.FinPayDt;
            // The office is padded to three digits, and the date comes from the cart's payment
            // date. For example, office "5" and cart 88 give "ON005", then the eight-digit date,
            // then "C88". insertDetailsInRMS later appends the last three digits of the
            // transaction Id.
            accountingTransactionDto.SourceIdentifier = "ON" + tempOfficeId.PadLeft(3, '0') + cartDto.FinPayDt.ToString("yyyyMMdd") + "C" + cartDto.CartId.ToString();
            if (cartDto.ProgramArea.Equals("O/O"))
            {
                accountingTransactionDto.TransactionDesc = Constants.OO_SALE;
            }
            else
            {
                accountingTransactionDto.TransactionDesc = Constants.CAB_CARD_SALE;
            }

            // Falls back to region "C" when no location row is found for the office.
            accountingTransactionDto.MtoRegionIdentifier = cdLocationDto != null ? cdLocationDto.Region : "C"; //In sample outbound data for refund "C" and for CAB R1
            accountingTransactionDto.ServiceProvideerIdentifier = "MT";
            accountingTransactionDto.CompanyIdentifier = "01";
            // The channel depends only on whether the office is the web user location, regardless
            // of program area.
            if (officeId.Equals(UtilSettings.WebUserLocation))
            {
                accountingTransactionDto.ChannelTypeIdentifier = "INTERNET";
            }
            else
            {
                accountingTransactionDto.ChannelTypeIdentifier = "OTC";
            }
            // "06" is used for O/O carts and "04" for all others, the same split that chose
            // TransactionDesc above.
            if (cartDto.ProgramArea == "O/O")
            {
                accountingTransactionDto.BusinessProgramIdentifier = "06";
            }
            else
            {
                accountingTransactionDto.BusinessProgramIdentifier = "04";
            }
            accountingTransactionDto.SourceSystemIdentifier = "IRP";
            accountingTransactionDto.UpdateDatetime = System.DateTime.Now;
            accountingTransactionDto.UpdateUser = "RMS";
            accountingTransactionDto.ScanNumber = scanNbr;
            accountingTransactionDto.RmsOfficeIdentifier = "4";
            accountingTransactionDto.StatusCode = RMSAccountTransactionStatus.NEW;
            return accountingTransactionDto;
        }

        /// <summary>
        /// Builds an accounting transaction from an escrow record instead of a cart. Dates come
        /// from TransDt, the app type replaces the program area, and TransactionDesc is always
        /// CAB_CARD_SALE.
        /// </summary>
        private AccountingTransactionDto convertRefundToAccountingTransactionDto(RMSRequestDto request, String officeId, String operatorId, int scanNbr, MvCustCrEscrowDto escrowDto)
        {
            CdLocationDto cdLocationDto = _cdLocationDao.getCdLocationDto(officeId);
            var accountingTransactionDto = new AccountingTransactionDto();
            string tempOfficeId = string.Empty;
            if (escrowDto.AppType.Equals("O/O") && officeId.Equals(UtilSettings.WebUserLocation))
            {
                tempOfficeId = Constants.WeblocationOOForRMS;
            }
            else
            {
                tempOfficeId = officeId;
            }
            accountingTransactionDto.OfficeIdentifier = tempOfficeId.PadLeft(3, '0');
            accountingTransactionDto.OperatorIdentifier = operatorId;
            accountingTransactionDto.SourceEffectiveDate = escrowDto.TransDt;
            accountingTransactionDto.SourceBusinessDate = escrowDto.TransDt;
            accountingTransactionDto.SourceSystemDatetime = escrowDto.TransDt;
            // Uses "CI" followed by the customer account number where the cart version uses "C"
            // followed by the cart id.
            accountingTransactionDto.SourceIdentifier = "ON" + tempOfficeId.PadLeft(3, '0') + escrowDto.TransDt.ToString("yyyyMMdd") + "CI" + escrowDto.Can.ToString();
            accountingTransactionDto.TransactionDesc = Constants.CAB_CARD_SALE;
            accountingTransactionDto.MtoRegionIdentifier = cdLocationDto != null ? cdLocationDto.Region : "C"; //In sample outbound data for refund "C" and for CAB R1
            accountingTransactionDto.ServiceProvideerIdentifier = "MT";
            accountingTransactionDto.CompanyIdentifier = "01";
            if (officeId.Equals(UtilSettings.WebUserLocation))
            {
                accountingTransactionDto.ChannelTypeIdentifier = "INTERNET";
            }
            else
            {
                accountingTransactionDto.ChannelTypeIdentifier = "OTC";
            }
            if (escrowDto.AppType.Equals("O/O"))
            {
                accountingTransactionDto.BusinessProgramIdentifier = "06";
            }
            else
            {
                accountingTransactionDto.BusinessProgramIdentifier = "04";
            }
            accountingTransactionDto.SourceSystemIdentifier = "IRP";
            accountingTransactionDto.UpdateDatetime = System.DateTime.Now;
            accountingTransactionDto.UpdateUser = "RMS";
            accountingTransactionDto.ScanNumber = scanNbr;
            accountingTransactionDto.RmsOfficeIdentifier = "4";
            accountingTransactionDto.StatusCode = RMSAccountTransactionStatus.NEW;
            return accountingTransactionDto;
        }

        /// <summary>
        /// Produces the same field values as convertRefundToAccountingTransactionDto for the same
        /// inputs. The only difference is that the web-location test is written with == instead of
        /// Equals, which compares strings the same way.
        /// </summary>
        private AccountingTransactionDto convertToAccountingTransactionDtoForCanCelPayment(RMSRequestDto request, String officeId, String operatorId, int scanNbr, MvCustCrEscrowDto escrowDto)
        {
            CdLocationDto cdLocationDto = _cdLocationDao.getCdLocationDto(officeId);
            var accountingTransactionDto = new AccountingTransactionDto();
            string tempOfficeId = string.Empty;
            if (escrowDto.AppType.Equals("O/O") && officeId == UtilSettings.WebUserLocation)
            {
                tempOfficeId = Constants.WeblocationOOForRMS;
            }
            else
            {
                tempOfficeId = officeId;
            }
            accountingTransactionDto.OfficeIdentifier = tempOfficeId.PadLeft(3, '0');
            accountingTransactionDto.OperatorIdentifier = operatorId;
            accountingTransactionDto.SourceEffectiveDate = escrowDto.TransDt; //(for CANCE ESCROW)
            accountingTransactionDto.SourceBusinessDate = escrowDto.TransDt; //(for CANCE ESCROW)
            accountingTransactionDto.SourceSystemDatetime = escrowDto.TransDt; //(for CANCE ESCROW)
            accountingTransactionDto.SourceIdentifier = "ON" + tempOfficeId.PadLeft(3, '0') + escrowDto.TransDt.ToString("yyyyMMdd") + "CI" + escrowDto.Can.ToString();
            accountingTransactionDto.TransactionDesc = Constants.CAB_CARD_SALE;
            accountingTransactionDto.MtoRegionIdentifier = cdLocationDto != null ? cdLocationDto.Region : "C"; //In sample outbound data for refund "C" and for CAB R1
            accountingTransactionDto.ServiceProvideerIdentifier = "MT";
            accountingTransactionDto.CompanyIdentifier = "01";
            if (officeId.Equals(UtilSettings.WebUserLocation))
            {
                accountingTransactionDto.ChannelTypeIdentifier = "INTERNET";
            }
            else
            {
                accountingTransactionDto.ChannelTypeIdentifier = "OTC";
            }
            if (escrowDto.AppType.Equals("O/O")) //  CANCE ESCROW
            {
                accountingTransactionDto.BusinessProgramIdentifier = "06";
            }
            else
            {
                accountingTransactionDto.BusinessProgramIdentifier = "04";
            }
            accountingTransactionDto.SourceSystemIdentifier = "IRP";
            accountingTransactionDto.UpdateDatetime = System.DateTime.Now;
            accountingTransactionDto.UpdateUser = "RMS";
            accountingTransactionDto.ScanNumber = scanNbr;
            accountingTransactionDto.RmsOfficeIdentifier = "4";
            accountingTransactionDto.StatusCode = RMSAccountTransactionStatus.NEW;
            return accountingTransactionDto;
        }

        /// <summary>
        /// The returned alias has no AccountingTransactionId. The caller must set it before
        /// inserting.
        /// </summary>
        private AccountingTransactionAliasDto convertToAccountingTransactionAliasDto(int accountNbr)
        {
            AccountingTransactionAliasDto acctTransactionAliasDt0 = new AccountingTransactionAliasDto();
            acctTransactionAliasDt0.AlternateIdentifier = accountNbr.ToString();
            acctTransactionAliasDt0.AliasTypeIdentifier = "O";
            return acctTransactionAliasDt0;
        }

        /// <summary>
        /// Maps a pay type to a four-digit account code, with the UI-prefixed types commented as
        /// credit and the CI-prefixed types as debit. Several types share a code: CICSH, CICHQ,
        /// CICEF and CIEFT all give "0011". Any unlisted pay type, including null, falls to "0000".
        /// </summary>
        private String getAccountCode(String payType)
        {
            String accountCode = "";
            switch (payType)
            {
                case "UICSH":
                case "UICHQ":
                    accountCode = "0017"; //Credit
                    break;
                case "CICSH":
                case "CICHQ":
                    accountCode = "0011"; //Debit
                    break;
                case "CIIPR":
                    accountCode = "0181"; //Debit
                    break;
                case "UIIPR":
                    accountCode = "0182"; //Credit
                    break;
                case "CIISC":
                    accountCode = "0185"; //Debit
                    break;
                case "UIISC":
                    accountCode = "0186"; //Credit
                    break;
                case "CIOPR":
                    accountCode = "0184"; //Debit
                    break;
                case "CIOSC":
                    accountCode = "0183"; //Debit
                    break;
                case "CICEF":
                    accountCode = "0011"; //Debit
                    break;
                case "UICEF":
                    accountCode = "0017"; //Credit
                    break;
                case "CIEFT":
                    accountCode = "0011"; //Debit
                    break;
                case "UIEFT":
                    accountCode = "0017"; //Credit
                    break;
                default:
                    accountCode = "0000";
                    break;
            }
            return accountCode;
        }

        /// <summary>
        /// Deposit version of the pay-type map. It covers only the cash, cheque and CEF types,
        /// giving "0077" for credit and "0071" for debit. The IPR, ISC, OPR, OSC and EFT types, and
        /// any unknown value, give "0000".
        /// </summary>
        private String getAccountCodeForDeposit(String payType)
        {
            String accountCode = "";
            switch (payType)
            {
                case "UICSH":
                case "UICHQ":
                    accountCode = "0077"; //Credit
                    break;
                case "CICSH":
                case "CICHQ":
                    accountCode = "0071"; //Debit
                    break;
                case "UICEF":
                    accountCode = "0077"; //Credit
                    break;
                case "CICEF":
                    accountCode = "0071"; //Debit
                    break;
                default:
                    accountCode = "0000";
                    break;
            }
            return accountCode;
        }
    }
}
