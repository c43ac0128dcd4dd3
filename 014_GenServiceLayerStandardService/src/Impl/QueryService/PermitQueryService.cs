/*
 * Serves read-only permit lookups by passing each call to an injected DAO and returning the result
 * unchanged. Each public method has the same shape: it logs entry at debug and makes its call
 * inside a try. On any exception it logs fatal and throws a new Exception whose message carries
 * the original message and whose inner exception is the original, then logs exit on success. A few
 * methods work out their results locally: the supplement lock check compares a session activity
 * timestamp with a configured duration, two methods build codes from fixed string tables, and one
 * scans a comma-separated setting. Beyond the injected dependencies and a shared static logger the
 * class keeps no state, so its calls need no order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds injected DAOs and settings only, so one instance can serve many calls.
    /// </summary>
    public class PermitQueryService : IPermitQueryService
    {
        private readonly PermitDao _PermitDao;
        private readonly PermitClientDao _PermitClientDao;
        private readonly PermitSuppDao _PermitSuppDao;
        private readonly McsPmtOwnerAddrDao _McsPmtOwnerAddrDao;
        private readonly CdPmtTypeDao _CdPmtTypeDao;
        private readonly McsPmtVehSupDao _McsPmtVehSupDao;
        private readonly McsPmtSupFeeDao _McsPmtSupFeeDao;
        /// <summary>
        /// Source of the session activity record that the supplement lock check reads.
        /// </summary>
        private readonly McsSessionActivityDao _McsSessionActivityDao;
        /// <summary>
        /// Supplies the lock duration in minutes and the comma-separated vendor location list.
        /// </summary>
        private readonly IUtilSettings utilSettings;

        /// <summary>
        /// Static, so every instance of this service writes to the same logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitQueryService));

        /// <summary>
        /// Each dependency is stored as passed, with no checks, and later calls use it as is.
        /// </summary>
        public PermitQueryService(PermitDao _PermitDao, PermitClientDao permitClientDao,
        PermitSuppDao permitSuppDao, McsPmtOwnerAddrDao mcsPmtOwnerAddrDao, CdPmtTypeDao cdPmtTypeDao,
        McsPmtVehSupDao mcsPmtVehSupDao, McsPmtSupFeeDao mcsPmtSupFeeDao, McsSessionActivityDao mcsSessionActivityDao,IUtilSettings utilSettings)
        {

            this._PermitDao = _PermitDao;
            _PermitClientDao = permitClientDao;
            _PermitSuppDao = permitSuppDao;
            _McsPmtOwnerAddrDao = mcsPmtOwnerAddrDao;
            _CdPmtTypeDao = cdPmtTypeDao;
            _McsPmtVehSupDao = mcsPmtVehSupDao;
            _McsPmtSupFeeDao = mcsPmtSupFeeDao;
            _McsSessionActivityDao = mcsSessionActivityDao;
            this.utilSettings = utilSettings;

        }

        /// <summary>
        /// Returns true only when locking is on, the supplement has a session number, the session's
        /// activity status is "A", its last update is still inside the lock window, and a different
        /// user made that update. Otherwise it returns false and leaves activeUser as the caller
        /// passed it. Both user id comparisons ignore case.
        /// </summary>
        public bool IsCurrentSupplementActiveByOtherUser(SessionContext context, PermitSuppDto permitSuppDto, ref string activeUser)
        {
            logger.debug("entering SupplementServiceImpl.IsCurrentSupplementActiveByOtherUser()");
            bool lockExists = false;

            try
            {

                // When the Constants flag is off, no lookup is made and the result stays false.
                if (Constants.isSupplementlockingAllowed)
                {
                    // A null supplement or a session number of zero or less means there is no
                    // session to check, so it counts as not locked.
                    if (permitSuppDto != null && permitSuppDto.SessionNbr > 0)
                    {
                        // Any status other than "A" (ignoring case), or no record at all, leaves
                        // the lock false.
                        McsSessionActivityDto lockDto = _McsSessionActivityDao.getMcsSessionActivityDto(permitSuppDto.SessionNbr);

                        if (lockDto != null && StringUtil.equalsIgnoreCase(lockDto.Status, "A"))
                        {
                            // The lock holds while now is at or before LastUpdTs plus the
                            // configured minutes. With LastUpdTs 10:00 and a 30 minute duration,
                            // 10:30 still counts as locked and 10:31 does not. A user who made the
                            // last update is never reported as blocked by it.
                            DateTime currentTime = DateTime.Now;

                            //TO CHECK FOR THE OTHER USERS WHEN IT IS NOT THEIR SUPPLEMENTS
                            if (currentTime.CompareTo(lockDto.LastUpdTs.AddMinutes(utilSettings.SupplementLockingDuration)) <= 0 && !StringUtil.equalsIgnoreCase(context.getUserId(), lockDto.LastUpdUserid))
                             {
                                lockExists = true;
                                // The ref parameter is written only here, so callers can read it
                                // only after a true result.
                                activeUser = lockDto.LastUpdUserid;
                             }
                        }
                    }
                }
            }
            catch (Exception e) {
                logger.fatal("Exception at SupplementServiceImpl.IsCurrentSupplementActiveByOtherUser() " + e);
                // The original exception stays the inner exception, so callers keep its stack
                // trace.
                throw new Exception("Exception at SupplementServiceImpl.IsCurrentSupplementActiveByOtherUser()" + e.Message, e);
            }
            finally {

            }

            logger.debug("exiting SupplementServiceImpl.IsCurrentSupplementActiveByOtherUser()");
            return lockExists;
        }


        /// <summary>
        /// Looks up one permit by its full key, including the account number and supplement number,
        /// through the permit DAO. Whatever the DAO returns, null included, goes back unchanged.
        /// </summary>
        public PermitDto getPermitDto(string permitNbr, string permitType, int permitCcyy, int can, int suppNbr)
        {
            PermitDto permitDto = null;
            logger.debug("Entering PermitServiceImpl.getPermitDto()");
            try
            {
                permitDto = _PermitDao.getPermitDto(permitNbr, permitType, permitCcyy, can, suppNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getPermitDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getPermitDto():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getPermitDto()");
            return (permitDto);
        }


        /// <summary>
        /// Looks up a permit by number alone. The DAO decides which row matches when several share
        /// the number.
        /// </summary>
        public PermitDto getPermitDto(string permitNbr)
        {
            PermitDto permitDto = null;
            logger.debug("Entering PermitServiceImpl.getPermitDto()");
            try
            {
                permitDto = _PermitDao.getPermitDto(permitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getPermitDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getPermitDto():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getPermitDto()");
            return (permitDto);
        }


        /// <summary>
        /// Same lookup by number, but through the DAO's active-permit query.
        /// </summary>
        public PermitDto getActivePermitDto(string permitNbr)
        {
            PermitDto permitDto = null;
            logger.debug("Entering PermitServiceImpl.getActivePermitDto()");
            try
            {
                permitDto = _PermitDao.getActivePermitDto(permitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getActivePermitDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getActivePermitDto():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getActivePermitDto()");
            return (permitDto);
        }


        /// <summary>
        /// Passes the number and both dates to the DAO's permit-credit query without checking that
        /// fromdate comes before todate.
        /// </summary>
        public PermitDto getActivePermitDtoForPermitCredit(string permitNbr, DateTime fromdate, DateTime todate)
        {
            PermitDto permitDto = null;
            logger.debug("Entering PermitServiceImpl.getActivePermitDtoForPermitCredit()");
            try
            {
                permitDto = _PermitDao.getActivePermitDtoForPermitCredit(permitNbr, fromdate, todate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getActivePermitDtoForPermitCredit():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getActivePermitDtoForPermitCredit():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getActivePermitDtoForPermitCredit()");
            return (permitDto);
        }


        /// <summary>
        /// Sends every filter, paging and sort argument to the DAO unchanged. totalCount is passed
        /// by ref, so the caller sees whatever the DAO writes into it.
        /// </summary>
        public DataSet getDataForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy, string legalName,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, string unitNbr)
        {
            DataSet permitDataSet = null;
            logger.debug("Entering PermitSuppServiceImpl.getDataForPermitInquiry()");
            try
            {
                permitDataSet = _PermitDao.getDataForPermitInquiry(can, permitType, permitNbr, permitCcyy,
                     legalName, currentindex, sortExpression, SortDirection, count, ref totalCount, suptype, PreviousPermitNo, isVendor, unitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitSuppServiceImpl.getDataForPermitInquiry():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getDataForPermitInquiry():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitSuppServiceImpl.getDataForPermitInquiry()");
            return (permitDataSet);
        }


        /// <summary>
        /// Same pass-through as the inquiry search, with isInternal in place of unitNbr, routed to
        /// the DAO's amendment query. totalCount is again filled by the DAO.
        /// </summary>
        public DataSet getDataForAmendment(int can, string permitType, string permitNbr, int permitCcyy, string legalName,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, bool isInternal)
        {
            DataSet amedmentDataSet = null;
            logger.debug("Entering PermitSuppServiceImpl.getDataForAmendment()");
            try
            {
                amedmentDataSet = _PermitDao.getDataForAmendment(can, permitType, permitNbr, permitCcyy,
                     legalName, currentindex, sortExpression, SortDirection, count, ref totalCount, suptype, PreviousPermitNo, isVendor, isInternal);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitSuppServiceImpl.getDataForAmendment():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getDataForAmendment():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitSuppServiceImpl.getDataForAmendment()");
            return (amedmentDataSet);
        }


        /// <summary>
        /// Sends the issue date range, office, user, vendor flag and type to the DAO's handwritten
        /// permit report query and returns its DataSet.
        /// </summary>
        public DataSet getDataForHandWrittenPermitReport(DateTime IssueFromDate, DateTime IssueToDate, string officeID, string UserID, bool isVendor, string type)
        {

            DataSet handWrittenPermitDataSet = null;
            logger.debug("Entering PermitServiceImpl.getDataForHandWrittenPermitReport()");
            try
            {
                handWrittenPermitDataSet = _PermitDao.getDataForHandWrittenPermitReport(IssueFromDate, IssueToDate,
                    officeID, UserID, isVendor, type);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getDataForHandWrittenPermitReport():"
                    + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getDataForHandWrittenPermitReport():"
                    + ex.Message, ex);
            }

            logger.debug("Exiting PermitServiceImpl.getDataForHandWrittenPermitReport()");
            return (handWrittenPermitDataSet);
        }

        /// <summary>
        /// Reads the permit client for an account number from the client DAO rather than the permit
        /// DAO.
        /// </summary>
        public PermitClientDto getPermitClientDto(int accountNbr)
        {
            PermitClientDto PermitClientDto = null;
            logger.debug("Entering PermitServiceImpl.getPermitClientDto()");
            try
            {
                PermitClientDto = _PermitClientDao.getPermitClient(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getPermitClientDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getPermitClientDto():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getPermitClientDto()");
            return (PermitClientDto);
        }

        /// <summary>
        /// Returns the owner address rows for an account, year and supplement from the owner
        /// address DAO.
        /// </summary>
        public List<McsPmtOwnerAddrDto> getMcsPmtOwnerAddrList(int Can, short FleetExpCcyy, short SupNo)
        {
            List<McsPmtOwnerAddrDto> McsPmtOwnerAddrDto = null;
            logger.debug("Entering PermitServiceImpl.getMcsPmtOwnerAddrList()");
            try
            {
                McsPmtOwnerAddrDto = _McsPmtOwnerAddrDao.getMcsPmtOwnerAddrList(Can, FleetExpCcyy, SupNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getMcsPmtOwnerAddrList():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getMcsPmtOwnerAddrList():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getMcsPmtOwnerAddrList()");
            return (McsPmtOwnerAddrDto);
        }


        /// <summary>
        /// The where-clause text is sent to the permit type DAO exactly as received, so the caller
        /// builds the filter.
        /// </summary>
        public List<CdPmtTypeDto> getPermitTypes(string whareClause)
        {
            logger.debug("Entering PermitServiceImpl.getPermitTypes()");
            List<CdPmtTypeDto> cdPmtTypeDtoList = null;
            try
            {
                cdPmtTypeDtoList = _CdPmtTypeDao.getAllPermitType(whareClause);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getPermitTypes():" + ex.Message, ex);
                throw new Exception("Exception in PermitServiceImpl.getPermitTypes():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getPermitTypes()");
            return (cdPmtTypeDtoList);
        }
        /// <summary>
        /// Returns the DAO's highest permit number for the type and issue year. A null from the DAO
        /// is returned as null.
        /// </summary>
        public string getMaxPermitNbr(string permitType, int permitIssueYear)
        {
            logger.debug("Entering PermitServiceImpl.getMaxPermitNbr()");
            string strMaxPermitNbr = string.Empty;
            try
            {
                strMaxPermitNbr = _PermitDao.getMaxPermitNbr(permitType, permitIssueYear);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getMaxPermitNbr():" + ex.Message, ex);
                throw new Exception("Exception in PermitServiceImpl.getMaxPermitNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getMaxPermitNbr()");
            return (strMaxPermitNbr);
        }

        /// <summary>
        /// Sends the effective year as the last argument to the DAO's getValidatePermitDtos.
        /// </summary>
        public List<PermitDto> getValidatePermitDtoList(string permitType, int can, string vinId, int permitEffYear)
        {
            logger.debug("Entering PermitServiceImpl.getValidatePermitDtos()");
            List<PermitDto> listPermitDto = null;
            try
            {
                listPermitDto = _PermitDao.getValidatePermitDtos(permitType, can, vinId, permitEffYear);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getValidatePermitDtos():" + ex.Message, ex);
                throw new Exception("Exception in PermitServiceImpl.getValidatePermitDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getValidatePermitDtos()");
            return (listPermitDto);
        }
        /// <summary>
        /// The effective date goes to the DAO as a string, so its format is set by the caller and
        /// read by the DAO.
        /// </summary>
        public PermitDto getPermitDtoByDateRange(string permitType, int can, string vinId, string permitEffDt)
        {

            PermitDto permitDto = null;
            logger.debug("Entering PermitServiceImpl.getPermitDtoByDateRange()");
            try
            {
                permitDto = _PermitDao.getPermitDtoByDateRange(permitType, can, vinId, permitEffDt);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getPermitDtoByDateRange():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getPermitDtoByDateRange():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getPermitDtoByDateRange()");
            return (permitDto);
        }
        /// <summary>
        /// Whatever value the DAO generates is turned into its string form with Convert.ToString.
        /// </summary>
        public string getNewPermitNumber(string permitType)
        {
            string NewPermitNbr = string.Empty;
            logger.debug("Entering PermitServiceImpl.getNewPermitNumber()");
            try
            {
                NewPermitNbr = Convert.ToString(_PermitDao.getNewPermitNbr(permitType));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getNewPermitNumber():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getNewPermitNumber():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getNewPermitNumber()");
            return (NewPermitNbr);
        }

        /// <summary>
        /// Sends the bulk renewal search to the DAO, with one supplement type string instead of an
        /// array. totalCount is filled by the DAO.
        /// </summary>
        public DataSet getDataForPermitBulkRenewal(int can, string permitType, int permitCcyy, string legalName,
                    int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType)
        {
            DataSet permitBulkRenewalDataSet = null;
            logger.debug("Entering PermitSuppServiceImpl.getDataForAmendment()");
            try
            {
                permitBulkRenewalDataSet = _PermitDao.getDataForPermitBulkRenewal(can, permitType, permitCcyy, legalName, currentindex, sortExpression, SortDirection, count, ref totalCount, supType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitSuppServiceImpl.getDataForAmendment():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getDataForAmendment():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitSuppServiceImpl.getDataForAmendment()");
            return (permitBulkRenewalDataSet);
        }

        /// <summary>
        /// Returns an array, not a list, of active permits for a renewal year and account, as the
        /// DAO provides it.
        /// </summary>
        public PermitDto[] getActivePermitForRenewalNotice(int renewalYear, int Can)
        {

            PermitDto[] permitDto = null;
            logger.debug("Entering PermitServiceImpl.getActivePermitForRenewalNotice()");
            try
            {
                permitDto = _PermitDao.getActivePermitForRenewalNotice(renewalYear, Can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getActivePermitForRenewalNotice():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getActivePermitForRenewalNotice():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getActivePermitForRenewalNotice()");
            return (permitDto);
        }

        /// <summary>
        /// Builds a supplement activity code from the permit type and an action name. For permit
        /// type "HSP", "IRPUPDATEPERMIT" gives "SUP_HSP_U", "IRPDELETEPERMIT" gives "SUP_HSP_D",
        /// "IRPRENEWALPERMIT" gives "SUP_HSP_RWC" and "IRPBULKRENEWALPERMIT" gives "SUP_HSP_BRWC".
        /// Any other action gives "SUP_HSP". Action matching ignores case.
        /// </summary>
        public string getPermitActivityCode(string permitType, string action)
        {
            logger.debug("Entering PermitServiceImpl.getPermitActivityCode()");
            try
            {
                // Update and delete are checked first because they share the two-way suffix choice
                // below.
                if (StringUtil.equalsIgnoreCase(action, "IRPUPDATEPERMIT") || StringUtil.equalsIgnoreCase(action, "IRPDELETEPERMIT"))
                {
                    permitType = "SUP_" + permitType + (StringUtil.equalsIgnoreCase(action, "IRPUPDATEPERMIT") ? "_U" :
                        "_D");
                }
                else
                {
                    // Renewal is tested before bulk renewal, and a blank suffix covers every other
                    // action. A null permitType joins as an empty string, so "IRPUPDATEPERMIT"
                    // would give "SUP__U".
                    permitType = "SUP_" + permitType + (StringUtil.equalsIgnoreCase(action, "IRPRENEWALPERMIT") ? "_RWC" : (StringUtil.equalsIgnoreCase(action, "IRPBULKRENEWALPERMIT") ? "_BRWC" : string.Empty));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getPermitActivityCode():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getPermitActivityCode():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getPermitActivityCode()");
            return (permitType);
        }

        public DataSet getDataForReprintPermitRenewalNotice(int can, string permitType, int permitCcyy, string legalName,
                         int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType, bool chkAllPermitForYear)
        {
            DataSet permitDataSet = null;
            logger.debug("Entering PermitServiceImpl.getDataForReprintPermitRenewalNotice()");
            try
            {
                permitDataSet = _PermitDao.getDataForReprintPermitRenewalNotice(can, permitType, permitCcyy,
                     legalName, currentindex, sortExpression, SortDirection, count, ref totalCount, supType, chkAllPermitForYear);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getDataForReprintPermitRenewalNotice():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getDataForReprintPermitRenewalNotice():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getDataForReprintPermitRenewalNotice()");
            return (permitDataSet);
        }


        /// <summary>
        /// Returns true when vendorLocId matches, ignoring case, one entry of the comma-separated
        /// HazWastePermitVendorLocation setting. With the setting "A1,B2", "b2" matches.
        /// </summary>
        public bool CheckForVendorLocation(string vendorLocId)
        {
            bool isFound = false;
            logger.debug("Entering PermitServiceImpl.CheckForVendorLocation()");
            try
            {

                // Split does not trim, so an entry written as " B2" does not match "B2".
                string[] vendorLocArr = utilSettings.HazWastePermitVendorLocation.Split(',');

                foreach (string tmp in vendorLocArr)
                {
                    // A blank id never matches, even if the setting holds an empty entry such as
                    // one made by a trailing comma.
                    if (StringUtil.isNotBlank(vendorLocId) && StringUtil.equalsIgnoreCase(vendorLocId, tmp))
                    {
                        isFound = true;
                        // The first match is enough, so the loop stops there.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.CheckForVendorLocation():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.CheckForVendorLocation():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.CheckForVendorLocation()");
            return isFound;
        }

        /// <summary>
        /// Maps a permit type code to an inventory type. HMP and OTA map to themselves, HAP and HSP
        /// map to the haz waste constant, and the listed trip codes map to the trip permit
        /// constant. All matching ignores case. Any other type, null included, returns an empty
        /// string.
        /// </summary>
        public string getInventoryTypebyPermitTypeWise(string permitType)
        {
            logger.debug("Entering PermitServiceImpl.getInventoryTypebyPermitTypeWise()");
            string inventoryType = string.Empty;
            try
            {
                if (StringUtil.equalsIgnoreCase(permitType, "HMP"))
                {
                    inventoryType = "HMP";
                }
                else if (StringUtil.equalsIgnoreCaseOr(permitType, "HAP", "HSP"))
                {
                    inventoryType = Constants.CRSUserActivityCode.HazWastePermits;
                }
                else if (StringUtil.equalsIgnoreCaseOr(permitType, "CFT", "CVT", "DLT", "FTP", "SFT", "SVT", "TTP", "UWT", "W30", "WIP", "WTP"))
                {
                    inventoryType = Constants.CRSUserActivityCode.TripPermits;
                }
                else if (StringUtil.equalsIgnoreCase(permitType, "OTA"))
                {
                    inventoryType = "OTA";
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getInventoryTypebyPermitTypeWise():" + ex.Message, ex);
                throw new Exception("Expeption in PermitServiceImpl.getInventoryTypebyPermitTypeWise():" + ex.Message, ex);
            }

            logger.debug("Exiting PermitServiceImpl.getInventoryTypebyPermitTypeWise()");
            return (inventoryType);
        }

        /// <summary>
        /// Calls the same DAO method as getValidatePermitDtoList, but passes the expiry year where
        /// that method passes the effective year.
        /// </summary>
        public List<PermitDto> getValidatePermitDtosForRenewal(string permitType, int can, string vinId, int permitExpYear)
        {
            logger.debug("Entering PermitServiceImpl.getValidatePermitDtosForRenewal()");
            List<PermitDto> listPermitDto = null;
            try
            {
                listPermitDto = _PermitDao.getValidatePermitDtos(permitType, can, vinId, permitExpYear);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitServiceImpl.getValidatePermitDtosForRenewal():" + ex.Message, ex);
                throw new Exception("Exception in PermitServiceImpl.getValidatePermitDtosForRenewal():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitServiceImpl.getValidatePermitDtosForRenewal()");
            return (listPermitDto);
        }
    }
}
