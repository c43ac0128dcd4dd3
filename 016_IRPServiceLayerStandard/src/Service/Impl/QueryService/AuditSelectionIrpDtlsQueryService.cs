/*
 * Exposes read-only lookups of audit selection IRP detail records by handing each request straight
 * to the injected data access object and returning its result untouched. Every method follows the
 * same sequence: a debug entry log, one DAO call inside a try block, and a debug exit log reached
 * only when that call succeeds. Any failure is logged as fatal and rethrown as a new general
 * Exception that keeps the original as its inner exception. The DAO is the only per-instance state
 * and is set once in the constructor, while the logger is shared by all instances.
 */
using System;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

using AuditSelectionIrpDtlsDao = EntDataLayer.Standard.Dao.AuditSelectionIrpDtlsDao;
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Adds no caching or transformation, so callers get exactly what the DAO returns, including a
    /// null or empty list if the DAO produces one.
    /// </summary>
    public class AuditSelectionIrpDtlsQueryService : IAuditSelectionIrpDtlsQueryService
    {
        /// <summary>
        /// Static, so one logger serves every instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditSelectionIrpDtlsQueryService));

        /// <summary>
        /// The alias at the top makes this the EntDataLayer DAO type, and every query in the class
        /// goes through this single reference.
        /// </summary>
        private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao = null;

        /// <summary>
        /// The DAO is not checked for null here; a null value would only show up on the first
        /// query, as a NullReferenceException caught and wrapped by that method's handler.
        /// </summary>
        public AuditSelectionIrpDtlsQueryService(AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao)
        {
            _auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
        }

        // Select the AuditSelectionIrpDtlsVO with the specified AuditSelectionIrpDtls ID (PK)
        public AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto()");


            AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVO = null;
            try
            {
                // How a detailId with no matching row is reported depends on the DAO, since this
                // method adds no check of its own.
                auditSelectionIrpDtlsVO = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDto(detailId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDto() from database." + exp.Message, exp);
                // Rethrowing a plain Exception replaces the original type, so callers must look at
                // InnerException to tell one database error from another.
                throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto() from database." + exp.Message, exp);
            }
            // Skipped when an exception is thrown, so an entry log without a matching exit log
            // marks a failed call.
            logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto()");
            return auditSelectionIrpDtlsVO;
        }

        // Select the List of AuditSelectionIrpDtlsVO 
        public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");


            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVOs = null;
            try
            {
                auditSelectionIrpDtlsVOs = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
            return auditSelectionIrpDtlsVOs;
        }

        // Select the List of AuditSelectionIrpDtlsVO 
        public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");


            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVOs = null;
            try
            {
                // sizeF goes through as given, with no validation in this layer.
                auditSelectionIrpDtlsVOs = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId, sizeF);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
            return auditSelectionIrpDtlsVOs;
        }

        // Select the List of AuditSelectionIrpDtlsVO 
        public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, short year)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");


            List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVOs = null;
            try
            {
                // The cast widens short to int without changing the value, so 7 stays 7, and it
                // sends the call to the DAO overload whose second parameter is an int.
                auditSelectionIrpDtlsVOs = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId, (int)year);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
            return auditSelectionIrpDtlsVOs;
        }

        // Select the List of AuditSelectionIrpDtlsVO Using SortExpression and SortDirection
        public DataSet getMcsAuditSelectionIrpDtlsDtos(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage)
        {
            logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");

            DataSet ds = null;
            try
            {
                // totalpage is passed by ref, so the DAO writes the total page count straight into
                // the caller's variable, while the sort and paging values reach the DAO unchecked.
                ds = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(SortExpression, SortDirection, sampleId, pageNbr, pageSize, ref totalpage);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
            return ds;
        }
    }
}
