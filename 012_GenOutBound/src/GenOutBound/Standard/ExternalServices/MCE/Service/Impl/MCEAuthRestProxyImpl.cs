/*
 * Calls two endpoints of the MCE auth REST service and records each call as an audit row through
 * UICMasterDao. Each public method builds its own UICMasterDto from the caller's, stamps the
 * interface type and operation on it, and inserts the row before making the call. The request
 * carries a decrypted client secret in the ClientIdSecret header. A non-null response is
 * serialized to XML with its namespace declarations stripped; an exception is logged and recorded
 * as a failure instead of being thrown. The finally block stores the response XML and updates the
 * row, and the method returns the response, or null when the call threw.
 */
using System;
using System.Text.RegularExpressions;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.MCE;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl
{
    public class MCEAuthRestProxyImpl : BaseInvocation, MCEAuthClientService
    {
        private GenDataLayer.Standard.Dao.UICMasterDao _UICMasterDao;
        private readonly IAppUtil _appUtil;
        private AppLogger logger = new AppLogger(typeof(MCEAuthRestProxyImpl));
        /// <summary>
        /// Base address of the auth service, taken from AppSettings each time it is read.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}", AppSettings.EndPointAEndpointAddress_MCEAuthService);
            }
        }

        /// <summary>
        /// Joins the base address and the method path with no separator, so callers pass paths that
        /// begin with "/", as in "/auth/access".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        public MCEAuthRestProxyImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            _appUtil = appUtil;
        }

        public AuthAccessResponseVo doPostAuthAccess(AuthAccessRequestVo requestVo, UICMasterDto uicMasterDto, SessionContext contextD)
        {

            logger.debug("Entering MCEAuthRestProxyImpl.doPostAuthAccess()");
            // The operation fields set below go on this new instance, and it is the one inserted
            // and later updated.
            UICMasterDto masterDto = new UICMasterDto(uicMasterDto);
            masterDto.InterfaceType = "AuthService_MCEAuth";
            masterDto.Operation = "DoPostAuthAccess";
            String responseXml = string.Empty;

            // The insert sits outside the try block, so if it throws, no update is made and the
            // exception reaches the caller.
            _UICMasterDao.InsertUICMaster(masterDto);

            AuthAccessResponseVo responseVo = null;

            try
            {

                // Serializing inside the try block means a serialization error is stored as a
                // failure on the audit row rather than thrown.
                masterDto.RequestXml = StringUtil.getSerializedXml(typeof(AuthAccessRequestVo), requestVo);
                logger.info("MCEAuthRestProxyImpl.doPostAuthAccess Request parameters: " + masterDto.RequestXml);

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/auth/access"));
                restManager.addHeader("ClientIdSecret", GetMCEAuthServiceClientSecretKey());


                // A null response is not treated as an error: responseXml stays empty and no
                // failure reason or status is set.
                responseVo = restManager.postForObject<AuthAccessResponseVo>(requestVo);
                if (responseVo != null)
                {
                    responseXml = StringUtil.getSerializedXml(typeof(AuthAccessResponseVo), responseVo);
                    responseXml = cleanReqResponse(responseXml);
                    logger.info("MCEAuthRestProxyImpl.doPostAuthAccess Response received");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCEAuthRestProxyImpl.doPostAuthAccess(). Exception: " + e, e);
                masterDto.FailureReason = e.ToString();
                // The status is set to "-1" only on this path; a successful call leaves
                // ReturnStatus as it came from the caller's DTO.
                masterDto.ReturnStatus = "-1";
            }
            finally
            {
                // Runs after both success and failure, so the row inserted above is updated with
                // an empty response on failure.
                masterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(masterDto);
                logger.debug("Exiting MCEAuthRestProxyImpl.doPostAuthAccess()");
            }
            return responseVo;
        }

        public AuthAccessResponseVo getCredentialingAccessToken(UICMasterDto uicMasterDto, SessionContext context)
        {
            logger.debug("Entering MCEAuthRestProxyImpl.getCredentialingAccessToken()");
            UICMasterDto masterDto = new UICMasterDto(uicMasterDto);
            masterDto.InterfaceType = "AuthService_MCEAuth";
            masterDto.Operation = "GetCredentialingAccessToken";
            String responseXml = string.Empty;

            _UICMasterDao.InsertUICMaster(masterDto);

            AuthAccessResponseVo responseVo = null;

            try
            {

                // This operation sends no body, so an empty string is recorded as the request XML.
                masterDto.RequestXml = string.Empty;
                logger.info("MCEAuthRestProxyImpl.getCredentialingAccessToken Request parameters: " + masterDto.RequestXml);

                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/auth/authorize/credentialing"));
                restManager.addHeader("ClientIdSecret", GetMCEAuthServiceClientSecretKey());


                // The GET is sent to the URL set above with an empty string as its argument.
                responseVo = restManager.getForObject<AuthAccessResponseVo>("");
                if (responseVo != null)
                {
                    responseXml = StringUtil.getSerializedXml(typeof(AuthAccessResponseVo), responseVo);
                    responseXml = cleanReqResponse(responseXml);
                    logger.info("MCEAuthRestProxyImpl.getCredentialingAccessToken Response received");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCEAuthRestProxyImpl.getCredentialingAccessToken(). Exception: " + e, e);
                masterDto.FailureReason = e.ToString();
                masterDto.ReturnStatus = "-1";
            }
            finally
            {
                masterDto.ResponseXml = responseXml;
                _UICMasterDao.UpdateUICMaster(masterDto);
                logger.debug("Exiting MCEAuthRestProxyImpl.getCredentialingAccessToken()");
            }
            return responseVo;
        }
        
		private string GetMCEAuthServiceClientSecretKey()
        {
            // The secret is decrypted on every call, not held in a field.
            return _appUtil.getPasswordDecrypted(UtilSettings.MCEAuthServiceSecretKey, new DateTime(2001, 1, 1), "");
        }

        private string cleanReqResponse(string xml)
        {
            // Matches a default or prefixed namespace declaration with its leading whitespace, for
            // example ` xmlns:xsi="abc"` or ` xmlns = "abc"`.
            string reg1 = "\\s+xmlns\\s*(:\\w+)?\\s*=\\s*\\\"(?<url>[^\\\"]*)\\\"";
            MatchCollection matches = Regex.Matches(xml, reg1);
            foreach (Match m in matches)
            {
                // Replace removes every occurrence of the matched text at once, so a declaration
                // that repeats is gone after its first match and later identical matches change
                // nothing.
                xml = xml.Replace(m.ToString(), "");
            }
            return xml;
        }
    }
}
