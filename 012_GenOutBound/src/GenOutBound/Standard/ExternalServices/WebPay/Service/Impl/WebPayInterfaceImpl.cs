/*
 * Runs one WebPay operation per request and keeps an audit row for it. realExecute builds a
 * UICMasterDto, inserts it through UICMasterDao, then picks a private handler by
 * input.OperationName. Each handler serializes its request DTO to XML, saves that on the same row,
 * calls WebPayClientService, serializes the reply and builds a UICOutput from it. In each
 * handler's finally block, the response XML, error code, error message and status are copied onto
 * the row and it is updated again. The row lives in the uicMaster field, and handlers are reached
 * only through realExecute, which sets that field before calling them.
 */
using System;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.ErrorMessages;
using GenOutbound.Standard.ExternalServices.WebPay.Service.Impl.ProxyService;

namespace GenOutbound.Standard.ExternalServices.WebPay.Service.Impl
{
    internal class WebPayInterfaceImpl :WebPayInterface, ExternalServiceInterface
    {
        private AppLogger logger = new AppLogger(typeof(WebPayInterfaceImpl));
        /// <summary>
        /// Audit row shared by realExecute and the four handlers. Every realExecute replaces it
        /// before any handler reads it, so calls that overlap on one instance would share and
        /// overwrite the same object.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();
        private readonly UICMasterDao _UICMasterDao;
        private readonly WebPayClientService webPayClientService;

     
        /// <summary>
        /// Both dependencies are stored as given. The DAO writes the audit row, and the client
        /// service makes the outbound calls with that row passed along.
        /// </summary>
        public WebPayInterfaceImpl(UICMasterDao uICMasterDao, WebPayClientService webPayClientService)
        {
            _UICMasterDao = uICMasterDao;
            this.webPayClientService = webPayClientService;
        }

        /// <summary>
        /// Processes the request for provided operation
        /// </summary>
        /// <param name="input">UICInput instance</param>
        /// <param name="sentContext">Session Context instance</param>
        /// <returns></returns>
        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering WebPayInterfaceImpl.realExecute()");
            UICOutput uicOutput = null;
            // sentContext must not be null, because its WorkstationId and OfficeId go into the
            // row. A null here throws inside the try and is rethrown wrapped.
            SessionContext context = sentContext;

            // setting the common response.
            uicOutput = new UICOutput();
            try
            {
                if (null != uicOutput)
                {
                    // One AppErrors per request, passed into the chosen handler. Each handler adds
                    // a GEN1307 entry to it on failure, and some also attach it to their output.
                    AppErrors appErrors = new AppErrors();
                    // RequestXml starts empty and is filled by the handler once the typed DTO is
                    // serialized. LastUpdUser and OfficeId are set only here, while WorkStation is
                    // later overwritten from the request DTO's own context.
                    uicMaster = new UICMasterDto
                    {
                        InterfaceType = input.InterfaceName,
                        Operation = input.OperationName,
                        RequestXml = string.Empty,
                        LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                        LastUpdUser = input.UNAME,
                        WorkStation = context.WorkstationId,
                        OfficeId = context.OfficeId
                    };

                    // Inserted before dispatch, so the row exists even when no case matches or a
                    // cast fails. Every handler afterwards calls UpdateUICMaster on this same
                    // object.
                    _UICMasterDao.InsertUICMaster(uicMaster);

                    // Names are compared exactly, case included. An unmatched name falls through
                    // with the empty UICOutput created above and leaves the row with an empty
                    // RequestXml.
                    switch (input.OperationName)
                    {
                        case "GetWebPayToken":
                            // ParameterDto must be the DTO type for the operation. A mismatch
                            // throws InvalidCastException, which reaches the catch below rather
                            // than a handler; the same holds for the three casts that follow.
                            GetTokenRequestDto tokenRequestDto = (GetTokenRequestDto)input.ParameterDto;
                            uicOutput = GetWebPaymentToken(tokenRequestDto, appErrors);
                            break;
                        case "GetPaymentInfo":
                            GetPaymentInfoRequestDto paymentInfoRequestDto = (GetPaymentInfoRequestDto)input.ParameterDto;
                            uicOutput = GetPaymentInfo(paymentInfoRequestDto, appErrors);
                            break;
                        case "GetRedirectionUrl":
                            GetRedirectionUrlRequestDto redirectionUrlRequestDto = (GetRedirectionUrlRequestDto)input.ParameterDto;
                            uicOutput = GetRedirectionUrl(redirectionUrlRequestDto, appErrors);
                            break;
                        case "VoidPayment":
                            VoidPaymentRequestDto voidPayemntRequestDto = (VoidPaymentRequestDto)input.ParameterDto;
                            uicOutput = VoidPayment(voidPayemntRequestDto, appErrors);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Handlers catch their own call failures, so this block sees errors from building
                // or inserting the row, from the casts, or from a handler's catch or finally
                // block. The original exception is kept as the inner exception.
                logger.fatal("Entering WebPayInterfaceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("Entering WebPayInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting WebPayInterfaceImpl.realExecute()");
            // Returns the handler's output, or the empty UICOutput from above when no operation
            // name matched.
            return uicOutput;
        }

        /// <summary>
        /// GetWebPaymentToken
        /// </summary>
        /// <param name="tokenRequestDto"></param>
        /// <param name="appErrors"></param>
        /// <returns></returns>
        private UICOutput GetWebPaymentToken(GetTokenRequestDto tokenRequestDto, AppErrors appErrors)
        {
            logger.debug("Entering WebPayInterfaceImpl.GetWebPaymentToken()");
            UICOutput uicOutput = null;
            string xmlReqString = string.Empty;
            string xmlResString = string.Empty;
            string xmlErrorMessage = string.Empty;

            string errorMessagePrefix = "GetWebPaymentToken: ";

            // tokenRequestDto is dereferenced before the try, so a null one goes straight to
            // realExecute's catch. The request's own context, not realExecute's, supplies the
            // WorkStation written in both updates below.
            SessionContext context = tokenRequestDto.Context;
            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                // Format the input to the request xml.
                xmlReqString = StringUtil.getSerializedXml(typeof(GetTokenRequestDto), tokenRequestDto);
                logger.info("WebPayInterfaceImpl.GetWebPaymentToken Request XML: " + xmlReqString);

                // The request XML is saved before the gateway call, so the row shows what was sent
                // even if the call throws and the finally then writes the failure details.
                uicMaster.RequestXml = xmlReqString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                //call api
                GetTokenResponseDto tokenResponseDto = webPayClientService.GetWebPaymentToken(uicMaster, tokenRequestDto, context);

                // Format xml response to the string.
                xmlResString = StringUtil.getSerializedXml(typeof(GetTokenResponseDto), tokenResponseDto);

                // Format the output for the service.
                uicOutput = new UICOutput
                {
                    ResponseDto = tokenResponseDto,
                    Status = tokenResponseDto.Status,
                    AppErrors = appErrors // the gateway's refusal is added below (a new UICOutput has none: it threw)
                };

                // Check error messages from response.   
                if (StringUtil.isNotBlank(tokenResponseDto.ErrorMessage))
                {
                    // Runs only when the gateway returned a non-blank ErrorMessage; for example,
                    // "Invalid merchant" becomes "GetWebPaymentToken: Invalid merchant". Status
                    // still comes from the response, and the same text is added as an AppError.
                    uicOutput.ErrorMessage = errorMessagePrefix + tokenResponseDto.ErrorMessage;
                    uicOutput.AppErrors.addAppError(new AppError(uicOutput.ErrorMessage));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebPayInterfaceImpl.GetWebPaymentToken():" + e.Message, e);

                // The GEN1307 message is filled with the interface type from WebPayDto and the
                // exception text. WebPayDto is read only here, on the failure path.
                appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1307, new string[] { tokenRequestDto.WebPayDto.InterfaceType, e.Message }));
                // Status "1" marks this exception path. ErrorMessage keeps at most the first 50
                // characters: a 120-character message keeps characters 0 to 49, and a 30-character
                // one is kept whole.
                uicOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message,
                    AppErrors = appErrors
                };
            }
            finally
            {
                // xmlResString is still empty here when the failure came before the reply was
                // serialized, so an empty response is both logged and written to the row.
                logger.info("WebPayInterfaceImpl.GetWebPaymentToken Response XML: " + xmlResString);
                logger.info("End Time : " + DateTime.Now.ToString());

                // Runs whenever an output exists. The exception path sets ResponseDto to null,
                // and its status and failure reason are still written to the row.
                if (null != uicOutput)
                {
                    uicMaster.ResponseXml = xmlResString;
                    // ErrorCode is never taken from the gateway reply. FailureCode is therefore
                    // empty on the exception path and, on success, whatever the new UICOutput
                    // holds.
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting WebPayInterfaceImpl.GetWebPaymentToken()");
            return uicOutput;
        }

        /// <summary>
        /// GetPaymentInfo
        /// </summary>
        /// <param name="paymentInfoRequestDto"></param>
        /// <param name="appErrors"></param>
        /// <returns></returns>
        private UICOutput GetPaymentInfo(GetPaymentInfoRequestDto paymentInfoRequestDto, AppErrors appErrors)
        {
            // Follows the same save-request, call, save-reply sequence as GetWebPaymentToken. Only
            // the DTO types, the prefix and the way the error is recorded differ.
            logger.info("Entering WebPayInterfaceImpl.GetPaymentInfo()");
            UICOutput uicOutput = null;
            string xmlReqString = string.Empty;
            string xmlResString = string.Empty;
            string errorMessagePrefix = "GetPaymentInfo: ";

            SessionContext context = paymentInfoRequestDto.Context;
            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                // Format the input to the request xml.
                xmlReqString = StringUtil.getSerializedXml(typeof(GetPaymentInfoRequestDto), paymentInfoRequestDto);
                logger.info("WebPayInterfaceImpl.GetPaymentInfo Request XML: " + xmlReqString);

                uicMaster.RequestXml = xmlReqString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                //call api
                GetPaymentInfoResponseDto getPaymentInfoResponseDto = webPayClientService.GetPaymentInfo(uicMaster, paymentInfoRequestDto, context);

                // Format xml response to the string.
                xmlResString = StringUtil.getSerializedXml(typeof(GetPaymentInfoResponseDto), getPaymentInfoResponseDto);

                // Format the output for the service.
                uicOutput = new UICOutput
                {
                    ResponseDto = getPaymentInfoResponseDto,
                    Status = getPaymentInfoResponseDto.Status,
                    AppErrors = appErrors // the gateway's refusal is added below (a new UICOutput has none: it threw)
                };

                // Check error messages from response.
                if (StringUtil.isNotBlank(getPaymentInfoResponseDto.ErrorMessage))
                {
                    uicOutput.ErrorMessage = errorMessagePrefix + getPaymentInfoResponseDto.ErrorMessage;
                    // Here the prefixed message is added as a plain string rather than wrapped in
                    // a new AppError.
                    uicOutput.AppErrors.addAppError(uicOutput.ErrorMessage);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebPayInterfaceImpl.GetPaymentInfo():" + e.Message, e);

                appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1307, new string[] { paymentInfoRequestDto.WebPayDto.InterfaceType, e.Message }));
                uicOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message,
                    AppErrors = appErrors
                };
            }
            finally
            {
                logger.info("WebPayInterfaceImpl.GetPaymentInfo Response XML: " + xmlResString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (null != uicOutput)
                {
                    uicMaster.ResponseXml = xmlResString;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.info("Exiting WebPayInterfaceImpl.GetPaymentInfo()");
            return uicOutput;
        }

        /// <summary>
        /// GetRedirectionUrl
        /// </summary>
        /// <param name="redirectionUrlRequestDto"></param>
        /// <param name="appErrors"></param>
        /// <returns></returns>
        private UICOutput GetRedirectionUrl(GetRedirectionUrlRequestDto redirectionUrlRequestDto, AppErrors appErrors)
        {
            // Same sequence as the other handlers, but the success output gets no AppErrors
            // assignment, and a gateway error only sets ErrorMessage.
            logger.debug("Entering WebPayInterfaceImpl.GetRedirectionUrl()");
            UICOutput uicOutput = null;
            string xmlReqString = string.Empty;
            string xmlResString = string.Empty;
            string errorMessagePrefix = "GetRedirectionUrl: ";

            SessionContext context = redirectionUrlRequestDto.Context;
            logger.info("Start Time : " + DateTime.Now.ToString());
            try
            {
                // Format the input to the request xml.
                xmlReqString = StringUtil.getSerializedXml(typeof(GetRedirectionUrlRequestDto), redirectionUrlRequestDto);
                logger.info("WebPayInterfaceImpl.GetRedirectionUrl Request XML: " + xmlReqString);

                uicMaster.RequestXml = xmlReqString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                //call api
                GetRedirectionUrlResponseDto getRedirectionUrlResponseDto = webPayClientService.GetRedirectionUrl(uicMaster, redirectionUrlRequestDto, context);

                // Format xml response to the string.
                xmlResString = StringUtil.getSerializedXml(typeof(GetRedirectionUrlResponseDto), getRedirectionUrlResponseDto);

                // Format the output for the service.
                uicOutput = new UICOutput
                {
                    ResponseDto = getRedirectionUrlResponseDto,
                    Status = getRedirectionUrlResponseDto.Status
                };

                // Check error messages from response.
                if (StringUtil.isNotBlank(getRedirectionUrlResponseDto.ErrorMessage))
                {
                    // The prefixed text goes to ErrorMessage, and from there to the row's
                    // FailureReason. Nothing is added to appErrors, unlike in the token and
                    // payment-info handlers.
                    uicOutput.ErrorMessage = errorMessagePrefix + getRedirectionUrlResponseDto.ErrorMessage;
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebPayInterfaceImpl.GetRedirectionUrl():" + e.Message, e);

                appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1307, new string[] { redirectionUrlRequestDto.WebPayDto.InterfaceType, e.Message }));
                // appErrors, holding the GEN1307 entry, is attached here; the success path above
                // never assigns it to the output.
                uicOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message,
                    AppErrors = appErrors
                };
            }
            finally
            {
                logger.info("WebPayInterfaceImpl.GetRedirectionUrl Response XML: " + xmlResString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (null != uicOutput)
                {
                    uicMaster.ResponseXml = xmlResString;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting WebPayInterfaceImpl.GetRedirectionUrl()");
            return uicOutput;
        }

        /// <summary>
        /// VoidPayment
        /// </summary>
        /// <param name="voidPayemntRequestDto"></param>
        /// <param name="appErrors"></param>
        /// <returns></returns>
        private UICOutput VoidPayment(VoidPaymentRequestDto voidPayemntRequestDto, AppErrors appErrors)
        {
            // Unlike the other handlers, this one receives gateway errors as the reply's AppErrors
            // collection and merges them into the output. It adds no prefix and sets no
            // ErrorMessage on success.
            logger.debug("Entering WebPayInterfaceImpl.VoidPayment()");
            UICOutput uicOutput = null;
            string xmlReqString = string.Empty;
            string xmlResString = string.Empty;
            string xmlErrorMessage = string.Empty;

            SessionContext context = voidPayemntRequestDto.Context;
            logger.info("Start Time : " + DateTime.Now.ToString());

            try
            {
                // Format the input to the request xml.
                xmlReqString = StringUtil.getSerializedXml(typeof(VoidPaymentRequestDto), voidPayemntRequestDto);
                logger.info("WebPayInterfaceImpl.VoidPayment Request XML: " + xmlReqString);

                uicMaster.RequestXml = xmlReqString;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                //call api
                VoidPaymentResponseDto VoidPaymentResponseDto = webPayClientService.VoidPayment(uicMaster, voidPayemntRequestDto, context);

                // Format xml response to the string.
                xmlResString = StringUtil.getSerializedXml(typeof(VoidPaymentResponseDto), VoidPaymentResponseDto);

                // Format the output for the service.
                uicOutput = new UICOutput
                {
                    ResponseDto = VoidPaymentResponseDto,
                    Status = VoidPaymentResponseDto.Status
                };

                // Check error messages from response.
                uicOutput.AppErrors.addAppErrors(VoidPaymentResponseDto.AppErrors);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebPayInterfaceImpl.VoidPayment():" + e.Message, e);
                // The appErrors passed in from realExecute is used only on this path. The success
                // path merges into the output's own AppErrors instead.
                appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1307, new string[] { voidPayemntRequestDto.WebPayDto.InterfaceType, e.Message }));
                uicOutput = new UICOutput
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message,
                    AppErrors = appErrors
                };
            }
            finally
            {
                logger.info("WebPayInterfaceImpl.VoidPayment Response XML: " + xmlResString);
                logger.info("End Time : " + DateTime.Now.ToString());

                if (null != uicOutput)
                {
                    uicMaster.ResponseXml = xmlResString;
                    uicMaster.FailureCode = uicOutput.ErrorCode;
                    // The merged reply errors are not copied to the row; FailureReason gets the
                    // exception text only through the catch path.
                    uicMaster.FailureReason = uicOutput.ErrorMessage;
                    uicMaster.ReturnStatus = uicOutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting WebPayInterfaceImpl.VoidPayment()");
            return uicOutput;
        }
    }
}
