/*
 * Forwards pay lookups, keyed by the int can and an invoice number, to the injected
 * McsCommonPayDao and returns the result unchanged. Both methods log entry and make one DAO call.
 * On failure they log fatally and rethrow a plain Exception that keeps the original as
 * InnerException. Neither method writes an exit log.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System.Data.SqlClient;
using GenServiceLayer.Standard.Service.IQuery;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsCommonPayQueryService : IMcsCommonPayQueryService
    {
        #region "Private Variables"
        private static AppLogger Applogger = new AppLogger(typeof(McsCommonPayQueryService));

        readonly McsCommonPayDao _McsCommonPayDao;
        #endregion

        #region "Constructor"

        public McsCommonPayQueryService(McsCommonPayDao mcsCommonPayDao)
        {
            _McsCommonPayDao = mcsCommonPayDao;
        }
        #endregion

        #region "Interface implementation methods"
        /// <summary>
        /// Callers that omit the last two arguments send includeAllStatus false and an empty
        /// sessionRefNbr to the DAO, so the defaults declared here decide what the DAO receives.
        /// </summary>
        public McsCommonPayDto getMcsCommonPayDto(int can, int invoiceNbr, bool includeAllStatus = false, string sessionRefNbr = "")
        {
            Applogger.debug("Entering McsCommonPayQueryService.getMcsCommonPayDto()");
            McsCommonPayDto mcsCommonPayDto;
            try
            {
                mcsCommonPayDto = _McsCommonPayDao.getMcsCommonPayDto(can, invoiceNbr, includeAllStatus, sessionRefNbr);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in McsCommonPayQueryService.getMcsCommonPayDto():" + exception.Message, exception);
                throw new Exception("Expeption in McsCommonPayQueryService.getMcsCommonPayDto():" + exception.Message, exception);
            }
            return mcsCommonPayDto;
        }

        /// <summary>
        /// Returns the DAO's list as is; unlike the single lookup, it passes no status or session
        /// arguments.
        /// </summary>
        public List<McsCommonPayDto> getMcsCommonPayDtos(int can, int invoiceNbr)
        {
            Applogger.debug("Entering McsCommonPayQueryService.getMcsCommonPayDtos()");
            List<McsCommonPayDto> mcsCommonPayDtos;
            try
            {
                mcsCommonPayDtos = _McsCommonPayDao.getMcsCommonPayDtos(can, invoiceNbr);
            }
            catch (Exception exception)
            {
                // The fatal log receives the exception object as well as its message, and the
                // rethrown Exception keeps it as InnerException, so the stack trace is not lost.
                Applogger.fatal("Exception in McsCommonPayQueryService.getMcsCommonPayDtos():" + exception.Message, exception);
                throw new Exception("Expeption in McsCommonPayQueryService.getMcsCommonPayDtos():" + exception.Message, exception);
            }
            return mcsCommonPayDtos;
        }
        #endregion
    }
}
