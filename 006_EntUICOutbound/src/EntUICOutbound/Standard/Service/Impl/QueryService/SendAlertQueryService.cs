/*
 * Forwards a batch of alert requests to the mobile driver gateway as an "SBA" service call and
 * turns the gateway's reply into a list of AlertResponseDto. The alert list is serialized to JSON
 * and nested inside an MDRequestDto envelope whose credentials, jurisdiction and version fields
 * come from settings. The envelope is then serialized again and posted synchronously. Before
 * posting, the method changes process-wide ServicePointManager settings through the two static
 * helpers. Gateway-level failures are reported through the ref errorMessage, while transport and
 * parsing exceptions are logged and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.Mobile;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using EntUICOutbound.Standard.Service.IQuery;
using System.Security.Cryptography.X509Certificates;


namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The sole purpose of this query is to send request to GW for making the SBA calls.
    /// Will be called from QueryService.cs
    /// </summary>
    /// 
    class SendAlertQueryService : ISendAlertQueryService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(SendAlertQueryService));
        /// <summary>
        /// A gateway status other than Pass puts SRVC_MSG into errorMessage and returns an empty
        /// list. A non-success HTTP status, or a Pass with blank SRVC_RESP, sets the IRPALT010
        /// message. When SRVC_RESP deserializes to null, responseList itself becomes null, so
        /// callers must check both the returned list and errorMessage.
        /// </summary>
        public List<AlertResponseDto> sendAlertNotificationByDateService(List<MAlertRequestDto> mAlertRequestDtoList, ref string errorMessage)
        {
            logger.debug("Entering SendAlertQueryService.sendAlertNotificationByDateService()");
            List<AlertResponseDto> responseList = new List<AlertResponseDto>();
            try
            {
                MDRequestDto mDRequestDto = new MDRequestDto();
                

                MDResponseDto mdResponseDto = new MDResponseDto();
                mDRequestDto.JUR = UtilSettings.BaseJuris;
                mDRequestDto.SRVC_TYPE = "SBA";
                mDRequestDto.TOKEN_ID = "";
                // The alerts travel as a JSON string inside SRVC_PARAM, so they are encoded twice
                // once the whole envelope is serialized below.
                mDRequestDto.SRVC_PARAM = JsonConvert.SerializeObject(mAlertRequestDtoList);
                mDRequestDto.CUUID = "";
                mDRequestDto.SRVC_APP_ID = "ENT";
                mDRequestDto.SRVC_USER = UtilSettings.MDUserName;
                // The stored password is decrypted on each call with AppUtil.getPasswordDecrypted
                // before it is placed in the envelope.
                mDRequestDto.SRVC_PASS = AppUtil.getPasswordDecrypted(UtilSettings.MDPassword, StringUtil.stringToDateTime("01/01/2001"), "");
                                   
                mDRequestDto.APP_VERSION = UtilSettings.AppVersion;
                mDRequestDto.ENVT_ID = IrpSettings.EnvironmentVariable;
                mDRequestDto.MBL_DRVR_VRSN= UtilSettings.MBL_DRVR_VRSN;
                mDRequestDto.MOBILE_APP_ID= UtilSettings.MOBILE_APP_ID;

                using (var client = new HttpClient())
                {
                    var json = JsonConvert.SerializeObject(mDRequestDto);
                    var buffer = new StringContent(json, Encoding.UTF8, "application/json");
                    var uri = new Uri(UtilSettings.MobileDriverServiceUrl);
                    // Registers the certificate callback on the static ServicePointManager before
                    // the request, which affects the whole process rather than only this client.
                    BypassCertificateError();

                    // TLS 1.2 is forced only when TurnOnTLS equals "Y", ignoring case. Once set,
                    // the protocol stays in force for later requests in the process.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.TurnOnTLS, "Y"))
                        ApplyTLS1Point2();

                    // Blocks on .Result until the post completes. An exception here is caught
                    // below, logged, and rethrown with the method label.
                    HttpResponseMessage response = client.PostAsync(uri, buffer).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string DataObtained = response.Content.ReadAsStringAsync().Result;
                        mdResponseDto = JsonConvert.DeserializeObject<MDResponseDto>(DataObtained);
                        // A successful HTTP status is not enough: the gateway's own STATUS_CODE
                        // must equal StatusCodes.Pass before SRVC_RESP is read.
                        if (mdResponseDto.STATUS_CODE != StatusCodes.Pass)
                        {
                            errorMessage = mdResponseDto.SRVC_MSG;
                        }
                        else if (StringUtil.isNotBlank(mdResponseDto.SRVC_RESP) && mdResponseDto.STATUS_CODE == StatusCodes.Pass)
                        {
                            responseList = JsonConvert.DeserializeObject<List<AlertResponseDto>>(mdResponseDto.SRVC_RESP);
                            if (responseList == null)
                            {
                                
                                errorMessage = UtilSettings.ApplicationMessages(ErrorMessages.IRPALT010).getMessage();
                            }
                        }
                        else
                        {
                            
                            errorMessage = UtilSettings.ApplicationMessages(ErrorMessages.IRPALT010).getMessage();
                        }
                    }
                    else
                    {
                        
                        errorMessage = UtilSettings.ApplicationMessages(ErrorMessages.IRPALT010).getMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SendAlertQueryService.sendAlertNotificationByDateService():" + ex);
                throw new Exception("Exception in SendAlertQueryService.sendAlertNotificationByDateService():" + ex.Message, ex);
            }
            logger.debug("Entering SendAlertQueryService.sendAlertNotificationByDateService()");
            return responseList;
        }

        /// <summary>
        /// Held in one static field so the same delegate reference can be both removed and added.
        /// The callback accepts a certificate only when SslPolicyErrors is None.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = delegate (
                Object sender1,
                X509Certificate certificate,
                X509Chain chain,
                System.Net.Security.SslPolicyErrors sslPolicyErrors)
            { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };

        public static void BypassCertificateError()
        {
            // Removing before adding keeps exactly one registration however many times this runs,
            // since removing a handler that is not registered does nothing.
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }

        public static void ApplyTLS1Point2()
        {
            logger.info("Entering ServiceUtil.ApplyTLS1Point2()");
            try
            {
                // Assigns the flag rather than combining it, so any other protocols previously
                // enabled on ServicePointManager are dropped.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred in ServiceUtil.ApplyTLS1Point2():" + e.Message, e);
                throw e;
            }
            logger.info("Exiting ServiceUtil.ApplyTLS1Point2()");
        }
    }
}
