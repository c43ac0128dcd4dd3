/*
 * Calls the CMVS payment REST endpoints and records each call in the UIC master audit table.
 * realExecute inserts an audit row, then dispatches on the operation name to addToCartRequest or
 * checkCurrentTransactionStatus, passing the row along. Each operation saves its serialized
 * request on the row and sends the request to a URL built from the configured CMVS base URL. It
 * then wraps the reply in a UICOutput with Status "0" and only then writes response fields back to
 * the row. Any exception is logged and rethrown with the method name added, so failures reach the
 * caller as exceptions rather than as a failed status.
 */
using GenDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace GenOutbound.Standard.ExternalServices.CMVS.Service.Impl
{
    public class CMVSPaymentServiceImpl : BaseInvocation, ICMVSPaymentService, ExternalServiceInterface
    {
        private readonly UICMasterDao _UICMasterDao;
        private readonly IAppUtil _AppUtil;
        AppLogger logger = new AppLogger(typeof(CMVSPaymentServiceImpl));
        /// <summary>
        /// Prefix for the error text built from cart responses in addToCartRequest; the CMVS01 tag
        /// is the same one the user service's prefix carries.
        /// </summary>
        private String errorMessagePrefix = "CMVS Payment Service: [CMVS01] : [E] ";

        public CMVSPaymentServiceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            this._UICMasterDao = uICMasterDao;
            this._AppUtil = appUtil;
        }


        /// <summary>
        /// Read from UtilSettings on each access; the Format call only turns the setting into a
        /// string.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}", UtilSettings.CMVSEntServiceUrl);
            }
        }

        /// <summary>
        /// Joins base and path with no separator. The paths passed in start with a slash, so a
        /// configured base that already ends with one yields a double slash.
        /// </summary>
        override protected string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        #region External Service Interface methods

        public UICOutput realExecute(UICInput _UICInput, SessionContext context)
        {
            logger.debug("Entering CMVSPaymentServiceImpl.realExecute()");
            UICOutput _UICOutput = null;
            AppErrors _AppErrors = new AppErrors();
            try
            {
                UICMasterDto _UICMasterDto = new UICMasterDto()
                {
                    InterfaceType = _UICInput.InterfaceName,
                    Operation = _UICInput.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = _UICInput.UNAME,
                    WorkStation = context.WorkstationId,
                    OfficeId = context.OfficeId
                };
                // Inserted before dispatch, so the call is recorded even if the cast or the REST
                // call later throws. The operation methods update this same row rather than
                // inserting their own.
                _UICMasterDao.InsertUICMaster(_UICMasterDto);
                // An operation name that matches no case runs nothing and leaves _UICOutput null.
                switch (_UICInput.OperationName)
                {
                    case "AddToCartRequest":
                        _UICOutput = addToCartRequest((MaintainCartRequest)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                    case "CheckCurrentTransactionStatus":
                        // For this operation ParameterDto must be the session id string. A wrong
                        // type throws InvalidCastException inside the try and is rethrown wrapped.
                        _UICOutput = checkCurrentTransactionStatus((String)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering CMVSPaymentServiceImpl.realExecute():" + e.Message, e);
                // The operation methods already wrap their own exceptions, so a failure there
                // reaches the caller with both prefixes. For example: Entering
                // CMVSPaymentServiceImpl.realExecute():Entering
                // CMVSPaymentServiceImpl.addToCartRequest():timeout.
                throw new Exception("Entering CMVSPaymentServiceImpl.realExecute():" + e.Message, e);
            }
            finally
            {
                if (_AppUtil.extractErrors(_AppErrors) != null || _AppUtil.extractMessages(_AppErrors) != null)
                {
                    _UICOutput.AppErrors = _AppErrors;
                }
            }
            logger.debug("Exiting CMVSPaymentServiceImpl.realExecute()");
            return _UICOutput;
        }

        private UICOutput addToCartRequest(MaintainCartRequest _MaintainCartRequest, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSPaymentServiceImpl.addToCartRequest()");
            String requestXml = string.Empty;
            String responseXml = string.Empty;
            UICOutput _UICOutput = null;
            AppErrors _AppErrors = new AppErrors();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(MaintainCartRequest), _MaintainCartRequest);
                logger.info("CMVSPaymentServiceImpl.addToCartRequest Request XML: " + requestXml);
                // Saving the request XML before the REST call keeps it on the audit row even when
                // the call throws.
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/api/payments-service/initiate-trans-and-add-invoice-to-cart"));
                MaintainCartResponse _MaintainCartResponse = restManager
                    .postForObject<MaintainCartResponse>(_MaintainCartRequest);

                string errorMessage = string.Empty;
                // A non-blank Status takes precedence over ErrorMessage, so when both are set only
                // Status and Message appear. For example, Status 400 with Message Invalid invoice
                // gives the prefix followed by 400 : Invalid invoice.
                if (StringUtil.isNotBlank(_MaintainCartResponse.Status))
                {
                    errorMessage = errorMessagePrefix + _MaintainCartResponse.Status + " : " + _MaintainCartResponse.Message;
                }
                else if (StringUtil.isNotBlank(_MaintainCartResponse.ErrorMessage))
                {
                    errorMessage = errorMessagePrefix + _MaintainCartResponse.ErrorMessage;
                }

                if (StringUtil.isNotEmpty(errorMessage))
                {
                    // Business errors travel in AppErrors while the output Status stays "0".
                    // Callers must inspect AppErrors to tell a rejected cart from an accepted one.
                    _AppErrors.addAppError(new AppError(errorMessage, true));
                }
                responseXml = StringUtil.getSerializedXml(typeof(MaintainCartResponse), _MaintainCartResponse);
                _UICOutput = new UICOutput()
                {
                    ResponseDto = _MaintainCartResponse,
                    Status = "0",
                    AppErrors = _AppErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Entering CMVSPaymentServiceImpl.addToCartRequest():" + e.Message, e);
                throw new Exception("Entering CMVSPaymentServiceImpl.addToCartRequest():" + e.Message, e);
            }
            finally
            {
                logger.info("CMVSPaymentServiceImpl.addToCartRequest Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                // Response fields are written only after a reply was wrapped. After an exception
                // _UICOutput is still null, so the row keeps just the request XML. FailureCode and
                // FailureReason copy ErrorCode and ErrorMessage, which this method does not set.
                if (_UICOutput != null && _UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.FailureCode = _UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = _UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = _UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSPaymentServiceImpl.addToCartRequest()");
            return _UICOutput;
        }

        private UICOutput checkCurrentTransactionStatus(String sessionId, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSPaymentServiceImpl.checkCurrentTransactionStatus()");
            String requestXml = string.Empty;
            String responseXml = string.Empty;
            UICOutput _UICOutput = null;
            AppErrors _AppErrors = new AppErrors();
            try
            {
                // The bare session id is serialized only for the audit row; the endpoint receives
                // it as the sessionId parameter below.
                requestXml = StringUtil.getSerializedXml(typeof(String), sessionId);
                logger.info("CMVSPaymentServiceImpl.checkCurrentTransactionStatus Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/api/payments-service/fetch-session-status"));
                restManager.addParameter("sessionId", sessionId);
                CurrentTransactionStatusResponseVo _CurrentTransactionStatusResponseVo = restManager
                    .getForObject<CurrentTransactionStatusResponseVo>("");
                responseXml = StringUtil.getSerializedXml(typeof(CurrentTransactionStatusResponseVo), _CurrentTransactionStatusResponseVo);
                _UICOutput = new UICOutput()
                {
                    ResponseDto = _CurrentTransactionStatusResponseVo,
                    Status = "0",
                    AppErrors = _AppErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Entering CMVSPaymentServiceImpl.checkCurrentTransactionStatus():" + e.Message, e);
                throw new Exception("Entering CMVSPaymentServiceImpl.checkCurrentTransactionStatus():" + e.Message, e);
            }
            finally
            {
                logger.info("CMVSPaymentServiceImpl.checkCurrentTransactionStatus Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                // Same audit rule as the cart call: the row gets response fields only when a reply
                // object was produced, and an exception leaves only the request XML stored.
                if (_UICOutput != null && _UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.FailureCode = _UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = _UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = _UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSPaymentServiceImpl.checkCurrentTransactionStatus()");
            return _UICOutput;
        }

        #endregion
    }
}
