/*
 * Exposes one read of session-activity data by session number. It delegates to
 * McsSessionActivityDao and adds only debug entry and exit logging and exception wrapping.
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSessionActivityQueryService : IMcsSessionActivityQueryService
    { 
        /// <summary>
        /// Injected through the constructor and never reassigned.
        /// </summary>
        private readonly McsSessionActivityDao _McsSessionActivityDao; 
        private Utility.Standard.Util.AppLogger logger = new AppLogger(typeof(McsSessionActivityQueryService));


        public McsSessionActivityQueryService(McsSessionActivityDao mcsSessionActivityDao)
        {
            _McsSessionActivityDao = mcsSessionActivityDao;
        } 

        /// <summary>
        /// Fetch McsSessionActivity
        /// </summary>
        /// <param name="sessionNbr"></param> 
        /// <returns>Utility.Standard.Dto.Enterprise.McsSessionActivityDto</returns>
        public McsSessionActivityDto getMcsSessionActivityDto(int sessionNbr)
        {
            // Returns the DAO result unchanged, null included. On failure it logs the exception as
            // fatal and throws a new System.Exception that puts the method name before the
            // original message and keeps the original as InnerException, so the exit line is
            // written only on success.
            logger.debug("Entering McsSessionActivityServiceImpl.getMcsSessionActivityDto()");
            McsSessionActivityDto dto = null;

            try
            {
                dto = _McsSessionActivityDao.getMcsSessionActivityDto(sessionNbr); 
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in McsSessionActivityServiceImpl.getMcsSessionActivityDto():" + exception);
                throw new System.Exception("Exception in McsSessionActivityServiceImpl.getMcsSessionActivityDto():" + exception.Message, exception);
            }
            logger.debug("Exiting McsSessionActivityServiceImpl.getMcsSessionActivityDto()");
            return dto;
        }
    }
}
