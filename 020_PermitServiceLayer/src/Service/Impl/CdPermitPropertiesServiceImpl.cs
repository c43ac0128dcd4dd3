/*
 * Reads, inserts and updates permit property records through a DAO obtained from odowDaoFactory
 * when the service is constructed. A record is fetched by numeric property id and written from a
 * DTO. Each method logs entry and exit at debug level and, on any exception, logs a fatal entry
 * with its input data and rethrows a plain Exception wrapping the original, so the exit line is
 * written only on success.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Collections.Generic;
using PermitServiceLayer.Service;
using PermitGenUtil;
using GenUtil.Util;
using PermitDataLayer.Dao;


namespace PermitServiceLayer.Service.Impl
{
    public class CdPermitPropertiesServiceImpl : CdPermitPropertiesService
    {
        // This is a logger for CdPermitPropertiesServiceImpl
        private static AppLogger logger = new AppLogger(typeof(CdPermitTypesServiceImpl));
        private static DateTime lastUserTimeStamp = DateTime.Now;
        /// <summary>
        /// Set in the constructor and used by each of the three methods.
        /// </summary>
        PermitDataLayer.Dao.CdPermitPropertiesDao cdPermitPropertiesDao;

        public CdPermitPropertiesServiceImpl()
        {
            cdPermitPropertiesDao = odowDaoFactory.getCdPermitPropertiesDao();
        }

        public void insertCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto)
        {
            logger.debug("Entering CdPermitTypesServiceImpl : insertCdPermitPropertiesDto()");
            try
            {
                cdPermitPropertiesDao.insertCdPermitPropertiesDto(cdPermitPropertiesDto);
            }
            catch (Exception e)
            {
                // StringUtil.InvokeMethods turns the DTO into text so the failing record appears
                // in the log.
                logger.fatal("Entering CdPermitTypesServiceImpl.insertCdPermitPropertiesDto()" + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertiesDto) + "]" + e.Message, e);
                throw new Exception("Error in CdPermitTypesServiceImpl:insertCdPermitPropertiesDto() " + e.Message, e);
            }
            logger.debug("Exiting CdPermitTypesServiceImpl : insertCdPermitPropertiesDto()");
        }

        /// <summary>
        /// Fetches one property by its numeric id and returns the DAO's result unchanged; the local
        /// starts null, and a failure throws rather than returning it.
        /// </summary>
        public CdPermitPropertiesDto getCdPermitPropertiesDto(int propertyId)
        {
            logger.debug("Entering CdPermitTypesServiceImpl : getCdPermitPropertiesDto()");
            // Built only to print the id in the failure log through StringUtil.GiveStringOfParas.
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("propertyId", propertyId);
            CdPermitPropertiesDto cdPermitPropertiesDto = null;
            try
            {  
                cdPermitPropertiesDto = cdPermitPropertiesDao.getCdPermitPropertiesDto(propertyId);
            }
            catch (Exception e)
            {
                logger.fatal("Entering CdPermitTypesServiceImpl : getCdPermitPropertiesDto()" + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new Exception("Error in CdPermitTypesServiceImpl:getCdPermitPropertiesDto() " + e.Message, e);
            }
            logger.debug("Exiting CdPermitTypesServiceImpl : getCdPermitPropertiesDto()");
            return cdPermitPropertiesDto;
        } 
        
        /// <summary>
        /// Passes the DTO to the DAO update as is; no fields are checked or changed here before the
        /// DAO call.
        /// </summary>
        public void updateCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto)
        {
            logger.debug("Entering CdPermitTypesServiceImpl : updateCdPermitPropertiesDto()");
            try
            {
                cdPermitPropertiesDao.updateCdPermitPropertiesDto(cdPermitPropertiesDto);
            }
            catch (Exception e)
            {
                logger.fatal("Entering CdPermitTypesServiceImpl : updateCdPermitPropertiesDto()" + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertiesDto) + "]" + e.Message, e);
                throw new Exception("Error in CdPermitTypesServiceImpl:updateCdPermitPropertiesDto() " + e.Message, e);
            }
            logger.debug("Exiting CdPermitTypesServiceImpl : updateCdPermitPropertiesDto()");
        } 
        
    }
}
