/*
 * Fetches the fee rows for one service transaction id from MvSrvcTransFeeDao, logging entry and
 * exit and rethrowing any failure as a new System.Exception that keeps the original as
 * InnerException.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvSrvcTransFeeQueryService : IMvSrvcTransFeeQueryService
    {
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;

        private AppLogger logger = new AppLogger(typeof(MvSrvcTransFeeQueryService));

        public MvSrvcTransFeeQueryService(MvSrvcTransFeeDao mvSrvcTransFeeDao)
        {
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
        }

        public List<MvSrvcTransFeeDto> getBySrvcTransId(int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransFeeServiceImpl." + "getBySrvcTransId()");
            List<MvSrvcTransFeeDto> list = null;
            try
            {
                list = _MvSrvcTransFeeDao.getBySrvcTransId(srvcTransId);
            }
            catch (Exception e)
            {
                // The exception is joined into the text, so its ToString output, including the
                // stack trace, goes into a single-argument fatal call instead of being passed as a
                // separate exception argument.
                logger.fatal("Exception in MvSrvcTransFeeServiceImpl." + "getBySrvcTransId():" + e);
                throw new Exception("Exception in MvSrvcTransFeeServiceImpl." + "getBySrvcTransId():" + e.Message, e);
            }

            logger.debug("Exiting MvSrvcTransFeeServiceImpl." + "getBySrvcTransId()");
            return list;
        }
    }
}
