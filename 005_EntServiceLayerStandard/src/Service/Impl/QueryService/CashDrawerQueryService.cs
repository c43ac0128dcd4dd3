/*
 * Reads and validates cash drawer data for the initialize, maintain, hold, inquiry, reconcile and
 * deposit screens, mostly by passing calls through to injected DAOs and query services. On any
 * failure a method logs the exception at fatal level and rethrows a new Exception that wraps it.
 * getCashDrawerInitMap and getReconcileDetailsMap build keyed maps of drawer, recon, balance,
 * denomination and cheque data. The validate methods compare entered amounts with system totals,
 * floats and a configured variance, and return AppErrors. getCashDrTransReportVOsByDate and
 * searchByTxnTypeStatInd reshape query rows into per-date and per-recon report structures. Beyond
 * its injected dependencies and logger, the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using System.Data;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using System.Transactions;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using Utility.Standard.Resources;


namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Stateless apart from its injected references, so one instance can serve many calls. Several
    /// public methods call each other. getCashDrawerInitMap is reused by cashDrawersToReconcile.
    /// getMaxNonDepMvCdReconDto is shared by the init map and validateHold. getPayTypeDetails feeds
    /// both the init map and the reconcile details map, so changing one of these shared methods
    /// changes more than one screen.
    /// </summary>
    public class CashDrawerQueryService : ICashDrawerQueryService
    {

        /// <summary>
        /// Every field is assigned only in the constructor. Several fields share a type but are
        /// injected separately, and each method uses a particular one. The pairs are _cashDrDao and
        /// _mvCashDrDao, _cdTableLocationDao and _CdLocationDao, _invPayDao and _MvInvPayDao, and
        /// _depositDao and _mvDepositDao. There are also three MvDepositPayTypeDao fields and two
        /// MvDepoDenominationDao fields. Rewiring one of them affects only the methods that read
        /// that particular field.
        /// </summary>
        private IUserActivityLogCommandService _userActivityLogCommandService;
        private MvCashDrDao _cashDrDao;
        private CdLocationDao _cdTableLocationDao;
        private MvUserRoleDao _userRoleDao;
        private MvDenDao _denDao;
        private MvCashDrHistDao _cashDrHistDao;
        private MvCdReconDao _mvCdReconDao;
        private MvCdReconHistDao _mvCdReconHistDao;
        private MvFinPayMethodDao _finPayMethodDao;
        private MvCdReconPayTypeDao _mvCdReconPayTypeDao;
        private MvDepoDenominationDao _mvDepDenomDao;
        private MvDepositPayTypeDao _mvDepPayTypDao;
        private MvFinPayDao _finPayDao;
        private MvDepositDao _depositDao;
        private MvDepositPayTypeDao _depositPayTypeDao;
        private MvCashDrDao _mvCashDrDao;
        private MvInvPayDao _invPayDao;
        /// <summary>
        /// Used by ValidateForAllCashDrawerReconciled to read the business day for a location and
        /// date, in statuses "O", "P" or "C".
        /// </summary>
        private IBusinessDayQueryService _businessDayQueryService;
        private MvBusinessDayDao _mvBusinessDayDao;
        private CdPayTypeDao _cdPayTypeDao;
        private CommentDao _mcsCommentDao;
        private ICustomerQueryService _customerQueryService;
        private MvDepositDao _mvDepositDao;
        private MvDepositPayTypeDao _mvDepositPayTypeDao;
        private EntClientDao _entClientDao;
        private CdLocationDao _CdLocationDao;        
        private MvUserDao _MvUserDao;
        private EntInvoiceDao _EntInvoiceDao;
        private MvInvPayDao _MvInvPayDao;       
        private ICommentCommandService _CommentCommandService;       
        private ICommentQueryService _CommentQueryService;
        /// <summary>
        /// Supplies the carts of a drawer and recon, from which getCashDrTransReportVOsByDate
        /// builds one report row per cart.
        /// </summary>
        private ICartQueryService _CartQueryService;       
        /// <summary>
        /// Used for code table text: TTL function descriptions, pay type lists for the transaction
        /// report, and single pay type lookups when working out the currency in
        /// searchByTxnTypeStatInd.
        /// </summary>
        private ICodeTableQueryService _CodeTableQueryService;
        private MvDepoDenominationDao _mvDepoDenominationDao;
        private MvEVREVANGlDistDao _mvEVREVANGlDistDao;
        private IPermitSuppQueryService _PermitSuppQueryService;
        /// <summary>
        /// Resolves the description of an invoice whose ProgramArea is "IRP" in the transaction
        /// report. _ooPostPaymentQueryService does the same for "O/O", but only when
        /// Constants.IsPermitAppPresent is set.
        /// </summary>
        private EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private GenOutbound.Standard.Service.ICommand.IFTAXCommandService _iFTAXCommandService;
        /// <summary>
        /// Resolves invoice descriptions for ProgramArea "IFTA" when Constants.IsIFTAAppPresent is
        /// set. _iFTAXQueryService below does the same for "FTAX" when
        /// Constants.IsFuelTaxAppPresent is set.
        /// </summary>
        private GenOutbound.Standard.Service.IQuery.IIFTAQueryServices _iIFTAQueryServices;
        /// <summary>
        /// Sends the outbound request built by ValidateParentCashDrawer; the errors it returns are
        /// merged into that method's result.
        /// </summary>
        private GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
        private GenOutbound.Standard.Service.IQuery.IFTAXQueryService _iFTAXQueryService;

        /// <summary>
        /// Shared by every method for debug or info tracing and for the fatal log entry written
        /// just before each wrapped rethrow.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(CashDrawerQueryService));

        /// <summary>
        /// Takes every dependency by injection and stores it without null checks. A missing
        /// dependency therefore shows up only when a method first uses it, as a
        /// NullReferenceException wrapped by that method's catch block.
        /// </summary>
        public CashDrawerQueryService(MvCashDrDao cashDrDao, MvCdReconDao mvCdReconDao, MvCdReconPayTypeDao mvCdReconPayTypeDao,
                                        CdLocationDao cdTableLocationDao, MvDenDao denDao, MvFinPayMethodDao finPayMethodDao,
                                        MvBusinessDayDao mvBusinessDayDao, MvFinPayDao finPayDao, MvCashDrHistDao cashDrHistDao,
                                        MvUserRoleDao userRoleDao, MvCdReconHistDao mvCdReconHistDao,MvInvPayDao invPayDao,
                                        CdPayTypeDao cdPayTypeDao,CommentDao mcsCommentDao, MvCashDrDao mvCashDrDao, 
                                        MvDepositDao depositDao, MvDepositPayTypeDao depositPayTypeDao,
                                        MvDepositPayTypeDao mvDepPayTypDao, MvDepoDenominationDao mvDepDenomDao,
                                        MvDepositDao mvDepositDao, MvDepositPayTypeDao mvDepositPayTypeDao,
                                        EntClientDao entClientDao, MvDepoDenominationDao mvDepoDenominationDao,
                                        MvEVREVANGlDistDao mvEVREVANGlDistDao, IBusinessDayQueryService businessDayQueryService, 
                                        IUserActivityLogCommandService userActivityLogCommandService,
                                        ICustomerQueryService customerQueryService, CdLocationDao cdLocationDao,                                        
                                        MvUserDao mvUserDao, EntInvoiceDao entInvoiceDao,MvInvPayDao mvInvPayDao, ICommentCommandService commentCommandService, 
                                        ICommentQueryService commentQueryService, ICartQueryService cartQueryService,
                                        ICodeTableQueryService codeTableQueryService, IPermitSuppQueryService permitSuppQueryService,
                                                  EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService irpPostPaymentQueryService,
                                                  EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService ooPostPaymentQueryService,
                                                  GenOutbound.Standard.Service.ICommand.IFTAXCommandService iFTAXCommandService,
                                                  GenOutbound.Standard.Service.IQuery.IIFTAQueryServices iIFTAQueryServices, GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService, GenOutbound.Standard.Service.IQuery.IFTAXQueryService iFTAXQueryService)
        {
            this._iFTAXQueryService = iFTAXQueryService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._iIFTAQueryServices = iIFTAQueryServices;
            this._iFTAXCommandService = iFTAXCommandService;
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
            this._userRoleDao = userRoleDao;
            this._mvCdReconHistDao = mvCdReconHistDao;
            this._invPayDao = invPayDao;
            this._cdPayTypeDao = cdPayTypeDao;
            this._mcsCommentDao = mcsCommentDao;
            this._mvCashDrDao = mvCashDrDao;
            this._depositDao = depositDao;
            this._depositPayTypeDao = depositPayTypeDao;
            this._mvDepPayTypDao = mvDepPayTypDao;
            this._mvDepDenomDao = mvDepDenomDao;
            this._mvDepositDao = mvDepositDao;
            this._mvDepositPayTypeDao = mvDepositPayTypeDao;
            this._entClientDao = entClientDao;
            this._mvDepoDenominationDao = mvDepoDenominationDao;
            this._mvEVREVANGlDistDao = mvEVREVANGlDistDao;
            this._businessDayQueryService = businessDayQueryService;
            this._userActivityLogCommandService = userActivityLogCommandService;
            this._customerQueryService = customerQueryService;
            this._CdLocationDao = cdLocationDao;            
            this._MvUserDao = mvUserDao;
            this._EntInvoiceDao = entInvoiceDao;
            this._MvInvPayDao = mvInvPayDao;
            this._CommentCommandService = commentCommandService;   
            this._CommentQueryService = commentQueryService;
            this._CodeTableQueryService = codeTableQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
        }

        /// <summary>
        /// <para>Method searchByLocIdBusDtStatus searches all cash drawers for the given input criteria.</para>
        /// </summary>
        public List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string [] cashDrStatus)
        {
            logger.debug("Entering CashDrawerServiceImpl.searchByLocIdBusDtStatus()");
            List<CashDrawerInqVO> mvCashDrVos = null;
            try
            {
                // Reads through _mvCashDrDao and passes null for the DAO's fourth parameter. The
                // single-string overload further down uses _cashDrDao instead and also passes a
                // deposit id.
                mvCashDrVos = this._mvCashDrDao.searchByLocIdBusDtStatus(busDt, locId, cashDrStatus,null);
            }
            catch (Exception e)
            {
                // Logs the full exception, then throws a plain Exception whose message repeats the
                // original message. The original exception is kept as InnerException, so a caller
                // that needs the DAO's own exception type must unwrap it. The same pattern repeats
                // in most methods below.
                logger.fatal("Exception in CashDrawerServiceImpl.searchByLocIdBusDtStatus():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.searchByLocIdBusDtStatus():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting CashDrawerServiceImpl.searchByLocIdBusDtStatus()");
            return mvCashDrVos;
        }

        /// <summary>
        /// <para>Method getMvUserDtoList gets UserDTO for the given location ID.</para>
        /// </summary>
        public List<MvUserDto> getMvUserDtoList(string locID)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvUserDtoList()");
            List<MvUserDto> mvUserDtos = null;
            try
            {
                // Returns the user-role query result for the location unchanged; no filtering,
                // sorting or null replacement happens here.
                mvUserDtos = _MvUserDao.getMvUserRoleDtoListByLocID(locID);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvUserDtoList():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvUserDtoList():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvUserDtoList()");
            return mvUserDtos;
        }
             

       
        /// <summary>
        /// Builds the map a drawer screen opens with, depending on cmvsFunction. MV_BUSINESS_DAY,
        /// MV_CASH_DR, CD_LOCATION, CURRENTBALANCE_CAD and _USD, MIN_REQUIRED_FLOAT_CAD and _USD,
        /// CHECK_DETAILS and MV_CD_RECON are put on every successful path. Recon-based keys
        /// (MV_CD_RECON_PAY_TYPE, WITH_AMT_*, FLAOTAMT_*) are added only when a recon is found for
        /// HOLD, INQUIRY or MAINTAIN. The caller's mvCdReconPayTypeDtoList is changed in place by
        /// setting each entry's TotSysAmt.
        /// </summary>
        public CelticMap getCashDrawerInitMap(string userId, string locId, DateTime currentDate, string cmvsFunction,
                                        int cashDrId, int reconId, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList)
        {
            // Later puts for the same key replace earlier ones, so the last put of a key in this
            // method is the value the caller sees.
            CelticMap map = new CelticHashMap();
            try
            {
                MvCashDrDto mvCashDrDto = null;
                decimal currentBalanceCAD = 0.00M, currentBalanceUSD = 0.00M;
                List<CheckDetailVO> checkDetails = new List<CheckDetailVO>();
                
                // The drawer is loaded by id only for CASH_DR_INQUIRY with a non-zero id. Every
                // other case, including an inquiry with id 0, uses the user's drawer in status "O"
                // at the location.
                if (cashDrId != 0 && StringUtil.equalsIgnoreCase(cmvsFunction,"CASH_DR_INQUIRY"))
                {
                     mvCashDrDto = this._cashDrDao.getByKey(cashDrId);
                }
                else
                {
                    mvCashDrDto = this._cashDrDao.getCashDrByUserId(userId, "O", locId);
                }

                // The key is put as null first, so it exists in the map even when the initialize
                // branch below does not run.
                map.put("MV_BUSINESS_DAY", null);
                

                // Runs only for CASH_DRAWER_INITIALIZE when the user has no drawer in status "O"
                // at this location. The drawer from getMaxCashDrByUserId seeds the balances when
                // its status is "R" or "C". For example, an ending float of 150.00 CAD gives
                // CURRENTBALANCE_CAD 150.00. That drawer is kept as MV_CASH_DR only when its
                // status is "R"; with "C" it supplies balances but MV_CASH_DR stays null.
                if (mvCashDrDto == null && StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DRAWER_INITIALIZE"))
                {
                    // Stores the business days that the DAO returns for status "O" at the location
                    // as of now; the list is put even when it is empty.
                    List<MvBusinessDayDto> validbusinessDayDtos = this._mvBusinessDayDao.fetchUnExpBusinessDay(locId, StringUtil.getCommaSeparatedStringFromArray(new string[] { "O" }), DateTime.Now);
                    map.put("MV_BUSINESS_DAY", validbusinessDayDtos);
                    mvCashDrDto = this._cashDrDao.getMaxCashDrByUserId(userId);
                    if (mvCashDrDto != null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(mvCashDrDto.DrStat, "R", "C"))
                        {
                            decimal currentBalCAD = mvCashDrDto.EndFlAmtCad;
                            decimal currentBalUSD = mvCashDrDto.EndFlAmtUsd;
                            currentBalanceCAD = mvCashDrDto.EndFlAmtCad;
                            currentBalanceUSD = mvCashDrDto.EndFlAmtUsd;
                            map.put("CURRENTBALANCE_CAD",currentBalCAD);
                            map.put("CURRENTBALANCE_USD",currentBalUSD);
                        }
                        if (!StringUtil.equalsIgnoreCase(mvCashDrDto.DrStat, "R"))
                        {
                            mvCashDrDto = null;
                        }
                    }
                }
                else if (mvCashDrDto != null && StringUtil.equalsIgnoreCaseOr(cmvsFunction,"CASH_DR_INQUIRY",
                                                        "CASH_DRAWER_HOLD","CASH_DRAWER_MAINTAIN"))
                {
                    // Constants.ChequeCheckDetails is joined into one comma-separated string of
                    // pay type codes, the form getPayTypeDetails expects for its payType argument.
                    String chequeCheckDetails = StringUtil.getCommaSeparatedStringFromArray(
                                                    Constants.ChequeCheckDetails.ToArray());

                    // Reads detail rows for the whole drawer: empty location, DateTime.MinValue
                    // date and null status and recon list.
                    checkDetails = getPayTypeDetails(mvCashDrDto.CashDrId, "", DateTime.MinValue, null, chequeCheckDetails, null);
                }

                // Looked up with the currentDate argument; cashDrawersToReconcile passes new
                // DateTime(), which is DateTime.MinValue.
                CdLocationDto locationDto = _CdLocationDao.getCdLocation(currentDate, locId);
                map.put("MV_CASH_DR", mvCashDrDto);
                map.put("CD_LOCATION", locationDto);
                map.put("CURRENTBALANCE_CAD", currentBalanceCAD);
                map.put("CURRENTBALANCE_USD", currentBalanceUSD);
                map.put("MIN_REQUIRED_FLOAT_CAD", currentBalanceCAD);
                map.put("MIN_REQUIRED_FLOAT_USD", currentBalanceUSD);
                map.put("CHECK_DETAILS", checkDetails);

                // Preset to null so the key exists when no recon branch below matches.
                map.put("MV_CD_RECON", null);
                MvCdReconDto mvCdReconDto = null;
                decimal withAmtUSD = 0.00M;
                decimal withAmtCAD = 0.00M;

                // Hold and maintain use the latest recon that getMaxNonDepMvCdReconDto returns for
                // the drawer, and ignore the reconId argument. Inquiry and initialize load the
                // recon named by reconId.
                if (mvCashDrDto != null && StringUtil.equalsIgnoreCaseOr(cmvsFunction,
                                "CASH_DRAWER_HOLD", "CASH_DRAWER_MAINTAIN"))
                {
                    mvCdReconDto = getMaxNonDepMvCdReconDto(mvCashDrDto.CashDrId);
                    map.put("MV_CD_RECON", mvCdReconDto);
                }
                else if (mvCashDrDto != null && StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DR_INQUIRY"))
                {
                    mvCdReconDto = this._mvCdReconDao.getByKeyReconId(reconId);
                    map.put("MV_CD_RECON", mvCdReconDto);
                    // The hold comment type is requested only when DrStat is exactly "H". This
                    // test uses case-sensitive ==, unlike the StringUtil comparisons elsewhere.
                    // Any other status passes an empty type.
                    String Hold_Type = mvCashDrDto.DrStat == "H" ? "HOLD" : "";
                    // The comments are looked up by the reconId argument turned into a string, not
                    // by the id of the recon that was loaded.
                    List<CommentDtoVO> aCommentVOs = _CommentQueryService.getCommentDtosForCommon("ENT", StringUtil.numberToString(reconId), "CASHDRW", Hold_Type);
                    map.put("COMMENT_LIST", aCommentVOs);
                }
                else if (mvCashDrDto != null && StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DRAWER_INITIALIZE"))
                {
                    mvCdReconDto = this._mvCdReconDao.getByKeyReconId(reconId);
                    map.put("MV_CD_RECON", mvCdReconDto);
                }
                
                // reconId is a by-value parameter, so this only changes the local copy. The catch
                // block then logs the recon actually used rather than the one requested.
                if (mvCdReconDto != null)
                {
                    reconId = mvCdReconDto.ReconId;
                }

                // Fills TotSysAmt for each pay type the caller passed in, using the amount
                // collected for that pay type on the recon. An empty list adds an empty
                // MV_CD_RECON_PAY_TYPE and still computes the totals below.
                if (mvCdReconDto != null && StringUtil.equalsIgnoreCaseOr(cmvsFunction,"CASH_DRAWER_HOLD",
                            "CASH_DR_INQUIRY","CASH_DRAWER_MAINTAIN"))
                {
                    foreach (MvCdReconPayTypeDto mvCdReconpayTypeDto in mvCdReconPayTypeDtoList)
                    {
                        CollectedAmountByTypeVo amtVo = _finPayMethodDao.getCollectedAmoutByType(mvCdReconDto.ReconId, mvCdReconpayTypeDto.PayType);
                        decimal  totSysAmt = 0.00M;

                        // For inquiry on a drawer in status "H", "R" or "C", the system amount is
                        // the collected amount alone, or zero when no collected row exists.
                        if (StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DR_INQUIRY") && StringUtil.equalsIgnoreCaseOr(mvCashDrDto.DrStat, "H", "R", "C"))
                        {
                             totSysAmt = amtVo == null ? 0.00M : amtVo.PayAmt;
                        }
                        else
                        {
                             // Otherwise amounts already withdrawn are subtracted. For example,
                             // 500.00 collected less 120.00 withdrawn gives 380.00. Any currency
                             // other than "USD" (case-insensitive) is queried as "CAD".
                             totSysAmt = (amtVo == null ? 0.00M : amtVo.PayAmt)

                                - this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId, mvCdReconpayTypeDto.PayType,
                                        StringUtil.equalsIgnoreCase(mvCdReconpayTypeDto.CurrencyType, "USD") ? "USD" : "CAD");

                        }
                        
                        // Convert.ToDecimal of a decimal returns the same value; the assignment
                        // stores the computed amount on the caller's DTO.
                        mvCdReconpayTypeDto.TotSysAmt = Convert.ToDecimal(totSysAmt);

                    }

                    map.put("MV_CD_RECON_PAY_TYPE", mvCdReconPayTypeDtoList);

                    // Passes null as the pay type, where the loop above passes a specific one. The
                    // results are stored per currency as WITH_AMT_CAD and WITH_AMT_USD.
                    withAmtCAD = this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId,null,"CAD");
                    map.put("WITH_AMT_CAD", withAmtCAD);

                    withAmtUSD = this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId, null, "USD");
                    map.put("WITH_AMT_USD", withAmtUSD);

                    decimal currentBalCAD = 0.00M;
                    decimal currentBalUSD = 0.00M;
                    currentBalCAD = getCurrentBalByReconId(mvCdReconDto.ReconId, "CAD");
                    currentBalUSD = getCurrentBalByReconId(mvCdReconDto.ReconId, "USD");
                    map.put("CURRENTBALANCE_CAD", currentBalCAD);
                    map.put("CURRENTBALANCE_USD", currentBalUSD);
                    // The keys are spelled FLAOTAMT_USD and FLAOTAMT_CAD, and readers must use
                    // that spelling. The USD key holds the float for pay type UICSH and the CAD
                    // key the float for CICSH.
                    map.put("FLAOTAMT_USD", this._finPayDao.getFloatAmt(mvCdReconDto.ReconId, "UICSH"));
                    map.put("FLAOTAMT_CAD", this._finPayDao.getFloatAmt(mvCdReconDto.ReconId, "CICSH"));                    

                }

            }
            catch (Exception e)
            {
                // The log entry includes user, location, drawer, recon and function so a failing
                // screen call can be traced. The rethrown message carries only the original
                // message.
                logger.fatal("Exception in CashDrawerService.getCashDrawerInitMap: " +
                        e.Message +
                        "\nUser: " + userId +
                        "\nLocation: " + locId +
                        "\n Cash Drawer: " + cashDrId.ToString() +
                        "\nRecon: " + reconId.ToString() +
                        "CMVSFunction: " + cmvsFunction, e);
                throw new Exception("Exception in CashDrawerService.getCashDrawerInitMap: " + e.Message, e);
            }
            finally
            {
            }
            return map;
        }

        /// <summary>
        /// Reads detail rows from the DAO, then adds to each row the payer's name by PayerCan and
        /// the pay type description. That is two more lookups per row. payType is a comma-separated
        /// list of codes, as built by the callers. depId defaults to -1 when not given.
        /// </summary>
        public List<CheckDetailVO> getPayTypeDetails(int cashDrId, string locId, DateTime busDt
            , string drStat, string payType, string reconIdArr,int depId=-1)
        {
            List<CheckDetailVO> checkDetails = new List<CheckDetailVO>();
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                // Every filter argument goes to the DAO unchanged; the callers here pass an empty
                // location and DateTime.MinValue to mean no filter on those columns.
                checkDetails = _cashDrDao.getPayTypeDetails(cashDrId, locId, busDt, drStat, payType, reconIdArr,depId);
                foreach (CheckDetailVO checkDetail in checkDetails)
                {
                    checkDetail.PayerCustName = _entClientDao.getEntClientName(checkDetail.PayerCan);
                    CdPayTypeDto pTDto = _cdPayTypeDao.getCdPayTypeDto(checkDetail.PayType);
                    // Each row's PayType must resolve to a CdPayTypeDto; otherwise reading
                    // PayTypeDesc throws, and the catch block wraps the error.
                    checkDetail.PayTypeDesc = pTDto.PayTypeDesc;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getPayTypeDetails() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.getPayTypeDetails() from database." + e.Message, e);
            }
            finally
            {
            }
            return checkDetails;
        }
        /// <summary>
        /// <para>Method getMaxCashDrId gets maximum CASHDRWR_ID for the given user ID.</para>
        /// </summary>
        public MvCashDrDto getMaxCashDrId(string userId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMaxCashDrId()");
            MvCashDrDto mvCashDrDto = null;
            try
            {

                // Returns the DTO from getMaxCashDrByUserId as is, which may be null;
                // getCashDrawerInitMap and validateReconcilation call the DAO method directly
                // instead.
                mvCashDrDto = this._cashDrDao.getMaxCashDrByUserId(userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMaxCashDrId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMaxCashDrId():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMaxCashDrId()");
            return mvCashDrDto;
        }

        /// <summary>
        /// <para>Method getCashDrIdbyUsername gets CASHDRWR_ID for the given user ID.</para>
        /// </summary>
        public MvCashDrDto getCashDrIdbyUsername(string userId, string status, string locId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getCashDrIdbyUsername()");

            MvCashDrDto mvCashDrDto = null;
            try
            {
                // The status and location are passed straight to the DAO; getCashDrawerInitMap and
                // validateMaintain use status "O" with the same DAO call.
                mvCashDrDto = this._cashDrDao.getCashDrByUserId(userId, status, locId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getCashDrIdbyUsername():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getCashDrIdbyUsername():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getCashDrIdbyUsername()");
            return mvCashDrDto;
        }

        /// <summary>
        /// <para>Method getCurrentBalByReconId gets currentBalanceAmt by ReconId for both CAD and USD.</para>
        /// </summary>
        private decimal getCurrentBalByReconId(int reconId, String currencyType)
        {
            // The result is getPayRecAmt for one currency. getCashDrawerInitMap uses it as the
            // current balance and getReconcileDetailsMap as PayRecAmt and PayRecAmtUsd. Callers
            // pass "CAD" or "USD".
            decimal currentBalanceAmt = 0.0M;
            try
            {
                currentBalanceAmt = this._finPayDao.getPayRecAmt(reconId, currencyType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getCurrentBalByReconId().", e);
                throw new Exception("Exception while fetching getCurrentBalByReconId()." + e.Message, e);
            }
            return currentBalanceAmt;
        }

        /// <summary>
        /// <para>Method copyDto copies the DTO from source to destination.</para>
        /// </summary>
        private void CopyDto(object source,object destination)
        {
            //Fetch all properties of the Dto
            System.Reflection.PropertyInfo[] propertyCollection = source.GetType().GetProperties();

            // Shallow copy by property name. Each readable public property of source is copied to
            // the destination property with the same name. Names that do not exist on the
            // destination are skipped, and reference values end up shared between the two objects.
            System.Reflection.PropertyInfo prop = null;
            object sourceValue = null;

            //Copy all of the properties
            foreach (var p in propertyCollection)
            {
                // GetValue throws when a source property has no public getter or is an indexer, so
                // only objects with simple readable properties can be copied.
                sourceValue = p.GetValue(source, null);
                prop = destination.GetType().GetProperty(p.Name);
                
                // The property is found a second time before SetValue. SetValue throws
                // ArgumentException when the destination property has no setter or cannot take the
                // source value's type.
                if(prop != null) 
                    destination.GetType().GetProperty(p.Name).SetValue(destination,sourceValue,null);
                
                sourceValue = null;
                prop = null;
            }
        }

        /// <summary>
        /// <para>Method used to get MvCdReconDto with reconStat not equals "D".</para>
        /// </summary>
        public MvCdReconDto getMaxNonDepMvCdReconDto(int cashDrId)
        {
            MvCdReconDto mvCdReconDto = null;
            try
            {
                // Returns the DAO's result, which may be null. getCashDrawerInitMap and
                // validateHold treat null as "no recon" and skip every recon-based step.
                mvCdReconDto = this._mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerService.getMaxNonDepMvCdReconDto: " + e.Message, e);
                throw new Exception("Exception in CashDrawerService.getMaxNonDepMvCdReconDto: " + e.Message, e);
            }
            return mvCdReconDto;
        }
       
        /// <summary>
        /// <para>Method getCasgDrDtoByCashDrId gets MvCashDrDto for the given cash Drawer ID.</para>
        /// </summary>
        public MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId)
        {
            MvCashDrDto mvCashDrDto = null;
            try
            {
                // Thin read by key; null is passed back when the drawer does not exist.
                mvCashDrDto = this._cashDrDao.getByKey(cashDrId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getCasgDrDtoByCashDrId() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.getCasgDrDtoByCashDrId() from database." + e.Message, e);
            }
            return mvCashDrDto;
        }
        
        /// <summary>
        /// Chooses the per-function validator from cmvsFunction. CASH_DR_INQUIRY and any
        /// unrecognised function return an empty AppErrors. The location row for today is read
        /// first, so maintain can use its LocId and fall back to the raw locId when no row is
        /// found.
        /// </summary>
        public AppErrors validate(int cashDrId,string locId,string cmvsFunction,string logInUser,string userRole,List<DenominationVo> billList,string operationType, DateTime today,bool admOverride,  List<decimal> initializeAmtCaUs, List<decimal> currBalanceCaUs,List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList,string navigation, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();
            CdLocationDto cdLocationDto = null;
            try
            {
                cdLocationDto = _cdTableLocationDao.getCdLocation(today, locId);
                if (cdLocationDto != null && StringUtil.isNotBlank(cdLocationDto.WeekDay) && StringUtil.isNotBlank(cdLocationDto.ObsF))
                {
                }

                if (StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DRAWER_INITIALIZE"))
                {
                    // The arguments line up with validateInitialize's parameters, current balances
                    // before initialize amounts. today is passed as its businessdate, which is
                    // compared with the open business day's date.
                    appErrors.addAppErrors(validateInitialize(billList, currBalanceCaUs, initializeAmtCaUs, logInUser, locId, userRole, cashDrId, admOverride, navigation,mvCdReconPayTypeDtoList,today));
                }
                else if (StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DRAWER_MAINTAIN"))
                {
                    appErrors.addAppErrors(validateMaintain(billList, cashDrId, logInUser, operationType, navigation, currBalanceCaUs,mvCdReconPayTypeDtoList, cdLocationDto != null ? cdLocationDto.LocId : locId));
                }
                else if (StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DR_INQUIRY"))
                {
                }
                else if (StringUtil.equalsIgnoreCase(cmvsFunction, "CASH_DRAWER_HOLD"))
                {
                    // Hold validation also receives the session context, because its variance
                    // errors are built as AppError objects that need context.IsInternal.
                    appErrors.addAppErrors(validateHold(cashDrId, locId, logInUser, navigation, mvCdReconPayTypeDtoList, context));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerService.validate: " + e.Message, e);
                throw new Exception("Exception in CashDrawerService.validate: " + e.Message, e);
            }
            finally
            {
            }
            return appErrors;
        }
        
        /// <summary>
        /// Checks run in a fixed order, and some return early. No business day in status "O"
        /// (ENTCASH05) returns at once. Start and end time, business date mismatch and held-drawer
        /// errors accumulate. An existing open or in-process drawer (ENTCASH07) or a missing role
        /// at the location (ENTCASH08) returns. Only navigation PROCEED goes on to compare the
        /// entered cash amounts.
        /// </summary>
        public AppErrors validateInitialize(List<DenominationVo> billList, List<decimal> currBalanceCaUs,List<decimal> initializeAmtCaUS, string userId, 
                                            string locId, string userRole, int cashDrId, bool admOverride,string navigation, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoListForCa,DateTime businessdate)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                CdLocationDto cdLocationDto = null;
                List<MvBusinessDayDto> validbusinessDayDtos = null;
                string[] statusCd = { "O" };
                // Builds the status list for the DAO as a comma-separated string with the single
                // code "O".
                string statusCds = StringUtil.getCommaSeparatedStringFromArray(new string[] { statusCd[0] });

                // Passes DateTime.MinValue as the date. getCashDrawerInitMap passes DateTime.Now
                // to the same DAO method.
                validbusinessDayDtos = _mvBusinessDayDao.fetchUnExpBusinessDay(locId, statusCds, DateTime.MinValue);
                cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, locId);

                if (validbusinessDayDtos.Count == 0)
                {

                    List<MvBusinessDayDto> futurebusinessday = _mvBusinessDayDao.getFutureBusinessDays(locId, System.DateTime.Now);
                    string busDatestr="";
                    if (futurebusinessday != null && futurebusinessday.Count > 0)
                    {                        
                        busDatestr=StringUtil.DateToString(futurebusinessday[0].BusDt);
                    }
                    else
                    { 
                        busDatestr = StringUtil.DateToString(System.DateTime.Now);
                    }                         
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH05", new string[] { busDatestr, cdLocationDto.LocName }));
                    return appErrors;
                }

                // Uses the first business day the DAO returns; the order of its rows decides which
                // day is checked.
                MvBusinessDayDto mvBusinessDayDto = validbusinessDayDtos[0];
                DateTime todayDate = DateTime.Now; 
                DateTime startTime = DateTime.Now; 
                startTime = mvBusinessDayDto.StartTs;

                // A start time later than now adds ENTCASH10 with the business date and start
                // time, without returning, so the checks after it still run.
                if (startTime > todayDate  )
                {
                        string messageSeverty = "futureDate";
                        int Severty;
                        if (StringUtil.equalsIgnoreCase(messageSeverty, "E"))
                        {
                            Severty = ServiceConstans.SEVERITY_ERROR;
                        }
                        else
                        {
                            Severty = ServiceConstans.SEVERITY_WARN;
                        }
                       appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH10", new string[] { StringUtil.DateToString(mvBusinessDayDto.BusDt), StringUtil.DateTimeToString(startTime) }));
                }

                // DateTime.MinValue in EndTs means no end time is set, so an end-of-day check
                // applies only to a day with an end time.
                if (mvBusinessDayDto.EndTs != DateTime.MinValue)
                {
                    DateTime endTime = DateTime.Now; 
                    endTime = mvBusinessDayDto.EndTs;

                    if (endTime < todayDate)
                    {   
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH06", new string[] { StringUtil.DateToString(mvBusinessDayDto.BusDt), StringUtil.DateTimeToString(endTime) }));
                    }
                }
                MvCashDrDto mvCashDrDto = this._cashDrDao.getOpenInprocessCashDrByUserId(userId);
                // ENTCASH76 applies only when the user has no open or in-process drawer and a
                // non-MinValue businessdate is given that differs from the business day's date.
                // DateTime inequality compares ticks, so a businessdate with a time of day differs
                // from a BusDt at midnight.
                if (mvCashDrDto == null && mvBusinessDayDto.BusDt != businessdate && businessdate!= DateTime.MinValue)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH76", new string[] { StringUtil.DateToString(businessdate), cdLocationDto.LocName }));
                }

                // With parent-child finance integration set to "Y", any drawer of the user in
                // status "H" blocks initialization. The search uses an empty location and
                // DateTime.MinValue.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsParentChildFinanceIntegrate, "Y"))
                {
                    List<MvCashDrDto> mvCashDrDtos = searchByUserIdLocIdBusDtStatus(userId, DateTime.MinValue, string.Empty, "H");
                    if (mvCashDrDtos.Count > 0)
                    {
                         appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH80"));
                    }
                }
                MvCashDrDto newMvCashDrdto = this._cashDrDao.getOpenInprocessCashDrByUserId(userId);

                if (newMvCashDrdto != null)
                {
                   
                    cdLocationDto = _cdTableLocationDao.getCdLocation(DateTime.Now, newMvCashDrdto.LocId);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH07",
                            new string[] { userId, cdLocationDto == null ? newMvCashDrdto.LocId.ToString() : 
                              cdLocationDto.LocName, StringUtil.DateToString(newMvCashDrdto.BusDt) }));
                    return appErrors;
                }

                // The user may initialize only at a location that appears in their role rows; the
                // match uses exact, case-sensitive string equality on LocId.
                List<MvUserRoleDto> userLocIdList = this._userRoleDao.getMvUserRoleDtoListByUserId(userId);

                bool haveLocId = false;
                foreach (MvUserRoleDto userLocId in userLocIdList)
                {
                    if (userLocId.LocId == locId)
                    {
                        haveLocId = true;
                    }
                }
                if (!haveLocId)
                {
                 
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH08", new string[] { userId, cdLocationDto.LocName }));
                    return appErrors;
                }

                string proceed = neviagater.PROCEED;

                if (StringUtil.equalsIgnoreCase(navigation, proceed))
                {
                    // When an entered initialize amount is exactly 1 less than the current
                    // balance, it is replaced by that balance. For example, 99.00 entered against
                    // 100.00 becomes 100.00. The caller's list is changed in place and sees the
                    // new value.
                    if (initializeAmtCaUS[0] - currBalanceCaUs[0] == -1)   
                    {
                        initializeAmtCaUS[0] = currBalanceCaUs[0];
                    }
                    if (initializeAmtCaUS[1] - currBalanceCaUs[1] == -1)
                    {
                        initializeAmtCaUS[1] = currBalanceCaUs[1];
                    }
                    // When several entries share a pay type, the last one wins. A missing cash
                    // entry leaves its amount at zero, which then fails the minimum check below
                    // for any positive initialize amount.
                    decimal  cicshAmt=0.00M;
                    decimal  uicshAmt=0.00M;

                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtoListForCa)
                    {
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "UICSH"))
                        {
                            uicshAmt =  Convert.ToDecimal(mvCdReconPayTypeDto.Amt);
                        }
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "CICSH"))
                        {
                            cicshAmt =  Convert.ToDecimal(mvCdReconPayTypeDto.Amt);
                        }
                    }

                    // Index 0 of the initialize amounts is compared with CICSH and index 1 with
                    // UICSH, so both lists need at least two items. For example, initialize 300.00
                    // with CICSH 250.00 adds ENTCASH09 showing 300.00.
                    if (cicshAmt < initializeAmtCaUS[0])
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH09",
                            new string[] {Convert.ToDecimal(initializeAmtCaUS[0]).ToString()}));
                    }

                    if (uicshAmt < initializeAmtCaUS[1])
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH35",
                            new string[] { Convert.ToDecimal(initializeAmtCaUS[1]).ToString() }));
                    }
                    // The decimal constructor with low word 999999999, scale 2 and sign false
                    // builds 9,999,999.99, the upper bound each cash amount is checked against.
                    decimal maxamt = new decimal(999999999, 0, 0, false, 2);
                    if (cicshAmt > maxamt)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH42",
                           new string[] { AppResources.lblCADprefixForCanadianBaseJur }));                    
                    }
                    if (uicshAmt > maxamt)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH42",
                           new string[] { AppResources.lblUSDprefixForCanadianBaseJur }));
                    }
                    // PROCEED returns here. Any other navigation reaches the final return with
                    // only the errors gathered before the PROCEED check.
                    return appErrors;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.validateInitialize() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.validateInitialize() from database." + e.Message, e);
            }
            return appErrors;
        }

        
        /// <summary>
        /// Requires a drawer in status "O" for the user at the location (ENTCASH11, returned at
        /// once). For PROCEED it then checks each pay type row in three steps: a cash-allowed or
        /// operation "A" rule, and, for operation "R", a variance test against the system total and
        /// a float limit. Some operation "A" errors return at once and stop the remaining rows.
        /// </summary>
        public AppErrors validateMaintain(List<DenominationVo> billList, int cashDrId, string userId, string operationType,string navigation,  List<decimal> currBalance,List<MvCdReconPayTypeDto> mvCdReconPayTypeDtosList, string locId)
        {
            AppErrors appErrors = new AppErrors();
            MvCashDrDto mvCashDrDto = null;
            try
            {
                mvCashDrDto = this._cashDrDao.getCashDrByUserId(userId, "O", locId);

                if (mvCashDrDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH11", new string[] { userId }));
                    return appErrors;
                }
                string proceed = neviagater.PROCEED;

                if (StringUtil.equalsIgnoreCase(navigation, proceed))
                {
                    decimal withAmtCAD = 0.00M;
                    decimal  withAmtUSD = 0.00M;

                    if (billList != null && billList.Count > 0)
                    {
                        foreach (var bill in billList)
                        {
                            withAmtUSD+=bill.denTotal;
                        }
                    }

                    decimal cicshAmt=0.00M;
                    decimal  uicshAmt=0.00M;

                    foreach(MvCdReconPayTypeDto ctReconPayTypeDto in mvCdReconPayTypeDtosList ) 
                    {
                         if (StringUtil.equalsIgnoreCase(ctReconPayTypeDto.PayType, "UICSH"))
                         {
                             uicshAmt = Convert.ToDecimal(ctReconPayTypeDto.Amt);
                        }
                        if (StringUtil.equalsIgnoreCase(ctReconPayTypeDto.PayType, "CICSH"))
                        {
                           cicshAmt = Convert.ToDecimal(ctReconPayTypeDto.Amt);
                        }
                    }
                    if (uicshAmt > 0.00M)
                    {
                        withAmtUSD = uicshAmt;
                    }
                    if (cicshAmt > 0.00M)
                    {
                        withAmtCAD = cicshAmt;
                    }

                    MvCdReconDto mvCdReconDto = this._mvCdReconDao.getMaxNonDepMvCdReconDto(cashDrId);
                    decimal  maxamt = new decimal(999999999, 0, 0, false, 2);
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtosList) 
                    {

                        // With cash allowed, cash rows UICSH and CICSH only face the 9,999,999.99
                        // limit (ENTCASH42 with the currency label). A non-cash row with a
                        // positive amount under operation "A" returns ENTCASH12 at once.
                        if (Constants.isCashAllowed)
                        {
                            if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "UICSH"))
                            {
                                if (Convert.ToDecimal(mvCdReconPayTypeDto.Amt) >maxamt)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH42", new string[] { AppResources.lblUSDprefixForCanadianBaseJur }));
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "CICSH"))
                            {
                                if (Convert.ToDecimal(mvCdReconPayTypeDto.Amt) >maxamt)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH42", new string[] { AppResources.lblCADprefixForCanadianBaseJur }));
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(operationType, "A"))
                            {
                                if (Convert.ToDecimal(mvCdReconPayTypeDto.Amt) > 0.00M)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH12"));
                                    return appErrors;
                                }
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(operationType, "A"))
                        {
                            if (Convert.ToDecimal(mvCdReconPayTypeDto.Amt) > 0.00M)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH81"));
                                return appErrors;
                            }

                        }
                        // The amount collected for this pay type on the recon; a null result means
                        // none, and the variance checks below then use the float and withdrawals
                        // alone.
                        CollectedAmountByTypeVo amtVo = _finPayMethodDao.getCollectedAmoutByType(mvCdReconDto.ReconId, mvCdReconPayTypeDto.PayType);

                        // Only operation "R" rows whose CurrencyType is exactly "USD" or "CAD" get
                        // the variance and float checks; a row of any other currency passes
                        // unchecked.
                        if (StringUtil.equalsIgnoreCase(operationType, "R"))
                        {
                            if (mvCdReconPayTypeDto.CurrencyType == "USD")
                            {                                
                                // Inside this branch CurrencyType is "USD", so payType is UICSH
                                // and currType the USD label.
                                string payType = mvCdReconPayTypeDto.CurrencyType == "USD" ? "UICSH" : "CICSH";
                                string currType = mvCdReconPayTypeDto.CurrencyType == "USD" ? AppResources.lblUSDprefixForCanadianBaseJur : AppResources.lblCADprefixForCanadianBaseJur;
                                decimal sysFloatAmt = 0.00M;
                                decimal totalWithAmount = 0.00M;

                                // The float counts only on the UICSH row. Other USD pay types
                                // compare against collected less withdrawn amounts.
                                if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "UICSH")) sysFloatAmt = this._finPayDao.getFloatAmt(mvCdReconDto.ReconId, "UICSH");

                                totalWithAmount = (this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId, mvCdReconPayTypeDto.PayType, mvCdReconPayTypeDto.CurrencyType)) ;

                                // The system total is collected plus float plus 0.001 less
                                // withdrawn, and it is checked against the entered amount with
                                // checkVarianceForMaintain. With HoldVariance 5, collected 150,
                                // float 50 and withdrawn 20, the system total is 180.001 and the
                                // limit is 189.00105. Entering 190.00 adds ENTCASH36. The extra
                                // 0.001 lets an entry equal to the system total pass even with
                                // zero variance.
                                if ((amtVo == null && !checkVarianceForMaintain(Convert.ToDecimal(sysFloatAmt + 0.001M - totalWithAmount ), Convert.ToDecimal(mvCdReconPayTypeDto.Amt)))
                                    || (amtVo != null && !checkVarianceForMaintain(Convert.ToDecimal(amtVo.PayAmt + sysFloatAmt + 0.001M - totalWithAmount), Convert.ToDecimal(mvCdReconPayTypeDto.Amt))))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH36", new string[] { mvCdReconPayTypeDto.PayTypeDesc, Constants.UtilSettings.HoldVariance }));
                                }

                                if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, payType))
                                {                                    
                                    // Flags ENTCASH44 when the system float, not the entered
                                    // amount, exceeds 9,999,999.99.
                                    if (Convert.ToDecimal(sysFloatAmt) > maxamt)
                                    {
                                      appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH44", new string[] { currType }));                                        
                                    }
                                }
                            }
                            // The CAD side mirrors the USD block. The float comes from CICSH only,
                            // a variance failure adds ENTCASH13, and a float over the limit adds
                            // ENTCASH43 with no currency argument.
                            if (mvCdReconPayTypeDto.CurrencyType == "CAD")
                            {                                
                                decimal sysFloatAmt = 0.00M;
                                decimal totalWithAmount = 0.00M;

                                if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "CICSH")) sysFloatAmt = this._finPayDao.getFloatAmt(mvCdReconDto.ReconId, "CICSH");
                                totalWithAmount = (this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId, mvCdReconPayTypeDto.PayType, mvCdReconPayTypeDto.CurrencyType));

                                if ((amtVo == null && !checkVarianceForMaintain(Convert.ToDecimal(sysFloatAmt + 0.001M - totalWithAmount), Convert.ToDecimal(mvCdReconPayTypeDto.Amt))) ||
                                    (amtVo != null && !checkVarianceForMaintain(Convert.ToDecimal(amtVo.PayAmt + sysFloatAmt + 0.001M - totalWithAmount), Convert.ToDecimal(mvCdReconPayTypeDto.Amt))))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH13", new string[] { mvCdReconPayTypeDto.PayTypeDesc, Constants.UtilSettings.HoldVariance }));
                                }
                                if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, "CICSH"))
                                {
                                    if (Convert.ToDecimal(sysFloatAmt) > maxamt)
                                    {
                                      appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH43"));                                        
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.validateMaintain() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.validateMaintain() from database." + e.Message, e);
            }
            return appErrors;
        }

        /// <summary>
        /// 
        /// Validates for Hold
        /// @param cashDrId
        /// @param locId
        /// @param userId
        /// @param navigation
        /// @return
        /// </summary>        
        public AppErrors validateHold(int cashDrId, string locId, string userId, string navigation, List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList, SessionContext context)
        {
            // Unlike validateInitialize, a missing role at the location (ENTCASH14) does not
            // return, and the amount checks still run. A cashDrId of zero or below loads no drawer
            // and no recon, so only the role check applies. Amount checks need both a recon and
            // navigation PROCEED.
            AppErrors appErrors = new AppErrors();
            try
            {
                // The location name is read for the role error message, using the current time as
                // the lookup date.
                CdLocationDto cdTableLoc = _cdTableLocationDao.getCdLocation(DateTime.Now, locId);
                MvCashDrDto mvCashDrDto = null;
                List<MvUserRoleDto> userLocIdList = this._userRoleDao.getMvUserRoleDtoListByUserId(userId);
                bool haveLocId = false;
                foreach (MvUserRoleDto userLocId in userLocIdList)
                {
                    if (userLocId.LocId == locId)
                    {
                        haveLocId = true;
                    }
                }
                if (!haveLocId)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH14", new string[] { userId, cdTableLoc.LocName }));
                }                
                if (cashDrId > 0)
                {
                    mvCashDrDto = _cashDrDao.getByKey(cashDrId);
                }
                MvCdReconDto mvCdReconDto = null;

                if (mvCashDrDto != null)
                {
                    // Uses the same latest non-deposited recon as getCashDrawerInitMap for hold.
                    // The system totals checked below then match what the hold screen showed.
                    mvCdReconDto = getMaxNonDepMvCdReconDto(mvCashDrDto.CashDrId);
                }

                string proceed = neviagater.PROCEED;
                decimal maxamt = new decimal(999999999, 0, 0, false, 2);
                
                if (mvCdReconDto != null && StringUtil.equalsIgnoreCase(navigation, proceed))
                {
                    foreach (MvCdReconPayTypeDto mvCdReconPayTypeDto in mvCdReconPayTypeDtoList)
                    {
                        // A row with currency "USD" maps to cash code UICSH and every other
                        // currency to CICSH. The float is added only when the row itself is that
                        // cash pay type.
                        string payType = mvCdReconPayTypeDto.CurrencyType == "USD" ? "UICSH" : "CICSH";
                        string currType = mvCdReconPayTypeDto.CurrencyType == "USD" ? AppResources.lblUSDprefixForCanadianBaseJur : AppResources.lblCADprefixForCanadianBaseJur;
                        CollectedAmountByTypeVo amtVo = _finPayMethodDao.getCollectedAmoutByType(mvCdReconDto.ReconId, mvCdReconPayTypeDto.PayType);
                        decimal payAmt = amtVo != null ? amtVo.PayAmt : 0.00M;
                        decimal sysFloatAmt = 0.00M;
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeDto.PayType, payType))
                        {                            
                            sysFloatAmt = this._finPayDao.getFloatAmt(mvCdReconDto.ReconId, payType);
                        }
                        // checkVariance is true when the entered amount falls outside the band
                        // around float + collected − withdrawn. With HoldVariance 10 and a base of
                        // 1000.00 the band is 900.00 to 1100.00, so entering 1150.00 is flagged.
                        if (checkVariance(Convert.ToDecimal(mvCdReconPayTypeDto.Amt),
                                sysFloatAmt + payAmt -
                                this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId,
                                        mvCdReconPayTypeDto.PayType,
                                        mvCdReconPayTypeDto.CurrencyType)))
                        {
                            // The comparison with the four listed descriptions is exact and
                            // case-sensitive. Rows with those descriptions skip the variance error
                            // but still go through the adjustment-reason and limit checks below.
                            if (mvCdReconPayTypeDto.PayTypeDesc != "OO Stored Credit" && mvCdReconPayTypeDto.PayTypeDesc != "OO Pre-Paid" && mvCdReconPayTypeDto.PayTypeDesc != "IRP Stored Credit" && mvCdReconPayTypeDto.PayTypeDesc != "IRP Pre-Paid")
                            {
                                // Built directly as an AppError keyed "HOLD" so it carries
                                // context.IsInternal. The message is formatted with the currency
                                // label plus description and the configured variance.
                                appErrors.addAppError(new AppError("HOLD", string.Format(Constants.UtilSettings.ErrorMessages("ENTCASH37"),
                                         currType + mvCdReconPayTypeDto.PayTypeDesc, Constants.UtilSettings.HoldVariance), true, true, context.IsInternal));
                            }
                        }
                        // Uses ==, so only an exact-case match of the cash code takes this branch,
                        // while the float lookup above ignores case.
                        if (mvCdReconPayTypeDto.PayType == payType)
                        {
                            // The same base as the variance test, obtained with a second
                            // withdrawal query.
                            decimal baseAmt = Convert.ToDecimal(sysFloatAmt) + Convert.ToDecimal(payAmt) -
                                Convert.ToDecimal(this._mvCdReconPayTypeDao.getTotalWithAmt(mvCdReconDto.ReconId,
                                        mvCdReconPayTypeDto.PayType,
                                        mvCdReconPayTypeDto.CurrencyType));
                            // Any difference from the base, even one inside the variance band,
                            // needs an adjustment reason. For example, base 500.00 and entry
                            // 499.99 adds ENTCASH39 when AdjReason is blank.
                            if (mvCdReconPayTypeDto.Amt != baseAmt)
                            {
                                if (StringUtil.isBlank(mvCdReconPayTypeDto.AdjReason))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH39", new string[] { currType + mvCdReconPayTypeDto.PayTypeDesc }));
                                }
                            }
                        }
                        else if (mvCdReconPayTypeDto.Amt != mvCdReconPayTypeDto.TotSysAmt)
                        {
                            if (StringUtil.isBlank(mvCdReconPayTypeDto.AdjReason))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH39", new string[] { currType + mvCdReconPayTypeDto.PayTypeDesc }));
                            }
                        }
                        // Checked on every row regardless of the checks above, so one row can
                        // produce several errors.
                        if (mvCdReconPayTypeDto.Amt > maxamt)
                        {                            
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH55", new string[] { currType + mvCdReconPayTypeDto.PayTypeDesc }));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.validateHold() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.validateHold() from database." + e.Message, e);
            }
            return appErrors;
        }

        
        /**
	 * @param checkAmt Amount entered in the Text box.
	 * @param baseAmt Baseamount to be compared with
	 * @return
	 */
        private bool checkVariance(decimal checkAmt, decimal baseAmt)
        {
            // The divisor is the decimal 100.00 (10000 at scale 2), so a HoldVariance of "5" gives
            // 0.05. The setting must parse as a number, or Convert.ToDecimal throws; the callers'
            // catch blocks wrap that.
            decimal variance = Convert.ToDecimal(Constants.UtilSettings.HoldVariance) / new decimal(10000, 0, 0, false, 2);
            // True when checkAmt lies outside the band baseAmt × (1 ± variance), in either
            // direction. For base 200.00 and variance 0.05, amounts under 190.00 or over 210.00
            // return true, and the bounds themselves return false.
            return checkAmt > baseAmt + baseAmt * variance || checkAmt < baseAmt - baseAmt * variance;

        }

        private bool checkVarianceForMaintain(decimal sysTotAmt, decimal userTotAmt)
        {
            // Uses the same percentage as checkVariance: HoldVariance divided by 100.
            decimal variance = Convert.ToDecimal(Constants.UtilSettings.HoldVariance) / new decimal(100);
            // True while the entered amount stays under the system total raised by the variance.
            // Callers add an error only when it returns false, so this test flags overages and
            // never shortfalls.
            return sysTotAmt + sysTotAmt*variance > userTotAmt ;

        }

       
        /// <summary>
        /// <para>Method validateInquirySearch validates the inputs necessary to the CashDrIqry.do.</para>
        /// </summary>
        public AppErrors validateInquirySearch(string userId,DateTime fromDt,DateTime toDt,string cashDrStatus)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // An empty user, both dates at DateTime.MinValue and an empty status together mean
                // no criterion at all, which adds GEN6028.
                if ((StringUtil.isBlank(userId) || StringUtil.isEmpty(userId)) &&
                                fromDt.Equals(DateTime.MinValue)
                                && toDt.Equals(DateTime.MinValue)
                                && (StringUtil.isBlank(cashDrStatus) || StringUtil.isEmpty(cashDrStatus)))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6028));
                }
                else
                {
                    // Otherwise both dates must be given or both omitted. For example, a from date
                    // with no to date adds ENTCASH17.
                    if ((fromDt.Equals(DateTime.MinValue) && !toDt.Equals(DateTime.MinValue))
                                    || (!fromDt.Equals(DateTime.MinValue) && toDt.Equals(DateTime.MinValue)))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH17"));
                    }

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.validateInquirySearch().", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.validateInquirySearch()." + e.Message, e);
            }
            return appErrors;
        }

        /// <summary>
        /// <para>Method searchByUserIdDrDtLocId searches the cash drawers based on the given input.</para>
        /// </summary>
        public System.Data.DataSet searchByUserIdDrDtLocId(string userId,DateTime drDt,DateTime toDt,string locId,
                                string cashDrStatus,int currentindex,string sortExpression,SortDirection SortDirection,int count, ref int totalCount)
        {
            System.Data.DataSet dsResult = null;
            try
            {
                // Paged search. The DAO receives the page start, page size and sort, and it sets
                // the total row count through the ref parameter for the pager.
                dsResult = this._mvCashDrDao.searchByUserIdDrDtLocIdDrStatus(userId, drDt, toDt, locId, cashDrStatus, currentindex, sortExpression, SortDirection, count, ref  totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.searchByUserIdDrDtLocId().", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.searchByUserIdDrDtLocId()." + e.Message, e);
            }
            return dsResult;
        }

        /// <summary>
        /// <para>Method searchByCashDrIdUserId searches the cash drawers based on the given input.</para>
        /// </summary>
        public System.Data.DataSet searchByCashDrIdUserId(int cashDrId, string userId, DateTime busDateFrom, 
            DateTime busDateTo, string officeId, int currentindex, string sortExpression, SortDirection SortDirection, 
            int count, ref int totalCount)
        {
            System.Data.DataSet dsResult = null;
            try
            {
                // Same paging contract as above, filtered by drawer id, user, business date range
                // and office. The rethrown message reuses the text of searchByUserIdDrDtLocId.
                dsResult = this._mvCashDrDao.searchByCashDrIdUserId(cashDrId, userId, busDateFrom, busDateTo, officeId, 
                    currentindex, sortExpression, SortDirection, count, ref  totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerService.searchByCashDrIdUserId: " + e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.searchByUserIdDrDtLocId()." + e.Message, e);
            }
            return dsResult;
        }

       
        /// <summary>
        /// <para>Method getCashDrTransReportVOsByDate Gets the Payments, Invoice and session info done
        /// in the cash drawer grouped by payment_date the payment was made</para>
        /// </summary>
        public CelticMap getCashDrTransReportVOsByDate(int cashDrId, int reconId, SessionContext context, string applicaitonType = "")
        {
            // Builds one row per cart and sorts the rows by payment date. Rows whose dates format
            // alike via StringUtil.DateToString are grouped into CashDrawerTransVOsByDt with
            // per-pay-type subtotals, and a grand total is kept over all rows. The map holds
            // CASH_DRAWER_TRANS_VOS_BY_DATE and CASH_DRAWER_TRANS_GRAND_TOTAL. No carts gives an
            // empty group list and an empty grand total.
            CelticMap map = new CelticHashMap();
            List<CashDrawerTransReportVO> cashDrawerTransReportVOs = new List<CashDrawerTransReportVO>();
            CashDrawerTransReportVO cashDrawerTransReportVO = null;
            MvFinPayDto mvFinPayDto = new MvFinPayDto();
            EntInvoiceDto entInvoiceDto = new EntInvoiceDto();
            MvSessionDto mvSessionDto = new MvSessionDto();
            MvSrvcTransRefDto mvSrvcTransRefDto = new MvSrvcTransRefDto();
            MvVehicleDto mvVehicleDto = new MvVehicleDto();
            List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
            List<CashDrawerTransVOsByDt> CashDrawerTransVOsByDtList = new List<CashDrawerTransVOsByDt>();
            try
            {
                // The carts come from the cart query service for the drawer and recon, with
                // applicaitonType passed through as a filter.
                List<MvCartDto> mvCartDtos = _CartQueryService.getByCashDrIdReconId(cashDrId, reconId, applicaitonType);
                foreach (MvCartDto mvCartDto in mvCartDtos)
                {
                    cashDrawerTransReportVO = new CashDrawerTransReportVO();
                    mvFinPayDto = new MvFinPayDto();
                    cashDrawerTransReportVO.CartId = mvCartDto.CartId;
                    cashDrawerTransReportVO.Can = mvCartDto.PayerCan;
                    // The customer name is looked up by the payer's CAN; the same CAN is stored on
                    // the row as Can.
                    cashDrawerTransReportVO.Name = _customerQueryService.getCustomerName(		mvCartDto.PayerCan);
                    List<string> lstTransDesc = new List<string>();
                    List<string> lstTransKey = new List<string>();
                    List<MvInvPayDto> mvInvPayDtos = _invPayDao.getInvPayDtosGivenCartId(mvCartDto.CartId);
                    foreach (MvInvPayDto mvInvPayDto in mvInvPayDtos)
                    {
                        // FinTransId is nullable, and .Value throws InvalidOperationException when
                        // it has no value; the catch block wraps that.
                        mvFinPayDto = _finPayDao.getMvFinPayDto(mvInvPayDto.FinTransId.Value);
                        entInvoiceDto = _EntInvoiceDao.fetchInvDtls(mvInvPayDto.InvId,applicaitonType);
                        lstTransKey.Add(entInvoiceDto!=null?entInvoiceDto.getProgramTxn():"");
                        // Overwritten for each payment, so a cart's row carries the date of its
                        // last invoice payment, and that date decides its sort position and date
                        // group.
                        cashDrawerTransReportVO.FinPayDt = mvFinPayDto.FinPayDt;
                        string InvDetail = "";
                       bool condition=false;
                        // Escrow, bond, pre-pay, miscellaneous-fee and "PRE-PAID" descriptions are
                        // shown from the invoice's own text and marked with condition. The
                        // miscellaneous fee test ignores case; the others are case-sensitive.
                        if (entInvoiceDto != null && (StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.ESCROW) || StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.BOND)
                            || StringUtil.contains(entInvoiceDto.Description, Constants.PayTypedESC.PRE_PAY) || StringUtil.containsIgnoreCase(entInvoiceDto.Description, Constants.PayTypedESC.MISCELLSNEOUDFEE)
                            || StringUtil.contains(entInvoiceDto.Description, "PRE-PAID")))
                        {
                            InvDetail = entInvoiceDto.Description;
                            condition = true;
                        }
                        else if (entInvoiceDto != null && entInvoiceDto.ProgramArea.Equals("IRP"))
                        {
                            InvDetail = _irpPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                        }
                        else if (entInvoiceDto != null && entInvoiceDto.ProgramArea.Equals("TTL"))
                        {
                            // Takes the last ';' segment of the program transaction string, then
                            // the part after its first ':', as the TTL function code. For a
                            // made-up "A:1;B:2" the code is "2", and its description comes from
                            // code table TTLFUNCTION in the user's language.
                            string[] formatInvDsec = entInvoiceDto.getProgramTxn().Split(';')[entInvoiceDto.getProgramTxn().Split(';').Count() - 1].Split(':');
                            string[] formatInvDsecValue = (formatInvDsec[1]).Split(';'); 
                            string description = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", formatInvDsecValue[0], context.UserLanguagePref);
                            InvDetail = description;
                        }
                        else if (entInvoiceDto != null && entInvoiceDto.ProgramArea.Equals("IFTA") && Constants.IsIFTAAppPresent)
                        {
                            InvDetail = _iIFTAQueryServices.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                        }
                        else if (entInvoiceDto != null && entInvoiceDto.ProgramArea.Equals("FTAX") && Constants.IsFuelTaxAppPresent)
                        {

                            InvDetail = _iFTAXQueryService.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                        }
                        else if (entInvoiceDto != null && entInvoiceDto.ProgramArea.Equals("O/O") && Constants.IsPermitAppPresent)
                        {
                            InvDetail = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);

                        }
                        if (StringUtil.isNotBlank(InvDetail))
                        {
                            // Service text is split on '#'. Index 1 is used when the language
                            // preference is "F" and index 0 otherwise, so text shown to an "F"
                            // user must contain a '#'.
                            if (!condition)
                            {
                                string[] splitArr = InvDetail.Split('#');
                                 InvDetail = StringUtil.equalsIgnoreCase(context.UserLanguagePref, "F") ? splitArr[1] : splitArr[0];

                            }
                            else if (InvDetail.Contains('#'))
                            {   
                                string[] splitArr = InvDetail.Split(';');
                                InvDetail = splitArr[1];
                            }
                            else
                            {
                                string[] splitArr = InvDetail.Split(';');
                                InvDetail = splitArr[0];
                            }

                        }
                         lstTransDesc.Add(InvDetail);
                    }

                    cashDrawerTransReportVO.TransDesc = lstTransDesc;
                    cashDrawerTransReportVO.TransKey = lstTransKey;
                    List<DepositCashDrawerVO> payTypeCashDrawerVos = new List<DepositCashDrawerVO>();
                    Dictionary<String, decimal> payTypeMap = new Dictionary<String, decimal>();
                    // The pay type amounts come from the fin pay record of the cart's last invoice
                    // payment, or from the empty DTO when the cart has none.
                    payTypeMap = _finPayMethodDao.getPayTypeDtosByFinId(mvFinPayDto.FinTransId);
                    // Every row gets one entry per code table pay type, in the order the code
                    // table service returns. Types missing from the map keep the default TotAmt.
                    // Because every row has the same list shape, the subtotals below can match by
                    // pay type.
                    List<CdPayTypeDto> cdPayTypes = _CodeTableQueryService.getPayTypeDtosWithoutOrderBy(context);
                    DepositCashDrawerVO depositCashDrawerVO = new DepositCashDrawerVO();
                    foreach ( CdPayTypeDto cdPayTypeDto in cdPayTypes)
                    {
                        if (!payTypeMap.ContainsKey(cdPayTypeDto.PayType))
                        {
                            depositCashDrawerVO = new DepositCashDrawerVO();
                            depositCashDrawerVO.PayType = cdPayTypeDto.PayType;
                            depositCashDrawerVO.CurrType = cdPayTypeDto.CurrencyType;
                            payTypeCashDrawerVos.Add(depositCashDrawerVO);
                        }
                        else
                        {
                            depositCashDrawerVO = new DepositCashDrawerVO();
                            depositCashDrawerVO.PayType = cdPayTypeDto.PayType;
                            depositCashDrawerVO.TotAmt = payTypeMap[cdPayTypeDto.PayType];
                            depositCashDrawerVO.CurrType = cdPayTypeDto.CurrencyType;
                            payTypeCashDrawerVos.Add(depositCashDrawerVO);
                        }
                    }
                    cashDrawerTransReportVO.PayTypeCashDrawerVOs = payTypeCashDrawerVos;
                    cashDrawerTransReportVOs.Add(cashDrawerTransReportVO);
                }

                // Ascending by FinPayDt. List.Sort is not stable, so carts with equal timestamps
                // may come out in any order.
                cashDrawerTransReportVOs.Sort((CashDrawerTransReportVO a, CashDrawerTransReportVO b)=>DateTime.Compare(a.FinPayDt, b.FinPayDt));

                // tempReportVOsByDate gathers the rows of the current date group, payTypeTotal
                // holds that group's subtotals and payTypeGrandTotal spans every row.
                List<CashDrawerTransReportVO> tempReportVOsByDate = new List<CashDrawerTransReportVO>();
                CashDrawerTransVOsByDt cashDrawerTransVOsByDt = new CashDrawerTransVOsByDt();
                List<DepositCashDrawerVO> payTypeGrandTotal = new List<DepositCashDrawerVO>();
                DepositCashDrawerVO payTypeCashDrawerVo = new DepositCashDrawerVO();
                List<DepositCashDrawerVO> payTypeTotal = new List<DepositCashDrawerVO>();
                // ii is incremented before the test, so inside the loop it equals i + 1 and
                // cashDrawerTransReportVOs.Count == ii marks the last row.
                int count = 0;
                int ii = 0;
                for (int i = 0; i < cashDrawerTransReportVOs.Count; i++)
                {
                    ii++;
                    // A row joins the current group when it is the first row or when its date
                    // string equals the previous row's date. count drops to 0 to flush the group on
                    // a date change or at the last row, and to -1 to flush twice when the last row
                    // starts a new date.
                    if (i == 0 || (i != 0 && StringUtil.DateToString(cashDrawerTransReportVOs[i - 1].FinPayDt).CompareTo(StringUtil.DateToString(cashDrawerTransReportVOs[i].FinPayDt)) == 0))
                    {                     
                        tempReportVOsByDate.Add(cashDrawerTransReportVOs[i]);
                        if (cashDrawerTransReportVOs.Count == ii)
                        {
                            count = 0;
                        }
                        else
                        {
                            count++;
                        }
                    }
                    else
                    {
                        count = cashDrawerTransReportVOs.Count == ii ? -1 : 0;
                    }
                    // Worked example with dates D1, D1, D2. Rows 0 and 1 join the first group and
                    // push count to 2. Row 2 is a new date and the last row, so count is -1. The
                    // first pass stores group [r0, r1] and restarts the buffer with r2, and the
                    // second pass stores [r2]. When the last row shares the date, one pass stores
                    // the group; the row re-added afterwards is never stored.
                    while (count <= 0)
                    {

                        foreach (CashDrawerTransReportVO cashDrawerTransReportVO1 in tempReportVOsByDate)
                        {
                            // The first row of a group creates the subtotal entries with trimmed
                            // pay types. Later rows add their TotAmt to the entry whose pay type
                            // matches, ignoring case.
                            if (payTypeTotal != null && payTypeTotal.Count > 0)
                            {
                                for (int jj = 0; jj < cashDrawerTransReportVO1.PayTypeCashDrawerVOs.Count; jj++)
                                {
                                    foreach (DepositCashDrawerVO depositCashDrawerVOTot in payTypeTotal)
                                    {
                                        if (StringUtil.equalsIgnoreCase(depositCashDrawerVOTot.PayType, cashDrawerTransReportVO1.PayTypeCashDrawerVOs[jj].PayType))
                                        {
                                            depositCashDrawerVOTot.TotAmt = depositCashDrawerVOTot.TotAmt + cashDrawerTransReportVO1.PayTypeCashDrawerVOs[jj].TotAmt;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int jj = 0; jj < cashDrawerTransReportVO1.PayTypeCashDrawerVOs.Count; jj++)
                                {
                                    payTypeCashDrawerVo = new DepositCashDrawerVO();
                                    payTypeCashDrawerVo.PayType = StringUtil.trim(cashDrawerTransReportVO1.PayTypeCashDrawerVOs[jj].PayType);
                                    payTypeCashDrawerVo.TotAmt = cashDrawerTransReportVO1.PayTypeCashDrawerVOs[jj].TotAmt;
                                    payTypeCashDrawerVo.CurrType = cashDrawerTransReportVO1.PayTypeCashDrawerVOs[jj].CurrType;
                                    payTypeTotal.Add(payTypeCashDrawerVo);
                                }
                            }
                        }

                        // The group is stored under the references built so far, and fresh objects
                        // are then created. Later changes to the new buffers therefore never touch
                        // groups already stored.
                        cashDrawerTransVOsByDt.CashDrawerTransReportVOs = tempReportVOsByDate;
                        cashDrawerTransVOsByDt.TotalAmountPayTypeList = payTypeTotal;
                        CashDrawerTransVOsByDtList.Add(cashDrawerTransVOsByDt);
                        tempReportVOsByDate = new List<CashDrawerTransReportVO>();
                        payTypeTotal = new List<DepositCashDrawerVO>();
                        cashDrawerTransVOsByDt = new CashDrawerTransVOsByDt();
                        // Row i starts the next buffer. On a date change this is the first row of
                        // the new date; after the final store it is left unused.
                        tempReportVOsByDate.Add(cashDrawerTransReportVOs[i]);
                        count++;
                    }

                    // The grand total follows the same rule as the subtotals. Row 0 creates the
                    // entries with trimmed pay types, and every later row, in any group, adds to
                    // the entry with the same pay type.
                    if (payTypeGrandTotal != null && payTypeGrandTotal.Count > 0)
                    {
                        for (int j = 0; j < cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs.Count; j++)
                        {
                            foreach (DepositCashDrawerVO cashDrawerVoTot in payTypeGrandTotal)
                            {
                                if (StringUtil.equalsIgnoreCase(cashDrawerVoTot.PayType, cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs[j].PayType))
                                {
                                    cashDrawerVoTot.TotAmt = cashDrawerVoTot.TotAmt + cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs[j].TotAmt;
                                }
                            }
                        }
                    }
                    else
                    {

                        for (int j = 0; j < cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs.Count; j++)
                        {
                            payTypeCashDrawerVo = new DepositCashDrawerVO();
                            payTypeCashDrawerVo.PayType = StringUtil.trim(cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs[j].PayType);
                            payTypeCashDrawerVo.TotAmt = cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs[j].TotAmt;
                            payTypeCashDrawerVo.CurrType = cashDrawerTransReportVOs[i].PayTypeCashDrawerVOs[j].CurrType;
                            payTypeGrandTotal.Add(payTypeCashDrawerVo);
                        }
                    }
                }

                map.put("CASH_DRAWER_TRANS_GRAND_TOTAL", payTypeGrandTotal);

                map.put("CASH_DRAWER_TRANS_VOS_BY_DATE", CashDrawerTransVOsByDtList);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getCashDrTransReportVOsByDate().", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.getCashDrTransReportVOsByDate()." + e.Message, e);
            }
            finally
            {
            }
            return map;
        }

      

        /// <summary>
        /// Lists drawers at a location for reconciliation, each with its latest matching recon and
        /// balances. Drawers without a recon are left out. RECONCILE_ADJUSTMENT uses its own drawer
        /// and recon queries; any other function filters drawers by drawerStatus.
        /// </summary>
        public List<ReconcileCashDrawerVO> cashDrawersToReconcile(string locId, string drawerStatus,string cmvsFunction, SessionContext context)
        {
            List<ReconcileCashDrawerVO> reconVOs = new List<ReconcileCashDrawerVO>();
            List<MvCashDrDto> mvCashDrDtos = new List<MvCashDrDto>();
            MvCdReconDto mvCdReconDto = null;
            
            try
            {
                if (StringUtil.equalsIgnoreCase(cmvsFunction, "RECONCILE_ADJUSTMENT"))
                {
                    mvCashDrDtos = _cashDrDao.getReconAdjustCashDrDtosByLocId(locId);
                }
                else
                {
                    mvCashDrDtos = _cashDrDao.getCashDrByLocId(locId, drawerStatus);
                }
                
                if (mvCashDrDtos != null && mvCashDrDtos.Count > 0)
                {
                    foreach (MvCashDrDto mvCashDrDto in mvCashDrDtos)
                    {
                        ReconcileCashDrawerVO reconCashDrawerVO = new ReconcileCashDrawerVO();
                        if (StringUtil.equalsIgnoreCase(cmvsFunction, "RECONCILE_ADJUSTMENT"))
                        {
                            // Adjustment uses its own latest-recon query; other functions use the
                            // same non-deposited recon lookup as getCashDrawerInitMap.
                            mvCdReconDto = _mvCdReconDao.getMaxNonDepReconDtoForReconAdjust(mvCashDrDto.CashDrId);
                        }
                        else
                        { 
                            mvCdReconDto = _mvCdReconDao.getMaxNonDepMvCdReconDto(mvCashDrDto.CashDrId);
                        }
                        decimal currentBalanceCAD = 0.00M, currentBalanceUSD = 0.00M;
                        if (mvCdReconDto != null)
                        {
                            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtoList = new List<MvCdReconPayTypeDto>();
                            // Reuses the inquiry path of getCashDrawerInitMap with an empty pay
                            // type list. The drawer is loaded by id, the recon by ReconId, and
                            // CURRENTBALANCE_* come from getPayRecAmt. Those keys always hold
                            // decimals, so the unboxing casts below succeed.
                            CelticMap map = getCashDrawerInitMap(mvCashDrDto.UserId, locId, new DateTime(), "CASH_DR_INQUIRY",
                                                    mvCashDrDto.CashDrId, mvCdReconDto.ReconId, mvCdReconPayTypeDtoList);

                            currentBalanceCAD = (decimal)map.@get("CURRENTBALANCE_CAD");
                            currentBalanceUSD = (decimal)map.@get("CURRENTBALANCE_USD");
                            // Transaction-only received amounts per currency, stored as PayRecAmt
                            // and PayRecAmtUsd. The balances from the map become CreditAmt and
                            // CreditAmtUs.
                            decimal transPayRecAmt = _finPayDao.getPayRecAmtForTransOnly(mvCdReconDto.ReconId);
                            decimal transPayRecAmtUSD = _finPayDao.getPayRecAmtUsdForTransOnly(mvCdReconDto.ReconId);
                            reconCashDrawerVO.CashDrId = mvCashDrDto.CashDrId;
                            reconCashDrawerVO.ReconcileId = mvCdReconDto.ReconId;
                            reconCashDrawerVO.LocId = mvCashDrDto.LocId;
                            reconCashDrawerVO.DrStat = mvCashDrDto.DrStat;
                            reconCashDrawerVO.UserId = mvCashDrDto.UserId;
                            // Start floats come from the drawer record in both currencies, and
                            // ReconDt from the recon's business date.
                            reconCashDrawerVO.StartFlAmt = mvCashDrDto.StartFlAmtCad;
                            reconCashDrawerVO.ReconDt = mvCdReconDto.BusDt;
                            reconCashDrawerVO.PayRecAmt = transPayRecAmt;
                            reconCashDrawerVO.StartFlAmtUsd = mvCashDrDto.StartFlAmtUsd;
                            reconCashDrawerVO.PayRecAmtUsd = transPayRecAmtUSD;
                            reconCashDrawerVO.CreditAmt = currentBalanceCAD;
                            reconCashDrawerVO.CreditAmtUs = currentBalanceUSD;
                            reconCashDrawerVO.BankCode = mvCashDrDto.BankCd;
                            reconVOs.Add(reconCashDrawerVO);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.cashDrawersToReconcile() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.cashDrawersToReconcile() from database." + e.Message, e);
            }
            finally
            {
            }
            return reconVOs;

        }
        /// <summary>
        /// <para>Method countOpenCashDrawers counts cash drawers for the given location and status.</para>
        /// </summary>
        public int countOpenCashDrawers(string locId, string status)
        {
            int openCashDrawersCnt = 0;
            try
            {
                openCashDrawersCnt = this._mvCdReconDao.countOpenCashDrawers(locId, status);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerService.countOpenCashDrawers() : " + e.Message, e);
                throw new Exception("Exception in CashDrawerService.countOpenCashDrawers() : " + e.Message, e);
            }
            return openCashDrawersCnt;
        }

        /// <summary>
        /// <para>Method getReconcileDetailsMap gets the Recon details for the give recon id.</para>
        /// <para>List of map elements for which the value is returned as follows:
        ///    List ‘MV_CD_RECON_PAY_TYPE’
        ///    List ‘DENOMINATIONS_USD’
        ///    List ‘DENOMINATIONS_CAD’
        ///    List ‘PAYMENT_DETAILS’
        ///    MvCashDrDto ‘MV_CASH_DR’
        ///    MvCdReconDto ‘MV_CD_RECON’</para>
        /// </summary>
        public CelticMap getReconcileDetailsMap(int cashDrId, int reconId, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, SessionContext context)
        {
            logger.info("Entering CashDrawerService.getReconcileDetailsMap");
            CelticMap map = new CelticHashMap();
            // TimeSpan(0, n, 0) is hours, minutes, seconds, so TransactionTimeout is read as
            // minutes. ReadCommitted lets the reads inside the scope see only committed rows.
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            
            try
            {
                // Required joins an ambient transaction or starts one. setmvCdReconPayTypeVoList
                // opens its own Required scope, which joins this one. An exception before Complete
                // disposes the scope without completing, and the transaction aborts.
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, option))
                {
                    MvCdReconDto mvCdReconDto = _mvCdReconDao.getByKeyReconId(reconId);
                    // A cashDrId of 0 is taken from the recon, so the recon must exist for that
                    // call. A missing recon or drawer fails on the first member access and is
                    // wrapped by the catch.
                    if (cashDrId == 0)
                    {
                        cashDrId = mvCdReconDto.CashDrId;
                    }
                    MvCashDrDto mvCashDrDto = this._cashDrDao.getByKey(cashDrId);
                    ReconcileCashDrawerVO reconciledCashDr = new ReconcileCashDrawerVO();

                    reconciledCashDr.CashDrId = cashDrId;
                    reconciledCashDr.ReconcileId = reconId;
                    reconciledCashDr.UserId = mvCashDrDto.UserId;
                    reconciledCashDr.LocId = mvCashDrDto.LocId;

                    CdLocationDto cdLocation = _CdLocationDao.getCdLocationDto(mvCashDrDto.LocId);
                    reconciledCashDr.StartFlAmt = cdLocation.CashDrwrInitAmtCad;
                    decimal transPayRecAmt = getCurrentBalByReconId(reconId, "CAD");
                    reconciledCashDr.PayRecAmt = transPayRecAmt;
                    decimal transPayRecAmtUSD = getCurrentBalByReconId(reconId, "USD");
                    reconciledCashDr.PayRecAmtUsd = transPayRecAmtUSD;
                    reconciledCashDr.ReconDt = mvCdReconDto.BusDt;
                    reconciledCashDr.StartFlAmtUsd = mvCashDrDto.StartFlAmtUsd;
                    reconciledCashDr.EndFlAmtUsd = mvCashDrDto.EndFlAmtUsd;

                    reconciledCashDr.StartFlAmt = mvCashDrDto.StartFlAmtCad;
                    reconciledCashDr.EndFlAmt = mvCashDrDto.EndFlAmtCad;

                    // The same pay type objects are filled in place and returned in a new list,
                    // which is what goes into the map.
                    mvCdReconPayTypeVoList = setmvCdReconPayTypeVoList(mvCdReconPayTypeVoList,reconId,context);                    

                    map.put(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO, mvCdReconPayTypeVoList);

                    int[] updCnts;
                    // Reconcile adjustment, and reconcile inquiry on a drawer whose status is
                    // exactly "C", read the update counts of transaction type "R". Every other
                    // case reads the counts recorded for denominations.
                    if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RECONCILE_ADJUSTMENT") ||
                        (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CASH_DR_RECONCILE_INQUIRY") && mvCashDrDto.DrStat == "C" ))
                    { 
                       updCnts = _mvCdReconPayTypeDao.getUpdCntArrayByReconIdTxnType(reconId,
                            StringUtil.getCommaSeparatedStringFromArray(new string[] { "R" }));
                    }
                    else 
                    {
                       updCnts = _mvCdReconPayTypeDao.getUpdCntArrayForDenomination(reconId);
                    }

                    // The update counts are joined into one comma-separated string, which selects
                    // the denomination rows for both cash pay types below.
                    string updCntString = StringUtil.getCommaSeparatedStringFromArray(updCnts);

                    List<MvDenDto> mvDenDtosForUsd = _denDao.getDenominationForReconcile(reconId, updCntString, "UICSH");
                    List<DenominationVo> denominationsUsd = convertFromMvDenToDenomination(mvDenDtosForUsd);
                    List<MvDenDto> mvDenDtosForCad = _denDao.getDenominationForReconcile(reconId, updCntString,"CICSH");
                    List<DenominationVo> denominationsCad = convertFromMvDenToDenomination(mvDenDtosForCad);

                    map.put("DENOMINATIONS_USD", denominationsUsd);
                    map.put("DENOMINATIONS_CAD", denominationsCad);
                    map.put("RECONCILE_CASH_DRAWER_VO", reconciledCashDr);
                    map.put("MV_CASH_DR", mvCashDrDto);
                    map.put("MV_CD_RECON", mvCdReconDto);
                    // These six cheque and electronic pay type codes make up CHECK_DETAILS, and
                    // the two cash codes make up CASH_DETAILS. Both are read for the whole drawer,
                    // not for this recon.
                    string chequeCheckDetails = StringUtil.getCommaSeparatedStringFromArray(new string[] {
                        "UICHQ",
                        "CICHQ",
                        "CICEF",
                        "UICEF",
                        "CIEFT",
                        "UIEFT"});
                    map.put("CHECK_DETAILS", getPayTypeDetails(cashDrId, "", DateTime.MinValue, null, chequeCheckDetails, null));
                    string cashCheckDetails = StringUtil.getCommaSeparatedStringFromArray(
                        new string[] { "UICSH", "CICSH" });
                    map.put("CASH_DETAILS", getPayTypeDetails(cashDrId, "", DateTime.MinValue, null, cashCheckDetails, null));

                    // Comments are read for this recon id with type RECONCILE, unlike the HOLD or
                    // empty type used by getCashDrawerInitMap.
                    List<CommentDtoVO> aCommentVOs = _CommentQueryService.getCommentDtosForCommon("ENT", StringUtil.numberToString(reconId), "CASHDRW", "RECONCILE");
                    map.put("COMMENT_LIST", aCommentVOs);

                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getReconcileDetailsMap() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.getReconcileDetailsMap() from database." + e.Message, e);
            }
            finally
            {
                // Runs after success and failure alike, so each call logs exactly one exit line.
                logger.info("Exiting CashDrawerService.getReconcileDetailsMap");
            }
            return map;
        }

        /// <summary>
        /// For each pay type VO, computes the system total (fin pay amount plus the cash float) and
        /// the withdrawn amount, and stores their difference as AdjAmt. For reconcile adjustment,
        /// reconcile inquiry or a recon in status "R" or "C", it then overlays the saved "R" row.
        /// The input objects are changed in place; an empty input returns an empty list.
        /// </summary>
        public List<MvCdReconPayTypeVo> setmvCdReconPayTypeVoList(List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList, int reconId,SessionContext context)
        {

            List<MvCdReconPayTypeVo> mvCdReconPayTypeTempVoList = new List<MvCdReconPayTypeVo>();
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                // Opens a Required scope, which joins getReconcileDetailsMap's transaction when
                // called from there and stands alone otherwise.
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, option))
                {
                    foreach (MvCdReconPayTypeVo mvCdReconPayTypeVoItem in mvCdReconPayTypeVoList)
                    {
                        decimal sysFloatAmt = 0.00M;

                        // The same "R" query runs for every item. When its first row has TxnType
                        // "R", its CreateTs is carried to the item, so the rows keep the earlier
                        // creation time.
                        List<MvCdReconPayTypeDto> mvCdPayTypReconDtos = _mvCdReconPayTypeDao.getMvCdreconPayTypebyReconId(reconId, "R");

                        if (mvCdPayTypReconDtos.Count > 0)// take old create date
                        {
                            if (mvCdPayTypReconDtos[0].TxnType == "R")
                            {
                                mvCdReconPayTypeVoItem.CreateTs = mvCdPayTypReconDtos[0].CreateTs;
                            }
                        }
                        // Only the two cash codes get a float, and every other pay type adds zero.
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeVoItem.PayType, "UICSH"))
                        {
                            sysFloatAmt = _finPayDao.getFloatAmt(reconId, "UICSH");
                        }
                        if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeVoItem.PayType, "CICSH"))
                        {
                            sysFloatAmt = _finPayDao.getFloatAmt(reconId, "CICSH");
                        }

                        decimal finPayAmt = _finPayDao.getFinPayAmt(reconId, mvCdReconPayTypeVoItem.PayType);

                        // The two-argument withdrawal total, with no currency, unlike the
                        // three-argument calls used by the validators.
                        decimal totalWithAmt = _mvCdReconPayTypeDao.getTotalWithAmt(reconId, mvCdReconPayTypeVoItem.PayType);
                        decimal totSysAmt = finPayAmt + sysFloatAmt;
                        //Setting scale of 2 for MvPayType
                        totSysAmt = decimal.Round(totSysAmt, 2);
                        decimal totalAmt = totalWithAmt;
                        totalAmt = decimal.Round(totalAmt, 2);

                        mvCdReconPayTypeVoItem.TotSysAmt = totSysAmt;
                        mvCdReconPayTypeVoItem.Amt = totalAmt;
                        // UserAmount keeps the withdrawn total even if the overlay below replaces
                        // Amt. getAmountAndValuesForValidateReconcilation then counts any
                        // difference between the two as a mismatch.
                        mvCdReconPayTypeVoItem.UserAmount = totalAmt;

                        // For example, fin pay 250.00 plus float 100.00 gives TotSysAmt 350.00.
                        // With 340.50 withdrawn, Amt is 340.50 and AdjAmt is 9.50.
                        decimal adjAmt = mvCdReconPayTypeVoItem.TotSysAmt - mvCdReconPayTypeVoItem.Amt;
                        decimal adjust = adjAmt;                        
                        adjAmt= decimal.Round(adjust,2);
                        mvCdReconPayTypeVoItem.AdjAmt = adjAmt;


                        // The item's detail rows for this recon and pay type are attached as
                        // MvCdReconPayTypeDtoList.
                        mvCdReconPayTypeVoItem.MvCdReconPayTypeDtoList = _mvCdReconPayTypeDao.searchByKeyReconId(reconId, mvCdReconPayTypeVoItem.PayType);
                        MvCdReconDto mvCdReconDto = _mvCdReconDao.getByKeyReconId(reconId);
                        // The recon is read again for every item; its status or the session
                        // function decides whether the saved "R" row replaces the computed
                        // amounts.
                        if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "RECONCILE_ADJUSTMENT", "CASH_DR_RECONCILE_INQUIRY") || (mvCdReconDto != null && StringUtil.equalsIgnoreCaseOr(mvCdReconDto.CdStatInd, "R", "C")))
                        {
                            MvCdReconPayTypeDto mvCdReconPayTypeDto = _mvCdReconPayTypeDao.getByReconIdPayType(reconId, mvCdReconPayTypeVoItem.PayType, "R");
                            if (mvCdReconPayTypeDto != null)
                            {
                                mvCdReconPayTypeVoItem.Amt = mvCdReconPayTypeDto.Amt;
                                mvCdReconPayTypeVoItem.AdjAmt = mvCdReconPayTypeDto.AdjAmt;
                                mvCdReconPayTypeVoItem.AdjReason = mvCdReconPayTypeDto.AdjReason;
                                mvCdReconPayTypeVoItem.CreateTs = mvCdReconPayTypeDto.CreateTs;
                            }
                            else
                            {
                                // With no saved row the amounts become zero and the reason empty;
                                // CreateTs keeps any value set earlier in this iteration.
                                mvCdReconPayTypeVoItem.Amt = decimal.Zero;
                                mvCdReconPayTypeVoItem.AdjAmt = decimal.Zero;
                                mvCdReconPayTypeVoItem.AdjReason = "";
                            }
                        }

                        mvCdReconPayTypeTempVoList.Add(mvCdReconPayTypeVoItem);
                    }
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.setmvCdReconPayTypeVoList() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.setmvCdReconPayTypeVoList() from database." + e.Message, e);
            }
            finally
            {
            }
            return mvCdReconPayTypeTempVoList;
        }

        /// <summary>
        /// Maps each denomination row to a DenominationVo; BillCnt goes into billAmt and DenTot
        /// into denTotal. An empty input gives an empty list.
        /// </summary>
        private List<DenominationVo> convertFromMvDenToDenomination(List<MvDenDto> mvDenDtos)
        {
            List<DenominationVo> denominations = new List<DenominationVo>();
            foreach(MvDenDto mvDenDto in mvDenDtos){
                DenominationVo denominationVo = new DenominationVo();
                denominationVo.billCoin = mvDenDto.BillCoin;
                denominationVo.billAmt = mvDenDto.BillCnt;
                denominationVo.denTotal = mvDenDto.DenTot;
                denominations.Add(denominationVo);
            }
            return denominations;
        }

        /// <summary>
        /// <para>Method getDenominationsByReconIdUpdCnt gets the denomination values based on the reconId and UpdCnt.</para>
        /// </summary>
        public List<DenominationVo> getDenominationsByReconIdUpdCnt(int reconId, int updCnt,String payType)
        {
            // Wraps the single update count as a one-item comma-separated string, the form
            // getDenominationForReconcile takes.
            string updCntString = StringUtil.getCommaSeparatedStringFromArray(new int[] { updCnt });
            List<MvDenDto> mvDenDtos = _denDao.getDenominationForReconcile(reconId, updCntString, payType);
            List<DenominationVo> denominations = convertFromMvDenToDenomination(mvDenDtos);
            return denominations;
        }

        public AppErrors validateReconcilation(int cashDrId, int reconId, bool closeDrawer, decimal closingAmtCad, decimal closingAmtUsd,
                                                List<MvCdReconPayTypeVo> mvCdReconPayTypeVoListForCad, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoListForUsd, SessionContext context)
        {

            // Validates a reconcile submission in one ReadCommitted transaction. A drawer that is
            // no longer the user's newest must close with zero amounts, and may return early. Both
            // currency lists are then checked, open drawers at the session location are reported,
            // mismatches are summarised, and the closing amounts are checked against the cash
            // totals.
            AppErrors appErrors = new AppErrors();
            
            decimal cadCashTotal = 0.0M;
            decimal usdCashTotal = 0.0M;
            int cadAmtMismatchCnt = 0;
            int usdAmtMismatchCnt = 0;
            
            TransactionOptions option = new TransactionOptions();
            option.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            option.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, option))
                {
                    string cadPayTypes = "";
                    string usdPayTypes = "";
                    int errorStatus = 0;
                    // The drawer must exist, because its UserId is read at once; a missing drawer
                    // throws and is wrapped.
                    MvCashDrDto drawerDto = _mvCashDrDao.getMvCashDrDto(cashDrId);

                    MvCashDrDto LastdrawerDto = _mvCashDrDao.getMaxCashDrByUserId(drawerDto.UserId);
                    // When the user has a drawer with a higher id, this one must close with zero
                    // CAD and USD and closeDrawer true. Any breach adds its error and returns
                    // before the other checks. ENTCASH19 can appear twice, for a positive CAD
                    // amount and for closeDrawer false.
                    if (LastdrawerDto != null && LastdrawerDto.CashDrId > cashDrId)
                    {
                        if (closingAmtCad > 0.00M)
                        {
                            errorStatus = 1;
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH19", new string[] { drawerDto.UserId }));
                        }
                        if (closingAmtUsd > 0.00M)
                        {
                            errorStatus = 1;
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH45",new string[] { drawerDto.UserId}));
                        }
                        if (!closeDrawer)
                        {
                            errorStatus = 1;
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH19", new string[] { drawerDto.UserId }));
                        }
                        if (errorStatus == 1)
                        {
                            return appErrors;
                        }
                    }
                    // Each call fills its own cash total, mismatch count and pay type list through
                    // ref. The lists are expected to hold the values set by
                    // setmvCdReconPayTypeVoList.
                    appErrors.addAppErrors(getAmountAndValuesForValidateReconcilation("CAD", mvCdReconPayTypeVoListForCad, ref cadCashTotal, ref cadAmtMismatchCnt, ref cadPayTypes));
                    appErrors.addAppErrors(getAmountAndValuesForValidateReconcilation("USD", mvCdReconPayTypeVoListForUsd, ref usdCashTotal, ref usdAmtMismatchCnt, ref usdPayTypes));

                    string drStat = "O";
                    // Counts drawers in status "O" at the session's location, not the drawer's.
                    int openCashDrs = _mvCdReconDao.countOpenCashDrawers(context.LocId, drStat);

                    //Explanation:
                    //Throw Error when hold all recon is having value E or W.
                    //Throw Information when hold all recon is having value O.
                    if (openCashDrs > 0)
                    {
                        string holdReconDrs = Constants.UtilSettings.CashDrawerHoldAllRecon;
                        CdLocationDto cdLocationDto = _cdTableLocationDao.getCdLocationDto(context.LocId);
                        string locationName = cdLocationDto.LocName;
                        // Settings "E", "W" and "O" add the same ENTCASH18 with the location name;
                        // any other setting value adds nothing.
                        if (StringUtil.equalsIgnoreCaseOr(holdReconDrs, new string[] { "E", "W" }))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH18", new string[] { locationName }));
                        }
                        else if (StringUtil.equalsIgnoreCase(holdReconDrs, "O"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH18", new string[] { locationName }));
                        }
                    }

                    // Both currencies use ENTCASH23, each with its own correct and system total
                    // labels and the comma-joined descriptions of its mismatched pay types.
                    if (cadAmtMismatchCnt > 0)
                    {
                        appErrors.addAppError(new AppError("RECONCILE", String.Format( Constants.UtilSettings.ErrorMessages("ENTCASH23"),AppResources.CashDrawerCorrectTotalCad,
                                 AppResources.CashDrawerSystemTotalCad,cadPayTypes), true, true, context.IsInternal));
                    }
                    if (usdAmtMismatchCnt > 0)
                    {
                        appErrors.addAppError(new AppError("RECONCILE", String.Format(Constants.UtilSettings.ErrorMessages("ENTCASH23"), AppResources.CashDrawerCorrectTotalUSD,
                                 AppResources.CashDrawerSystemTotalUSD,usdPayTypes), true, true, context.IsInternal));
                    }

                    // A negative CAD closing amount is checked on its own and does not affect the
                    // chain that follows.
                    if (closingAmtCad < 0.00M)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH24"));
                    }
                    // The checks below form one chain. A negative USD closing amount adds
                    // ENTCASH46 and ends the chain. Otherwise a CAD closing amount above a
                    // positive CAD cash total adds ENTCASH25. Only when that does not apply can a
                    // USD amount above the USD cash total add ENTCASH47.
                    if (closingAmtUsd < 0.00M)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH46"));
                    }
                    else if (closingAmtCad > 0.00M && cadCashTotal > 0.00M && (closingAmtCad > cadCashTotal))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH25"));
                    }
                    else if (closingAmtUsd > 0.00M && usdCashTotal >= 0.00M && (closingAmtUsd > usdCashTotal))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH47"));
                    }
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl. validateReconcilation() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl. validateReconcilation() from database." + e.Message, e);
            }
            finally
            {

            }

            return appErrors;
        }

        /// <summary>
        /// Checks one currency's pay type rows and reports through ref: the amount of the cash row,
        /// the number of rows whose Amt differs from UserAmount, and their descriptions joined with
        /// ", ". commaStr starts empty on each call, so payTypes should come in empty.
        /// </summary>
        private static AppErrors getAmountAndValuesForValidateReconcilation(String currencyType, List<MvCdReconPayTypeVo> mvCdReconPayTypeVoList,
                                                                ref decimal cashTotal, ref int amtMismatchCnt, ref string payTypes)
        {

            AppErrors appErrors = new AppErrors();
            string commaStr = "";
            decimal TotalCAD = 0.0M;
            // "USD" maps to UICSH and the USD label, and every other value to CICSH and the CAD
            // label.
            string cashPayType = currencyType == "USD" ? "UICSH" : "CICSH";
            string currPrefix = currencyType == "USD" ? AppResources.lblUSDprefixForCanadianBaseJur : AppResources.lblCADprefixForCanadianBaseJur;

            foreach (MvCdReconPayTypeVo mvCdReconPayTypeVo in mvCdReconPayTypeVoList) 
            {
                decimal amt = mvCdReconPayTypeVo.Amt;
                decimal totSysAmt = mvCdReconPayTypeVo.TotSysAmt;
                decimal userAmount = mvCdReconPayTypeVo.UserAmount;
                decimal adjAmt=mvCdReconPayTypeVo.AdjAmt;
                string payType = mvCdReconPayTypeVo.PayTypeDesc;

                if (StringUtil.equalsIgnoreCase(mvCdReconPayTypeVo.PayType, cashPayType))
                {
                    // cashTotal becomes the Amt of the row with the cash code; with several such
                    // rows the last wins, and with none the caller's value is kept.
                    cashTotal = amt;
                }
                // Codes starting with "UI" (case-sensitive) get ENTCASH55 above 9,999,999.99, and
                // all other codes get ENTCASH54.
                if (mvCdReconPayTypeVo.PayType.StartsWith("UI"))
                {
                    if (mvCdReconPayTypeVo.Amt > new decimal(999999999, 0, 0, false, 2))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH55", new string[] { mvCdReconPayTypeVo.PayTypeDesc }));
                    }
                }
                else
                {
                    if (mvCdReconPayTypeVo.Amt > new decimal(999999999, 0, 0, false, 2))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH54", new string[] { mvCdReconPayTypeVo.PayTypeDesc }));
                    }
                }

                // The constructed decimal is zero at scale 3, so this flags any negative amount
                // with ENTCASH48.
                if (amt < new decimal(0, 0, 0, false, 3))
                {                    
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH48",
                            new string[] { currPrefix, payType }));
                }

                // Any difference counts as a mismatch. For example, Amt 95.00 against UserAmount
                // 100.00 adds the description to payTypes and, when AdjReason is blank, ENTCASH39.
                if ((amt < userAmount || amt > userAmount)) {
                    amtMismatchCnt = amtMismatchCnt+1;
                    payTypes += commaStr + mvCdReconPayTypeVo.PayTypeDesc;
                    commaStr = ", ";
                    if (StringUtil.isBlank(mvCdReconPayTypeVo.AdjReason)) {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH39",
                                new string[] { currPrefix + payType }));
                    }
                }

                TotalCAD +=amt;
            }
            return appErrors;
        }

        /// <summary>
        /// Copies a recon into a history DTO. HistTs takes the recon's LastUpdTs, and the create
        /// and update stamps are set to now and the session user rather than copied from the recon.
        /// </summary>
        private MvCdReconHistDto convertMvCdReconHist(MvCdReconDto mvCdReconDto, SessionContext context)
        {
            MvCdReconHistDto mvCdReconHistDto = new MvCdReconHistDto();
            mvCdReconHistDto.HistTs = mvCdReconDto.LastUpdTs;
            mvCdReconHistDto.ApproverUserid = mvCdReconDto.ApproverUserid;
            mvCdReconHistDto.BusDt = mvCdReconDto.BusDt;
            mvCdReconHistDto.CashDrId = mvCdReconDto.CashDrId;
            mvCdReconHistDto.CdStatInd = mvCdReconDto.CdStatInd;
            mvCdReconHistDto.CreateTs = DateTime.Now;
            mvCdReconHistDto.CreateUserid = context.UserId;
            mvCdReconHistDto.DepId = mvCdReconDto.DepId;
            mvCdReconHistDto.LastUpdTs = DateTime.Now;
            mvCdReconHistDto.LastUpdUserid = context.UserId;
            mvCdReconHistDto.ReconId = mvCdReconDto.ReconId;
            mvCdReconHistDto.UserId = mvCdReconDto.UserId;
            mvCdReconHistDto.WorkstationId = mvCdReconDto.WorkstationId;
            return mvCdReconHistDto;
        }

       
        /// <summary>
        /// <para>Method getCashDrByLocIdStatus gets cash drawers for the given locaction and status.</para>
        /// </summary>
        public List<MvCashDrDto> getCashDrByLocIdStatus(string locId, string cashDrawerStatus)
        {
            List<MvCashDrDto> mvCashDrDtos = new List<MvCashDrDto>();
            try
            {
                // Thin pass-through to the location-and-status query of _cashDrDao, the same one
                // cashDrawersToReconcile uses outside adjustment.
                mvCashDrDtos = _cashDrDao.getCashDrByLocId(locId, cashDrawerStatus);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getCashDrByLocIdStatus().", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.getCashDrByLocIdStatus()." + e.Message, e);
            }
            return mvCashDrDtos;
        }

        /// <summary>
        /// <para>Method getOpenInProcessCashDrForUserId gets the open and in-process cash drawer for the given user ID.</para>
        /// </summary>
        public MvCashDrDto getOpenInProcessCashDrForUserId(string userId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getOpenInProcessCashDrForUserId()");
            MvCashDrDto drDto = null;
            try
            {
                // Returns the user's open or in-process drawer as the DAO supplies it;
                // validateInitialize uses the same DAO call to block a second drawer.
                drDto = this._cashDrDao.getOpenInprocessCashDrByUserId(userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getOpenInProcessCashDrForUserId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getOpenInProcessCashDrForUserId():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getOpenInProcessCashDrForUserId()");
            return drDto;
        }

        /// <summary>
        /// <para>Method searchByLocIdBusDtStatus calls the MvCashDrDao.searchByLocIdBusDtStatus method and passes the statusInd value.</para>
        /// </summary>
        public List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string cashDrStatus, int depositId)
        {
            List<CashDrawerInqVO> mvCashDrVos = new List<CashDrawerInqVO>();
            try
            {
                // Reads through _cashDrDao with a null fourth argument and the deposit id;
                // searchByTxnTypeStatInd calls the same DAO method with a remit status and deposit
                // 0.
                mvCashDrVos = this._cashDrDao.searchByLocIdBusDtStatus(busDt, locId, cashDrStatus, null, depositId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.searchByLocIdBusDtStatus().", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.searchByLocIdBusDtStatus()." + e.Message, e);
            }
            return mvCashDrVos;
        }
        

        /// <summary>
        /// Method searchByTxnTypeStatInd gets the reconciled cash drawers with their pay type totals for a deposit.
        /// </summary>

        public List<ReconcileCashDrawerVO> searchByTxnTypeStatInd(String transactionType, String cdStatusInd, String locId, DateTime busDt
            , List<DepositCashDrawerVO> depositPayTypeList, List <MvDepositPayTypeDto> mvDepositPayTypeDtos, decimal totCashAmt, int depositId, SessionContext context)
        {
            // Builds one ReconcileCashDrawerVO per recon for a deposit screen, with a payment list
            // that follows the order of mvDepositPayTypeDtos. The DepId and running totals of the
            // caller's mvDepositPayTypeDtos are changed along the way. When no recon rows come
            // back, closed drawers with no recon pay type rows are listed with zero amounts.
            List<ReconcileCashDrawerVO> vos = new List<ReconcileCashDrawerVO>();
            List<ReconcileCashDrawerVO> consolidatedVos = new List<ReconcileCashDrawerVO>();
            ReconcileCashDrawerVO tempVO = new ReconcileCashDrawerVO();

            try
            {
                // The deposit's pay type codes are joined into a comma-separated filter.
                // CASH_DR_DEPOSIT does not use it, but ADJUST_DISCARD_DEPOSIT does.
                string[] payType = new string[mvDepositPayTypeDtos.Count];

                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                {
                    payType[i] = mvDepositPayTypeDtos[i].PayType; 
                }
                string payTypes = StringUtil.getCommaSeparatedStringFromArray(payType);

                if (StringUtil.equalsIgnoreCase(context.getIrpFunction(),"CASH_DR_DEPOSIT"))
                {
                    payTypes = null;
                    vos = _mvCdReconDao.recocileDiscardDepositVOByTxnTypeStatInd(transactionType, cdStatusInd
                    , locId, busDt, payTypes);
                }

                else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "ADJUST_DISCARD_DEPOSIT"))
                {
                    vos = _mvCdReconDao.getAdjustDiscardVOsByLocDepId(locId, busDt, payTypes, depositId);
                }

                // Sorting by ReconcileId makes the rows of one recon adjacent, which the merge
                // below depends on, because it compares each row only with the last recon seen.
                vos = vos.OrderBy(a => a.ReconcileId).ToList();
                 
                if (vos != null && vos.Count > 0)
                {
                    foreach (ReconcileCashDrawerVO cashDrawerInqVO in vos)
                    {
                        // The currency guess from the "CI" prefix is replaced by the code table's
                        // CurrencyType whenever the pay type is found there.
                        string currencyType = cashDrawerInqVO.PayType.StartsWith("CI") ? "CAD" : "USD";
                        CdPayTypeDto cdPayTypeDto = _CodeTableQueryService.getCdPayTypeDto(cashDrawerInqVO.PayType);
                        if (cdPayTypeDto != null)
                        {
                            currencyType = cdPayTypeDto.CurrencyType;
                        }

                        // A row for the same recon as the previous one adds its amount to that
                        // recon's payment list instead of creating a new entry.
                        if (tempVO != null && tempVO.ReconcileId == cashDrawerInqVO.ReconcileId)
                        {
                            List<DepositCashDrawerVO> paymentList = tempVO.PaymentList;
                            int priority_order = 0;
                            // priority_order counts every deposit pay type, but only the matching
                            // one is added. The entry therefore gets its position in the deposit
                            // list as Priority_order, which the OrderBy then uses.
                            foreach (var depDTO in mvDepositPayTypeDtos)
                            {
                                DepositCashDrawerVO depPayTypeVO = new DepositCashDrawerVO();
                                depPayTypeVO.PayType = depDTO.PayType;
                                depPayTypeVO.Priority_order = ++priority_order;
                                depPayTypeVO.CurrType = depDTO.CurrType;
                                if (StringUtil.equalsIgnoreCase(cashDrawerInqVO.PayType, depDTO.PayType))
                                {
                                    // The caller's DTO is changed: DepId takes the row's deposit
                                    // id, and the row's amount is added to TotalDepositAmtCad or
                                    // TotalDepositAmtUsd.
                                    depDTO.DepId = cashDrawerInqVO.DepId;
                                    if (StringUtil.equalsIgnoreCase(currencyType, "CAD"))
                                    {
                                        // A CAD row's amount goes to TotAmt and any other
                                        // currency's to TotAmtUsd; the other field keeps its
                                        // default.
                                        depPayTypeVO.TotAmt = cashDrawerInqVO.TotSysAmt;
                                    }
                                    else
                                    {
                                        depPayTypeVO.TotAmtUsd = cashDrawerInqVO.TotSysAmt;
                                    }
                                    depDTO.TotalDepositAmtCad = depDTO.TotalDepositAmtCad + depPayTypeVO.TotAmt;
                                    depDTO.TotalDepositAmtUsd = depDTO.TotalDepositAmtUsd + depPayTypeVO.TotAmtUsd;
                                    paymentList.Add(depPayTypeVO);
                                }
                            }
                            tempVO.PaymentList = paymentList.OrderBy(a => a.Priority_order).ToList();

                        }
                        else
                        {
                            // The first row of a recon starts a new entry. It is added to
                            // consolidatedVos at once, and later rows of the same recon change
                            // this same object.
                            tempVO = new ReconcileCashDrawerVO();
                            tempVO.CashDrId = cashDrawerInqVO.CashDrId;
                            tempVO.LocId = cashDrawerInqVO.LocId;
                            tempVO.UserId = cashDrawerInqVO.UserId;
                            tempVO.ReconDt = cashDrawerInqVO.ReconDt;
                            tempVO.ReconcileId = cashDrawerInqVO.ReconcileId;
                            tempVO.DepId = cashDrawerInqVO.DepId;
                            List<DepositCashDrawerVO> paymentList = new List<DepositCashDrawerVO>();
                            int priority_order = 0;
                            foreach (var depDTO in mvDepositPayTypeDtos)
                            {
                                DepositCashDrawerVO depPayTypeVO = new DepositCashDrawerVO();
                                depPayTypeVO.PayType = depDTO.PayType;
                                depPayTypeVO.Priority_order = ++priority_order;
                                depPayTypeVO.CurrType = depDTO.CurrType;
                                if (StringUtil.equalsIgnoreCase(cashDrawerInqVO.PayType, depDTO.PayType))
                                {
                                    if (StringUtil.equalsIgnoreCase(currencyType, "CAD"))
                                    {
                                        depPayTypeVO.TotAmt = cashDrawerInqVO.TotSysAmt;
                                    }
                                    else
                                    {
                                        depPayTypeVO.TotAmtUsd = cashDrawerInqVO.TotSysAmt;
                                    }
                                    depDTO.DepId = cashDrawerInqVO.DepId;
                                    // On this path the row amount goes into TotalReconAmtCad and
                                    // TotalReconAmtUsd of the caller's DTO, not into the deposit
                                    // totals used for later rows.
                                    depDTO.TotalReconAmtCad = depDTO.TotalReconAmtCad + depPayTypeVO.TotAmt;
                                    depDTO.TotalReconAmtUsd = depDTO.TotalReconAmtUsd + depPayTypeVO.TotAmtUsd;
                                    paymentList.Add(depPayTypeVO);
                                }
                            }
                            tempVO.PaymentList = paymentList.OrderBy(a => a.Priority_order).ToList();
                            consolidatedVos.Add(tempVO);
                        }
                    }

                    foreach (var temp2 in consolidatedVos)
                    {
                        List<DepositCashDrawerVO> paymentList = temp2.PaymentList;
                        List<DepositCashDrawerVO> paymentTypeDetails = new List<DepositCashDrawerVO>();
                        // Recons that lack some deposit pay types get a full list in deposit
                        // order, with zero entries for the missing types. For example, deposit
                        // types [A, B, C] with payments only for B become A 0, B, C 0 with orders
                        // 1, 2, 3.
                        if (paymentList.Count != mvDepositPayTypeDtos.Count)
                        {
                            int priority_order = 0;
                            foreach (var tempVO1 in mvDepositPayTypeDtos)
                            {
                                //if paytype from master not in recon details then store payTyPe with zero total amt
                                if (!paymentList.Any(a => StringUtil.equalsIgnoreCase(a.PayType, tempVO1.PayType)))
                                {
                                    DepositCashDrawerVO depPayTypeVO = new DepositCashDrawerVO();
                                    depPayTypeVO.PayType = tempVO1.PayType;
                                    depPayTypeVO.TotAmt = 0.00M;
                                    depPayTypeVO.Priority_order = ++priority_order;
                                    depPayTypeVO.CurrType = tempVO1.CurrType;
                                    paymentTypeDetails.Add(depPayTypeVO);
                                }
                                else
                                {
                                    // The existing entry is reused and renumbered by its position
                                    // in the deposit list, so its amounts are kept.
                                    DepositCashDrawerVO depPayTypeVO = paymentList.Where(a => StringUtil.equalsIgnoreCase(a.PayType, tempVO1.PayType)).FirstOrDefault();
                                    depPayTypeVO.Priority_order = ++priority_order;
                                    paymentTypeDetails.Add(depPayTypeVO);
                                }
                            }
                            temp2.PaymentList = paymentTypeDetails.OrderBy(a => a.Priority_order).ToList();
                        }
                    }                    
                }


                // The fallback searches drawers in status "C" with remit status "R" for the date
                // and location, with deposit id 0.
                if (consolidatedVos.Count == 0)
                {
                    String remitStatusInd = StringUtil.getCommaSeparatedStringFromArray(new String[]{"R"});
                    String cashDrStatusInd = StringUtil.getCommaSeparatedStringFromArray(new string[] { "C" });

                    List<CashDrawerInqVO> aVOs = this._cashDrDao.searchByLocIdBusDtStatus(busDt, locId, cashDrStatusInd, remitStatusInd,0);
                    if (aVOs.Count > 0)
                    {
                        String[] statusInds = new string[] { "H", "M", "R", "A" };
                        foreach (CashDrawerInqVO cashDrawerInqVO in aVOs)
                        {
                            // A drawer is listed only when its recon has no pay type rows in
                            // status "H", "M", "R" or "A". Each pay type gets a zero entry and
                            // DepId is 0.
                            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos = getMvCdReconPayTypeDtos(cashDrawerInqVO.ReconId, statusInds);
                            if (mvCdReconPayTypeDtos.Count == 0)
                            {
                                ReconcileCashDrawerVO reconcileCashDrawerVO = new ReconcileCashDrawerVO();
                                List<DepositCashDrawerVO> DepositCashDrawerVOs = new List<DepositCashDrawerVO>();
                                reconcileCashDrawerVO.CashDrId = cashDrawerInqVO.CashDrId;
                                reconcileCashDrawerVO.LocId = cashDrawerInqVO.LocId;
                                reconcileCashDrawerVO.UserId = cashDrawerInqVO.UserId;
                                // The recon date arrives as a string on the inquiry VO and is
                                // turned back into a DateTime here.
                                reconcileCashDrawerVO.ReconDt = StringUtil.ConvertToDateTime(cashDrawerInqVO.ReconcileDate);
                                reconcileCashDrawerVO.ReconcileId = cashDrawerInqVO.ReconId;
                                reconcileCashDrawerVO.DepId = 0;
                                int priority_order = 0;
                                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                                {
                                    DepositCashDrawerVO depositCashDrawerVO = new DepositCashDrawerVO();
                                    depositCashDrawerVO.PayType = mvDepositPayTypeDtos[i].PayType;
                                    depositCashDrawerVO.TotAmt = 0.00M;
                                    depositCashDrawerVO.Priority_order = ++priority_order;
                                    depositCashDrawerVO.CurrType = mvDepositPayTypeDtos[i].CurrType;
                                    DepositCashDrawerVOs.Add(depositCashDrawerVO);
                                }
                                reconcileCashDrawerVO.PaymentList = DepositCashDrawerVOs.OrderBy(a => a.Priority_order).ToList();
                                consolidatedVos.Add(reconcileCashDrawerVO);
                            }
                        }
                    }
                }
                }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.searchByTxnTypeStatInd() from database.", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.searchByTxnTypeStatInd() from database." + e.Message, e);
            }
            finally
            {
            }
            return consolidatedVos;
        }
       
        /// <summary>
        /// <para>Method isFutureBusinessDayFound calls the BusinessDayServiceImpl.isFutureBusinessDayFound method to know whether any future business day is present or not.</para>
        /// </summary>
        public List<MvBusinessDayDto> isFutureBusinessDayFound(string locId, DateTime busDt)
        {
            List< MvBusinessDayDto> businessDayDtos =new List<MvBusinessDayDto>();
            try
            {
                // Returns the location's future business days for the DAO's notion of "future"
                // relative to busDt; an empty list means none.
                businessDayDtos = _mvBusinessDayDao.getFutureBusinessDays(locId, busDt);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerService.isFutureBusinessDayFound() : " + e);
                // This rethrow passes only the message and does not keep the original exception as
                // InnerException.
                throw new Exception("Exception in CashDrawerService.isFutureBusinessDayFound() : " + e.Message);
            }
            return businessDayDtos;
        }

        /// <summary>
        /// <para>Method getAdjustDiscardDepositList gets the deposits that can be adjusted or discarded for the given location.</para>
        /// </summary>
        /// <param name="locationId"></param>
        /// <returns></returns>
        public List<MvDepositDto> getAdjustDiscardDepositList(String locationId)
        {
            List<MvDepositDto> depositDtos = new List<MvDepositDto>();
            // Converted before the try block, so a TOTAL_BUSINESS_DAYS value that fails to convert
            // propagates without the logging and wrapping below.
            int limitDays = StringUtil.ConvertToInt(Constants.UtilSettings.TOTAL_BUSINESS_DAYS);
            try
            {
                depositDtos = _depositDao.getAdjustDiscardDepositList(locationId,limitDays);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CashDrawerServiceImpl.getAdjustDiscardDepositList()", e);
                throw new Exception("Exception while fetching CashDrawerServiceImpl.getAdjustDiscardDepositList()" + e.Message, e);
            }
            return depositDtos;
        }

        /// <summary>
        /// <para>Method getMvDepositPayTypeDto gets MvDepositPayTypeDto for the Deposit id and payType.</para>
        /// </summary>
        public MvDepositPayTypeDto getMvDepositPayTypeDto(int depId, string payType)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvDepositPayTypeDto()");
            MvDepositPayTypeDto mvDepositPayTypeDto = null;
            try
            {
                // Reads one deposit pay type row by deposit id and pay type through
                // _mvDepositPayTypeDao; null is returned as is.
                mvDepositPayTypeDto = _mvDepositPayTypeDao.getMvDepositPayTypeDto(depId, payType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvDepositPayTypeDto():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvDepositPayTypeDto():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvDepositPayTypeDto()");
            return mvDepositPayTypeDto;
        }

        /// <summary>
        /// <para>Method getMvCashDrDto gets MvCashDrDto for the Cashdrwr id.</para>
        /// </summary>
        public MvCashDrDto getMvCashDrDto(int cashDrId)
        {
            logger.debug("Exiting CashDrawerServiceImpl.getMvCashDrDto()");
            MvCashDrDto mvCashDrDto = new MvCashDrDto();
            try
            {
                // The preallocated empty DTO is replaced by the DAO's result, so callers can still
                // get null when the drawer is missing.
                mvCashDrDto = _mvCashDrDao.getMvCashDrDto(cashDrId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvCashDrDto():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvCashDrDto():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvCashDrDto()");
            return mvCashDrDto;
        }

        /// <summary>
        /// <para>Method getMvDepoDenominationDtosByDepId gets MvDepoDenominationDto for the deposit id.</para>
        /// </summary>
        public List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int Depo_Id)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvDepoDenominationDtosByDepId()");
            List<MvDepoDenominationDto> depoDenomDtos = null;
            try
            {
                // Reads through _mvDepDenomDao, while getDenominationForAdjustDiscardDeposit below
                // reads through _mvDepoDenominationDao; both have the same DAO type.
                depoDenomDtos = _mvDepDenomDao.getMvDepoDenominationDtosByDepId(Depo_Id);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvDepoDenominationDtosByDepId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvDepoDenominationDtosByDepId(): " + e.Message, e);
            }
            return depoDenomDtos;
        }

        /// <summary>
        /// <para>Method getMvDepositPayTypeDtosByDepId gets MvDepositPayTypeDto for the deposit id.</para>
        /// </summary>
        public List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int Dep_Id)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvDepositPayTypeDtosByDepId()");
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = null;
            try
            {
                mvDepositPayTypeDtos = _mvDepPayTypDao.getMvDepositPayTypeDtosByDepId(Dep_Id);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvDepositPayTypeDtosByDepId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvDepositPayTypeDtosByDepId():" + e.Message, e);
            }
            return mvDepositPayTypeDtos;
        }
        /// <summary>
        /// <para>Method getMvCdReconPayTypeDtos gets MvCdReconPayTypeDto for the given recon id and status.</para>
        /// </summary>
        public List<MvCdReconPayTypeDto> getMvCdReconPayTypeDtos(int reconId, string status)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvCdReconPayTypeDtos()");
            List<MvCdReconPayTypeDto> paytypeDtos = null;
            try
            {
                // Filters recon pay type rows by one status code; the overload below takes several
                // codes, as searchByTxnTypeStatInd uses.
                paytypeDtos = _mvCdReconPayTypeDao.getMvCdreconPayTypebyReconId(reconId,status);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvCdReconPayTypeDtos():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvCdReconPayTypeDtos():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvCdReconPayTypeDtos()");
            return paytypeDtos;
        }

        /// <summary>
        /// <para>Method getMvCdReconPayTypeDtos gets MvCdReconPayTypeDto for the given recon id and status.</para>
        /// </summary>
        public List<MvCdReconPayTypeDto> getMvCdReconPayTypeDtos(int reconId, string[] statusary)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvCdReconPayTypeDtos()");
            List<MvCdReconPayTypeDto> paytypeDtos = null;
            try
            {
                paytypeDtos = _mvCdReconPayTypeDao.getMvCdreconPayTypebyReconId(reconId, statusary);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvCdReconPayTypeDtos():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvCdReconPayTypeDtos():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvCdReconPayTypeDtos()");
            return paytypeDtos;
        }
        /// <summary>
        /// Method getDtosGivenCartId gets MvCdReconDto Dtos based on the CART_ID.
        /// </summary>
        public MvCdReconDto getDtosGivenCartId(int cartId)
        {
            MvCdReconDto mvCdReconDto = null;
            try
            {
                // Finds the recon linked to a cart through the DAO; a failure is logged with its
                // stack.
                mvCdReconDto = _mvCdReconDao.getDtosGivenCartId(cartId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerService.getDtosGivenCartId: " + e.Message, e);
                // The rethrown exception keeps only the message and not the original as
                // InnerException.
                throw new Exception(e.Message);
            }
            return mvCdReconDto;
        }

        /// <summary>
        /// <para>Method getDenominationForAdjustDiscardDeposit gets MvDepoDenominationDto for given Depofforit id and paytype.</para>
        /// </summary>
        public List<MvDepoDenominationDto> getDenominationForAdjustDiscardDeposit(int depId, string PayType)
        {
            logger.debug("Entering CashDrawerServiceImpl.getDenominationForAdjustDiscardDeposit()");
            List<MvDepoDenominationDto> mvDepoDenominationDtos = new List<MvDepoDenominationDto>();
            try
            {
                // Denominations of a deposit for one pay type, used when a deposit is adjusted or
                // discarded.
                mvDepoDenominationDtos = _mvDepoDenominationDao.getDenominationForAdjustDiscardDeposit(depId, PayType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getDenominationForAdjustDiscardDeposit():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getDenominationForAdjustDiscardDeposit():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getDenominationForAdjustDiscardDeposit()");
            return mvDepoDenominationDtos;
        }

        /// <summary>
        /// Same mapping as convertFromMvDenToDenomination, but for deposit denomination rows:
        /// BillCnt goes to billAmt and DenTot to denTotal.
        /// </summary>
        public List<DenominationVo> convertFromMvDepositDenToDenomination(List<MvDepoDenominationDto> mvDepDenDtos)
        {
            List<DenominationVo> denominations = new List<DenominationVo>();
            foreach (MvDepoDenominationDto mvDepoDenominationDto in mvDepDenDtos)
            {
                DenominationVo denominationVo = new DenominationVo();
                denominationVo.billCoin = mvDepoDenominationDto.BillCoin;
                denominationVo.billAmt = mvDepoDenominationDto.BillCnt;
                denominationVo.denTotal = mvDepoDenominationDto.DenTot;
                denominations.Add(denominationVo);
            }
            return denominations;
        }

        /// <summary>
        /// <para>Method getDepoPaytypeDtoForBankDepositcontrolForMonthToDate </para>
        /// </summary>
        public List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForMonthToDate(DateTime startDate, DateTime endDate, string locId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate()");
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
            try
            {
                // Month-to-date deposit pay type totals for the location between the given dates,
                // as computed by the DAO.
                mvDepositPayTypeDtos = _mvDepositPayTypeDao.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate(startDate, endDate, locId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForMonthToDate()");

            return mvDepositPayTypeDtos;

        }

        /// <summary>
        /// <para>Method getDepoPaytypeDtoForBankDepositcontrolForDaily </para>
        /// </summary>
        public List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForDaily(DateTime currDate, DateTime endDate, string locId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForDaily()");
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
            try
            {
                // Daily deposit pay type totals for the location between the given dates.
                mvDepositPayTypeDtos = _mvDepositPayTypeDao.getDepoPaytypeDtoForBankDepositcontrolForDaily(currDate, endDate, locId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForDaily():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForDaily():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForDaily()");
            return mvDepositPayTypeDtos;
        }

        /// <summary>
        /// <para>Method getDepoPaytypeDtoForBankDepositcontrolForCorrection gets MvDepositPayTypeDto for Depositcontrol screen for Correction</para>
        /// </summary>
        public List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForCorrection(DateTime currDate, DateTime endDate, string locId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForCorrection()");
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
            try
            {
                // Correction-screen deposit pay type rows for the location between the given
                // dates.
                mvDepositPayTypeDtos = _mvDepositPayTypeDao.getDepoPaytypeDtoForBankDepositcontrolForCorrection(currDate, endDate, locId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForCorrection():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForCorrection():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getDepoPaytypeDtoForBankDepositcontrolForCorrection()");
            return mvDepositPayTypeDtos;
        }

        /// <summary>
        /// <para>Method getMvDepositDtolListByDepositDtLocID gets MvDepositDtoList for the searching criteria depositDate.</para>
        /// </summary>
        public List<MvDepositDto> getMvDepositDtolListByDepositDtLocID(DateTime depositDt)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvDepositDtolListByDepositDtLocID()");
            List<MvDepositDto> mvDepositDtos = new List<MvDepositDto>();
            try
            {
                // Only the deposit date is passed; no location parameter reaches the DAO from
                // here.
                mvDepositDtos = _mvDepositDao.getMvDepositListByDepositDtLocId(depositDt);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvDepositDtolListByDepositDtLocID():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvDepositDtolListByDepositDtLocID()" + e.Message, e);
            }
            return mvDepositDtos;
        }

        /// <summary>
        /// <para>Method getInvPayDtosGivenCartId gets all the Inv Dtos which are active based on the cart id.</para>
        /// </summary>
        public List<MvInvPayDto> getInvPayDtosGivenCartId(int cartId, bool statuachk = true)
        {
            logger.debug("Entering CashDrawerServiceImpl.getInvPayDtosGivenCartId()");
            List<MvInvPayDto> mvInvPayDtos = new List<MvInvPayDto>();
            try
            {
                // statuachk defaults to true and goes to the DAO unchanged; false presumably
                // widens the status filter, but that depends on the DAO.
                mvInvPayDtos = _MvInvPayDao.getInvPayDtosGivenCartId(cartId, statuachk);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getInvPayDtosGivenCartId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getInvPayDtosGivenCartId():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getInvPayDtosGivenCartId()");

            return mvInvPayDtos;
        }


        /// <summary>
        /// <para>Method searchByUserIdLocIdBusDtStatus calls the MvCashDrDao.searchByUserIdLocIdBusDtStatus method and gets the open or Hold cashdrawers.</para>
        /// </summary>
        public List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(string userId, DateTime busDt, string locId, string cashDrStatus)
        {
            logger.debug("Entering CashDrawerServiceImpl.searchByUserIdLocIdBusDtStatus()");
            List<MvCashDrDto> mvCashDrDtos = new List<MvCashDrDto>();
            try
            {
                // validateInitialize calls this with an empty location and DateTime.MinValue, and
                // ValidateForAllCashDrawerReconciled with an empty user and status, as broad
                // filters.
                mvCashDrDtos = this._mvCashDrDao.searchByUserIdLocIdBusDtStatus(userId, busDt, locId, cashDrStatus);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.searchByUserIdLocIdBusDtStatus():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.searchByUserIdLocIdBusDtStatus():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.searchByUserIdLocIdBusDtStatus()");
            return mvCashDrDtos;
        }


        /// <summary>
        /// <para>Method getMaxReconDtoForChDrId gets MvCdReconDto based on cashdrawerId and COncilebalAmount is not zero.</para>
        /// </summary>
        public MvCdReconDto getMaxReconDtoForChDrId(int cashDrawerId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMaxReconDtoForChDrId()");
            MvCdReconDto mvCdReconDto = new MvCdReconDto();
            try
            {
                // Returns the DAO's result, replacing the preallocated DTO, so null can still come
                // back.
                mvCdReconDto = _mvCdReconDao.getMaxReconDtoForChDrId(cashDrawerId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMaxReconDtoForChDrId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMaxReconDtoForChDrId():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMaxReconDtoForChDrId()");
            return mvCdReconDto;
        }


        /// <summary>
        /// <para>Method getMaxReconDtoForChDrIdForDeposit.</para>
        /// </summary>
        public MvCdReconDto getMaxReconDtoForChDrIdForDeposit(int cashDrawerId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMaxReconDtoForChDrIdForDeposit()");
            MvCdReconDto mvCdReconDto = new MvCdReconDto();
            try
            {
                // The deposit variant of the latest-recon lookup;
                // ValidateForAllCashDrawerReconciled uses it to find the deposit of the first
                // drawer of the day.
                mvCdReconDto = _mvCdReconDao.getMaxReconDtoForChDrIdForDeposit(cashDrawerId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMaxReconDtoForChDrIdForDeposit():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMaxReconDtoForChDrIdForDeposit():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMaxReconDtoForChDrIdForDeposit()");
            return mvCdReconDto;
        }
        /// <summary>
        /// <para>Method getDepositDto gets deposit Dto for the deposit id.</para>
        /// </summary>
        public MvDepositDto getDepositDto(int depId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getDepositDto()");
            MvDepositDto depositDto = new MvDepositDto();
            try
            {
                // Reads a deposit by id. ValidateForAllCashDrawerReconciled reads its DepStatInd
                // to decide whether another deposit is allowed.
                depositDto = _depositDao.getMvDepositDto(depId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getDepositDto():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getDepositDto():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getDepositDto()");
            return depositDto;
        }
        
        /// <summary>
        /// <para>Method initializePayType </para>
        /// </summary>
        public List<MvCdReconPayTypeDto> initializePayType(List<CdPayTypeDto> cdPayTypeDtos,string locationId)
        {
            List<MvCdReconPayTypeDto> mvCdReconPayTypeDtos = new List<MvCdReconPayTypeDto>();
            try
            {
                foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtos)
                {
                    // Keeps pay types with an empty LocId, or whose LocId equals the location
                    // exactly. A null LocId matches neither test and is dropped.
                    if (cdPayTypeDto.LocId == "" || cdPayTypeDto.LocId == locationId)
                    {
                        // Only type, description and priority are copied; amounts and currency are
                        // left at their defaults for the screen to fill.
                        MvCdReconPayTypeDto mvCdReconPayTypeDto = new MvCdReconPayTypeDto();
                        mvCdReconPayTypeDto.PayType = cdPayTypeDto.PayType;
                        mvCdReconPayTypeDto.PayTypeDesc = cdPayTypeDto.PayTypeDesc;
                        mvCdReconPayTypeDto.Priority_Order = cdPayTypeDto.Priority_Order;
                        mvCdReconPayTypeDtos.Add(mvCdReconPayTypeDto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception CashDrawerServiceImpl.initializePayType() Object: " + cdPayTypeDtos);
                logger.fatal("Exception from CashDrawerServiceImpl.initializePayType() : " + e.Message, e);
                throw new Exception("Exception while CashDrawerServiceImpl.initializePayType() from database." + e.Message, e);
            }
            return mvCdReconPayTypeDtos;
        }

        /// <summary>
        /// <para>Method getAllsupplementforTransactionInquiry gets all the supllements based cash drawer id for Transaction inquiry.</para>
        /// </summary>
        public System.Data.DataSet getAllsupplementforTransactionInquiry(int cashDrId, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering CashDrawerServiceImpl.getAllsupplementforTransactionInquiry()");

            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                // Paged supplement list for a drawer; the DAO sets the total row count through the
                // ref parameter.
                ds = _cashDrDao.getAllsupplementforTransactionInquiry(cashDrId, currentindex, sortExpression, SortDirection, count, ref  totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getAllsupplementforTransactionInquiry():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getAllsupplementforTransactionInquiry():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getAllsupplementforTransactionInquiry()");

            return ds;
        }

        /// <summary>
        /// <para>Method getVehicelSuppFeeGLCodeForCashDrawerId.</para>
        /// </summary>
        public System.Data.DataSet getVehicelSuppFeeGLCodeForCashDrawerId(int cashDrId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getVehicelSuppFeeGLCodeForCashDrawerId()");
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                // Returns the DAO's DataSet of supplement fee GL codes for the drawer unchanged.
                ds = _cashDrDao.getVehicelSuppFeeGLCodeForCashDrawerId(cashDrId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getVehicelSuppFeeGLCodeForCashDrawerId():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getVehicelSuppFeeGLCodeForCashDrawerId():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getVehicelSuppFeeGLCodeForCashDrawerId()");
            return ds;
        }

        /// <summary>
        /// <para>Method ValidateForAllCashDrawerReconciled is used to validate for the closed cash drawers.</para>
        /// </summary>
        public AppErrors ValidateForAllCashDrawerReconciled(DateTime busDt, string locId, SessionContext context)
        {
            // Skipped entirely for ADJUST_DISCARD_DEPOSIT. Otherwise, when no drawer for the date
            // and location is in status "H", "O" or "I", it checks whether the first drawer's
            // latest recon belongs to a deposit. If that deposit is not in status "D" and the
            // session role is not in MultipleDepositAllow, it adds ENTCASH63 with the business
            // date.
            logger.info("Entering CashDrawerServiceImpl.ValidateForAllCashDrawerReconciled()");
            AppErrors appErrors = new AppErrors();
            if (!StringUtil.equalsIgnoreCase(context.IrpFunction,"ADJUST_DISCARD_DEPOSIT"))
            { 
            string multipleDepositAllow = Constants.UtilSettings.MultipleDepositAllow;
            // MultipleDepositAllow is a comma-separated list of roles allowed to make more than
            // one deposit; it must be set, or Split throws, and nothing here catches that.
            string[] allowedUsersForMultiple = multipleDepositAllow.Split(',');
            List<MvCashDrDto> cashDrDtos = new List<MvCashDrDto>();
            MvBusinessDayDto mvBusinessDayDto = null;
            // The first business day the service returns for the date in status "O", "P" or "C" is
            // used; without one no error can be added.
            List<MvBusinessDayDto> businessDayDtos = _businessDayQueryService.fetchBusinessDay(locId, busDt, new string[] { "O", "P", "C" });
            if (businessDayDtos != null && businessDayDtos.Count > 0)
            {
                mvBusinessDayDto = new MvBusinessDayDto();
                mvBusinessDayDto = businessDayDtos[0];

            }
            MvCdReconDto mvCdReconDto = new MvCdReconDto();
            MvDepositDto mvDepositDto = new MvDepositDto();
            cashDrDtos = searchByUserIdLocIdBusDtStatus("", busDt, locId, "");
            if (cashDrDtos.Count > 0)
            {
                // Only the first drawer returned is used to find the recon and deposit; with no
                // drawers the recon stays the empty DTO made above.
                mvCdReconDto = getMaxReconDtoForChDrIdForDeposit(cashDrDtos[0].CashDrId);
            }
            if (mvCdReconDto != null)
            {
                if (mvCdReconDto.DepId > 0)
                {

                    int depId = StringUtil.ConvertToInt(Convert.ToString(mvCdReconDto.DepId));
                    mvDepositDto = getDepositDto(depId);
                }
            }
            if (mvBusinessDayDto != null)
            {
                // The business day status only chooses between two branches that apply the same
                // deposit and role test, so in practice the test depends only on no drawer being
                // in status "H", "O" or "I".
                if (!(cashDrDtos.Any(a => StringUtil.equalsIgnoreCaseOr(a.DrStat, "H", "O", "I"))) && mvBusinessDayDto.StatusInd == "C")
                {
                    if (mvCdReconDto != null)
                    {
                        if (mvCdReconDto.DepId > 0)
                        {

                            // The context must be a BaseSessionContext, or the cast throws
                            // InvalidCastException; role matching against the allowed list ignores
                            // case.
                            if (!StringUtil.equalsIgnoreCase(mvDepositDto.DepStatInd, "D") && !StringUtil.equalsIgnoreCaseOr(((BaseSessionContext)context).Role, allowedUsersForMultiple))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH63", new string[] { StringUtil.DateToString(mvBusinessDayDto.BusDt) }));
                            }
                        }
                    }
                }
                else if (!(cashDrDtos.Any(a => StringUtil.equalsIgnoreCaseOr(a.DrStat, "H", "O", "I"))))
                {
                    if (mvCdReconDto != null)
                    {
                        if (mvCdReconDto.DepId > 0)
                        {
                            if (!StringUtil.equalsIgnoreCase(mvDepositDto.DepStatInd, "D") && !StringUtil.equalsIgnoreCaseOr(((BaseSessionContext)context).Role, allowedUsersForMultiple))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH63", new string[] { StringUtil.DateToString(mvBusinessDayDto.BusDt) }));
                            }
                        }
                    }
                }

            }
            }
            // Logs the error text even when the function caused the check to be skipped, in which
            // case it is empty.
            logger.info("Exiting CashDrawerServiceImpl.ValidateForAllCashDrawerReconciled(), error: " + Constants.AppUtil.extractString(appErrors));
            return appErrors;
        }
        public System.Data.DataSet getDepositDetailsForReprint(DateTime businessDate, DateTime depositDate
            , string locId, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,ref int totalCount)
        {
            logger.debug("Entering CashDrawerServiceImpl.getDepositDetailsForReprint()");
            System.Data.DataSet dsResult = new System.Data.DataSet();
            try
            {
                // Paged deposit list for reprint, filtered by business date, deposit date and
                // location; totalCount is set by the DAO.
                dsResult = _depositDao.getDepositDetailsForReprint(businessDate, depositDate, locId
                    , CurrentIndex, BlockSize, SortExpression, SortDirection, ref  totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getDepositDetailsForReprint():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getDepositDetailsForReprint():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getDepositDetailsForReprint()");
            return dsResult;

        }
        /// <summary>
        /// <para>Method getListOfBusinessDateForDeposit gets the list of business dates for the given input</para>
        /// </summary>
        public List<DepositSearchVo> getListOfBusinessDateForDeposit(string locId, DateTime BusDtFrom, DateTime BusDtTo)
        {
            logger.debug("Exiting CashDrawerServiceImpl.getListOfBusinessDateForDeposit()");
            List<DepositSearchVo> depositSearchs = new List<DepositSearchVo>();
            try
            {
                // Business dates available for deposit at the location between the two dates,
                // returned as the DAO builds them.
                depositSearchs = _mvCashDrDao.getListOfBusinessDateForDeposit(locId, BusDtFrom, BusDtTo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getListOfBusinessDateForDeposit():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getListOfBusinessDateForDeposit():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getListOfBusinessDateForDeposit()");
            return depositSearchs;

        }

        

        public System.Data.DataSet getMvDepositListByDepositDtForFeeCodeDistribution(System.DateTime DepositDate, int CurrentIndex, int BlockSize, string SortExpression, SortDirection direction, ref int totalCount)
        {
            logger.debug("Exiting CashDrawerServiceImpl.getMvDepositListByDepositDtForFeeCodeDistribution()");
            System.Data.DataSet dsResult = new System.Data.DataSet();
            try
            {
                // The SummaryCashDrawerByDate setting chooses between the query grouped by date
                // and the per-deposit query; both take the same paging arguments.
                if (Constants.UtilSettings.SummaryCashDrawerByDate)
                {
                    dsResult = _mvDepositDao.getMvDepositListByDepositGroupByDtForFeeCodeDistribution(DepositDate, CurrentIndex, BlockSize, SortExpression, direction, ref totalCount);
                }
                else
                {
                    dsResult = _mvDepositDao.getMvDepositListByDepositDtForFeeCodeDistribution(DepositDate, CurrentIndex, BlockSize, SortExpression, direction, ref totalCount);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvDepositListByDepositDtForFeeCodeDistribution():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvDepositListByDepositDtForFeeCodeDistribution():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvDepositListByDepositDtForFeeCodeDistribution()");
            return dsResult;

        }

       
        /// <summary>
        /// <para>Method getMvEvrevanGlDistDtosByFinancialTrans get the credit and debit amounts for the given transaction id.</para>
        /// </summary>
        public List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByFinancialTrans(int financialTrans)
        {                    
            logger.debug("Entering CashDrawerServiceImpl.getMvEvrevanGlDistDtosByFinancialTrans()");
            List<MvEVREVANGlDistDto> mvEVREVANGlDistDtos = null;
            try
            {
                // GL distribution rows with credit and debit amounts for one financial
                // transaction; null is returned as the DAO gives it.
                mvEVREVANGlDistDtos = _mvEVREVANGlDistDao.getMvEvrevanGlDistDtosByFinancialTrans(financialTrans);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvEvrevanGlDistDtosByFinancialTrans():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvEvrevanGlDistDtosByFinancialTrans():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvEvrevanGlDistDtosByFinancialTrans()");
            return mvEVREVANGlDistDtos;

        }

        /// <summary>
        /// <para>Method getReconDtoByDepID gets recondto based on deptid.</para>
        /// </summary>
        public List<MvCdReconDto> getReconDtoByDepID(int depositId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getReconDtoByDepID()");
            List<MvCdReconDto> mvCdReconDtos = new List<MvCdReconDto>();
            try
            {
                // All recons linked to one deposit id.
                mvCdReconDtos = _mvCdReconDao.getReconDtoByDepID(depositId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getReconDtoByDepID():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getReconDtoByDepID():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getReconDtoByDepID()");
            return mvCdReconDtos;
        }
        /// <summary>
        /// <para>Method getMvCdReconDto gets the MvCdReconDto for recon id.</para>
        /// </summary>
        public MvCdReconDto getMvCdReconDto(int reconId)
        {
            logger.debug("Entering CashDrawerServiceImpl.getMvCdReconDto()");
            MvCdReconDto mvCdReconDto = new MvCdReconDto();
            try
            {
                // Reads one recon by id; the preallocated DTO is replaced by the DAO's result.
                mvCdReconDto = _mvCdReconDao.getMvCdReconDto(reconId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.getMvCdReconDto():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.getMvCdReconDto():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.getMvCdReconDto()");
            return mvCdReconDto;
        }

        /// <summary>
        /// <para>Method ValidateParentCashDrawer is used to validate the parent cash drawer for the given input.</para>
        /// </summary>
        public AppErrors ValidateParentCashDrawer(string locId, DateTime busDt, string userId, SessionContext sessionContext)
        {
            logger.debug("Entering CashDrawerServiceImpl.ValidateParentCashDrawer()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // The request asks for the user's parent drawers in status "O" for the business
                // date and location. businessDateSpecified must be true, or the date is treated as
                // not set. The location id string is converted to an int.
                CashDrawerStatusRequestVo cashDrawerStatusVo = new CashDrawerStatusRequestVo();
                cashDrawerStatusVo.businessDate = busDt;
                cashDrawerStatusVo.businessDateSpecified = true;
                cashDrawerStatusVo.cashDrUserId = userId;
                cashDrawerStatusVo.locationId = StringUtil.ConvertToInt(locId);
                cashDrawerStatusVo.cashDrawerStatus = "O";
                UICInput uicInput = new UICInput();
                uicInput.ParameterDto = cashDrawerStatusVo;
                uicInput.InterfaceName = "ELNENORFirst";
                uicInput.OperationName = "ParentCashDrawerInquiry";
                uicInput.UNAME = sessionContext.UserId;
                uicInput.Enitity = string.Empty;

                UICOutput uicOutput = null;
                // The request goes out under the session user's name. Only the AppErrors of the
                // reply are used, and a null reply adds no errors.
                uicOutput = _iUICConnectorQueryService.execute(uicInput, sessionContext);

                if (uicOutput != null)
                {
                    appErrors.addAppErrors(uicOutput.AppErrors);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.ValidateParentCashDrawer():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.ValidateParentCashDrawer():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.ValidateParentCashDrawer()");
            return appErrors;

        }
        /// <summary>
        /// Method is used to do validation for irp0053.
        /// </summary>
        /// <param name="busDate"></param>
        /// <param name="location"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public AppErrors ValidateCashDrawerCloseStaus(DateTime busDate, string location, string userId)
        {
            AppErrors error = new AppErrors();
            List<CashDrawerInqVO> cashDrawers = new List<CashDrawerInqVO>();
            try
            {
                logger.debug("Entering CashDrawerServiceImpl.ValidateCashDrawerCloseStaus()");
                // Reads all drawers in status "O" or "H" for the date and location, then keeps
                // only the given user's drawers, ignoring case.
                cashDrawers = this.searchByLocIdBusDtStatus(busDate, location, new string[] { "O", "H" });
                cashDrawers = (from x in cashDrawers where StringUtil.equalsIgnoreCase(x.UserId, userId) select x).ToList();
                if (cashDrawers.Count > 0)
                {
                    List<string> openedFor = new List<string>();
                    List<string> holdFor = new List<string>();
                    openedFor = (from p in cashDrawers where StringUtil.equalsIgnoreCase(p.DrStat, "O") select p.UserId).ToList();
                    holdFor = (from p in cashDrawers where StringUtil.equalsIgnoreCase(p.DrStat, "H") select p.UserId).ToList();
                    string openUser = StringUtil.getCommaSeparatedStringFromArray(openedFor.ToArray());
                    string holdUser = StringUtil.getCommaSeparatedStringFromArray(holdFor.ToArray());
                    // The message is built from the two user lists. For example, one open and one
                    // held drawer give the opened-for label plus the user, and " " plus the
                    // and-held-for label plus the user. Held drawers alone use the held-for label
                    // without the leading "and".
                    if (openUser.Trim() != "")
                        openUser = AppResources.lblopnedfor + " " + openUser;
                    if ((openUser.Trim() != "") && (holdUser.Trim() != ""))
                        holdUser = " " + AppResources.lblAndholdfor + " " + holdUser;
                    if ((openUser.Trim() == "") && (holdUser.Trim() != ""))
                        holdUser = AppResources.lblholdfor + " " + holdUser;

                    // FM_590 receives the two phrases as its arguments; one of them is empty when
                    // the user has drawers of only one status.
                    error.addAppError(Constants.UtilSettings.ApplicationMessages("FM_590", new string[] { openUser, holdUser }));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CashDrawerServiceImpl.ValidateCashDrawerCloseStaus():" + e);
                throw new Exception("Exception in CashDrawerServiceImpl.ValidateCashDrawerCloseStaus():" + e.Message, e);
            }
            logger.debug("Exiting CashDrawerServiceImpl.ValidateCashDrawerCloseStaus()");
            return error;
        }

    }
}
