/*
 * Serves read-only queries for alerts and announcements by forwarding each call to AlertDao: a
 * paged and sorted search, alerts active on a date (general and permit), a single alert by id, and
 * announcement sets for a role, the login page and online users. Results come back as DataSet or
 * typed AlertDto values exactly as the DAO produces them. Every method logs entry and exit, and on
 * failure logs fatal and rethrows a plain Exception with the original as InnerException.
 */
using System;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
   public class AlertQueryService : IAlertQueryService
    {
        #region Objects of Interfaces

        #endregion
        #region Object Of Dao Instatnces
        private readonly AlertDao _AlertDao;
        /// <summary>
        /// The DAO is injected and kept, and a null one is not rejected, so it would fail on first
        /// use inside the wrapping catch.
        /// </summary>
        public AlertQueryService(AlertDao alertDao)
        {
            _AlertDao = alertDao;
        }
        #endregion
        private static AppLogger Applogger = new AppLogger(typeof(AlertQueryService));

        /// <summary>
        /// Paging and sorting values go straight to the DAO, and totalCount is passed by ref so the
        /// DAO can report the full match count alongside one page of rows. Because it is a ref,
        /// anything the DAO writes before throwing stays visible to the caller.
        /// </summary>
        public DataSet getDsForAnnouncementSearch(DateTime effectiveDate, DateTime expirationDate, string description, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering in AlertServiceImpl.getDsForAnnouncementSearch()");
            DataSet announcementData = null;
            try
            {
                announcementData = _AlertDao.getDsForAnnouncementSearch(effectiveDate, expirationDate, description, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AlertServiceImpl().getDsForAnnouncementSearch() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching AlertServiceImpl.getDsForAnnouncementSearch() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AlertServiceImpl.getDsForAnnouncementSearch()");
            return announcementData;
        }
        public List<AlertDto> getAlertDtoListByDate(DateTime date)
        {
            Applogger.debug("Entering AlertServiceImpl.getAlertDtoListByDate()");
            // Overwritten by the DAO result, so a null from the DAO is returned as null rather
            // than as this empty list.
            List<AlertDto> listAlertDto = new List<AlertDto>();
            try
            {
                listAlertDto = _AlertDao.getAlertDtoListByDate(date);
            }
            catch (Exception ex)
            {
                // Unlike the admin fee service, the exception is joined into the message text
                // through its string form rather than passed as a separate argument to the logger.
                Applogger.fatal("Exception in AlertServiceImpl.getAlertDtoListByDate():"+ex);
                throw new Exception("Exception in AlertServiceImpl.getAlertDtoListByDate():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.getAlertDtoListByDate()");
            return listAlertDto;
        }
        public List<AlertDto> getAlertDtoListByDateForPermit(DateTime date)
        {
            Applogger.debug("Entering AlertServiceImpl.getAlertDtoListByDateForPermit()");
            List<AlertDto> listAlertDto = new List<AlertDto>();
            try
            {
                // Same flow as getAlertDtoListByDate but through a separate DAO method for
                // permits.
                listAlertDto = _AlertDao.getAlertDtoListByDateForPermit(date);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.getAlertDtoListByDateForPermit():" + ex);
                throw new Exception("Exception in AlertServiceImpl.getAlertDtoListByDateForPermit():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.getAlertDtoListByDateForPermit()");
            return listAlertDto;
        }
        /// <summary>
        /// Get alert dto by alert id
        /// </summary>
        /// <param name="alertID"></param>
        /// <returns></returns>
        public AlertDto GetAlertByAlertId(int alertID)
        {
            Applogger.debug("Entering AlertServiceImpl.GetAlertByAlertId()");
            AlertDto alertDto = null;
            try
            {
                // The DAO takes the id as a string, so the int is converted here; for example,
                // alertID 42 is sent as "42".
                alertDto = _AlertDao.GetAlertByAlertId(alertID.ToString());
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.GetAlertByAlertId():" + ex);
                throw new Exception("Exception in AlertServiceImpl.GetAlertByAlertId():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.GetAlertByAlertId()");
            return alertDto;
        }
        /// <summary>
        /// Get Announcements according to role
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public DataSet getAnnouncementsForDisplay(int roleID, bool isInternalUser)
        {
            Applogger.debug("Entering AlertServiceImpl.getAnnouncementsForDisplay()");
            DataSet dsAnnouncements = null;
            try
            {
                // Both the role and the internal-user flag go to the DAO, and any filtering by
                // them happens there.
                dsAnnouncements = _AlertDao.getAnnouncementsForDisplay(roleID, isInternalUser);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.getAnnouncementsForDisplay():" + ex);
                throw new Exception("Exception in AlertServiceImpl.getAnnouncementsForDisplay():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.getAnnouncementsForDisplay()");
            return dsAnnouncements;
        }
        /// <summary>
        /// Get Announcements at Login page
        /// </summary>
        /// <returns></returns>
        public DataSet getAnnouncementsForLogin()
        {
            Applogger.debug("Entering AlertServiceImpl.getAnnouncementsForLogin()");
            DataSet dsAnnouncements = null;
            try
            {
                // Takes no arguments, so the DAO alone decides which announcements suit the login
                // page.
                dsAnnouncements = _AlertDao.getAnnouncementsForLogin();
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.getAnnouncementsForLogin():" + ex);
                throw new Exception("Exception in AlertServiceImpl.getAnnouncementsForLogin():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.getAnnouncementsForLogin()");
            return dsAnnouncements;
        }
        public DataSet getAnnouncementsOnlineUser()
        {
            // The log and exception messages here carry the getAnnouncementsForLogin label, so
            // entries from this method and the login method cannot be told apart by text alone.
            Applogger.debug("Entering AlertServiceImpl.getAnnouncementsForLogin()");
            DataSet dsAnnouncements = null;
            try
            {
                // Only this DAO call differs from getAnnouncementsForLogin.
                dsAnnouncements = _AlertDao.getAnnouncementsOnlineUser();
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AlertServiceImpl.getAnnouncementsForLogin():" + ex);
                throw new Exception("Exception in AlertServiceImpl.getAnnouncementsForLogin():" + ex.Message, ex);
            }
            Applogger.debug("Exiting AlertServiceImpl.getAnnouncementsForLogin()");
            return dsAnnouncements;
        }
    }
}
