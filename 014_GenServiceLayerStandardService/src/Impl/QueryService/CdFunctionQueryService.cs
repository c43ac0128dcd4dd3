/*
 * Serves function lookups through an injected CdFunctionDao: searches by name and fee flag, single
 * fetches by id or by text, and the functions allowed for a role. It also checks through an
 * injected MvRoleFunctionDao whether a user holds a function. Each method makes one DAO call and
 * returns its result unchanged. On any exception it logs at fatal level and rethrows a new
 * Exception that names the method and keeps the original as InnerException. Every method except
 * getAllowedFunctionsForRole also writes entry and exit debug traces.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Service Impl to fetch CdFunction details from DB
    /// </summary>
    public class CdFunctionQueryService : ICdFunctionQueryService
    {
        #region Initializations
        /// <summary>
        /// One static logger shared by all instances of the service.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CdFunctionQueryService));
        private readonly CdFunctionDao _cdFunctionDao;
        /// <summary>
        /// Used only by IsFunctionAssignedToUser; every other query goes through _cdFunctionDao.
        /// </summary>
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;

        public CdFunctionQueryService(CdFunctionDao cdFunctionDao, MvRoleFunctionDao mvRoleFunctionDao)
        {
            _cdFunctionDao = cdFunctionDao;
            _MvRoleFunctionDao = mvRoleFunctionDao;
        }
        #endregion
        /// <summary>
        /// gets list of already added CdFunctionDto passing functionName and feeRelated
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="feeRelated"></param>
        /// <returns>List<CdFunctionDto></returns>
        public List<CdFunctionDto> getCdFunctionDtoList(string functionName, string feeRelated)
        {
            Applogger.debug("Entering CdFunctionServiceImpl.getCdFunctionDtoList()");
            List<CdFunctionDto> cdFunctionDtoList = new List<CdFunctionDto>();
            try
            {
                // Both filter values go to the DAO unchanged, with no blank or null check here, so
                // the DAO decides how an empty functionName or feeRelated narrows the search.
                cdFunctionDtoList = this._cdFunctionDao.getCdFunctionDtoList(functionName, feeRelated);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdFunctionServiceImpl.getCdFunctionDtoList():" + e);
                throw new Exception("Exception in CdFunctionServiceImpl.getCdFunctionDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdFunctionServiceImpl.getCdFunctionDtoList()");
            return cdFunctionDtoList;
        }
        /// <summary>
        /// gets the function on basis of functionId
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns>CdFunctionDto</returns>
        public CdFunctionDto getCdFunctionDto(int functionId)
        {
            Applogger.debug("Entering CdFunctionServiceImpl.getCdFunctionDto()");
            CdFunctionDto cdFunctionDto = null;
            try
            {
                // The starting null is either replaced by the DAO result or bypassed by the
                // rethrow, so null comes back only if the DAO itself returns null.
                cdFunctionDto = this._cdFunctionDao.getCdFunctionDto(functionId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdFunctionServiceImpl.getCdFunctionDto():" + e);
                throw new Exception("Exception in CdFunctionServiceImpl.getCdFunctionDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CdFunctionServiceImpl.getCdFunctionDto()");
            return cdFunctionDto;
        }
        /// <summary>
        /// gets the function on basis of function text
        /// </summary>
        /// <param name="functionTxt">function text</param>
        public CdFunctionDto getCdFunctionDto(string functionTxt)
        {
            // This string overload logs under the same method name as the id overload, so the log
            // lines alone do not show which one ran.
            Applogger.debug("Entering CdFunctionServiceImpl.getCdFunctionDto()");
            CdFunctionDto cdFunctionDto = null;
            try
            {
                cdFunctionDto = this._cdFunctionDao.getCdFunctionDto(functionTxt);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdFunctionServiceImpl.getCdFunctionDto():" + e);
                throw new Exception("Exception in CdFunctionServiceImpl.getCdFunctionDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CdFunctionServiceImpl.getCdFunctionDto()");
            return cdFunctionDto;
        }

        /// <summary>
        /// Writes no entry or exit debug trace, only a fatal message on failure, and its messages
        /// use the FunctionService prefix instead of CdFunctionServiceImpl.
        /// </summary>
        public List<CdFunctionDto> getAllowedFunctionsForRole(int roleId)
        {
            List<CdFunctionDto> cdFunctionDtoList = new List<CdFunctionDto>();
            try
            {
                cdFunctionDtoList = this._cdFunctionDao.getAllowedFunctionsForRole(roleId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FunctionService.getAllowedFunctionsForRole: " + e.Message, e);
                throw new Exception("Exception in FunctionService.getAllowedFunctionsForRole: " + e.Message, e);
            }
            return cdFunctionDtoList;
        }

        /// <summary>
        /// Asks the role-function DAO rather than the function DAO; result starts as false but is
        /// always replaced by the DAO's answer, and a failure is rethrown rather than reported as
        /// false.
        /// </summary>
        public bool IsFunctionAssignedToUser(string userId, string functionTxt)
        {
            Applogger.debug("Entering CdFunctionServiceImpl.IsFunctionAssignedToUser()");
            bool result = false;
            try
            {
                result = this._MvRoleFunctionDao.isFunctionAssignedToUser(userId, functionTxt);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdFunctionServiceImpl.IsFunctionAssignedToUser():" + e);
                throw new Exception("Exception in CdFunctionServiceImpl.IsFunctionAssignedToUser():" + e.Message, e);
            }
            Applogger.debug("Exiting CdFunctionServiceImpl.IsFunctionAssignedToUser()");
            return result;
        }
    }
}
