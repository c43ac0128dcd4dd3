/*
 * Serves read and update endpoints for the credential assignment records of a fleet supplement,
 * delegating to a query service, a command service and the supplement DAO. The read endpoint
 * derives the query's flag from the supplement's electronic delivery type. Each endpoint wraps any
 * failure in a new Exception whose message names a method and keeps the original as the inner
 * exception.
 */
using System;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using CommandService = IRPServiceLayer.Standard.Service.Impl.CommandService;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers.API
{
    [Route("api/CredentialAssignmentActivity")]
    [Controller]
    public class CredentialAssignmentActivityController : ControllerBase
    {
        private readonly IMcsIrCredAssignQueryService _iMcsIrCredAssignQueryService;
        private readonly CommandService.McsIrCredAssignCommandService _iMcsIrCredAssignCommandService;
        private readonly SupplementDao _supplementDao;
        public CredentialAssignmentActivityController(IMcsIrCredAssignQueryService iMcsIrCredAssignQueryService,
            CommandService.McsIrCredAssignCommandService iMcsIrCredAssignCommandService, SupplementDao supplementDao)
        {
            _iMcsIrCredAssignQueryService = iMcsIrCredAssignQueryService;
            _iMcsIrCredAssignCommandService = iMcsIrCredAssignCommandService;
            _supplementDao = supplementDao;
        }
        /// <summary>
        /// The flag follows the supplement: "D" forces true, "E" forces false, and any other
        /// delivery type keeps the caller's value, which defaults to true.
        /// </summary>
        [HttpGet]
        [Route("getMcsIrCredAssignDtoList")]
        public List<McsIrCredAssignDto> getMcsIrCredAssignDtoList(int accountNo, short fltNo, short fltExpyr, short fltExpMn,
            short suppNo, int vehId,bool flag = true)
        {
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();
            try
            {
                // If getSupplement returns null, the next line throws NullReferenceException,
                // which is wrapped like any other failure.
                var supplement = _supplementDao.getSupplement(accountNo, fltNo, fltExpyr, fltExpMn, suppNo);
                if (supplement.ElecDeliveryType == "D")
                {
                    flag = true;
                }
                else if (supplement.ElecDeliveryType == "E")
                {
                    flag = false;
                }
                mcsIrCredAssignDtoList = _iMcsIrCredAssignQueryService.getActiveMcsIrCredDtoList(accountNo, fltNo, fltExpyr, fltExpMn, suppNo, vehId, flag);
            }
            catch (Exception is_Exception)
            {
                throw new Exception("Exception in CredentialAssignmentActivityService.getMcsIrCredAssignDtoList():" +
                                    is_Exception.Message, is_Exception);
            }
            finally
            {
            }

            return mcsIrCredAssignDtoList;
        }

        /// <summary>
        /// Updates records in list order with one service call each. If one fails, the loop stops:
        /// later records are never passed to the service, while earlier ones already were. A null
        /// body makes the foreach throw, and that exception is wrapped too.
        /// </summary>
        [HttpPost]
        [Route("updateMcsCredAssignDtoList")]
        public void updateMcsCredAssignDtoList([FromBody] List<McsIrCredAssignDto> mcsIrcredDtolList)
        {
            try
            {
                foreach (McsIrCredAssignDto mcsIrCredAssignDto in mcsIrcredDtolList)
                {
                    _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssignDto);
                }
            }
            catch (Exception is_Exception)
            {
                throw new Exception("Exception in PrintCredentialsActivityService.updateMcsCredAssignDtoList():" +
                                    is_Exception.Message, is_Exception);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns whatever the query service reports as assigned records; no filtering or change
        /// happens here.
        /// </summary>
        [HttpGet]
        [Route("getmcsIrCredAssignDtoListOfStatusAssigned")]
        public List<McsIrCredAssignDto> getmcsIrCredAssignDtoListOfStatusAssigned()
        {
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();
            try
            {
                mcsIrCredAssignDtoList = _iMcsIrCredAssignQueryService.getMcsIrCredAssignListOfStatusAssigned();
            }
            catch (Exception is_Exception)
            {
                throw new Exception(
                    "Exception in CredentialAssignmentActivityService.getmcsIrCredAssignDtoListOfStatusAssigned():" +
                    is_Exception.Message, is_Exception);
            }
            finally
            {
            }

            return mcsIrCredAssignDtoList;
        }
    }
}
