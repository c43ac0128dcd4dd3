/*
 * Service-layer queries for supplements, fleet vehicles and supplement reports. Most methods hand
 * their arguments straight to a data-access object, write debug log lines on entry and exit, and
 * rethrow any failure as a new Exception whose message names the method and which keeps the
 * original as its inner exception. The constructor receives every collaborator by injection and
 * keeps it in a readonly field. The methods here read only the supplement, fleet-vehicle and
 * vehicle-supplement data-access objects, the session activity query service and Constants. A few
 * methods add logic of their own: a lock check on a supplement's session, a reprint-invoice query
 * that counts rows first and may widen the page, and two renewal helpers that reset flags in
 * place.
 */
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    using IRPDataLayer.Standard.Dao;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;
    using ActivityLog = GenServiceLayer.Standard.Util.ActivityLog;
    using GenDataLayer.Standard.Dao;
    using System.Collections.Generic;
    using GenOutbound.Standard.UICService.Service.IQuery;
    using IRPDataLayer.Standard;
    using GenServiceLayer.Standard;
    using IRPServiceLayer.Standard.Service.IQuery;
    using GenDataLayer.Standard;
    using Utility.Standard.Vo.Report;
    using IRPServiceLayer.Standard.Util;
    using Constants = Utility.Standard.Util.Constants;
    using System.Data;
    using Utility.Standard.Dto;
    using CodeTableDao = GenDataLayer.Standard.Dao.CodeTableDao;
    using System;
    using GenServiceLayer.Standard.Service.IQuery;
    using DaoException = IRPDataLayer.Standard.Dao.DaoException;
    using System.ServiceModel;
    using NPOI;
    using NPOI.SS.Util;
    using NPOI.XSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.HSSF.UserModel;


    public partial class SupplementQueryService : ISupplementQueryService
    {
        /// <summary>
        /// Session-number data access. It is readonly, so the null initializer is replaced only by
        /// the constructor's assignment; the methods in this class never read it.
        /// </summary>
        private readonly SessionNbrDao _sessionNbrDao = null;
        #region : Private Members

        /// <summary>
        /// Main data source here: supplement lookups, paged searches, the not-paid and
        /// paid-not-completed reports, invoice user and office lookup, and new supplement numbers
        /// all go through this object.
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.SupplementDao _supplementDao;
        private readonly IRPDataLayer.Standard.Dao.MileageDao _mileageDao;
        private readonly IRPDataLayer.Standard.Dao.WeightGroupDao _weightGroupDao;
        private readonly IRPDataLayer.Standard.Dao.RegistrantDao _registrantDao;
        private readonly McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao;
        private readonly IRPDataLayer.Standard.Dao.FleetDao _fleetDao;
        private readonly IRPDataLayer.Standard.Dao.AccountDao _accountDao;
        /// <summary>
        /// Used only by fetchOldFleetSuppmentNbr in the methods here.
        /// </summary>
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        /// <summary>
        /// Serves the VIN-correction grid and both fetchActiveVehicle overloads.
        /// </summary>
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly VehicleDao _vehicleDao;
        private readonly IRPDataLayer.Standard.Dao.FleetHistDao _fleetHistDao;
        private readonly IRPDataLayer.Standard.Dao.WebProcessingDao _webProcessingDao;
        private readonly IRPDataLayer.Standard.Dao.WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly MT_Status_Check _MT_Status_Check;
        private readonly IRPDataLayer.Standard.Dao.SuppFeeDao _suppFeeDao;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        private readonly IIRPCViewQueryService _iIRPCViewQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
        private readonly GenServiceLayer.Standard.Util.TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly IRPDataLayer.Standard.Dao.SuspensionLetterDao _suspensionLetterDao;
        private readonly MvCustCrEscrowDao _mvCustCrEscrowDao;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// Supplies the session activity record (status, last update time and user) that
        /// IsCurrentSupplementActiveByOtherUser uses to decide whether a supplement is locked.
        /// </summary>
        private readonly IMcsSessionActivityQueryService _iMcsSessionActivityQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly ICViewQueryService _iCViewQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        /// <summary>
        /// A second SupplementDao reference kept apart from _supplementDao; every supplement query
        /// in this class goes through _supplementDao instead.
        /// </summary>
        private readonly SupplementDao _iSupplementDao;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly CodeTableDao _codeTableDao;
        private readonly GenServiceLayer.Standard.Util.StatusCheck _statusCheck;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly MvUserRoleDao _mvUserRoleDao;
        private readonly IMvRoleQueryService _iMvRoleQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;

        #endregion

        #region : constructors

        /// <summary>
        /// Copies each injected dependency into its field without checking it, so a null argument
        /// is only noticed when a method later uses that field. Some parameter names differ from
        /// their fields: iFleetQueryService is typed as the concrete FleetQueryService but stored
        /// in an IFleetQueryService field, icodeTableDao goes to _codeTableDao, and
        /// mvRoleQueryService goes to _iMvRoleQueryService.
        /// </summary>
        public SupplementQueryService(AccountDao accountDao, FleetDao fleetDao, FleetHistDao fleetHistDao, FleetVehicleDao fleetVehicleDao,
            MileageDao mileageDao, SupplementDao supplementDao, RegistrantDao registrantDao, VehicleDao vehicleDao,
            IrpTransLog irpTransLog, VehicleSupplementDao vehicleSupplementDao,
            WeightGroupDao weightGroupDao, WebProcessingDao webProcessingDao, WeightGroupSelectionDao weightGroupSelectionDao,
            SuppFeeDao suppFeeDao, IAccountQueryService iAccountQueryService, IDocumentTrackingQueryService iDocumentTrackingQueryService,
            IIrpTransLogQueryService iIrpTransLogQueryService, IIRPCViewQueryService iIRPCViewQueryService, MT_Status_Check MT_Status_Check,
           IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService,
            IUICConnectorQueryService iUICConnectorQueryService, GenServiceLayer.Standard.Util.TransLog transLog, ActivityLog activityLog,
            SessionNbrDao sessionNbrDao, ServiceTransDao serviceTransDao, McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao,
            MvCustCrEscrowDao mvCustCrEscrowDao, SuspensionLetterDao suspensionLetterDao, ITransLogQueryService iTransLogQueryService,
            ICodeTableQueryService iCodeTableQueryService, IMcsSessionActivityQueryService iMcsSessionActivityQueryService, IDocumentQueryService iDocumentQueryService,
            IAddressQueryService iAddressQueryService, ICViewQueryService iCViewQueryService, IFleetSupplementQueryService iFleetSupplementQueryService,
            SupplementDao iSupplementDao, FleetQueryService iFleetQueryService, GenServiceLayer.Standard.Util.StatusCheck statusCheck, CodeTableDao icodeTableDao, EntInvoiceDao entInvoiceDao,
            MvUserRoleDao mvUserRoleDao, IMvRoleQueryService mvRoleQueryService, IMvUserQueryService iMvUserQueryService)

        {
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iTransLogQueryService = iTransLogQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _serviceTransDao = serviceTransDao;
            _mvCustCrEscrowDao = mvCustCrEscrowDao;
            _suspensionLetterDao = suspensionLetterDao;
            _iCustomerQueryService = iCustomerQueryService;
            _MT_Status_Check = MT_Status_Check;
            _iAccountQueryService = iAccountQueryService;
            _iIRPCViewQueryService = iIRPCViewQueryService;
            _iIrpTransLogQueryService = iIrpTransLogQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _irpTransLog = irpTransLog;
            _supplementDao = supplementDao;
            _mileageDao = mileageDao;
            _weightGroupDao = weightGroupDao;
            _registrantDao = registrantDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _fleetDao = fleetDao;
            _suppFeeDao = suppFeeDao;
            // This is the only place the readonly _sessionNbrDao gets a value other than its null
            // initializer.
            _sessionNbrDao = sessionNbrDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetVehicleDao = fleetVehicleDao;
            _vehicleDao = vehicleDao;
            _accountDao = accountDao;
            _fleetHistDao = fleetHistDao;
            _webProcessingDao = webProcessingDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _iMcsSessionActivityQueryService = iMcsSessionActivityQueryService;
            _iAddressQueryService = iAddressQueryService;
            _iCViewQueryService = iCViewQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _iSupplementDao = iSupplementDao;
            _iFleetQueryService = iFleetQueryService;
            _statusCheck = statusCheck;
            _codeTableDao = icodeTableDao;
            _entInvoiceDao = entInvoiceDao;
            _mvUserRoleDao = mvUserRoleDao;
            _iMvRoleQueryService = mvRoleQueryService;
            _iMvUserQueryService = iMvUserQueryService;
        }

        #endregion

        #region : Public Methods

        /// <summary>
        /// Paged lookup of supplements for payment cancellation. The DAO does the sorting and
        /// paging and writes the overall row count into totalNo through the ref parameter. This
        /// method only logs and wraps failures, so the returned list is exactly what the DAO gives,
        /// null included.
        /// </summary>
        public List<SupplementDto> fetchSupplementForPaymentCancel(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo,
            string SortExpression, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalNo)
        {
            logger.debug("Entering SupplementQueryService.fetchSupplementForPaymentCancel()");
            List<SupplementDto> suppDtoList = null;
            try
            {
                suppDtoList = _supplementDao.fetchSupplementForPaymentCancel(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, SortExpression, SortDirection,
                    pageNbr, pageSize, ref totalNo);
            }
            catch (Exception exception)
            {
                // The thrown message repeats the inner message, so callers that show only the
                // outer Message still see the database cause.
                logger.fatal("Exception in SupplementQueryService.fetchSupplementForPaymentCancel():" + exception.Message, exception);
                throw new Exception("Exception in SupplementQueryService.fetchSupplementForPaymentCancel():" + exception.Message, exception);
            }

            logger.debug("Exiting SupplementQueryService.fetchSupplementForPaymentCancel()");
            return suppDtoList;
        }

        /// <summary>
        /// Report DataSet of supplements not paid, filtered by year, month and fleet type. The
        /// filter values reach the DAO unchanged, and a null DataSet from the DAO is passed on.
        /// </summary>
        public DataSet getSupplementNotPaidReport(short Year, short Month, string FlType)
        {
            logger.debug("Entering SupplementQueryService.getSupplementNotPaidReport()");
            DataSet dsData = null;
            try
            {
                dsData = _supplementDao.getSupplementNotPaidReport(Year, Month, FlType);
            }
            catch (Exception exception)
            {
                // The exception object goes to the logger as a separate argument, so its stack
                // trace is kept alongside the text.
                logger.fatal("Entering SupplementQueryService.getSupplementNotPaidReport() while fetching Supplement Details : ", exception);
                throw new Exception("Entering SupplementQueryService.getSupplementNotPaidReport() while fetching Supplement Details : " + exception.Message, exception);
            }
            logger.debug("Exiting SupplementQueryService.getSupplementNotPaidReport()");
            return dsData;
        }

        /// <summary>
        /// Same pattern as the not-paid report, but selecting supplements that are paid and not
        /// completed. The same year, month and fleet type filters are passed through.
        /// </summary>
        public DataSet getSupplementPaidNotCompletedReport(short Year, short Month, string FlType)
        {
            logger.debug("Entering SupplementQueryService.getSupplementPaidNotCompletedReport()");
            DataSet dsData = null;
            try
            {
                dsData = _supplementDao.getSupplementPaidNotCompletedReport(Year, Month, FlType);
            }
            catch (Exception exception)
            {
                logger.fatal("Entering SupplementQueryService.getSupplementPaidNotCompletedReport() while fetching Supplement Details : ", exception);
                throw new Exception("Entering SupplementQueryService.getSupplementPaidNotCompletedReport() while fetching Supplement Details : " + exception.Message, exception);
            }
            logger.debug("Exiting SupplementQueryService.getSupplementPaidNotCompletedReport()");
            return dsData;
        }

        /// <summary>
        /// Looks up the payment record behind an invoice number, from which callers read the user
        /// id and office id. Whatever the DAO returns, null included, is passed on.
        /// </summary>
        public MvFinPayDto GetUseridOfficeId(int invoiceNbr)
        {
            logger.debug("Entering SupplementQueryService.GetUseridOfficeId()");
            MvFinPayDto dto = null;
            try
            {
                dto = _supplementDao.GetUseridOfficeId(invoiceNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in SupplementQueryService.GetUseridOfficeId():" + exception.Message, exception);
                throw new Exception("Exception in SupplementQueryService.GetUseridOfficeId():" + exception.Message, exception);
            }
            logger.debug("Exiting SupplementQueryService.GetUseridOfficeId()");
            return dto;
        }

        /// <summary>
        /// Starts with an empty SupplementDto, but the DAO result always replaces it, so callers
        /// get the DAO's value, possibly null. On failure the exception is rethrown and no default
        /// object is returned.
        /// </summary>
        public SupplementDto getSuppForAuditByMaxYear(int accountNo, short FleetNo)
        {
            logger.debug("Entering SupplementQueryService.getSuppForAuditByMaxYear()");
            SupplementDto dto = new SupplementDto();
            try
            {
                dto = _supplementDao.getSuppForAuditByMaxYear(accountNo, FleetNo);
            }
            catch (Exception exception)
            {
                // Only the message text is logged here, not the exception object, so the stack
                // trace reaches callers only through the inner exception of the rethrown error.
                logger.fatal("Exception in SupplementQueryService.getSuppForAuditByMaxYear():" + exception.Message);
                throw new Exception("Exception in SupplementQueryService.getSuppForAuditByMaxYear():" + exception.Message, exception);
            }
            logger.debug("Exiting SupplementQueryService.getSuppForAuditByMaxYear()");
            return dto;
        }

        /// <summary>
        /// Paged search by fleet identity and an array of supplement status codes. currentindex and
        /// count choose the page, and totalCount is updated by reference with the full match count.
        /// </summary>
        public DataSet searchSupplementByStatus(int AccountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm,
        short SuppNo, string[] suppStatus, int currentindex, string sortExpression, SortDirection SortDirection, int count,
        ref int totalCount)
        {
            logger.debug("Entering SupplementQueryService.searchSupplementByStatus()");
            DataSet dsResult = null;
            try
            {
                // The public method name is singular while the DAO method is
                // searchSupplementsByStatus; both take the same arguments in the same order.
                dsResult = _supplementDao.searchSupplementsByStatus(AccountNo, FleetNo, FleetExpYyCc, FleetExpMm,
                SuppNo, suppStatus, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception in SupplementQueryService.searchSupplementByStatus():" + sqlException.Message);
                throw new Exception("Exception in SupplementQueryService.searchSupplementByStatus():" + sqlException.Message, sqlException);
            }
            logger.debug("Exiting SupplementQueryService.searchSupplementByStatus()");
            return dsResult;
        }

        /// <summary>
        /// Like the status search, with added arrays of supplement types and service types, all
        /// passed to the DAO unchanged for it to build the filter.
        /// </summary>
        public DataSet searchSupplementByType(int accountNbr, short flNbr, short flExpYear, short flExpMm, short supNbr, string[] suppStatus, 
            string[] suppType, string[] srvcType, int currentIndex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering SupplementQueryService.searchSupplementByType()");
            DataSet result = null;
            try
            {
                result = _supplementDao.searchSupplementsByType(accountNbr, flNbr, flExpYear, flExpMm, supNbr, suppStatus, suppType, srvcType, currentIndex,
                sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in SupplementQueryService.searchSupplementByType()" + exception.Message, exception);
                throw new Exception("Exception in SupplementQueryService.searchSupplementByType()" + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting SupplementQueryService.searchSupplementByType()");
            return result;
        }


        /// <summary>
        /// Returns vehicles eligible for VIN correction, from the fleet-vehicle DAO rather than the
        /// supplement DAO. It filters on the old and new supplement numbers plus optional VIN,
        /// plate and unit number, with the same paging and ref count as the other searches.
        /// </summary>
        public DataSet getAllVinCorrectionData(int accountno, short fleetno, short fleetexpyear, short suppno, short newsuppno,
             string vinId, string plateno, string unitno,
            int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("entering SupplementQueryService.getAllVinCorrectionData()");

            DataSet dsVins = null;
            try
            {
                dsVins = _fleetVehicleDao.getAllVinCorrectionData(accountno, fleetno, fleetexpyear, suppno, newsuppno,
                    vinId, plateno, unitno,
                    currentIndex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception at SupplementQueryService.getAllVinCorrectionData() while fetching getFleetDto : " + sqlException);
                throw new Exception("Exception at SupplementQueryService.getAllVinCorrectionData() while fetching getFleetDto : " + sqlException.Message, sqlException);
            }
            finally
            {
            }
            logger.debug("exiting SupplementQueryService.getAllVinCorrectionData()");
            return dsVins;
        }

        /// <summary>
        /// Returns true only when all of these hold: supplement locking is switched on, the
        /// supplement is non-null with a positive SessionNbr, its session activity exists with
        /// status "A" in any case, the current time is at or before the last update time plus
        /// SupplementLockingDuration minutes, and the last updating user differs from the caller in
        /// any case. For example, with a 15-minute duration and a last update at 10:00, another
        /// user is blocked up to 10:15:00 and not after. activeUser is set only when the result is
        /// true and otherwise keeps the caller's value.
        /// </summary>
        public bool IsCurrentSupplementActiveByOtherUser(SessionContext context, SupplementDto supplementDto, ref string activeUser)
        {
            logger.debug("entering SupplementQueryService.IsCurrentSupplementActiveByOtherUser()");

            bool result = false;
            try
            {
                //if supplement locking featue not allowed, returns false
                if (Constants.isSupplementlockingAllowed)
                {
                    // A null supplement or a SessionNbr of zero or less skips the lookup entirely
                    // and leaves the result false.
                    if (supplementDto != null && supplementDto.SessionNbr > 0)
                    {
                        McsSessionActivityDto mcsSessionActivityDto = _iMcsSessionActivityQueryService.getMcsSessionActivityDto(supplementDto.SessionNbr);
                        // A missing activity record, or any status other than "A", means no lock.
                        if (mcsSessionActivityDto != null && StringUtil.equalsIgnoreCase(mcsSessionActivityDto.Status, "A"))
                        {
                            // This is local time, compared directly with LastUpdTs without any
                            // time zone conversion.
                            DateTime currentTime = DateTime.Now;
                            // CompareTo returning zero or less means the current time has not
                            // passed the expiry. The user comparison stops the caller from being
                            // locked out by their own session.
                            if (currentTime.CompareTo(mcsSessionActivityDto.LastUpdTs.AddMinutes(Constants.UtilSettings.SupplementLockingDuration)) <= 0
                                    && !StringUtil.equalsIgnoreCase(context.getUserId(), mcsSessionActivityDto.LastUpdUserid))
                            {
                                result = true;
                                activeUser = mcsSessionActivityDto.LastUpdUserid;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at SupplementQueryService.IsCurrentSupplementActiveByOtherUser() " + exception);
                throw new Exception("Exception at SupplementQueryService.IsCurrentSupplementActiveByOtherUser()" + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("exiting SupplementQueryService.IsCurrentSupplementActiveByOtherUser()");
            return result;
        }

        
        /// <summary>
        /// Changes both DTOs in place for a renewal. A NewPlateF of "A" becomes "N". A NewPlateF of
        /// "Y" clears the new registrant's plate year, number and type. The sticker year, number
        /// and issue date are cleared unless this is a trailer fleet running the "RWC" function.
        /// Failures are not logged; they are rethrown with the base exception's text in the
        /// message.
        /// </summary>
        public void setPlateStickerFlagForRenewal(VehicleSupplementDto vehicleSupplementDto, RegistrantDto newregistrantDto, bool isTrailerFleet, string irpFunction)
        {
            try
            {
                // string.Equals here is ordinal and case-sensitive, so "a" is left as it is. A
                // null NewPlateF throws here, and the error reaches the caller wrapped by the
                // catch below.
                vehicleSupplementDto.NewPlateF = vehicleSupplementDto.NewPlateF.Equals("A") ? "N" : vehicleSupplementDto.NewPlateF;
                if (vehicleSupplementDto.NewPlateF.Equals("Y"))
                {
                    newregistrantDto.setPlateCcYy("");
                    newregistrantDto.setPlateNbr("");
                    newregistrantDto.setPlateType("");
                }
                // Because of the short-circuit, irpFunction is read only for trailer fleets.
                // Non-trailer fleets always lose their sticker data. Trailer fleets lose it unless
                // irpFunction is exactly "RWC", which keeps the existing sticker.
                if (!isTrailerFleet || !irpFunction.Equals("RWC"))
                {
                    newregistrantDto.StickerCcYy = "";
                    newregistrantDto.StkrNbr = "";
                    // DateTime.MinValue stands for a cleared issue date, since DateTime cannot be
                    // null.
                    newregistrantDto.StickerIssueDt = DateTime.MinValue;
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Exception at SupplementQueryService.setPlateStickerFlagForRenewal() while inserting Supplement : " + exception.GetBaseException(), exception);
            }
        }

        /// <summary>
        /// Sets eight document-collection flags on the given supplement to fixed values, some "N"
        /// and some "O", and returns the same instance. It has no try block, so a null argument
        /// throws a NullReferenceException without the usual wrapping.
        /// </summary>
        public VehicleSupplementDto resetDocumentCollectionFlagForRenewal(VehicleSupplementDto vehicleSupplementDto)
        {
            vehicleSupplementDto.setMcoF("N");
            vehicleSupplementDto.setOverrideF("N");
            vehicleSupplementDto.setFedVehUseTaxF("O");
            vehicleSupplementDto.setChngSupEffDTF("O");
            vehicleSupplementDto.setNonUseF("N");
            vehicleSupplementDto.setSalesTaxF("O");
            vehicleSupplementDto.setCabCardReturnF("N");
            vehicleSupplementDto.setMoreDocsF("N");

            return vehicleSupplementDto;
        }               

        /// <summary>
        /// Uses -1 for the expiry month and supplement number to choose a query. When both are set,
        /// it fetches that exact supplement. When the month is -1 and the supplement number is set,
        /// it calls searchSupplementsFor and passes the -1 month on unchanged. When supp_no is -1,
        /// no query runs and null is returned. For example, (1234, 2, 25, -1, 3) goes to
        /// searchSupplementsFor.
        /// </summary>
        public SupplementDto getSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no)
        {
            logger.debug("entering SupplementQueryService.getSupplement()");

            SupplementDto dto = null;
            try
            {
                if (fleet_exp_month != -1 && supp_no != -1)
                    dto = _supplementDao.getSupplement(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_month, supp_no);
                else if (fleet_exp_month == -1 && supp_no != -1)
                    dto = _supplementDao.searchSupplementsFor(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_month, supp_no);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at SupplementQueryService.getSupplement() while fetching Supplement : " + exception);
                throw new Exception("Exception at SupplementQueryService.getSupplement() while fetching Supplement : " + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("exiting SupplementQueryService.getSupplement()");
            return dto;
        }

        /// <summary>
        /// The parameter order differs from the DAO call: this method takes sup_nbr before
        /// fleet_exp_ccyy, but passes fleet_exp_ccyy before sup_nbr to searchSupplements. Keep the
        /// mapping by name when editing either signature.
        /// </summary>
        public SupplementDto[] getSupplements(int account_nbr, short fleet_no, short sup_nbr, short fleet_exp_ccyy)
        {
            logger.debug("entering SupplementQueryService.getSupplements()");
            SupplementDto[] dto = null;
            try
            {
                dto = _supplementDao.searchSupplements(account_nbr, fleet_no, fleet_exp_ccyy, sup_nbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at SupplementQueryService.getSupplements() while fetching Supplement : " + exception);
                throw new Exception("Exception at SupplementQueryService.getSupplements() while fetching Supplement : " + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("exiting SupplementQueryService.getSupplements()");
            return dto;
        }

        /// <summary>
        /// The next supplement number for a fleet period comes wholly from the DAO. The initial 0
        /// is returned only if the DAO itself returns 0, because a failure throws instead.
        /// </summary>
        public short getNewSupplementNbr(int accountNo, short fltNbr, short fleetExpYear, short fleetExpMonth)
        {
            short newSuppNo = 0;
            logger.debug("entering SupplementQueryService.getNewSupplementNbr()");
            try
            {
                newSuppNo = _supplementDao.getNewSupplementNbr(accountNo, fltNbr, fleetExpYear, fleetExpMonth);
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception at SupplementQueryService.getNewSupplementNbr() while fetching Supplement : " + sqlException);
                throw new Exception("Exception at SupplementQueryService.getNewSupplementNbr() while fetching Supplement : " + sqlException.Message, sqlException);
            }
            logger.debug("Exiting SupplementQueryService.getNewSupplementNbr()");
            return newSuppNo;
        }

        /// <summary>
        /// Returns every active vehicle of one fleet period as an array. The single-vehicle
        /// overload below adds a vehicle id.
        /// </summary>
        public FleetVehicleDto[] fetchActiveVehicle(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth)
        {
            logger.debug("entering SupplementQueryService.fetchActiveVehicle()");
            FleetVehicleDto[] fleetVehicleDtos = null;
            try
            {
                fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth);
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception at SupplementQueryService.fetchActiveVehicle() while fetching getFleetDto : " + sqlException);
                throw new Exception("Exception at SupplementQueryService.fetchActiveVehicle() while fetching getFleetDto : " + sqlException.Message, sqlException);
            }
            logger.debug("exiting SupplementQueryService.fetchActiveVehicle()");
            return fleetVehicleDtos;
        }

        /// <summary>
        /// Finds the supplement number a vehicle had on an older fleet, given the current fleet
        /// period and supplement and the old fleet's number and expiry. The -1 starting value is
        /// always replaced by the DAO result or left behind by a thrown exception, so any -1
        /// returned came from the DAO.
        /// </summary>
        public short fetchOldFleetSuppmentNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo,
            short oldFleetNumber, short oldFleetExpYear, short oldFleetExpMonth)
        {
            logger.debug("entering SupplementQueryService.fetchOldFleetSuppmentNbr()");
            short oldsupNbr = -1;
            try
            {
                oldsupNbr = _vehicleSupplementDao.fetchOldFleetSuppmentNbr(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo,
                    oldFleetNumber, oldFleetExpYear, oldFleetExpMonth);
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception at SupplementQueryService.fetchOldFleetSuppmentNbr() while fetching getFleetDto : " + sqlException);
                throw new Exception("Exception at SupplementQueryService.fetchOldFleetSuppmentNbr() while fetching getFleetDto : " + sqlException.Message, sqlException);
            }
            logger.debug("exiting SupplementQueryService.fetchOldFleetSuppmentNbr()");
            return oldsupNbr;
        }

        /// <summary>
        /// Single active vehicle by vehId within a fleet period. forAxvOnly defaults to false and
        /// is passed to the DAO unchanged, so the DAO alone decides what that flag narrows.
        /// </summary>
        public FleetVehicleDto fetchActiveVehicle(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int vehId, bool forAxvOnly = false)
        {
            logger.debug("entering SupplementQueryService.fetchActiveVehicle()");
            FleetVehicleDto fleetVehicleDto = null;
            try
            {
                fleetVehicleDto = _fleetVehicleDao.fetchActiveVehicle(accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, vehId, forAxvOnly);
            }
            catch (Exception sqlException)
            {
                logger.fatal("Exception at SupplementQueryService.fetchActiveVehicle() while fetching getFleetDto : " + sqlException);
                throw new Exception("Exception at SupplementQueryService.fetchActiveVehicle() while fetching getFleetDto : " + sqlException.Message, sqlException);
            }
            logger.debug("exiting SupplementQueryService.fetchActiveVehicle()");
            return fleetVehicleDto;
        }

        /// <summary>
        /// Paged invoice-reprint search that reports timeouts through isTimeOut instead of
        /// throwing. A database timeout sets isTimeOut to true and returns a null DataSet. Other
        /// DAO errors, and any other error, are rethrown wrapped. The exception thrown from the
        /// DaoException handler is not caught again by the general handler after it.
        /// </summary>
        public DataSet getSupplementDSforReprintInvoice(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int can,
            short Fleetno, short FleetExpYear, short fleet_Exp_Mm, short suppno, int InvoiceNo, out bool isTimeOut, ref int totalCount, bool isFirstTime)
        {
            logger.debug("Entering SupplementQueryService.getSupplementDSforReprintInvoice()");
            DataSet ds = null;
            // The out parameter must be assigned on every path, so it starts false before any
            // database work.
            isTimeOut = false;
            try
            {
                // A totalCount of 0 from the caller triggers the count query. A nonzero value is
                // trusted as it is, which lets later page requests skip the recount. If the count
                // query times out, totalCount stays 0.
                if (totalCount == 0)
                {
                    totalCount = _supplementDao.getSupplementDSforReprintInvoiceCount(can, Fleetno, FleetExpYear, fleet_Exp_Mm, suppno, InvoiceNo);
                }
                // When the whole result fits within the configured client-side limit, the page
                // size is widened to the full count so every row arrives in one fetch. For
                // example, with a limit of 500, 320 rows and a requested BlockSize of 50,
                // BlockSize becomes 320; with 800 rows it stays 50. A count of 0 gives a BlockSize
                // of 0. A setting that is not a valid short makes Convert.ToInt16 throw, and the
                // general catch wraps that error.
                if (totalCount <= (Convert.ToInt16(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)))
                {
                    BlockSize = totalCount;
                }
                ds = _supplementDao.getSupplementDSforReprintInvoice(CurrentIndex, BlockSize, SortExpression, SortDirection, can, Fleetno, FleetExpYear, fleet_Exp_Mm, suppno, InvoiceNo);
            }
            catch (DaoException sqlException)
            {
                // Only DaoException exposes isTimedOut, which is why this handler comes before the
                // general Exception handler.
                if (sqlException.isTimedOut())
                {
                    logger.fatal("Time out Exception at SupplementQueryService.getSupplementDSforReprintInvoice() from database : ", sqlException);
                    // The timeout is logged at fatal level, but the method then returns normally
                    // with ds still null.
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at SupplementQueryService.getSupplementDSforReprintInvoice() from database : ", sqlException);
                    throw new Exception("Exception at SupplementQueryService.getSupplementDSforReprintInvoice() from database : " + sqlException.Message, sqlException);
                }

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplementDSforReprintInvoice():" + exception.Message);
                throw new Exception("Exception in SupplementQueryService.getSupplementDSforReprintInvoice():" + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting SupplementQueryService.getSupplementDSforReprintInvoice()");
            return ds;
        }

        /// <summary>
        /// Paged supplement grid query. Besides the fleet identity it filters by invoice number,
        /// tin, cvor, fleet type, supplement status and supplement type. Every argument reaches the
        /// DAO unchanged in the same order, and totalCount comes back by reference.
        /// </summary>
        public DataSet getSupplementDS(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm,
           short supp_no, int invoiceno, int tin, int cvor, int currentindex, string sortExpression,
           SortDirection SortDirection, int count, ref int totalCount, string fleetType, string SupplementStatus, string SupplementType)
        {
            logger.debug("Entering SupplementQueryService.getSupplementDS()");
            DataSet result = null;
            try
            {
                result = _supplementDao.getSupplementDS(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_mm,
                                                                      supp_no, invoiceno, tin, cvor, currentindex, sortExpression,
                                                                      SortDirection, count, ref totalCount, fleetType, SupplementStatus, SupplementType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplementDS():" + exception.Message);
                throw new Exception("Exception in SupplementQueryService.getSupplementDS():" + exception.Message, exception);
            }
            logger.debug("Exiting SupplementQueryService.getSupplementDS()");
            return result;
        }
        #endregion
    }
}
