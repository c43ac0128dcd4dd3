/*
 * Exposes read-only power-of-attorney lookups by passing the caller's account, fleet, expiry-year
 * and application-type arguments unchanged to the injected PwrOfAttorneyDao and returning its
 * result as is. Every method follows one pattern: a debug log on entry, a single DAO call inside a
 * try, and on any failure a fatal log followed by a new Exception whose message names the method
 * and whose InnerException is the original. The DAO is the only instance state, and the methods
 * need no particular call order.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System.Collections.Generic;
using System;
using GenDataLayer.Standard;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class PwrOfAttorneyQueryService : IPwrOfAttorneyQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by all instances; its messages use the
        /// PwrOfAttorneyServiceImpl prefix rather than this class's name.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(PwrOfAttorneyQueryService));
        private readonly PwrOfAttorneyDao _PwrOfAttorneyDao;

        /// <summary>
        /// The DAO is stored without a null check, so a missing DAO shows up only as a wrapped
        /// exception from the first method that uses it.
        /// </summary>
        public PwrOfAttorneyQueryService(PwrOfAttorneyDao pwrOfAttorneyDao)
        {
            _PwrOfAttorneyDao = pwrOfAttorneyDao;
        }

        /// <summary>
        /// Returns the IFTA history list straight from the DAO's getPwrOfAttorneysHistIfta, with
        /// srvcts passed through untouched; no filtering happens here.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneysHistIfta(int can, short fltNo, short flExpYr, string appType, DateTime srvcts)
        {
            Applogger.debug("Entering in  PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIfta()");
            // Starts null, but is only returned after the DAO call succeeds, because every failure
            // leaves through the throw in the catch.
            List<PwrOfAttorneyDto> PwrOfAttorney = null;
            try
            {
                PwrOfAttorney = _PwrOfAttorneyDao.getPwrOfAttorneysHistIfta(can, fltNo, flExpYr, appType, srvcts);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIfta():" + e.Message, e);
                // Callers always receive a plain System.Exception whatever the original type was;
                // the original stays reachable through InnerException.
                throw new Exception("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIfta():" + e.Message, e);
            }
            Applogger.debug("Exiting PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIfta()");
            return PwrOfAttorney;
        }

        /// <summary>
        /// Identical to the IFTA history lookup except that it calls the DAO's IRP history method.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneysHistIrp(int can, short fltNo, short flExpYr, string appType, DateTime srvcts)
        {
            Applogger.debug("Entering in  PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIrp()");
            List<PwrOfAttorneyDto> PwrOfAttorney = null;
            try
            {
                PwrOfAttorney = _PwrOfAttorneyDao.getPwrOfAttorneysHistIrp(can, fltNo, flExpYr, appType, srvcts);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIrp():" + e.Message, e);
                throw new Exception("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIrp():" + e.Message, e);
            }
            Applogger.debug("Exiting PwrOfAttorneyServiceImpl.getPwrOfAttorneysHistIrp()");
            return PwrOfAttorney;
        }

        /// <summary>
        /// Takes no srvcts timestamp and calls getPwrOfAttorneys on the DAO with the remaining four
        /// keys.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneys(int can, short fltNo, short flExpYr, string appType)
        {
            Applogger.debug("Entering in  PwrOfAttorneyServiceImpl.getPwrOfAttorneys()");
            List<PwrOfAttorneyDto> PwrOfAttorney = null;
            try
            {
                PwrOfAttorney = _PwrOfAttorneyDao.getPwrOfAttorneys(can, fltNo, flExpYr, appType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorneys():" + e.Message, e);
                throw new Exception("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorneys():" + e.Message, e);
            }
            Applogger.debug("Exiting PwrOfAttorneyServiceImpl.getPwrOfAttorneys()");
            return PwrOfAttorney;
        }

        /// <summary>
        /// Returns the number the DAO's fetchSeqNo reports; fleetno and fltyear fill the same
        /// positions that fltNo and flExpYr take in the list lookups.
        /// </summary>
        public int fetchSeqNo(int can, short fleetno, short fltyear, string apptype)
        {
            Applogger.debug("Entering PwrOfAttorneyServiceImpl.fetchSeqNo()");

            int seqNo = 0;
            try
            {
                seqNo = _PwrOfAttorneyDao.fetchSeqNo(can, fleetno, fltyear, apptype);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PwrOfAttorneyServiceImpl.fetchSeqNo():" + e.Message, e);
                throw new Exception("Exception in PwrOfAttorneyServiceImpl.fetchSeqNo():" + e.Message, e);
            }
            Applogger.debug("Exiting PwrOfAttorneyServiceImpl.fetchSeqNo()");
            return seqNo;
        }

        /// <summary>
        /// Looks up one record by the four keys plus seqno and returns whatever the DAO gives back
        /// for that key.
        /// </summary>
        public PwrOfAttorneyDto getPwrOfAttorney(int can, short flNbr, short flExpYr, short seqno, string apptype)
        {
            Applogger.debug("Entering PwrOfAttorneyServiceImpl.getPwrOfAttorney()");

            PwrOfAttorneyDto pwrOfAttorneyDto = null;
            try
            {
                pwrOfAttorneyDto = _PwrOfAttorneyDao.getPwrOfAttorney(can, flNbr, flExpYr, seqno, apptype);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorney():" + e.Message, e);
                throw new Exception("Exception in PwrOfAttorneyServiceImpl.getPwrOfAttorney():" + e.Message, e);
            }
            Applogger.debug("Exiting PwrOfAttorneyServiceImpl.getPwrOfAttorney()");
            return pwrOfAttorneyDto;
        }
    }
}
