/*
 * Drives card payments for web users against two back ends: a SOAP payment service
 * (pre-authorisation redirect, then settle) and a CPS JSON REST API (init, then settle). Each flow
 * runs in a fixed order. The first call returns an McsOnMpgResponseDto carrying a transaction id.
 * The caller sets Amount on that dto and passes it to the matching settle method, which writes the
 * Result3 fields onto the same object. When the deployment environment matches
 * BO_ENVIRONMENT_VARIABLE, no remote call is made and fixed values are returned instead. The CPS
 * methods record each request and response as XML in a UICMaster row, and setCpsClientId chooses
 * the client id that they send.
 */
using System;
using GenServiceLayer.Standard.Service.IQuery;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.Impl.QueryService;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Newtonsoft.Json;
using Utility.Standard.Dto.CPSPayment;
namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
	public class WebUserCardPaymentQueryService : IWebUserCardPaymentQueryService
    {
        private readonly IMvUserQueryService _mvUserQueryService;
        private readonly UICMasterDao _UICMasterDao;
        AppLogger logger = new AppLogger(typeof(WebUserCardPaymentQueryService));

        public WebUserCardPaymentQueryService(MvUserQueryService mvUserQueryService, UICMasterDao uicMasterDao)
        {
            this._mvUserQueryService = mvUserQueryService;
            this._UICMasterDao = uicMasterDao;
        }

        /// <summary>
        /// A new SOAP client is built for each call, with its endpoint address read from app
        /// settings. Each caller closes it in its own finally block.
        /// </summary>
        private WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient getNewClient()
        {
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient client = new WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient();
            client.Endpoint.Address = new System.ServiceModel.EndpointAddress(Constants.AppSettings.EndPointAEndpointAddress_WebUserCardPaymentServiceProxy);
            return client;
        }

		/// <summary>
		/// Asks the SOAP service for pre-authorisation redirect details for webpayDto.PayAmt. If
		/// the service gives no response, the method returns null. A non-success result gives a dto
		/// with only Result1 and Code1 filled and with TransactionId, EncodedMessage and
		/// ProviderUrl empty. Any exception is logged and rethrown with the method name added.
		/// </summary>
		public McsOnMpgResponseDto getPreAuthRedirectInfo(MvWebPayDto webpayDto, SessionContext context, string appCodeForMPG)
        {
            logger.debug("Entering WebUserCardPaymentServiceImpl.getPreAuthRedirectInfo()");

            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient endpoint = null;
            WebUserCardPaymentServiceProxy.PreAuthRedirectInfoResponse response = null;
			WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequest request = null;
			McsOnMpgResponseDto responseDto = null;
			AppErrors appErrors = new AppErrors();

            try
            {
                // TLS settings are applied before any remote call, and they are switched on only
                // when IsTLSConfiguration is exactly "Y".
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

				// The user lookup runs before the environment check, so it also happens on the
				// dummy path.
				MvUserDto movUserDto = _mvUserQueryService.getMvUserDto(context.getUserId());
				string mainframeUserId = movUserDto.MainframeUserId;

				request = new WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequest();

				request.amount = (double)webpayDto.PayAmt;
				// The office number is the three characters just before the last character of the
				// mainframe user id, and the operator number is the last character. For example,
				// "AB1234" gives office "123" and operator "4". An empty id gives "0" for both.
				request.officeNo = mainframeUserId.Length > 0 ? mainframeUserId.Substring(mainframeUserId.Length - 4, 3) : "0";
				request.operatorNo = mainframeUserId.Length > 0 ? mainframeUserId.Substring(mainframeUserId.Length - 1, 1) : "0";
				// Pay types starting with "CI" are charged in CAD. Every other pay type, "UI"
				// included, is charged in USD.
				request.currency = webpayDto.PayType.StartsWith("CI") ? WebUserCardPaymentServiceProxy.currencyType.CAD : WebUserCardPaymentServiceProxy.currencyType.USD;
				// Only the ENGLISH preference maps to EN; any other preference is sent as FR.
				request.language = context.getUserLanguagePref().Equals(LanguagePreferences.ENGLISH) ? WebUserCardPaymentServiceProxy.languageType.EN : WebUserCardPaymentServiceProxy.languageType.FR;
				request.languageSpecified = true;

				WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequestReturnPage returnPage = new WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequestReturnPage();
				// The return page and the cancel page both point to the web-user payment action,
				// made by swapping the default route inside EntPath. If EntPath does not contain
				// that route, string.Replace leaves it unchanged.
				string entPath = UtilSettings.EntPath.Replace("/General/ProcessRequest/Default", "/PaymentCollection/ProcessRequest/WebUserPayment");
				returnPage.url = entPath;

				WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequestCancelPage cancelPage = new WebUserCardPaymentServiceProxy.PreAuthRedirectInfoRequestCancelPage();
				cancelPage.url = entPath;

				request.returnPage = returnPage;
				request.cancelPage = cancelPage;

				request.sessionId = context.getSessionNbr().ToString();


				logger.info("MPG PREAUTHREDIRECT REQUEST :" + AppUtil.InvokeMethods(request));
				// The app code is assigned only after the request is logged, so the logged text is
				// built without it. appCodeForMPG is decrypted on every call.
				request.appCode = AppUtil.getPasswordDecrypted(appCodeForMPG, new DateTime(2001, 01, 01), "");

                // The live service is called only outside the environment named by
                // BO_ENVIRONMENT_VARIABLE. In that environment the else branch builds a local
                // reply.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {
					endpoint = getNewClient();
					// .Result blocks until the async SOAP call finishes. A faulted task raises
					// AggregateException, which the catch below wraps. The null-conditional chain
					// leaves response null instead of throwing when the task result or its wrapper
					// is null.
					response = endpoint.GetPreAuthRedirectInfoAsync(request)?.Result?.PreAuthRedirectInfoResponse;
					
					// The full set of fields is copied only on success. The failure branch keeps
					// only the result and code and blanks the redirect data.
					if (response != null && response.result.Equals(WebUserCardPaymentServiceProxy.resultType.success))
					{ 
						responseDto = new McsOnMpgResponseDto();
						responseDto.Accessid = response.accessId;
						responseDto.Accesspassword = response.accessPassword;
						responseDto.Code1 = response.code;
						responseDto.EncodedMessage = response.encodedMessage;
						responseDto.Provider = response.provider;
						responseDto.ProviderUrl = response.providerUrl;
						responseDto.Result1 = response.result.ToString();
						responseDto.TransactionId = response.transactionId;
					} 
					
					else if(response != null)
					{
						responseDto = new McsOnMpgResponseDto();
						responseDto.Result1 = response.result.ToString();
						responseDto.Code1 = response.code;
						responseDto.TransactionId = "";
						responseDto.EncodedMessage = "";
						responseDto.ProviderUrl = "";

					}

					if (response != null)
					{
						logger.info("MPG PREAUTHREDIRECT RESPONSE :" + AppUtil.InvokeMethods(response));
					}
					else
					{
						logger.info("MPG PREAUTHREDIRECT RESPONSE IS NULL");
					}
					


				} else {
					logger.info("DUMMY - MPG PREAUTHREDIRECT RESPONSE GENERATED.");

					// The dummy ProviderUrl is the application's own payment page, so the redirect
					// that follows stays inside the application.
					responseDto = new McsOnMpgResponseDto();
					responseDto.Accessid = "1234";
					responseDto.Accesspassword = "";
					responseDto.Code1 = "1";
					responseDto.EncodedMessage = "DEVT - DUMMY RESPONSE";
					responseDto.Provider = "";
					responseDto.ProviderUrl = entPath;
					responseDto.Result1 = "success";
					responseDto.TransactionId = "TRNID123456789";

				}
               
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentServiceImpl.getPreAuthRedirectInfo():" + ex);
				throw new Exception("Exception in WebUserCardPaymentServiceImpl.getPreAuthRedirectInfo():" + ex.Message, ex);
            }
            finally
            {
                // The client is closed, or aborted when faulted, whether the call succeeded or
                // threw. It stays null in the dummy branch.
                if (endpoint != null) AppUtil.closeWebServiceClient(endpoint);
            }

            logger.debug("Exiting WebUserCardPaymentServiceImpl.getPreAuthRedirectInfo()");
			return responseDto;
        }

        /// <summary>
        /// Settles the pre-authorisation identified by mcsOnMPGResposeDto.TransactionId for its
        /// Amount. It writes Result3 and Code3, and on success also the terminal id, reference
        /// number, auth code and transaction time, onto the same dto it returns. A null service
        /// response leaves the dto unchanged. Exceptions are logged and rethrown with the method
        /// name added.
        /// </summary>
        public McsOnMpgResponseDto SettlePreAuth(McsOnMpgResponseDto mcsOnMPGResposeDto, SessionContext context, string appCodeForMPG)
        {
            logger.debug("Entering WebUserCardPaymentServiceImpl.SettlePreAuth()");
        WebUserCardPaymentServiceProxy.AuthSettleRequest request = null;
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient endpoint = null;
			WebUserCardPaymentServiceProxy.AuthSettleResponse response = null;

            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

                MvUserDto movUserDto = _mvUserQueryService.getMvUserDto(context.getUserId());
                string mainframeUserId = movUserDto.MainframeUserId;
				
				if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
				{
					endpoint = getNewClient();
					request = new WebUserCardPaymentServiceProxy.AuthSettleRequest();
					request.transactionId = mcsOnMPGResposeDto.TransactionId;
					// Office and operator numbers are taken from the mainframe user id by the same
					// rule as in getPreAuthRedirectInfo.
					request.officeNo = mainframeUserId.Length > 0 ? mainframeUserId.Substring(mainframeUserId.Length - 4, 3) : "0";
					request.operatorNo = mainframeUserId.Length > 0 ? mainframeUserId.Substring(mainframeUserId.Length - 1, 1) : "0";
					request.amount = (double)mcsOnMPGResposeDto.Amount;
					// The companion flag is set so that amount is marked as present in the
					// request.
					request.amountSpecified = true;

					logger.info("MPG SETTLEPREAUTH REQUEST :" + AppUtil.InvokeMethods(request));
					// As with the pre-auth call, the decrypted app code is set after logging, so
					// it is absent from the logged request.
					request.appCode = AppUtil.getPasswordDecrypted(appCodeForMPG, new DateTime(2001, 01, 01), "");

					response = endpoint.SettlePreAuthAsync(request)?.Result?.AuthSettleResponse;


					if (response != null)
					{
						mcsOnMPGResposeDto.Result3 = response.result.ToString();
						mcsOnMPGResposeDto.Code3 = response.code;

						if (response.result.Equals(WebUserCardPaymentServiceProxy.resultType.success)){
							mcsOnMPGResposeDto.TerminalId = response.terminalId;
							mcsOnMPGResposeDto.RefNbr = response.referenceNumber;
							mcsOnMPGResposeDto.AuthCd = response.authCode;
							// The service's txnDateTime text is turned into a DateTime by
							// StringUtil.ConvertToDateTime.
							mcsOnMPGResposeDto.Txndatetime = StringUtil.ConvertToDateTime(response.txnDateTime);
						}

						logger.info("MPG SETTLEPREAUTH RESPONSE :" + AppUtil.InvokeMethods(response));
					}
					else
					{
						logger.info("MPG SETTLEPREAUTH RESPONSE IS NULL");
					}
				}
				else
				{
					// The dummy result is "success", so the block that fills the success fields
					// always runs on this path.
					mcsOnMPGResposeDto.Result3 = "success";
					mcsOnMPGResposeDto.Code3 = "3";

					if (mcsOnMPGResposeDto.Result3.Equals("success"))
					{
						mcsOnMPGResposeDto.TerminalId = "987654321";
						mcsOnMPGResposeDto.RefNbr = "123456789";
						mcsOnMPGResposeDto.AuthCd = "123456";
						mcsOnMPGResposeDto.Txndatetime = DateTime.Now;
					}

					logger.info("MPG SETTLEPREAUTH RESPONSE IS NULL");
				}
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentServiceImpl.SettlePreAuth():" + ex);
				throw new Exception("Exception in WebUserCardPaymentServiceImpl.SettlePreAuth():" + ex.Message, ex);
            }
            finally
            {
                if (endpoint != null) AppUtil.closeWebServiceClient(endpoint);
            }

			return mcsOnMPGResposeDto;

        }

        // ADO-64912 - CPS START.
        public McsOnMpgResponseDto initCpsPayment(MvWebPayDto webpayDto, SessionContext context, string clientId)
        {
            // Starts a CPS payment for webpayDto.PayAmt and returns a new dto. On success it
            // carries the pay session id as TransactionId, the encoded session id, the redirect
            // URL and the status. On an error body it carries only the status and the error text.
            // On an HTTP failure it carries "FAILED" with the status line. Otherwise it returns
            // null.
            logger.info("Entering WebUserCardPaymentService.initCpsPayment()");

            // LOG UICMaster RECORD.
            UICMasterDto uicMasterDto = new UICMasterDto();
            // The UICMaster row is inserted before the try, so it exists even when the call later
            // fails. A failure in this insert is not caught and reaches the caller. The same dto
            // is later updated with the request XML and the response XML.
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "InitializePayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;
            _UICMasterDao.InsertUICMaster(uicMasterDto);

            string jsonRequest = string.Empty;
            string xmlRequest = string.Empty;
            string xmlResponse = string.Empty;
            string jsonResponse = string.Empty;

            // "init" is appended directly to the configured base URL, so that setting must end
            // with a path separator.
            string cpsOpenApiUrl = UtilSettings.CpsPaymentServiceUrl + "init";
            // The payment id is the local time of day down to milliseconds. For example,
            // 14:05:09.123 gives "140509123".
            string paymentId = DateTime.Now.ToString("HHmmssfff");
            string entPath = UtilSettings.EntPath.Replace("/General/ProcessRequest/Default", "/PaymentCollection/ProcessRequest/WebUserPayment");
            string locale = context.UserLanguagePref.Equals(LanguagePreferences.ENGLISH) ? "en" : "fr";

            InitPaymentRequestDto request = new InitPaymentRequestDto
            {
                PayAmount = webpayDto.PayAmt,
                PaymentId = paymentId,
                Locale = locale,
                ReturnOnCancel = entPath,
                ReturnOnSuccess = entPath
            };
            InitPaymentResponseDto response = null;
            McsOnMpgResponseDto responseDto = null;

            try
            {
                // The request XML is stored before the remote call, so the row shows what was sent
                // even if the call throws.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(InitPaymentRequestDto), request);
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        // clientId is sent both as the API-management subscription key and as the
                        // Client-Id header.
                        httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        httpClient.DefaultRequestHeaders.Add("Client-Id", clientId);

                        //Serialize to JSON.
                        jsonRequest = JsonConvert.SerializeObject(request);
                        var requestContent = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                        logger.info("CPS INIT REQUEST: " + jsonRequest);

                        // Both .Result calls block the thread until the HTTP exchange and the body
                        // read have finished.
                        var httpResponse = httpClient.PostAsync(cpsOpenApiUrl, requestContent).Result;
                        jsonResponse = httpResponse.Content.ReadAsStringAsync().Result;

                        logger.info("CPS INIT RESPONSE: " + jsonResponse);

                        //DE-SERIALIZE TO CLASS OBJECT.
                        response = JsonConvert.DeserializeObject<InitPaymentResponseDto>(jsonResponse);

                        //SERIALIZE JSON-RESPONSE TO XML.
                        xmlResponse = response != null ? GratisUtil.getSerializedXml(typeof(InitPaymentResponseDto), response) : string.Empty;
                        // The body is deserialized and stored before the status code is checked,
                        // so an error body is also recorded when it parses. An empty body
                        // deserializes to null and leaves ResponseXml empty. A body that is not
                        // valid JSON throws and ends in the catch.
                        uicMasterDto.ResponseXml = xmlResponse;
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        // PARSE RESPONSE - START
                        /*
                        SUCCESS:    {"InitializePaymentDto":{"paySessionId":1261554,"encodedSessionId":"nDXPqrvbURbrvhzU5O2sVg==","status":"SUCCESS","paymentLoggerId":105234,"paymentId":"COGH1704000320002629"}}
                        ERROR MSG:  {"ErrorMessages":{"status":"FAILED","errorCode":null,"errorString":"Access token not found"}}
                        */

                        if (httpResponse.IsSuccessStatusCode)
                        {
                            // VALID Response.
                            if(response != null && response.InitializePaymentDto != null) {
                                // Populate DTO to be returned back to calling service.
                                responseDto = new McsOnMpgResponseDto();
                                // TransactionId holds PaySessionId as text, and settleCpsPayment
                                // later reads it back with int.Parse.
                                responseDto.TransactionId = response.InitializePaymentDto.PaySessionId.ToString();
                                responseDto.EncodedMessage = response.InitializePaymentDto.EncodedSessionId;
                                responseDto.ProviderUrl = response.InitializePaymentDto.RedirectUrl;
                                responseDto.Result1 = response.InitializePaymentDto.Status;
                                responseDto.Provider = "CPS";
                            }
                            else if (response != null && response.ErrorMessages != null) {
                                responseDto = new McsOnMpgResponseDto();
                                responseDto.Result1 = response.ErrorMessages.Status;
                                // On an error body, Code1 carries the human-readable error string
                                // rather than an error code.
                                responseDto.Code1 = response.ErrorMessages.ErrorString;
                            } else {
                                logger.info("CPS INIT RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // HTTP ERROR (Non-200)
                            responseDto = new McsOnMpgResponseDto();
                            responseDto.Result1 = "FAILED";
                            // Code1 records the status line. For example, a 503 reply gives "HTTP
                            // 503 Service Unavailable".
                            responseDto.Code1 = string.Format("HTTP {0} {1}", (int)httpResponse.StatusCode, httpResponse.ReasonPhrase);
                            string errorDetail = string.Format("CPS init returned {0} {1}: {2}", (int)httpResponse.StatusCode, httpResponse.ReasonPhrase, jsonResponse);
                            logger.info("CPS INIT RESPONSE IS NOT SUCCESSFUL: " + errorDetail);
                        }
                    }
                } else {
                    logger.info("DUMMY - CPS INIT RESPONSE GENERATED.");

                    InitPaymentResponseDto dummyResponse = new InitPaymentResponseDto
                    {
                        InitializePaymentDto = new InitializePaymentDto
                        {
                            PaySessionId = 1261554,
                            EncodedSessionId = "DUMMY_ENCODED_SESSION_ID",
                            RedirectUrl = entPath,
                            Status = "SUCCESS",
                            PaymentLoggerId = 105234,
                            PaymentId = paymentId
                        }
                    };

                    // The dummy path also writes response XML, so the UICMaster row looks the same
                    // as it does after a real call.
                    xmlResponse = GratisUtil.getSerializedXml(typeof(InitPaymentResponseDto), dummyResponse);
                    uicMasterDto.ResponseXml = xmlResponse;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);

                    // Populate DTO to be returned back to calling service.
                    responseDto = new McsOnMpgResponseDto();
                    responseDto.TransactionId = "1261554";
                    responseDto.EncodedMessage = "DUMMY_ENCODED_SESSION_ID";
                    responseDto.ProviderUrl = entPath;
                    responseDto.Result1 = "SUCCESS";
                    responseDto.Provider = "DUMMY CPS";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. The method then returns responseDto as
                // it stood, which is null if the failure came before it was assigned.
                logger.fatal("Exception in WebUserCardPaymentService.initCpsPayment():" + ex);
            }

            logger.info("Exiting WebUserCardPaymentService.initCpsPayment()");
            return responseDto;
        }

        public McsOnMpgResponseDto settleCpsPayment(McsOnMpgResponseDto mcsOnMpgResponse, SessionContext context, string clientId)
        {
            // Settles the CPS payment whose pay session id is held in
            // mcsOnMpgResponse.TransactionId, for mcsOnMpgResponse.Amount. It writes the outcome
            // onto that same dto and returns it. Result3 is always set when a response is parsed
            // or the status is not 2xx. The terminal, reference, auth code and time fields are set
            // only on a SUCCESS status.
            logger.info("Entering WebUserCardPaymentService.settleCpsPayment()");

            // LOG UICMaster RECORD.
            UICMasterDto uicMasterDto = new UICMasterDto();
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "SettlePayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;
            // As in initCpsPayment, the row is inserted outside the try, and it is then updated
            // with the request and response XML.
            _UICMasterDao.InsertUICMaster(uicMasterDto);

            string jsonRequest = string.Empty;
            string xmlRequest = string.Empty;
            string xmlResponse = string.Empty;
            string jsonResponse = string.Empty;

            // "settle" is appended directly to the same configured base URL that initCpsPayment
            // uses.
            string cpsOpenApiUrl = UtilSettings.CpsPaymentServiceUrl + "settle";

            // int.Parse runs outside the try. A TransactionId that is null or not an integer
            // therefore throws to the caller after the UICMaster row was inserted but before its
            // request XML is written.
            SettlePaymentRequestDto request = new SettlePaymentRequestDto
            {
                PaySessionId = int.Parse(mcsOnMpgResponse.TransactionId),
                SettleAmount = mcsOnMpgResponse.Amount,
                AtOnce = "Y"
            };
            SettlePaymentResponseDto response = null;

            try
            {
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(SettlePaymentRequestDto), request);
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        httpClient.DefaultRequestHeaders.Add("Client-Id", clientId);

                        //Serialize to JSON.
                        jsonRequest = JsonConvert.SerializeObject(request);
                        var requestContent = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

                        logger.info("CPS SETTLE REQUEST: " + jsonRequest);

                        var httpResponse = httpClient.PostAsync(cpsOpenApiUrl, requestContent).Result;
                        jsonResponse = httpResponse.Content.ReadAsStringAsync().Result;
                        logger.info("CPS SETTLE RESPONSE: " + jsonResponse);

                        //DE-SERIALIZE TO CLASS OBJECT.
                        response = JsonConvert.DeserializeObject<SettlePaymentResponseDto>(jsonResponse);

                        //SERIALIZE JSON-RESPONSE TO XML.
                        xmlResponse = response != null ? GratisUtil.getSerializedXml(typeof(SettlePaymentResponseDto), response) : string.Empty;
                        uicMasterDto.ResponseXml = xmlResponse;
                        // As in init, the response body is parsed and stored before the status
                        // code is checked.
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        // PARSE RESPONSE - START
                        /*
                        SUCCESS:    {"SettlePaymentDTO":{"status":"SUCCESS","tid":"3115140","gwyTxnNumber":"10011709","gwyAuthCode":"","gwyAuthTime":"2017-04-03 12:19:04","paySessionId":1261554,"amount":"100.00","sessionState":"PE","type":"SP","payTxnId":108037,"lastUpdated":"2017-04-03 12:30:20"}}
                        ERROR MSG:  {"ErrorMessages":{"status":"FAILED","errorCode":null,"errorString":"Authorization has been denied for this request.,Gateway error"}}
                        */

                        if (httpResponse.IsSuccessStatusCode)
                        {
                            // VALID Response.
                            if (response != null && response.SettlePaymentDTO != null) 
                            {
                                // Populate DTO to be returned back to calling service.
                                mcsOnMpgResponse.Result3 = response.SettlePaymentDTO.Status;
                                // Success is compared case-insensitively. The terminal id is
                                // filled from Tid.
                                if(StringUtil.equalsIgnoreCaseOr(response.SettlePaymentDTO.Status, "SUCCESS")) {
                                    mcsOnMpgResponse.TerminalId = response.SettlePaymentDTO.Tid;
                                    mcsOnMpgResponse.RefNbr = response.SettlePaymentDTO.GwyTxnNumber;
                                    mcsOnMpgResponse.AuthCd = response.SettlePaymentDTO.GwyAuthCode;
                                    mcsOnMpgResponse.Txndatetime = StringUtil.ConvertToDateTime(response.SettlePaymentDTO.GwyAuthTime);
                                }
                            }
                            else if (response != null && response.ErrorMessages != null) {
                                // On an error body, Code3 receives the error text, and the success
                                // fields keep their earlier values.
                                mcsOnMpgResponse.Result3 = response.ErrorMessages.Status;
                                mcsOnMpgResponse.Code3 = response.ErrorMessages.ErrorString;
                            } else {
                                logger.info("CPS SETTLE RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // HTTP ERROR (Non-200)
                            mcsOnMpgResponse.Result3 = "FAILED";
                            // On a non-2xx status only Result3 is set, to FAILED. Code3 keeps its
                            // earlier value, and the status detail goes only to the log.
                            string errorDetail = string.Format("CPS settle returned {0} {1}: {2}", (int)httpResponse.StatusCode, httpResponse.ReasonPhrase, jsonResponse);
                            logger.info("CPS SETTLE RESPONSE IS NOT SUCCESSFUL: " + errorDetail);
                        }
                    }
                } else {
                    logger.info("DUMMY - CPS SETTLE RESPONSE GENERATED.");

                    // The dummy path also parses TransactionId, so it needs an integer id, such as
                    // "1261554" from initCpsPayment's dummy path.
                    SettlePaymentResponseDto dummyResponse = new SettlePaymentResponseDto
                    {
                        SettlePaymentDTO = new SettlePaymentDTO
                        {
                            Status = "SUCCESS",
                            Tid = "3115140",
                            GwyTxnNumber = "10011709",
                            GwyAuthCode = "12345",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            PaySessionId = int.Parse(mcsOnMpgResponse.TransactionId),
                            Amount = 100,
                            SessionState = "SE",
                            Type = "AU",
                            PayTxnId = 999999,
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                        }
                    };

                    xmlResponse = GratisUtil.getSerializedXml(typeof(SettlePaymentResponseDto), dummyResponse);
                    uicMasterDto.ResponseXml = xmlResponse;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);

                    // Populate DTO to be returned back to calling service.
                    mcsOnMpgResponse.Result3 = "SUCCESS";
                    mcsOnMpgResponse.TerminalId = "3115140";
                    mcsOnMpgResponse.RefNbr = "10011709";
                    mcsOnMpgResponse.AuthCd = "12345";
                    mcsOnMpgResponse.Txndatetime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. The caller gets back the dto with
                // whatever fields were set before the failure.
                logger.fatal("Exception in WebUserCardPaymentService.settleCpsPayment():" + ex);
            }

            logger.info("Exiting WebUserCardPaymentService.settleCpsPayment()");
            return mcsOnMpgResponse;
        }

        /// <summary>
        /// Chooses the CPS client id from the invoice's program area and the pay type. For example,
        /// IRP with a "CI…" pay type gives the IRP CAD id, IRP with "UI…" gives the IRP USD id, and
        /// an "O/O" area gives the O/O CAD id whatever the pay type. Any other combination returns
        /// an empty string.
        /// </summary>
        public string setCpsClientId(EntInvoiceDto invoiceDto, MvWebPayDto mvWebPayDto)
        {
            string cpsClientId = string.Empty;   

            // IRP is checked first, so a program area containing both "IRP" and "O/O" takes the
            // IRP branch. Within that branch, a pay type starting with neither "CI" nor "UI"
            // leaves the id empty.
            if (invoiceDto.ProgramArea.Contains("IRP"))
            {
                if (mvWebPayDto.PayType.StartsWith("CI"))
                {
                    cpsClientId = UtilSettings.CpsIrpCadClientId;
                }
                else if (mvWebPayDto.PayType.StartsWith("UI"))
                {
                    cpsClientId = UtilSettings.CpsIrpUsdClientId;
                }
            }
            else if (invoiceDto.ProgramArea.Contains("O/O"))
            {
                cpsClientId = UtilSettings.CpsOoCadClientId;
            }

            return cpsClientId;
        }

        /* ADO-64912 - CPS END. */ 
    }
}
