/*
 * Reads, inserts and updates permit property values through a DAO taken from odowDaoFactory when
 * the service is constructed. A value is looked up by permit code, property id and sequence number
 * together. Each method logs entry and exit at debug level and, on any exception, logs a fatal
 * entry with its inputs and rethrows a plain Exception wrapping the original, so the exit line is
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
    public class CdPermitPropertyValuesServiceImpl : CdPermitPropertyValuesService
    {
        // This is a logger for CdPermitPropertyValuesServiceImpl
        private static AppLogger logger = new AppLogger(typeof(CdPermitPropertyValuesServiceImpl));
        private static DateTime lastUserTimeStamp = DateTime.Now;
        /// <summary>
        /// Set in the constructor and shared by the three methods.
        /// </summary>
        PermitDataLayer.Dao.CdPermitPropertyValuesDao cdPermitPropertyValuesDao;

        public CdPermitPropertyValuesServiceImpl()
        {
            cdPermitPropertyValuesDao = odowDaoFactory.getCdPermitPropertyValuesDao();
        }

        public void insertCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto)
        {
            logger.debug("Entering CdPermitPropertyValuesServiceImpl : insertCdPermitPropertyValuesDto()");
            try
            {
                // The DTO is passed through unchanged; on failure its contents are written to the
                // log by StringUtil.InvokeMethods.
                cdPermitPropertyValuesDao.insertCdPermitPropertyValuesDto(cdPermitPropertyValuesDto);
            }
            catch (Exception e)
            {
                logger.fatal("Entering CdPermitPropertyValuesServiceImpl : insertCdPermitPropertyValuesDto()" + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertyValuesDto) + "]" + e.Message, e);
                throw new Exception("Error in CdPermitPropertyValuesServiceImpl:insertCdPermitPropertyValuesDto() " + e.Message, e);
            }
            logger.debug("Exiting CdPermitPropertyValuesServiceImpl : insertCdPermitPropertyValuesDto()");
        }

        /// <summary>
        /// All three keys go to the DAO together, so the result is for one combination of permit
        /// code, property and sequence number; it is returned as the DAO gives it.
        /// </summary>
        public CdPermitPropertyValuesDto getCdPermitPropertyValuesDto(String permitCd, int propertyId, int seqNbr)
        {
            logger.debug("Entering CdPermitPropertyValuesServiceImpl : getCdPermitPropertyValuesDto()");
            // The keys are collected only so the failure log can list them through
            // StringUtil.GiveStringOfParas.
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("permitCd", permitCd);
            paramList.Add("propertyId", propertyId);
            paramList.Add("seqNbr", seqNbr);
            CdPermitPropertyValuesDto cdPermitPropertyValuesDto = null;
            try
            {
                cdPermitPropertyValuesDto = cdPermitPropertyValuesDao.getCdPermitPropertyValuesDto(permitCd, propertyId, seqNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Entering CdPermitPropertyValuesServiceImpl : getCdPermitPropertyValuesDto()" + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new Exception("Error in CdPermitPropertyValuesServiceImpl:getCdPermitPropertyValuesDto() " + e.Message, e);
            }
            logger.debug("Exiting CdPermitPropertyValuesServiceImpl : getCdPermitPropertyValuesDto()");
            return cdPermitPropertyValuesDto;
        }

        public void updateCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto)
        {
            logger.debug("Entering CdPermitPropertyValuesServiceImpl : updateCdPermitPropertyValuesDto()");
            try
            {
                // Update and insert both hand the whole DTO to the DAO; nothing here decides which
                // one applies, so the caller must know whether the row already exists.
                cdPermitPropertyValuesDao.updateCdPermitPropertyValuesDto(cdPermitPropertyValuesDto);
            }
            catch (Exception e)
            {
                logger.fatal("Entering CdPermitPropertyValuesServiceImpl : updateCdPermitPropertyValuesDto()" + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertyValuesDto) + "]" + e.Message, e);
                throw new Exception("Error in CdPermitPropertyValuesServiceImpl:updateCdPermitPropertyValuesDto() " + e.Message, e);
            }
            logger.debug("Exiting CdPermitPropertyValuesServiceImpl : updateCdPermitPropertyValuesDto()");
        }

    }
}
