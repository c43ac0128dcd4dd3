/*
 * Forwards PRISM suspended-vehicle queries to the injected McsIrPrismSuspVehDao, covering a
 * sequence-based UID, single-record loads, an existence check and several list queries. Each
 * method logs its entry at debug level and returns the DAO result unchanged. On any exception it
 * logs at fatal level and throws a new plain Exception whose message carries the method name and
 * the cause's message, with the cause as InnerException. The service keeps no state besides the
 * DAO reference and a static logger, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrPrismSuspVehQueryService : IMcsIrPrismSuspVehQueryService
    {
        private readonly McsIrPrismSuspVehDao _McsIrPrismSuspVehDao;

        public McsIrPrismSuspVehQueryService(McsIrPrismSuspVehDao mcsIrPrismSuspVehDao)
        {
            _McsIrPrismSuspVehDao = mcsIrPrismSuspVehDao;
        }

        /// <summary>
        /// Static, so one logger is shared by all instances of this service.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(McsIrPrismSuspVehQueryService));

        /// <summary>
        /// Returns the value the DAO produces for the next PRISM UID. The local starts at 0 but is
        /// returned only after a successful DAO call, so a failure surfaces as an exception, never
        /// as 0.
        /// </summary>
        public int getPrismUIDSeq()
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.getPrismUIDSeq()");
            int uid = 0;
            try
            {

                uid = _McsIrPrismSuspVehDao.getPrismUIDSeq ();
            }
            catch (Exception e)
            {
                // Unlike the other methods here, this fatal log passes the exception object as a
                // second argument next to the message.
                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.getPrismUIDSeq()@" + e.Message, e);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.getPrismUIDSeq()@" + e.Message, e);
            }
            return uid;
        }

        /// <summary>
        /// Loads one record by UID, and whatever the DAO returns, including null, is passed back
        /// unchanged.
        /// </summary>
        public McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int uid)
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDto()");
            McsIrPrismSuspVehDto data = null;
            try
            {
                
                data = _McsIrPrismSuspVehDao.getMcsIrPrismSuspVehDto(uid);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDto()-Data " + e.Message);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDto():" + e.Message, e);
            }
            return data;
        }

        /// <summary>
        /// Returns the DAO's list for the given status and run date as it is, with no filtering or
        /// sorting added in this layer.
        /// </summary>
        public List<McsIrPrismSuspVehDto> getMcsIrPrismSuspVehDtosForPrismText(string status, DateTime rundate)
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDtosForPrismText()");
            List<McsIrPrismSuspVehDto> data = new List<McsIrPrismSuspVehDto>();
            try
            {

                data = _McsIrPrismSuspVehDao.getMcsIrPrismSuspVehDtosForPrismText(status,rundate);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDtosForPrismText()-Data " + e.Message);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDtosForPrismText():" + e.Message, e);
            }
            return data;
        }

        /// <summary>
        /// Existence check over the same six key fields that the keyed overload of
        /// getMcsIrPrismSuspVehDto uses. Fleet number, expiry year, expiry month and supplement
        /// number are Int16, so callers holding int values must cast them.
        /// </summary>
        public bool isPrismSusexist(int accountNo, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMm, Int16 suppNo, int vehicleId)
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.isPrismSusexist()");
            bool isSuspensionExists = false;
            try
            {

                isSuspensionExists = _McsIrPrismSuspVehDao.isPrismSusexist(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo, vehicleId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.isPrismSusexist()-Data " + e.Message);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.isPrismSusexist():" + e.Message, e);
            }
            return isSuspensionExists;
        }

        /// <summary>
        /// This overload loads by the six-part key instead of by UID. Both overloads write
        /// identical debug and error messages, so log lines alone do not tell them apart.
        /// </summary>
        public McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int accountNo, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMm, Int16 suppNo, int vehicleId)
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDto()");
            McsIrPrismSuspVehDto data = null;
            try
            {
                
                data = _McsIrPrismSuspVehDao.getMcsIrPrismSuspVehDto(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo, vehicleId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDto()-Data " + e.Message);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.getMcsIrPrismSuspVehDto():" + e.Message, e);
            }
            return data;
        }

        /// <summary>
        /// Passes the account number, USDOT number and TIN, all as int, to the DAO and returns its
        /// list.
        /// </summary>
        public List<McsIrPrismSuspVehDto> CheckDataForPeismSuspensionMT(int accountNbr, int usdot, int tin)
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.CheckDataForPeismSuspensionMT()");
            List<McsIrPrismSuspVehDto> data = new List<McsIrPrismSuspVehDto>();
            try
            {

                data = _McsIrPrismSuspVehDao.CheckDataForPeismSuspensionMT(accountNbr, usdot, tin);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.CheckDataForPeismSuspensionMT()-Data " + e.Message);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.CheckDataForPeismSuspensionMT():" + e.Message, e);
            }
            return data;
        }

        /// <summary>
        /// Takes no parameters, so the choice of records rests entirely on the DAO query.
        /// </summary>
        public List<McsIrPrismSuspVehDto> GetDataForPrismSuspension()
        {
            Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.GetDataForPeismSuspension()");
            List<McsIrPrismSuspVehDto> data = new List<McsIrPrismSuspVehDto>();
            try
            {
                
                data = _McsIrPrismSuspVehDao.GetDataForPrismSuspension();
            }
            catch (Exception e)
            {

                Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.GetDataForPeismSuspension():" + e.Message);
                throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.GetDataForPeismSuspension():" + e.Message, e);
            }
            return data;
        }
    }
}
