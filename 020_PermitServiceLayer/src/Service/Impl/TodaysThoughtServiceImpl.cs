/*
 * Returns the thought of the day by delegating to a DAO obtained from the permit data layer
 * factory when the service is constructed. The single method logs entry and exit at debug level
 * and passes the DAO's string through unchanged. Any failure is logged as fatal and rethrown as a
 * BusinessException.
 */
namespace PermitServiceLayer.Service.Impl
{
    using System;
    using PermitDataLayer.Dao;
    using GenUtil.Util;
    using GenUtil.Dto.Enterprise;
    using GenUtil.Dto.OO;
    using GenDataLayer.Dao;
    using GenUtil.Dto.Phoenix;
    using GenServiceLayer.Util;

    ///<summary>
    ///<para>The Todays Thought Service Impl. Reads the thought of the day from the database.
    ///</para>
    ///</summary>
    public class TodaysThoughtServiceImpl : TodaysThoughtService
    {
        private static AppLogger logger = new AppLogger(typeof(TodaysThoughtServiceImpl));

        private TodaysThoughtDao todaysThoughtDao;

        public TodaysThoughtServiceImpl()
        {
            // The DAO is fetched once per service instance and reused by every GetTodaysThought
            // call on that instance.
            todaysThoughtDao = PermitDataLayer.Dao.odowDaoFactory.getTodaysThoughtDao();
        }

        /// <summary>
        /// Method to GetTodaysThought
        /// 
        /// </summary>
        ///  
        /// <returns>TodaysThought</returns>
        public string GetTodaysThought()
        {
            // The empty default is never returned on the error path, because the catch always
            // rethrows; on success the DAO result replaces it.
            string todaysThought = "";

            logger.debug("Entering in  TodaysThoughtServiceImpl.GetTodaysThought()");
            try
            {
                todaysThought = todaysThoughtDao.GetTodaysThought();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TodaysThoughtServiceImpl.GetTodaysThought() from database." + e.Message, e);
                throw new GenUtil.BusinessException("Exception at TodaysThoughtServiceImpl.GetTodaysThought()  : " + e.Message, e);
            }
            logger.debug("Ending TodaysThoughtServiceImpl.GetTodaysThought() ");
            return todaysThought;
        }

    }
}
