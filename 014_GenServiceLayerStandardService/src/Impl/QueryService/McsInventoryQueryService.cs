/*
 * Provides inventory lookups and report queries over McsInventoryDao, and checks numbered
 * inventory ranges before they are added, assigned or updated. Most query methods pass their
 * arguments unchanged to a DAO method and log entry and exit at debug level. On failure they log
 * at fatal level and throw a new Exception whose message names the method and whose inner
 * exception is the original. ValidateFromNbrToNbr runs length and order checks first and returns
 * early if any fail. It then applies a range size limit and runs database checks chosen by the
 * session context's IrpFunction, and for UPDATE INVENTORY it hands off to
 * validateInventoryForUpdate, which reads the range through getListMcsInventoryDto and the code
 * table and reports gaps as compressed ranges. One AppErrors object carries all validation
 * results: it is filled in place and returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Keeps no per-call state in fields: the only fields are the injected dependencies and the
    /// logger, and each validation call builds its own AppErrors.
    /// </summary>
    public class McsInventoryQueryService : IMcsInventoryQueryService
    {
        /// <summary>
        /// Used only by validateInventoryForUpdate, to read the configured start and end range for
        /// an app type and inventory type, which sets the zero-padding width of control numbers.
        /// </summary>
        private readonly CodeTableDao _CodeTableDao;
        /// <summary>
        /// Backs all queries and reports in this class, including the hasInventory counts in
        /// ValidateFromNbrToNbr; the only data call that does not go through it is the code table
        /// read.
        /// </summary>
        private readonly McsInventoryDao _McsInventoryDao;
        /// <summary>
        /// Not readonly, but nothing in this class reassigns it.
        /// </summary>
        private AppLogger Applogger = new AppLogger(typeof(McsInventoryQueryService));
        /// <summary>
        /// Supplies the ADD_MAX_INV_ITEMS limit and the message texts looked up by ErrorMessages
        /// codes during validation.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Only extractErrors is used; ValidateFromNbrToNbr treats a null result from it as no
        /// errors collected so far.
        /// </summary>
        private readonly IAppUtil appUtil;

        /// <summary>
        /// Stores the injected dependencies without null checks, so a missing one surfaces later as
        /// a NullReferenceException at its first use rather than here.
        /// </summary>
        public McsInventoryQueryService(CodeTableDao codeTableDao,
                    McsInventoryDao mcsInventoryDao,
                    IUtilSettings utilSettings,IAppUtil appUtil)
        {
            _CodeTableDao = codeTableDao;
            _McsInventoryDao = mcsInventoryDao;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Looks up one inventory record by control number, type, year and app type. The empty DTO
        /// created first is replaced by the DAO result, and because a failure rethrows, the caller
        /// never receives that empty object; a null from the DAO is passed through as null.
        /// </summary>
        public McsInventoryDto getMcsInventoryDto(string prodCntlNbr, string prodType, int prodccyy, string appType)
        {

            Applogger.debug("Entering insertMcsInventoryDto.getMcsInventoryDto()");
            AppErrors errors = new AppErrors();
            McsInventoryDto mcsInventoryDto = new McsInventoryDto();
            try
            {
                mcsInventoryDto = this._McsInventoryDao.getMcsInventoryDto(prodCntlNbr, prodType,prodccyy, appType);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in insertMcsInventoryDto.getMcsInventoryDto():" + irpserviceEx);
                // The AppErrors filled here is local and is not returned, so the caller learns of
                // the failure only through the exception thrown next.
                errors.addAppError(new AppError(irpserviceEx.Message));
                // Wrapping keeps the original exception as InnerException, so its stack trace
                // survives while the message gains the method name as a prefix.
                throw new Exception("Exception in insertMcsInventoryDto.getMcsInventoryDto():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting insertMcsInventoryDto.getMcsInventoryDto()");

            return mcsInventoryDto;
        }

        /// <summary>
        /// Returns the DAO's user list; the initial empty list is overwritten, so whatever the DAO
        /// returns, including null, reaches the caller.
        /// </summary>
        public List<MvUserDto> getMcsUserForInventory()
        {
            Applogger.debug("Entering getMcsUserForInventory()");
            AppErrors errors = new AppErrors();
            List<MvUserDto> mcsUserDto = new List<MvUserDto>();
            try
            {
                mcsUserDto = this._McsInventoryDao.getMcsUserForInventory();
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in insertMcsInventoryDto.getMcsUserForInventory():" + irpserviceEx);
                errors.addAppError(new AppError(irpserviceEx.Message));
                throw new Exception("Exception in insertMcsInventoryDto.getMcsUserForInventory():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting getMcsUserForInventory()");
            return mcsUserDto;
        }

        /// <summary>
        /// Paged inquiry: count, currentindex, sortExpression and sortDirection go to the DAO, and
        /// totalCount is passed by ref, so whatever the DAO writes to it is visible to the caller,
        /// even if the DAO then throws. The vehicle id array is forwarded as given.
        /// </summary>
        public DataSet getMcsInventoryDtoForInq(int accNo, short flno, short flexpyr, short supNo, int[] vehId, string invType, string prodCntlNo, string flexpmon, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, bool IsVinEnteredAndVehIdNotFound, string appType, string userid)
        {
            DataSet invDataSet = new DataSet();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoForInq()");
            try
            {
                invDataSet = _McsInventoryDao.getMcsInventoryDtoForInq(accNo, flno, flexpyr, supNo, vehId, invType, prodCntlNo, flexpmon, sortExpression, sortDirection, count, ref totalCount, currentindex, appType, userid);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForInq():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForInq():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoForInq()");
            return invDataSet;
        }

        /// <summary>
        /// Same paging contract as getMcsInventoryDtoForInq, with ref totalCount filled by the DAO,
        /// but without the vehicle id array and calling the DAO's OPA query.
        /// </summary>
        public DataSet getMcsInventoryDtoForOPAInq(int accNo, short flno, short flexpyr, short supNo, string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, string appType, string userId)
        {
            DataSet invDataSet = new DataSet();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoForInq()");
            try
            {
                invDataSet = _McsInventoryDao.getMcsInventoryDtoForOPAInq(accNo, flno, flexpyr, supNo, invType, prodCntlNo, sortExpression, sortDirection, count, ref totalCount, currentindex, appType, userId);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForInq():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForInq():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoForInq()");
            return invDataSet;
        }

        /// <summary>
        /// Forwards to the DAO method named getMcsInventoryDtoInqforIFTA, with the words in a
        /// different order from this method's name, using the same ref totalCount paging contract.
        /// </summary>
        public DataSet getMcsInventoryDtoForInqforIFTA(int accNo, short flno, short flexpyr, short supNo, string invType, string prodCntlNo, string sortExpression, SortDirection sortDirection, int count, ref int totalCount, int currentindex, bool IsVinEnteredAndVehIdNotFound , string userId)
        {
            DataSet invDataSet = new DataSet();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoForInqforIFTA()");
            try
            {
                invDataSet = _McsInventoryDao.getMcsInventoryDtoInqforIFTA(accNo, flno, flexpyr, supNo, invType, prodCntlNo, sortExpression, sortDirection, count, ref totalCount, currentindex, userId);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForInqforIFTA():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForInqforIFTA():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoForInqforIFTA()");
            return invDataSet;
        }

        /// <summary>
        /// Paged lookup filtered only by inventory type and control number; no account, fleet or
        /// user arguments reach the DAO.
        /// </summary>
        public DataSet getMcsInventoryDtoInqforPRMT(
        string invType,
        string prodCntlNo,
        string sortExpression,
        SortDirection sortDirection,
        int count,
        ref int totalCount, int currentindex)
        {
            DataSet invDataSet = new DataSet();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoInqforPRMT()");
            try
            {
                invDataSet = _McsInventoryDao.getMcsInventoryDtoInqforPRMT(invType, prodCntlNo, sortExpression, sortDirection, count, ref totalCount, currentindex);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoInqforPRMT():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoInqforPRMT():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoInqforPRMT()");
            return invDataSet;
        }

        /// <summary>
        /// Like the PRMT lookup but also passes userId and accNo, which the DAO receives after the
        /// paging arguments, in the same order as here.
        /// </summary>
        public DataSet getMcsInventoryDtoInqforTripPermit(
        string invType,
        string prodCntlNo,
        string sortExpression,
        SortDirection sortDirection,
        int count,
        ref int totalCount, int currentindex,string userId, int accNo)
        {
            DataSet invDataSet = new DataSet();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoInqforTripPermit()");
            try
            {
                invDataSet = _McsInventoryDao.getMcsInventoryDtoInqforTripPermit(invType, prodCntlNo, sortExpression, sortDirection, count, ref totalCount, currentindex,userId, accNo);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoInqforTripPermit():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoInqforTripPermit():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoInqforTripPermit()");
            return invDataSet;
        }
        /// <summary>
        /// Paged status lookup returning a DataSet. A second overload with this name further down
        /// returns a typed list and takes app type, year, prefix length, group and subtype instead
        /// of paging arguments.
        /// </summary>
        public DataSet
            getMcsInventoryDtoForStatus(
                string invType,
                string invStat,
                string locId,
                string userId,
                string sortExpression,
                SortDirection sortDirection,
                int count,
                ref int totalCount, int currentindex)
        {
            DataSet invDataSet = new DataSet();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoForStatus()");
            try
            {
                invDataSet = _McsInventoryDao.getMcsInventoryDtoForStatus(invType, invStat, locId, userId, sortExpression, sortDirection, count, ref totalCount, currentindex);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForStatus():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForStatus():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoForStatus()");
            return invDataSet;
        }



        /// <summary>
        /// Returns records for one account, fleet, fleet expiry year, supplement and vehicle,
        /// filtered by status and app types; it takes a single vehicle id, unlike the array taken
        /// by getMcsInventoryDtoForInq.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoInqAccordingSupp(
            int accNo,
            short fleetNo,
            short flexpyr,
            short supNo,
            int vehId,
            string prodStatus, string appTypes)
        {
            List<McsInventoryDto> invDtoList = new List<McsInventoryDto>();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoInqAccordingSupp()");
            try
            {
                invDtoList = _McsInventoryDao.getMcsInventoryDtoInqAccordingSupp(accNo, fleetNo, flexpyr, supNo, vehId, prodStatus, appTypes);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoInqAccordingSupp():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoInqAccordingSupp():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoInqAccordingSupp()");
            return invDtoList;
        }

        /// <summary>
        /// Lists records for a user, product type and location; the initial empty list is
        /// overwritten, so a null from the DAO reaches the caller as null.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoForCred(string userId, string prodType, string locId)
        {
            List<McsInventoryDto> invDtoList = new List<McsInventoryDto>();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoForCred()");
            try
            {
                invDtoList = _McsInventoryDao.getMcsInventoryDtoForCred(userId, prodType, locId);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForCred():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForCred():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoForCred()");
            return invDtoList;
        }

        /// <summary>
        /// Issued inventory report query over a DateTime window; startDate and endDate are
        /// forwarded as given, so whether the bounds are inclusive is decided by the DAO.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoListForIssuedInventoryReport(string invType, DateTime startDate, DateTime endDate, string user, string appType, string issueLoc)
        {
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoListForIssuedInventoryReport()");
            List<McsInventoryDto> invDtoList = new List<McsInventoryDto>();
            try
            {
                invDtoList = _McsInventoryDao.getMcsInventoryDtoListForIssuedInventoryReport(invType, startDate, endDate, user, appType, issueLoc);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoListForIssuedInventoryReport():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoListForIssuedInventoryReport():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoListForIssuedInventoryReport()");
            return invDtoList;
        }
        /// <summary>
        /// Unlike the other wrappers, this one writes no debug entry or exit log; vehDto starts as
        /// null, so a null DAO result is returned as null.
        /// </summary>
        public VehicleDto[] fetchVehicleDetailsArray(string vinId)
        {
            VehicleDto[] vehDto = null;
            try
            {
                vehDto = _McsInventoryDao.fetchVehicleDetailsArray(vinId);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.fetchVehicleDetailsArray():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.fetchVehicleDetailsArray():" + irpserviceEx.Message, irpserviceEx);
            }
            return vehDto;
        }
        public string getPlateType(FleetDto fleetDto, ref  string pltType, VehicleDto vehicleDto)
        {
            return pltType;
        }
        /// <summary>
        /// One of three remaining-inventory report queries, with the unassigned and new variants
        /// below, that take the same four arguments and each return the DAO's DataSet unchanged.
        /// </summary>
        public DataSet getAloPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user)
        {

            Applogger.debug("Entering McsInventoryServiceImpl.getAloPlateforRemainingInventoryReport()");
            DataSet invDataSet = new DataSet();
            try
            {
                invDataSet = _McsInventoryDao.getAloPlateforRemainingInventoryReport(appType, startDate, endDate, user);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getAloPlateforRemainingInventoryReport():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getAloPlateforRemainingInventoryReport():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getAloPlateforRemainingInventoryReport()");
            return invDataSet;
        }

        /// <summary>
        /// Forwards to the DAO's generateUserDetailReport; invenyear is a string here, unlike the
        /// int years used by the other methods of this class.
        /// </summary>
        public DataSet getDetailsForDailyUserReport(DateTime inventoryDate, string userId, string officeLocation,string invenyear)
        {

            Applogger.debug("Entering McsInventoryServiceImpl.getDetailsForDailyUserReport()");
            DataSet invDataSet = new DataSet();
            try
            {
                invDataSet = _McsInventoryDao.generateUserDetailReport(inventoryDate, userId, officeLocation,invenyear);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getDetailsForDailyUserReport():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getDetailsForDailyUserReport():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getDetailsForDailyUserReport()");
            return invDataSet;
        }


        /// <summary>
        /// Unassigned variant of the remaining-inventory report, with the same arguments and
        /// logging pattern as the ALO variant above.
        /// </summary>
        public DataSet getUnassignedPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user)
        {

            Applogger.debug("Entering McsInventoryServiceImpl.getUnassignedPlateforRemainingInventoryReport()");
            DataSet invDataSet = new DataSet();
            try
            {
                invDataSet = _McsInventoryDao.getUnassignedPlateforRemainingInventoryReport(appType, startDate, endDate, user);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getUnassignedPlateforRemainingInventoryReport():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getUnassignedPlateforRemainingInventoryReport():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getUnassignedPlateforRemainingInventoryReport()");
            return invDataSet;
        }

        /// <summary>
        /// New-plate variant of the remaining-inventory report; the three variants differ only in
        /// the DAO method they call.
        /// </summary>
        public DataSet getNewPlateforRemainingInventoryReport(string appType, DateTime startDate, DateTime endDate, string user)
        {

            Applogger.debug("Entering McsInventoryServiceImpl.getNewPlateforRemainingInventoryReport()");
            DataSet invDataSet = new DataSet();
            try
            {
                invDataSet = _McsInventoryDao.getNewPlateforRemainingInventoryReport(appType, startDate, endDate, user);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getNewPlateforRemainingInventoryReport():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getNewPlateforRemainingInventoryReport():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getNewPlateforRemainingInventoryReport()");
            return invDataSet;
        }
        /// <summary>
        /// Typed-list overload. prefixLength, groupid and invSubType are forwarded unchanged, and
        /// the log text is the same as in the DataSet overload, so log lines do not tell the two
        /// apart.
        /// </summary>
        public List<McsInventoryDto>
            getMcsInventoryDtoForStatus(
                string appType,
                string invType,
                string invStat,
                string locId,
                string userId,
                string invYear,
                int prefixLength,
                int groupid,
                string invSubType)
        {
            List<McsInventoryDto> mcsInventoryDtoList = new List<McsInventoryDto>();
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoForStatus()");
            try
            {
                mcsInventoryDtoList = _McsInventoryDao.getMcsInventoryDtoForStatus(appType, invType, invStat, locId, userId, invYear, prefixLength, groupid, invSubType);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForStatus():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoForStatus():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoForStatus()");
            return mcsInventoryDtoList;
        }
        #region validations

        /// <summary>
        /// Validates the inclusive range frmNbr..toNbr before an inventory action and returns the
        /// collected errors; extractErrors returning null means the range passed. The action comes
        /// from context.IrpFunction, compared with case-sensitive Equals, so a null IrpFunction
        /// throws and an unmatched value gets only the range size check. preFix must not be null,
        /// because its Length is read without a check.
        /// </summary>
        public AppErrors ValidateFromNbrToNbr(int frmNbr, int toNbr, string SelectedInventoryType, string preFix, int prodccyy, string suffix,string appType,Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Entering McsInventoryServiceImpl.ValidateFromNbrToNbr()");
            AppErrors errors = new AppErrors();

            // frmNbr is an int, so its string form has at least one digit, plus a leading minus
            // sign for negatives, and that sign counts toward the length.
            if (!StringUtil.isBlank(frmNbr.ToString()))
            {
                // Digits plus prefix must fit in 10 characters; the suffix is not counted. For
                // example, prefix AB and frmNbr 123456789 give 2 + 9 = 11, an error whose message
                // gives 10 - 2 = 8 as the allowed number of digits.
                int frmnbrlength = frmNbr.ToString().Length + preFix.Length;
                if (frmnbrlength > 10)
                {
                    errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV32, new string[] { AppResources.lblFromNo, (10 - preFix.Length).ToString() }).getMessage());
                }
            }
            // Same 10-character rule for the upper bound, reported with the To label so the user
            // can tell which field failed.
            if (!StringUtil.isBlank(toNbr.ToString()))
            {
                int tonbrlength = toNbr.ToString().Length + preFix.Length;
                if (tonbrlength > 10)
                {
                    errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV32, new string[] { AppResources.lblToNo, (10 - preFix.Length).ToString() }).getMessage());
                }
            }
            if (!StringUtil.isBlank(frmNbr.ToString()) && !StringUtil.isBlank(toNbr.ToString()))
            {
                int frmnbr = frmNbr;
                int tonbr = toNbr;
                // Equal bounds are allowed and mean a one-item range; only a reversed range adds
                // ENTINV05.
                if (frmnbr > tonbr)
                {
                    errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV05));
                }
            }

            // Returns before any setting parse or database call when a length or order check
            // failed, so the later checks only see a well-formed range.
            if (appUtil.extractErrors(errors) != null)
            {
                return errors;
            }

            int startInvIdx = 0;
            int endInvIdx = 0;
            int maxAllowInv = 0;

            startInvIdx = frmNbr;
            endInvIdx = toNbr;

            // int.Parse throws on a missing or non-numeric setting, and that exception is not
            // caught in this method.
            maxAllowInv = int.Parse(utilSettings.ADD_MAX_INV_ITEMS);

            // The difference leaves out the first item, so a range of exactly maxAllowInv items
            // passes. With a limit of 500, 1..500 gives 499 < 500 and passes, while 1..501 gives
            // 500 and is rejected with ENTINV26.
            if ((endInvIdx - startInvIdx) < maxAllowInv)
            {
                // For new stock, any inventory already present in the range counts as a conflict.
                if (context.IrpFunction.Equals("NEW INVENTORY"))
                {
                    string prodLocId = "";
                    prodLocId = frmNbr.ToString();
                    string prodType = SelectedInventoryType;
                    string prodStartNbr = "";
                    string prodEndNbr = "";
                    int NumberOfProdType = 0;
                    McsInventoryDto mcsInventoryDto = new McsInventoryDto();
                    prodStartNbr = frmNbr.ToString().Trim();
                    prodEndNbr = toNbr.ToString().Trim();
                    startInvIdx = frmNbr;
                    endInvIdx = toNbr;
                    NumberOfProdType = endInvIdx - startInvIdx + 1;
                    int inventorycount = 0;
                    // For the PMT app type, compared ignoring case, the year passed is 0 instead
                    // of prodccyy. A true result adds ENTINV07; the count returned through the ref
                    // argument is not used in this branch.
                    if (
                    _McsInventoryDao.hasInventory(prodType, StringUtil.equalsIgnoreCase(appType, "PMT") ? 0 : prodccyy, startInvIdx, endInvIdx, preFix, suffix, string.Empty, ref inventorycount, appType))//wcm625
                    {
                        errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV07));
                    }
                }
                // A separate if, not else-if, so each branch is tested on its own against the same
                // IrpFunction value.
                if (context.IrpFunction.Equals("ASSIGN INVENTORY"))
                {
                    string assignUserId = string.Empty;
                    string prodLocId = toNbr.ToString();
                    string prodType = SelectedInventoryType;
                    string prodStartNbr = string.Empty;
                    string prodEndNbr = string.Empty;
                    int frmNumber = 0;
                    int toNumber = 0;
                    string fromDt = preFix;
                    frmNumber = frmNbr;
                    toNumber = toNbr;
                    int inventorycount = 0;
                    // Only the count set through the ref argument is used here, not the return
                    // value; unlike the NEW branch, prodccyy is passed even for PMT.
                    _McsInventoryDao.hasInventory(prodType, prodccyy, startInvIdx, endInvIdx, preFix, suffix, string.Empty, ref inventorycount, appType);//wcm625
                    // The count must equal the range size: for 100..104 it must be exactly 5,
                    // otherwise ENTINV17 is added and the in-stock check is skipped.
                    if (!(inventorycount == ((toNumber - frmNumber) + 1)))
                    {
                        errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV17));
                    }
                    else
                    {
                        // Reset so the second query starts from 0, whatever the DAO does with the
                        // incoming value.
                        inventorycount = 0;
                        // The second pass restricts the count to status IST, and that count must
                        // also equal the range size, or ENTINV10 is added with IN-STOCK as its
                        // argument.
                        _McsInventoryDao.hasInventory(prodType, prodccyy, startInvIdx, endInvIdx, preFix, suffix, "IST", ref inventorycount, appType);//wcm625
                        if (!(inventorycount == ((toNumber - frmNumber) + 1)))
                        {
                            errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV10, new string[] { "IN-STOCK" }).getMessage());
                        }
                    }
                }
            }
            else
            {
                // The range size limit failed, so neither the NEW nor the ASSIGN database check
                // ran.
                errors.addAppError(utilSettings.ApplicationMessages(ErrorMessages.ENTINV26,new string[]{maxAllowInv.ToString()}));
            }
            // The update check runs only when nothing has failed so far, including the range size
            // limit; for UPDATE INVENTORY the branches above do not match, so this is its only
            // database check.
            if (appUtil.extractErrors(errors) == null)
            {
                if (context.IrpFunction.Equals("UPDATE INVENTORY"))
                {
                    string assignUserId = string.Empty;
                    string prodLocId = toNbr.ToString();
                    string prodType = SelectedInventoryType;
                    string prodStartNbr = string.Empty;
                    int frmNumber = 0;
                    int toNumber = 0;
                    string fromDt = string.Empty;
                    string preFix1 = string.Empty;
                    frmNumber = frmNbr;
                    toNumber = toNbr;
                    // The prefix goes through StringUtil.trimToEmpty only on the update path; the
                    // NEW and ASSIGN calls pass preFix as given.
                    preFix1 = StringUtil.trimToEmpty(preFix);
                    // errors is passed by ref and filled in place; the method returns that same
                    // object, so its return value is not needed here.
                    validateInventoryForUpdate(preFix1, suffix, frmNumber, toNumber, ref errors,toNbr, prodType, prodccyy,appType);
                }
            }
      Applogger.debug("Exit from McsInventoryServiceImpl.ValidateFromNbrToNbr()");
            return errors;
        }
        /// <summary>
        /// Checks each number in startNbr..endNbr against records of prodType and year Prod_Ccyy.
        /// It requires the found records to share one PlateIssueLocInd. It reports numbers with no
        /// record through ENTINV18 and ALO records through ENTINV25, each as a list of compressed
        /// ranges. Results go into irpErrors, which is also returned.
        /// </summary>
        protected AppErrors validateInventoryForUpdate(string prefix, string suffix, int startNbr, int endNbr, ref AppErrors irpErrors,int toNbr,string SelectedInventoryType,int Prod_Ccyy,string appType )
        {
            Applogger.debug("Entering McsInventoryServiceImpl.validateInventoryForUpdate()");
            string prodStartNbr = string.Empty;
            string prodLocId = toNbr.ToString();
            string prodType = SelectedInventoryType;
            string assignedUnIssuedInvNbrList = string.Empty;
            string assignedAloInvNbrList = string.Empty;
            string fromDt = string.Empty;
            int prodccyy = Prod_Ccyy;

            string prefixlocId = string.Empty;

            // Fetches the whole range in one query; each number is then matched in memory against
            // this list rather than queried one by one.
            List<McsInventoryDto> mcsInventoryDtoList = getListMcsInventoryDto(prodType, prodccyy, startNbr, endNbr, prefix, suffix, string.Empty, appType);//wcm625
            // appType is added extra because while updation only inventories belonging to same appType will be updated
            CdInventoryDto cdInventoryDto = _CodeTableDao.getCdInventoryDto(appType,prodType);
            // Padding width stays 0 unless the code table's StartRange and EndRange have equal
            // length, in which case control numbers are zero-padded to that length; with width 0,
            // PadLeft leaves the number unchanged. A null cdInventoryDto or range string throws
            // here.
            int maxValidLen = 0;
            if(cdInventoryDto.StartRange.Length == cdInventoryDto.EndRange.Length)
            {
                maxValidLen = cdInventoryDto.StartRange.Length;
            }
            // Walks each number of the inclusive range. For example, prefix TP, suffix X, width 5
            // and number 7 give the control number TP00007X.
            for (int idx = 0; idx < (endNbr - startNbr) + 1; idx++)
            {
                // looping it to find inventory list whose status is ALO or INV.

                prodStartNbr = (startNbr + idx).ToString().PadLeft(maxValidLen, '0'); //WCM-94
                prodStartNbr = prefix + prodStartNbr;
                prodStartNbr += suffix;
                // Matching ignores case on control number and type but requires the year to match
                // exactly.
                McsInventoryDto mcsInventoryDto = mcsInventoryDtoList.Find(a=>StringUtil.equalsIgnoreCase(a.ProdCntlNbr,prodStartNbr) && StringUtil.equalsIgnoreCase(a.ProdType,prodType) && a.ProdExpCcyy == prodccyy);
                // A number with no record goes to the missing list and an ALO record to the ALO
                // list. Each entry ends with a comma, which leaves a trailing empty element after
                // the split below. A found record whose ProdStatusInd is null would throw in the
                // Equals call.
                if(mcsInventoryDto == null)
                {
                    assignedUnIssuedInvNbrList = assignedUnIssuedInvNbrList + prodStartNbr + ",";
                }
                else if(mcsInventoryDto != null && mcsInventoryDto.ProdStatusInd.Equals("ALO"))
                {
                    assignedAloInvNbrList = assignedAloInvNbrList + prodStartNbr + ",";
                }
                //CR28-45
                if (mcsInventoryDto != null) if (prefixlocId == string.Empty)
                {
                    // The else below binds to the inner if, so only found records take part in
                    // this check. The first found record sets the location, and any later record
                    // with a different PlateIssueLocInd, compared ignoring case, adds ENTINV34 and
                    // returns at once, skipping both range reports.
                    prefixlocId = mcsInventoryDto.PlateIssueLocInd;
                }
                else if (!StringUtil.equalsIgnoreCase(prefixlocId, mcsInventoryDto.PlateIssueLocInd))
                {
                    irpErrors.addAppError(string.Format(utilSettings.ApplicationMessages(ErrorMessages.ENTINV34).getMessage()));
                    return irpErrors;
                }
            }

            // If the range of inventories to update have ALO/INV/UIN mix inventories.
            if (!StringUtil.isEmpty(assignedUnIssuedInvNbrList))
            {
                // Turns the comma list of missing numbers into ranges: j counts neighbour pairs
                // compared so far, lastInvNbr is the index where the current run starts, and diff
                // is the run length minus one.
                List<string> result = new List<string>();

                string firstInv = string.Empty;
                int prodStartNumber = 0;
                int lastInvNbr = 0;
                int diff = 0;
                int j = 0;
                string[] split;
                // Strips the prefix and suffix so that each entry parses as a plain integer.
                // Only the leading prefix and the trailing suffix are removed, so matching digits
                // inside the number stay.
                if (StringUtil.isEmpty(prefix))
                {
                    // With no prefix the entries are split as they are; the suffix is still
                    // stripped next if present.
                    split = assignedUnIssuedInvNbrList.Split(',');
                }
                else
                {
                    split = assignedUnIssuedInvNbrList.Split(',').Select(a => a.StartsWith(prefix, StringComparison.Ordinal) ? a.Substring(prefix.Length) : a).ToArray();
                }
                if(StringUtil.isNotBlank(suffix))
                {
                    split = split.Select(a => a.EndsWith(suffix, StringComparison.Ordinal) ? a.Substring(0, a.Length - suffix.Length) : a).ToArray();
                }
               
                // Trace for missing numbers 5,6,7,10 with no prefix or suffix: the split gives
                // 5,6,7,10 and a trailing empty entry. Pairs 5-6 and 6-7 extend the run to diff 2,
                // and 7-10 closes it as 5-7. Then 10 compared with the empty entry, read as 0,
                // closes 10-10, and the loop stops when j reaches 4, giving the text 5-7,10-10.
                for (int i = 0; i < split.Length; i++)
                {
                    // Stops once each real entry has been compared with its successor, so split[i
                    // + 1] never goes past the trailing empty entry.
                    if (j == split.Length - 1)
                        break;

                    // Convert.ToInt32 drops zero padding, so 00007 is reported as 7. The suffix is
                    // not added back, while the prefix is put back on both ends of each range.
                    prodStartNumber = Convert.ToInt32(split[lastInvNbr]);
                    int tmpProdStartNumber = Convert.ToInt32(split[i]);
                    // The empty trailing entry becomes 0, so the last real number closes its run
                    // unless that number is -1.
                    int tmpProdEndNumber = Convert.ToInt32(split[i + 1] == string.Empty ? "0" : split[i + 1]);
                    if (tmpProdEndNumber == tmpProdStartNumber + 1)
                    {
                        j = j + 1;
                        diff = diff + 1;
                        // Do nothing
                    }
                    else
                    {
                        j = j + 1;
                        lastInvNbr = i + 1;
                        result.Add(prefix + prodStartNumber.ToString() + "-" + prefix + (prodStartNumber + diff).ToString());
                        diff = 0;
                    }
                }
                if (!StringUtil.isEmpty(assignedUnIssuedInvNbrList))
                {
                    string error = string.Join(",", result.ToArray());
                    // ENTINV18 receives the joined range list as its only argument.
                    irpErrors.addAppError(string.Format(utilSettings.ApplicationMessages(ErrorMessages.ENTINV18, new string[] { error }).getMessage()));
                }
            }
       // The same compression is applied to the ALO list and reported with ENTINV25; both errors
       // can be added in one call when the range holds both missing and ALO numbers.
       if (!StringUtil.isEmpty(assignedAloInvNbrList))
           {
                List<string> result = new List<string>();
                string firstInv = string.Empty;
                int prodStartNumber = 0;
                int lastInvNbr = 0;
                int diff = 0;
                int j = 0;
                string[] split;
                if (StringUtil.isEmpty(prefix))
                {
                    split = assignedAloInvNbrList.Split(',');
                }
                else
                {
                    split = assignedAloInvNbrList.Split(',').Select(a => a.StartsWith(prefix, StringComparison.Ordinal) ? a.Substring(prefix.Length) : a).ToArray();
                }
                if (StringUtil.isNotBlank(suffix))
                {
                    split = split.Select(a => a.EndsWith(suffix, StringComparison.Ordinal) ? a.Substring(0, a.Length - suffix.Length) : a).ToArray();
                }
                for (int i = 0; i < split.Length; i++)
                {
                    if (j == split.Length - 1)
                        break;

                    prodStartNumber = Convert.ToInt32(split[lastInvNbr]);
                    int tmpProdStartNumber = Convert.ToInt32(split[i]);
                    int tmpProdEndNumber = Convert.ToInt32(split[i + 1] == string.Empty ? "0" : split[i + 1]);
                    if (tmpProdEndNumber == tmpProdStartNumber + 1)
                    {
                        j = j + 1;
                        diff = diff + 1;
                    }
                    else
                    {
                        j = j + 1;
                        lastInvNbr = i + 1;
                        result.Add(prefix + prodStartNumber.ToString() + "-" + prefix + (prodStartNumber + diff).ToString());
                        diff = 0;
                    }
                }
                if (!StringUtil.isEmpty(assignedAloInvNbrList))
                {
                    string error = string.Join(",", result.ToArray());
          irpErrors.addAppError(string.Format(utilSettings.ApplicationMessages(ErrorMessages.ENTINV25, new string[] { error }).getMessage()));
    }
            }
            Applogger.debug("Exit from McsInventoryServiceImpl.validateInventoryForUpdate()");
            return irpErrors;
        }

        #endregion


        /// <summary>
        /// Public wrapper that validateInventoryForUpdate also calls for its in-memory matching, so
        /// a DAO failure there leaves ValidateFromNbrToNbr as an exception carrying this method's
        /// name rather than as an AppError.
        /// </summary>
        public List<McsInventoryDto>
        getListMcsInventoryDto(
            string prodType,
            int prodccyy,
            int start,
            int end,
            string prefix,
            string suffix,
            string status,
            string appType
            )
        {
            Applogger.debug("Entering McsInventoryServiceImpl.getListMcsInventoryDto()");
            List<McsInventoryDto> invDtoList = new List<McsInventoryDto>();
            try
            {
                invDtoList = _McsInventoryDao.getListMcsInventoryDto(prodType,prodccyy,start,end,prefix,suffix,status, appType);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getListMcsInventoryDto():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getListMcsInventoryDto():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getListMcsInventoryDto()");
            return invDtoList;
        }
        /// <summary>
        /// Unlike the other report queries, the date bounds arrive as strings and are forwarded
        /// without parsing, so their format is whatever the DAO accepts.
        /// </summary>
        public List<McsInventoryDto> getMcsInventoryDtoListForAuditPermitReport(string invType, string fromDt, string toDt, string user)
        {
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoListForAuditPermitReport()");
            List<McsInventoryDto> invDtoList = new List<McsInventoryDto>();
            try
            {
                invDtoList = _McsInventoryDao.getMcsInventoryDtoListForAuditPermitReport(invType, fromDt, toDt, user);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoListForAuditPermitReport():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoListForAuditPermitReport():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoListForAuditPermitReport()");
            return invDtoList;
        }

        /// <summary>
        /// Lookup by control number and type only; the result starts as null, so a null DAO result
        /// is returned as null.
        /// </summary>
        public McsInventoryDto
        getMcsInventoryDtoByProdCntlNbr(
        string prodCntlNbr, 
        string ProdType)
        {
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr()");
            McsInventoryDto mcsInventoryDto = null;
            try
            {
                mcsInventoryDto = _McsInventoryDao.getMcsInventoryDtoByProdCntlNbr(prodCntlNbr, ProdType);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr()");
            return mcsInventoryDto;
        }

        /// <summary>
        /// Overload that also narrows the lookup by year and office id, with the same null
        /// pass-through and rethrow behaviour.
        /// </summary>
        public McsInventoryDto getMcsInventoryDtoByProdCntlNbr(string prodCntlNbr, string ProdType, int year ,string officeId)
        {
            Applogger.debug("Entering McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr()");
            McsInventoryDto mcsInventoryDto = null;
            try
            {
                mcsInventoryDto = _McsInventoryDao.getMcsInventoryDtoByProdCntlNbr(prodCntlNbr, ProdType, year, officeId);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMcsInventoryDtoByProdCntlNbr()");
            return mcsInventoryDto;
        }

        /// <summary>
        /// Returns the DAO's maximum year for the type; the initial 0 is returned only if the DAO
        /// itself returns 0, because failures throw instead.
        /// </summary>
        public int getMaxProdYearForInvType(string ProdType)
        {
            int maxYear = 0;
            Applogger.debug("Entering McsInventoryServiceImpl.getMaxProdYearForInvType()");
            try
            {
                 maxYear = _McsInventoryDao.getMaxProdYearForInvType(ProdType);
            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getMaxProdYearForInvType():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getMaxProdYearForInvType():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getMaxProdYearForInvType()");
            return maxYear;
        }

       /// <summary>
       /// Returns the DAO's user list items for a location; the initial empty list is overwritten
       /// by the DAO result.
       /// </summary>
       public List<ListItemVo> getAllUserFromTable(string loc)
        {
            Applogger.debug("Entering McsInventoryServiceImpl.getAllUserFromTable()");
            List<ListItemVo> irpuserList = new List<ListItemVo>();
            try
            {
                irpuserList = _McsInventoryDao.getAllUserFromTable(loc);

            }
            catch (Exception irpserviceEx)
            {
                Applogger.fatal("Exception in McsInventoryServiceImpl.getAllUserFromTable():" + irpserviceEx);
                throw new Exception("Exception in McsInventoryServiceImpl.getAllUserFromTable():" + irpserviceEx.Message, irpserviceEx);
            }
            Applogger.debug("Exiting McsInventoryServiceImpl.getAllUserFromTable()");
            return irpuserList;
        }
    }
}
