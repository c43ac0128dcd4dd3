/*
 * Query service over AAVT deposit data. Each method forwards to the injected deposit DAO, logs
 * entry and exit at debug level, and on any exception logs it as fatal and throws a new Exception
 * whose message appends the original one and whose inner exception is the original. Only the
 * single-record read changes data on the way out, by truncating its two user-id fields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class AAVTManagementQueryService : IAAVTManagementQueryService
    {
        private AppLogger logger = new AppLogger(typeof(AAVTManagementQueryService));
        /// <summary>
        /// Set by the constructor and used by every method; a null here surfaces as a wrapped
        /// NullReferenceException on first use, because the call sits inside the try block.
        /// </summary>
        private readonly McsAavtDepositDao _McsAavtDepositDao;

        public AAVTManagementQueryService(McsAavtDepositDao mcsAavtDepositDao)
        {
            _McsAavtDepositDao = mcsAavtDepositDao;
        }

        /// <summary>
        /// Method to Get McsAavtDepositDto
        /// </summary>    
        public McsAavtDepositDto getMcsAavtDepositDto(int uid1)
        {
            logger.debug("Entering AAVTManagementServiceImpl.getMcsAavtDepositDto()");
            AppErrors Error = new AppErrors();
            McsAavtDepositDto returnAavtDepositDto = null;
            try
            {
                returnAavtDepositDto = _McsAavtDepositDao.getMcsAavtDepositDto(uid1);
                // A missing record comes back as null and skips truncation, so callers must handle
                // null.
                if (returnAavtDepositDto != null)
                {
                    // Both audit user ids are rewritten in place through AppUtil.TruncatedUserId
                    // before returning, so these two fields may differ from the stored values.
                    returnAavtDepositDto.LastUpdUserid = AppUtil.TruncatedUserId(returnAavtDepositDto.LastUpdUserid);
                    returnAavtDepositDto.CreateUserid = AppUtil.TruncatedUserId(returnAavtDepositDto.CreateUserid);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AAVTManagementServiceImpl.getMcsAavtDepositDto():" + e);
                AppError objError = new AppError(e.Message);
                Error.addAppError(objError);
                throw new Exception("Exception in AAVTManagementServiceImpl.getMcsAavtDepositDto():" + e.Message, e);
            }
            logger.debug("Exiting AAVTManagementServiceImpl.getMcsAavtDepositDto()");
            return returnAavtDepositDto;
        }

        public int getBatchNo(string month, string year, string jur)
        {
            logger.debug("Entering AAVTManagementServiceImpl.getBatchNo()");
            AppErrors Error = new AppErrors();
            // Starts at 0 but is returned only after the DAO call succeeds; a failure throws
            // instead of returning 0.
            int count = 0;
            try
            {
                count = _McsAavtDepositDao.getBatchNo(month, year, jur);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AAVTManagementServiceImpl.getBatchNo():" + e);
                AppError objError = new AppError(e.Message);
                Error.addAppError(objError);
                throw new Exception("Exception in AAVTManagementServiceImpl.getBatchNo():" + e.Message, e);
            }
            logger.debug("Exiting AAVTManagementServiceImpl.getBatchNo()");
            return count;
        }

        /// <summary>
        /// GetDsAavtDepositFor
        /// </summary>
        public DataSet getDsAavtDepositFor(Dictionary<string, object> Params, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering AAVTManagementServiceImpl.getDsAavtDepositFor()");
            AppErrors Error = new AppErrors();
            DataSet DsAavt = null;
            try
            {
                // Paging and sorting arguments pass straight through; totalCount is written by the
                // DAO through the ref parameter, so the caller's variable holds whatever count the
                // DAO sets alongside the page in the DataSet.
                DsAavt = _McsAavtDepositDao.getDsAavtDepositFor(Params, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AAVTManagementServiceImpl.getDsAavtDepositFor():" + e);
                AppError objError = new AppError(e.Message);
                Error.addAppError(objError);
                throw new Exception("Exception in AAVTManagementServiceImpl.getDsAavtDepositFor():" + e.Message, e);
            }
            logger.debug("Exiting AAVTManagementServiceImpl.getDsAavtDepositFor()");
            return DsAavt;
        }

        
    }
}
