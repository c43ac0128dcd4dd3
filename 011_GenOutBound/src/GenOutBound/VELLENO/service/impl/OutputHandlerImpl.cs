/*
 * Sends a request XML and a transaction code to the remote connector service through a WCF client,
 * and returns the reply as a cleaned-up string. callVELLENO first expands self-closing tags with
 * modifyXmlForEmptyTag. If the configured address contains "https", it builds a transport-secured
 * BasicHttpBinding client, and ApplyCertificateValidation adds chain-trust and online revocation
 * checks to it; otherwise it uses a client on the configured binding. It adds an encrypted token
 * when a code table row supplies one, strips marker text from the reply, and closes or aborts the
 * client at the end. Failures of the service call are logged and added to the passed AppErrors
 * instead of being thrown, and the method then returns null.
 */
using System;
using System.ServiceModel;
using GenUtil.Dto;
using GenUtil.Util;
using GenDataLayer.Dao;
using ZenleVik;
using GenOutBound.VELLENOProxy;

namespace GenOutBound.VELLENO.service.impl
{
    /// <summary>
    /// This class implements OutputHandler interface. It calls the VELLENO service and logs any error.
    /// </summary>
    public class OutputHandlerImpl : OutputHandler
    {
        private AppLogger logger = new AppLogger(typeof(OutputHandlerImpl));

        /// <summary>
        /// This method calls VELLENO service.
        /// </summary>
        /// <returns>string velleno response</returns>
        public string callVELLENO(string tranction, string inputResource, AppErrors appErrors)
        {
            logger.debug("Entering OutputHandlerImpl.callVELLENO()");
            // This runs before the try block, so a null inputResource throws from here to the
            // caller instead of being recorded in appErrors.
            inputResource = modifyXmlForEmptyTag(inputResource);
            logger.info("Input resource:" + inputResource);
            logger.info("Start time: " + System.DateTime.Now.ToString());
            logger.info("IsVELLENOAvailable: " + UtilSettings.IsVELLENOAvailable);

            // This stays null unless the service call and the reply clean-up both succeed, so it
            // is what the method returns after a recorded failure.
            string thirdPartyResultObj = null;
            ConnectorWebServiceDelegateClient client = null;
            // This client is used only to read the endpoint address from the default
            // configuration; the client that makes the call is built separately below.
            ConnectorWebServiceDelegateClient serviceClient = new ConnectorWebServiceDelegateClient();

            try
            {
                //Determine whether tls1.2 be applied for im service
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == GenUtil.Util.Constants.YES ? true : false);

                // The address is read as text, and the scheme test below is a substring check on
                // it, so any address containing "https" takes the secured branch.
                string vellenoURL = Convert.ToString(serviceClient.Endpoint.Address);
                // An explicit call to use HTTPS
                if (StringUtil.contains(vellenoURL, "https"))
                {
                    // A failure here is recorded in appErrors but not rethrown. The client stays
                    // null, the default client below is used and the call still goes ahead, so a
                    // second error may be added if that call fails too.
                    try
                    {
                        EndpointAddress remoteAddressinsecure = new EndpointAddress(new Uri(vellenoURL));
                        // Buffer, message and reader limits are raised to their maximum so large
                        // replies are not rejected; Transport mode needs an HTTPS address and
                        // sends no client credential.
                        client = new ConnectorWebServiceDelegateClient(new BasicHttpBinding
                        {
                            MaxBufferSize = int.MaxValue,
                            ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                            MaxReceivedMessageSize = 2147483647,//max value of Int32
                            AllowCookies = true,
                            Security =
                           {
                              Mode = BasicHttpSecurityMode.Transport,
                              Transport =
                              {
                                 ClientCredentialType = HttpClientCredentialType.None
                              }
                           }
                        }, remoteAddressinsecure);
                        // This must run before the first call, because client credential settings
                        // cannot be changed once the channel factory has opened.
                        ApplyCertificateValidation(client);
                    }
                    catch (Exception exc)
                    {
                        logger.fatal("Exception in OutputHandlerImpl.callVELLENO(): for secure url" + exc.Message, exc);
                        appErrors.addAppError(UtilSettings.ApplicationMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN307, new String[] { "VELLENO", exc.Message }));
                    }
                }
                else
                {
                    // For other addresses the configured binding is kept, and only the address is
                    // set again from the same value.
                    client = new ConnectorWebServiceDelegateClient();
                    client.Endpoint.Address = new EndpointAddress(vellenoURL);
                }

                // The configured default endpoint and binding are used only when no client was
                // built above.
                if (client == null)
                {
                    client = new ConnectorWebServiceDelegateClient();
                }
                // The request object only collects the arguments; its fields are passed one by one
                // to callMFConnectMgr.
                callMFConnectMgrRequest connectMgrRequest = new callMFConnectMgrRequest();
                connectMgrRequest.arg0 = inputResource;
                connectMgrRequest.arg1 = tranction;
                connectMgrRequest.arg2 = null;
                connectMgrRequest.arg3 = null;
                connectMgrRequest.arg4 = UtilSettings.IsVELLENOAvailable;
                // When no ENCKEY/TOKEN row exists, arg5 keeps the value the new request object
                // starts with, and the call is made without a token.
                CodeTableDto token = GenDaoFactory.getCodeTableDao().getCodeTableDesc("ENCKEY", "TOKEN");
                if (token != null)
                {
                    string tok = token.TableE;
                    DateTime now = AppUtil.getCanadianTime();
                    string filter = IrpSettings.EnvironmentVariable + "CELTICENC";
                    // The stored token is Base64-decoded, then encrypted with an
                    // environment-specific filter name and the current time from
                    // AppUtil.getCanadianTime.
                    connectMgrRequest.arg5 = ZenleVik.ZenleVik.EncryptData(new GenUtil.Util.Base64Decoder().GetDecoded(tok), filter, now);
                }
                // A null reply makes the first Replace throw, and the outer catch records that
                // error, so the method then returns null.
                thirdPartyResultObj = client.callMFConnectMgr(connectMgrRequest.arg0, connectMgrRequest.arg1, connectMgrRequest.arg2, connectMgrRequest.arg3, connectMgrRequest.arg4, connectMgrRequest.arg5);
                // The clean-up removes every asterisk and turns ">?<" into "><", so "<A>?</A>"
                // becomes "<A></A>". It also removes the text String wherever it appears,
                // including inside element values.
                thirdPartyResultObj = thirdPartyResultObj.Replace("*", "");
                thirdPartyResultObj = thirdPartyResultObj.Replace(">?<", "><");
                thirdPartyResultObj = thirdPartyResultObj.Replace("String", "");

            }
            catch (Exception exc)
            {
                logger.fatal("Exception in OutputHandlerImpl.callVELLENO():" + exc.Message, exc);
                appErrors.addAppError(UtilSettings.ApplicationMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN307, new String[] { exc.Message }));
            }
            finally
            {
                // Close can throw when the channel is faulted; Abort then tears the channel down,
                // so clean-up exceptions do not escape the method.
                if (client != null)
                {
                    try
                    {
                        client.Close();
                    }
                    catch (Exception)
                    {
                        client.Abort();
                    }
                }
            }

            logger.info("Response xml:" + thirdPartyResultObj);
            logger.info("End time: " + System.DateTime.Now.ToString());
            logger.debug("Exiting OutputHandlerImpl.callVELLENO()");
            return thirdPartyResultObj;
        }

        /// <summary>
        /// Requires the server certificate to chain to a trusted root and checks its revocation
        /// status online; it affects only the client it is applied to.
        /// </summary>
        private static void ApplyCertificateValidation(ConnectorWebServiceDelegateClient client)
        {
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication =
                        new System.ServiceModel.Security.X509ServiceCertificateAuthentication
                        {
                            CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.ChainTrust,
                            RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.Online
                        };
        }

        // Rewrites each self-closing tag as an opening and a closing tag.
        private string modifyXmlForEmptyTag(string xml)
        {
            // Each pass removes one "/>", so the loop ends once none remain; for example "<R><A
            // x='1' /><B/></R>" takes two passes.
            bool found = true;
            while (found)
            {
                found = false;
                int pos = xml.IndexOf("/>");
                if (pos > -1)
                {
                    found = true;
                    // Each pass rewrites the first "/>" using the nearest preceding "<"; for
                    // example "<A/>" becomes "<A></A>". Attributes inside such a tag are kept
                    // out of the closing tag.
                    int startPos = xml.Substring(0, pos).LastIndexOf("<");
                    // The text between "<" and "/>" is trimmed and split on whitespace, and the
                    // first word is kept, so "A x='1' " gives "A".
                    String tagName = xml.Substring(startPos + 1, pos - startPos - 1).Trim().Split()[0];
                    // Trim drops the space before "/>" but also any leading whitespace of the
                    // whole text, so "<A x='1' />" becomes "<A x='1'></A>".
                    xml = xml.Substring(0, pos).Trim() + "></" + tagName.Trim() + ">" + xml.Substring(pos + 2);
                }
            }
            return xml;
        }
    }
}
