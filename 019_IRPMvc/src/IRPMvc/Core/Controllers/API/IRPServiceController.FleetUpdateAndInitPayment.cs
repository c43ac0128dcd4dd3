/*
 * Serves fleet, supplement, payment and account requests by writing rows through the DAOs and
 * recording each write in the transaction log and activity log. The shared state is webContext:
 * methods read the user, office and record keys from it, turn it into a SessionContext for the
 * service and log calls, and copy the session and transaction numbers back into it afterwards.
 * InitPayment_ProceedAndAddToCartByInvoice fills webContext with the account, fleet and supplement
 * keys of the invoice's supplement before calling InitPayment_ProceedAndAddToCart, which reads
 * those keys back from webContext, so that order must be kept. updateFleet,
 * newSupplementForChangeName and setAccount do their writes inside one ReadCommitted
 * TransactionScope, so a failure at any step undoes every write made in that call.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using System.Transactions;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPMvc.Core.Controllers.API
{
    public partial class IRPServiceController : ControllerBase
    {
        /// <summary>
        /// Updates fleet wrapper
        /// </summary>
        /// <param name="fleetDto"></param>
        /// <param name="remoteAddr"></param>
        /// <param name="insertTransLog"></param>
        /// <param name="fromEnt"></param>
        [HttpGet("updateFleet")]
        public void updateFleet(FleetDto fleetDto, string remoteAddr, bool insertTransLog = true,
            bool fromEnt = false)
        {
            // The transaction timeout is a whole number of minutes taken from the IRP settings;
            // for example, a setting of 5 gives a TimeSpan of 0 hours, 5 minutes and 0 seconds.
            string newStr = string.Empty;
            TransactionOptions txnOptions = new()
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };

            // The session context is taken once, before the transaction starts, and the same
            // instance is passed to every history and log call below, so all of them share its
            // session and transaction numbers.
            SessionContext sessionContext = webContext.ToSessionContext();

            try
            {
                using TransactionScope txScope = new(TransactionScopeOption.Required, txnOptions);
                FleetDto? oldFleetDto = null;
                DateTime noonToday = DateTime.Now;
                // Truncates the current time to a whole number of microseconds (a multiple of 10
                // ticks); for example, a tick count ending in 1237 becomes one ending in 1230. The
                // same value stamps both the fleet row and its history row, so the two carry the
                // same timestamp.
                noonToday = new DateTime(noonToday.Ticks / 10L * 10L);
                DateTime lastUpdate = fleetDto.getLastUpTs();

                string functionIrp = webContext.IrpFunction;

                Boolean inserTransLog = false;
                DateTime newDate = new(fleetDto.getFltEffDate().Year, fleetDto.getFltEffDate().Month, 1);
                newStr = SerializationUtil.InvokeMethods(fleetDto);

                // With C# precedence this reads as (not "fleet_update" AND insertTransLog) OR
                // fromEnt. For example, IrpFunction "FLEET_UPDATE" with insertTransLog true and
                // fromEnt false gives false, because the match ignores case. Any call with fromEnt
                // true logs, whatever the other two values are.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "fleet_update") && insertTransLog || fromEnt)
                {
                    inserTransLog = true;
                }

                var irpTransLogRef = _irpTransLog;

                // The stored fleet is read before updateFleet writes the new values, so it still
                // holds the prior state. That prior state is what the before image logged below
                // records; moving this read after the update would log the new values twice.
                oldFleetDto = _fleetDao.fetchFleet(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(),
                    fleetDto.getFltExpYear(), fleetDto.getFltExpMonth());

                // These stamps overwrite whatever the caller sent: the last-update time and status
                // date come from the truncated clock, the user comes from the web context and the
                // office comes from the session.
                fleetDto.setLastUpdTs(noonToday);
                fleetDto.setFltStEffDate(noonToday.Date);
                fleetDto.setUserId(webContext.UserId);
                fleetDto.OfficeId = sessionContext.OfficeId;

                int insuranceComNaicCode = 0;

                // The NAIC code is looked up from the insurance company name only for calls that
                // do not come from the enterprise side. It stays 0 when fromEnt is true or when no
                // provider matches the name.
                if (!fromEnt)
                {
                    InsuranceProviderDto? insuranceCompDto = _fleetDao.getInsuranceProviderByCompanyName(fleetDto.getInsuranceComName());
                    if (insuranceCompDto != null)
                    {
                        insuranceComNaicCode = insuranceCompDto.NAIC_NO;
                    }
                }

                // The NAIC number is always set, so a value that arrived on fleetDto is replaced
                // by the looked-up code or by 0.
                fleetDto.setNaicNbr(insuranceComNaicCode);
                _fleetDao.updateFleet(fleetDto);

                FleetHistDto fleetHistDto = null;
                // The history row is built from the already stamped fleetDto and the same
                // timestamp, so it mirrors the row just written.
                fleetHistDto = _iFleetQueryService.convertToFleetHistDto(fleetDto, noonToday, sessionContext);
                _fleetHistDao.setFleetHist(fleetHistDto);

                // The history insert is logged first under "I" and "A", ahead of the two
                // fleet-update entries below, and all of them use the session context's current
                // transaction id.
                if (inserTransLog)
                {
                    irpTransLogRef.insertTransLog(sessionContext, sessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_FL_HIST, "I", "A",
                        TransLog.BLANK,
                        fleetHistDto.getString());

                    // Copies whatever session and transaction numbers the session context holds
                    // after logging back into webContext, so later calls in the same request see
                    // them.
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }

                if (inserTransLog)
                {
                    // The fleet update is logged as a pair: the prior image read before the update
                    // goes under "B", and the new image goes under "A".
                    irpTransLogRef.insertTransLog(
                        sessionContext,
                        sessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_FL,
                        "U", "B",
                        TransLog.BLANK,
                        oldFleetDto.getString()
                    );
                    irpTransLogRef.insertTransLog(
                        sessionContext,
                        sessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_FL,
                        "U", "A",
                        TransLog.BLANK,
                        fleetDto.getString()
                    );

                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
                // Without Complete, disposing the scope at the end of the try block rolls back the
                // fleet update, the history row and the log entries together.
                txScope.Complete();
            }
            catch (Exception e)
            {
                // The wrapper adds a method prefix to the message and keeps the original exception
                // as InnerException.
                throw new Exception("FleetServiceImpl.updateFleet() : " + e.Message, e);
            }
            finally
            {

            }
        }

        /// <summary>
        /// New supplement wrapper
        /// </summary>
        /// <param name="suffEffDt"></param>
        /// <param name="accountNbr"></param>
        /// <param name="remoteAddr"></param>
        /// <param name="languagePreference"></param>
        [HttpGet("newSupplementForChangeName")]
        public bool newSupplementForChangeName(DateTime suffEffDt, int accountNbr, string remoteAddr,
            string languagePreference)
        {
            var irpTransLogRef = _irpTransLog;

            // Becomes true once at least one supplement is inserted for any fleet, and is the
            // method's result; when every fleet already has an open CFN supplement, the result is
            // false.
            bool isNewSuppCreatedIn = false;

            SessionContext sessionContext = webContext.ToSessionContext();

            try
            {
                TransactionOptions txnOptions = new()
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
                };
                using TransactionScope txScope = new(TransactionScopeOption.Required, txnOptions);
                // "CFN" is the value SupplementTypes gives to both NAME_CHANGE and CHANGE_FLEET.
                string cFn = "CFN";
                string suppInd;

                // The code-table description of the supplement type, in the requested language,
                // becomes the activity name logged for each new supplement.
                suppInd = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", cFn, languagePreference);

                // Cut to its first 35 characters; for example, a 40-character description keeps
                // characters 0 to 34, while a 20-character one is kept whole.
                suppInd = (suppInd.Length > 35) ? suppInd.Substring(0, 35) : suppInd;
                // Only the account's fleets for the current calendar year are handled, with the
                // year passed as a short.
                FleetDto[] fleetDtoArray = _fleetDao.searchFleet(accountNbr, Convert.ToInt16(DateTime.Now.Year));

                // Every log entry in this method passes a transaction id of 0 and a blank history
                // text.
                string transLogHist = TransLog.BLANK;
                int trnId = 0;
                int newSessNbrIn;
                short fleetNbr, fleetExpMonth, fleetExpYear;
                SupplementDto supplementDtoIn;
                string userId = webContext.UserId;

                foreach (FleetDto fleetDtoIn in fleetDtoArray)
                {
                    fleetNbr = fleetDtoIn.FleetNbr;
                    fleetExpMonth = fleetDtoIn.FltExpMonth;
                    fleetExpYear = fleetDtoIn.FltExpYear;
                    List<SupplementDto> allSimilarSuppDto = _supplementDao.fetchSupplementBySuppByStatus(accountNbr, fleetNbr, fleetExpYear,
                        fleetExpMonth, [cFn], ["O"]);

                    // A supplement is created only for a fleet that has no open ("O") CFN
                    // supplement, so calling the method again does not add a second open one to
                    // the same fleet.
                    if (allSimilarSuppDto.Count == 0)
                    {
                        // Each new supplement gets its own session number, and the transaction id
                        // is reset to 0, so the log entries for one fleet are not grouped with
                        // another fleet's.
                        newSessNbrIn = _sessionNbrDao.getNewSessionNbr();

                        sessionContext.setTransectionId(0);
                        sessionContext.setSessionNbr(newSessNbrIn);

                        if (!isNewSuppCreatedIn)
                        {
                            isNewSuppCreatedIn = true;
                        }

                        // The supplement number is issued per fleet key (account, fleet, expiry
                        // year and month).
                        short suppNbr = _supplementDao.getNewSupplementNbr(accountNbr,
                                fleetNbr, fleetExpYear, fleetExpMonth);

                        supplementDtoIn = new();
                        supplementDtoIn.setAccountNbr(accountNbr);
                        supplementDtoIn.setFltNbr(fleetNbr);
                        supplementDtoIn.setFltExpCcYy(fleetExpYear);
                        supplementDtoIn.setFltExpMm(fleetExpMonth);
                        supplementDtoIn.setSuppNbr(suppNbr);
                        supplementDtoIn.setSuppTypeInd(cFn);
                        supplementDtoIn.setSuppEffDate(suffEffDt);
                        supplementDtoIn.setSuppStateInd("O");
                        supplementDtoIn.setSessionNbr(newSessNbrIn);
                        supplementDtoIn.setCreateTS(DateTime.Now);

                        supplementDtoIn.setCreateUserId(userId);
                        supplementDtoIn.setLastUpdUserId(userId);
                        supplementDtoIn.setLastUpdTs(DateTime.Now);
                        supplementDtoIn.OfficeId = sessionContext.OfficeId;

                        // Flag and text fields are filled with a single space or 0, not left null,
                        // and each new supplement starts in state "O".
                        supplementDtoIn.setRadio(" ");
                        supplementDtoIn.setManualAdjAmt(0);

                        supplementDtoIn.setManualAdjReason(" ");

                        supplementDtoIn.setFeesOverrideReason(" ");
                        supplementDtoIn.setShipChk(" ");
                        supplementDtoIn.setInvoiceNbrInd(0);
                        supplementDtoIn.setAPPEAL_F(" ");
                        supplementDtoIn.setRplFeeOverF(" ");
                        supplementDtoIn.PenaltyOverF = " ";
                        supplementDtoIn.OfficeId = sessionContext.OfficeId;

                        // The fleet's present carrier type and commodity class are kept on the
                        // supplement as its old values.
                        supplementDtoIn.setOldCarrierTypeInd(fleetDtoIn.getFltType());
                        supplementDtoIn.setOldCommdtClassInd(fleetDtoIn.getCommodityClass());

                        supplementDtoIn.setPaymentOption(" ");
                        supplementDtoIn.PickupLocation = "";
                        supplementDtoIn.ElecDeliveryType = "";
                        supplementDtoIn.QuatPaymF = "N";
                        supplementDtoIn.PwrAttorneyF = "N";
                        // The port location and badge number fall back to "" when the session
                        // value is null or blank.
                        supplementDtoIn.PortLocation = StringUtil.isNotBlank(sessionContext.PermitIssueLocation)
                                ? sessionContext.PermitIssueLocation
                                : string.Empty;
                        supplementDtoIn.BadgeNumber = StringUtil.isNotBlank(sessionContext.BadgeNbr)
                            ? sessionContext.BadgeNbr
                            : string.Empty;
                        // The supplement is inserted before its log entry, and its getString image
                        // is what the log stores.
                        _supplementDao.insertSupplement(supplementDtoIn);

                        irpTransLogRef.insertTransLog(sessionContext, trnId, DBTablesNames.MCS_IR_SUP,
                            "I", "A", transLogHist, supplementDtoIn.getString());

                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                        ActivityLog activityLogDtoRef = _activityLog;
                        // Only sessions that are not internal get a web-process row with status
                        // "INP" and an extra "EXT_SUBMIT" activity entry.
                        if (!sessionContext.IsInternal)
                        {
                            McsIrWebProcessDto mcsIrWebProcessDto = new();
                            DateTime currentdate = DateTime.Now;
                            mcsIrWebProcessDto.AccountNbr = supplementDtoIn.getAccountNbr();
                            mcsIrWebProcessDto.FlNbr = supplementDtoIn.getFltNbr();
                            mcsIrWebProcessDto.FlExpCcyy = supplementDtoIn.getFltExpCcYy();
                            mcsIrWebProcessDto.FlExpMm = supplementDtoIn.getFltExpMm();
                            mcsIrWebProcessDto.SupNbr = supplementDtoIn.getSuppNbr();
                            mcsIrWebProcessDto.SubmittedDt = currentdate;
                            mcsIrWebProcessDto.WebUserid = webContext.UserId;
                            mcsIrWebProcessDto.McsComment = " ";
                            mcsIrWebProcessDto.Imagefile = " ";
                            mcsIrWebProcessDto.LastUpdTs = currentdate;
                            mcsIrWebProcessDto.CreateTs = currentdate;
                            mcsIrWebProcessDto.StatusInd = "INP";
                            mcsIrWebProcessDto.SupTypeInd = cFn;
                            // When the base jurisdiction is "ID" (compared ignoring case), the
                            // service location is the session's office; otherwise it is the
                            // fleet's own service location.
                            mcsIrWebProcessDto.SrvcLocation = (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) ?
                                sessionContext.OfficeId : fleetDtoIn.SrvcLocation;
                            // The application type is "I" for a trailer-fleet session and "N"
                            // otherwise.
                            if (sessionContext.IsTrailerFleet)
                                mcsIrWebProcessDto.AppTypeInd = "I";
                            else
                                mcsIrWebProcessDto.AppTypeInd = "N";
                            mcsIrWebProcessDto.OfficeId = sessionContext.getOfficeId();
                            mcsIrWebProcessDto.LastUpdUserid = webContext.UserId;
                            _mcsIrWebProcessDao.insertMcsIrWebProcessDto(mcsIrWebProcessDto);

                            irpTransLogRef.insertTransLog(sessionContext, trnId, DBTablesNames.MCS_IR_WEB_PROCESS,
                                "I", "A", transLogHist, mcsIrWebProcessDto.getString());

                            webContext.SessionNbr = sessionContext.SessionNbr;
                            webContext.TransectionId = sessionContext.TransectionId;
                            activityLogDtoRef.addActivityToLog(
                                    Constants.AppUtil.getFleetAppType(sessionContext.IsIntrastateFleet),
                                    userId,
                                    sessionContext.getOfficeId(),
                                    sessionContext.getWorkstationId(), remoteAddr,
                                    "EXT_SUBMIT",
                                    mcsIrWebProcessDto.AccountNbr,
                                    mcsIrWebProcessDto.FlNbr,
                                    mcsIrWebProcessDto.FlExpCcyy,
                                    mcsIrWebProcessDto.FlExpMm,
                                    mcsIrWebProcessDto.SupNbr,
                                    mcsIrWebProcessDto.Uid1,
                                    mcsIrWebProcessDto.StatusInd,
                                    sessionContext);
                        }
                        // log activity
                        activityLogDtoRef.addActivityToLog(
                                        Constants.AppUtil.getFleetAppType(sessionContext.IsIntrastateFleet),
                                        userId,
                                        sessionContext.getOfficeId(),
                                        sessionContext.getWorkstationId(), remoteAddr,
                                        suppInd,
                                        accountNbr,
                                        fleetNbr,
                                        fleetExpYear,
                                        fleetExpMonth,
                                        suppNbr,
                                        0,
                                        "",
                                sessionContext);
                    }
                }
                // One Complete covers every fleet in the loop, so an exception on any fleet rolls
                // back the supplements already inserted for the earlier ones.
                txScope.Complete();
            }
            catch (Exception e)
            {
                isNewSuppCreatedIn = false;
                throw new Exception("Exception at " +
                  "SupplementQueryService.newSupplementForChangeName() " +
                  "while inserting Supplement : " + e.Message, e);
            }
            finally
            {

            }
            return isNewSuppCreatedIn;
        }

        /// <summary>
        /// Init Payment Proceed and Add To Cart By Invoice
        /// </summary>
        /// <param name="invoiceNbr"></param>
        /// <param name="userId"></param>
        /// <param name="cartId"></param>
        [HttpGet("InitPayment_ProceedAndAddToCartByInvoice")]
        public Tuple<AppErrors,int> InitPayment_ProceedAndAddToCartByInvoice(int invoiceNbr, string userId, int cartId, string userType, string locId, string officeId, string workstationId)
        {
            AppErrors appErrors = new();
            Tuple<AppErrors, int>? returnTuple = null;
            try
            {
                // The request's user, office and workstation values are placed in webContext
                // first, because the payment calls below build their session context from it.
                webContext.UserId = userId;
                webContext.UserType = userType;
                webContext.LocId = locId;
                webContext.OfficeId = officeId;
                webContext.WorkstationId = workstationId;
                // The supplement is found by invoice number, and its state decides the branch: no
                // supplement gives ENTCLT104, state "P" or "C" (either case) gives IRPSUPP64, any
                // state other than "I" gives IRPSUPP65, and only "I" goes on to payment.
                SupplementDto supplementDto = _supplementDao.getSupplement(invoiceNbr);
                if (supplementDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTCLT104"));
                }
                else if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, new String[] { "P", "C" }))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP64));
                }
                else if (!StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "I"))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP65));
                }
                else
                {
                    // These keys must be in webContext before InitPayment_ProceedAndAddToCart
                    // runs, because that method reads the account, fleet, expiry and supplement
                    // numbers from webContext, not from its parameters.
                    webContext.AccountNumber = supplementDto.AccountNbr;
                    webContext.FleetNumber = supplementDto.FltNbr;
                    webContext.FleetExpCcYy = supplementDto.FltExpCcYy;
                    webContext.FleetExpMm = supplementDto.FltExpMm;
                    webContext.SupplementNbr = supplementDto.SuppNbr;
                    webContext.IrpFunction = supplementDto.SuppTypeInd;
                    DateTime paymentReceiptDt = DateTime.Today;

                    PrePaymentResponseDto prepaymentResponse = new();

                    // The invoice's original USD amount is passed as the net amount due.
                    EntInvoiceDto entInvDto = _entInvoiceDao.fetchInvDtls(supplementDto.InvoiceNbrInd, "");

                    // isProceed is true, so the payment is started with the Pay button; cartId is
                    // passed by ref and updated, and any errors from the payment are added to
                    // those collected here.
                    appErrors.addAppErrors(InitPayment_ProceedAndAddToCart(true, ref cartId,
                        paymentReceiptDt, entInvDto.OriginalInvoiceAmtUsd,
                        false, 0, "",
                        "", "", supplementDto.InvoiceNbrInd,
                        "", "",
                        0, "", "", ref prepaymentResponse, "FP"));

                    webContext.CartId = cartId;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.InitPayment_ProceedAndAddToCartByInvoice():" + e.Message, e);
            }
            // On the error branches cartId is returned unchanged from the request, alongside the
            // errors.
            return returnTuple = new(appErrors, cartId);
        }

        /// <summary>
        /// Update Fleet From Client Wrapper
        /// </summary>
        /// <param name="updateFleetRequestVo"></param>
        /// <returns>appErrorsRv</returns>
        [HttpPost("updateFleetFromClient")]
        public AppErrors updateFleetFromClient([FromBody] UpdateFleetRequestVo updateFleetRequestVo)
        {
            AppErrors appErrorsRv = null;
            try
            {
                SessionContext sessionContext = webContext.ToSessionContext();
                // All the work, including any transaction handling, is left to the fleet command
                // service; the arguments passed as null are ones this request does not supply.
                appErrorsRv = _iFleetCommandService.updateFleet(sessionContext, updateFleetRequestVo.fleetDto,
                    updateFleetRequestVo.remoteAddr, updateFleetRequestVo.pwrOfAttorneyDtos,
                    updateFleetRequestVo.physicalAddr, updateFleetRequestVo.mailingAddr,
                    updateFleetRequestVo.shippingAddr, null, updateFleetRequestVo.commentDtoVOs,
                    updateFleetRequestVo.mcsDocumentDtoList, updateFleetRequestVo.mcsDocumentRelIrpDtoList,
                    null, null, updateFleetRequestVo.changeAddrDto, updateFleetRequestVo.overrideEventDto, null, null);

                // After the service call, the session and transaction numbers and the DMS link it
                // placed on the session context are copied back into webContext.
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IRPQueryService.updateFleetFromClient():" + e.Message, e);
            }
            return appErrorsRv;
        }

        /// <summary>
        /// Set Account Wrapper
        /// </summary>
        /// <param name="remoteAddr"></param>
        /// <param name="tuple"></param>
        [HttpPost("setAccount")]
        public void setAccount([FromQuery] String remoteAddr, [FromBody] Tuple<EntClientDto, List<CommentDtoVO>> tuple)
        {
            try
            {
                EntClientDto entClientDto = tuple.Item1;
                AccountDto account = new();
                // AccountNbr and Can both start as the client's can, and the account begins active
                // ("A"), with most flags "N" and empty dates as DateTime.MinValue.
                account.AccountNbr = entClientDto.can;
                account.Can = entClientDto.can;
                account.AcStatusInd = "A";
                account.EmailInd = "N";
                account.AcStatEffDt = DateTime.Now;
                account.IFTAAccountNo = string.Empty;
                account.AcRetenInd = "Y";
                account.SuspensionF = "N";
                // The USDOT number goes through StringUtil.ConvertToInt, so a null or blank value
                // gives 0 and text that is not a number throws FormatException.
                account.AcRin = StringUtil.ConvertToInt(entClientDto.usdotNo);
                account.AcRetenInd = "Y";
                account.AcStatEffDt = DateTime.Now;
                account.NoPurgeF = "N";
                account.EmailInd = "N";
                account.FaxInd = "N";
                account.AuditLockF = "N";
                account.TearSusF = "N";
                account.TearSusDate = DateTime.MinValue;
                account.NoTear = "N";
                account.NoLockF = "N";
                account.AccountLockLatePF = "N";
                account.AccountLockPaymentPlanF = "N";
                account.AcLockF = "N";
                account.CashOnlyF = "N";
                account.CashOnlyLastDt = DateTime.MinValue;
                account.ContactSupervisorF = "N";
                account.ReturnNoticeF = "N";
                account.ReturnNoticeType = string.Empty;
                account.ReturnDate = DateTime.MinValue;
                account.MCSIP_LEVEL = string.Empty.ToString();
                account.FeeCompInd = string.Empty;
                account.OfficeId = webContext.OfficeId;
                account.LastUpdTs = DateTime.Now;
                account.LastUpdUserId = webContext.UserId;
                account.CredLangPref = LanguagePreferences.ENGLISH;
                account.BatchRenewalF = string.Empty;
                account.NoSplitYear = string.Empty;
                account.PrismOos = string.Empty;
                account.WorkStationId = webContext.WorkstationId;
                account.AcPrivacyInd = "N";

                TransLog transLogDtoRef = _transLog;
                string newStr = string.Empty;
                SessionContext sessionContext = webContext.ToSessionContext();
                // The transaction starts only after the account object is built, so only the save,
                // the logs and the comment writes are inside it.
                TransactionOptions txnOptions = new()
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
                };
                using TransactionScope txScope = new(TransactionScopeOption.Required, txnOptions);
                String userId = webContext.UserId;
                EntClientDto entClntDtoLocal = null;
                newStr = SerializationUtil.InvokeMethods(account);
                DateTime dtToday = DateTime.Now;

                // The session and transaction numbers are reset to 0 before the first log entry of
                // this call.
                webContext.SessionNbr = 0;
                webContext.TransectionId = 0;

                // Can is replaced with the context's account number, while AccountNbr keeps the
                // client's can, so the two may differ in the saved row.
                account.Can = webContext.AccountNumber;
                account.LastUpdUserId = userId;
                account.LastUpdTs = dtToday;
                account.AcCvor = 1;
                account.OfficeId = webContext.OfficeId;

                _accountDao.saveAccount(account);
                transLogDtoRef.insertTransLog(sessionContext,
                    0,
                    DBTablesNames.MCS_IRP_CLIENT, "I", "A",
                    TransLog.BLANK,
                    account.getString());

                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                ActivityLog activityLogDtoRef = _activityLog;
                // The activity is named "NEW INTRASTATE ACCOUNT" when the context is a trailer
                // fleet, and "NEW ACCOUNT" otherwise.
                activityLogDtoRef.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), userId,
                    webContext.OfficeId, webContext.WorkstationId, remoteAddr,
                    (webContext.IsTrailerFleet) ? "NEW INTRASTATE ACCOUNT" : "NEW ACCOUNT", account.AccountNbr,
                    sessionContext);

                int irpCommentSeqNbr = 0;
                int srCommentSeqNbr = -1;
                List<CommentDtoVO> commentDtoList = tuple.Item2;

                // The comments go in under the "ACT" category, with starting sequence numbers 0
                // and -1, inside the same transaction as the account.
                _iCommentCommandService.insertupdateCommentDto(
                  AppType.IRP, sessionContext, commentDtoList, irpCommentSeqNbr, srCommentSeqNbr, "ACT", TransLog.BLANK);
                entClntDtoLocal = _iCustomerQueryService.getEntClientDtoByCan(account.Can);

                txScope.Complete();

                // webContext is refreshed from the session context after Complete has marked the
                // scope; the commit itself happens when the scope is disposed at the end of the
                // try block.
                webContext.FromSessionContextVO(sessionContext);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IRPQueryServiceImpl.setAccount():" + e.Message, e);
            }
            finally
            {

            }
        }

        #region General Functions
        /// <summary>
        /// The record keys come from webContext, not from the parameters, so the caller must set
        /// AccountNumber, FleetNumber, FleetExpMm, FleetExpCcYy and SupplementNbr first;
        /// AccountNumber is converted with Convert.ToInt32.
        /// </summary>
        public AppErrors InitPayment_ProceedAndAddToCart(bool isProceed, ref int cartId,
            DateTime paymentReceiptDt, decimal netAmountDue, bool showDialogForNewCart, int depInvId,
            string serviceLocation, string mailingFlag, string electronicDeliveryType, int invoiceNbr, string faxNo,
            string emailId, decimal cmvFee, string elecDelDetails, string batchCredF,
            ref PrePaymentResponseDto prePaymentResponse, string paymentType = "FP")
        {
            AppErrors appErrors = new();
            try
            {
                var accountNbr = Convert.ToInt32(webContext.AccountNumber);
                var fleetNbr = webContext.FleetNumber;
                var expMonth = webContext.FleetExpMm;
                var expYear = webContext.FleetExpCcYy;
                var sNbr = webContext.SupplementNbr;
                SupplementDto supplementDtoLocal = new();

                supplementDtoLocal = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, expYear, expMonth, sNbr);

                SuppFeeDto[] suppFees = _iPaymentQueryService.getSuppFeeFor(accountNbr, fleetNbr, expYear, expMonth, sNbr);

                // Handling input data fields and passing
                // the intialized object i.e prePaymentResponse back to the Presentation layer.
                // This object will be filled with input data and will be used by CMS to
                // process the payment. This is introduced for portal integration.
                prePaymentResponse = InitPayment_Proceed(appErrors, paymentReceiptDt, serviceLocation,
                    mailingFlag, electronicDeliveryType, faxNo, emailId, netAmountDue, cmvFee, elecDelDetails,
                    batchCredF, prePaymentResponse, paymentType);

                // isProceed picks the button: true gives Pay and false gives AddToCart.
                PayButton? payButton = (isProceed) ? PayButton.Pay : PayButton.AddToCart;

                // The cart id returned by initPayment replaces the caller's cartId through the ref
                // parameter, and showDialogForNewCart is passed by ref as well.
                cartId = _iPaymentQueryService.initPayment(payButton.Value,
                    ref showDialogForNewCart,
                    invoiceNbr, depInvId, webContext.ToSessionContext());

            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService."
                  + "InitPayment_ProceedAndAddToCart():" + e.Message, e);
            }
            return appErrors;
        }
        #endregion
    }
}
