/*
 * Sends a request XML string and a transaction code to the VELLENO connector service through a WCF
 * client and returns the reply text after some string clean-up. CallVELLENO first turns every
 * self-closing tag into an open/close pair with modifyXmlForEmptyTag. It then builds the client:
 * an https endpoint gets an explicit transport-secured binding with chain-trust validation, and
 * any other endpoint gets the default client plus the process-wide validation callback. When the
 * code table has the token row, CallVELLENO adds an encrypted value, calls the service and waits
 * for the reply. Exceptions inside its try block are logged and added to appErrors, and null is
 * returned; the client is closed or aborted in every case.
 */
using System;
using System.Linq;
using System.Web;
using System.Net;
using System.ServiceModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Security.Cryptography.X509Certificates;
using Utility.Standard.Util;
using System.ServiceModel.Security;
using Unity.Injection;
using ZenleVik;
using VELLENOProxy;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service.Impl
{
    /// <summary>
    /// Sends request XML to the VELLENO connector service and returns the cleaned reply text. Failures
    /// during the call are added to appErrors and null is returned.
    /// </summary>
    public class OutputHandlerImpl : OutputHandler
    {
        /// <summary>
        /// Injected through the constructor and used only to look up the token row that feeds the
        /// encrypted request argument.
        /// </summary>
        private readonly CodeTableDao _CodeTableDao;
        /// <summary>
        /// Supplies the availability flag that is logged and sent to the service as request.arg4.
        /// </summary>
        private readonly IUtilSettings _utilSettings;
        private AppLogger logger = new AppLogger(typeof(OutputHandlerImpl));

        public OutputHandlerImpl(CodeTableDao codeTableDao, IUtilSettings utilSettings)
        {
            _CodeTableDao = codeTableDao;
            _utilSettings = utilSettings;
        }

        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None. It is held in one static
        /// field so the same delegate instance can be removed and re-added.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = delegate (object sender1,
            X509Certificate certificate, X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };

        /// <summary>
        /// Registers the https certificate validation callback.
        /// </summary>
        public static void BypassCertificateError()
        {
            // Adds to a process-wide handler list, so it affects every ServicePointManager
            // connection; it is removed first, so repeated calls keep one handler. It accepts a certificate only when
            // there are no policy errors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            System.Net.ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }

        /// <summary>
        /// Used on the https path only: the server certificate must chain to a trusted root, but
        /// revocation is not checked.
        /// </summary>
        private static void BypassCertificateError(ConnectorWebServiceDelegateClient client)
        {
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = X509RevocationMode.NoCheck
            };
        }

        /// <summary>
        /// Call VELLENO and handle response
        /// </summary>
        /// <param name="tranction">transaction code</param>
        /// <param name="inputResource">request xml</param>
        /// <returns></returns>
        public string CallVELLENO(String tranction, String inputResource, AppErrors appErrors)
        {
            // A null inputResource makes modifyXmlForEmptyTag throw before the try block, so that
            // failure propagates to the caller instead of going into appErrors.
            this.logger.debug("Entering OutputHandlerImpl.callVELLENO()");

            //Modify xml if there are any empty tags
            inputResource = this.modifyXmlForEmptyTag(inputResource);

            logger.info("Input resource:" + inputResource);

            logger.info("Start time: " + System.DateTime.Now.ToString());
            logger.info("IsVELLENOAvailable: " + this._utilSettings.IsVELLENOAvailable);

            string stringresult = null;
            ConnectorWebServiceDelegateClient client = null;
            try
            {
                Constants.AppUtil.ApplyTLS1Configuration();
                // Turns off the 100-Continue handshake for ServicePointManager connections
                // process-wide, so the request body is sent without first waiting for an interim
                // response.
                System.Net.ServicePointManager.Expect100Continue = false;

                string VELLENOEndPoint = Constants.AppSettings.EndPointAEndpointAddress_VELLENOProxyURL;
                // Only the "https" check decides between the explicit transport binding and the
                // default client configuration.
                if (StringUtil.contains(VELLENOEndPoint, "https"))
                {
                    try
                    {
                        var endpoint = new EndpointAddress(new Uri(VELLENOEndPoint));
                        // Buffer, quota and message sizes are raised to Int32.MaxValue so large
                        // replies are not rejected by the default limits.
                        BasicHttpBinding basicHttpBinding2 = new BasicHttpBinding()
                        {
                            MaxBufferSize = Int32.MaxValue,
                            ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                            MaxReceivedMessageSize = 2147483647,
                            AllowCookies = true
                        };
                        // Transport mode means TLS on the connection with no client credential,
                        // which matches the None credential type set next.
                        basicHttpBinding2.Security.Mode = BasicHttpSecurityMode.Transport;
                        basicHttpBinding2.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                        client = new ConnectorWebServiceDelegateClient(basicHttpBinding2, endpoint);
                        BypassCertificateError(client);
                    }
                    catch (Exception e)
                    {
                        // The error is recorded and null is returned without calling the service.
                        logger.fatal("Exception in OutputHandlerImpl.callVELLENO(): for secure url" + e.Message, e);
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1307, new string[] { "VELLENO", e.Message }));
                        return null;
                    }
                }
                else
                {
                    client = new ConnectorWebServiceDelegateClient();
                    client.Endpoint.Address = new EndpointAddress(VELLENOEndPoint);
                    // The parameterless overload changes the global ServicePointManager callback,
                    // not just this client.
                    BypassCertificateError();
                }

                callMFConnectMgrRequest request = new callMFConnectMgrRequest();
                request.arg0 = inputResource;
                request.arg1 = tranction;

                //Not applicable VELLENO will the the one setting the correct asp and window no
                request.arg2 = null;
                request.arg3 = null;
                // The availability flag goes to the service as it is and is also written to the
                // log above.
                request.arg4 = _utilSettings.IsVELLENOAvailable;

                // When the row is missing, arg5 keeps the value the request object was constructed
                // with and the call still goes ahead.
                CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode("ENCKEY", "TOKEN");
                if (codeTableDto != null) // can be null
                {
                    String token = codeTableDto.TableE;

                    DateTime dtime = Constants.AppUtil.getCanadianTime();

                    String velleno = Constants.IrpSettings.EnvironmentVariable + "CELTICENC";

                    logger.info("Deployment variable: " + velleno);
                    // The token is stored as Base64 and decoded to bytes. It is then passed with
                    // the environment-prefixed name and the current time from getCanadianTime to
                    // EncryptData, using the default encryption type.
                    request.arg5 = ZenleVik.ZenleVik.EncryptData(Constants.DefaultEncryptionType, new Utility.Standard.Util.Base64Decoder().GetDecoded(token), velleno, dtime);
                }
                // Blocking on .Result makes the call synchronous; a failure surfaces as an
                // AggregateException that the catch below records.
                callMFConnectMgrResponse response = client.callMFConnectMgrAsync(request.arg0, request.arg1, request.arg2, request.arg3, request.arg4, request.arg5).Result;

                // If the service returns null, the Replace below throws, and the catch turns that
                // into an app error with a null result.
                stringresult = response.@return;

                // Removes every asterisk anywhere in the reply, including inside element values.
                stringresult = stringresult.Replace("*", "");

                // Need to remove the ending junk , sometime received 
                //<?xml    version = "1.0" encoding = "UTF-8" ?></IRPResponse> ;
                stringresult = stringresult.Replace(">?<", "><");
                // Replace String
                stringresult = stringresult.Replace("String", "");
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in OutputHandlerImpl.callVELLENO():" + e.Message, e);
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1307, new string[] { "VELLENO", e.Message }));
            }

            finally
            {
                if (client != null)
                {
                    // A faulted WCF channel cannot be closed cleanly, because Close would throw,
                    // so it is aborted instead.
                    if (client.State == CommunicationState.Faulted)
                        client.Abort();
                    else
                        client.Close();
                }
            }
            logger.info("Response xml:" + stringresult);

            logger.info("End time: " + System.DateTime.Now.ToString());
            this.logger.debug("Exiting OutputHandlerImpl.callVELLENO()");
            // Null when a catch ran, because stringresult is assigned only after a successful
            // call.
            return stringresult;
        }

        /// <summary>
        /// Modify Xml when there are any empty tags
        /// </summary>
        /// <param name="xml">xml</param>
        /// <returns>modified Xml</returns>
        private String modifyXmlForEmptyTag(String xml)
        {
            // Each pass expands the first remaining "/>" until none is left. For example, <A><B
            // x="1"/></A> becomes <A><B x="1"></B></A>, and <C /> becomes <C></C>.
            bool isLoop = true;

            while (isLoop)
            {
                isLoop = false;
                int id = xml.IndexOf("/>");

                if (id > -1)
                {
                    isLoop = true;
                    // Finds the last "<" before the "/>", which starts the tag being closed.
                    int idSec = xml.Substring(0, id).LastIndexOf("<");
                    // Keeps only the first whitespace-separated word after "<", which drops any
                    // attributes, so <B x="1" gives B.
                    String tagName = xml.Substring(idSec + 1, id - idSec - 1).Trim().Split()[0];
                    // Trimming before appending ">" also removes the space in "<C />", giving
                    // <C></C>.
                    xml = xml.Substring(0, id).Trim() + "></" + tagName.Trim() + ">" + xml.Substring(id + 2);
                }
            }
            return xml;
        }
    }
}
