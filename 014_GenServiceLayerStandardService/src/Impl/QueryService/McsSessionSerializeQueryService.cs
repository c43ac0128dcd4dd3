/*
 * Exposes one read of serialized session data keyed by a user token. It delegates to
 * McsSessionSerializeDao and adds only debug entry and exit logging and exception wrapping.
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSessionSerializeQueryService : IMcsSessionSerializeQueryService
    {
        /// <summary>
        /// Injected through the constructor and never reassigned.
        /// </summary>
        private readonly McsSessionSerializeDao _McsSessionSerializeDao;
        private Utility.Standard.Util.AppLogger logger = new AppLogger(typeof(McsSessionSerializeQueryService));

        public McsSessionSerializeQueryService(McsSessionSerializeDao mcsSessionSerializeDao)
        {
            _McsSessionSerializeDao = mcsSessionSerializeDao;
        }

        /// <summary>
        /// Fetch McsSessionSerialize
        /// </summary>
        /// <param name="UserToken"></param> 
        /// <returns>Utility.Standard.Dto.Enterprise.McsSessionSerializeDto</returns>
        public McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken)
        {
            // UserToken goes to the DAO as given, with no null or empty check here, and the DAO
            // result, null included, is returned unchanged. A failure is logged as fatal and
            // rethrown as a new System.Exception that puts the method name before the message and
            // keeps the original as InnerException.
            logger.debug("Entering McsSessionSerializeServiceImpl.getMcsSessionSerializeDto()");
            McsSessionSerializeDto dto = null;

            try
            {
                dto = _McsSessionSerializeDao.getMcsSessionSerializeDto(UserToken);
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in McsSessionSerializeServiceImpl.getMcsSessionSerializeDto():" + exception);
                throw new System.Exception("Exception in McsSessionSerializeServiceImpl.getMcsSessionSerializeDto():" + exception.Message, exception);
            }
            logger.debug("Exiting McsSessionSerializeServiceImpl.getMcsSessionSerializeDto()");
            return dto;
        }
    }
}
