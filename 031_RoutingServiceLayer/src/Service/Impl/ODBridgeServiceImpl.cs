/*
 * Service for bridge detail lookups that forwards each request to one ODBridgeDao taken from the
 * factory in the constructor. Both methods pass their string argument unchanged to the matching
 * DAO method and return its list. On failure they log the argument and rethrow a BusinessException
 * that holds the original exception.
 */
using System;
using System.Collections.Generic;
using RoutingGenUtil.Dto;
using RoutingDataLayer.Dao;
using GenUtil;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto;

namespace RoutingServiceLayer.Service.Impl
{
    public class ODBridgeServiceImpl : ODBridgeService
    {
        private static AppLogger logger = new AppLogger(typeof(ODBridgeServiceImpl));
        /// <summary>
        /// Set once per instance. RoutingServiceLocator builds a new instance on every
        /// getBridgeService call, so each of those calls also fetches a DAO from the factory.
        /// </summary>
        private ODBridgeDao odBridgeDao;

        public ODBridgeServiceImpl()
        {
            this.odBridgeDao = RoutingDaoFactory.getBridgeDao();
        }

        public List<ODBridgeDto> getTeleBridgeDetails(string SourceOids)
        {
            logger.debug("Entering ODBridgeServiceImpl.getTeleBridgeDetails()");
            // The parameter dictionary is used only to print the argument in the failure log.
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("SourceOids", SourceOids);
            try
            {
                List<ODBridgeDto> dto = this.odBridgeDao.getTeleBridgeDetails(SourceOids);
                logger.debug("exiting ODBridgeServiceImpl.getTeleBridgeDetails()");
                return dto;
            }
            catch (Exception e)
            {
                logger.fatal("Exception at ODBridgeServiceImpl.getTeleBridgeDetails()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODBridgeServiceImpl.getTeleBridgeDetails(): " + e.Message, e);
            }
        }

        /// <summary>
        /// Same pattern as getTeleBridgeDetails, but the lookup is keyed by bridge ids instead of
        /// source oids.
        /// </summary>
        public List<ODBridgeDto> getTeleBridgeDetailsByBridgeID(string bridgeIds)
        {
            logger.debug("Entering ODBridgeServiceImpl.getTeleBridgeDetailsByBridgeID()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("bridgeIds", bridgeIds);
            try
            {
                List<ODBridgeDto> dto = this.odBridgeDao.getTeleBridgeDetailsByBridgeID(bridgeIds);
                logger.debug("exiting ODBridgeServiceImpl.getTeleBridgeDetailsByBridgeID()");
                return dto;
            }
            catch (Exception e)
            {
                logger.fatal("Exception at ODBridgeServiceImpl.getTeleBridgeDetailsByBridgeID()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODBridgeServiceImpl.getTeleBridgeDetailsByBridgeID(): " + e.Message, e);
            }
        }
    }
}
