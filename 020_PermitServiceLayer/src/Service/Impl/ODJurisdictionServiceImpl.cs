using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitServiceLayer.Service;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil;

/// <summary>
/// This file is used to create database operation service methods for the JurisdictionDomain.
/// </summary>

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// This class provide a service implement of JurisdictionService used to get data access from the JurisdictionDomain.
    /// </summary>
    public class ODJurisdictionServiceImpl : ODJurisdictionService
    {
        //Jurisdiction data access object.
        private ODJurisdictionDao jurisdictionDao;
        /// <summary>
        /// Only getCountyRelatedRecord and getJurisRelatedCountryCode log here. The other lookups
        /// pass exceptions through without logging.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODJurisdictionServiceImpl));

        /// <summary>
        /// Default Constructor. Instantiate the jurisdictionDao.
        /// </summary>
        public ODJurisdictionServiceImpl()
        {
            jurisdictionDao = odowDaoFactory.getJurisdictionDao();
        }

        #region ODJurisdictionService Members

        /// <summary>
        /// This function is to get the information of the JurisdictionDomain.
        /// </summary>
        /// <returns></returns>
        public ODJurisdictionDto[] getAllJurisdiction()
        {
            ODJurisdictionDto[] aJurisdictions = null;
            try
            {
                aJurisdictions = jurisdictionDao.getAllJurisdiction();
            }
            catch (Exception ex)
            {
                // The exception is rethrown unwrapped, so callers receive the DAO's own exception
                // type and not a BusinessException. Because of "throw ex", the stack trace
                // restarts at this line.
                throw ex;
            }
            return aJurisdictions;
        }

        /// <summary>
        /// This function is to get the information of the JurisdictionDomain.
        /// </summary>
        /// <returns></returns>
        public ODJurisdictionDto[] getAllCounty()
        {
            ODJurisdictionDto[] aJurisdictions = null;
            try
            {
                aJurisdictions = jurisdictionDao.getAllCounty();
            }
            catch (Exception ex)
            {
                // Same as getAllJurisdiction: the exception is rethrown unwrapped, and the stack
                // trace restarts here.
                throw ex;
            }
            return aJurisdictions;
        }

        /// <summary>
        /// This function is to get the information of the JurisdictionDto.
        /// </summary>
        /// <param name="county">county</param>
        /// <returns>JurisdictionDto</returns>
        public ODJurisdictionDto getCountyRelatedRecord(string county)
        {
            // Failures are logged with the county value and wrapped in a BusinessException. The
            // value returned is whatever the DAO gives back, which may be null.
            logger.debug("Entering in ODJurisdictionServiceImpl.getCountyRelatedRecord()");
            Dictionary<String, object> aFlds = new Dictionary<String, object>();
            aFlds.Add("county", county);

            ODJurisdictionDto aJurisdiction = null;
            try
            {
                aJurisdiction = jurisdictionDao.getCountyRelatedRecord(county);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODJurisdictionServiceImpl.getCountyRelatedRecord()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODJurisdictionServiceImpl.getCountyRelatedRecord() from database." + e.Message, e);
            }
            logger.debug("Ending ODJurisdictionServiceImpl.getCountyRelatedRecord()");
            return aJurisdiction;

        }

        /// <summary>
        /// This function is to get the JurName of the JurisdictionDomain.
        /// </summary>
        /// <param name="jurCode">jurCode</param>
        /// <returns>JurName</returns>
        public string getOdowJurName(string jurCode)
        {
            // If the DAO throws, its exception reaches the caller unwrapped, as in the other
            // pass-through lookups. The name returned is whatever the DAO returns.
            string jurName = null;
            try
            {
                jurName = jurisdictionDao.getOdowJurName(jurCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return jurName;
        }

        /// <summary>
        /// Get the country Code related with the given Jurisdiction Code.
        /// </summary>
        /// <param name="jurCode">Jurisdiction Code</param>
        /// <returns></returns>
        public string getJurisRelatedCountryCode(string jurCode)
        {
            logger.debug("Entering in ODJurisdictionServiceImpl.getJurisRelatedCountryCode()");
            Dictionary<String, object> aFlds = new Dictionary<String, object>();
            aFlds.Add("jurCode", jurCode);
            
            // This starts as an empty string, but the DAO result always replaces it. Callers can
            // still receive null if the DAO returns null.
            string aCountryCode = "";
            try
            {
                aCountryCode = jurisdictionDao.getJurisRelatedCountryCode(jurCode);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODJurisdictionServiceImpl.getJurisRelatedCountryCode()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODJurisdictionServiceImpl.getJurisRelatedCountryCode() from database." + e.Message, e);
            }
            logger.debug("Ending ODJurisdictionServiceImpl.getJurisRelatedCountryCode()");
            return aCountryCode;
        }

        #endregion
    }
}
