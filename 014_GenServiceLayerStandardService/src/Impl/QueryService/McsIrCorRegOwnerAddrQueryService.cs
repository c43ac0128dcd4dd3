/*
 * Looks up one corporate registration owner address by address type and registration id, passes
 * both straight to the injected DAO and returns the DTO it yields. Any exception from the DAO is
 * logged at fatal level and rethrown as a plain Exception whose InnerException is the original.
 * Callers therefore lose the original exception type but can still reach it.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrCorRegOwnerAddrQueryService : IMcsIrCorRegOwnerAddrQueryService
    {
        private readonly McsIrCorRegOwnerAddrDao _McsIrCorRegOwnerAddrDao;

        public McsIrCorRegOwnerAddrQueryService(McsIrCorRegOwnerAddrDao mcsIrCorRegOwnerAddrDao)
        {
            _McsIrCorRegOwnerAddrDao = mcsIrCorRegOwnerAddrDao;
        }

        private static AppLogger Applogger = new AppLogger(typeof(McsIrCorRegOwnerAddrQueryService));
        /// <summary>
        /// Entry and exit are logged at debug level, and the exit line is written only when the DAO
        /// call succeeds, because the catch block always rethrows. A null from the DAO is returned
        /// as it is.
        /// </summary>
        public McsIrCorRegOwnerAddrDto getMcsIrCorRegOwnerAddrDto(string addrType, int regId)
        {
            Applogger.debug("Entering McsIrCorRegOwnerAddrServiceImpl.getMcsIrCorRegOwnerAddrDto()");
            McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto = null;

            try
            {
                mcsIrCorRegOwnerAddrDto = _McsIrCorRegOwnerAddrDao.getMcsIrCorRegOwnerAddrDto(addrType, regId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrCorRegOwnerAddrServiceImpl.getMcsIrCorRegOwnerAddrDto():" + e);
                throw new Exception("Exception in McsIrCorRegOwnerAddrServiceImpl.getMcsIrCorRegOwnerAddrDto():" + e.Message, e);
            }

            Applogger.debug("Exiting McsIrCorRegOwnerAddrServiceImpl.getMcsIrCorRegOwnerAddrDto()");
            return mcsIrCorRegOwnerAddrDto;
        }

    }
}
