/*
 * Exposes the permit back-office operations as a WCF service, most of them by taking a service
 * from odowServiceLocator (or a DAO from odowDaoFactory) and handing the call straight through
 * with entry and exit debug logging. saveAccount and InsertRoute do their own work: each opens a
 * ReadCommitted TransactionScope and writes rows together with before/after translog entries, so a
 * failure at any step rolls back the whole group. GetSingleTripRestrictionDates works out the
 * start and end dates of a single-trip permit as strings, and InsertRoute takes them as a
 * RestrictionRangeDatesVo and writes them into the permit's three effective/expiry windows.
 * getTransBackOut and cancelPaymentFromWebService load a supplement by invoice number and copy its
 * keys into a session context before backing out a transaction. Several methods read from or write
 * to UtilSettings.SessionContext rather than only to the context they build themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Phoenix;
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.Routing;
using PermitServiceLayer.Service;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Util;

namespace PermitUIC.service.Impl
{
    /// <summary>
    /// AddressFilterMode.Any lets WCF dispatch messages whatever their To address is, and Allowed
    /// lets the service run with or without ASP.NET compatibility mode.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class OOServiceImpl : IOOService
    {
        /// <summary>
        /// Each service instance has its own logger tagged with this type; every debug and fatal
        /// line below goes through it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(OOServiceImpl));

        #region Account Service Impl

        /// <summary>
        /// Returns true only when the account service finds an account record for accountNbr. It
        /// makes the same full lookup as getAccount and then discards the DTO.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            logger.debug("Entering OOServiceImpl.isCanExist()");

            bool dtoIsNotEmpty = false;

            try
            {
                // A null result means no account, so the flag keeps its false default.
                if (odowServiceLocator.getAccountService().getMaxClientUIDDetail(accountNbr) != null)
                {
                    dtoIsNotEmpty = true;
                }
            }
            catch (Exception ex)
            {
                // Every wrapper in this class follows this catch pattern: it logs the full
                // exception text as fatal, then throws a plain Exception whose message is prefixed
                // with the method name and whose InnerException is the original, so callers always
                // see the base Exception type.
                logger.fatal("Exception in OOServiceImpl.isCanExist():" + ex);
                throw new Exception("Exception in OOServiceImpl.isCanExist():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.isCanExist()");

            return dtoIsNotEmpty;
        }

        /// <summary>
        /// Returns the account DTO from getMaxClientUIDDetail unchanged, which may be null when no
        /// account exists (the case isCanExist tests for).
        /// </summary>
        public ODAccountDto getAccount(int accountNbr)
        {
            logger.debug("Entering OOServiceImpl.getAccount()");

            ODAccountDto ODAccountDto = null;

            try
            {
                ODAccountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getMaxClientUIDDetail(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getAccount():" + ex);
                throw new Exception("Exception in OOServiceImpl.getAccount():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getAccount()");

            return ODAccountDto;
        }

        /// <summary>
        /// Inserts a history row that points at the account's current UID, then inserts the account
        /// again under a new UID. Both inserts and their translog entries share one transaction.
        /// The account number always comes from context.getCan(), not from accountDto.
        /// </summary>
        public void saveAccount(ODAccountDto accountDto, SessionContext context)
        {
            logger.debug("Entering OOServiceImpl.saveAccount()");

            TransLog transLog = new TransLog();
            List<McsPermitAddrDto> mcsPermitAddrDtoList = null;
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderList = null;
            ODAccountHistDto accountHistDto = null;
            TransactionOptions transactionOptions = new TransactionOptions();
            // TransactionScope defaults to Serializable, so ReadCommitted is set here on purpose
            // for both inserts.
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;

            // TimeSpan(hours, minutes, seconds): ODOWSettings.TransactionTimeout is read as
            // minutes, so a setting of 5 gives a five-minute limit.
            transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                // Both lists are read before the scope opens, so these reads are not part of the
                // transaction below.
                mcsPermitAddrDtoList = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
                mcsPermitSrvcProviderList = odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(context.getCan());
                // If any statement in this block throws before Complete(), disposing the scope
                // rolls back the history insert, the account insert and both translog rows
                // together.
                using (TransactionScope cope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    accountHistDto = new ODAccountHistDto();
                    accountHistDto.AccountNbr = context.getCan();
                    accountHistDto.HistUID = odowDaoFactory.getAccountDao().getNewAccountHistUIDSeqId();
                    accountHistDto.HistTS = DateTime.Now;
                    // The history row takes the UID accountDto carries now; that UID is replaced
                    // with a new sequence value further down, so the order of these two steps
                    // matters.
                    accountHistDto.PermitClientUID = accountDto.AccountUID;
                    accountHistDto.PermitBusClientUID = 0;
                    // The last entry of the address list is used. With three addresses, index 2's
                    // AddrUid is stored. With none, 0 is stored.
                    if (mcsPermitAddrDtoList.Count > 0)
                    {
                        accountHistDto.PermitClientAddrUID = mcsPermitAddrDtoList[mcsPermitAddrDtoList.Count - 1].AddrUid;
                    }
                    else
                    {
                        accountHistDto.PermitClientAddrUID = 0;
                    }
                    // Same rule for service providers, except that an empty list stores -1 rather
                    // than 0.
                    if (mcsPermitSrvcProviderList.Count > 0)
                    {
                        accountHistDto.PermitReportUID = mcsPermitSrvcProviderList[mcsPermitSrvcProviderList.Count - 1].Uid;
                    }
                    else
                    {
                        accountHistDto.PermitReportUID = -1;
                    }
                    accountHistDto.LastUpdTs = System.DateTime.Now;
                    // The user id is upper-cased and trimmed; a null UserId throws here and the
                    // whole transaction rolls back.
                    accountHistDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                    accountHistDto.OfficeId = accountDto.OfficeId.Trim();
                    odowDaoFactory.getAccountHistDao().insertClientHist(accountHistDto);
                    // The history insert is logged to the translog in the same transaction, using
                    // the DTO's string form.
                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_CLIENT_HISTORY, "I", "A", TransLog.BLANK, accountHistDto.getString());

                    // A new UID from the account sequence turns the save into an insert of a fresh
                    // account row. The history row written above keeps the previous UID.
                    accountDto.AccountUID = odowDaoFactory.getAccountDao().getNewAccountUIDSeqId();
                    accountDto.BlanketF = "";
                    accountDto.LastUpdTs = System.DateTime.Now;
                    accountDto.LastUpdUserId = context.UserId.ToUpper().Trim();
                    accountDto.CreateTs = System.DateTime.Now;
                    accountDto.CreateUserid = context.UserId.ToUpper().Trim();
                    // The office recorded on the new account row is the caller's session office,
                    // not the one sent in the DTO, and it is not trimmed.
                    accountDto.OfficeId = context.OfficeId;
                    odowDaoFactory.getAccountDao().saveAccount(accountDto);
                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_CLIENT, "I", "A", TransLog.BLANK, accountDto.getString());
                    // Completing the scope marks the transaction to commit when the using block
                    // disposes it.
                    cope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.saveAccount():" + ex);
                throw new Exception("Exception in OOServiceImpl.saveAccount():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.saveAccount()");
        }

        #endregion


        #region TransLog Service Impl

        /// <summary>
        /// Backs out transaction TransId for the supplement found under invoiceNo. If no supplement
        /// matches, nothing is backed out and an empty AppErrors is returned.
        /// </summary>
        public AppErrors getTransBackOut(int TransId, string ProgInd, SessionContext context, string path, Hashtable hashTable, int invoiceNo)
        {
            logger.debug("Entering OOServiceImpl.getTransBackOut()");

            AppErrors errors = new AppErrors();
            try
            {
                ODSupplementDto odsupplementDto = odowServiceLocator.getODSupplementService().getSupplemetDetails(invoiceNo);
                if (odsupplementDto != null)
                {
                    // These setters write into the caller's context, so after this call it
                    // identifies the invoice's account, session, permit year, code, sequence and
                    // supplement.
                    context.setAccountNumber(odsupplementDto.AccountNbr);
                    context.setPermitAccountNo(odsupplementDto.AccountNbr);
                    context.setSessionNbr(odsupplementDto.SessionNbr);
                    context.setPermitCcYy(odsupplementDto.PermitYear);
                    context.setPermitCd(odsupplementDto.PermitCode);
                    context.setPermitSupSeqNo(odsupplementDto.SupplimentSeqNbr);
                    context.setSupplementNbr(odsupplementDto.SuppNbr);
                    // The back-out always uses UtilSettings.BaseJuris as jurisdiction, and its
                    // errors are merged into the collection this method returns.
                    errors.addAppErrors(odowServiceLocator.getTransLogService().backOutOdow(TransId, ProgInd, context, path, UtilSettings.BaseJuris, hashTable));
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getTransBackOut():" + ex);
                throw new Exception("Exception in OOServiceImpl.getTransBackOut():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getTransBackOut()");

            return errors;
        }
        /// <summary>
        /// Routing Trans Backout.
        /// </summary>
        /// <param name="transId"></param>
        /// <param name="programGrpId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public AppErrors RouteTransBackOut(int transId, string programGrpId, SessionContext context, string path, string baseJuris, Hashtable addlParameters)
        {
            // Builds the back-out key from the permit fields already in the context. It loads that
            // supplement, finds the earlier service transaction id for the supplement's session
            // number, and backs out that transaction with the given program group, path and
            // parameters. A supplement must exist for the context's keys.
            logger.debug("Entering OOServiceImpl.RouteTransBackOut()");

            AppErrors appErrors = new AppErrors();

            try
            {
                PermitTransLogService transLogService = odowServiceLocator.getTransLogService();
                int accountNbr = context.PermitAccountNo;
                short Ccyy = context.PermitCcYy;
                short permitMm = context.PermitMm;
                string permitCd = context.PermitCd;
                int supplimentSeqNo = context.PermitSupSeqNo;
                short suppNbr = context.SupplementNbr;

                long oldTransId = 0;
                ODSupplementDto oDSupp = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, Ccyy, supplimentSeqNo, suppNbr, permitMm);

                // The lookup returns a long. Convert.ToInt32 below throws OverflowException for a
                // value outside the Int32 range, and that exception is wrapped like any other.
                oldTransId = transLogService.getOldServiceTransId(oDSupp.getSessionNbr());

                // The AppErrors returned by the back-out replaces the empty collection created
                // above; it is not merged into it.
                appErrors = transLogService.backOutOdow(Convert.ToInt32(oldTransId), programGrpId, context, path, baseJuris, addlParameters);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.RouteTransBackOut():" + ex);
                throw new Exception("Exception in OOServiceImpl.RouteTransBackOut():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.RouteTransBackOut()");

            return appErrors;
        }

        #endregion


        #region Supplement Service Impl

        /// <summary>
        /// Pass-through supplement lookup. Note the argument order: sequence number, supplement
        /// number, then permit month last.
        /// </summary>
        public ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering OOServiceImpl.getSupplement()");

            ODSupplementDto ODSupplementDto = null;

            try
            {
                ODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getSupplement():" + ex);
                throw new Exception("Exception in OOServiceImpl.getSupplement():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getSupplement()");

            return ODSupplementDto;
        }

        /// <summary>
        /// Previous-supplement lookup. The month comes before the supplement number here, the
        /// reverse of getSupplement, so take care when swapping calls.
        /// </summary>
        public ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr)
        {
            logger.debug("Entering OOServiceImpl.getPrevsupplement()");

            ODSupplementDto ODSupplementDto = null;

            try
            {
                ODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getPrevsupplement(accountNbr, permitcd, permityear, seqno, permitMm, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getPrevsupplement():" + ex);
                throw new Exception("Exception in OOServiceImpl.getPrevsupplement():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getPrevsupplement()");

            return ODSupplementDto;
        }

        #endregion


        #region PermitAxleWgtService Impl

        /// <summary>
        /// Returns the axle-weight rows for axleUid as the service gives them; the empty list
        /// created first is replaced by the service result.
        /// </summary>
        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            logger.debug("Entering OOServiceImpl.getMcsPermitAxleWgtDtos()");

            List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtos = new List<PermitAxleWgtDtoVo>();

            try
            {
                mcsPermitAxleWgtDtos = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getMcsPermitAxleWgtDtos():" + ex);
                throw new Exception("Exception in OOServiceImpl.getMcsPermitAxleWgtDtos():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getMcsPermitAxleWgtDtos()");

            return mcsPermitAxleWgtDtos;
        }

        #endregion

        #region ODLoadDimensionService Impl

        /// <summary>
        /// Returns the load-dimension record for LoadUId. SeasonalValidation and
        /// GetSingleTripRestrictionDates run the same service call directly.
        /// </summary>
        public McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId)
        {
            logger.debug("Entering OOServiceImpl.fetchLoadDimensionRecord()");

            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;

            try
            {
                mcsPermitOdowLoadDimDto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(LoadUId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.fetchLoadDimensionRecord():" + ex);
                throw new Exception("Exception in OOServiceImpl.fetchLoadDimensionRecord():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.fetchLoadDimensionRecord()");

            return mcsPermitOdowLoadDimDto;
        }

        #endregion

        #region PermitTypeService Impl

        /// <summary>
        /// Looks up one permit-type definition by jurisdiction, permit code and permit sequence
        /// number.
        /// </summary>
        public CdPermitTypesDto getCdPermitTypesDto(string baseJuris, string permitCd, int permitSequenceno)
        {
            logger.debug("Entering OOServiceImpl.getCdPermitTypesDto()");

            CdPermitTypesDto cdPermitTypesDto = null;

            try
            {
                cdPermitTypesDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(baseJuris, permitCd, permitSequenceno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getCdPermitTypesDto():" + ex);
                throw new Exception("Exception in OOServiceImpl.getCdPermitTypesDto():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getCdPermitTypesDto()");

            return cdPermitTypesDto;
        }

        #endregion

        #region MCS PermitRouteService Impl

        /// <summary>
        /// Inserts a route using a session context built from the request VO, then copies the
        /// generated route UID, sequence number and success flag back onto that same VO. Unlike
        /// InsertRoute, it opens no TransactionScope and does not set PermitMm, Can or
        /// PermitCategory on the context.
        /// </summary>
        public RouteRequestResponseVO insertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO)
        {
            logger.debug("Entering OOServiceImpl.insertRoute()");

            try
            {
                int routeUid = 0;
                int routeSeqNbr = 0;
                bool IsSucceed = false;

                SessionContext context = new SessionContext();
                context.PermitAccountNo = routeRequestResponseVO.PermitAccountNo;
                context.PermitCd = routeRequestResponseVO.PermitCd;
                context.PermitCcYy = routeRequestResponseVO.PermitCcYy;
                context.PermitSupSeqNo = routeRequestResponseVO.PermitSupSeqNo;
                context.SupplementNbr = routeRequestResponseVO.SupplementNbr;
                context.setTransectionId(routeRequestResponseVO.TransectionId);
                context.setSessionNbr(routeRequestResponseVO.SessionNo);

                // The user id is normalized to upper case without surrounding spaces; a null
                // UserId throws before the insert is attempted.
                context.UserId = routeRequestResponseVO.UserId.ToUpper().Trim();
                context.OfficeId = routeRequestResponseVO.OfficeId;

                // The three ref values start at 0, 0 and false, and the VO receives those defaults
                // for any value the route service leaves untouched.
                odowServiceLocator.getMcsPermitRouteService().insertRoute(mcsPermitRouteDto, context, ref routeUid, ref routeSeqNbr, ref IsSucceed);
                routeRequestResponseVO.RouteUid = routeUid;
                routeRequestResponseVO.RouteSeqNbr = routeSeqNbr;
                routeRequestResponseVO.IsSucceed = IsSucceed;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.insertRoute():" + ex);
                throw new Exception("Exception in OOServiceImpl.insertRoute():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.insertRoute()");

            return routeRequestResponseVO;
        }

        /// <summary>
        /// In order to restricttion  for leap year they use date range instead startdate only
        /// </summary>
        /// <param name="mcsPermitRouteDto"></param>
        /// <param name="routeRequestResponseVO"></param>
        /// <returns></returns>
        public RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO,RestrictionRangeDatesVo restrictionRangeDatesVo)
        {
            // Inserts a route and, in the same transaction, updates the permit for single-category
            // permits and the work queue when the supplement has one. The restriction ranges,
            // normally the output of GetSingleTripRestrictionDates, become the permit's
            // effective/expiry windows.
            logger.debug("Entering OOServiceAsmxImpl.insertRoute()");

            try
            {
                TransLog transLog = new TransLog();
                int routeUid = 0;
                int routeSeqNbr = 0;
                bool IsSucceed = false;

                SessionContext context = new SessionContext();
                context.PermitAccountNo = routeRequestResponseVO.PermitAccountNo;
                // Can is set to the permit account number as well, so downstream code that reads
                // either field sees the same account.
                context.Can = routeRequestResponseVO.PermitAccountNo;
                context.PermitCd = routeRequestResponseVO.PermitCd;
                context.PermitCcYy = routeRequestResponseVO.PermitCcYy;
                context.PermitSupSeqNo = routeRequestResponseVO.PermitSupSeqNo;
                context.SupplementNbr = routeRequestResponseVO.SupplementNbr;
                context.PermitMm = routeRequestResponseVO.PermitMm;
                context.setTransectionId(routeRequestResponseVO.TransectionId);
                context.setSessionNbr(routeRequestResponseVO.SessionNo);
                context.UserId = routeRequestResponseVO.UserId.ToUpper().Trim();
                context.OfficeId = routeRequestResponseVO.OfficeId;
                // The category is derived from the permit code and picks the single-permit branch
                // below.
                context.PermitCategory = PermitServiceUtil.getPermitCategory(routeRequestResponseVO.PermitCd);
                int accountNbr = context.PermitAccountNo;
                string permitCd = context.PermitCd;
                short Ccyy = context.PermitCcYy;
                short permitMm = context.PermitMm;
                int supplimentSeqNo = context.PermitSupSeqNo;
                short suppNbr = context.SupplementNbr;

                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                // The route insert, permit date update, history, work-queue update and translog
                // rows all commit or roll back together under this scope.
                using (TransactionScope cope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // The route is inserted first, so a failure in the permit or workflow updates
                    // below also undoes the route.
                    odowServiceLocator.getMcsPermitRouteService().insertRoute(mcsPermitRouteDto, context, ref routeUid, ref routeSeqNbr, ref IsSucceed);
                    // Only permits in the SINGLE category get their dates rewritten from the
                    // restriction ranges; other categories skip straight to the workflow step.
                    if (StringUtil.equalsIgnoreCase (context.PermitCategory,ODOWConstants.PermitCategory.SINGLE))
                    {
                        ODPermitDao permitdao = odowDaoFactory.getPermitDao();
                        // permitDtoAfr is constructed from the permit as read, before any date
                        // field changes. It is logged as the B entry and later passed as the first
                        // argument of insertPermitHistIfChanged, while permitDtoBfr is the object
                        // that receives the new dates.
                        ODPermitDto permitDtoBfr = permitdao.getPermitDto(accountNbr, permitCd, Ccyy, supplimentSeqNo, permitMm);
                        ODPermitDto permitDtoAfr = new ODPermitDto(permitDtoBfr);
                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, permitDtoAfr.getString());
                        /*add the effective date and expiration date*/
                        permitDtoBfr.PermitEffDT = AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[0]);
                        // The first start date is always read, so StartDateList needs at least one
                        // entry; an empty list throws and rolls everything back. A missing first
                        // end date stores DateTime.MinValue as the expiry.
                        if (restrictionRangeDatesVo.EndDateList.Count > 0)
                            permitDtoBfr.PermitExpDT = AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[0]);
                        else
                            permitDtoBfr.PermitExpDT = DateTime.MinValue;

                        // The second and third windows each need a matching end date at the same
                        // index. For starts [a, b] and ends [c, d], window 2 becomes (b, d) and
                        // window 3 is cleared to MinValue; any ranges beyond the third are not
                        // stored.
                        if (restrictionRangeDatesVo.StartDateList.Count > 1)
                        {
                            permitDtoBfr.PermitEffDt2 = AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[1]);
                            permitDtoBfr.PermitExpDt2 = AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[1]);
                        }
                        else
                        {
                            permitDtoBfr.PermitEffDt2 = DateTime.MinValue;
                            permitDtoBfr.PermitExpDt2 = DateTime.MinValue;
                        }
                        // Third window, same rule as above: it is filled only when at least three
                        // start dates exist, otherwise both fields are cleared.
                        if (restrictionRangeDatesVo.StartDateList.Count > 2)
                        {
                            permitDtoBfr.PermitEffDt3 = AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[2]);
                            permitDtoBfr.PermitExpDt3 = AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[2]);
                        }
                        else
                        {
                            permitDtoBfr.PermitEffDt3 = DateTime.MinValue;
                            permitDtoBfr.PermitExpDt3 = DateTime.MinValue;
                        }
                        // LastUpdUserId comes from the context, which was already upper-cased and
                        // trimmed when the context was built.
                        permitDtoBfr.LastUpdTs = DateTime.Now;
                        permitDtoBfr.LastUpdUserId = context.UserId;
                        permitDtoBfr.OfficeId = context.OfficeId;
                        // The updated permit is written, then logged as the A entry, so the
                        // translog holds the before and after states of this update in that order.
                        permitdao.updateMcsPermitOdowDto(permitDtoBfr);

                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, permitDtoBfr.getString());

                        // Passes the pre-update object and the updated object to the permit
                        // service, which decides whether a history row is needed.
                        odowServiceLocator.getPermitService().insertPermitHistIfChanged(permitDtoAfr, permitDtoBfr, TransLog.BLANK, context);

                      
                    }
                    // WorkFlow Updation
                    // Update McsCdWorkqueueDto
                    // Update McsQueueassignment
                    // Update the Permit_App_status
                    #region Changes for work flow
                    ODSupplementDto osd = odowDaoFactory.getODSupplementDao().getSupplement(accountNbr, permitCd,Ccyy,supplimentSeqNo, suppNbr, permitMm);
                    // The supplement is read through the DAO after the route insert. The workflow
                    // step runs only when the supplement has a positive QueueId; a missing
                    // supplement throws and rolls back the transaction.
                    if (osd.QueueId > 0)
                    {

                        // The permit is read again here, after any single-permit date update
                        // above, rather than reusing permitDtoBfr; this branch also runs for
                        // non-single permits.
                        ODPermitDto oPD = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCd, Ccyy, supplimentSeqNo, permitMm);
                       
                        ODWorkQueueService oDWorkQueueService = odowServiceLocator.getODWorkQueueService();
                        ODWorkQueueDto oDWorkQueueDto = oDWorkQueueService.getWorkQueueDto(osd.QueueId);
                        // The work-queue entry is set to status IA and stamped with the
                        // upper-cased user and the session office before it is saved.
                        oDWorkQueueDto.Status = "IA";
                        oDWorkQueueDto.LastUpdTs = DateTime.Now;
                        oDWorkQueueDto.LastUpdUserId = context.getUserId().ToUpper();
                        oDWorkQueueDto.OfficeId = context.OfficeId;
                        oDWorkQueueService.updateWorkQueue(context, oDWorkQueueDto);
                       
                        // This B entry records the permit before its application status changes,
                        // and the A entry below records it after.
                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, oPD.getString());

                        // The application status becomes NS, dated now.
                        oPD.PermitAppStatus = "NS";
                        oPD.AppStatusDate = DateTime.Now;
                        oPD.setLastUpdTs(DateTime.Now);
                        oPD.setLastUpdUserId(context.getUserId().ToUpper());
                        // UpdateForWorkflow takes its key values from the permit that was just
                        // read, so the row updated is the same one fetched above.
                        odowDaoFactory.getPermitDao().UpdateForWorkflow(oPD.AccountNbr, oPD.PermitCD, oPD.PermitCCYY, oPD.SeqNbr, oPD,oPD.PermitMm);

                        transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, oPD.getString());
               
                    }
                    #endregion
                    cope.Complete();
                    // The restriction ranges stored on UtilSettings.SessionContext are cleared
                    // only on the success path; if an exception is thrown earlier, they stay set.
                    UtilSettings.SessionContext.RestrictionRangeDates = null;
                }
                // These copies run after the using block has disposed the scope, that is, after
                // the commit.
                routeRequestResponseVO.RouteUid = routeUid;
                routeRequestResponseVO.RouteSeqNbr = routeSeqNbr;
                routeRequestResponseVO.IsSucceed = IsSucceed;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceAsmxImpl.insertRoute():" + ex);
                throw new Exception("Exception in OOServiceAsmxImpl.insertRoute():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceAsmxImpl.insertRoute()");

            return routeRequestResponseVO;
        }


        /// <summary>
        /// Returns the route DTO that the route service selects for routeUid.
        /// </summary>
        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering OOServiceImpl.getMaxMcsPermitRouteDto()");

            McsPermitRouteDto result = null;

            try
            {
                result = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(routeUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getMaxMcsPermitRouteDto():" + ex);
                throw new Exception("Exception in OOServiceImpl.getMaxMcsPermitRouteDto():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getMaxMcsPermitRouteDto()");

            return result;
        }

        /// <summary>
        /// This method is used to validate and get the result from the special condition validation
        /// </summary>
        /// <param name="routeRequestResponseVO"></param>
        /// <param name="ReducedLoadRestriction"></param>
        /// <param name="LoadRestrictedHighway"></param>
        /// <returns></returns>
        public List<List<string>> SeasonalValidation(RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway)
        {
            //Variable declaration and Initialization
            List<List<string>> lstSpecialCondition = new List<List<string>>();
            // Runs the seasonal special-condition checks for the permit identified by the VO and
            // returns the rows of messages from ValidateSeasonalxml. There is no try/catch or
            // logging here, so service exceptions reach the caller unwrapped.
            SessionContext sessionContext = new SessionContext();
            sessionContext.PermitAccountNo = routeRequestResponseVO.PermitAccountNo;
            sessionContext.PermitCd = routeRequestResponseVO.PermitCd;
            sessionContext.PermitCcYy = routeRequestResponseVO.PermitCcYy;
            sessionContext.PermitSupSeqNo = routeRequestResponseVO.PermitSupSeqNo;
            sessionContext.SupplementNbr = routeRequestResponseVO.SupplementNbr;
            sessionContext.PermitMm = routeRequestResponseVO.PermitMm;
            // The language preference is fixed to E rather than taken from the request, and it
            // drives the load-chart lookup below.
            sessionContext.UserLanguagePref = "E";
            sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(sessionContext.getPermitCd());
            // This new DTO, the new list and the language setting are only starting values; the
            // load-dimension DTO and the chart list are replaced by service results below.
            McsPermitOdowLoadDimDto newMcsPermitOdowLoadDimDto = new McsPermitOdowLoadDimDto();
            ODSupplementService odps = odowServiceLocator.getODSupplementService();
            List<PermitLoadChartValDtoVo> lstPermitLoadValues = new List<PermitLoadChartValDtoVo>();
            SpecialConditionService scs = odowServiceLocator.GetSpecialConditionService();


            //Retreive supplement to get LdUid value
            ODSupplementDto odSuppDto = odps.getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd,sessionContext.PermitCcYy , sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);

            //Retreive  mcspermitodowloaddim to get 
            newMcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSuppDto.LdUid);

            //Retreive Loadchart Values to get  MaxSuppValue and MoveSuppValue
            lstPermitLoadValues = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, sessionContext.PermitCd, odSuppDto.PermitDefSeqNbr, newMcsPermitOdowLoadDimDto.LoadChartUid, sessionContext.UserLanguagePref);

            //Method to Validate Special Condition Messages
            lstSpecialCondition = scs.ValidateSeasonalxml(sessionContext, odSuppDto, newMcsPermitOdowLoadDimDto, lstPermitLoadValues, ReducedLoadRestriction, LoadRestrictedHighway);

            // The chain is supplement, then its LdUid, then the load-dimension record, whose
            // LoadChartUid together with the supplement's PermitDefSeqNbr selects the chart values
            // that are validated. A missing supplement or load-dimension record throws before
            // validation.
            return lstSpecialCondition;
        }
        #endregion

        #region PermitService Impl

        /// <summary>
        /// Pass-through permit lookup keyed by account, code, year, sequence and month.
        /// </summary>
        public ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, short permitMm)
        {
            logger.debug("Entering OOServiceImpl.getPermitDto()");

            ODPermitDto ODPermitDto = null;

            try
            {
                ODPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(accountNo, permitCode, year, seqNo, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getPermitDto():" + ex);
                throw new Exception("Exception in OOServiceImpl.getPermitDto():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getPermitDto()");

            return ODPermitDto;
        }

        /// <summary>
        /// Returns one page of the account's permits and reports the full count through totalCount.
        /// from is inclusive and to is exclusive.
        /// </summary>
        public List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int accountNo, int from, int to, ref  int totalCount)
        {
            logger.debug("Entering OOServiceImpl.getPermitDtoListByPermitAccountNbr()");

            List<ODPermitDto> result = null;

            try
            {
            
                // All permits for the account are fetched first; paging is applied in memory
                // afterwards.
                result=odowServiceLocator.getPermitService().getPermitDtoListByPermitAccountNbr(accountNo);
                // totalCount is set before slicing, so the caller always gets the unpaged size.
                totalCount = result.Count;
                // With 25 permits: from 10 and to 20 returns items 10 to 19; from 10 and to 30
                // returns items 10 to 24; from 25 or higher returns an empty list. A negative
                // from, or a to smaller than from while to is below the total, makes GetRange
                // throw.
                if (from >= totalCount)
                    result = new List<ODPermitDto>();
                else if (totalCount > to)
                    result = result.GetRange(from, to-from );
                else
                    result = result.GetRange(from, totalCount-from );
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getPermitDtoListByPermitAccountNbr():" + ex);
                throw new Exception("Exception in OOServiceImpl.getPermitDtoListByPermitAccountNbr():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getPermitDtoListByPermitAccountNbr()");

            return result;
        }
        /// <summary>
        /// Returns the next sequence number the permit service gives for this account and permit
        /// code.
        /// </summary>
        public int getNewSeqNbr(int accountNo, string PermitCd)
        {
            logger.debug("Entering OOServiceImpl.getNewSeqNbr()");

            int result = 0;

            try
            {
                result = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getNewSeqNbr(accountNo, PermitCd);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getNewSeqNbr():" + ex);
                throw new Exception("Exception in OOServiceImpl.getNewSeqNbr():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getNewSeqNbr()");

            return result;
        }
        #endregion
         #region Permit Hist Service Impl

        /// <summary>
        /// Returns the first history DTO the permit service returns for these keys, or null when
        /// the list is empty. Unlike most methods here it has no logging and does not wrap
        /// exceptions.
        /// </summary>
        public ODPermitHistDto getPermitHistDtos(int accountNo, string permitCode, short year, int seqNo, short permitMm,short supNbr)
        {


            ODPermitHistDto permitHistDto = null;
          
                List<ODPermitHistDto> lstPermitHistDtos = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitHistDtos(accountNo, permitCode, year, seqNo, permitMm,supNbr);
                if (lstPermitHistDtos.Count > 0)
                    permitHistDto = lstPermitHistDtos[0];

            return permitHistDto;
        }




        #endregion

        #region Payment Service Impl

        /// <summary>
        /// Cancels a payment by backing out the request's service transaction. Unlike the other
        /// wrappers, exceptions from the lookup or back-out are not rethrown: the response always
        /// comes back, with ErrorMsg set and ErrorCode 1 on any error.
        /// </summary>
        public CancelPaymentResponseDto cancelPaymentFromWebService(CancelPaymentRequestDto request)
        {
            AppErrors errors = new AppErrors();
            CancelPaymentResponseDto response = new CancelPaymentResponseDto();

            //Call translog webService to cancel a transaction
            SessionContext sessionContext = UtilSettings.SessionContext;
            // This setup runs before the try block. It starts from UtilSettings.SessionContext
            // instead of a new SessionContext, so whatever else that context holds is kept, and a
            // null UserId here throws to the caller.
            sessionContext.WorkstationId = request.WorkStationId;
            sessionContext.UserId = request.UserId.ToUpper().Trim();
            sessionContext.setTransectionId(request.SrvcTransId);
            sessionContext.setUserLanguagePref(request.UserLanguagePref);
            sessionContext.setipAddress(request.Ipaddress);
            sessionContext.setOfficeId(request.OfficeId);

            try
            {
                ODSupplementDto odSupStart = odowServiceLocator.getODSupplementService().getSupplemetDetails(request.InvoiceNbr);
                // When the invoice maps to a supplement, every permit key, the application and
                // permit numbers and the category are copied in, and the back-out runs under the
                // micro-payment program group.
                if (odSupStart != null)
                {
                    sessionContext.setAccountNumber(odSupStart.AccountNbr);
                    sessionContext.setPermitAccountNo(odSupStart.AccountNbr);
                    sessionContext.setSessionNbr(odSupStart.SessionNbr);
                    sessionContext.setPermitCcYy(odSupStart.PermitYear);
                    sessionContext.setPermitCd(odSupStart.PermitCode);
                    sessionContext.setPermitSupSeqNo(odSupStart.SupplimentSeqNbr);
                    sessionContext.setSupplementNbr(odSupStart.SuppNbr);
                    sessionContext.ApplNbr = odSupStart.ApplicationNbr;
                    sessionContext.PermitNo = odSupStart.PermitNbr;
                    sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(odSupStart.PermitCode);
                    sessionContext.PermitSeqNbr = odSupStart.PermitDefSeqNbr;
                    sessionContext.PermitMm = odSupStart.PermitMm;
                    errors = odowServiceLocator.getTransLogService().backOutOdow(request.SrvcTransId, TransLog.MICRO_PAYMENT_PROCESS, sessionContext, "", UtilSettings.BaseJuris,null);
                }
                else
                {
                    // Without a supplement, the back-out runs with only the request's session id
                    // and an empty program group.
                    Hashtable hsParams = new Hashtable();
                    sessionContext.SessionNbr = request.SessionId;
                    errors = odowServiceLocator.getTransLogService().backOutOdow(request.SrvcTransId, "", sessionContext, "", UtilSettings.BaseJuris, null);
                }
                // Back-out errors are not thrown either: they are flattened into ErrorMsg and
                // flagged with ErrorCode 1.
                if (AppUtil.extractErrors(errors) != null)
                {
                    response.ErrorMsg = AppUtil.extractString(errors);
                    response.ErrorCode = 1;
                }
            }
            catch (Exception ex)
            {
                response.ErrorMsg = ex.Message;
                response.ErrorCode = 1;
            }
            return response;
        }
        /// <summary>
        /// Returns the STATUS entry of the validation result, cast to string; a value of another
        /// type makes the cast throw, and that exception is wrapped.
        /// </summary>
        public String validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId)
        {
            logger.debug("Entering OOServiceImpl.validateForcancelPayment()");

            String result = "";

            try
            {
                result = (string)odowServiceLocator.getTransLogService().validateForcancelPayment(invoiceDtos, cartId).get("STATUS");
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.validateForcancelPayment():" + ex);
                throw new Exception("Exception in OOServiceImpl.validateForcancelPayment():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.validateForcancelPayment()");

            return result;
        }

        #endregion
         #region Permit Load chart ValDtoVo
        /// <summary>
        /// The chart values are looked up by jurisdiction, permit code, sequence number, chart UID
        /// and language preference. Its log lines carry the name RoutingServiceImpl.
        /// </summary>
        public List<PermitLoadChartValDtoVo> getAllPermitLoadChartVos(int accountNo, string permitCode, int year, int seqNo, string baseJur,int loadChartUid,string userlangPref)
        {
            logger.debug("Entering RoutingServiceImpl.getAllPermitLoadChartVos()");

            List<PermitLoadChartValDtoVo> result = new List<PermitLoadChartValDtoVo>();

            try
            {
                result = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(baseJur, permitCode, seqNo,loadChartUid , userlangPref);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in RoutingServiceImpl.getAllPermitLoadChartVos():" + ex);
                throw new Exception("Exception in RoutingServiceImpl.getAllPermitLoadChartVos():" + ex.Message, ex);
            }

            logger.debug("Exiting RoutingServiceImpl.getAllPermitLoadChartVos()");

            return result;
        }
        #endregion



        /// <summary>
        /// Returns the DTO that getPrevPermitDtoMaxEffDT of the permit service gives for this
        /// account, code, sequence and supplement number.
        /// </summary>
        public ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitcd, int seqno, short supNo)
        {
            logger.debug("Entering OOServiceImpl.getPrevPermitDtoMaxEffDT()");

            ODPermitDto dto = null;

            try
            {
                dto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(accountNo, permitcd, seqno, supNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getPrevPermitDtoMaxEffDT():" + ex);
                throw new Exception("Exception in OOServiceImpl.getPrevPermitDtoMaxEffDT():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getPrevPermitDtoMaxEffDT()");

            return dto;
        }
        /// <summary>
        /// Pass-through supplement lookup by invoice number.
        /// </summary>
        public ODSupplementDto getSupplementByInvoiceNo(int invoiceNo)
        
        {
            logger.debug("Entering OOServiceImpl.getSupplementByInvoiceNo()");

            ODSupplementDto ODSupplementDto = null;

            try
            {
                ODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementByInvoiceNo(invoiceNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getSupplementByInvoiceNo():" + ex);
                throw new Exception("Exception in OOServiceImpl.getSupplementByInvoiceNo():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getSupplementByInvoiceNo()");

            return ODSupplementDto;
        }

        /// <summary>
        /// Looks up a fee type. The dictionary exists only so the fatal log can print the input
        /// through StringUtil.GiveStringOfParas.
        /// </summary>
        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType)
        {
            logger.debug("Entering OOServiceImpl.getCdPermitFeeTypeDto()");

            Dictionary<string, object> hashTable1 = new Dictionary<string, object>();
            hashTable1.Add("permitFeeType", (object)permitFeeType);

            CdPermitFeeTypeDto feeDto = null;

            try
            {
                feeDto = PermitServiceLayer.Service.odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(permitFeeType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getCdPermitFeeTypeDto()-Data[" + StringUtil.GiveStringOfParas(hashTable1) + "]" + ex.Message, ex);
                throw new Exception("Exception in OOServiceImpl.getCdPermitFeeTypeDto()" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getCdPermitFeeTypeDto()");

            return feeDto;
        }

        /// <summary>
        /// Returns the permit-type menu list for the jurisdiction; the parameter dictionary serves
        /// the failure log only.
        /// </summary>
        public List<CdPermitTypesDto> getPermitTypes(string baseJuris)
        {
            logger.debug("Entering in PermitTypeserviceImpl.getPermitTypes()");

            Dictionary<string, object> hashTable1 = new Dictionary<string, object>();
            hashTable1.Add("baseJuris", (object)baseJuris);

            List<CdPermitTypesDto> cdPermitTypesList = new List<CdPermitTypesDto>();

            try
            {
                cdPermitTypesList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(baseJuris);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitTypeserviceImpl.getPermitTypes()-Data[" + StringUtil.GiveStringOfParas(hashTable1) + "]" + ex.Message, ex);
                throw new Exception("Exception in PermitTypeserviceImpl.getPermitTypes()" + ex.Message, ex);
            }

            logger.debug("Ending of PermitTypeserviceImpl.getPermitTypes()");

            return cdPermitTypesList;
        }

        /// <summary>
        /// Reads the customer list straight from the service-provider DAO, without going through a
        /// service.
        /// </summary>
        public  List<string> getCustomerByUserId(string UserId)
        {
            logger.debug("Entering in PermitTypeserviceImpl.getPermitTypes()");

            Dictionary<string, object> hashTable1 = new Dictionary<string, object>();
            hashTable1.Add("UserId", UserId);

            List<string> customerList = new List<string>();

            try
            {
                customerList = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitSrvcProviderDao().getCustomerByUserId(UserId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitTypeserviceImpl.getCustomerByUserId()-Data[" + StringUtil.GiveStringOfParas(hashTable1) + "]" + ex.Message, ex);
                throw new Exception("Exception in PermitTypeserviceImpl.getCustomerByUserId()" + ex.Message, ex);
            }

            logger.debug("Ending of PermitTypeserviceImpl.getCustomerByUserId()");

            return customerList;
        }

        #region ODOnlineBatchProcess Service Impl

        /// <summary>
        /// Starts a batch task and returns the service's DTO. There is no logging or wrapping, so
        /// exceptions pass through as thrown.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode)
        {
            return PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().batchProcessStartTask(context, batchProcessCode);
        }

        /// <summary>
        /// The batch logger's common message is processed and displayed before the task is closed,
        /// so the log output comes out even if closing the task then throws.
        /// </summary>
        public void batchProcessEndTask(SessionContext context, bool successFlag, string batchProcessCode, int batchId, BatchLogger batchLogger)
        {
            batchLogger.CommonProcess(batchLogger.CommonMessage);
            batchLogger.DisplayLog();
            PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().batchProcessEndTask(context, successFlag, batchProcessCode, batchId);
        }

        /// <summary>
        /// Records one activity line against the batch process DTO.
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, string activity)
        {
            PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().insertBatchProcessDetail(batchProcessDto, activity);
        }

        #endregion

        #region PermitSrvcProvider Service Impl

        /// <summary>
        /// The failure log here includes the parameter data and the message but not the full
        /// exception text; the thrown wrapper still carries the original as InnerException.
        /// </summary>
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            logger.debug("Entering OOServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr()");

            Dictionary<string, object> hashTable1 = new Dictionary<string, object>();
            hashTable1.Add("accountNbr", (object)accountNbr);

            List<McsPermitSrvcProviderDto> sPDtos = new List<McsPermitSrvcProviderDto>();

            try
            {
                sPDtos = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitSrvcProviderService().getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr()-Data[" + StringUtil.GiveStringOfParas(hashTable1) + "]:" + ex.Message);
                throw new Exception("Exception in OOServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr():" + ex.Message, ex);
            }
            return sPDtos;
        }

        #endregion

        #region Get NoOfIdentical Permit ServiceImpl

        /// <summary>
        /// Returns the map the permit service builds from the given invoice numbers.
        /// </summary>
        public Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos)
        {
            logger.debug("Entering OOServiceImpl.getNoOfIdenticalPermit()");

            Dictionary<int, int> result = new Dictionary<int, int>();

            try
            {
                result = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getNoOfIdenticalPermit(invoiceNos);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getNoOfIdenticalPermit():" + ex);
                throw new Exception("Exception in OOServiceImpl.getNoOfIdenticalPermit():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getNoOfIdenticalPermit()");

            return result;
        }

        #endregion

        #region Get SupplementDtos By FinancialTransId ServiceImpl

        /// <summary>
        /// Returns the supplements tied to one financial transaction. Its log lines name
        /// ODPermitServiceImpl.
        /// </summary>
        public List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId)
        {

            List<ODSupplementDto> supplementDtos = new List<ODSupplementDto>();
            logger.debug("Entering ODPermitServiceImpl.getSupplementDtosByFinancialTrans()");
            try
            {
                supplementDtos = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementDtosByFinancialTrans(financialTransId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getSupplementDtosByFinancialTrans():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getSupplementDtosByFinancialTrans():" + ex.Message, ex);
            }

            logger.debug("Exiting ODPermitServiceImpl.getSupplementDtosByFinancialTrans()");

            return supplementDtos;
        }

        #endregion

        #region McsPermitContacts Service Impl

        /// <summary>
        /// This method gets all PermitContactsDtos for the accountUid and clientUid
        /// </summary>
        /// <param name="clientId" >Account NBR</param>
        /// <param name="clientUid" >Account UID</param>
        /// <returns><see cref="List"/>All contact dtos associated with the accuntUid and clientUid</returns>

        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid)
        {
            // Returns the contacts for the account number and UID pair. Unlike most wrappers,
            // failures are rethrown as DaoException, still with the original as InnerException.
            logger.debug("Entering in OOServiceImpl.getMcsPermitContactsDtoByAccountUid()");

            List<McsPermitContactsDto> dtos = new List<McsPermitContactsDto>();

            Dictionary<string, object> hashTable = new Dictionary<string, object>();
            hashTable.Add("clientId", (object)clientId);
            hashTable.Add("clientUid", (object)clientUid);

            try
            {
                dtos = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(clientId, clientUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching OOServiceImpl.getMcsPermitContactsDtoByAccountUid() -Data[" + StringUtil.GiveStringOfParas(hashTable) + "]" + ex.Message, ex);
                throw new DaoException("Exception while OOServiceImpl.getMcsPermitContactsDtoByAccountUid() from database." + ex.Message, ex);
            }

            logger.debug("Ending OOServiceImpl.getMcsPermitContactsDtoByAccountUid()");
            return dtos;

        }

        /// <summary>
        /// This method is used to insert the new McsPermitContacts for the account (CAN).
        /// This has been modified to make it Web Service.
        /// </summary>
        /// <param name="McsPermitContactsDtos"><see cref="List"/>The contacts dtos to be inserted</param>
        /// <param name="entClientDto" ><see cref="EntClientDto"/>The Enterprise Client BO from the Enterprise Service Broker</param>
        /// <param name="context" ><see cref="SessionContext"/>The Session Context</param>

        /// <returns>There will not be any return values</returns>
        public void insertMcsPermitContactsDtoList(List<McsPermitContactsDto> mcsPermitContactsDtoList, EntClientDto entClientDto, SessionContext context)
        {
            // Gives every contact in the list the client's account number and UID, a new contact
            // UID from the sequence and a positional type code, then inserts it. The DTOs are
            // changed in place, an empty list inserts nothing, and no TransactionScope is opened
            // here.
            logger.debug("Entering in OOServiceImpl.insertMcsPermitContactsDto()");

            try
            {

                String contactTypeInd = "S";

                for (int i = 0; i < mcsPermitContactsDtoList.Count; i++)
                {
                    mcsPermitContactsDtoList[i].AccountNbr = entClientDto.can;
                    mcsPermitContactsDtoList[i].AccountUid = entClientDto.uid;
                    // The type code is S plus the 1-based position: three contacts become S1, S2
                    // and S3, whatever codes they arrived with.
                    mcsPermitContactsDtoList[i].ContactTypeInd = contactTypeInd + (i + 1).ToString();
                    mcsPermitContactsDtoList[i].ContactUid = odowDaoFactory.getMcsPermitContactsDao().getContactUidSeqId();
                    mcsPermitContactsDtoList[i].LastUpdTs = System.DateTime.Now;
                    mcsPermitContactsDtoList[i].LastUpdUserid = context.UserId;
                    mcsPermitContactsDtoList[i].OfficeId = context.OfficeId;
                    odowDaoFactory.getMcsPermitContactsDao().insertMcsPermitContactsDto(mcsPermitContactsDtoList[i]);
                }
            }
            catch (Exception ex)
            {
                // On failure the whole list is dumped through StringUtil.InvokeMethods in the
                // fatal log, and the error is rethrown as DaoException.
                logger.fatal("Exception in fetching OOServiceImpl.insertMcsPermitContactsDto() -Data[" + StringUtil.InvokeMethods(mcsPermitContactsDtoList) + "]" + ex.Message, ex);
                throw new DaoException("Exception while OOServiceImpl.insertMcsPermitContactsDto() from database." + ex.Message, ex);
            }

            logger.debug("Ending OOServiceImpl.getMcsPermitAddrDtosByAccountNbr()");

            
        }

        #endregion

        #region Get InvoiceNosByServiceProvider Service Impl

        /// <summary>
        /// Returns the service's map for the given invoice numbers and service-provider account.
        /// </summary>
        public Dictionary<int,bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan)
        {
            logger.debug("Entering OOServiceImpl.getInvoiceNosByServiceProvider()");

            Dictionary<int, bool> invoiceNosByServiceProvider = new Dictionary<int, bool>();

            try
            {
                invoiceNosByServiceProvider = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getInvoiceNosByServiceProvider(invoiceNos, srvcProviderCan);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getInvoiceNosByServiceProvider():" + ex);
                throw new Exception("Exception in OOServiceImpl.getInvoiceNosByServiceProvider():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getInvoiceNosByServiceProvider()");

            return invoiceNosByServiceProvider;
        }

        #endregion

        #region Permit Definition Service Impl

        /// <summary>
        /// Reads the permit definition straight from the DAO by jurisdiction, code, property id and
        /// permit sequence.
        /// </summary>
        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr)
        {
            logger.debug("Entering OOServiceImpl.getCdPermitDefinitionDto()");

            CdPermitDefinitionDto cdPermDTo = null;

            try
            {
                cdPermDTo = odowDaoFactory.getCdPermitDefinitionDao().getCdPermitDefinitionDto(baseJuris, permitCode, propId,PermitSeqNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getCdPermitDefinitionDto():" + ex);
                throw new Exception("Exception in OOServiceImpl.getCdPermitDefinitionDto():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getCdPermitDefinitionDto()");

            return cdPermDTo;
        }

        #endregion
        #region Restriction Service Impl
        public RestrictionRangeDatesVo GetSingleTripRestrictionDates(DateTime startdate, McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo , short PermitCcYy , short PermitMm  , short SupplementNbr   , int PermitSupSeqNo )
        {
            // Works out the single-trip travel windows starting at startdate and returns them as
            // formatted start and end string lists, which are the input InsertRoute expects. On a
            // validation error it returns only startdate as a start, no end dates, and the error
            // text.
            RestrictionRangeDatesVo restrictionRange = new RestrictionRangeDatesVo();
            SessionContext context = new SessionContext();
            context.UserId = userid;
            context.UserLanguagePref = userLanguagePrefrance;
            context.OfficeId = officeid;
            context.PermitCd = PermitCd;
            context.PermitAccountNo = PermitAccountNo;
            context.Can = PermitAccountNo;
            context.PermitCcYy = PermitCcYy;
            context.PermitMm = PermitMm;
            context.SupplementNbr = SupplementNbr;
            context.PermitSupSeqNo  = PermitSupSeqNo;
            context.PermitSeqNbr = PermitSeqNbr;
            // The language preference is also written to UtilSettings.SessionContext, not only to
            // the local context; that change remains after this call.
            UtilSettings.SessionContext.setUserLanguagePref(userLanguagePrefrance);
            AppErrors apperrors = new AppErrors();
            List<DateTime> validStart = new List<DateTime>();
            List<DateTime> validEnd = new List<DateTime>();
            bool leapYearsingletrip = false;
            McsPermitOdowLoadDimDto newLoadDim = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(ldUid);
            PermitServiceLayer.Service.ODPermitService permitService = odowServiceLocator.getPermitService();
            // The maximum duration comes from the start date and the route, and it bounds the date
            // calculation below.
            int maxDim = permitService.getSinglePermitDuration(startdate, mcsPermitRouteDto);

   
            var permitDto =permitService.getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);
            // Only a WeekendTravelF value of exactly Y turns weekend travel on; any other value,
            // including lower-case y, turns it off.
            var isWeekending = (permitDto.WeekendTravelF == "Y" ? true : false);
            // Returns a date-to-flag map and may add errors to apperrors; the permit's lane type,
            // session context and weekend flag all feed the calculation.
            Dictionary<DateTime, bool> isSingleTrip = permitService.getSinglePermitDurationDates(startdate, newLoadDim, maxDim, out leapYearsingletrip, true, apperrors, mcsPermitRouteDto.LaneType, context, isWeekending);

            // On error the start list becomes just [startdate] and the end list stays empty, so
            // InsertRoute would store that start with a MinValue expiry and clear the other
            // windows.
            if (AppUtil.extractErrors(apperrors) != null)
            {
                validStart.Add(startdate);
                restrictionRange.Errormsg = AppUtil.extractString(apperrors);

            }
            else
                permitService.getSingleTripStartDateEndDateList(isSingleTrip, out validStart, out validEnd);
            // SpecifyKind only relabels the values as UTC; the clock time is not shifted, so 08:00
            // local stays 08:00 marked as UTC.
            for (int i = 0; i < validStart.Count; i++)
                validStart[i] = DateTime.SpecifyKind(validStart[i], DateTimeKind.Utc);
            for (int i = 0; i < validEnd.Count; i++)
                validEnd[i] = DateTime.SpecifyKind(validEnd[i], DateTimeKind.Utc);
            List<string> startdates, enddates;
            startdates = new List<string>();
            enddates = new List<string>();
            // Dates are formatted with AppUtil.DateTimeToString, and InsertRoute parses them back
            // with AppUtil.stringToDateTime.
            for (int i = 0; i < validStart.Count; i++)
            {
                startdates.Add(AppUtil.DateTimeToString(validStart[i]));
            }
            for (int i = 0; i < validEnd.Count; i++)
            {
                enddates.Add(AppUtil.DateTimeToString(validEnd[i]));
            }
            // The two lists are paired by index: start i belongs with end i.
            restrictionRange.StartDateList= startdates;
            restrictionRange.EndDateList=enddates;
            return restrictionRange;
        }
        #endregion

        #region PermitSupplementService Impl
        /// <summary>
        /// This method returns the maximum Supplement for the given AccountNbr, permitCd, permitCcyy and seqNbr
        /// </summary>
        /// <param name="accountNumber">Account Number</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitCcyy">Permit CCYY</param>
        /// <param name="seqNbr">Seq Nbr</param>
        /// <returns><see cref="ODSupplementDto"/>The Maximum Supplement</returns>
        public ODSupplementDto getMaxSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short permitMm)
        {
            // Returns the maximum supplement for the account, code, year, sequence and month.
            logger.debug("Entering OOServiceImpl.getMaxSupplement()");

            ODSupplementDto ODSupplementDto = null;

            try
            {
                ODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getMaxSupplement(accountNumber, permitCd, permitCcyy, seqNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getMaxSupplement():" + ex);
                throw new Exception("Exception in OOServiceImpl.getMaxSupplement():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getMaxSupplement()");

            return ODSupplementDto;
        }


        #endregion

        #region PermitWebProcessDto Service Impl
        /// <summary>
        /// This method returns the PermitWebProcessDto insertion status
        /// </summary>
        /// <param name="accountNbr">Account Number</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitCcyy">Permit CCYY</param>
        /// <param name="seqNbr">Seq Nbr</param>
        /// <param name="supNbr">Sup Nbr</param>
        /// <returns><see cref="PermitWebProcessDto"/>The Insert Status</returns>
        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr,short permitMm)
        {
            // Returns the web-process record for the permit and supplement keys.
            logger.debug("Entering OOServiceImpl.getMcsPermitWebProcessDto()");

            PermitWebProcessDto PermitWebProcessDto = null;

            try
            {
                PermitWebProcessDto = PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.getMcsPermitWebProcessDto():" + ex);
                throw new Exception("Exception in OOServiceImpl.getMcsPermitWebProcessDto():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.getMcsPermitWebProcessDto()");

            return PermitWebProcessDto;
        }

        #endregion

        #region  ApplicationServices Impl

        /// <summary>
        /// Passes the account, service providers and addresses to the account service in one call;
        /// this method has no return value.
        /// </summary>
        public void UpdatePermitAccountDetails(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<McsPermitAddrDto> addressDtos)
        {
            logger.debug("Entering OOServiceImpl.UpdatePermitAccountDetails()");

            try
            {
                PermitServiceLayer.Service.odowServiceLocator.getAccountService().UpdatePermitAccountDetails(context, oDAccountDto, srvcProviderDtos, addressDtos);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.UpdatePermitAccountDetails():" + ex.Message, ex);
                throw new Exception("Exception in OOServiceImpl.UpdatePermitAccountDetails():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.UpdatePermitAccountDetails()");
        }

        #endregion

        #region ODSupplementService Impl

        /// <summary>
        /// This method returns the boolean value based on the open supplement exists or not for given account number
        /// </summary>
        /// <param name="accountNo">Account Number(CAN)</param>
        /// <returns><see cref="Boolean"/>true/false</returns>
        public bool isOpenSupplementExist(int accountNo)
        {
            // Returns the supplement service's answer on whether the account has an open
            // supplement.
            logger.debug("Entering OOServiceImpl.isOpenSupplementExist()");

            bool dtoIsNotEmpty = false;

            try
            {
                dtoIsNotEmpty = odowServiceLocator.getODSupplementService().isOpenSupplementExist(accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.isOpenSupplementExist():" + ex);
                throw new Exception("Exception in OOServiceImpl.isOpenSupplementExist():" + ex.Message, ex);
            }

            logger.debug("Exiting OOServiceImpl.isOpenSupplementExist()");

            return dtoIsNotEmpty;
        }

        #endregion
    }
}
