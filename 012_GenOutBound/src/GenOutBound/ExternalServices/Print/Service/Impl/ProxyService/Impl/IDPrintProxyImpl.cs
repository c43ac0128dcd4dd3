/*
 * Sends an ID print job over REST and turns the print server's reply into a PrintResponseDto.
 * Print reads the job from the request DTO and posts it to the configured base URL with credential
 * headers. It records the returned code as StatusCode and turns a missing reply into an AppError
 * with a fixed message. Exceptions, including failures of the REST call itself, are logged as
 * fatal and rethrown wrapped, so callers get them as exceptions, not as appErrors.
 */
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.Print;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.ExternalServices.Print.Service.Impl.ProxyService;

namespace GenOutBound.ExternalServices.Print.Service.Impl.ProxyService.Impl
{
    /// <summary>
    /// Client of the ID print server (print client type "ID"): posts the print job to
    /// PrintServiceUrl, signed in with PrintServiceUserId and PrintServicePassword, and reads the
    /// return code of the job back. A return code other than "0" is reported as an error.
    /// </summary>
    class IDPrintProxyImpl : BaseInvocation, PrintClientService
    {
        private AppLogger logger = new AppLogger(typeof(IDPrintProxyImpl));

        protected override string pepareApiUrl(string apiMethod)
        {
            // With the empty method name that Print passes, the URL is PrintServiceUrl unchanged;
            // a non-empty name is appended with no separator added.
            return string.Format("{0}{1}", UtilSettings.PrintServiceUrl, apiMethod);
        }

        public PrintResponseDto Print(UICMasterDto uicMaster, PrintRequestDto tokenRequestDto)
        {
            logger.debug("Entering IDPrintProxyImpl.Print()");
            // appErrors starts empty, so a successful job returns a response with no errors.
            PrintResponseDto response = new PrintResponseDto { appErrors = new AppErrors() };
            try
            {
                IDPrintRequestDto job = tokenRequestDto.IDPrintRequestinfo;
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl(string.Empty));
                restManager.addHeader("UserId", UtilSettings.PrintServiceUserId);
                restManager.addHeader("Password", UtilSettings.PrintServicePassword);
                IDPrintRequestDto result = restManager.postForObject<IDPrintRequestDto>(job);
                // StatusCode stays null when the server sends nothing back.
                response.StatusCode = result != null ? result.ReturnCode : null;
                if (result == null || result.ReturnCode != "0")
                {
                    response.appErrors.addAppError(new AppError(result != null ? result.ReturnMessage : "No reply from the print server", true));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IDPrintProxyImpl.Print():" + ex.Message, ex);
                // The new exception keeps the original as its inner exception, so the failing
                // call's stack trace is not lost.
                throw new Exception("Exception in IDPrintProxyImpl.Print():" + ex.Message, ex);
            }
            logger.debug("Exiting IDPrintProxyImpl.Print()");
            return response;
        }
    }
}
