/*
 * Checks a reCAPTCHA response token by calling a configured HTTP endpoint, and records the call in
 * an audit row. realExecute inserts the row and, for the operation "RECAPTCHA", passes the request
 * DTO to ValidateReCaptcha. ValidateReCaptcha builds the verification URL, downloads JSON,
 * deserializes it, and turns an unsuccessful result into AppErrors. The audit row is inserted but
 * not updated afterwards here; the request and response appear only in the log. Status "0" means a
 * response was parsed and "-1" means none was parsed or an exception occurred, so whether the
 * token passed shows only in AppErrors.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.ExternalServices.ReCaptcha.Service.Impl
{
    internal class ReCaptchServiceImpl
    : ReCaptchaInterface
    {
        #region Variables
        /// <summary>
        /// This prefix appears in the error text for failure codes and is the first GEN1307
        /// argument on exceptions.
        /// </summary>
        private static string ErrorMessagePrefix = "ReCaptcha";
        private readonly UICMasterDao _UICMasterDao;
        private readonly AppLogger logger = new AppLogger(typeof(ReCaptchServiceImpl));
        #endregion
        #region Constructor
        public ReCaptchServiceImpl(UICMasterDao uICMasterDao) { this._UICMasterDao = uICMasterDao; }
        #endregion
        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering ReCaptchServiceImpl.realExecute()");
            UICMasterDto uicMaster = null;
            UICOutput uICOutput = null;
            SessionContext sessCtxt = sentContext;
            try
            {
                AppErrors appErrors = new AppErrors();

                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = (input.UNAME == null) ? string.Empty : input.UNAME,
                    WorkStation = sessCtxt.WorkstationId,
                    OfficeId = sessCtxt.OfficeId
                };
                _UICMasterDao.InsertUICMaster(uicMaster);

                switch (input.OperationName)
                {
                    case "RECAPTCHA":
                        ReCaptchaRequestDto reCaptchaReqDto = (ReCaptchaRequestDto)input.ParameterDto;
                        // realExecute's appErrors is passed in, but ValidateReCaptcha adds to it
                        // only on its exception path.
                        uICOutput = ValidateReCaptcha(uicMaster, reCaptchaReqDto, appErrors);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("ReCaptchServiceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("ReCaptchServiceImpl.realExecute():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting ReCaptchServiceImpl.realExecute()");
            // For any operation other than "RECAPTCHA" this returns null, because uICOutput is
            // never assigned.
            return uICOutput;
        }
        private UICOutput ValidateReCaptcha(UICMasterDto uicMaster, ReCaptchaRequestDto reCaptchaReqDto, AppErrors appErrors)
        {
            logger.debug("Entering into ReCaptchServiceImpl().ValidateReCaptcha()");
            UICOutput uICOut = new UICOutput();
            string request = string.Empty;
            string response = string.Empty;
            string errorMsg = string.Empty;
            logger.info("ReCaptchServiceImpl.ValidateReCaptcha() Start Time : " + DateTime.Now.ToString());
            AppErrors localAppErrors = new AppErrors();
            // The client is created before the try so the finally block can dispose it on both
            // paths.
            WebClient client = new WebClient();
            try
            {
                // This JSON is used only for the log line; the call itself carries the values in
                // the URL.
                request = JsonConvert.SerializeObject(reCaptchaReqDto);
                logger.info("ReCaptch Request : " + request);
                // string.Format places the private key in {0} and the encoded token in {1} of the
                // configured URL, and DownloadString performs a GET and returns the body as text.
                response = client.DownloadString(string.Format(UtilSettings.recaptchaURL, UtilSettings.recaptchaPrivateKey, reCaptchaReqDto.ENCODED_RESPONSE));
                logger.info("ReCaptch Response URL: " + response);
                ReCaptchaResponseDto resDto = JsonConvert.DeserializeObject<ReCaptchaResponseDto>(response);
                if (resDto != null)
                {
                    uICOut.Status = "0";
                    // The comparison ignores case, so "True" also counts as success. Success adds
                    // no errors, leaving AppErrors empty.
                    if (StringUtil.equalsIgnoreCase(resDto.SUCCESS, "true"))
                    {
                    }
                    else
                    {
                        if (resDto.ERROR_CODES != null && resDto.ERROR_CODES.Count > 0)
                        {
                            // Only the first error code is reported. With codes ["a","b"], the
                            // message ends with "From ReCaptcha: a".
                            localAppErrors.addAppError(UtilSettings.ApplicationMessages("GEN37").getMessage() + " - From " + ErrorMessagePrefix + ": " + resDto.ERROR_CODES[0].ToString());
                        }
                        else
                        {
                            localAppErrors.addAppError(UtilSettings.ApplicationMessages("GEN37"));
                        }
                    }
                }
                else
                {
                    uICOut.Status = "-1";
                }
                // ResponseDto carries the raw JSON string, not the parsed ReCaptchaResponseDto.
                uICOut.ResponseDto = response;
                uICOut.ErrorMessage = errorMsg;
                uICOut.AppErrors.addAppErrors(localAppErrors);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception ReCaptchServiceImpl.ValidateReCaptcha():" + ex.Message, ex);
                // The exception path writes to the caller's appErrors rather than localAppErrors
                // and keeps the full exception text in ErrorMessage.
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1307, new string[] { ErrorMessagePrefix, ex.Message }));
                uICOut = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "-1",
                    ErrorCode = string.Empty,
                    ErrorMessage = ex.Message
                };
                uICOut.AppErrors = appErrors;
            }
            finally
            {
                client?.Dispose();
                logger.info("ReCaptchServiceImpl.ValidateReCaptcha() Response XML: " + response);
                logger.info("ReCaptchServiceImpl.ValidateReCaptcha() End Time : " + DateTime.Now.ToString());

            }
            logger.debug("Exiting ReCaptchServiceImpl.ValidateReCaptcha()");
            return uICOut;
        }
    }
}
