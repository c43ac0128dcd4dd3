/*
 * Sends follow-up calls for card payments to two outside payment services and copies their replies
 * into McsOnMpgResponseDto or AppErrors. The two MPG methods use a generated SOAP client from
 * getNewClient, block on its async call, and close or abort the channel afterwards. The three CPS
 * methods post JSON through HttpClient to CpsPaymentServiceUrl plus an operation suffix. Each CPS
 * method first inserts a UIC master row through UICMasterDao, then updates that same row with the
 * request XML and later the response XML, so a row exists even when the call fails. When the
 * deployment environment matches BO_ENVIRONMENT_VARIABLE, every method except
 * getRefundForMPGCancellation skips the network and fills in fixed sample values.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Text;
using EntUICOutbound.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.CPSPayment;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Carries no per-call state apart from the injected DAOs and the logger, so each method builds
    /// its own client, request and UIC master row.
    /// </summary>
    class WebUserCardPaymentCommandService : IWebUserCardPaymentCommandService
    {
        /// <summary>
        /// Used only by getRefundForMPGCancellation to turn the session user id into the mainframe
        /// user id that supplies the office and operator numbers.
        /// </summary>
        private readonly MvUserDao _MvUserDao;
        /// <summary>
        /// Shared by the three CPS methods; each one inserts a row and then updates the same
        /// UICMasterDto instance as the request and response become known.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        AppLogger logger = new AppLogger(typeof(WebUserCardPaymentCommandService));
        /// <summary>
        /// Both DAOs are stored as given, with no null check, so a missing DAO only fails when the
        /// method that uses it runs.
        /// </summary>
        public WebUserCardPaymentCommandService(MvUserDao mvUserDao, UICMasterDao uicMasterDao)
        {
            _MvUserDao = mvUserDao;
            _UICMasterDao = uicMasterDao;
        }

        /// <summary>
        /// Builds a new SOAP client for each call instead of sharing one, because each MPG method
        /// closes or aborts its client in its finally block.
        /// </summary>
        WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient getNewClient()
        {
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient client = new WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient();
            // Replaces the endpoint from the binding configuration with the address from
            // AppSettings, so this setting decides where both MPG operations go.
            client.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_WebUserCardPaymentServiceProxy);
            return client;
        }

        /// <summary>
        /// Fills the MPG inquiry result into the caller's DTO and returns that same instance, so
        /// the caller sees the changes whether or not it uses the return value. If the response is
        /// null, the DTO comes back unchanged.
        /// </summary>
        public McsOnMpgResponseDto updateQueryPaymentTransaction(McsOnMpgResponseDto mcsOnMpgResponseDto, string appCodeForMPG)
        {
            logger.debug("Entering WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction()");
            WebUserCardPaymentServiceProxy.TransactionInquiryRequest request = null;
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient client = null;
            try
            {
                // Applies the TLS setting before the client is built, so the first request from
                // that client already uses it. Only the exact value "Y" turns TLS on.
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y" ? true : false);

                // A deployment environment that matches BO_ENVIRONMENT_VARIABLE takes the else
                // branch, which makes no network call and no client, so the finally block finds
                // client null.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, BO_ENVIRONMENT_VARIABLE))
                {
                    client = getNewClient();
                    request = new WebUserCardPaymentServiceProxy.TransactionInquiryRequest();
                    // Transaction id, confirmation number and the encoded message all come from
                    // the first-stage MPG reply already held in the DTO.
                    request.transactionId = mcsOnMpgResponseDto.TransactionId;
                    request.confirmationNumber = mcsOnMpgResponseDto.ConfirmationNbr;
                    request.responseMessage = mcsOnMpgResponseDto.EncodedMessage;
                    request.tokenCreationRequired = false;

                    // The request is logged before appCode is assigned, so the logged dump holds
                    // every field except the decrypted app code.
                    logger.info("MPG UPDATEQUERYPAYMENT REQUEST : " + AppUtil.InvokeMethods(request));
                    request.appCode = AppUtil.getPasswordDecrypted(appCodeForMPG, new DateTime(2001, 1, 1), "");
                    // Reading Result blocks until the SOAP call finishes. A failed task throws an
                    // AggregateException here, which the catch below wraps and rethrows.
                    var wrapper = client.QueryPaymentTransactionAsync(request);
                    var response = wrapper?.Result?.TransactionInquiryResponse;
                    if (response != null)
                    {
                        // Result2 holds the enum name as text, so a successful reply gives
                        // "success", the same string the dummy branch writes.
                        mcsOnMpgResponseDto.Result2 = response.result.ToString();
                        mcsOnMpgResponseDto.Code2 = response.code;
                        mcsOnMpgResponseDto.Message2 = response.message;
                        mcsOnMpgResponseDto.CardHoldername = response.cardHolderName;
                        mcsOnMpgResponseDto.CardNbr = response.cardNum;
                        // The card type enum is also stored by name. The amount on the next lines
                        // is converted from the service's double to the DTO's decimal.
                        mcsOnMpgResponseDto.CardType = response.cardType.ToString();
                        mcsOnMpgResponseDto.Txndatetime = StringUtil.ConvertToDateTime(response.txnDateTime);
                        mcsOnMpgResponseDto.Amount = (decimal)response.amount;
                        // Authorization code, reference number, terminal id and effective date are
                        // copied only on success. On any other result, these fields keep whatever
                        // the DTO held before.
                        if (response.result.Equals(WebUserCardPaymentServiceProxy.resultType.success))
                        {
                            mcsOnMpgResponseDto.AuthCd = response.authCode;
                            mcsOnMpgResponseDto.OpertationNametype = response.operationNameType;
                            mcsOnMpgResponseDto.RefNbr = response.referenceNumber;
                            mcsOnMpgResponseDto.TerminalId = response.terminalId;
                            mcsOnMpgResponseDto.EffDt = StringUtil.ConvertToDateTime(response.effectiveDate);
                        }
                        logger.info("MPG UPDATEQUERYPAYMENT RESPONSE : " + AppUtil.InvokeMethods(response));
                    }
                    else { logger.info("MPG UPDATEQUERYPAYMENT RESPONSE IS NULL"); }
                }
                else
                {
                    logger.info("DUMMY - MPG UPDATEQUERYPAYMENT RESPONSE GENERATED.");
                    // The dummy values mirror a successful inquiry. Because Result2 is set to
                    // "success" just above, the check that follows always passes and the
                    // authorization fields are always filled.
                    mcsOnMpgResponseDto.Result2 = "success";
                    mcsOnMpgResponseDto.Code2 = "";
                    mcsOnMpgResponseDto.Message2 = "APPROVED";
                    mcsOnMpgResponseDto.CardHoldername = "Test Holder";
                    mcsOnMpgResponseDto.CardNbr = "1234";
                    mcsOnMpgResponseDto.CardType = "VISA";
                    // Both timestamps use the local clock at the time of the call, and the amount
                    // is the fixed value 10, whatever amount the caller sent.
                    mcsOnMpgResponseDto.Txndatetime = DateTime.Now;
                    mcsOnMpgResponseDto.Amount = 10;
                    if (mcsOnMpgResponseDto.Result2.Equals("success"))
                    {
                        mcsOnMpgResponseDto.AuthCd = "123456";
                        mcsOnMpgResponseDto.OpertationNametype = "";
                        mcsOnMpgResponseDto.RefNbr = "123456789";
                        mcsOnMpgResponseDto.TerminalId = "123456789";
                        mcsOnMpgResponseDto.EffDt = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction():" + ex);
                // The original exception is kept as the inner exception, and its message is added
                // to the new message, so the SOAP fault or timeout detail reaches the caller.
                throw new Exception("Exception in WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction():" + ex.Message, ex);
            }
            finally
            {
                // The channel is closed, or aborted when faulted, whether the call succeeded or
                // threw. The client is null when the back-office branch skipped its creation.
                if (client != null)
                {
                    if (client.State == CommunicationState.Faulted)
                        client.Abort();
                    else
                        client.Close();
                }
            }
            // Reached only after a call without exceptions. Every failure has already been
            // rethrown from the catch above.
            logger.debug("Exiting WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction()");
            return mcsOnMpgResponseDto;
        }

        /// <summary>
        /// Asks MPG to refund the transaction and returns an AppErrors holding the service message
        /// when the result is not success. The AppErrors is empty when the refund succeeds or when
        /// no response body comes back. Unlike the other methods, this one always makes the real
        /// call, whatever the deployment environment.
        /// </summary>
        public AppErrors getRefundForMPGCancellation(McsOnMpgResponseDto request, SessionContext context, string programCode, string appCodeForMPG)
        {
            logger.debug("Entering WebUserCardPaymentServiceImpl.getRefundForMPGCancellation()");
            AppErrors tsx = new AppErrors();
            WebUserCardPaymentServiceProxy.RefundRequest requestDto = null;
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient client = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y" ? true : false);

                // The user is looked up before the client is created, so an exception here leaves
                // client null for the finally block.
                MvUserDto mvUserDto = _MvUserDao.getMvUserDto(context.getUserId());

                var mainframeUserID = mvUserDto.MainframeUserId;
                requestDto = new WebUserCardPaymentServiceProxy.RefundRequest();
                client = getNewClient();
                // The decimal amount is converted to double for the SOAP contract. Setting
                // amountSpecified is what makes the serializer include the amount at all,
                // following the XmlSerializer *Specified pattern.
                requestDto.amount = (double)request.Amount;
                requestDto.amountSpecified = true;
                // The office number is three characters taken just before the last one, and the
                // operator number is the last character. For "ABCD1234", officeNo is "123" and
                // operatorNo is "4". An empty id gives "0" for both.
                requestDto.officeNo = mainframeUserID.Length > 0 ? mainframeUserID.Substring(mainframeUserID.Length - 4, 3) : "0";
                requestDto.operatorNo = mainframeUserID.Length > 0 ? mainframeUserID.Substring(mainframeUserID.Length - 1, 1) : "0";
                requestDto.transactionId = request.TransactionId;
                // The program code is passed through from the caller unchanged. appCode is
                // assigned only after the request has been logged.
                requestDto.programCode = programCode;

                logger.info("MPG getRefundForMPGCancellation REQUEST : " + AppUtil.InvokeMethods(requestDto));
                requestDto.appCode = AppUtil.getPasswordDecrypted(appCodeForMPG, new DateTime(2001, 1, 1), "");
                // Blocks on the refund call in the same way as the inquiry. A faulted task
                // surfaces here as an AggregateException.
                var wrapper = client.RefundAsync(requestDto);
                var response = wrapper?.Result?.RefundResponse;
                if (response != null)
                {
                    // Any result other than success adds the service's message as an application
                    // error. A successful refund leaves the AppErrors empty.
                    if (!response.result.Equals(WebUserCardPaymentServiceProxy.resultType.success))
                    {
                        tsx.addAppError(response.message);
                    }
                    logger.info("MPG getRefundForMPGCancellation RESPONSE : " + AppUtil.InvokeMethods(response));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentServiceImpl.getRefundForMPGCancellation():" + ex);
                // The error is wrapped and rethrown after logging, and the finally block still
                // closes or aborts the client.
                throw new Exception("Exception in WebUserCardPaymentServiceImpl.getRefundForMPGCancellation():" + ex.Message, ex);
            }
            finally
            {
                // The client is null when the user lookup failed before it was created, so Close
                // is skipped. A faulted channel is aborted instead of closed.
                if (client != null)
                {
                    if (client.State == CommunicationState.Faulted)
                        client.Abort();
                    else
                        client.Close();
                }
            }
            logger.debug("Exiting WebUserCardPaymentServiceImpl.getRefundForMPGCancellation()");
            return tsx;
        }

        /// <summary>
        /// Queries CPS for the payment session and copies the status, card and authorization fields
        /// into the caller's DTO, which it then returns. Exceptions inside the try are logged and
        /// not rethrown, so the caller gets the DTO with whatever fields were set before the
        /// failure.
        /// </summary>
        public McsOnMpgResponseDto queryCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId)
        {
            logger.info("Entering WebUserCardPaymentService.queryCpsPayment()");
            // The UIC master row is inserted before the try block, so a failure in this insert
            // reaches the caller directly instead of being logged.
            UICMasterDto uicMasterDto = new UICMasterDto();
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "QueryPayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;
            _UICMasterDao.InsertUICMaster(uicMasterDto);

            var requestXmlString = string.Empty;
            var requestJsonString = string.Empty;
            var responseXmlString = string.Empty;
            var responseJsonString = string.Empty;
            // No separator is added, so the configured base URL must already end with what the
            // service path needs before "query".
            var cpsUrl = UtilSettings.CpsPaymentServiceUrl + "query";

            // TransactionId must be a numeric string. int.Parse runs outside the try, so a
            // non-numeric or null id throws straight to the caller before any row update or
            // network call.
            QueryPaymentRequestDto paymentRequestDto = new QueryPaymentRequestDto { PaySessionId = int.Parse(mcsOnMpgResponseDto.TransactionId) };

            QueryPaymentResponseDto queryPaymentRequestDto = null;
            try
            {
                // The request XML is saved to the row before the TLS setup and before the
                // environment check, so dummy runs and failed calls still record what would have
                // been sent.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(QueryPaymentRequestDto), paymentRequestDto);
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y" ? true : false);

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, BO_ENVIRONMENT_VARIABLE))
                {
                    // A new HttpClient is created and disposed for each call, so the headers below
                    // apply only to this request.
                    using (var client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        // The same clientId value is sent in both the subscription key header and
                        // the Client-Id header.
                        client.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        client.DefaultRequestHeaders.Add("Client-Id", clientId);

                        requestJsonString = JsonConvert.SerializeObject(paymentRequestDto);
                        StringContent content = new StringContent(requestJsonString, Encoding.UTF8, "application/json");

                        logger.info("CPS QUERY REQUEST: " + requestJsonString);
                        // Blocks on the POST and then on reading the body. The body is read
                        // whatever the status code, so error payloads get logged and deserialized
                        // as well.
                        HttpResponseMessage response = client.PostAsync(cpsUrl, content).Result;
                        responseJsonString = response.Content.ReadAsStringAsync().Result;

                        logger.info("CPS QUERY RESPONSE: " + responseJsonString);

                        // An empty body deserializes to null, and in that case the response XML
                        // saved to the row is an empty string.
                        queryPaymentRequestDto = JsonConvert.DeserializeObject<QueryPaymentResponseDto>(responseJsonString);
                        responseXmlString = queryPaymentRequestDto != null ? GratisUtil.getSerializedXml(typeof(QueryPaymentResponseDto), queryPaymentRequestDto) : string.Empty;

                        // The response is written to the row before the status code is checked, so
                        // failed calls are recorded too.
                        uicMasterDto.ResponseXml = responseXmlString;
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        // Only a 2xx status reaches the mapping below. A 2xx reply carrying
                        // QueryDto is mapped even if it also carries ErrorMessages, because
                        // QueryDto is checked first.
                        if (response.IsSuccessStatusCode)
                        {
                            if (queryPaymentRequestDto != null && queryPaymentRequestDto.QueryDto != null)
                            {
                                mcsOnMpgResponseDto.Result2 = queryPaymentRequestDto.QueryDto.Status;
                                mcsOnMpgResponseDto.CardHoldername = queryPaymentRequestDto.QueryDto.NameOnCard;
                                mcsOnMpgResponseDto.CardNbr = queryPaymentRequestDto.QueryDto.MaskedCard;
                                mcsOnMpgResponseDto.CardType = queryPaymentRequestDto.QueryDto.CcType;
                                mcsOnMpgResponseDto.Txndatetime = StringUtil.ConvertToDateTime(queryPaymentRequestDto.QueryDto.GwyAuthTime);
                                mcsOnMpgResponseDto.Amount = (decimal)queryPaymentRequestDto.QueryDto.Amount;

                                // Authorization fields are copied only when the status equals
                                // SUCCESS as checked by StringUtil.equalsIgnoreCaseOr. Message2
                                // and Code2 are never set on this path.
                                if (StringUtil.equalsIgnoreCaseOr(queryPaymentRequestDto.QueryDto.Status, "SUCCESS"))
                                {
                                    mcsOnMpgResponseDto.AuthCd = queryPaymentRequestDto.QueryDto.GwyAuthCode;
                                    mcsOnMpgResponseDto.RefNbr = queryPaymentRequestDto.QueryDto.GwyTxnNumber;
                                    mcsOnMpgResponseDto.TerminalId = queryPaymentRequestDto.QueryDto.Tid;
                                    mcsOnMpgResponseDto.EffDt = StringUtil.ConvertToDateTime(queryPaymentRequestDto.QueryDto.EffectiveDate);
                                }
                            }
                            else if (queryPaymentRequestDto != null && queryPaymentRequestDto.ErrorMessages != null)
                            {
                                // With ErrorMessages present, the service's status, text and code
                                // go into Result2, Message2 and Code2, and the card fields keep
                                // their previous values.
                                mcsOnMpgResponseDto.Result2 = queryPaymentRequestDto.ErrorMessages.Status;
                                mcsOnMpgResponseDto.Message2 = queryPaymentRequestDto.ErrorMessages.ErrorString;
                                mcsOnMpgResponseDto.Code2 = queryPaymentRequestDto.ErrorMessages.ErrorCode;
                            }
                            else
                            {
                                logger.info("CPS QUERY RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // Any non-2xx status marks Result2 as "FAILED". The formatted message,
                            // such as "CPS query returned 500 Internal Server Error: {...}", is
                            // only logged and not returned.
                            mcsOnMpgResponseDto.Result2 = "FAILED";

                            var errorMessage = string.Format("CPS query returned {0} {1}: {2}",
                                (int)response.StatusCode, response.ReasonPhrase, responseJsonString);

                            logger.info("CPS QUERY RESPONSE IS NOT SUCCESSFUL: " + errorMessage);
                        }
                    }
                }
                else
                {
                    logger.info("DUMMY - CPS QUERY RESPONSE GENERATED.");

                    // The dummy reply reuses the caller's session id, so the recorded XML matches
                    // the request that was logged.
                    QueryPaymentResponseDto dummyResponse = new QueryPaymentResponseDto
                    {
                        QueryDto = new QueryDto
                        {
                            PaySessionId = int.Parse(mcsOnMpgResponseDto.TransactionId),
                            Status = "SUCCESS",
                            NameOnCard = "TESTHOLDER",
                            MaskedCard = "************6789",
                            CcType = "VI",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Amount = 100d,
                            GwyAuthCode = "12345",
                            GwyTxnNumber = "10011709",
                            Tid = "3115140",
                            EffectiveDate = DateTime.Now.ToString("yyyy-MM-dd"),
                            SessionState = "AU",
                            Type = "AU",
                            PayTxnId = 1261554,
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                        }
                    };

                    // The dummy reply is serialized into the row so that back-office runs leave
                    // the same kind of record as real calls.
                    responseXmlString = GratisUtil.getSerializedXml(typeof(QueryPaymentResponseDto), dummyResponse);
                    uicMasterDto.ResponseXml = responseXmlString;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);

                    // The DTO fields are set directly to the dummy values and not read back from
                    // dummyResponse. Changing one set of values therefore does not change the
                    // other.
                    mcsOnMpgResponseDto.Result2 = "SUCCESS";
                    mcsOnMpgResponseDto.CardHoldername = "TESTHOLDER";
                    mcsOnMpgResponseDto.CardNbr = "************6789";
                    mcsOnMpgResponseDto.CardType = "VI";
                    mcsOnMpgResponseDto.Txndatetime = DateTime.Now;
                    mcsOnMpgResponseDto.Amount = 100m;
                    mcsOnMpgResponseDto.AuthCd = "12345";
                    mcsOnMpgResponseDto.RefNbr = "10011709";
                    mcsOnMpgResponseDto.TerminalId = "3115140";
                    mcsOnMpgResponseDto.EffDt = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. There is no rethrow here, unlike the other methods
                // in this class.
                logger.fatal("Exception in WebUserCardPaymentService.queryCpsPayment():" + ex);
            }

            logger.info("Exiting WebUserCardPaymentService.queryCpsPayment()");
            return mcsOnMpgResponseDto;
        }

        /// <summary>
        /// Asks CPS to credit the payment session and returns an AppErrors holding any service or
        /// HTTP error. The AppErrors is empty on success, in the dummy branch, and when a 2xx reply
        /// has neither a refund nor an error section.
        /// </summary>
        public AppErrors creditCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId)
        {
            logger.info("Entering WebUserCardPaymentService.creditCpsPayment()");
            AppErrors appErrors = new AppErrors();

            UICMasterDto uicMasterDto = new UICMasterDto();
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "CreditPayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;
            _UICMasterDao.InsertUICMaster(uicMasterDto);

            var requestXmlString = string.Empty;
            var requestJsonString = string.Empty;
            var responseXmlString = string.Empty;
            var responseJsonString = string.Empty;

            var cpsUrl = UtilSettings.CpsPaymentServiceUrl + "credit";

            // The credit uses the DTO's full Amount together with AtOnce "Y". As in the query,
            // TransactionId is parsed outside the try, so a non-numeric id throws unwrapped.
            CreditPaymentRequestDto requestDto = new CreditPaymentRequestDto
            {
                PaySessionId = int.Parse(mcsOnMpgResponseDto.TransactionId),
                CreditAmount = mcsOnMpgResponseDto.Amount,
                AtOnce = "Y"
            };

            CreditPaymentResponseDto creditPaymentResponseDto = null;
            try
            {
                // The request XML is recorded before the call, so even a credit that never leaves
                // the process has its request stored.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(CreditPaymentRequestDto), requestDto);
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y" ? true : false);

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, BO_ENVIRONMENT_VARIABLE))
                {
                    using (var client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        client.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        client.DefaultRequestHeaders.Add("Client-Id", clientId);

                        requestJsonString = JsonConvert.SerializeObject(requestDto);
                        StringContent content = new StringContent(requestJsonString, Encoding.UTF8, "application/json");

                        logger.info("CPS CREDIT REQUEST: " + requestJsonString);
                        // Blocks on the POST and reads the body whatever the status code, so
                        // non-2xx replies are still deserialized and stored.
                        HttpResponseMessage responseMessage = client.PostAsync(cpsUrl, content).Result;
                        responseJsonString = responseMessage.Content.ReadAsStringAsync().Result;

                        logger.info("CPS CREDIT RESPONSE: " + responseJsonString);

                        // A null result from an empty body leaves the row's response XML empty,
                        // and a 2xx status then falls through to the log-only branch.
                        creditPaymentResponseDto = JsonConvert.DeserializeObject<CreditPaymentResponseDto>(responseJsonString);
                        responseXmlString = creditPaymentResponseDto != null ? GratisUtil.getSerializedXml(typeof(CreditPaymentResponseDto), creditPaymentResponseDto) : string.Empty;

                        uicMasterDto.ResponseXml = responseXmlString;
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        if (responseMessage.IsSuccessStatusCode)
                        {
                            if (creditPaymentResponseDto != null && creditPaymentResponseDto.RefundDto != null)
                            {
                                // Any status other than SUCCESS becomes an application error. With
                                // ErrorString "Declined", Status "FAILED" and ErrorCode "05", the
                                // text is "DeclinedStatus: FAILEDError code: 05". Without an
                                // ErrorString, the fixed text "Credit payment failed." is used.
                                if (!StringUtil.equalsIgnoreCaseOr(creditPaymentResponseDto.RefundDto.Status, "SUCCESS"))
                                {
                                    var errorMessage = !string.IsNullOrEmpty(creditPaymentResponseDto.RefundDto.ErrorString)
                                        ? creditPaymentResponseDto.RefundDto.ErrorString + "Status: " +
                                            creditPaymentResponseDto.RefundDto.Status + "Error code: " +
                                            creditPaymentResponseDto.RefundDto.ErrorCode
                                        : "Credit payment failed.";

                                    appErrors.addAppError(errorMessage);
                                    logger.info("CPS CREDIT PAYMENT FAILED: " + errorMessage);
                                }
                                else
                                {
                                    logger.info("CPS CREDIT PAYMENT SUCCESSFUL.");
                                }
                            }
                            else if (creditPaymentResponseDto != null && creditPaymentResponseDto.ErrorMessages != null)
                            {
                                // The ErrorMessages section is used only when RefundDto is absent.
                                // An empty ErrorString falls back to "Credit payment error."
                                var errorMessage = !string.IsNullOrEmpty(creditPaymentResponseDto.ErrorMessages.ErrorString)
                                    ? creditPaymentResponseDto.ErrorMessages.ErrorString
                                    : "Credit payment error.";

                                appErrors.addAppError(errorMessage);
                                logger.info("CPS CREDIT ERROR: " + errorMessage);
                            }
                            else
                            {
                                logger.info("CPS QUERY RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // A non-2xx status adds a single error carrying the numeric code, the
                            // reason phrase and the raw body, for example "CPS credit returned 400
                            // Bad Request: {...}".
                            var errorMessage = string.Format("CPS credit returned {0} {1}: {2}",
                                (int)responseMessage.StatusCode, responseMessage.ReasonPhrase, responseJsonString);

                            appErrors.addAppError(errorMessage);
                            logger.info(errorMessage);
                        }
                    }
                }
                else
                {
                    logger.info("DUMMY - CPS CREDIT RESPONSE GENERATED.");

                    // The dummy credit echoes the caller's session id and amount. It is only
                    // written to the row, so appErrors stays empty and the caller sees a success.
                    CreditPaymentResponseDto dummyResponse = new CreditPaymentResponseDto
                    {
                        RefundDto = new RefundDto
                        {
                            Status = "SUCCESS",
                            PaySessionId = int.Parse(mcsOnMpgResponseDto.TransactionId),
                            Amount = (decimal)mcsOnMpgResponseDto.Amount,
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Batch = "",
                            PayTxnId = 3115140,
                            GwyTxnNumber = "10011709",
                            Tid = "",
                            NameOnCard = "TESTHOLDER",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ErrorCode = null,
                            ErrorString = null,
                            SessionState = "SE",
                            MerchantOrderNumber = "VBS123446766897874567985DE"
                        }
                    };

                    responseXmlString = GratisUtil.getSerializedXml(typeof(CreditPaymentResponseDto), dummyResponse);
                    uicMasterDto.ResponseXml = responseXmlString;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentService.creditCpsPayment():" + ex);
                // The failure is wrapped and rethrown with the original as the inner exception.
                // The UIC row keeps whatever was stored before the failure.
                throw new Exception("Exception in WebUserCardPaymentService.creditCpsPayment():" + ex.Message, ex);
            }

            logger.info("Exiting WebUserCardPaymentService.creditCpsPayment()");
            return appErrors;
        }

        /// <summary>
        /// Asks CPS to void the payment session. It returns nothing: every outcome other than an
        /// exception is only logged and stored in the UIC row. Exceptions inside the try are
        /// wrapped and rethrown.
        /// </summary>
        public void voidCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId)
        {
            logger.info("Entering WebUserCardPaymentService.voidCpsPayment()");
            UICMasterDto uicMasterDto = new UICMasterDto();
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "VoidPayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;
            _UICMasterDao.InsertUICMaster(uicMasterDto);

            var requestXmlString = string.Empty;
            var requestJsonString = string.Empty;
            var responseXmlString = string.Empty;
            var responseJsonString = string.Empty;

            var cpsUrl = UtilSettings.CpsPaymentServiceUrl + "void";

            // The void sends only the parsed session id and AtOnce "Y", with no amount. The parse
            // runs outside the try, so a bad id throws unwrapped.
            VoidPaymentRequestDto requestDto = new VoidPaymentRequestDto
            {
                PaySessionId = int.Parse(mcsOnMpgResponseDto.TransactionId),
                AtOnce = "Y"
            };

            VoidPaymentResponseDto voidPaymentResponseDto = null;
            try
            {
                // The request XML is stored on the row before the environment check, so dummy runs
                // record it as well.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(VoidPaymentRequestDto), requestDto);
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y" ? true : false);

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, BO_ENVIRONMENT_VARIABLE))
                {
                    using (var client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        client.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        client.DefaultRequestHeaders.Add("Client-Id", clientId);

                        requestJsonString = JsonConvert.SerializeObject(requestDto);
                        StringContent content = new StringContent(requestJsonString, Encoding.UTF8, "application/json");

                        logger.info("CPS VOID REQUEST: " + requestJsonString);
                        // Blocks on the POST and on reading the body. A non-2xx reply still has
                        // its body logged, deserialized and stored.
                        HttpResponseMessage responseMessage = client.PostAsync(cpsUrl, content).Result;
                        responseJsonString = responseMessage.Content.ReadAsStringAsync().Result;

                        logger.info("CPS VOID RESPONSE: " + responseJsonString);

                        // An empty body gives a null DTO, and the stored response XML becomes an
                        // empty string.
                        voidPaymentResponseDto = JsonConvert.DeserializeObject<VoidPaymentResponseDto>(responseJsonString);
                        responseXmlString = voidPaymentResponseDto != null ? GratisUtil.getSerializedXml(typeof(VoidPaymentResponseDto), voidPaymentResponseDto) : string.Empty;

                        uicMasterDto.ResponseXml = responseXmlString;
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        if (responseMessage.IsSuccessStatusCode)
                        {
                            // VoidPaymentDTO is checked before ErrorMessages, so a reply carrying
                            // both is treated by its status.
                            if (voidPaymentResponseDto != null && voidPaymentResponseDto.VoidPaymentDTO != null)
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(voidPaymentResponseDto.VoidPaymentDTO.Status, "SUCCESS"))
                                {
                                    // The composed message follows the same pattern as the credit
                                    // failure text. It is used only in the log line below and does
                                    // not reach the caller.
                                    var errorMessage = !string.IsNullOrEmpty(voidPaymentResponseDto.VoidPaymentDTO.ErrorString)
                                        ? voidPaymentResponseDto.VoidPaymentDTO.ErrorString + "Status: " +
                                            voidPaymentResponseDto.VoidPaymentDTO.Status + "Error code: " +
                                            voidPaymentResponseDto.VoidPaymentDTO.ErrorCode
                                        : "Void payment failed.";

                                    logger.info("CPS VOID PAYMENT FAILED: " + errorMessage);
                                }
                                else
                                {
                                    logger.info("CPS VOID PAYMENT SUCCESSFUL.");
                                }
                            }
                            else if (voidPaymentResponseDto != null && voidPaymentResponseDto.ErrorMessages != null)
                            {
                                // An empty ErrorString falls back to "Void payment error.", and
                                // this text also goes only to the log.
                                var errorMessage = !string.IsNullOrEmpty(voidPaymentResponseDto.ErrorMessages.ErrorString)
                                    ? voidPaymentResponseDto.ErrorMessages.ErrorString
                                    : "Void payment error.";

                                logger.info("CPS VOID ERROR: " + errorMessage);
                            }
                            else
                            {
                                logger.info("CPS VOID RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // A non-2xx status is logged with its code, reason phrase and raw
                            // body, and the method returns normally.
                            var errorMessage = string.Format("CPS void returned {0} {1}: {2}",
                                (int)responseMessage.StatusCode, responseMessage.ReasonPhrase, responseJsonString);

                            logger.info(errorMessage);
                        }
                    }
                }
                else
                {
                    logger.info("DUMMY - CPS VOID RESPONSE GENERATED.");

                    // The dummy void reply echoes the caller's session id. Its other values are
                    // fixed and are only serialized into the row.
                    VoidPaymentResponseDto dummyResponse = new VoidPaymentResponseDto
                    {
                        VoidPaymentDTO = new VoidPaymentDTO
                        {
                            Status = "SUCCESS",
                            PaySessionId = int.Parse(mcsOnMpgResponseDto.TransactionId),
                            SessionState = "PD",
                            GwyTxnNumber = "10011719",
                            Type = "AU",
                            Tid = "",
                            NameOnCard = "TESTUSER",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            EffectiveDate = DateTime.Now.ToString("yyyyMMdd"),
                            ErrorCode = null,
                            ErrorString = null,
                            LastError = null,
                            GwyAuthCode = "152808",
                            Seq = "",
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Amount = 20m,
                            SettleState = null,
                            Batch = null,
                            PayTxnId = 1261823,
                            MerchantOrderNumber = "VBS123446766897874567985DE"
                        }
                    };

                    responseXmlString = GratisUtil.getSerializedXml(typeof(VoidPaymentResponseDto), dummyResponse);
                    uicMasterDto.ResponseXml = responseXmlString;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);

                    // The dummy branch always logs a successful void, matching the SUCCESS status
                    // in the recorded reply.
                    logger.info("CPS VOID PAYMENT SUCCESSFUL.");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentService.voidCpsPayment():" + ex);
                // The original exception is kept as the inner exception, so a timeout or parse
                // failure stays visible to the caller.
                throw new Exception("Exception in WebUserCardPaymentService.voidCpsPayment():" + ex.Message, ex);
            }

            logger.info("Exiting WebUserCardPaymentService.voidCpsPayment()");
        }
    }
}
