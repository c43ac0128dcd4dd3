/*
 * A read-only service for miscellaneous fee data. Every method except the lock check logs entry
 * and exit, passes its arguments unchanged to one DAO call, and returns that call's DTO, list or
 * DataSet as is. If a DAO call throws, the error is logged as fatal and rethrown as a plain
 * Exception that keeps the original as InnerException, so callers must read InnerException to
 * learn the real type. IsCurrentSupplementActiveByOtherUser is the one method with logic of its
 * own: it weighs a global flag, the session activity row and a configured minute window to decide
 * whether another user holds a session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class MiscellaneousFeeQueryService : IMiscellaneousFeeQueryService
    {
        /// <summary>
        /// Static, so every instance writes through one AppLogger created when the type is first
        /// used.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MiscellaneousFeeQueryService));

        /// <summary>
        /// Used by getMcsMiscellaneousDto, getMcsMiscellaneousDataSet, the WIP search and the
        /// reprint list.
        /// </summary>
        private readonly McsMiscellaneousDao _McsMiscellaneousDao;
        /// <summary>
        /// Used by the inquiry, ledger, report and fee-list methods.
        /// </summary>
        private readonly McsMiscellaneousFeeDao _McsMiscellaneousFeeDao;
        private readonly SessionNbrDao _SessionNbrDao;
        /// <summary>
        /// Read only by the lock check, which loads the activity row for one session number.
        /// </summary>
        private readonly McsSessionActivityDao _McsSessionActivityDao;
        /// <summary>
        /// Supplies SupplementLockingDuration, the lock window in minutes used by
        /// IsCurrentSupplementActiveByOtherUser.
        /// </summary>
        private readonly IUtilSettings utilSettings;

        /// <summary>
        /// Dependencies are stored without null checks, so a missing one shows up only when a
        /// method that uses it runs, as a NullReferenceException wrapped in that method's
        /// Exception.
        /// </summary>
        public MiscellaneousFeeQueryService(McsMiscellaneousDao mcsMiscellaneousDao, McsMiscellaneousFeeDao mcsMiscellaneousFeeDao, SessionNbrDao sessionNbrDao, McsSessionActivityDao mcsSessionActivityDao, IUtilSettings utilSettings)
        {
            _McsMiscellaneousDao = mcsMiscellaneousDao;
            _McsMiscellaneousFeeDao = mcsMiscellaneousFeeDao;
            _SessionNbrDao = sessionNbrDao;
            _McsSessionActivityDao = mcsSessionActivityDao;
            this.utilSettings = utilSettings;
        }

        public McsMiscellaneousDto getMcsMiscellaneousDto(string AccountNumber, string invoice,
        string SessionNbr)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getMcsMiscellaneousDto()");
            // Stays null unless the DAO call returns, and a failure leaves through the throw
            // below, so a null result can only come from the DAO itself.
            McsMiscellaneousDto mcsMiscellaneousDto = null;
            try
            {
                // All three keys are strings and are passed without parsing, so any number
                // formatting is left to the DAO.
                mcsMiscellaneousDto = this._McsMiscellaneousDao.getMcsMiscellaneousDto(AccountNumber,
                    invoice, SessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getMcsMiscellaneousDto() from database." + e.Message, e);
                // Rethrowing as a base Exception hides the original type; the message joins this
                // text with e.Message, and e is kept as InnerException for its stack trace.
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getMcsMiscellaneousDto() from database."
                                         + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getMcsMiscellaneousDto()");
            return mcsMiscellaneousDto;
        }

        /// <summary>
        /// Looks up one fee DTO by account, session and service type; unlike
        /// getMcsMiscellaneousFeeDtoList it takes no invoice.
        /// </summary>
        public McsMiscellaneousFeeDto getMcsMiscellaneousFeeForInquiryDto(string AccountNumber,
        string SessionNbr, string srvctype)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getMcsMiscellaneousFeeForInquiryDto()");
            McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = null;
            try
            {
                mcsMiscellaneousFeeDto = _McsMiscellaneousFeeDao.getMcsMiscellaneousFeeForInquiryDto(
                    AccountNumber, SessionNbr, srvctype);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getMcsMiscellaneousFeeForInquiryDto() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getMcsMiscellaneousFeeForInquiryDto() from database."
                                         + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getMcsMiscellaneousFeeForInquiryDto()");
            return mcsMiscellaneousFeeDto;
        }

        public List<McsMiscellaneousFeeDto> getMiscellaneousDtoForLedger(int sessionNo, int TransID)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getMiscellaneousDtoForLedger()");
            // This empty list is never returned: it is either replaced by the DAO's list, which
            // may be null if the DAO returns null, or dropped when the catch rethrows.
            List<McsMiscellaneousFeeDto> mcsMiscellaneousFeeList = new List<McsMiscellaneousFeeDto>();
            try
            {
                mcsMiscellaneousFeeList = _McsMiscellaneousFeeDao.getMiscellaneousDtoForLedger(sessionNo, TransID);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getMiscellaneousDtoForLedger() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getMiscellaneousDtoForLedger() from database."
                                         + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getMiscellaneousDtoForLedger()");
            return mcsMiscellaneousFeeList;
        }

        /// <summary>
        /// No range check is made here, so any startDate and endDate pair, even a reversed one,
        /// reaches the DAO as given, along with the string filters.
        /// </summary>
        public DataSet getMiscellaneousDtoForReport(DateTime startDate, DateTime endDate, String locId, String userID,
        String feeType)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getMiscellaneousDtoForReport()");
            DataSet dataset = null;
            try
            {
                dataset = _McsMiscellaneousFeeDao.getMiscellaneousDtoForReport(startDate, endDate,
                    locId, userID, feeType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getMiscellaneousDtoForReport() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getMiscellaneousDtoForReport() from database."
                                         + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getMiscellaneousDtoForReport()");
            return dataset;
        }

        /// <summary>
        /// This method is to fetch Miscellaneous Fee data using AccountNumber, Invoice, and SessionNbr
        /// </summary>
        /// <param name="accountNbr">int</param>
        /// <param name="invoiceNbr">int</param>
        /// <param name="sessionNbr">int</param>
        /// <returns>DataSet</returns>
        ///
        public DataSet getMcsMiscellaneousDataSet(int accountNbr, int invoiceNbr, int sessionNbr)
        {

            // Takes the three keys as ints, while getMcsMiscellaneousDto takes the same keys as
            // strings.
            logger.debug("Entering in  MiscellaneousFeeServiceImpl.getMcsMiscellaneousDataSet()");
            DataSet data = null;
            try
            {
                data = _McsMiscellaneousDao.getMcsMiscellaneousDataSet(accountNbr, sessionNbr, invoiceNbr); // the DAO takes the session before the invoice
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching MiscellaneousFeeServiceImpl().getMcsMiscellaneousDataSet() from database." + e.Message, e);
                throw new Exception("Exception while fetching MiscellaneousFeeServiceImpl.getMcsMiscellaneousDto() from database."
                                         + e.Message, e);
            }
            logger.debug("Ending MiscellaneousFeeServiceImpl.getMcsMiscellaneousDataSet()");
            return data;
        }

        /// <summary>
        /// This method is used for fetching Misc Fee records for WIP Search
        /// </summary>
        /// <param name="can">Contract Account Number</param>
        /// <param name="invoiceNo">Misc Fee Invoice Number</param>
        /// <param name="isInternal">True if user is an internal user</param>
        public DataSet searchMiscelleneousFeeDetailsForWIP(int can, int invoiceNo, int currentindex,
               string sortExpression, SortDirection sortDirection, int count, Boolean isInternal, ref int totalCount)
        {
            logger.debug("Entered in MiscellaneousFeeServiceImpl.searchMiscelleneousFeeDetailsForWIP()");
            DataSet data = null;
            try
            {
                // totalCount is passed by reference straight through, so whatever the DAO writes
                // lands in the caller's variable, even if the DAO throws after writing it.
                data = _McsMiscellaneousDao.searchMiscelleneousFeeDetailsForWIP(can, invoiceNo, currentindex, sortExpression, sortDirection, count, isInternal, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  MiscellaneousFeeServiceImpl.searchMiscelleneousFeeDetailsForWIP() " + ex.Message);
                throw new Exception("Exception in MiscellaneousFeeServiceImpl.searchMiscelleneousFeeDetailsForWIP() " + ex.Message, ex);
            }
            logger.debug("Exit from MiscellaneousFeeServiceImpl.searchMiscelleneousFeeDetailsForWIP()");
            return data;
        }

        /// <summary>
        /// This method is to fetch Miscellaneous Fee Dto list using AccountNumber, Invoice, and SessionNbr
        /// </summary>
        /// <param name="AccountNumber">string</param>
        /// <param name="Invoice">string</param>
        /// <param name="SessionNbr">string</param>
        /// <returns>List of McsMiscellaneousFeeDto</returns>
        public List<McsMiscellaneousFeeDto> getMcsMiscellaneousFeeDtoList(string AccountNumber,
        string Invoice, string SessionNbr)
        {
            logger.debug("Entering in  MiscellaneousFeeServiceImpl.getMcsMiscellaneousFeeDto()");
            List<McsMiscellaneousFeeDto> mcsMiscellaneousFeeList = new List<McsMiscellaneousFeeDto>();
            try
            {
                mcsMiscellaneousFeeList = _McsMiscellaneousFeeDao.getMcsMiscellaneousFeeDtoList(AccountNumber, Invoice, SessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching MiscellaneousFeeServiceImpl().getMcsMiscellaneousFeeDto() from database." + e.Message, e);
                throw new Exception("Exception while fetching MiscellaneousFeeServiceImpl.getMcsMiscellaneousFeeDto() from database."
                                         + e.Message, e);
            }
            logger.debug("Ending MiscellaneousFeeServiceImpl.getMcsMiscellaneousFeeDto()");
            return mcsMiscellaneousFeeList;
        }

        /// <summary>
        /// Same parameter shape and ref totalCount pass-through as the WIP search, but it reads the
        /// reprint list from its own DAO method.
        /// </summary>
        public DataSet getMiscelleneousFeeDetailsForReprint(int can, int invoicno, int currentindex,
        string sortExpression, SortDirection sortDirection, int count, Boolean isInternal, ref int totalCount)
        {
            logger.debug("Entered in MiscellaneousFeeServiceImpl.getMiscelleneousFeeDetailsForReprint()");
            DataSet dsMCListForReprint = null;
            try
            {
                dsMCListForReprint = _McsMiscellaneousDao.getMiscelleneousFeeDetailsForReprint(
                    can, invoicno, currentindex, sortExpression, sortDirection,
                    count, isInternal, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  MiscellaneousFeeServiceImpl.getMiscelleneousFeeDetailsForReprint() " + ex.Message);
                throw new Exception("Exception in MiscellaneousFeeServiceImpl.getMiscelleneousFeeDetailsForReprint() " + ex.Message, ex);
            }
            logger.debug("Exit from MiscellaneousFeeServiceImpl.getMiscelleneousFeeDetailsForReprint()");
            return dsMCListForReprint;
        }

        /// <summary>
        /// Returns true and sets activeUser only when all of these hold: supplement locking is on,
        /// the DTO has a SessionNbr above zero, an activity row exists for that session with status
        /// A in any case, the current time is at or before LastUpdTs plus SupplementLockingDuration
        /// minutes, and the row's last updater differs, ignoring case, from the caller's user id.
        /// Otherwise it returns false and leaves activeUser as the caller passed it.
        /// </summary>
        public Boolean IsCurrentSupplementActiveByOtherUser(SessionContext context, McsMiscellaneousDto miscellaneousDto, ref string activeUser)
        {
            logger.debug("entering MiscellaneousFeeServiceImpl.IsCurrentSupplementActiveByOtherUser()");
            Boolean flag = false;
            try
            {
                // When the global switch is off, the method returns false without touching the
                // database.
                if (Constants.isSupplementlockingAllowed)
                {
                    // A null DTO or a SessionNbr of zero or less means there is no saved session
                    // to check, so no lookup is made.
                    if (miscellaneousDto != null && miscellaneousDto.SessionNbr > 0)
                    {
                        McsSessionActivityDto mcsSessionActivityDto = this._McsSessionActivityDao.getMcsSessionActivityDto(miscellaneousDto.SessionNbr);
                        if (mcsSessionActivityDto != null &&
                            StringUtil.equalsIgnoreCase(mcsSessionActivityDto.Status, "A"))
                        {
                            DateTime current = DateTime.Now;
                            // Example: LastUpdTs 10:00 with a 15-minute duration gives a window
                            // end of 10:15. At 10:10, or at exactly 10:15, the comparison is at
                            // most 0 and the lock holds; at 10:16 it has lapsed. CompareTo
                            // compares ticks only, ignoring DateTimeKind.
                            if (current.CompareTo(mcsSessionActivityDto.LastUpdTs
                                .AddMinutes(this.utilSettings.SupplementLockingDuration)) <= 0)
                            {
                                // A user returning to a session they last updated is not reported;
                                // only a different last updater counts.
                                if (!StringUtil.equalsIgnoreCase(context.getUserId(),
                                    mcsSessionActivityDto.LastUpdUserid))
                                {
                                    flag = true;
                                    activeUser = mcsSessionActivityDto.LastUpdUserid;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at MiscellaneousFeeServiceImpl.IsCurrentSupplementActiveByOtherUser() " + ex);
                // Unlike the fetch methods, the fatal log here takes the whole exception through
                // its ToString, not just the message.
                throw new Exception("Exception at MiscellaneousFeeServiceImpl.IsCurrentSupplementActiveByOtherUser()" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("exiting MiscellaneousFeeServiceImpl.IsCurrentSupplementActiveByOtherUser()");
            return flag;
        }
    }
}
