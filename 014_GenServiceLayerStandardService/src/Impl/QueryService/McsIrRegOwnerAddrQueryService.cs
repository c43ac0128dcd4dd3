/*
 * Reads one registration owner address by address type and registration id through the injected
 * DAO and returns the DTO it yields. The service method getMcsIrRegAddrDto calls the DAO's
 * getMcsIrRegOwnerAddrDto. DAO failures are logged at fatal level and rethrown as a plain
 * Exception with the cause as InnerException.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrRegOwnerAddrQueryService : IMcsIrRegOwnerAddrQueryService
    {
        private readonly McsIrRegOwnerAddrDao _McsIrRegOwnerAddrDao;

        public McsIrRegOwnerAddrQueryService(McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao)
        {
            _McsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
        }

        private static AppLogger Applogger = new AppLogger(typeof(McsIrRegOwnerAddrQueryService));
        public McsIrRegOwnerAddrDto getMcsIrRegAddrDto(string addrType, int regId)
        {
            Applogger.debug("Entering McsIrRegOwnerAddrServiceImpl.getMcsIrRegAddrDto()");
            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = null;

            try
            {
                mcsIrRegOwnerAddrDto = _McsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(addrType, regId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrRegOwnerAddrServiceImpl.getMcsIrRegAddrDto():" + e);
                throw new Exception("Exception in McsIrRegOwnerAddrServiceImpl.getMcsIrRegAddrDto():" + e.Message, e);
            }

            // Reached only on success, since the catch block always rethrows.
            Applogger.debug("Exiting McsIrRegOwnerAddrServiceImpl.getMcsIrRegAddrDto()");
            return mcsIrRegOwnerAddrDto;
        }

    }
}
