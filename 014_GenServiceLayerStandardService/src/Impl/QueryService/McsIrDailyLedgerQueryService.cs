/*
 * Declares two daily detail ledger lookups that take a run date with either one service location
 * or a list of them and hand back a McsIrDailyDetailLedgerDto. Both follow the same shape as the
 * other query services: a debug log on entry, then a try block whose failures are logged at fatal
 * level and rethrown as a plain Exception wrapping the cause, then a debug log on exit. Unlike its
 * siblings, this service takes an IUtilSettings in its constructor rather than a DAO.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrDailyLedgerQueryService : IMcsIrDailyLedgerQueryService
    {
        private readonly IUtilSettings utilSettings;

        /// <summary>
        /// This logger is an instance field, so each service instance creates its own, unlike the
        /// static loggers of the other query services.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsIrDailyLedgerQueryService));

        public McsIrDailyLedgerQueryService(IUtilSettings utilSettings)
        {
            this.utilSettings = utilSettings;
        }

        public McsIrDailyDetailLedgerDto getMcsIrDailyDetailLedgerDto(DateTime rundate, String SrvcLocation)
        {
            logger.debug("Entering McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLedgerDto()");
            McsIrDailyDetailLedgerDto outputDto = null;
            try
            {
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLedgerDto():" + e);
                throw new Exception("Exception in McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLedgerDto():" + e.Message, e);
            }
            logger.debug("Exiting McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLedgerDto()");
            return outputDto;

        }
        
        /// <summary>
        /// Same contract as the single-location method, but it takes a list of service locations
        /// for one run date.
        /// </summary>
        public McsIrDailyDetailLedgerDto getMcsIrDailyDetailLocByCnty(DateTime rundate, List<String> SrvcLocation)
        {
            logger.debug("Entering McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLocByCnty()");
            McsIrDailyDetailLedgerDto outputDto = null;
            try
            {
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLocByCnty():" + e);
                throw new Exception("Exception in McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLocByCnty():" + e.Message, e);
            }
            logger.debug("Exiting McsIrDailyLedgerServiceImpl.getMcsIrDailyDetailLocByCnty()");
            return outputDto;

        }
    }
}
