/*
 * Forwards permit supplement updates and deletes to PermitSuppDao. Each method logs on entry and
 * then makes one DAO call. On any exception it logs a fatal entry and rethrows a new Exception
 * whose message includes the original, with the original kept as the inner exception. The exit
 * debug line is written only when the call succeeds.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class PermitSuppCommandService : IPermitSuppCommandService
    {
        private readonly PermitSuppDao _PermitSuppDao;
        private readonly McsPmtOwnerAddrDao _McsPmtOwnerAddrDao;
        
        public PermitSuppCommandService(PermitSuppDao permitSuppDao, McsPmtOwnerAddrDao mcsPmtOwnerAddrDao) {
            _PermitSuppDao = permitSuppDao;
            _McsPmtOwnerAddrDao = mcsPmtOwnerAddrDao;
        }

        static AppLogger Applogger = new AppLogger(typeof(PermitSuppCommandService));
        public Boolean updatePermitSupp(PermitSuppDto permitSuppDto)
        {
            bool isUpdateSuccess = false;
            Applogger.debug("Entering PermitServiceImpl.updatePermitSupp()");
            try
            {
                // The result is whatever the DAO returns. The starting false is never returned on
                // failure, because a DAO exception leaves the method through the catch.
                isUpdateSuccess=_PermitSuppDao.updatePermitSupp(permitSuppDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PermitServiceImpl.updatePermitSupp():" + e.Message, e);

                throw new Exception("Expeption in PermitServiceImpl.updatePermitSupp():" + e.Message, e);
            }
            Applogger.debug("Exiting PermitServiceImpl.updatePermitSupp()");
            return isUpdateSuccess;
        }

        

        public void deletePermitSupp(int accountNbr, short fltNbr, short fltExpYear, short supNbr)
        {
            Applogger.debug("Entering PermitServiceImpl.deletePermitSupp()");
            try
            {
                // The row is picked out by account number, fleet number, fleet expiry year and
                // supplement number together.
                _PermitSuppDao.deletePermitSupp(accountNbr, fltNbr, fltExpYear, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PermitServiceImpl.deletePermitSupp():" + e.Message, e);

                throw new Exception("Expeption in PermitServiceImpl.deletePermitSupp():" + e.Message, e);
            }
            Applogger.debug("Exiting PermitServiceImpl.deletePermitSupp()");
        }

    }
}
