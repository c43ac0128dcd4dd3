/*
 * Exposes HTTP GET and POST actions under API/EntRMSActivity that read payment method, deposit,
 * deposit pay type, customer credit escrow, refund transaction, web payment and McsOnMpgResponse
 * records through DAO objects held in readonly fields. Every action logs its entry and calls its
 * DAO, directly or through another action, with the request parameters. It returns the DAO result
 * as the response body, in some cases after copying an array into a list or filling extra
 * description fields. Date parameters arrive as strings and go through
 * StringUtil.ConvertToDateTime before reaching the DAO, and failures are logged at fatal level and
 * rethrown as a plain Exception that names the action.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Standard.dao;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers.API
{
    /// <summary>
    /// Combined with each action's Route attribute, this prefix gives paths such as
    /// API/EntRMSActivity/getPaymentListByFinTransId, so changing an action's Route value changes
    /// its public address.
    /// </summary>
    [Route("API/EntRMSActivity")]
    [Controller]
    public class EntRMSActivityController : ControllerBase
    {
        private readonly MvFinPayMethodDao _mvFinPayMethodDao;
        private readonly MvDepositDao _mvDepositDao;
        private readonly MvDepositPayTypeDao _mvDepPayTypDao;
        private readonly MvCustCrEscrowDao _mvCustCrEscrowDao;
        private readonly CdPayTypeDao _cdPayTypeDao;
        private readonly McsRefundTransDao _mcsRefundTransDao;
        private readonly MvWebPayDao _mvWebPayDao;
        private readonly McsOnMpgResponseDao _mcsOnMpgResponseDao;
        /// <summary>
        /// Created once per controller instance, and ASP.NET Core creates a new controller for each
        /// request by default.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EntRMSActivityController));

        /// <summary>
        /// Each DAO type must be registered with the dependency injection container, because
        /// ASP.NET Core resolves every constructor parameter when it creates the controller.
        /// </summary>
        public EntRMSActivityController(MvFinPayMethodDao mvFinPayMethodDao, MvDepositDao mvDepositDao,
             MvDepositPayTypeDao mvDepPayTypDao, MvCustCrEscrowDao mvCustCrEscrowDao, CdPayTypeDao cdPayTypeDao, McsRefundTransDao mcsRefundTransDao,
             MvWebPayDao mvWebPayDao, McsOnMpgResponseDao mcsOnMpgResponseDao)
        {
            this._mvFinPayMethodDao = mvFinPayMethodDao;
            this._mvDepositDao = mvDepositDao;
            this._mvDepPayTypDao = mvDepPayTypDao;
            this._mvCustCrEscrowDao = mvCustCrEscrowDao;
            this._cdPayTypeDao = cdPayTypeDao;
            this._mcsRefundTransDao = mcsRefundTransDao;
            this._mvWebPayDao = mvWebPayDao;
            this._mcsOnMpgResponseDao = mcsOnMpgResponseDao;
        }

        [HttpGet]
        [Route("getPaymentListByFinTransId")]
        public List<MvFinPayMethodDto> getPaymentListByFinTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityController.getPaymentListByFinTransId()");
            // This empty list is only a placeholder: on success it is replaced by whatever the DAO
            // returns, null included, and on failure the method throws, so the caller never
            // receives it.
            List<MvFinPayMethodDto> mvFinPayMethodDto = new List<MvFinPayMethodDto>();
            try
            {
                mvFinPayMethodDto = _mvFinPayMethodDao.getMvFinPayMethodDtos(finTransId);
            }
            catch (Exception ex)
            {
                logger.fatal(" Exception in EntRMSActivityController.getPaymentListByFinTransId(): ", ex);
                // The new Exception puts the action name before the original message and keeps the
                // original as InnerException, so callers see the base Exception type rather than
                // the DAO's own type; the other actions follow the same pattern.
                throw new Exception("Exception in EntRMSActivityController.getPaymentListByFinTransId(): " + ex.Message, ex);
            }

            return mvFinPayMethodDto;
        }

        [HttpGet]
        [Route("getMvDepositDtolListByDepositDtLocID")]
        public List<MvDepositDto> getMvDepositDtolListByDepositDtLocID(string depositDt)
        {
            logger.debug("Entering EntRMSActivityController.getMvDepositDtolListByDepositDtLocID()");
            logger.debug("Entering EntRMSActivityController.getMvDepositDtolListByDepositDtLocID() depositDt RMS.BP " + depositDt);
            // These log lines call ConvertToDateTime before the try block, so if the conversion
            // throws, the exception leaves the action without the fatal log and wrapping below.
            logger.debug("Entering EntRMSActivityController.getMvDepositDtolListByDepositDtLocID() depositDt ConvertToDateTime RMS.BP " + StringUtil.ConvertToDateTime(depositDt));
            List<MvDepositDto> mvDepositDto = new List<MvDepositDto>();
            try
            {
                // The string is converted a second time here, and the DAO receives only the
                // resulting DateTime.
                mvDepositDto = _mvDepositDao.getMvDepositListByDepositDtLocId(StringUtil.ConvertToDateTime(depositDt));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMvDepositDtolListByDepositDtLocID():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMvDepositDtolListByDepositDtLocID()" + ex.Message, ex);
            }
            return mvDepositDto;
        }

        [HttpGet]
        [Route("getMvDepositPayTypeDtoList")]
        public List<MvDepositPayTypeDto> getMvDepositPayTypeDtoList(int Dep_Id)
        {
            logger.debug("Entering EntRMSActivityController.getMvDepositPayTypeDtoList()");
            List<MvDepositPayTypeDto> mvDepProTypDto = null;
            try
            {
                mvDepProTypDto = _mvDepPayTypDao.getMvDepositPayTypeDtosByDepId(Dep_Id);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMvDepositPayTypeDtoList():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMvDepositPayTypeDtoList():" + ex.Message, ex);
            }
            return mvDepProTypDto;
        }

        [HttpPost]
        [Route("getMaxAvailableProcessedCustCrEscrowDtos")]
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtos([FromBody] Tuple<int, List<string>, List<int>, List<string>, string, bool> tuple)
        {
            logger.debug("Entering EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtos()");
            List<MvCustCrEscrowDto> CustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            // Built before the try block, so a null body fails here with a NullReferenceException
            // that is neither logged nor wrapped.
            var tuple3 = new Tuple<List<string>, List<int>, List<string>>(tuple.Item2, tuple.Item3, tuple.Item4);
            try
            {
                // Calls the other action as a plain C# method, not over HTTP, so its logging and
                // wrapping run inside this try block.
                CustCrEscrowDtoList =
                    getMaxAvailableProcessedCustCrEscrowDtoList(tuple.Item1, tuple3, tuple.Item5, tuple.Item6);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtos():" + ex);
                // The message uses GetBaseException rather than Message. If the DAO throws X, the
                // inner action wraps X in a new Exception, and GetBaseException returns X again.
                // The ToString of X, holding its type, message and stack trace, is then appended
                // to the text.
                throw new Exception("Exception at EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtos() : " + ex.GetBaseException(), ex);
            }
            return CustCrEscrowDtoList;
        }

        [HttpPost]
        [Route("getMaxAvailableProcessedCustCrEscrowDtoList")]
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, Tuple<List<string>, List<int>, List<string>> tuple, string escrowPaymentStatus, bool considerCurAmtF)
        {
            logger.debug("Entering EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtoList()");
            List<MvCustCrEscrowDto> CustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            try
            {
                // The three tuple items are passed in order as the DAO's three list arguments, and
                // this controller always passes false as the final DAO argument.
                CustCrEscrowDtoList = _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can, tuple.Item1, tuple.Item2, tuple.Item3,
                   escrowPaymentStatus, considerCurAmtF, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtoList():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtoList():" + ex.Message, ex);
            }
            // The exit message is written only on success, because the catch block always throws.
            logger.debug("Exiting EntRMSActivityController.getMaxAvailableProcessedCustCrEscrowDtoList()");
            return CustCrEscrowDtoList;
        }

        [HttpGet]
        [Route("getMvFinPayDtos")]
        public List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId)
        {
            logger.debug("Entering EntRMSActivityController.getMvFinPayDtos()");

            List<MvFinPayMethodDto> mvFinPayMethodDtos = null;
            try
            {
                // This is the same DAO call as in getPaymentListByFinTransId, after which the
                // action adds pay type descriptions to each row.
                mvFinPayMethodDtos = _mvFinPayMethodDao.getMvFinPayMethodDtos(finTranId);
                // Each row costs one extra CdPayTypeDao call, so a transaction with three pay
                // methods makes four DAO calls. The rows are changed in place and the same list is
                // returned, and a null list from the DAO makes the foreach throw, which the catch
                // block logs and wraps.
                foreach (MvFinPayMethodDto mvFinPayMethodData in mvFinPayMethodDtos)
                {
                    CdPayTypeDto cdPayTypeDto = _cdPayTypeDao.getCdPayTypeDto(
                            mvFinPayMethodData.PayType);
                    // PayTypeDesc and PayTypeDescF of the looked-up pay type are copied into
                    // PayTypeDescrip_E and PayTypeDescrip_F of the row.
                    mvFinPayMethodData.PayTypeDescrip_E = cdPayTypeDto.PayTypeDesc;
                    mvFinPayMethodData.PayTypeDescrip_F = cdPayTypeDto.PayTypeDescF;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMvFinPayDtos():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMvFinPayDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMvFinPayDtos()");
            return mvFinPayMethodDtos;
        }

        [HttpGet]
        [Route("getMcsRefundTransDtoList")]
        public List<McsRefundTransDto> getMcsRefundTransDtoList(string refundDate, string TransType)
        {
            logger.debug("Entering EntRMSActivityController.getMcsRefundTransDtoList()");
            McsRefundTransDto[] refundTransList = null;
            List<McsRefundTransDto> refundTransDtoList = new List<McsRefundTransDto>();

            try
            {
                // Unlike in the deposit action, the date conversion runs inside the try block, so
                // a conversion failure is logged and wrapped like any DAO failure.
                refundTransList = _mcsRefundTransDao.getRefundDetailForIRP(StringUtil.ConvertToDateTime(refundDate), TransType);
                // The DAO returns an array, which is copied element by element into the returned
                // list; an empty array gives an empty list.
                foreach (McsRefundTransDto refundTransDto in refundTransList)
                {
                    refundTransDtoList.Add(refundTransDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMcsRefundTransDtoList():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMcsRefundTransDtoList():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMcsRefundTransDtoList()");
            return refundTransDtoList;
        }

        [HttpGet]
        [Route("getMvWebPayDtoListByFinTransId")]
        public List<MvWebPayDto> getMvWebPayDtoListByFinTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityController.getMvWebPayDtoListByFinTransId()");

            List<MvWebPayDto> mvWebPayDtoList = new List<MvWebPayDto>();
            try
            {
                mvWebPayDtoList = _mvWebPayDao.getWebPaymentByFinancialTransId(finTransId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMvWebPayDtoListByFinTransId():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMvWebPayDtoListByFinTransId():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMvWebPayDtoListByFinTransId()");
            return mvWebPayDtoList;
        }

        [HttpGet]
        [Route("getMvCustCrEscrowDtosByFinalcialTransId")]
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityController.getMvCustCrEscrowDtosByFinalcialTransId()");
            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            try
            {
                mvCustCrEscrowDtoList = _mvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(finTransId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMvCustCrEscrowDtosByFinalcialTransId():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMvCustCrEscrowDtosByFinalcialTransId():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMvCustCrEscrowDtosByFinalcialTransId()");
            return mvCustCrEscrowDtoList;
        }

        [HttpGet]
        [Route("getMcRefundTransByFinTransId")]
        public List<McsRefundTransDto> getMcRefundTransByFinTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityController.getMcRefundTransByFinTransId()");

            List<McsRefundTransDto> mcsRefundTransDto = new List<McsRefundTransDto>();
            McsRefundTransDto[] refundTransList = null;

            try
            {
                // Uses the same array-to-list copy as getMcsRefundTransDtoList, but the DAO is
                // queried by finTransId instead of by date and transaction type.
                refundTransList = _mcsRefundTransDao.getRefundDetailForInquiry(finTransId);
                foreach (McsRefundTransDto refundTransDto in refundTransList)
                {
                    mcsRefundTransDto.Add(refundTransDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMcRefundTransByFinTransId():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMcRefundTransByFinTransId():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMcRefundTransByFinTransId()");
            return mcsRefundTransDto;
        }

        [HttpGet]
        [Route("getMvCustCrEscrowDtoByTransDtAndEscrowReason")]
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtoByTransDtAndEscrowReason(string transDt, string escrowReason)
        {
            // The log and error texts name getMvCustCrEscrowDtoListByTransDtAndEscrowReaon, which
            // differs from the method and route name, so log searches must use that text.
            logger.debug("Entering EntRMSActivityController.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {
                mvCustCrEscrowDtoList = _mvCustCrEscrowDao.getMvCustCrEscrowListByTransDtEscrowReason(StringUtil.ConvertToDateTime(transDt), escrowReason);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMvCustCrEscrowDtoListByTransDtAndEscrowReaon()");
            return mvCustCrEscrowDtoList;
        }

        [HttpGet]
        [Route("getMcsOnMpgResponseDto")]
        public McsOnMpgResponseDto getMcsOnMpgResponseDto(string transactionID)
        {
            logger.debug("Entering EntRMSActivityController.getMcsOnMpgResponseDto()");
            McsOnMpgResponseDto mcsOnMpgResponseDto = null;
            try
            {
                // A single DTO is returned, and whatever the DAO gives back, null included,
                // becomes the response body; by default ASP.NET Core answers a null object result
                // with 204 No Content.
                mcsOnMpgResponseDto = _mcsOnMpgResponseDao.getMcsOnMpgResponseDto(transactionID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntRMSActivityController.getMcsOnMpgResponseDto():" + ex);
                throw new Exception("Exception in EntRMSActivityController.getMcsOnMpgResponseDto():" + ex.Message, ex);
            }
            logger.debug("Exiting EntRMSActivityController.getMcsOnMpgResponseDto()");
            return mcsOnMpgResponseDto;
        }
    }
}
