/*
 * Exposes routing-code lookups through one routing DAO that is obtained in the constructor. Each
 * method logs entry and exit and passes its arguments straight to the DAO. It returns the DAO's
 * result unchanged. On failure, it logs the arguments and rethrows a BusinessException that wraps
 * the original. Two inputs recur: a county number, and a location made of township, range, section
 * and state segment sequence, which either lists matching routes or picks one routing record.
 */
using System.Collections.Generic;
using System.Collections;

using GenServiceLayer.Util;

using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;

using System;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODRoutingCodeTableServiceImpl : ODRoutingCodeTableService
    {
        private static AppLogger logger = new AppLogger(typeof(ODRoutingCodeTableServiceImpl));
        /// <summary>
        /// Shared by all methods; the constructor sets it once.
        /// </summary>
        ODRoutingCodeTableDao aDao;

        public ODRoutingCodeTableServiceImpl()
        {
            aDao = odowDaoFactory.getODRoutingCodeTableDao();
        }

        /// <summary>
        /// Returns the DAO's list of routing options for the county; the list's element type is not
        /// fixed by ArrayList.
        /// </summary>
        public ArrayList getFieldOptionsForCounty(int countyNo)
        {
            logger.debug("Entering in ODRoutingCodeTableServiceImpl.getFieldOptionsForCounty()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("countyNo", countyNo);
            // This empty list is never returned: on success the DAO's list replaces it, and on
            // failure the method throws.
            ArrayList alRoute = new ArrayList();
            try
            {
                alRoute = aDao.getOptionsForCounty(countyNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableServiceImpl.getFieldOptionsForCounty()" + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODRoutingCodeTableServiceImpl.getFieldOptionsForCounty() from database." + e.Message, e);
            }
            logger.debug("Exiting ODRoutingCodeTableServiceImpl.getFieldOptionsForCounty()");
            return alRoute;
        }

        /// <summary>
        /// Takes the same location key as getRoutingdtoForStreet, but returns every route the DAO
        /// finds for it instead of a single DTO.
        /// </summary>
        public ArrayList getRouteForLocation(int township, string rangeNo, string sectionNo, int stateSegSeq)
        {
            logger.debug("Entering in ODRoutingCodeTableServiceImpl.getRouteForLocation()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("township", township);
            paras.Add("rangeNo", rangeNo);
            paras.Add("sectionNo", sectionNo);
            paras.Add("stateSegSeq", stateSegSeq);
            ArrayList alRoute = new ArrayList();
            try
            {
                alRoute = aDao.getRouteForLocation(township, rangeNo, sectionNo, stateSegSeq);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableServiceImpl.getRouteForLocation() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODRoutingCodeTableServiceImpl.getRouteForLocation() from database." + e.Message, e);
            }
            logger.debug("Exiting ODRoutingCodeTableServiceImpl.getRouteForLocation()");
            return alRoute;
        }

        /// <summary>
        /// Asks the DAO whether routeNo agrees with the given locations; the result is false only
        /// if the DAO says so, because any failure throws instead of returning false.
        /// </summary>
        public bool matchLocationRoute(string routeNo, ArrayList locations)
        {
            logger.debug("Entering in ODRoutingCodeTableServiceImpl.matchLocationRoute()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            // The locations list is left out of the map because it is not a single value; the
            // fatal log adds it separately through StringUtil.InvokeMethods.
            paras.Add("routeNo", routeNo);

            bool route = false;
            try
            {
                route = aDao.matchLocationRoute(routeNo, locations);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableServiceImpl.matchLocationRoute() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "," + StringUtil.InvokeMethods(locations) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODRoutingCodeTableServiceImpl.matchLocationRoute() from database." + e.Message, e);
            }
            logger.debug("Exiting ODRoutingCodeTableServiceImpl.matchLocationRoute()");
            return route;
        }

        /// <summary>
        /// Looks up one routing record by msLink and id number; a missing record comes back as
        /// whatever the DAO returns, possibly null.
        /// </summary>
        public ODRoutingCodeTableDto getRoutingCodeTableDto(string msLink, int idNum)
        {
            logger.debug("Entering in ODRoutingCodeTableServiceImpl.getRoutingCodeTableDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("msLink", msLink);
            paras.Add("idNum", idNum);

            ODRoutingCodeTableDto alRoute = null;
            try
            {
                alRoute = aDao.getRoutingCodeTableDto(msLink, idNum);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableServiceImpl.getRoutingCodeTableDto() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODRoutingCodeTableServiceImpl.getRoutingCodeTableDto() from database." + e.Message, e);
            }
            logger.debug("Exiting ODRoutingCodeTableServiceImpl.getRoutingCodeTableDto()");
            return alRoute;
        }

        /// <summary>
        /// Resolves township, range and section, without the segment sequence, into one key/value
        /// pair for permit inquiry screens.
        /// </summary>
        public KeyValuePair<string, string> fetchRouteRecordForPermitInq(int township, string rangeno, string sectiono)
        {
            logger.debug("Entering in ODRoutingCodeTableServiceImpl.fetchRouteRecordForPermitInq()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("township", township);
            paras.Add("rangeno", rangeno);
            paras.Add("sectiono", sectiono);
            // Starts as the default pair with null key and value; the DAO's result always replaces
            // it, because a failure throws before the return.
            KeyValuePair<string, string> route = new KeyValuePair<string, string>();
            try
            {
                route = aDao.fetchRouteRecordForPermitInq(township, rangeno, sectiono);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableServiceImpl.fetchRouteRecordForPermitInq() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODRoutingCodeTableServiceImpl.fetchRouteRecordForPermitInq() from database." + e.Message, e);
            }
            logger.debug("Exiting ODRoutingCodeTableServiceImpl.fetchRouteRecordForPermitInq()");
            return route;
        }

        /// <summary>
        /// Returns a single routing DTO for the full location key, including the state segment
        /// sequence.
        /// </summary>
        public ODRoutingCodeTableDto getRoutingdtoForStreet(int township, string rangeNo, string sectionNo, int stateSegSeq)
        {
            logger.debug("Entering in ODRoutingCodeTableServiceImpl.getRoutingdtoForStreet()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("township", township);
            paras.Add("rangeNo", rangeNo);
            paras.Add("sectionNo", sectionNo);
            paras.Add("stateSegSeq", stateSegSeq);
            ODRoutingCodeTableDto alRoute = null;
            try
            {
                alRoute = aDao.getRoutingdtoForStreet(township, rangeNo, sectionNo, stateSegSeq);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODRoutingCodeTableServiceImpl.getRoutingdtoForStreet()" + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODRoutingCodeTableServiceImpl.getRoutingdtoForStreet() from database." + e.Message, e);
            }
            logger.debug("Exiting ODRoutingCodeTableServiceImpl.getRoutingdtoForStreet()");
            return alRoute;
        }
    }
}
