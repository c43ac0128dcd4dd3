/*
 * Payment-side checks and actions for a cashiering session. validateBusinessDayCashDrawer decides
 * whether a user may take payments by checking the location's business day and the open cash
 * drawers, and returns messages instead of throwing for business failures. searchPayment and
 * validateRecordForCancel read carts and reconciliation data and report results through a
 * CelticMap, while getOpenCartGivenUserId and getPrepaidEscrowDto are thin lookups. The two cancel
 * methods fill the supplied SessionContext from their arguments and then run a transaction-log
 * backout inside a ReadCommitted TransactionScope. Every public method except searchPayment logs
 * unexpected exceptions as fatal and rethrows them wrapped, keeping the original as the inner
 * exception.
 */
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        /// <summary>
        /// Collects every applicable message rather than stopping at the first one, so the caller
        /// receives the full set. A caller is internal when it is the batch office user or when its
        /// MvUser record has UserType "I". Any other caller is checked against the shared web user,
        /// the IRP and O/O web users and the web location, not its own id and location.
        /// </summary>
        public AppErrors validateBusinessDayCashDrawer(string userId, string locationId, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering PaymentCommandService.validateBusinessDayCashDrawer()");

            string IRPuserID = string.Empty;
            string OOUserID = string.Empty;
            try
            {
                 // The batch office user is internal without a user lookup. Any other id must
                 // resolve to an MvUser record, because its UserType is read directly.
                 if (StringUtil.equalsIgnoreCase(userId, Constants.UtilSettings.BatchOfficeUserId))
                {
                    context.IsInternal = true;
                }
                else
                {
                    MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userId);
                    context.IsInternal = mvUserDto.UserType == "I" ? true : false;
                }

                // For external callers, the id and location passed in are replaced, so the checks
                // below run against the web accounts. For internal callers, IRPuserID and OOUserID
                // stay empty.
                if (!context.IsInternal)
                {
                    userId = Constants.UtilSettings.WebUserId;
                    IRPuserID = Constants.UtilSettings.webUserIDIRP;
                    OOUserID = Constants.UtilSettings.webUserIDOO;
                    locationId = Constants.UtilSettings.WebUserLocation;
                }

                CdLocationDto cdLocationDto = null;
                List<MvBusinessDayDto> busDays = null;
                // Business days in status "O" or "P" are fetched with DateTime.MinValue as the
                // date argument. Only the first row returned is examined below.
                string[] passedStatuses = { "O", "P" };
                busDays = _mvBusinessDayDao.fetchBusinessDay(locationId, DateTime.MinValue, passedStatuses);
                cdLocationDto = _CdLocationDao.getCdLocation(DateTime.Now, locationId);

              
                // With no qualifying business day, the message shows the first future business day
                // returned for the location, or today's date if there is none. Internal users get
                // ENTPAY06 with that date and the location name, and external users get the
                // generic ENTPAY169.
                if (busDays.Count == 0)

                {
                    List<MvBusinessDayDto> futureOpenedBussinessDay = _mvBusinessDayDao.getFutureBusinessDays(locationId, DateTime.Now);
                    string busDT = "";
                    if (futureOpenedBussinessDay != null && futureOpenedBussinessDay.Count > 0)
                    {
                        busDT = StringUtil.DateToString(futureOpenedBussinessDay[0].BusDt);

                    }
                    else
                    {
                        busDT = StringUtil.DateToString(DateTime.Now);

                    }

                    if (context.IsInternal)
                    {
                     appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY06", new string[] { busDT, cdLocationDto.LocName }));
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                    }
                    
                }
                
                if (busDays.Count > 0)
                {
                    // Only drawers in status "O" count here. For internal users the IRP and O/O
                    // ids are empty strings, so only the first search decides the internal
                    // ENTPAY21 message.
                    List<MvCashDrDto> cashDrsDtos = _mvCashDrDao.searchByUserIdLocIdBusDtStatus(userId, DateTime.MinValue, locationId, "O");
                    List<MvCashDrDto> IRPcashDrsDtos = _mvCashDrDao.searchByUserIdLocIdBusDtStatus(IRPuserID, DateTime.MinValue, locationId, "O");
                    List<MvCashDrDto> OOcashDrsDtos = _mvCashDrDao.searchByUserIdLocIdBusDtStatus(OOUserID, DateTime.MinValue, locationId, "O");
                    if ((cashDrsDtos == null || cashDrsDtos.Count == 0) && context.IsInternal)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY21", new string[] { StringUtil.DateToString(busDays[0].BusDt) }));
                    }
                    // An external caller passes this check if either the IRP drawer or the O/O
                    // drawer is open. ENTPAY169 is added only when both are missing.
                    if ((IRPcashDrsDtos == null || IRPcashDrsDtos.Count == 0 ) && (OOcashDrsDtos == null || OOcashDrsDtos.Count == 0) && !context.IsInternal)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                    }

                    // An EndTs of DateTime.MinValue means the end time is not set, and the check
                    // is skipped. If the end time has already passed, ENTCASH05 is added.
                    if (busDays[0].EndTs != DateTime.MinValue)
                    {
                        if (busDays[0].EndTs < DateTime.Now)
                        {
                            String endTimeErroMesageType = Constants.UtilSettings.EndTime_Payment_ErrorMesageType_Warrring;
                            Boolean endTimeIsError = false;
                            // A setting of "Y" makes the ENTCASH05 message a non-error (warning)
                            // AppError. Any other value, including "N", makes it an error.
                            if (endTimeErroMesageType == "Y")
                            {
                                endTimeIsError = false;
                            }
                            else
                            {
                                endTimeIsError = true;
                            }
                            appErrors.addAppError(new Utility.Standard.Util.AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCASH05"), StringUtil.DateToString(busDays[0].BusDt), cdLocationDto.LocName), endTimeIsError));
                        }
                    }

                    // A business day whose StartTs is still in the future is reported with
                    // ENTCASH53, but only to internal users.
                    if (busDays[0].StartTs > DateTime.Now)
                    {
                        if (context.IsInternal)
                        {
                            appErrors.addAppError(new Utility.Standard.Util.AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCASH53"), StringUtil.DateToString(busDays[0].BusDt), StringUtil.DateTimeToString(busDays[0].StartTs))));
                        }
                    }

                }

                // These open or in-process drawer lookups affect the result only when no business
                // day was found. Unlike the business-day branch above, an external caller here
                // needs both the IRP and the O/O drawers: one null result is enough to add
                // ENTPAY169.
                MvCashDrDto employeCDDto = _mvCashDrDao.getOpenInprocessCashDrByUserId(userId);
                MvCashDrDto irpCDDto = _mvCashDrDao.getOpenInprocessCashDrByUserId(IRPuserID);
                MvCashDrDto ooCDDto = _mvCashDrDao.getOpenInprocessCashDrByUserId(OOUserID);
                if (busDays.Count == 0)
                {
                    if (employeCDDto == null && context.IsInternal)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY64"));
                    }
                    if ((irpCDDto == null || ooCDDto == null)  && !context.IsInternal)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                    }
                    // This early return skips the exit debug log. The final return is reached only
                    // when at least one business day exists.
                    return appErrors;
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception keeps the original as its inner exception and prefixes its
                // message with the method name.
                logger.fatal(" Exception in PaymentCommandService.validateBusinessDayCashDrawer(): ", ex);
                throw new Exception("Exception in PaymentCommandService.validateBusinessDayCashDrawer(): " + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.validateBusinessDayCashDrawer()");
            return appErrors;
        }


        /// <summary>
        /// Returns the open, non-expired cart chosen by the cart query service for this user, or
        /// whatever that service returns when there is none. Failures are logged and rethrown
        /// wrapped.
        /// </summary>
        public MvCartDto getOpenCartGivenUserId(string userId)
        {

           MvCartDto mvCartDto = null;
           try
           {
             
             mvCartDto = _CartQueryService.getOpenNotExpMaxCartByUserId(userId);
           }
           catch (Exception ex)
           {
              logger.fatal("Exception while fetching PaymentCommandService.getOpenCartGivenUserId() from database.", ex);
              throw new Exception("Exception while fetching PaymentCommandService.getOpenCartGivenUserId() from database." + ex.Message, ex);
            }
           return mvCartDto;
      }

        /// <summary>
        /// Wraps the single application type and payment type into one-element lists and asks the
        /// escrow DAO for available, processed prepaid escrow rows for the customer account and
        /// session ids.
        /// </summary>
        public List<MvCustCrEscrowDto> getPrepaidEscrowDto(int can, string paymentType, string appType ,List<int> sessionId)
        {
            logger.debug("Entering PaymentCommandService.getPrepaidEscrowDto()");
            List<MvCustCrEscrowDto> lstCustCrEscrow = null;

            List<String> appTypes = new List<string>();
            List<String> paymentTypeList = new List<string>();

            try
            {
                appTypes.Add(appType);
                paymentTypeList.Add(paymentType);

                // The status passed is paymentStatusInd.AVIALABLE, followed by the flags true and
                // false. The DAO's list comes back as-is.
                lstCustCrEscrow = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can, appTypes, sessionId, paymentTypeList,paymentStatusInd.AVIALABLE, true, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.getPrepaidEscrowDto():" + ex);
                throw new Exception("Exception in PaymentCommandService.getPrepaidEscrowDto():" + ex.Message, ex);
            }

            logger.debug("Exiting PaymentCommandService.getPrepaidEscrowDto()");

            return lstCustCrEscrow;
        }



        /// <summary>
        /// Never throws. On failure, the map is marked unsuccessful with the exception message and
        /// the cart list is not added, so callers must check the map status before reading
        /// "MV_CART".
        /// </summary>
        public CelticMap searchPayment(PaymentSearchVo paySearchVO, SessionContext context)
        {
            CelticMap map = new CelticHashMap();
            List<MvCartDto> Carts = new List<MvCartDto>();

            try
            { if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "")) {
                    Carts = _MvCartDao.searchPostPayment(paySearchVO);

                    }
                else
                {
                    Carts = _MvCartDao.searchPayment(paySearchVO);

                }
                map.put("MV_CART", Carts);
                
                map.setSuccessfulStatus();
            }
            catch (Exception ex)
            {
                map.setUnSuccessfulStatus(ex.Message);
                logger.fatal("Exception in PaymentSearchQueryService.searchPayment: " + ex.Message, ex);

            }
            finally
            {
            }

            return map;
        }
        /// <summary>
        /// Returns a map whose "STATUS" is "N", "A" or "Y". "N" always wins over "A", and "A" wins
        /// over "Y". For example, irpStatus "A" with both program results "Y" gives "A", and any
        /// "N" gives "N".
        /// </summary>
        public CelticMap validateRecordForCancel(int cartID,string applicationType)
        {
            CelticMap map = new CelticHashMap();
            int reconID;
            string irpStatus = "Y";

            try
            {
                // The cart must have a reconciliation record and a financial payment under that
                // recon. Their fields are read without null checks, so a missing row ends in the
                // wrapped exception below.
                MvCdReconDto cdReconDto = _mvCdReconDao.getDtosGivenCartId(cartID);
                reconID = cdReconDto.ReconId;

                MvFinPayDto mvFinPayDto = _finPayDao.getFinPayDtosByRecIdCartId(reconID, cartID);
                List<MvFinPayMethodDto> MvFinPayMethodDtos = _mvFinPayMethodDao.getPaymentListByFinTransId(mvFinPayDto.FinTransId);
                // For each payment method, the recon pay type with indicator "M" is checked. When
                // its MaxFinTxnId is at least this payment's FinTransId, the payment counts as
                // reconciled. For example, MaxFinTxnId 500 against FinTransId 480 matches.
                foreach (MvFinPayMethodDto mvFinPayMethodDto in MvFinPayMethodDtos)
                {
                    MvCdReconPayTypeDto cdPayType = _mvCdReconPayTypeDao.getByReconIdPayType(reconID, mvFinPayMethodDto.PayType, "M");
                    if (cdPayType != null && cdPayType.MaxFinTxnId >= mvFinPayDto.FinTransId)
                    {
                        // When the admin-cancel setting is "N", a reconciled payment method
                        // rejects the cancel at once. With any other setting, ENTPAY37 goes on the
                        // map and irpStatus becomes "A". The loop then stops, so later methods
                        // cannot reset it to "Y".
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AdminCancelFlag, "N"))
                        {
                            map.put("STATUS", "N");
                            return map;
                        }
                        else
                        {
                            map.setUnSuccessfulStatus(Constants.UtilSettings.ApplicationMessages("ENTPAY37").getMessage());
                            irpStatus = "A";
                            break;
                        }

                    }
                    else
                    {
                        irpStatus = "Y";

                    }


                }

                // Paid invoices for the cart are passed to the validator for the application type.
                // The comparison is exact and case-sensitive: "IRP" uses the IRP cancel validator,
                // "O/O" uses the O/O validator, and any other type leaves the result empty.
                List<EntInvoiceDto> mcsInvoiceDtos = getMcsPaidInvoiceDtosGivenCartId(cartID);
                string OORecCount="";
                if (applicationType.Equals("IRP"))
                {

                    OORecCount = _irpCancelPaymentQueryService.ValidateIRPForCancelPayment(mcsInvoiceDtos, cartID);
                    }
              else if(applicationType.Equals("O/O"))
                {
                    OORecCount = _ooQueryService.ValidateOOForCancelPayment(mcsInvoiceDtos, cartID);

                }

                String passportRecCount = OORecCount;
                // An "N" from the application validator ends the method with STATUS "N". An "A"
                // continues and is weighed in the final precedence check.
                if (StringUtil.equalsIgnoreCase(passportRecCount, "N") || StringUtil.equalsIgnoreCase(passportRecCount, "A"))
                {
                    if (StringUtil.equalsIgnoreCase(passportRecCount, "N"))
                    {
                        map.put("STATUS", "N");
                        return map;
                    }
                }
              


                // The same validator as above is called a second time with the same invoices and
                // cart. Its result becomes travelRecCount for the final check.
                String IRPRecCount="";
                if (applicationType.Equals("IRP"))
                {
                    IRPRecCount = _irpCancelPaymentQueryService.ValidateIRPForCancelPayment(mcsInvoiceDtos, cartID);
                    
                }
                else if (applicationType.Equals("O/O"))
                {
                    IRPRecCount = _ooQueryService.ValidateOOForCancelPayment(mcsInvoiceDtos, cartID);

                }

                string travelRecCount = IRPRecCount;


                if (StringUtil.equalsIgnoreCase(irpStatus, "N") || StringUtil.equalsIgnoreCase(passportRecCount, "N") || StringUtil.equalsIgnoreCase(travelRecCount, "N"))
                {
                    map.put("STATUS", "N");
                }
                else if (StringUtil.equalsIgnoreCase(irpStatus, "A") || StringUtil.equalsIgnoreCase(passportRecCount, "A") || StringUtil.equalsIgnoreCase(travelRecCount, "A"))
                {
                    map.put("STATUS", "A");
                }
                else
                {
                    map.put("STATUS", "Y");
                }

            }
            catch (Exception ex)
            {
                // The map is marked unsuccessful and the exception is then rethrown wrapped. The
                // caller therefore receives the exception, not this map.
                map.setUnSuccessfulStatus(ex.Message);
                logger.fatal("Exception while fetching PaymentSearchQueryService.validateRecordForCancel().", ex);
                throw new Exception("Exception while fetching PaymentSearchQueryService.validateRecordForCancel()." + ex.Message, ex);
            }
            finally
            {
            }

            return map;
        }

        /// <summary>
        /// Builds, without saving, an available account-credit escrow row for the cart's payer. The
        /// given amount becomes the current credit, the previous credit is 0, and the reason is the
        /// payment-cancel code. Audit users, workstation and office come from the session. Each
        /// timestamp field reads the clock separately.
        /// </summary>
        private MvCustCrEscrowDto convertToMvCustCrEscrowDto(MvCartDto cartDto, decimal TransAmount, SessionContext context)
        {
            MvCustCrEscrowDto mvCustCrEscrowDto = new MvCustCrEscrowDto();
            mvCustCrEscrowDto.Can = cartDto.PayerCan;
            mvCustCrEscrowDto.CrDt = DateTime.Now;
            mvCustCrEscrowDto.TransDt = DateTime.Now;
            mvCustCrEscrowDto.CrAmtCur = TransAmount;
            mvCustCrEscrowDto.CrAmtPrev = 0;
            mvCustCrEscrowDto.RefundInd = Constants.changeAmtStatus.ACCOUNT_CREDIT;
            mvCustCrEscrowDto.WorkstationId = context.WorkstationId;
            mvCustCrEscrowDto.CreateTs = DateTime.Now;
            mvCustCrEscrowDto.CreateUserid = context.UserId;
            mvCustCrEscrowDto.LastUpdTs = DateTime.Now;
            mvCustCrEscrowDto.LastUpdUserid = context.UserId;
            mvCustCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
            mvCustCrEscrowDto.PayRefId = 0;
            mvCustCrEscrowDto.PrePayInd = "N";
            mvCustCrEscrowDto.OfficeId = context.OfficeId;
            mvCustCrEscrowDto.EscrowReason = EscrowReasonCodes.PAYMENT_CANCEL;
            return mvCustCrEscrowDto;
        }
        /// <summary>
        /// Runs in two transaction scopes in order. The first marks the invoice status "E" and
        /// commits on its own. The second backs out the transaction log for the session and service
        /// transaction. With no surrounding ambient transaction, the "E" status stays even if the
        /// backout later fails.
        /// </summary>
        public AppErrors cancelPaymentForEscrow(int phxSessionNbr, int phxSrvcTransId, string userId, string workstationId, int invoiceNbr, string userLanguagePref,
            string ipaddress, string mainframeuserid, string officeId, bool isNotCartCleanup, Boolean deleteWholeTransaction, SessionContext irpSessionContext)
        {
            AppErrors appErrors = new AppErrors();
            List<EntPayCollectionDto> entPays = new List<EntPayCollectionDto>();

            logger.debug("Entering PaymentSearchQueryService.cancelPaymentForEscrow()");
            try
            {
                // The session context passed in is changed in place, so these values and the
                // session number, transaction id and current action set below stay visible to the
                // caller.
                irpSessionContext.setUserId(userId);
                irpSessionContext.setWorkstationId(workstationId);
                irpSessionContext.UserLanguagePref = userLanguagePref;
                irpSessionContext.setipAddress(ipaddress);
                irpSessionContext.setOfficeId(officeId);
                irpSessionContext.MainFrameUserId = mainframeuserid;
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    // Both scopes use ReadCommitted isolation. The timeout is built as hours,
                    // minutes, seconds, so a TransactionTimeout of 5 gives a five-minute limit.
                    TransactionOptions options = new TransactionOptions();

                    options.IsolationLevel = IsolationLevel.ReadCommitted;
                    options.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);

                    TransactionScope scope9 = null;
                    try
                    {
                        using (scope9 = new TransactionScope(TransactionScopeOption.Required, options))
                        {
                            // Need to update the Invoice Status as E in EntInvoice
                            EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(invoiceNbr, "");
                            // The invoice is updated only when it is not already "E", which avoids
                            // a redundant write when the cancel is repeated.
                            if (entInvoiceDto.getInvoiceStatus() != "E")
                            {
                                entInvoiceDto.setInvoiceStatus("E");
                                _EntInvoiceDao.updateEntInv(entInvoiceDto);
                            }

                            // Complete must be called before the using block disposes the scope.
                            // Otherwise the status update is rolled back. Setting scope9 to null
                            // does not stop that disposal.
                            scope9.Complete();
                            scope9 = null;
                        }

                    }
                    catch (Exception ex)
                    {
                        logger.fatal("Exception in IrpTransLogServiceImpl.cancelPaymentForEscrow(): First inner Try Block:" + ex);
                        throw new Exception("Exception in IrpTransLogServiceImpl.cancelPaymentForEscrow(): First inner Try Block:" + ex.Message, ex);
                    }
                    finally
                    {

                    }
                    try
                    {
                        using (scope9 = new TransactionScope(TransactionScopeOption.Required, options))
                        {

                            AppErrors irpErrors = new AppErrors();
                            // The invoice is read again inside the second scope, so the program
                            // transaction checked below reflects the committed "E" update.
                            EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(invoiceNbr, "");
                            irpSessionContext.setSessionNbr(phxSessionNbr);


                            irpSessionContext.setTransectionId(phxSrvcTransId);


                            // Invoices whose program transaction contains the escrow, bond or
                            // prepay code set the session's current action to "CANCEL PRE PAID"
                            // before the backout. This makes the action part of the context passed
                            // to transLogBackOut.
                            if (StringUtil.contains(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.ESCROW) || StringUtil.contains(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.BOND) || StringUtil.contains(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.PRE_PAY))
                            {
                                irpSessionContext.CurrentAction = "CANCEL PRE PAID";
                            }

                            string transactionTypes = TransLog.MICRO_PAYMENT_PROCESS;
                            // By default only micro-payment-process entries are named for backout.
                            // When deleteWholeTransaction is true, an empty type string is passed
                            // instead.
                            if (deleteWholeTransaction)
                            {
                                transactionTypes = "";
                            }
                            _TransLog.transLogBackOut(irpSessionContext.SessionNbr, phxSrvcTransId, transactionTypes, irpSessionContext);
                            


                            appErrors.addAppErrors(irpErrors);
                            // The scope is completed only when extracting errors from irpErrors
                            // returns null. Otherwise disposing the scope rolls back the backout.
                            if (AppUtil.extractErrors(irpErrors) == null)
                            {
                                scope9.Complete();
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure in either inner block is logged and wrapped once there, then
                        // wrapped again by the outer catch. The caller therefore sees two layers
                        // of inner exceptions.
                        logger.fatal("Exception in EntPaymentServiceImpl.cancelPaymentForEscrow(): Second inner Try Block:" + ex);
                        throw new Exception("Exception in EntPaymentServiceImpl.cancelPaymentForEscrow(): Second inner Try Block:" + ex.Message, ex);
                    }
                    finally
                    {

                    }

                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentSearchQueryService.cancelPaymentForEscrow():" + ex.Message, ex);
                throw new Exception("Exception in PaymentSearchQueryService.cancelPaymentForEscrow():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting PaymentSearchQueryService.cancelPaymentForEscrow()");

            return appErrors;
        }

        /// <summary>
        /// Same flow as the second scope of cancelPaymentForEscrow, but with no separate invoice
        /// status update. It backs out the transaction log in one ReadCommitted scope, committed
        /// only when extracting errors from irpErrors returns null.
        /// </summary>
        public AppErrors cancelPaymentForMiscellaneous(int phxSessionNbr, int phxSrvcTransId, string userId, string workstationId, int invoiceNbr, string userLanguagePref,
            string ipaddress, string mainframeuserid, string officeId, bool isNotCartCleanup, Boolean deleteWholeTransaction, SessionContext irpSessionContext)
        {
            AppErrors appErrors = new AppErrors();
            List<EntPayCollectionDto> entPays = new List<EntPayCollectionDto>();

            logger.debug("Entering PaymentSearchQueryService.cancelPaymentForMiscellaneous()");
            try
            {
                irpSessionContext.setUserId(userId);
                irpSessionContext.setWorkstationId(workstationId);
                irpSessionContext.UserLanguagePref = userLanguagePref;
                irpSessionContext.setipAddress(ipaddress);
                irpSessionContext.setOfficeId(officeId);
                irpSessionContext.MainFrameUserId = mainframeuserid;

                if (AppUtil.extractErrors(appErrors) == null)
                {
                    TransactionOptions options = new TransactionOptions();

                    options.IsolationLevel = IsolationLevel.ReadCommitted;
                    options.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
                    TransactionScope scope9 = null;
                    try
                    {
                        using (scope9 = new TransactionScope(TransactionScopeOption.Required, options))
                        {

                            AppErrors irpErrors = new AppErrors();
                            EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(invoiceNbr, "");
                            irpSessionContext.setSessionNbr(phxSessionNbr);
                            irpSessionContext.setTransectionId(phxSrvcTransId);


                            // Only invoices whose program transaction contains the
                            // miscellaneous-fee code switch the session action to "CANCEL PRE
                            // PAID". Other invoices are backed out with whatever action the
                            // context already holds.
                            if (StringUtil.contains(entInvoiceDto.getProgramTxn(), Constants.PayTypedESC.MISCELLSNEOUDFEE))
                            {
                                irpSessionContext.CurrentAction = "CANCEL PRE PAID";
                            }

                            string transactionTypes = TransLog.MICRO_PAYMENT_PROCESS;
                            // As in the escrow cancel, true replaces the micro-payment-process
                            // type with an empty string in the backout call.
                            if (deleteWholeTransaction)
                            {
                                transactionTypes = "";
                            }
                            _TransLog.transLogBackOut(irpSessionContext.SessionNbr, phxSrvcTransId, transactionTypes, irpSessionContext);
                           

                            appErrors.addAppErrors(irpErrors);
                            if (AppUtil.extractErrors(irpErrors) == null)
                            {
                                scope9.Complete();
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        logger.fatal("Exception in EntPaymentServiceImpl.cancelPaymentForMiscellaneous(): Second inner Try Block:" + ex);
                        throw new Exception("Exception in EntPaymentServiceImpl.cancelPaymentForMiscellaneous(): Second inner Try Block:" + ex.Message, ex);
                    }
                    finally
                    {

                    }

                }

            }
            catch (Exception ex)
            {
                // The outer log and exception text name cancelPaymentForEscrow, so errors from
                // this method appear under that name in logs and messages.
                logger.fatal("Exception in PaymentSearchQueryService.cancelPaymentForEscrow():" + ex.Message, ex);
                throw new Exception("Exception in PaymentSearchQueryService.cancelPaymentForEscrow():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting PaymentSearchQueryService.cancelPaymentForEscrow()");

            return appErrors;
        }

    }
}
