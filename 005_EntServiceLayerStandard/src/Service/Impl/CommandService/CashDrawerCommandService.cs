/*
 * Keeps cash-drawer records and bank deposits in step as drawers are opened, added to or taken
 * from, put on hold, reconciled and closed, as reconciled drawers are gathered into a deposit, and
 * as a deposit is adjusted or discarded. It can also send a drawer's carts through a connector
 * call and then close the drawer. Each public operation runs inside a ReadCommitted
 * TransactionScope with TransactionScopeOption.Required, so helpers that open their own scope join
 * the caller's transaction. Nothing commits until the outermost scope calls Complete. Before a
 * drawer, recon or deposit row is rewritten, a clone of its stored state goes to the matching
 * history table. Outcomes come back as AppErrors message entries, and any exception is logged and
 * rethrown with the method name in front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Vo.Enterprise;
using System.Transactions;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using GenDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Vo.IFTA;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-call state in fields: each method reads its arguments, writes through the DAOs
    /// and services below, and returns the messages it built. Several methods change the DTOs and
    /// lists they are given in place, and later steps in the same method read those changed values.
    /// </summary>
    public class CashDrawerCommandService : ICashDrawerCommandService
    {
        /// <summary>
        /// Writes one user-activity entry near the end of each hold, maintain, reconcile, adjust
        /// and deposit operation, inside that operation's transaction scope.
        /// </summary>
        private readonly IUserActivityLogCommandService _userActivityLogCommandService;
        /// <summary>
        /// Main handle on the drawer table. It gives key lookups, insert and update, and the
        /// location/date/status searches that decide whether a business day can move from status
        /// 'P' to 'C'.
        /// </summary>
        private readonly MvCashDrDao _cashDrDao;
        /// <summary>
        /// Location code-table lookup. Its DenLog flag decides whether bill and coin denomination
        /// rows are written for a drawer or a deposit.
        /// </summary>
        private readonly CdLocationDao _cdTableLocationDao;
        private readonly MvDenDao _denDao;
        /// <summary>
        /// Receives a cloned snapshot of a drawer row before every update of that row, stamped with
        /// HistTs.
        /// </summary>
        private readonly MvCashDrHistDao _cashDrHistDao;
        /// <summary>
        /// Recon rows tie a drawer to one reconciliation round. The status letter in CdStatInd
        /// moves through 'O', 'H', 'R' and 'C', and DepId links the row to a deposit.
        /// </summary>
        private readonly MvCdReconDao _mvCdReconDao;
        /// <summary>
        /// Receives a snapshot of a recon row before it is changed. A null DepId is written as 0 in
        /// several places before the snapshot is inserted.
        /// </summary>
        private readonly MvCdReconHistDao _mvCdReconHistDao;
        private readonly MvFinPayMethodDao _finPayMethodDao;
        /// <summary>
        /// Per-recon, per-pay-type amount rows with a TxnType letter. getMaxPaySeqNbr gives the
        /// highest UpdCnt so far, and each new batch is numbered one above it.
        /// </summary>
        private readonly MvCdReconPayTypeDao _mvCdReconPayTypeDao;
        private readonly MvFinPayDao _finPayDao;
        private readonly MvDepositDao _depositDao;
        private readonly MvDepositPayTypeDao _depositPayTypeDao;
        /// <summary>
        /// A second handle of the same DAO type as _cashDrDao. Only the drawer-closing update
        /// inside saveDepositCashDrawer goes through this one.
        /// </summary>
        private readonly MvCashDrDao _mvCashDrDao;
        private readonly MvBusinessDayDao _mvBusinessDayDao;
        private readonly CdPayTypeDao _cdPayTypeDao;
        private readonly MvDepositPayTypeHistDao _mvDepositPayTypeHistDao;
        /// <summary>
        /// Receives a snapshot of a deposit row before a discard changes its status.
        /// </summary>
        private readonly MvDepHistDao _mvDepHistDao;
        /// <summary>
        /// Stores bill and coin rows for a deposit, numbered by their own UpdCnt counter per
        /// deposit.
        /// </summary>
        private readonly MvDepoDenominationDao _mvDepoDenominationDao;
        /// <summary>
        /// Query side used for pay-type detail lookups, recon pay-type row checks, reconcile detail
        /// maps and the transaction report map used when building a push request.
        /// </summary>
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IBusinessDayQueryService _businessDayQueryService;
        /// <summary>
        /// Customer credit escrow movements. They are turned into negative payment lines when a
        /// cart is sent to the connector.
        /// </summary>
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly EntGenerateReport _EntGenerateReport;
        /// <summary>
        /// Records the business-day status change to 'C' in the activity log.
        /// </summary>
        private readonly ActivityLog _ActivityLog;
        private readonly IMvCartSrvcFeeQueryService _mvCartSrvcFeeQueryService;
        private readonly ICommentCommandService _CommentCommandService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        /// <summary>
        /// Executes the connector call that sends a drawer's carts before the drawer is closed.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IFTAXQueryService _iFTAXQueryService;

        // add the logger
        private AppLogger logger = new AppLogger(typeof(CashDrawerCommandService));

        /// <summary>
        /// Only stores each injected collaborator. Two of the arguments share the type MvCashDrDao
        /// and fill _cashDrDao and _mvCashDrDao separately.
        /// </summary>
        public CashDrawerCommandService(MvCashDrDao cashDrDao, MvCdReconDao mvCdReconDao, MvCdReconPayTypeDao mvCdReconPayTypeDao,
                                CdLocationDao cdTableLocationDao, MvDenDao denDao, MvFinPayMethodDao finPayMethodDao,
                                MvBusinessDayDao mvBusinessDayDao, MvFinPayDao finPayDao, MvCashDrHistDao cashDrHistDao,
                                MvCdReconHistDao mvCdReconHistDao, CdPayTypeDao cdPayTypeDao, MvCashDrDao mvCashDrDao, MvDepositDao depositDao,
                                MvDepositPayTypeDao depositPayTypeDao, MvDepositPayTypeHistDao mvDepositPayTypeHistDao, MvDepHistDao mvDepHistDao, MvDepoDenominationDao mvDepoDenominationDao,
                                ICashDrawerQueryService cashDrawerQueryService, IPaymentQueryService paymentQueryService, IBusinessDayQueryService businessDayQueryService, IUserActivityLogCommandService userActivityLogCommandService,
                                MvCustCrEscrowDao mvCustCrEscrowDao, EntGenerateReport entGenerateReport, ActivityLog activityLog, IMvCartSrvcFeeQueryService mvCartSrvcFeeQueryService,
                                ICommentCommandService commentCommandService, ICartQueryService cartQueryService, ICodeTableQueryService codeTableQueryService,
                                IEntInvoiceQueryService entInvoiceQueryService,
                                IPermitSuppQueryService permitSuppQueryService,
            IIRPPostPaymentQueryService irpPostPaymentQueryService,
            IIRPCancelPaymentQueryService irpCancelPaymentQueryService,
             IOOPostPaymentQueryService ooPostPaymentQueryService, IIFTAQueryServices iIFTAQueryServices, IUICConnectorQueryService iUICConnectorQueryService, IFTAXQueryService iFTAXQueryService)
        {
            _iFTAXQueryService = iFTAXQueryService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;
            this._PermitSuppQueryService = permitSuppQueryService;
            this._CartQueryService = cartQueryService;
            this._cashDrDao = cashDrDao;
            this._mvCdReconDao = mvCdReconDao;
            this._mvCdReconPayTypeDao = mvCdReconPayTypeDao;
            this._cdTableLocationDao = cdTableLocationDao;
            this._denDao = denDao;
            this._finPayMethodDao = finPayMethodDao;
            this._mvBusinessDayDao = mvBusinessDayDao;
            this._finPayDao = finPayDao;
            this._cashDrHistDao = cashDrHistDao;
            this._mvCdReconHistDao = mvCdReconHistDao;
            this._cdPayTypeDao = cdPayTypeDao;
            this._mvCashDrDao = mvCashDrDao;
            this._depositDao = depositDao;
            this._depositPayTypeDao = depositPayTypeDao;
            this._mvDepositPayTypeHistDao = mvDepositPayTypeHistDao;
            this._mvDepHistDao = mvDepHistDao;
            this._mvDepoDenominationDao = mvDepoDenominationDao;
            this._cashDrawerQueryService = cashDrawerQueryService;
            this._paymentQueryService = paymentQueryService;
            this._businessDayQueryService = businessDayQueryService;
            this._userActivityLogCommandService = userActivityLogCommandService;
            this._MvCustCrEscrowDao = mvCustCrEscrowDao;
            this._EntGenerateReport = entGenerateReport;
            this._ActivityLog = activityLog;
            this._mvCartSrvcFeeQueryService = mvCartSrvcFeeQueryService;
            this._CommentCommandService = commentCommandService;
            this._CodeTableQueryService = codeTableQueryService;
            this._EntInvoiceQueryService = entInvoiceQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;

        }

        /// <summary>
        /// Starts drawer cashDrId for the day. It writes or rewrites the drawer row, inserts a new
        /// recon row with status 'O', and inserts one pay-type row with TxnType 'A' for each
        /// submitted entry that has a non-zero Amt or AdjAmt. Optionally it also writes
        /// denomination rows. billList is the CAD bill breakdown and billListUsd the USD one. The
        /// returned messages hold ENTCASH03 with the drawer id and userId.
        /// </summary>
        public AppErrors initializerCashDraewer(List<DenominationVo> billList, List<DenominationVo> billListUsd,
                                            decimal currBalance, int cashDrId,
                                             List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, SessionContext context, string userId, DateTime drDt, string status, string webLocID)
        {

            logger.debug("Entering CashDrawerServiceImpl.initializerCashDraewer()");

            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            // ReadCommitted lets the DAO reads inside this scope see only committed data from
            // other transactions while the scope holds its own writes.
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds) makes the setting a count of minutes. A setting of
            // 10 gives a 10-minute limit, after which the transaction aborts. This method and
            // createCashDrawerRecord read the IrpSettings value, and the other methods read
            // UtilSettings.
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            TransactionScope scope = null;
            AppErrors appErrors = new AppErrors();
            // Receives what createCashDrawerRecord returns, which is the drawer id. That value is
            // then passed on as the recon's drawer id and shown in ENTCASH03.
            int maxFinancialTxnId = 0;

            try
            {
                // With Required, this scope joins an ambient transaction if the caller has one.
                // Otherwise it becomes the root, and its Complete commits the nested scopes of
                // createCashDrawerRecord and createCashDrawerReconRecord along with the rows
                // written here.
                using (scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    DateTime currTs = DateTime.Now;
                    String officeId = webLocID;
                    // These two zeros are passed as the ending float amounts, so a drawer set up
                    // by this method starts with zero ending floats in both currencies.
                    decimal cdAmtCad = 0.00M;
                    decimal cdAmtUsd = 0.00M;
                    decimal uicPayTypeAmt = 0.00M;
                    decimal cicPayTypeAmt = 0.00M;
                    // Pay types are matched case-insensitively and the loop does not stop at the
                    // first match, so if the CAD cash-in-lane type appears twice the later Amt
                    // wins. Rows of 50 then 80 give cicPayTypeAmt 80.
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, PayTypeConstants.CASH_IN_LANE_USD))
                        {
                            uicPayTypeAmt = Convert.ToDecimal(mvCdReconPayTypeDto.Amt);
                        }
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, PayTypeConstants.CASH_IN_LANE_CAD))
                        {
                            cicPayTypeAmt = Convert.ToDecimal(mvCdReconPayTypeDto.Amt);
                        }
                    }
                    // The CAD and USD cash-in-lane amounts are passed both as cash totals and as
                    // start floats. Only the float arguments reach the drawer row, so the counted
                    // opening cash becomes StartFlAmtCad and StartFlAmtUsd. A drDt of
                    // DateTime.MinValue falls back to the latest business day of webLocID.
                    maxFinancialTxnId = createCashDrawerRecord(context, userId, drDt, status, cicPayTypeAmt, uicPayTypeAmt, cashDrId, cdAmtCad, cdAmtUsd, cicPayTypeAmt, uicPayTypeAmt, webLocID);

                    // update is false, so this always inserts a fresh recon with status 'O'. The
                    // returned ReconId keys every pay-type and denomination row written below.
                    int reconId = createCashDrawerReconRecord(context, userId, drDt, status, maxFinancialTxnId, false, webLocID);

                    // New rows get a counter one above the recon's current highest. If the DAO
                    // reports 2, this batch is numbered 3.
                    short maxPaySeqNbr = _mvCdReconPayTypeDao.getMaxPaySeqNbr(reconId);
                    maxPaySeqNbr++;
                    int maxFinTxnId = 0;
                    // 'A' is the transaction type for these pay-type rows. With any type other
                    // than 'M', getMvCdReconPayTypeDto adds no overage rows, so the array it
                    // returns has exactly the input entries.
                    string txtnStatus = "A";

                    // The helper writes recon id, UpdCnt, system totals and audit fields into the
                    // DTOs of mvCdReconPayTypeDtoList itself. The coin denomination call further
                    // down reads the same objects after this change.
                    MvCdReconPayTypeDto[] mvCdReconPayTypeDtos = getMvCdReconPayTypeDto(context, reconId, maxPaySeqNbr, maxFinTxnId, mvCdReconPayTypeDtoList, txtnStatus);
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtos)
                    {
                        // Pay types with both Amt and AdjAmt at zero leave no row. The audit
                        // fields are stamped again just before the insert.
                        if (!(mvCdReconPayTypeDto.Amt == 0.00M) || !(mvCdReconPayTypeDto.AdjAmt == 0.00M))
                        {
                            mvCdReconPayTypeDto.CreateTs = DateTime.Now;
                            mvCdReconPayTypeDto.CreateUserid = context.UserId;
                            mvCdReconPayTypeDto.LastUpdTs = DateTime.Now;
                            mvCdReconPayTypeDto.LastUpdUserid = context.UserId;
                            mvCdReconPayTypeDto.WorkstationId = context.WorkstationId;
                            mvCdReconPayTypeDto.OfficeId = context.OfficeId;
                            _mvCdReconPayTypeDao.insertMvCdReconPayTypeDto(mvCdReconPayTypeDto);
                        }
                    }

                    // The location is looked up by the web location id passed in, not by
                    // context.OfficeId, and with the current timestamp.
                    CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(currTs, officeId);

                    // Denominations are written only when DenLog is 'Y', compared
                    // case-insensitively, and the global IsFloatAllowed switch is on. A null
                    // maintainType keeps every count and total positive.
                    if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, "Y") && Constants.IsFloatAllowed)
                    {
                        insertDenomination(reconId, billList, userId, context, null, maxPaySeqNbr, "CAD"); // bill denominations
                        insertDenomination(reconId, billListUsd, userId, context, null, maxPaySeqNbr, "USD"); // bill denominations
                        // This coin overload must run after getMvCdReconPayTypeDto, because it
                        // takes each row's UpdCnt from the list. Run before it, the rows would
                        // carry the caller's original counters.
                        insertDenomination(reconId, userId, context, null, maxPaySeqNbr, mvCdReconPayTypeDtoList); // coin denominations
                    }

                    // ENTCASH03 is filled with the drawer id (held in maxFinancialTxnId) and the
                    // user id.
                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages("ENTCASH03", new String[] { maxFinancialTxnId.ToString(), userId.ToString() })));
                    scope.Complete();
                }

            }
            catch (System.Exception e)
            {
                // The using block has already disposed the scope without Complete, so every write
                // in this call has rolled back by the time this runs. The original exception stays
                // as InnerException.
                logger.fatal("Exception in CashDrawerServiceImpl.initializerCashDraewer():" + e);
                throw new System.Exception("Exception in CashDrawerServiceImpl.initializerCashDraewer():" + e.Message, e); ;
            }
            logger.debug("Exiting CashDrawerServiceImpl.initializerCashDraewer()");
            return appErrors;
        }

        /// <summary>
        /// Inserts drawer cashDrId when no row exists. Otherwise it snapshots the stored row into
        /// history and overwrites it. cashTotalCad and cashTotalUsd do not reach the row; the four
        /// float arguments do. The method returns CashDrId from the DTO written, which
        /// getMvCashDrDto seeds from cashDrId.
        /// </summary>
        public int createCashDrawerRecord(SessionContext context, string userId, DateTime drDt, String status, decimal cashTotalCad, decimal cashTotalUsd, int cashDrId,
                                     decimal endFlAmtCad, decimal endFlAmtUsd, decimal startFlAmtCad, decimal startFlAmtUsd,
                                     string webLocID)
        {
            MvCashDrDto mvCashDrDto = null;
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            TransactionScope scope = null;

            try
            {
                using (scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    MvCashDrDto dto = _cashDrDao.getByKey(cashDrId);
                    // The latest business day for webLocID is read on every call. It is used only
                    // when drDt is DateTime.MinValue, which this code treats as no date given.
                    MvBusinessDayDto d1 = _businessDayQueryService.getLatestBusinessDayForLocId(webLocID);
                    if (drDt == DateTime.MinValue)
                    {
                        drDt = d1.BusDt;
                    }
                    // Branches between first insert and rewrite. Both paths build the row with
                    // getMvCashDrDto, so the drawer owner, status, location and floats come from
                    // the arguments.
                    if (dto == null)
                    {
                        DateTime currTs = DateTime.Now;
                        mvCashDrDto = getMvCashDrDto(userId,
                        drDt,
                        status,
                        webLocID,
                        Convert.ToDecimal(startFlAmtCad),
                        context.WorkstationId,
                        currTs,
                        cashDrId,
                        Convert.ToDecimal(endFlAmtCad),
                        context.UserId,
                        context.OfficeId,
                        Convert.ToDecimal(startFlAmtUsd),
                        Convert.ToDecimal(endFlAmtUsd),
                        currTs,
                        context.UserId);
                        _cashDrDao.insertMvCashDrDto(mvCashDrDto);

                    }
                    else
                    {
                        // The snapshot is cloned from the stored row before anything changes, so
                        // history keeps the state being replaced, timed by HistTs.
                        MvCashDrHistDto dHist = new MvCashDrHistDto();
                        dHist = (MvCashDrHistDto)Constants.AppUtil.MakeClone(dto, typeof(MvCashDrHistDto));
                        dHist.HistTs = DateTime.Now;
                        _cashDrHistDao.insertMvCashDrHistDto(dHist);
                        mvCashDrDto = new MvCashDrDto();
                        mvCashDrDto = (MvCashDrDto)Constants.AppUtil.MakeClone(dto, typeof(MvCashDrDto));
                        // Under the CASH_DRAWER_MAINTAIN function the stored start floats win over
                        // the arguments; under any other function the arguments replace them.
                        // Stored StartFlAmtCad 200 with argument 0 keeps 200 while maintaining and
                        // writes 0 otherwise.
                        if (StringUtil.equalsIgnoreCase(context.IrpFunction, "CASH_DRAWER_MAINTAIN"))
                        {
                            startFlAmtCad = Convert.ToDecimal(mvCashDrDto.StartFlAmtCad);
                            startFlAmtUsd = Convert.ToDecimal(mvCashDrDto.StartFlAmtUsd);
                        }
                        DateTime currTs = DateTime.Now;
                        // The update is built new by getMvCashDrDto, not from the clone. CreateTs
                        // and CreateUserid become now and the current user, and columns this
                        // builder does not set, such as BankCd, are not copied from the stored
                        // row.
                        mvCashDrDto = getMvCashDrDto(userId,
                        drDt,
                        status,
                        webLocID,
                        Convert.ToDecimal(startFlAmtCad),
                        context.WorkstationId,
                        currTs,
                        cashDrId,
                        Convert.ToDecimal(endFlAmtCad),
                        context.UserId,
                        context.OfficeId,
                         Convert.ToDecimal(startFlAmtUsd),
                        Convert.ToDecimal(endFlAmtUsd),
                        currTs,
                        context.UserId);
                        _cashDrDao.updateMvCashDrDto(mvCashDrDto);

                    }
                    scope.Complete();
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.createCashDrawerRecord() from database.", e); ;
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.createCashDrawerRecord() from database." + e.Message, e); ;
            }
            finally
            {
            }
            // Reads the DTO that one of the two branches above assigned.
            return mvCashDrDto.CashDrId;
        }
        /// <summary>
        /// Builds a drawer DTO from explicit values and does no I/O. UserId is the drawer owner,
        /// while CreateUserid and LastUpdUserid come from separate arguments, so the owner and the
        /// person making the change can differ.
        /// </summary>
        private MvCashDrDto getMvCashDrDto(String userId,
                                           DateTime drDt,
                                           String CashDrawerStatus,
                                           String locId,
                                           decimal startFlAmtCad,
                                           String workStationId,
                                           DateTime lastUpdTs,
                                           int cashDrId,
                                           decimal endFlAmtCad,
                                           String lastUpdUserId,
                                           String officeId,
                                           decimal startFlAmtUsd,
                                           decimal endFlAmtUsd,
                                           DateTime createTs,
                                           String createUserId
                    )
        {
            MvCashDrDto mvCashDrDto = new MvCashDrDto();
            mvCashDrDto.CashDrId = cashDrId;
            mvCashDrDto.UserId = userId;
            mvCashDrDto.BusDt = drDt;
            mvCashDrDto.DrStat = CashDrawerStatus;
            mvCashDrDto.LocId = locId;
            mvCashDrDto.StartFlAmtCad = startFlAmtCad;
            mvCashDrDto.StartFlAmtUsd = startFlAmtUsd;
            mvCashDrDto.WorkstationId = workStationId;
            mvCashDrDto.CreateTs = createTs;
            mvCashDrDto.CreateUserid = createUserId;
            mvCashDrDto.LastUpdTs = lastUpdTs;
            mvCashDrDto.LastUpdUserid = lastUpdUserId;
            mvCashDrDto.EndFlAmtCad = endFlAmtCad;
            mvCashDrDto.EndFlAmtUsd = endFlAmtUsd;
            // OfficeId follows locId when locId equals the configured web-user location, compared
            // case-insensitively; otherwise it takes officeId. Every caller in this class passes
            // context.OfficeId there.
            if (StringUtil.equalsIgnoreCase(locId, Constants.UtilSettings.WebUserLocation))
            {
                mvCashDrDto.OfficeId = locId;
            }
            else
            {
                mvCashDrDto.OfficeId = officeId;
            }
            return mvCashDrDto;
        }

        /// <summary>
        /// Adds a recon row with status 'O' for drawer cashDrId and returns the ReconId the DTO
        /// carries after insertMvCdReconDto. When update is true and getMaxNonDepMvCdReconDto finds
        /// a row, no insert happens.
        /// </summary>
        public int createCashDrawerReconRecord(SessionContext context, string userId, DateTime drDt, String status, int cashDrId, bool update, string webLocID)
        {
            // depId stays 0, and the conditional below turns 0 into null, so a new recon never
            // starts linked to a deposit.
            int? depId = 0;
            String approverUser = "";
            String officeId = webLocID;
            MvCdReconDto mvCdReconDto = null;

            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // The row found here decides only whether update mode skips the insert. It
                    // also feeds the approver value passed to the new recon.
                    MvCdReconDto dto = _mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrId);
                    if (dto != null && update)
                    {
                    }
                    else
                    {
                        MvCashDrDto mcdtoDefault = _cashDrDao.getByKey(cashDrId);
                        if (mcdtoDefault != null && drDt == DateTime.MinValue)
                        {
                            drDt = mcdtoDefault.BusDt;
                        }
                        // The DTO is built with ReconId 0. The value returned at the end is
                        // whatever ReconId the DTO holds after the insert.
                        int i = 0;
                        // A drDt of DateTime.MinValue has by now been replaced with the stored
                        // drawer's BusDt, when that drawer exists.
                        mvCdReconDto = getFreshMvCdReconDto(i, cashDrId, userId, drDt,
                                                        officeId,
                                                        depId == 0 ? (int?)null : depId,
                                                        StringUtil.isBlank(approverUser) ? null : dto.ApproverUserid, context);
                        _mvCdReconDao.insertMvCdReconDto(mvCdReconDto);

                    }
                    scope.Complete();
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.createCashDrawerReconRecord() from database.", e); ;
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.createCashDrawerReconRecord() from database." + e.Message, e); ;
            }
            finally
            {
            }
            return mvCdReconDto.ReconId;
        }

        /// <summary>
        /// Builds an in-memory recon. The workstation, office and audit users come from the session
        /// context, while UserId is the drawer owner passed in.
        /// </summary>
        private MvCdReconDto getFreshMvCdReconDto(int reconId, int cashDrId, String userId, DateTime drDt, String locId, int? depId, String approverUser, SessionContext contex)
        {
            MvCdReconDto mvCdReconDto = new MvCdReconDto();
            mvCdReconDto.ReconId = reconId;
            mvCdReconDto.CashDrId = cashDrId;
            mvCdReconDto.UserId = userId;
            mvCdReconDto.BusDt = drDt;
            mvCdReconDto.DepId = depId;
            mvCdReconDto.ApproverUserid = approverUser;
            mvCdReconDto.WorkstationId = contex.WorkstationId;
            mvCdReconDto.CreateTs = DateTime.Now;
            mvCdReconDto.CreateUserid = contex.UserId;
            mvCdReconDto.LastUpdTs = DateTime.Now;
            mvCdReconDto.LastUpdUserid = contex.UserId;
            // 'O' is the starting status letter. Hold moves it to 'H', reconcile to 'R' and
            // deposit to 'C'.
            mvCdReconDto.CdStatInd = "O";
            mvCdReconDto.OfficeId = contex.OfficeId;

            return mvCdReconDto;
        }

        /// <summary>
        /// Prepares pay-type rows for insertion and returns them as an array. Each submitted DTO is
        /// changed in place. TotSysAmt is the collected amount for the pay type on this recon, plus
        /// the float for cash-in-lane types, minus getTotalWithAmt for the pay type and currency.
        /// Collected 100, float 50 and recorded 30 give TotSysAmt 120.
        /// </summary>
        private MvCdReconPayTypeDto[] getMvCdReconPayTypeDto(SessionContext context, int reconId, short maxPaySeqNbr, int maxFinancialTxnId, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtosList, string txtnStatus)
        {
            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos = new List<MvCdReconPayTypeDto>();
            try
            {
                foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtosList)
                {
                    String currencyType = mvCdReconPayTypeDto.CurrencyType;
                    // A null result counts as 0 collected, so a pay type with no payments gets a
                    // system amount made of float minus recorded totals only.
                    CollectedAmountByTypeVo collectedAmountByTypeVo = this._finPayMethodDao.getCollectedAmoutByType(reconId, mvCdReconPayTypeDto.PayType);
                    decimal floatAmt = 0.000M;
                    // The outer test is case-insensitive but the two inner tests use ==, which is
                    // case-sensitive. A pay type that differs only in letter case therefore gets a
                    // float of 0.
                    if (StringUtil.equalsIgnoreCaseOr(mvCdReconPayTypeDto.PayType, new string[] { PayTypeConstants.CASH_IN_LANE_USD, PayTypeConstants.CASH_IN_LANE_CAD }))
                    {
                        if (mvCdReconPayTypeDto.PayType == PayTypeConstants.CASH_IN_LANE_USD)
                        {
                            floatAmt = _finPayDao.getFloatAmt(reconId, PayTypeConstants.CASH_IN_LANE_USD);
                        }
                        if (mvCdReconPayTypeDto.PayType == PayTypeConstants.CASH_IN_LANE_CAD)
                        {
                            floatAmt = _finPayDao.getFloatAmt(reconId, PayTypeConstants.CASH_IN_LANE_CAD);
                        }
                    }
                    mvCdReconPayTypeDto.ReconId = reconId;
                    mvCdReconPayTypeDto.UpdCnt = maxPaySeqNbr;
                    mvCdReconPayTypeDto.TxnType = txtnStatus;
                    // The trailing subtraction removes amounts already recorded for this recon,
                    // pay type and currency, so only the not-yet-recorded part is counted again.
                    var SysAmt = ((collectedAmountByTypeVo == null ? 0.00M : collectedAmountByTypeVo.PayAmt) + floatAmt) - _mvCdReconPayTypeDao.getTotalWithAmt(reconId, mvCdReconPayTypeDto.PayType, currencyType); ;
                    mvCdReconPayTypeDto.TotSysAmt = Convert.ToDecimal(SysAmt);
                    mvCdReconPayTypeDto.MaxFinTxnId = maxFinancialTxnId;
                    mvCdReconPayTypeDto.WorkstationId = context.WorkstationId;
                    mvCdReconPayTypeDto.CreateTs = DateTime.Now;
                    mvCdReconPayTypeDto.CreateUserid = context.UserId;
                    mvCdReconPayTypeDto.LastUpdTs = DateTime.Now;
                    mvCdReconPayTypeDto.LastUpdUserid = context.UserId;
                    mvCdReconPayTypeDto.OfficeId = context.OfficeId;

                    mvCdReconPayTypeDtos.Add(mvCdReconPayTypeDto);
                    // Only for TxnType 'M': when the counted Amt is above SysAmt, a cloned row
                    // with Amt 0 and TotSysAmt equal to the gap is added at the next counter.
                    // SysAmt 120 with Amt 150 gives an extra row with 30. Callers insert only rows
                    // whose Amt or AdjAmt is non-zero, so this row is stored only when its cloned
                    // AdjAmt is non-zero.
                    if ((SysAmt < Convert.ToDecimal(mvCdReconPayTypeDto.Amt)) && StringUtil.equalsIgnoreCase(txtnStatus, "M"))
                    {
                        MvCdReconPayTypeDto mvCdReconPayTypeDto1 = new MvCdReconPayTypeDto();
                        mvCdReconPayTypeDto1 = (MvCdReconPayTypeDto)Constants.AppUtil.MakeClone(mvCdReconPayTypeDto, typeof(MvCdReconPayTypeDto));
                        mvCdReconPayTypeDto1.Amt = 0.00M;
                        mvCdReconPayTypeDto1.TotSysAmt = Convert.ToDecimal(Convert.ToDecimal(mvCdReconPayTypeDto.Amt) - SysAmt);
                        // The bumped counter is kept in the local parameter, so every later entry
                        // in the list also takes the higher UpdCnt. Starting at 4, an overage on
                        // the first entry gives the extra row 5, and the following entries get 5
                        // too. The caller's own counter does not change.
                        mvCdReconPayTypeDto1.UpdCnt = maxPaySeqNbr = (short)(maxPaySeqNbr + 1);
                        mvCdReconPayTypeDto1.WorkstationId = context.WorkstationId;
                        mvCdReconPayTypeDto1.CreateTs = DateTime.Now;
                        mvCdReconPayTypeDto1.CreateUserid = context.UserId;
                        mvCdReconPayTypeDto1.LastUpdTs = DateTime.Now;
                        mvCdReconPayTypeDto1.LastUpdUserid = context.UserId;
                        mvCdReconPayTypeDto1.OfficeId = context.OfficeId;

                        mvCdReconPayTypeDtos.Add(mvCdReconPayTypeDto1);
                    }
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getMvCdReconPayTypeDto() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.getMvCdReconPayTypeDto() from database." + e.Message, e);
            }
            // Entries come back in input order, each directly followed by its overage row, if any.
            return mvCdReconPayTypeDtos.ToArray();
        }

        /// <summary>
        /// Writes one denomination row per bill entry with a positive denTotal; zero or negative
        /// totals are skipped. The pay type is the USD cash-in-lane constant only when currencyType
        /// is exactly 'USD', compared case-sensitively; any other value gets the CAD constant.
        /// </summary>
        private void insertDenomination(int reconId, List<DenominationVo> billList, string userId, SessionContext context, string maintainType, short maxPaySeqNbr, string currencyType)
        {
            try
            {
                string cash = currencyType.Equals("USD") ? PayTypeConstants.CASH_IN_LANE_USD : PayTypeConstants.CASH_IN_LANE_CAD;
                foreach (DenominationVo denominationVo in billList)
                {
                    // The string billAmt is parsed with StringUtil.ConvertToInt, and the result is
                    // stored as the row's BillCnt.
                    if (denominationVo.denTotal > 0)
                    {
                        MvDenDto mvDenDto = getMvDenDto(reconId, denominationVo.billCoin, StringUtil.ConvertToInt(denominationVo.billAmt), denominationVo.denTotal, userId, maintainType, maxPaySeqNbr, cash, context);
                        _denDao.insertMvDenDto(mvDenDto);
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDenomination() from database.", dbe);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDenomination() from database." + dbe.Message, dbe);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDenomination() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDenomination() from database." + e.Message, e);
            }
        }
        /// <summary>
        /// Writes one row per pay-type entry of any pay type, not only cash. The entry's PayType is
        /// used both as BillCoin and as PayType, and its Amt gives DenTot. Both BillCnt and UpdCnt
        /// take the entry's own UpdCnt, so the result depends on getMvCdReconPayTypeDto having
        /// stamped the list first.
        /// </summary>
        private void insertDenomination(int reconId, String userId, SessionContext context, String maintainType, short maxPaySeqNbr, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtosList)
        {
            try
            {
                foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtosList)
                {
                    decimal denTotal = Convert.ToDecimal(mvCdReconPayTypeDto.Amt);

                    // The fourth argument becomes BillCnt and the seventh UpdCnt; both receive the
                    // entry's UpdCnt here.
                    MvDenDto mvDenDto = getMvDenDto(reconId, mvCdReconPayTypeDto.PayType,
                                                              mvCdReconPayTypeDto.UpdCnt, denTotal, userId, maintainType, mvCdReconPayTypeDto.UpdCnt, mvCdReconPayTypeDto.PayType, context);
                    // Negating does not change a zero total, so rows with a zero Amt are skipped
                    // whatever the maintain type.
                    if (mvDenDto.DenTot != 0.00M)
                    {
                        _denDao.insertMvDenDto(mvDenDto);
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDenomination().", dbe);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDenomination()." + dbe.Message, dbe);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDenomination() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDenomination()." + e.Message, e);
            }
        }

        /// <summary>
        /// Builds one denomination row in memory. A maintainType of 'R', compared
        /// case-insensitively, negates both count and total; null or any other value keeps them
        /// positive. Three bills totalling 60 become BillCnt -3 and DenTot -60 under 'R'.
        /// </summary>
        private MvDenDto getMvDenDto(int reconId, String billCoin, int billAmt, decimal denTotal, string userId, String maintainType, short maxPaySeqNbr, String cash, SessionContext context)
        {
            // The sign is the only effect maintainType has on the row.
            int sign = StringUtil.equalsIgnoreCase(maintainType, "R") ? -1 : 1;
            MvDenDto mvDenDto = new MvDenDto();
            mvDenDto.ReconId = reconId;
            mvDenDto.UpdCnt = maxPaySeqNbr;
            mvDenDto.BillCoin = StringUtil.trim(billCoin);
            mvDenDto.BillCnt = sign * billAmt;
            mvDenDto.DenTot = Convert.ToDecimal(sign * denTotal);
            mvDenDto.WorkstationId = context.WorkstationId;
            mvDenDto.CreateTs = DateTime.Now;
            mvDenDto.CreateUserid = userId;
            mvDenDto.LastUpdTs = DateTime.Now;
            mvDenDto.LastUpdUserid = userId;
            mvDenDto.PayType = cash;
            mvDenDto.OfficeId = context.OfficeId;

            return mvDenDto;
        }
        /// <summary>
        /// Sets drawer cashDrId to status 'H' together with its current recon, records bank code,
        /// pay-type rows with TxnType 'H', negative denomination rows, comments tagged HOLD and an
        /// activity entry, all in one transaction. After that scope it may send the drawer through
        /// PushtoParentCashDrawer, then builds the hold reports. The checkDetailsFilePath argument
        /// is overwritten before it is read.
        /// </summary>
        public AppErrors holdCashDrawer(List<DenominationVo> billList, List<DenominationVo> billListUsd, int cashDrId, string irpFunction,
                                            string userId, SessionContext context,
                                             List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, DateTime drDt, List<CommentDtoVO> commentList, string bankCode, string checkDetailsFilePath, string webLocID)
        {
            AppErrors appErrors = new AppErrors();
            DateTime currTs = DateTime.Now;
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            int reconId = 0;

            try
            {
                // This location lookup runs before the scope opens, so it is not part of the
                // transaction.
                CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, webLocID);
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    MvCashDrDto mvCashDrDto = _cashDrDao.getByKey(cashDrId);
                    // A drawer that is not found skips the drawer and recon rewrite, but the
                    // pay-type and denomination steps below still run against the drawer's recon.
                    if (mvCashDrDto != null)
                    {
                        MvCashDrHistDto mvCashDrHistDto = new MvCashDrHistDto();
                        mvCashDrHistDto = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                        mvCashDrHistDto.HistTs = DateTime.Now;

                        _cashDrHistDao.insertMvCashDrHistDto(mvCashDrHistDto);

                        MvCashDrDto mvCashDrDto1 = new MvCashDrDto();
                        // Unlike createCashDrawerRecord, this rebuild keeps the stored CreateTs
                        // and CreateUserid. Status becomes 'H', and the floats are carried over
                        // from the stored row.
                        mvCashDrDto1 = getMvCashDrDto(userId, mvCashDrDto.BusDt, "H", webLocID, mvCashDrDto.StartFlAmtCad, context.WorkstationId, DateTime.Now, cashDrId, mvCashDrDto.EndFlAmtCad, context.UserId, context.OfficeId, mvCashDrDto.StartFlAmtUsd, mvCashDrDto.EndFlAmtUsd, mvCashDrDto.CreateTs, mvCashDrDto.CreateUserid);
                        mvCashDrDto1.BankCd = bankCode;  //should able to update bank details for hold cash drawer
                        _cashDrDao.updateMvCashDrDto(mvCashDrDto1);

                        MvCdReconDto mvCdReconDto = _mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrId);
                        // A null or zero DepId is set to 0 on the fetched row, so the history
                        // snapshot stores 0; the copy sent to the update then turns 0 back into
                        // null. DepId null gives history 0 and live null, while DepId 7 stays 7 in
                        // both.
                        if (mvCdReconDto != null && (!(mvCdReconDto.DepId != null) || mvCdReconDto.DepId == 0))
                        {
                            mvCdReconDto.DepId = 0;
                        }
                        if (mvCdReconDto != null)
                        {
                            MvCdReconHistDto mvCdReconHistDto = new MvCdReconHistDto();
                            mvCdReconHistDto = (MvCdReconHistDto)Constants.AppUtil.MakeClone(mvCdReconDto, typeof(MvCdReconHistDto));
                            mvCdReconHistDto.HistTs = DateTime.Now;
                            mvCdReconHistDto.OfficeId = context.OfficeId;
                            _mvCdReconHistDao.insertMvCdReconHistDto(mvCdReconHistDto);
                            MvCdReconDto mvCdReconDto1 = new MvCdReconDto();
                            mvCdReconDto1 = (MvCdReconDto)Constants.AppUtil.MakeClone(mvCdReconDto, typeof(MvCdReconDto));
                            mvCdReconDto1.CdStatInd = "H";
                            mvCdReconDto1.LastUpdTs = currTs;
                            mvCdReconDto1.LastUpdUserid = context.UserId;
                            // A blank approver is stored as null, not as an empty string.
                            mvCdReconDto1.ApproverUserid = StringUtil.isBlank(mvCdReconDto1.ApproverUserid) ? null : mvCdReconDto1.ApproverUserid;
                            if (mvCdReconDto1.DepId == 0)
                            {
                                mvCdReconDto1.DepId = null;
                            }
                            mvCdReconDto1.WorkstationId = context.WorkstationId;
                            _mvCdReconDao.updateMvCdReconDto(mvCdReconDto1);
                        }
                    }
                    // The recon is read again after its update, and this ReconId keys all rows
                    // below. If the drawer has no recon, this dereference fails and the whole hold
                    // rolls back.
                    MvCdReconDto maxNonDepMvCdReconDto = _mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrId);
                    reconId = maxNonDepMvCdReconDto.ReconId;
                    short maxPaySeqNbr = _mvCdReconPayTypeDao.getMaxPaySeqNbr(reconId);
                    maxPaySeqNbr++;
                    int maxFinTxnId = 0;
                    string txtnStatus = "H";
                    // With TxnType 'H' the helper adds no overage rows.
                    MvCdReconPayTypeDto[] mvCdReconPayTypeDtos = getMvCdReconPayTypeDto(context, reconId, maxPaySeqNbr, maxFinTxnId, mvCdReconPayTypeDtoList, txtnStatus);

                    for (int i = 0; i < mvCdReconPayTypeDtos.Length; i++)
                    {
                        if (!(mvCdReconPayTypeDtos[i].Amt == 0.00M) || !(mvCdReconPayTypeDtos[i].AdjAmt == 0.00M))
                        {
                            _mvCdReconPayTypeDao.insertMvCdReconPayTypeDto(mvCdReconPayTypeDtos[i]);
                        }
                    }

                    // Unlike initializerCashDraewer there is no IsFloatAllowed check here.
                    // Maintain type 'R' makes all three denomination calls write negative counts
                    // and totals.
                    if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, "Y"))
                    {
                        insertDenomination(reconId, billList, userId, context, "R", maxPaySeqNbr, "CAD"); // bill denominations
                        insertDenomination(reconId, billListUsd, userId, context, "R", maxPaySeqNbr, "USD"); // bill denominations
                        insertDenomination(reconId, userId, context, "R", maxPaySeqNbr, mvCdReconPayTypeDtoList); // coin denominations
                    }
                    // Comments are keyed by the recon id and tagged with category CASHDRW and
                    // action HOLD.
                    _CommentCommandService.insertupdateCommentDto("ENT", context, commentList, reconId, "CASHDRW", "HOLD", TransLog.BLANK);

                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages("ENTCASH02", new String[] { cashDrId.ToString() })));
                    // The activity action is the IRP function passed through
                    // StringUtil.substring(irpFunction, 0, 19).
                    _userActivityLogCommandService.insertUserActivity(context.UserId, 0, 0, StringUtil.substring(irpFunction, 0, 19), "FM CASH DRAWER", context.UserType, context.WorkstationId, null, null);
                    ts.Complete();
                }

                // Runs after the hold scope has completed, which commits it unless an outer
                // transaction exists. An exception from here on is still rethrown, but a committed
                // hold stays saved.
                AppErrors tempAppErrors = new AppErrors();
                // When the parent/child finance integration setting equals the YES constant, the
                // drawer is sent on with unConditionallyClose false. Its messages go into
                // tempAppErrors and are appended after the hold messages.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsParentChildFinanceIntegrate, Constants.AppConstants.YES))
                {
                    // Attempt to close the cash drawer here
                    tempAppErrors.addAppErrors(PushtoParentCashDrawer(cashDrId, false, context, context.UserLanguagePref));
                }

                // The configured check detail codes are joined into one comma-separated filter for
                // the pay-type detail query of this drawer.
                String strCheckDetailsList = StringUtil.getCommaSeparatedStringFromArray(Constants.CheckDetails.ToArray());
                List<CheckDetailVO> checkDetailsList = _cashDrawerQueryService.getPayTypeDetails(StringUtil.ConvertToInt(cashDrId), Constants.EMPTY_STRING, DateTime.MinValue, null, strCheckDetailsList, null, -1);

                String cashDrawerFilePath = Constants.EMPTY_STRING; // Cash Drawwer Page
                String miscCheckPaymentFilePath = Constants.EMPTY_STRING; // Misc Paymnet Check
                String ppaCheckPaymentFilePath = Constants.EMPTY_STRING; //PPA Payment Check

                List<CdPayTypeDto> cdPayTypeDtoList = _CodeTableQueryService.getPayTypeDtos(context);

                String isCredit = "";
                string timeStamp1 = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                // The file name is CheckCashDetails_, the drawer id, an underscore and a
                // MM.dd.yyyy.HH.mm.ss.fff timestamp. getReportFileName then adds the PDF suffix
                // and the user.
                string filename = "CheckCashDetails_" + cashDrId.ToString() + "_" + timeStamp1;
                filename = Constants.AppUtil.getReportFileName(filename, Constants.CredentialFileSuffix.PDF, context.getUserId());
                // The merged PDF's path replaces the checkDetailsFilePath argument and is attached
                // to the report list below only when it is not blank.
                checkDetailsFilePath = Constants.AppUtil.mergePdfFiles(new List<string> { cashDrawerFilePath, miscCheckPaymentFilePath, ppaCheckPaymentFilePath, isCredit }, Constants.IrpSettings.MergeFilePath, filename, false);

                // Reports are built only when extractErrors finds no error among the hold
                // messages. Messages from the parent push are still held in tempAppErrors at this
                // point and cannot block the reports.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    List<string> filePaths = new List<string>();
                    // The CAD hold report is generated only for Canadian jurisdictions; the USD
                    // one is always generated. Both use mode 'D' and can add messages to
                    // appErrors.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        filePaths.Add(_EntGenerateReport.generateCashDrawerHoldReport(context, drDt, webLocID, cashDrId, "D", string.Empty, appErrors, "CAD"));
                    }
                    filePaths.Add(_EntGenerateReport.generateCashDrawerHoldReport(context, drDt, webLocID, cashDrId, "D", string.Empty, appErrors, "USD"));
                    if (StringUtil.isNotBlank(checkDetailsFilePath))
                    {
                        filePaths.Add(checkDetailsFilePath);
                    }

                    if (filePaths.Count > 0)
                    {
                        string timeStamp = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        string pdfFileName = AppResources.btnCashDrawerReport + "_" + cashDrId.ToString() + "_" + timeStamp;
                        String directoryPath = string.Empty;
                        pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                        // The session context carries the report path and the title taken from the
                        // btnCashDrawerReport resource.
                        context.ReportPath = directoryPath;
                        context.ReportTitle = AppResources.btnCashDrawerReport;
                    }
                }
                // Parent-push messages come last, after the hold's own ENTCASH02.
                appErrors.addAppErrors(tempAppErrors);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.holdCashDrawer() from database." +
                        "\nUser: " + userId +
                        "\nLocation: " + webLocID +
                        "\n Cash Drawer: " + cashDrId.ToString() +
                        "CMVSFunction: " + irpFunction, e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.holdCashDrawer() from database." + e.Message, e);
            }
            finally
            {

            }
            return appErrors;
        }

        /// <summary>
        /// Adds to or takes from drawer cashDrId. In one scope it first rewrites the drawer through
        /// createCashDrawerRecord with status 'I' and zero floats, then maintainCashDrawerTrans
        /// writes the pay-type and denomination rows and moves the status to 'O'. context supplies
        /// location, workstation, user and user type, while sessionContext is handed to the inner
        /// method.
        /// </summary>
        public AppErrors maintainCashDrawer(List<DenominationVo> billList, List<DenominationVo> billListUsd, string cmvsFunction,
                                          int cashDrId, string operationType, string userId, SessionContext context, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, DateTime drDt, SessionContext sessionContext)
        {
            AppErrors appErrors;
            DateTime currTs = DateTime.Now;
            decimal startFlAmtCad = 0.00M;
            decimal startFlAmtUsd = 0.00M;

            String locId = context.LocId;
            String workStationId = context.WorkstationId;
            String loginUserId = context.UserId;
            String userType = context.UserType;

            List<CheckDetailVO> checkDetailsList = new List<CheckDetailVO>();

            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    //Cashdrawer
                    string status = "I";
                    // End floats are reset to 0 on every call. When the drawer exists and
                    // context.IrpFunction is CASH_DRAWER_MAINTAIN, the stored start floats are
                    // kept; in other functions they are also set to 0. A drDt of DateTime.MinValue
                    // falls back to the latest business day of context.LocId.
                    cashDrId = createCashDrawerRecord(context, userId, drDt, status, startFlAmtCad,
                            startFlAmtUsd, cashDrId, startFlAmtCad, startFlAmtUsd, startFlAmtCad, startFlAmtUsd, locId);

                    // The empty list fills the second pay-type list parameter.
                    appErrors = maintainCashDrawerTrans(billList, billListUsd, cmvsFunction, cashDrId, operationType,
                                locId, userId, workStationId, loginUserId, userType, mvCdReconPayTypeDtoList, new List<MvCdReconPayTypeDto>(), sessionContext);
                    ts.Complete();

                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.maintainCashDrawer() from database." +
                        "\nUser: " + userId +
                        "\nLocation: " + locId +
                        "\n Cash Drawer: " + cashDrId.ToString() +
                        "CMVSFunction: " + cmvsFunction, e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.maintainCashDrawer() from database." + e.Message, e);
            }
            finally
            {
            }
            return appErrors;
        }
        /// <summary>
        /// Works out the amounts for an add or remove and writes them against the drawer's current
        /// recon. For 'A' it raises the drawer's start floats and writes TxnType 'A' rows. For any
        /// other operationType it writes TxnType 'M' rows, which may include overage rows. It then
        /// writes denomination rows when the location logs them, and sets the drawer status to 'O'.
        /// </summary>
        private AppErrors maintainCashDrawerTrans(List<DenominationVo> billList, List<DenominationVo> billListUsd, string cmvsFunction, int cashDrId, string operationType,
                                       String locId, String userId, String workStationId, String loginUserId, String userType, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoListForUs, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();
            DateTime currTs = DateTime.Now;
            int reconId = 0;
            List<CheckDetailVO> checkDetailsList = new List<CheckDetailVO>();
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    int uicCount = 0;
                    int cicCount = 0;
                    decimal drAmt = 0.0M;
                    decimal drAmtUsd = 0.0M;

                    // Null or empty bill lists leave the totals at 0.
                    if (billList != null && billList.Count > 0)
                    {
                        foreach (DenominationVo denVo in billList)
                        {
                            drAmt = drAmt + denVo.denTotal;
                        }
                    }

                    if (billListUsd != null && billListUsd.Count > 0)
                    {
                        foreach (DenominationVo denVo in billListUsd)
                        {
                            drAmtUsd = drAmtUsd + denVo.denTotal;
                        }
                    }
                    decimal cicPayTypeAmt = 0.000M;
                    // These loops stop at the first match, so the first CAD or USD cash-in-lane
                    // entry wins if one repeats. initializerCashDraewer keeps the last one
                    // instead.
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, PayTypeConstants.CASH_IN_LANE_CAD))
                        {
                            cicPayTypeAmt = Convert.ToDecimal(mvCdReconPayTypeDto.Amt);
                            break;
                        }
                    }
                    decimal uicPayTypeAmt = 0.000M;
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, PayTypeConstants.CASH_IN_LANE_USD))
                        {
                            uicPayTypeAmt = Convert.ToDecimal(mvCdReconPayTypeDto.Amt);
                            break;
                        }
                    }

                    // A cash-in-lane amount above 0.01 replaces the bill total. Bills of 20 and 50
                    // give 70, a CAD cash-in-lane Amt of 100 makes drAmt 100, and an Amt of 0.01
                    // or less keeps 70.
                    if (cicPayTypeAmt > 0.01M)
                    {
                        drAmt = cicPayTypeAmt;
                    }

                    if (uicPayTypeAmt > 0.01M)
                    {
                        drAmtUsd = uicPayTypeAmt;
                    }

                    // The current recon of the drawer receives this batch. Its counter is one
                    // above the highest UpdCnt already stored for that recon.
                    MvCdReconDto mvCdReconDto = _mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrId);
                    reconId = mvCdReconDto.ReconId;
                    short maxPaySeqNbr = _mvCdReconPayTypeDao.getMaxPaySeqNbr(reconId);
                    maxPaySeqNbr++;
                    int maxFinTxnId = 0;

                    // The comparison with 'A' ignores letter case. Only this branch changes the
                    // drawer's floats; the other branch leaves the drawer row for
                    // updateCashDrawerRecord below.
                    if (StringUtil.equalsIgnoreCase(operationType, "A")) // Add
                    {
                        MvCashDrDto mvCashDrDto = _cashDrDao.getByKey(cashDrId);
                        // The computed amounts are added to the stored start floats. Stored
                        // StartFlAmtCad 200 and drAmt 100 make the new StartFlAmtCad 300.
                        drAmt += Convert.ToDecimal(mvCashDrDto.StartFlAmtCad);
                        drAmtUsd += Convert.ToDecimal(mvCashDrDto.StartFlAmtUsd);
                        MvCashDrHistDto mvCashDrHistDto = new MvCashDrHistDto();
                        mvCashDrHistDto = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                        mvCashDrHistDto.HistTs = DateTime.Now;
                        _cashDrHistDao.insertMvCashDrHistDto(mvCashDrHistDto);

                        MvCashDrDto mvCashDrDto1 = new MvCashDrDto();
                        mvCashDrDto1 = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                        DateTime busDt = mvCashDrDto.BusDt;
                        // DrStat and the end floats are kept from the stored row, and the original
                        // CreateTs and CreateUserid are carried over.
                        mvCashDrDto1 = getMvCashDrDto(userId, busDt, mvCashDrDto1.DrStat, locId, drAmt, context.WorkstationId, currTs, cashDrId, Convert.ToDecimal(mvCashDrDto1.EndFlAmtCad),
                                    context.UserId, context.OfficeId, drAmtUsd, mvCashDrDto1.EndFlAmtUsd, mvCashDrDto.CreateTs, mvCashDrDto.CreateUserid);
                        _cashDrDao.updateMvCashDrDto(mvCashDrDto1);

                        // TxnType 'A' means no overage rows, so the array matches the input list
                        // one to one.
                        MvCdReconPayTypeDto[] mvCdReconPayTypeDtos = getMvCdReconPayTypeDto(context, reconId, maxPaySeqNbr, maxFinTxnId, mvCdReconPayTypeDtoList, "A");

                        for (int i = 0; i < mvCdReconPayTypeDtos.Length; i++)
                        {
                            // In this branch the counters are taken from every cash-in-lane entry,
                            // whether or not its row is inserted. They become the UpdCnt of the
                            // matching bill denomination rows.
                            if (mvCdReconPayTypeDtos[i].PayType == PayTypeConstants.CASH_IN_LANE_CAD)
                            {
                                cicCount = mvCdReconPayTypeDtos[i].UpdCnt;
                            }
                            if (mvCdReconPayTypeDtos[i].PayType == PayTypeConstants.CASH_IN_LANE_USD)
                            {
                                uicCount = mvCdReconPayTypeDtos[i].UpdCnt;
                            }
                            if (!(mvCdReconPayTypeDtos[i].Amt == 0.00M) || !(mvCdReconPayTypeDtos[i].AdjAmt == 0.00M))
                            {
                                _mvCdReconPayTypeDao.insertMvCdReconPayTypeDto(mvCdReconPayTypeDtos[i]);
                            }
                        }

                        _userActivityLogCommandService.insertUserActivity(loginUserId, 0, 0, "Cash dr maintain add",
                                                "FM CASH DRAWER", userType,
                                                workStationId, null, null);
                    }
                    else
                    {
                        int maxFinTxnId1 = 0;
                        string txnType = "M";
                        // TxnType 'M' can add overage rows with a higher counter, and those clones
                        // keep the pay type they were made from.
                        MvCdReconPayTypeDto[] mvCdReconPayTypeDtos = getMvCdReconPayTypeDto(context, reconId, maxPaySeqNbr, maxFinTxnId1, mvCdReconPayTypeDtoList, txnType);
                        for (int i = 0; i < mvCdReconPayTypeDtos.Length; i++)
                        {
                            // Here the counters are taken only from rows that are inserted. If the
                            // CAD cash-in-lane entry has zero Amt and AdjAmt, CAD bill rows are
                            // written with counter 0. If an overage row for that pay type is
                            // inserted after it, its higher counter wins.
                            if (!(mvCdReconPayTypeDtos[i].Amt == 0.00M) || !(mvCdReconPayTypeDtos[i].AdjAmt == 0.00M))
                            {
                                if (mvCdReconPayTypeDtos[i].PayType == PayTypeConstants.CASH_IN_LANE_CAD)
                                {
                                    cicCount = mvCdReconPayTypeDtos[i].UpdCnt;
                                }
                                if (mvCdReconPayTypeDtos[i].PayType == PayTypeConstants.CASH_IN_LANE_USD)
                                {
                                    uicCount = mvCdReconPayTypeDtos[i].UpdCnt;
                                }
                                _mvCdReconPayTypeDao.insertMvCdReconPayTypeDto(mvCdReconPayTypeDtos[i]);
                            }
                        }

                        _userActivityLogCommandService.insertUserActivity(loginUserId, 0, 0, "Cash dr maintain remove",
                                                "FM CASH DRAWER", userType,
                                            workStationId, null, null);
                    }
                    // The denomination switch is read from the session location's code-table
                    // entry.
                    CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, locId);

                    if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, Constants.AppConstants.YES))
                    {
                        // Bill rows take the counter of the matching cash-in-lane pay-type row.
                        // operationType doubles as the maintain type, so 'R' writes negative rows
                        // and 'A' positive ones.
                        insertDenomination(reconId, billList, userId, context, operationType, (short)cicCount, "CAD"); // bill denominations
                        insertDenomination(reconId, billListUsd, userId, context, operationType, (short)uicCount, "USD"); // bill denominations
                        // Coin rows take each list entry's own UpdCnt, set by
                        // getMvCdReconPayTypeDto above, not the maxPaySeqNbr passed here.
                        insertDenomination(reconId, userId, context, operationType, maxPaySeqNbr, mvCdReconPayTypeDtoList); // coin denominations
                    }

                    // updateCashDrawerRecord changes only status, user, workstation and timestamp,
                    // so only those values reach the row. The status becomes 'O' after every add
                    // or remove.
                    updateCashDrawerRecord(cashDrId, "O", 0.0M, 0.0M, 0.0M, 0.0M, 0.0M, 0.0M, "", "", "",
                            loginUserId, workStationId, currTs);
                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages("ENTCASH01", new String[] { cashDrId.ToString() })));

                    ts.Complete();
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.maintainCashDrawerTrans() from database." +
                        "\nUser: " + userId +
                        "\nLocation: " + locId +
                        "\n Cash Drawer: " + cashDrId.ToString() +
                        "\nRecon: " + reconId.ToString() +
                        "CMVSFunction: " + cmvsFunction, e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.maintainCashDrawerTrans() from database." + e.Message, e);
            }
            finally
            {
            }
            return appErrors;
        }
        /// <summary>
        /// Snapshots the stored drawer to history with HistTs set to currTs, then writes it back
        /// with a new status, last-update user, workstation and timestamp. The remaining parameters
        /// do not reach the row.
        /// </summary>
        private void updateCashDrawerRecord(int cashDrId, String status, decimal cashAmt, decimal checkAmt, decimal ccAmt, decimal echeckAmt, decimal otherAmt,
                                        decimal adjAmt, String maintainType, String adjReason, string approverUserId, String userId, String workStationId,
                                        DateTime currTs)
        {
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    MvCashDrDto mvCashDrDto = _cashDrDao.getByKey(cashDrId);
                    MvCashDrDto mvCashDrDto1 = new MvCashDrDto();

                    MvCashDrHistDto mvCashDrHistDto = new MvCashDrHistDto();
                    // The snapshot and the update share currTs, so the history row and the new
                    // state carry the same time.
                    mvCashDrHistDto = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                    mvCashDrHistDto.HistTs = currTs;
                    _cashDrHistDao.insertMvCashDrHistDto(mvCashDrHistDto);

                    // The row sent to update is a clone of the stored row, a MvCashDrHistDto
                    // instance usable as MvCashDrDto. Every column not reassigned below keeps its
                    // stored value.
                    mvCashDrDto1 = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));

                    mvCashDrDto1.DrStat = status;
                    mvCashDrDto1.LastUpdUserid = userId;
                    mvCashDrDto1.LastUpdTs = currTs;
                    mvCashDrDto1.WorkstationId = workStationId;
                    _cashDrDao.updateMvCashDrDto(mvCashDrDto1);
                    ts.Complete();
                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.updateCashDrawerRecord() from database." +
                        "\nUser: " + userId +
                        "\n Cash Drawer: " + cashDrId.ToString(), e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.updateCashDrawerRecord() from database." + e.Message, e);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Replaces the reconcile amounts of recon reconcileId. Each submitted pay type retires its
        /// current 'R' row and gets a new 'R' row at the next counter. The method also records bank
        /// code, CAD and USD bill denominations and comments, and returns ENTCASH27 plus any
        /// amount-limit messages.
        /// </summary>
        public AppErrors reconcileAdjustCashDrawer(int cashDrId, int reconcileId, List<DenominationVo> billListCad, List<DenominationVo> billListUsd, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList,
                                              List<CommentDtoVO> commentList, string bankCode, SessionContext context)
        {
            logger.info("Entering CashDrawerCommandService. reconcileAdjustCashDrawer()");

            AppErrors appErrors = new AppErrors();
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // The highest financial transaction id of the recon is stamped on every new
                    // row as MaxFinTxnId.
                    int maxFinTransId = _finPayDao.getMaxFinTransIdByRecId(reconcileId);
                    short maxPaySeqNbr = (short)(_mvCdReconPayTypeDao.getMaxPaySeqNbr(reconcileId) + 1);

                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeVoList)
                    {

                        mvCdReconPayTypeDto.TxnType = "R";
                        // Amounts above 9,999,999.99 add ENTCASH55 when the pay type starts with
                        // 'UI' (case-sensitive) and ENTCASH54 otherwise. These only add messages:
                        // the row is still processed and the scope still completes.
                        if (mvCdReconPayTypeDto.PayType.StartsWith("UI"))
                        {
                            if (mvCdReconPayTypeDto.Amt > 9999999.99M)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH55", new String[] { mvCdReconPayTypeDto.PayTypeDesc }));
                            }
                        }
                        else
                        {
                            if (mvCdReconPayTypeDto.Amt > 9999999.99M)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH54", new String[] { mvCdReconPayTypeDto.PayTypeDesc }));
                            }
                        }

                        // TxnType was set to 'R' on the line above, so this finds the recon's
                        // current 'R' row for the pay type. Changing that order would make the
                        // lookup miss it.
                        MvCdReconPayTypeDto mvCdReconPayTypeDto1 = _mvCdReconPayTypeDao.getByReconIdPayType(reconcileId, mvCdReconPayTypeDto.PayType, mvCdReconPayTypeDto.TxnType);
                        if (mvCdReconPayTypeDto1 != null)
                        {
                            // The old row is relabelled 'D', not deleted, so at most one 'R' row
                            // per pay type remains. An old row of 40 and a new entry of 45 leave
                            // the old row as 'D' and a new 'R' row of 45. If the new entry is all
                            // zero, the old row is still retired and nothing replaces it.
                            mvCdReconPayTypeDto1.TxnType = "D";
                            mvCdReconPayTypeDto1.LastUpdUserid = context.getUserId();
                            mvCdReconPayTypeDto1.LastUpdTs = DateTime.Now;
                            mvCdReconPayTypeDto1.OfficeId = context.OfficeId;
                            _mvCdReconPayTypeDao.updateMvCdReconPayTypeDto(mvCdReconPayTypeDto1);
                        }
                        // setMvCdReconPayTypeDto fills the recon id, counter, TxnType 'R' and
                        // audit fields on the submitted DTO before it is inserted.
                        if (!(mvCdReconPayTypeDto.Amt == 0.0M) || !(mvCdReconPayTypeDto.AdjAmt == 0.0M))
                        {
                            setMvCdReconPayTypeDto(mvCdReconPayTypeDto, context, reconcileId, maxFinTransId, maxPaySeqNbr);
                            _mvCdReconPayTypeDao.insertMvCdReconPayTypeDto(mvCdReconPayTypeDto);
                        }
                    }

                    MvCashDrDto mvCashDrDto = _cashDrDao.getMvCashDrDto(cashDrId);
                    MvCashDrHistDto mvCashDrHistDto = new MvCashDrHistDto();
                    mvCashDrHistDto = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                    mvCashDrHistDto.HistTs = DateTime.Now;
                    _cashDrHistDao.insertMvCashDrHistDto(mvCashDrHistDto);

                    mvCashDrDto.BankCd = bankCode; //should able to update bank details for hold cash drawer during reconcile
                    mvCashDrDto.WorkstationId = context.WorkstationId;
                    mvCashDrDto.LastUpdTs = DateTime.Now;
                    mvCashDrDto.LastUpdUserid = context.getUserId();
                    _cashDrDao.updateMvCashDrDto(mvCashDrDto);

                    // The denomination switch is read from the drawer's own location, not the
                    // session's.
                    CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, mvCashDrDto.LocId);
                    if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, Constants.AppConstants.YES))
                    {
                        // CAD bills are recorded only in Canadian jurisdictions; USD bills always
                        // are. No coin rows are written here, and a null maintain type keeps
                        // totals positive.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            insertDenomination(reconcileId, billListCad, context.UserId, context, null, maxPaySeqNbr, "CAD"); // bill denominations
                        }
                        insertDenomination(reconcileId, billListUsd, context.UserId, context, null, maxPaySeqNbr, "USD"); // bill denominations
                    }

                    // Comments go under category CASHDRW with no action tag, keyed by the recon
                    // id.
                    _CommentCommandService.insertupdateCommentDto("ENT", context, commentList, reconcileId, "CASHDRW", null, TransLog.BLANK);
                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages("ENTCASH27")));

                    // The activity entry takes session number, transaction id, IRP function and
                    // application type from the session context.
                    _userActivityLogCommandService.insertUserActivity(context.UserId, context.getSessionNbr(), context.getTransectionId(), context.getIrpFunction(), context.ApplicationType,
                                          context.UserType, context.WorkstationId, null, null);
                    ts.Complete();
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception while CashDrawerServiceImpl.reconcileAdjustCashDrawer() from database.", exception);
                throw new System.Exception("Exception while CashDrawerServiceImpl.reconcileAdjustCashDrawer() from database." + exception.Message, exception);
            }
            finally
            {
                // Runs on success and failure alike, logging whatever messages were collected.
                logger.info("Exiting CashDrawerCommandService. reconcileAdjustCashDrawer() " + Constants.AppUtil.extractString(appErrors)); ;
            }
            return appErrors;
        }

        /// <summary>
        /// Records final pay-type amounts for recon reconId as 'R' rows. It moves the recon to 'R'
        /// and the drawer to 'C' when closeDrawer is true, otherwise to 'R', storing the closing
        /// amounts as end floats. It writes bill denominations and then may close the drawer's
        /// business day. overrideF and overrideId are not written anywhere in this method.
        /// </summary>
        public AppErrors reconcileCashDrawer(int cashDrId, int reconId, bool closeDrawer, decimal closingAmt, decimal closingAmtUsd,
                                                List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, bool overrideF, String overrideId,
                                                List<DenominationVo> billList, List<DenominationVo> billListUsd, List<CommentDtoVO> commentList, SessionContext context, string bankCode)
        {
            logger.info("Entering CashDrawerServiceImpl. reconcileCashDrawer()");
            AppErrors appErrors = new AppErrors();

            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // Comments are written first, inside the same scope, so a later failure also
                    // rolls them back.
                    _CommentCommandService.insertupdateCommentDto("ENT", context, commentList, reconId, "CASHDRW", null, TransLog.BLANK);
                    int maxFinTransId = _finPayDao.getMaxFinTransIdByRecId(reconId);
                    short maxPaySeqNbr = (short)(_mvCdReconPayTypeDao.getMaxPaySeqNbr(reconId) + 1);
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeVoList)
                    {
                        // Rows are added beside any existing 'R' rows without retiring them,
                        // unlike reconcileAdjustCashDrawer.
                        if (!(mvCdReconPayTypeDto.Amt == 0M) || !(mvCdReconPayTypeDto.AdjAmt == 0M))
                        {
                            setMvCdReconPayTypeDto(mvCdReconPayTypeDto, context, reconId, maxFinTransId, maxPaySeqNbr);
                            _mvCdReconPayTypeDao.insertMvCdReconPayTypeDto(mvCdReconPayTypeDto);
                        }
                    }
                    MvCdReconDto mvCdReconDto = _mvCdReconDao.getByKeyReconId(reconId);
                    MvCdReconHistDto mvCdReconHistDto = new MvCdReconHistDto();
                    mvCdReconHistDto = (MvCdReconHistDto)Constants.AppUtil.MakeClone(mvCdReconDto, typeof(MvCdReconHistDto));
                    mvCdReconHistDto.HistTs = DateTime.Now;
                    // A null DepId is stored as 0 in the history snapshot, while the live recon
                    // keeps null.
                    if (!(mvCdReconHistDto.DepId != null))
                    {
                        mvCdReconHistDto.DepId = 0;
                    }
                    _mvCdReconHistDao.insertMvCdReconHistDto(mvCdReconHistDto);
                    // Besides status 'R', this overwrites CreateUserid with the current user.
                    setMvCdReconDto(mvCdReconDto, context);
                    _mvCdReconDao.updateMvCdReconDto(mvCdReconDto);
                    MvCashDrDto mvCashDrDto = _cashDrDao.getMvCashDrDto(cashDrId);
                    MvCashDrHistDto mvCashDrHistDto = new MvCashDrHistDto();
                    mvCashDrHistDto = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                    mvCashDrHistDto.HistTs = DateTime.Now;
                    _cashDrHistDao.insertMvCashDrHistDto(mvCashDrHistDto);
                    // bankCode replaces BankCd whatever its value, including the empty string that
                    // PushtoParentCashDrawer passes.
                    setMvCashDrDto(mvCashDrDto, closeDrawer, closingAmt, closingAmtUsd, context, bankCode);
                    _cashDrDao.updateMvCashDrDto(mvCashDrDto);


                    // The denomination switch comes from the drawer's location as stored, not from
                    // the session.
                    CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, mvCashDrDto.LocId);
                    if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, Constants.AppConstants.YES))
                    {
                        if (Constants.IsCanadianJurisdiction)
                        {
                            insertDenomination(reconId, billList, context.UserId, context, null, maxPaySeqNbr, "CAD"); // bill denominations
                        }
                        insertDenomination(reconId, billListUsd, context.UserId, context, null, maxPaySeqNbr, "USD"); // bill denominations
                    }


                    List<MvBusinessDayDto> businessDayVoList;
                    // The business-day section works on the first day row found for the drawer's
                    // date and location; if none is found, the day is left alone.
                    businessDayVoList = _mvBusinessDayDao.getMvBusinessDayDtos(mvCashDrDto.BusDt, mvCashDrDto.LocId);
                    if (businessDayVoList.Count > 0)
                    {
                        // Statuses O, H and R are joined into one comma-separated filter for this
                        // search overload.
                        string statusCd = StringUtil.getCommaSeparatedStringFromArray(new string[] { "O", "H", "R" });
                        MvBusinessDayDto mvBusinessDayDto = businessDayVoList[0];

                        List<CashDrawerInqVO> cashDrawerInqVOList = _cashDrDao.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, null, statusCd, 0);
                        List<CashDrawerInqVO> cashDrawerInqVOListWithNoSummarizedData = new List<CashDrawerInqVO>();
                        // Drawers go into the second list only if the search found at least one
                        // drawer, every found drawer has DrStat exactly 'C', and its recon has no
                        // pay-type rows of types H, M, R or A.
                        if (cashDrawerInqVOList.Count > 0 && cashDrawerInqVOList.All(a => a.DrStat.Equals("C")))
                        {
                            string[] payTypes = { "H", "M", "R", "A" };
                            foreach (CashDrawerInqVO cashDrawerInqVO in cashDrawerInqVOList)
                            {
                                List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos = _cashDrawerQueryService.getMvCdReconPayTypeDtos(cashDrawerInqVO.ReconId, payTypes);
                                //It makes sure businessday COMPLETE status with associated cashdrawer in open or reconcile status

                                if (mvCdReconPayTypeDtos.Count == 0)
                                {
                                    cashDrawerInqVOListWithNoSummarizedData.Add(cashDrawerInqVO);
                                }
                            }
                        }
                        // The day can close when the search found no drawers at all (0 equals 0),
                        // or when every found drawer made it into the second list. Two drawers
                        // found and one added means 2 is not 1, so the day stays open.
                        if (cashDrawerInqVOList.Count == cashDrawerInqVOListWithNoSummarizedData.Count)
                        {
                            // Only a day in status 'P', compared case-insensitively, is moved to
                            // 'C'; any other status is left as it is.
                            if (StringUtil.equalsIgnoreCase(mvBusinessDayDto.StatusInd, "P"))
                            {
                                mvBusinessDayDto.StatusInd = ("C");
                                mvBusinessDayDto.LastUpdTs = DateTime.Now;
                                mvBusinessDayDto.LastUpdUserid = context.UserId;
                                mvBusinessDayDto.WorkStationId = context.WorkstationId;
                                mvBusinessDayDto.OfficeId = context.OfficeId;
                                _mvBusinessDayDao.updateMvBusinessDayDto(mvBusinessDayDto);
                                // The activity log entry uses the enterprise application type and
                                // the session's user, office, workstation and IP address.
                                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE),
                                                context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                                                 context.IPAddress, "Update Business Day", 0, context);

                            }
                        }
                    }

                    // ENTCASH28 is filled with the drawer id as stored on the drawer row.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH28", new String[] { mvCashDrDto.CashDrId.ToString() }));

                    _userActivityLogCommandService.insertUserActivity(context.getUserId(), context.getSessionNbr(), context.getTransectionId(), "Cash dr reconcile", "RECONCILE", context.UserType, context.WorkstationId, "", "");

                    ts.Complete();
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl. reconcileCashDrawer() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl. reconcileCashDrawer() from database." + e.Message, e);
            }
            finally
            {
                logger.info("Exiting CashDrawerServiceImpl. reconcileCashDrawer() " + Constants.AppUtil.extractString(appErrors)); ;
            }
            return appErrors;
        }
        /// <summary>
        /// Applies the close or reconcile outcome to the drawer DTO in memory; the caller writes
        /// it.
        /// </summary>
        private void setMvCashDrDto(MvCashDrDto mvCashDrDto, bool closeDrawer, decimal closingAmt, decimal closingAmtUsd, SessionContext context, string bankCode)
        {
            try
            {
                if (closeDrawer)
                {
                    mvCashDrDto.DrStat = "C";
                }
                else
                {
                    mvCashDrDto.DrStat = "R";
                }
                mvCashDrDto.EndFlAmtCad = closingAmt;
                mvCashDrDto.EndFlAmtUsd = closingAmtUsd;
                mvCashDrDto.BankCd = bankCode;
                mvCashDrDto.WorkstationId = context.WorkstationId;
                mvCashDrDto.LastUpdTs = DateTime.Now;
                mvCashDrDto.LastUpdUserid = context.getUserId();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl. setMvCashDrDto() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl. setMvCashDrDto() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Stamps a reconcile row in memory. TxnType is forced to 'R' and UpdCnt and MaxFinTxnId
        /// are replaced, whatever the DTO held before.
        /// </summary>
        private void setMvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayTypeDto, SessionContext context, int reconId, int maxFinTransId, short updCnt)
        {
            try
            {
                mvCdReconPayTypeDto.UpdCnt = updCnt;
                mvCdReconPayTypeDto.ReconId = reconId;
                mvCdReconPayTypeDto.TxnType = "R";
                mvCdReconPayTypeDto.MaxFinTxnId = maxFinTransId;
                mvCdReconPayTypeDto.WorkstationId = context.WorkstationId;
                mvCdReconPayTypeDto.CreateTs = DateTime.Now;
                mvCdReconPayTypeDto.CreateUserid = context.UserId;
                mvCdReconPayTypeDto.LastUpdTs = DateTime.Now;
                mvCdReconPayTypeDto.OfficeId = context.OfficeId;
                mvCdReconPayTypeDto.LastUpdUserid = context.getUserId();
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl. setMvCdReconPayTypeDto() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl. setMvCdReconPayTypeDto() from database." + e.Message, e);
            }
        }
        /// <summary>
        /// Moves a recon to 'R' in memory, overwrites CreateUserid with the current user and turns
        /// a blank approver into null.
        /// </summary>
        private void setMvCdReconDto(MvCdReconDto mvCdReconDto, SessionContext context)
        {
            try
            {
                mvCdReconDto.CdStatInd = "R"; // Reconciled
                mvCdReconDto.WorkstationId = context.WorkstationId;
                mvCdReconDto.CreateUserid = context.UserId;
                mvCdReconDto.LastUpdTs = DateTime.Now;
                mvCdReconDto.LastUpdUserid = context.UserId;
                mvCdReconDto.ApproverUserid = StringUtil.isBlank(mvCdReconDto.ApproverUserid) ? null : mvCdReconDto.ApproverUserid;
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl. setMvCdReconDto() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl. setMvCdReconDto() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Same stamping as setMvCdReconDto but with status 'C', used when a recon becomes part of
        /// a deposit.
        /// </summary>
        private void setMvCdReconDtoForDeposit(MvCdReconDto mvCdReconDto, SessionContext context)
        {
            try
            {
                mvCdReconDto.CdStatInd = "C"; // deposit
                mvCdReconDto.WorkstationId = context.WorkstationId;
                mvCdReconDto.CreateUserid = context.UserId;
                mvCdReconDto.LastUpdTs = DateTime.Now;
                mvCdReconDto.LastUpdUserid = context.UserId;
                mvCdReconDto.ApproverUserid = StringUtil.isBlank(mvCdReconDto.ApproverUserid) ? null : mvCdReconDto.ApproverUserid;
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl. setMvCdReconDtoForDeposit() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl. setMvCdReconDtoForDeposit() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Either adjusts or discards deposit depositId, depending on which button label
        /// buttonClicked matches, case-insensitively. Adjust rewrites the deposit amounts per pay
        /// type and adds denomination rows. Discard marks the deposit 'D' and returns its recons to
        /// 'R'. Comments and an activity entry are written in both cases, and a label matching
        /// neither only writes those.
        /// </summary>
        public AppErrors saveAdjustDiscardDeposit(string buttonClicked, List<MvDepositPayTypeDto> mvDepositPayTypeDtos, MvDepositDto mvDepositDto,
                List<CommentDtoVO> commentsList, int depositId, bool overrideFlag, List<DenominationVo> billlist, List<DenominationVo> billlistUsd, SessionContext context)
        {
            AppErrors messages = new AppErrors();
            String comment = "";
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // The button label is compared against the localized AppResources strings, so
                    // the caller must pass the same text the resource holds.
                    if (StringUtil.equalsIgnoreCase(buttonClicked, AppResources.btnAdjust))
                    {
                        foreach (MvDepositPayTypeDto mvDepositPayTypeDto in mvDepositPayTypeDtos)
                        {
                            // When overrideFlag is set, each pay type whose CAD recon total
                            // differs from its CAD deposit total adds its upper-cased description
                            // in brackets to the activity comment. Two mismatched types A and B
                            // give "(A)(B)". USD totals are not compared.
                            if (overrideFlag)
                            {
                                CdPayTypeDto cdPayTypeDto = _cdPayTypeDao.getCdPayTypeDto(mvDepositPayTypeDto.PayType);
                                String payType = "(" + cdPayTypeDto.PayTypeDesc.ToUpper() + ")";
                                if (mvDepositPayTypeDto.TotalReconAmtCad != mvDepositPayTypeDto.TotalDepositAmtCad)
                                {
                                    comment = comment + payType;
                                }
                            }

                            // The stored row is snapshotted to history before its deposit totals
                            // are overwritten with the submitted CAD and USD amounts. Recon totals
                            // on the stored row stay as they were.
                            MvDepositPayTypeDto mvDepositPayTypeDto1 = _depositPayTypeDao.getMvDepositPayTypeDto(depositId, mvDepositPayTypeDto.PayType);
                            MvDepositPayTypeHistDto mvDepositPayTypeHistDto = new MvDepositPayTypeHistDto();
                            mvDepositPayTypeHistDto = (MvDepositPayTypeHistDto)Constants.AppUtil.MakeClone(mvDepositPayTypeDto1, typeof(MvDepositPayTypeHistDto));
                            _mvDepositPayTypeHistDao.insertMvDepositPayTypeHistDto(mvDepositPayTypeHistDto);

                            mvDepositPayTypeDto1.TotalDepositAmtCad = mvDepositPayTypeDto.TotalDepositAmtCad;
                            mvDepositPayTypeDto1.TotalDepositAmtUsd = mvDepositPayTypeDto.TotalDepositAmtUsd;
                            mvDepositPayTypeDto1.LastUpdUserid = context.UserId;
                            mvDepositPayTypeDto1.LastUpdTs = DateTime.Now;
                            mvDepositPayTypeDto1.WorkstationId = context.WorkstationId;

                            _depositPayTypeDao.updateMvDepositPayTypeDto(mvDepositPayTypeDto1);
                        }
                        CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, context.LocId);
                        // The next denomination counter for the deposit is computed from its
                        // highest existing UpdCnt plus one, even when DenLog turns out not to be
                        // 'Y'.
                        short maxSeqNbr = (short)(_mvDepoDenominationDao.fetchMaxPaySeqNbrforMvDepositDenomination(mvDepositDto.DepId) + 1);
                        if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, "Y"))
                        {
                            // These denomination calls use mvDepositDto.DepId, while the pay-type
                            // rows above use depositId, so the two must refer to the same deposit.
                            insertDepoDenomination(mvDepositDto.DepId, billlist, context, null, maxSeqNbr, "CAD"); // bill denominations
                            insertDepoDenomination(mvDepositDto.DepId, billlistUsd, context, null, maxSeqNbr, "USD"); // bill denominations
                            // The coin overload writes rows only for the two cash-in-lane pay
                            // types, taken from the submitted deposit totals.
                            insertDepoDenomination(mvDepositDto.DepId, context, null, maxSeqNbr, mvDepositPayTypeDtos); // coin denominations
                        }
                    }

                    if (StringUtil.equalsIgnoreCase(buttonClicked, AppResources.btnDiscard))
                    {
                        MvDepositDto depDto = new MvDepositDto();
                        MvDepHistDto depHistDto = new MvDepHistDto();
                        depDto = _depositDao.getMvDepositDto(depositId);
                        depHistDto = (MvDepHistDto)Constants.AppUtil.MakeClone(depDto, typeof(MvDepHistDto));
                        depHistDto.OfficeId = context.OfficeId;
                        _mvDepHistDao.insertMvDepHistDto(depHistDto);
                        // Status 'D' is set on the live deposit after its snapshot is saved;
                        // amounts are left untouched.
                        depDto.DepStatInd = "D";
                        depDto.LastUpdUserid = context.UserId;
                        depDto.LastUpdTs = DateTime.Now;
                        depDto.WorkstationId = context.WorkstationId;
                        _depositDao.updateMvDepositDto(depDto);
                        // Every recon linked to the deposit is unlinked, its approver is set to
                        // the current user, and its status goes back to 'R', so those drawers can
                        // be deposited again. No history snapshot is written for these recon
                        // changes.
                        List<MvCdReconDto> mvCdReconDtos = _mvCdReconDao.getReconDtoByDepID(depositId);
                        foreach (MvCdReconDto mvCdReconDto in mvCdReconDtos)
                        {
                            mvCdReconDto.DepId = null;
                            mvCdReconDto.ApproverUserid = context.UserId;
                            mvCdReconDto.CdStatInd = "R";
                            _mvCdReconDao.updateMvCdReconDto(mvCdReconDto);
                        }
                    }

                    // Comments are keyed by mvDepositDto.DepId under category DEPOSIT, and are
                    // skipped for a null or empty list.
                    if (commentsList != null && commentsList.Count > 0)
                    {
                        _CommentCommandService.insertupdateCommentDto("ENT", context, commentsList, mvDepositDto.DepId, "DEPOSIT", null, TransLog.BLANK);
                    }
                    _userActivityLogCommandService.insertUserActivity(context.UserId, context.getSessionNbr(), context.getTransectionId(), context.getIrpFunction(), "ADJUST_DISCARD_DEPOSIT", context.UserType, context.WorkstationId, comment, context.UserId);

                    // Exactly one of ENTCASH33 or ENTCASH34 is added when the label matches; a
                    // label that matches neither returns no message.
                    if (StringUtil.equalsIgnoreCase(buttonClicked, AppResources.btnAdjust))
                    {
                        messages.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH33"));
                    }
                    if (StringUtil.equalsIgnoreCase(buttonClicked, AppResources.btnDiscard))
                    {
                        messages.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH34"));
                    }
                    ts.Complete();
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while CashDrawerServiceImpl.saveAdjustDiscardDeposit() from database.", e);
                throw new System.Exception("Exception while CashDrawerServiceImpl.saveAdjustDiscardDeposit() from database." + e.Message, e);
            }
            finally
            {
            }
            return messages;
        }

        /// <summary>
        /// Deposit-side twin of the bill insertDenomination: one row per bill entry with a positive
        /// total. The pay type is the USD cash-in-lane constant only for an exact 'USD', and the
        /// audit user comes from the session.
        /// </summary>
        private void insertDepoDenomination(int depId, List<DenominationVo> billList, SessionContext context, string maintainType, short maxPaySeqNbr, string currencyType)
        {
            try
            {
                string cash = currencyType.Equals("USD") ? PayTypeConstants.CASH_IN_LANE_USD : PayTypeConstants.CASH_IN_LANE_CAD;
                foreach (DenominationVo denominationVo in billList)
                {
                    if (denominationVo.denTotal > 0)
                    {
                        MvDepoDenominationDto mvDepoDenominationDto = getMvDepoDenDto(depId, denominationVo.billCoin, StringUtil.ConvertToInt(denominationVo.billAmt), denominationVo.denTotal, context.UserId, maintainType, maxPaySeqNbr, cash, context);
                        _mvDepoDenominationDao.insertMvDepoDenominationDto(mvDepoDenominationDto);
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination() from database.", dbe);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination() from database." + dbe.Message, dbe);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Writes a denomination row only for entries whose PayType equals one of the two
        /// cash-in-lane constants, compared case-sensitively. The CAD constant reads
        /// TotalDepositAmtCad and the USD constant reads TotalDepositAmtUsd. BillCnt is 1 and zero
        /// totals are skipped.
        /// </summary>
        private void insertDepoDenomination(int depId, SessionContext context, string maintainType,
                                        short maxPaySeqNbr, List<MvDepositPayTypeDto> mvDepositPayTypeDtos)
        {
            try
            {
                foreach (MvDepositPayTypeDto mvDepositPayTypeDto in mvDepositPayTypeDtos)
                {
                    // The pay type fills both BillCoin and PayType of the row.
                    if (mvDepositPayTypeDto.PayType == PayTypeConstants.CASH_IN_LANE_CAD)
                    {
                        decimal denTotal = Convert.ToDecimal(mvDepositPayTypeDto.TotalDepositAmtCad);
                        MvDepoDenominationDto mvDepoDenominationDto = getMvDepoDenDto(depId, mvDepositPayTypeDto.PayType,
                                                                  1, denTotal, context.UserId, maintainType, maxPaySeqNbr, mvDepositPayTypeDto.PayType, context);
                        if (mvDepoDenominationDto.DenTot != 0.00M)
                        {
                            _mvDepoDenominationDao.insertMvDepoDenominationDto(mvDepoDenominationDto);
                        }
                    }
                    if (mvDepositPayTypeDto.PayType == PayTypeConstants.CASH_IN_LANE_USD)
                    {
                        decimal denTotal = Convert.ToDecimal(mvDepositPayTypeDto.TotalDepositAmtUsd);
                        MvDepoDenominationDto mvDepoDenominationDto = getMvDepoDenDto(depId, mvDepositPayTypeDto.PayType,
                                                                  1, denTotal, context.UserId, maintainType, maxPaySeqNbr, mvDepositPayTypeDto.PayType, context);
                        if (mvDepoDenominationDto.DenTot != 0.00M)
                        {
                            _mvDepoDenominationDao.insertMvDepoDenominationDto(mvDepoDenominationDto);
                        }
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination().", dbe);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination()." + dbe.Message, dbe);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.insertDepoDenomination()." + e.Message, e);
            }
        }

        /// <summary>
        /// Builds one deposit denomination row in memory. As with getMvDenDto, maintainType 'R'
        /// negates count and total, and null keeps them positive.
        /// </summary>
        private MvDepoDenominationDto getMvDepoDenDto(int depId, String billCoin, int billAmt, decimal denTotal, string userId, String maintainType, short maxPaySeqNbr, String cash, SessionContext context)
        {
            int sign = StringUtil.equalsIgnoreCase(maintainType, "R") ? -1 : 1;
            MvDepoDenominationDto mvDepoDenominationDto = new MvDepoDenominationDto();
            mvDepoDenominationDto.DepoId = depId;
            mvDepoDenominationDto.UpdCnt = maxPaySeqNbr;
            mvDepoDenominationDto.BillCoin = StringUtil.trim(billCoin);
            mvDepoDenominationDto.BillCnt = sign * billAmt;
            mvDepoDenominationDto.DenTot = Convert.ToDecimal(sign * denTotal);
            mvDepoDenominationDto.WorkstationId = context.WorkstationId;
            mvDepoDenominationDto.CreateTs = DateTime.Now;
            mvDepoDenominationDto.CreateUserid = userId;
            mvDepoDenominationDto.LastUpdTs = DateTime.Now;
            mvDepoDenominationDto.LastUpdUserid = userId;
            mvDepoDenominationDto.PayType = cash;
            mvDepoDenominationDto.OfficeId = context.OfficeId;
            return mvDepoDenominationDto;
        }

        /// <summary>
        /// Creates a deposit with status 'C' for the given business day, links the selected
        /// reconciled drawers to it, and closes drawers of that day still in status H or R that
        /// have no H, M, R or A pay-type rows. It can then move the business day from 'P' to 'C',
        /// inserts the deposit pay-type and denomination rows, and writes comments and an activity
        /// entry.
        /// </summary>
        public AppErrors saveDepositCashDrawer(MvDepositDto mvDepositDto, List<ReconcileCashDrawerVO> depositCashDrawerVOs,
                                bool overrideFlag, String overrideUserId, List<CommentDtoVO> commentsList, MvBusinessDayDto mvBusinessDayDto, List<MvDepositPayTypeDto> mvDepositPayTypeDtos,
                                List<DenominationVo> billlist, List<DenominationVo> billlistUsd, SessionContext context, string webLocID)
        {
            AppErrors appErrors = new AppErrors();
            // Begin Transaction
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    string comment = "";
                    // Status, office and business date are set before setMvDepositDto, which does
                    // not touch them.
                    mvDepositDto.DepStatInd = "C";
                    mvDepositDto.OfficeId = context.OfficeId;
                    mvDepositDto.BusDt = mvBusinessDayDto.BusDt;
                    // setMvDepositDto replaces LocId with the session location, and the sequence
                    // lookup on the next line reads that LocId, so the order of these two lines
                    // matters.
                    setMvDepositDto(mvDepositDto, context);
                    // DepStatSeqNbr takes the value getMaxSequenceNumber returns for the location,
                    // as is.
                    mvDepositDto.DepStatSeqNbr = _depositDao.getMaxSequenceNumber(mvDepositDto.LocId);
                    _depositDao.insertMvDepositDto(mvDepositDto);

                    // DepId is copied after insertMvDepositDto, so the pay-type rows and every
                    // recon link below carry whatever id the insert left on the deposit DTO.
                    setMvDepositPayTypeDtos(mvDepositPayTypeDtos, mvDepositDto, context);

                    foreach (ReconcileCashDrawerVO reconcileCashDrawerVO in depositCashDrawerVOs)
                    {
                        // Only rows the caller flagged as selected are linked; a selected row
                        // whose recon is not found is skipped.
                        if (reconcileCashDrawerVO.SelectedFlag)
                        {
                            MvCdReconDto mvCdReconDto = _mvCdReconDao.getByKeyReconId(reconcileCashDrawerVO.ReconcileId);
                            MvCdReconHistDto mvCdReconHistDto = new MvCdReconHistDto();
                            if (mvCdReconDto != null)
                            {
                                mvCdReconHistDto = (MvCdReconHistDto)Constants.AppUtil.MakeClone(mvCdReconDto, typeof(MvCdReconHistDto));
                                mvCdReconHistDto.HistTs = DateTime.Now;
                                // The history snapshot records the DepId the caller's row held,
                                // while the live recon is pointed at the new deposit and set to
                                // 'C'.
                                mvCdReconHistDto.DepId = reconcileCashDrawerVO.DepId;
                                _mvCdReconHistDao.insertMvCdReconHistDto(mvCdReconHistDto);

                                setMvCdReconDtoForDeposit(mvCdReconDto, context);
                                mvCdReconDto.DepId = mvDepositDto.DepId;
                                _mvCdReconDao.updateMvCdReconDto(mvCdReconDto);
                            }
                        }
                    }

                    //updating of cashdrawer should take place here
                    string statuses = StringUtil.getCommaSeparatedStringFromArray(new string[] { "H", "R" });
                    // This search covers drawers of the deposit's business day in status H or R.
                    List<CashDrawerInqVO> cashDrawerInqVOs = _cashDrDao.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, null, statuses, 0);
                    List<CashDrawerInqVO> cashDrawerInqVONoSummarizedList = new List<CashDrawerInqVO>();
                    if (cashDrawerInqVOs.Count > 0)
                    {
                        string[] payTypes = { "H", "M", "R", "A" };
                        foreach (CashDrawerInqVO cashDrawerInqVO in cashDrawerInqVOs)
                        {
                            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos = _cashDrawerQueryService.getMvCdReconPayTypeDtos(cashDrawerInqVO.ReconId, payTypes);
                            // A drawer whose recon has no H, M, R or A pay-type rows is closed out
                            // into this deposit; any such row puts the drawer on the list that
                            // keeps the business day open.
                            if (mvCdReconPayTypeDtos.Count == 0)
                            {
                                MvCdReconDto mvCdReconDto = _mvCdReconDao.getByKeyReconId(cashDrawerInqVO.ReconId);
                                MvCdReconHistDto mvCdReconHistDto = new MvCdReconHistDto();
                                MvCashDrDto mvCashDrDto = _cashDrDao.getMvCashDrDto(cashDrawerInqVO.CashDrId);
                                MvCashDrHistDto mvCashDrHistDto = new MvCashDrHistDto();
                                // Only drawers in exactly 'H' (case-sensitive) are moved to 'C'
                                // with a history snapshot. A drawer in 'R' keeps its status, but
                                // its recon is still linked below.
                                if (mvCashDrDto.DrStat == "H")
                                {
                                    mvCashDrHistDto = (MvCashDrHistDto)Constants.AppUtil.MakeClone(mvCashDrDto, typeof(MvCashDrHistDto));
                                    mvCashDrHistDto.HistTs = DateTime.Now;
                                    _cashDrHistDao.insertMvCashDrHistDto(mvCashDrHistDto);
                                    mvCashDrDto.DrStat = "C";
                                    mvCashDrDto.LastUpdTs = DateTime.Now;
                                    mvCashDrDto.LastUpdUserid = context.getUserId();
                                    mvCashDrDto.OfficeId = context.OfficeId;
                                    mvCashDrDto.WorkstationId = context.WorkstationId;
                                    _mvCashDrDao.updateMvCashDrDto(mvCashDrDto);
                                }
                                // A null DepId is written as 0 in the snapshot before the live
                                // recon is set to 'C' and linked to the new deposit.
                                if (mvCdReconDto != null)
                                {
                                    mvCdReconHistDto = (MvCdReconHistDto)Constants.AppUtil.MakeClone(mvCdReconDto, typeof(MvCdReconHistDto));
                                    mvCdReconHistDto.HistTs = DateTime.Now;
                                    mvCdReconHistDto.DepId = (!(mvCdReconDto.DepId != null)) ? 0 : mvCdReconDto.DepId;
                                    _mvCdReconHistDao.insertMvCdReconHistDto(mvCdReconHistDto);
                                    setMvCdReconDtoForDeposit(mvCdReconDto, context);
                                    mvCdReconDto.DepId = mvDepositDto.DepId;
                                    _mvCdReconDao.updateMvCdReconDto(mvCdReconDto);
                                }
                            }
                            else
                            {
                                // The business day can close only if this list stays empty.
                                cashDrawerInqVONoSummarizedList.Add(cashDrawerInqVO);
                            }
                        }
                    }
                    // With every H or R drawer closed out, the day is checked: it must exist, be
                    // in status 'P', and have no drawer left in O or H.
                    if (cashDrawerInqVONoSummarizedList.Count == 0)
                    {
                        MvBusinessDayDto d = new MvBusinessDayDto();
                        List<MvBusinessDayDto> mvBusinessDayDtos = _mvBusinessDayDao.getMvBusinessDayDtos(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId);
                        if (mvBusinessDayDtos.Count > 0)
                        {
                            d = mvBusinessDayDtos[0];
                            if (StringUtil.equalsIgnoreCase(d.StatusInd, "P"))
                            {
                                // This overload takes the status codes as an array. An O drawer,
                                // or an H drawer not closed above, keeps the day at 'P'.
                                List<CashDrawerInqVO> cashDrawerInqVOs1 = _cashDrDao.searchByLocIdBusDtStatus(d.BusDt, d.LocId, new string[] { "O", "H" }, new string[0]);
                                if (cashDrawerInqVOs1.Count == 0)
                                {
                                    d.StatusInd = "C";
                                    d.LastUpdTs = DateTime.Now;
                                    d.LastUpdUserid = context.UserId;
                                    d.WorkStationId = context.WorkstationId;
                                    _mvBusinessDayDao.updateMvBusinessDayDto(d);
                                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "Update Business Day", 0, context);

                                }
                            }
                        }
                    }


                    // The pay-type rows are inserted only now, after the recon and business-day
                    // updates, but still inside the same scope.
                    foreach (MvDepositPayTypeDto mvDepositPayTypeDto in mvDepositPayTypeDtos)
                    {
                        _depositPayTypeDao.insertMvDepositPayTypeDto(mvDepositPayTypeDto);
                        // When overrideFlag is set, a CAD recon/deposit mismatch adds the pay
                        // type's bracketed, upper-cased description to the activity comment.
                        // Matching pay types add nothing.
                        if (overrideFlag)
                        {
                            CdPayTypeDto cdPayTypeDto = _cdPayTypeDao.getCdPayTypeDto(mvDepositPayTypeDto.PayType);
                            string payType = "(" + cdPayTypeDto.PayTypeDesc.ToUpper() + ")";
                            if (mvDepositPayTypeDto.TotalReconAmtCad != mvDepositPayTypeDto.TotalDepositAmtCad)
                            {
                                comment = comment + payType;
                            }
                        }
                    }
                    // Unlike the adjust path, this uses the webLocID argument for the location
                    // lookup and a fixed counter of 1 for every denomination row.
                    CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, webLocID);
                    if (StringUtil.equalsIgnoreCase(cdLocationDto.DenLog, "Y"))
                    {
                        // All three calls pass a null maintain type, so these denomination rows
                        // are positive.
                        insertDepoDenomination(mvDepositDto.DepId, billlist, context, null, 1, "CAD"); // bill denominations
                        insertDepoDenomination(mvDepositDto.DepId, billlistUsd, context, null, 1, "USD"); // bill denominations
                        insertDepoDenomination(mvDepositDto.DepId, context, null, 1, mvDepositPayTypeDtos); // coin denominations
                    }
                    if (commentsList != null && commentsList.Count > 0)
                    {
                        // Comments are written only for a non-empty list, under category DEPOSIT
                        // and the new deposit id.
                        _CommentCommandService.insertupdateCommentDto("ENT", context, commentsList, mvDepositDto.DepId, "DEPOSIT", null, TransLog.BLANK);
                    }

                    appErrors.addAppError((Constants.UtilSettings.ApplicationMessages("ENTCASH31")));
                    _userActivityLogCommandService.insertUserActivity(context.UserId, context.getSessionNbr(), context.getTransectionId(), context.getIrpFunction(), "CREATE DEPOSIT", context.UserType, context.WorkstationId, comment, context.UserId);

                    ts.Complete();
                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.saveDepositCashDrawer() from database.", e);
                throw new System.Exception("Exception while fetching CashDrawerServiceImpl.saveDepositCashDrawer() from database." + e.Message, e);
            }
            finally
            {
            }
            return appErrors;
        }
        /// <summary>
        /// Stamps creation and update audit fields on a new deposit and forces LocId to the session
        /// location, whatever the caller set.
        /// </summary>
        private void setMvDepositDto(MvDepositDto mvDepositDto, SessionContext context)
        {
            mvDepositDto.WorkstationId = context.WorkstationId;
            mvDepositDto.CreateUserid = context.UserId;
            mvDepositDto.CreateTs = DateTime.Now;
            mvDepositDto.LastUpdUserid = context.getUserId();
            mvDepositDto.LastUpdTs = DateTime.Now;
            mvDepositDto.LocId = context.LocId;
        }
        /// <summary>
        /// Links every deposit pay-type DTO to the deposit's current DepId and stamps audit fields
        /// and office.
        /// </summary>
        private void setMvDepositPayTypeDtos(List<MvDepositPayTypeDto> mvDepositPayTypeDtos, MvDepositDto mvDepositDto, SessionContext context)
        {
            foreach (MvDepositPayTypeDto mvDepositPayTypeDto in mvDepositPayTypeDtos)
            {
                mvDepositPayTypeDto.DepId = mvDepositDto.DepId;
                mvDepositPayTypeDto.WorkstationId = context.WorkstationId;
                mvDepositPayTypeDto.CreateUserid = context.UserId;
                mvDepositPayTypeDto.CreateTs = DateTime.Now;
                mvDepositPayTypeDto.LastUpdUserid = context.UserId;
                mvDepositPayTypeDto.LastUpdTs = DateTime.Now;
                mvDepositPayTypeDto.OfficeId = context.OfficeId;
            }
        }

        /// <summary>
        /// Pushes the carts of the cash drawer to the parent finance system
        /// and then reconciles and closes the cash drawer.
        /// </summary>
        /// <param name="cashDrawerId"> Cash drawer id. </param>
        /// <param name="unConditionallyClose"> Closes the cash drawer even without a response. </param>
        /// <param name="context"> SessionContext. </param>
        /// <param name="userLanguagePreference"> User language preference. </param>
        public AppErrors PushtoParentCashDrawer(int cashDrawerId,
                              bool unConditionallyClose,
                              SessionContext context,
                              string userLanguagePreference)
        {
            // Carts are taken from the drawer where recon id is 0. Carts whose first paid invoice
            // description contains the ESCROW marker are dropped. Any carts left are sent through
            // the connector; with none left the drawer is closed anyway. Closing means a full
            // reconcileCashDrawer call with closeDrawer true, which runs its own scope.
            logger.debug("Entering CashDrawerServiceImpl.PushtoParentCashDrawer()");
            AppErrors appErrors = new AppErrors();
            try
            {
                #region Close Cash Drawer in WV & UIC
                AddToCashDrawerRequestVo addToCashDrawerRequestVo;
                // The drawer is read through the query service, and its CashDrId drives every
                // later lookup.
                MvCashDrDto d = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrawerId);

                // Recon id 0 and an empty filter select the drawer's carts for this call.
                List<MvCartDto> mvCartDtos = _CartQueryService.getByCashDrIdReconId(d.CashDrId, 0, string.Empty);
                List<MvCartDto> tempmvCartDtos = new List<MvCartDto>();
                foreach (MvCartDto mvCartDto in mvCartDtos)
                {
                    // Remove ESCROW Cart
                    List<EntInvoiceDto> entInvoiceDtos = _paymentQueryService.getMcsPaidInvoiceDtosGivenCartId(mvCartDto.CartId);
                    // Only the first invoice returned for the cart is checked. A cart with no paid
                    // invoices is kept.
                    if (entInvoiceDtos.Count > 0 && StringUtil.contains(entInvoiceDtos.FirstOrDefault().Description, Constants.PayTypedESC.ESCROW))
                    {
                        tempmvCartDtos.Add(mvCartDto);
                    }
                }

                // Remove ESC Cart
                mvCartDtos.RemoveAll(x => tempmvCartDtos.Contains(x));

                // The removal just above relies on tempmvCartDtos holding the same instances taken
                // from mvCartDtos, so list membership finds them.
                PaymentServiceResponseVo paymentServiceResponseVo = null;
                // The request is built and sent only when at least one non-escrow cart remains.
                if (mvCartDtos.Count > 0)
                {
                    addToCashDrawerRequestVo = ConvertAddtoCashDrDtoFromCashDrId(d, appErrors, context, userLanguagePreference);
                    // The connector call is named by fixed interface and operation names, with the
                    // session user as UNAME.
                    UICInput input = new UICInput()
                    {
                        ParameterDto = (object)addToCashDrawerRequestVo,
                        InterfaceName = "ELNENORFirst",
                        OperationName = "ParentPushToClose",
                        UNAME = context.UserId,
                        Enitity = string.Empty
                    };
                    UICOutput output = null;
                    // A null output leaves paymentServiceResponseVo null, so the drawer is then
                    // closed only when the caller asked for an unconditional close.
                    output = _iUICConnectorQueryService.execute(input, context);
                    if (output != null)
                    {
                        appErrors.addAppErrors(output.AppErrors);

                        paymentServiceResponseVo = (PaymentServiceResponseVo)output.ResponseDto;
                    }
                }
                else
                {
                    // With nothing to send, the close goes ahead whatever the caller passed.
                    unConditionallyClose = true;
                }

                // Closing needs a response with no error among the collected messages, or the
                // unconditional flag. Connector errors already in appErrors block the close.
                if ((paymentServiceResponseVo != null && Constants.AppUtil.extractErrors(appErrors) == null)
                    || unConditionallyClose)
                {
                    // Every pay type from the code table becomes an empty VO with code,
                    // description, priority and currency; getReconcileDetailsMap then fills the
                    // amounts.
                    List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(context);
                    List<MvCdReconPayTypeVo> cdReconPayTypeVoslist = new List<MvCdReconPayTypeVo>();
                    foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtos)
                    {
                        MvCdReconPayTypeVo d3 = new MvCdReconPayTypeVo();
                        d3.PayType = cdPayTypeDto.PayType;
                        d3.PayTypeDesc = cdPayTypeDto.PayTypeDesc;
                        d3.Priority_Order = cdPayTypeDto.Priority_Order;
                        d3.CurrencyType = cdPayTypeDto.CurrencyType;
                        cdReconPayTypeVoslist.Add(d3);
                    }
                    cdReconPayTypeVoslist.TrimExcess();
                    MvCdReconDto mvCdReconDto = null;
                    // The drawer's current recon is the one reconciled; if none is found, nothing
                    // is closed.
                    mvCdReconDto = _mvCdReconDao.getMaxNonDepMvCdReconDto(d.CashDrId);
                    if (d != null && mvCdReconDto != null)
                    {
                        // The map supplies the filled pay-type VO list and the USD bill breakdown
                        // under fixed keys.
                        CelticMap reconcileStuffs = _cashDrawerQueryService.getReconcileDetailsMap(d.CashDrId, mvCdReconDto.ReconId, cdReconPayTypeVoslist, context);
                        cdReconPayTypeVoslist = (List<MvCdReconPayTypeVo>)reconcileStuffs.get(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO);
                        List<DenominationVo> billlistUsd = (List<DenominationVo>)reconcileStuffs.get("DENOMINATIONS_USD");
                        // Closes with CAD closing amount 0, USD closing amount equal to the
                        // drawer's stored EndFlAmtUsd, no CAD bills, no comments and an empty bank
                        // code. That empty code replaces the drawer's BankCd.
                        appErrors.addAppErrors(reconcileCashDrawer(d.CashDrId, mvCdReconDto.ReconId, true, 0.00M, d.EndFlAmtUsd, cdReconPayTypeVoslist, false, "", new List<DenominationVo>(), billlistUsd, new List<CommentDtoVO>(), context, string.Empty));

                    }
                }
                #endregion Close Cash Drawer in WV & UIC
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.PushtoParentCashDrawer():" + e);
                throw new System.Exception("Exception in CashDrawerServiceImpl.PushtoParentCashDrawer():" + e.Message, e); ;
            }
            logger.debug("Exiting CashDrawerServiceImpl.PushtoParentCashDrawer()");
            return appErrors;
        }

        /// <summary>
        /// Turns a drawer and its non-escrow carts into the connector request. For each cart it
        /// adds invoices (only recognised program areas), their fees summed by GL code, and the
        /// payments of the cart's financial transaction plus negative escrow lines. A null drawer
        /// gives a request with no carts.
        /// </summary>
        private AddToCashDrawerRequestVo ConvertAddtoCashDrDtoFromCashDrId(MvCashDrDto mvCashDrDto, AppErrors appErrors, SessionContext context, string UserLanguagePref)
        {
            logger.debug("Entering CashDrawerServiceImpl.ConvertAddtoCashDrDtoFromCashDrId()");
            AddToCashDrawerRequestVo addToCashDrawerRequestVo = new AddToCashDrawerRequestVo();
            try
            {
                // With a null drawer the new request goes back with default values and no cart
                // list.
                if (mvCashDrDto != null)
                {
                    CelticMap reconcileStuffs = _cashDrawerQueryService.getCashDrTransReportVOsByDate(mvCashDrDto.CashDrId, 0, context, String.Empty);
                    List<CashDrawerTransVOsByDt> mainList = (List<CashDrawerTransVOsByDt>)reconcileStuffs.get(Constants.CASH_DRAWER_TRANS_VOS_BY_DATE);
                    // Carts are read again here, escrow ones included; the loop below skips those.
                    List<MvCartDto> mvCartDtos = _CartQueryService.getByCashDrIdReconId(mvCashDrDto.CashDrId, 0, string.Empty);
                    // The *Specified flags mark the matching optional values as present in the
                    // serialized request.
                    addToCashDrawerRequestVo.busDt = mvCashDrDto.BusDt;
                    addToCashDrawerRequestVo.busDtSpecified = true;
                    addToCashDrawerRequestVo.userId = mvCashDrDto.UserId;
                    // The location id is sent as an integer parsed with StringUtil.ConvertToInt.
                    addToCashDrawerRequestVo.locId = StringUtil.ConvertToInt(mvCashDrDto.LocId);
                    List<CartRequestVo> cartRequestVos = new List<CartRequestVo>();
                    foreach (MvCartDto mvCartDto in mvCartDtos)
                    {
                        CartRequestVo cartRequestVo = new CartRequestVo();
                        List<MvInvPayDto> mvInvPayDtos = _cashDrawerQueryService.getInvPayDtosGivenCartId(mvCartDto.CartId, true);
                        List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
                        List<InvoiceDetailsRequestVo> invoiceDetailsRequestVos = new List<InvoiceDetailsRequestVo>();
                        // The localized UWT pay-type description is looked up next, once per cart,
                        // and later matched case-insensitively inside invoice descriptions.
                        List<PaymentDetailsRequestVo> paymentDetailsRequestVos = new List<PaymentDetailsRequestVo>();
                        //Hardcoded UWT Paytype
                        string UWTReceiptLabel = _CodeTableQueryService.getCodeTableDesc(Constants.TransCodeDescription.PMTTYPE, "UWT", UserLanguagePref);

                        // Remove ESCROW Cart
                        List<EntInvoiceDto> entInvoiceDtos = _paymentQueryService.getMcsPaidInvoiceDtosGivenCartId(mvCartDto.CartId);
                        if (entInvoiceDtos.Count > 0 && StringUtil.contains(entInvoiceDtos.FirstOrDefault().Description, Constants.PayTypedESC.ESCROW))
                        {
                            // Escrow carts produce no request entry, so totalNbrOfCarts counts
                            // only the carts sent.
                            continue;
                        }

                        foreach (MvInvPayDto mvInvPayDto in mvInvPayDtos)
                        {
                            List<MvSrvcTransFeeDto> srvices = new List<MvSrvcTransFeeDto>();
                            EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(mvInvPayDto.InvId);
                            InvoiceDetailsRequestVo invoiceDetailsRequestVo = new InvoiceDetailsRequestVo();
                            List<FeeDetailsRequestVo> feeDetailsRequestVos = new List<FeeDetailsRequestVo>();
                            // Invoices whose program area is not in this list add no invoice
                            // entry, but the cart's payments are still sent.
                            if ((entInvoiceDto != null) && StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, new string[] { "IRP", "TTL", "IFTA", "CNG", "LPG", "O/O", "FTAX", "ENT", "O/O" }))
                            {
                                invoiceDetailsRequestVo.accountNbr = entInvoiceDto.AccountNo;
                                invoiceDetailsRequestVo.appType = entInvoiceDto.ProgramArea;
                                invoiceDetailsRequestVo.feeRateEffDate = entInvoiceDto.InvoiceDt;
                                invoiceDetailsRequestVo.feeRateEffDateSpecified = true;
                                // The amounts are converted from decimal to double for the
                                // request.
                                invoiceDetailsRequestVo.invoiceAmount = (double)entInvoiceDto.InvoiceAmtDueUsd;
                                invoiceDetailsRequestVo.invoiceNbr = entInvoiceDto.InvoiceNo;
                                string programArea = string.Empty;
                                SupplementDto supplementDto = null;
                                if (StringUtil.equalsIgnoreCase(entInvoiceDto.ProgramArea, "IRP"))
                                {
                                    // For IRP invoices the program-area text and supplement come
                                    // from the IRP post and cancel payment services.
                                    programArea = _irpPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                                    supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(mvInvPayDto.InvId);
                                    invoiceDetailsRequestVo.accountNbr = entInvoiceDto.AccountNo;
                                }
                                // The program-area text holds English and French parts around '#'.
                                // The session's language preference 'F' picks the second part, and
                                // any other value the first. "A#B" gives "B" in French. Text
                                // without '#' fails on index 1 under 'F'.
                                if (StringUtil.isNotBlank(programArea))
                                {
                                    string[] Desription = programArea.Split('#');
                                    programArea = StringUtil.equalsIgnoreCase(context.UserLanguagePref, "F") ? Desription[1] : Desription[0];
                                    entInvoiceDto.Description = programArea;
                                }
                                else if (StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.BOND) || StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW)
                                    || StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.PRE_PAY)
                                    || StringUtil.containsIgnoreCase(entInvoiceDto.Description, UWTReceiptLabel))
                                {
                                    entInvoiceDto.Description = entInvoiceDto.Description;
                                }

                                List<MvSrvcTransFeeDto> uiMvSrvcTransFeeDtos = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(mvInvPayDto.InvId);
                                // With an IRP supplement, all invoice fees are taken as they are
                                // and the supplement's number, type, fleet and effective date fill
                                // the request.
                                if (supplementDto != null)
                                {
                                    srvices.AddRange(uiMvSrvcTransFeeDtos);
                                    //IRP                                    
                                    invoiceDetailsRequestVo.suppNbr = supplementDto.SuppNbr;
                                    invoiceDetailsRequestVo.suppType = supplementDto.SuppTypeInd;
                                    invoiceDetailsRequestVo.fleetNbr = supplementDto.FltNbr;
                                    invoiceDetailsRequestVo.fleetYear = supplementDto.FltExpCcYy;
                                    invoiceDetailsRequestVo.suppEffDate = supplementDto.SuppEffDate;
                                    invoiceDetailsRequestVo.suppEffDateSpecified = true;
                                }
                                else
                                {
                                    SupplementDto supplementDto1 = new SupplementDto();
                                    PermitSuppDto PermitSuppDto = new PermitSuppDto();
                                    // Without a supplement, the effective date comes from the
                                    // permit record for the invoice, or DateTime.MinValue when
                                    // there is none.
                                    PermitSuppDto = _PermitSuppQueryService.getPermitDto(entInvoiceDto.InvoiceNo);
                                    if (PermitSuppDto != null)
                                    {
                                        supplementDto1.SuppEffDate = PermitSuppDto.SupEffDt;
                                    }
                                    else
                                    {
                                        supplementDto1.SuppEffDate = DateTime.MinValue;
                                    }
                                    supplementDto1.InvoiceNbrInd = entInvoiceDto.InvoiceNo;
                                    String receiptLabel = entInvoiceDto.Description;
                                    // tempDesc is the description up to the first ';'; it chooses
                                    // the TITLE, IFTA, FTAX or PRMT/O/O handling below.
                                    String tempDesc = entInvoiceDto.Description.Split(';')[0];
                                    supplementDto1.SuppTypeInd = "";
                                    // Escrow, bond, prepay and UWT invoices take the invoice's
                                    // last update time as effective date.
                                    if (StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW) || StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.BOND)
                                        || StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.PRE_PAY) || StringUtil.containsIgnoreCase(entInvoiceDto.Description, UWTReceiptLabel))
                                    {
                                        supplementDto1.SuppTypeInd = entInvoiceDto.Description;
                                        supplementDto1.SuppEffDate = StringUtil.ConvertToDateTime(entInvoiceDto.LastUpdTs);

                                        // UWT invoices are sent with supplement type UWT, permit
                                        // type HP and one permit.
                                        if (StringUtil.containsIgnoreCase(entInvoiceDto.Description, UWTReceiptLabel))
                                        {
                                            invoiceDetailsRequestVo.suppType = "UWT";
                                            invoiceDetailsRequestVo.permitType = "HP";
                                            invoiceDetailsRequestVo.nbrOfPermits = 1;
                                        }
                                    }
                                    if (StringUtil.equalsIgnoreCase(tempDesc, "TITLE"))
                                    {
                                        // The title code is the text between the first and second
                                        // ':' of the last ';' segment. "TITLE;A:B;FN:XY" gives
                                        // "XY". A last segment without ':' throws, which fails the
                                        // whole push.
                                        string title = entInvoiceDto.Description.Split(';')[entInvoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                                        var fees = _CodeTableQueryService.getCodeTableDesc(Constants.TransCodeDescription.TTLFUNCTION, title, UserLanguagePref);
                                        receiptLabel = fees;
                                    }
                                    else if (StringUtil.equalsIgnoreCase(tempDesc, "IFTA"))
                                    {
                                        // IFTA invoices take their supplement type from the IFTA
                                        // service and the invoice date as effective date.
                                        supplementDto1.SuppTypeInd = _iIFTAQueryServices.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                                        supplementDto1.SuppEffDate = entInvoiceDto.InvoiceDt;
                                        // Fees stored for this invoice are dropped and replaced by
                                        // the cart's service fees for the same invoice, so they
                                        // are not counted twice.
                                        uiMvSrvcTransFeeDtos.RemoveAll(a => a.InvoiceNbr == entInvoiceDto.InvoiceNo);
                                        List<MvCartSrvcFeeDto> srvccharge = _mvCartSrvcFeeQueryService
                                             .getMvCartSrvcFeesBycartIds(new int[] { mvCartDto.CartId })
                                             .Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();
                                        foreach (var item1 in srvccharge)
                                        {
                                            MvSrvcTransFeeDto temp = new MvSrvcTransFeeDto();
                                            temp.InvoiceNbr = item1.InvId;
                                            temp.SrvcTransFeeNm = item1.SrvcTransFeeNm;
                                            temp.SrvcTransGlCd = item1.SrvcTransGlCd;
                                            temp.SrvcFeeAmt = item1.FeeM;
                                            srvices.Add(temp);
                                        }
                                        // Only the first IFTA supplement is used. Its decal number
                                        // becomes the quantity, with tax type IF.
                                        IfFleetSupplementDto[] SupplementDtos = _iIFTAQueryServices.GetSupplementDtosForInvoiceNbr(new int[] { entInvoiceDto.InvoiceNo });
                                        if (SupplementDtos != null && SupplementDtos.Length > 0)
                                        {
                                            IfFleetSupplementDto ifFleetSupplementDto = _iIFTAQueryServices.getSupplementSS(SupplementDtos[0].Can, SupplementDtos[0].FlNbr, SupplementDtos[0].FlExpCcyy, SupplementDtos[0].SupNbr);
                                            if (ifFleetSupplementDto != null)
                                            {
                                                invoiceDetailsRequestVo.quantity = ifFleetSupplementDto.IftaDecalNbr;
                                                invoiceDetailsRequestVo.taxType = "IF";
                                                invoiceDetailsRequestVo.suppType = ifFleetSupplementDto.SupTypeInd;
                                            }
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(tempDesc, "FTAX"))
                                    {
                                        // FTAX invoices get the same fee replacement as IFTA, but
                                        // no supplement or quantity.
                                        supplementDto1.SuppTypeInd = _iFTAXQueryService.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                                        supplementDto1.SuppEffDate = entInvoiceDto.InvoiceDt;
                                        uiMvSrvcTransFeeDtos.RemoveAll(a => a.InvoiceNbr == entInvoiceDto.InvoiceNo);
                                        List<MvCartSrvcFeeDto> srvccharge = _mvCartSrvcFeeQueryService
                                                  .getMvCartSrvcFeesBycartIds(new int[] { mvCartDto.CartId })
                                                  .Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();
                                        foreach (var item1 in srvccharge)
                                        {
                                            MvSrvcTransFeeDto temp = new MvSrvcTransFeeDto();
                                            temp.InvoiceNbr = item1.InvId;
                                            temp.SrvcTransFeeNm = item1.SrvcTransFeeNm;
                                            temp.SrvcTransGlCd = item1.SrvcTransGlCd;
                                            temp.SrvcFeeAmt = item1.FeeM;
                                            srvices.Add(temp);
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(tempDesc, new string[] { "PRMT", "O/O" }))
                                    {
                                        // PRMT and O/O invoices take their supplement type from
                                        // the O/O service and the invoice date as effective date.
                                        supplementDto1.SuppTypeInd = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                                        supplementDto1.SuppEffDate = entInvoiceDto.InvoiceDt;
                                    }
                                    // The fees left after any replacement are added, and the
                                    // effective date picked above is sent.
                                    srvices.AddRange(uiMvSrvcTransFeeDtos);
                                    invoiceDetailsRequestVo.suppEffDate = supplementDto1.SuppEffDate;
                                    invoiceDetailsRequestVo.suppEffDateSpecified = true;
                                }
                                // Fees are summed per GL code. Fees of 5 and 7 under one code
                                // become one fee of 12.
                                var srvcDtls = srvices.ToList().GroupBy(srvcTrans => srvcTrans.SrvcTransGlCd)
                                           .Select(grpSrvcTrans => new
                                           {
                                               SrvcTransGlCd = grpSrvcTrans.Key,
                                               SrvcFeeAmt = grpSrvcTrans.Sum(a => a.SrvcFeeAmt)
                                           }).ToList();
                                foreach (var srvcTransFees in srvcDtls)
                                {
                                    // A code whose fees sum to zero is left out. Fees of 10 and
                                    // -10 under one code produce no entry.
                                    if (srvcTransFees.SrvcFeeAmt == 0.0M)
                                    {
                                        continue;
                                    }
                                    FeeDetailsRequestVo feeDetailsRequestVo = new FeeDetailsRequestVo();
                                    feeDetailsRequestVo.feeAmount = (double)srvcTransFees.SrvcFeeAmt;
                                    feeDetailsRequestVo.feeCode = srvcTransFees.SrvcTransGlCd;
                                    feeDetailsRequestVos.Add(feeDetailsRequestVo);
                                }


                                invoiceDetailsRequestVo.feeDetailsRequestVos = feeDetailsRequestVos.ToArray();
                                invoiceDetailsRequestVos.Add(invoiceDetailsRequestVo);
                            }

                        }

                        if (mvInvPayDtos.Count > 0)
                        {
                            // Payments are read for the FinTransId of the first invoice-payment
                            // row only, and used for the whole cart.
                            mvFinPayMethodDtos = _paymentQueryService.getMvFinPayMethodDtos((int)mvInvPayDtos[0].FinTransId);
                            List<MvCustCrEscrowDto> mvCustCrEscrowDtos = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId((int)mvInvPayDtos[0].FinTransId);
                            // Only escrow movements with the payment-collection or
                            // negative-payment reason codes are kept.
                            mvCustCrEscrowDtos = mvCustCrEscrowDtos.Where(a => a.EscrowReason == Constants.EscrowReasonCodes.PAYMENT_COLLECTION || a.EscrowReason == Constants.EscrowReasonCodes.NEGATIVE_PAYMENT).ToList();
                            if (mvCustCrEscrowDtos.Count > 0)
                            {
                                foreach (MvCustCrEscrowDto mvCustCrEscrowDto in mvCustCrEscrowDtos)
                                {
                                    // When the escrow credit grew, a payment line of previous
                                    // minus current is added, so it is negative. Previous 50 and
                                    // current 80 give -30, under pay type UIESCENT and reference
                                    // "type - number".
                                    if (mvCustCrEscrowDto.CrAmtCur - mvCustCrEscrowDto.CrAmtPrev > 0.00M)
                                    {
                                        MvFinPayMethodDto mvFinPayMethodDto = new MvFinPayMethodDto();
                                        mvFinPayMethodDto.PayAmt = mvCustCrEscrowDto.CrAmtPrev - mvCustCrEscrowDto.CrAmtCur;
                                        mvFinPayMethodDto.PayRefNbr = mvCustCrEscrowDto.EscrowPayType + " - " + mvCustCrEscrowDto.EscrowNbr.ToString();
                                        mvFinPayMethodDto.PayType = "UIESCENT";
                                        mvFinPayMethodDtos.Add(mvFinPayMethodDto);
                                    }
                                }
                            }
                            foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                            {
                                PaymentDetailsRequestVo paymentDetailsRequestVo = new PaymentDetailsRequestVo();
                                paymentDetailsRequestVo.payAmount = (double)mvFinPayMethodDto.PayAmt;
                                // Card references get a prefix. UICRD taken outside the web-user
                                // location gets "TC - ". WVCRD, or a card taken at the web-user
                                // location, gets "WVI - ".
                                if (StringUtil.equalsIgnoreCaseOr(mvFinPayMethodDto.PayType, new String[]{
                                                "WVCRD",
                                                "UICRD"}))
                                {

                                    if (StringUtil.equalsIgnoreCase(mvFinPayMethodDto.PayType, "UICRD") && !StringUtil.equalsIgnoreCase(mvFinPayMethodDto.OfficeId, Constants.UtilSettings.WebUserLocation))
                                    {
                                        paymentDetailsRequestVo.payRefNbr = "TC - " + mvFinPayMethodDto.PayRefNbr;
                                    }
                                    else if (StringUtil.equalsIgnoreCase(mvFinPayMethodDto.PayType, "WVCRD") || StringUtil.equalsIgnoreCase(mvFinPayMethodDto.OfficeId, Constants.UtilSettings.WebUserLocation))
                                    {
                                        paymentDetailsRequestVo.payRefNbr = "WVI - " + mvFinPayMethodDto.PayRefNbr;
                                    }
                                    else
                                    {
                                        paymentDetailsRequestVo.payRefNbr = mvFinPayMethodDto.PayRefNbr;
                                    }
                                }
                                else
                                {
                                    paymentDetailsRequestVo.payRefNbr = mvFinPayMethodDto.PayRefNbr;
                                }
                                String payType = mvFinPayMethodDto.PayType;
                                // Pay codes are renamed for the request: UICEF to UICEQ, UIMOR to
                                // UIMON, UIESCENT to UIESC and WVCRD to UICRD. Others pass
                                // unchanged, and the switch is case-sensitive.
                                switch (mvFinPayMethodDto.PayType)
                                {
                                    case ("UICHK"):
                                        payType = "UICHK";
                                        break;
                                    case ("UICEF"):
                                        payType = "UICEQ";
                                        break;
                                    case ("UIMOR"):
                                        payType = "UIMON";
                                        break;
                                    case ("UIESCENT"):
                                        payType = "UIESC";
                                        break;
                                    case ("WVCRD"):
                                        payType = "UICRD";
                                        break;
                                }
                                paymentDetailsRequestVo.payType = payType;
                                paymentDetailsRequestVos.Add(paymentDetailsRequestVo);
                            }
                        }
                        cartRequestVo.paymentDetailsRequest = paymentDetailsRequestVos.ToArray();
                        cartRequestVo.invoiceRequestVos = invoiceDetailsRequestVos.ToArray();
                        cartRequestVo.accountNbr = mvCartDto.PayerCan;
                        // The cart amount is the sum of all payment lines, negative escrow lines
                        // included. Payments of 100 plus an escrow line of -30 give 70. A cart
                        // with no invoice payments is sent with amount 0.
                        cartRequestVo.cartAmount = (double)mvFinPayMethodDtos.Sum(x => x.PayAmt);
                        cartRequestVo.cartId = mvCartDto.CartId;
                        cartRequestVo.cashDrId = mvCashDrDto.CashDrId;
                        cartRequestVos.Add(cartRequestVo);
                    }
                    // The count equals the number of cart entries built, which leaves out the
                    // escrow carts skipped above.
                    addToCashDrawerRequestVo.totalNbrOfCarts = cartRequestVos.Count;
                    addToCashDrawerRequestVo.cartRequestVos = cartRequestVos.ToArray();
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.ConvertAddtoCashDrDtoFromCashDrId():" + e);
                throw new System.Exception("Exception in CashDrawerServiceImpl.ConvertAddtoCashDrDtoFromCashDrId():" + e.Message, e); ;
            }
            logger.debug("Exiting CashDrawerServiceImpl.ConvertAddtoCashDrDtoFromCashDrId()");
            return addToCashDrawerRequestVo;
        }
    }
}
