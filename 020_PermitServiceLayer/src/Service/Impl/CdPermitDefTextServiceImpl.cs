/*
 * Passes permit text records between callers and a DAO taken from odowDaoFactory at construction:
 * one insert and two list queries, keyed by jurisdiction alone or by jurisdiction, permit code and
 * sequence number. Every method logs entry, hands its arguments to the DAO, and on any exception
 * logs a fatal entry with its inputs and rethrows a plain Exception that keeps the original as its
 * inner exception. The closing debug line is therefore written only on success.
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
    public class CdPermitDefTextServiceImpl : CdPermitDefTextService
    {
        // This is a logger for CdPermitDefTextServiceImpl
        private static AppLogger logger = new AppLogger(typeof(CdPermitDefTextServiceImpl));
        /// <summary>
        /// Set once per instance by the constructor and used by every method below.
        /// </summary>
        PermitDataLayer.Dao.CdPermitDefTextDao cdPermitDefTextDao;

        public CdPermitDefTextServiceImpl()
        {
            cdPermitDefTextDao = odowDaoFactory.getCdPermitDefTextDao();
        }

        public void insertCdPermitDefText(CdPermitDefTextDto cdPermitDefTextDto)
        {
            logger.debug("Entering in CdPermitDefTextServiceImpl.insertCdPermitDefText()");
            try
            {
                cdPermitDefTextDao.insertCdPermitDefText(cdPermitDefTextDto);
            }
            catch (Exception de)
            {
                logger.fatal("Error in CdPermitDefTextServiceImpl.insertCdPermitDefText()" +
                "-Data[" + StringUtil.InvokeMethods(cdPermitDefTextDto) + "]" + de.Message, de);
                throw new Exception("Error in CdPermitDefTextServiceImpl.insertCdPermitDefText()" + de.Message, de);
            }
            logger.debug("Ending of CdPermitDefTextServiceImpl.insertCdPermitDefText()");
        }

        public List<CdPermitDefTextDto> getPermitSPConditionDtoList(string baseJuris, string permitCode, int permitSeqNbr)
        {
            logger.debug("Entering in CdPermitDefTextServiceImpl.getPermitSPConditionDtoList()");
            // The parameters are collected only so StringUtil.GiveStringOfParas can render them in
            // the failure log; the DAO call takes them directly.
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("baseJuris", baseJuris);
            paramList.Add("permitCode", permitCode);
            paramList.Add("permitSeqNbr", permitSeqNbr);
            // This empty list is replaced by the DAO result on success, and on failure the method
            // throws, so the empty list is never what a caller receives.
            List<CdPermitDefTextDto> list = new List<CdPermitDefTextDto>();
            try
            {
                list = cdPermitDefTextDao.getPermitSPConditionDtoList(baseJuris, permitCode, permitSeqNbr);
            }
            catch (Exception de)
            {
                logger.fatal("Error in CdPermitDefTextServiceImpl.getPermitSPConditionDtoList()" +
                "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + de.Message, de);
                throw new Exception("Error in CdPermitDefTextServiceImpl.getPermitSPConditionDtoList()" + de.Message, de);
            }
            logger.debug("Ending of CdPermitDefTextServiceImpl.getPermitSPConditionDtoList()");
            return list;
        }

        public List<CdPermitDefTextDto> getAllPermitSPConditions(string baseJuris)
        {
            logger.debug("Entering in CdPermitDefTextServiceImpl.getAllPermitSPConditions()");
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("baseJuris", baseJuris);
            List<CdPermitDefTextDto> list = new List<CdPermitDefTextDto>();
            try
            {
                list = cdPermitDefTextDao.getAllPermitSPConditions(baseJuris);
            }
            catch (Exception de)
            {
                logger.fatal("Error in CdPermitDefTextServiceImpl.getAllPermitSPConditions()" +
                "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + de.Message, de);
                throw new Exception("Error in CdPermitDefTextServiceImpl.getAllPermitSPConditions()" + de.Message, de);
            }
            logger.debug("Ending of CdPermitDefTextServiceImpl.getAllPermitSPConditions()");
            return list;
        }
    }
}
