/*
 * Calls an external registrant enquiry, a CVOR enquiry and a postal-code lookup service, turning
 * their replies into DTOs or per-address errors. Both enquiry methods follow one sequence: build
 * request XML with a parser from VELLENOServiceFactory, insert an audit row through the UIC master
 * DAO, send the request through the output handler, parse a non-null reply, then update the same
 * row with the reply. getRegistrantInfo also checks the parsed registrant's CVOR status through
 * validateCVORStatus. validateAddressPCLookup sends only Canadian addresses and maps the replies
 * back to one AppErrors per input address. Each public method catches exceptions, logs them, and
 * reports through AppErrors or a default result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.LCS;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;

namespace GenOutBound.VELLENO.service.impl
{
    public class VELLENOServiceImpl : VELLENOService
    {
        private AppLogger logger = new AppLogger(typeof(VELLENOServiceImpl));

        /// <summary>
        /// Returns the parsed registrant, or null in three cases: no reply, no result from the
        /// parser, or a caught exception. In the last case IRPGEN309 naming VRSX50REGENQUIRY is
        /// added to appErrors.
        /// </summary>
        public LcsRegDto getRegistrantInfo(int rin, string dl, AppErrors appErrors, Constants.MessageType messageType)
        {
            logger.debug("Entering VELLENOServiceImpl.getRegistrantInfo() ");
            logger.info("Transaction Name: E5");
            GenUtil.Util.SessionContext sessionContext = UtilSettings.SessionContext;
            LcsRegDto lcsRegDto = null;
            // Never changed below, so validateCVORStatus called from here always labels its
            // message with the ACCOUNT resource.
            bool boolValidateEntity = true;
            try
            {
                string requestXml = VELLENOServiceFactory.getVELLENOParserReg().convertToXmlVRSX50REGENQUIRY(rin, dl);

                GenUtil.Dto.UICMasterDto uicmasterDto = new GenUtil.Dto.UICMasterDto();
                uicmasterDto.WorkStation = UtilSettings.SessionContext.WorkstationId;
                uicmasterDto.InterfaceType = GenUtil.Util.Interface.VELLENO; ;
                uicmasterDto.Operation = GenUtil.Util.InterfaceOperations.getRegistrantInfo;
                uicmasterDto.RequestXml = requestXml;
                uicmasterDto.LastUpdTs = System.DateTime.Now;
                uicmasterDto.LastUpdUser = sessionContext.UserId;
                uicmasterDto.WorkStation = sessionContext.WorkstationId;
                uicmasterDto.OfficeId = sessionContext.OfficeId;

                // The row is inserted before the remote call. The request is therefore on record
                // even when a later step throws and the update below is skipped.
                GenDataLayer.Dao.GenDaoFactory.getUICMasterDao().InsertUICMaster(uicmasterDto);

                // appErrors is passed through to the output handler together with the transaction
                // code; a null reply skips parsing but is still stored on the row.
                string responseXml = VELLENOServiceFactory.getOutputHandler().callVELLENO("VRSX59", requestXml, appErrors);

                if (responseXml != null)
                {
                    lcsRegDto = VELLENOServiceFactory.getVELLENOParserReg().convertXmlToLcsRegDto(responseXml, appErrors);
                    // The CVOR check is skipped for a name-change supplement, for a null result,
                    // when the registrant's CvorInd is false, or when the caller asked to ignore
                    // messages.
                    if (sessionContext.IrpFunction != GenUtil.Util.SupplementTypes.NAME_CHANGE && lcsRegDto != null && lcsRegDto.CvorInd && messageType != Constants.MessageType.IGNOREMESSAGE)
                    {
                        appErrors.addAppErrors(validateCVORStatus(lcsRegDto.LcsCvorDto, messageType, boolValidateEntity));
                    }
                }
                // A null reply is stored as null, so a row without ResponseXml marks a call that
                // returned nothing.
                uicmasterDto.ResponseXml = responseXml;

                GenDataLayer.Dao.GenDaoFactory.getUICMasterDao().UpdateUICMaster(uicmasterDto);
                logger.info(AppUtil.InvokeMethods(lcsRegDto));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getRegistrantInfo():" + ex.Message, ex);
                appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN309, new string[] { "VRSX50REGENQUIRY", ex.Message }));
            }
            logger.debug("Exiting VELLENOServiceImpl.getRegistrantInfo() ");
            return lcsRegDto;
        }

        /// <summary>
        /// Uses the same insert, call, parse and update sequence as getRegistrantInfo, without any
        /// CVOR status check. Errors reported in the reply come back through appErrors. A thrown
        /// exception is reported as IRPGEN309 naming VRSX50CVORENQUIRY, and null is returned.
        /// </summary>
        public LcsCvorDto getCvorInfo(int rin, string dl, AppErrors appErrors)
        {
            logger.debug("Entering VELLENOServiceImpl.getCvorInfo() ");
            logger.info("Transaction Name: E22");
            GenUtil.Util.SessionContext sessionContext = UtilSettings.SessionContext;
            LcsCvorDto lcsCvorDto = null;
            try
            {
                string requestXml = VELLENOServiceFactory.getVELLENOParserCvor().convertToXmlVRSX50CVORENQUIRY(rin, dl);

                GenUtil.Dto.UICMasterDto uicmasterDto = new GenUtil.Dto.UICMasterDto();
                uicmasterDto.WorkStation = UtilSettings.SessionContext.WorkstationId;
                uicmasterDto.InterfaceType = GenUtil.Util.Interface.VELLENO; ;
                uicmasterDto.Operation = GenUtil.Util.InterfaceOperations.getCvorInfo;
                uicmasterDto.RequestXml = requestXml;
                uicmasterDto.LastUpdTs = System.DateTime.Now;
                uicmasterDto.LastUpdUser = sessionContext.UserId;
                uicmasterDto.WorkStation = sessionContext.WorkstationId;
                uicmasterDto.OfficeId = sessionContext.OfficeId;

                GenDataLayer.Dao.GenDaoFactory.getUICMasterDao().InsertUICMaster(uicmasterDto);

                string responseXml = VELLENOServiceFactory.getOutputHandler().callVELLENO("VRSX50", requestXml, appErrors);

                if (responseXml != null)
                {
                    lcsCvorDto = VELLENOServiceFactory.getVELLENOParserCvor().convertXmlToLcsCvorDto(responseXml, appErrors);
                }
                uicmasterDto.ResponseXml = responseXml;

                GenDataLayer.Dao.GenDaoFactory.getUICMasterDao().UpdateUICMaster(uicmasterDto);
                logger.info(AppUtil.InvokeMethods(lcsCvorDto));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOServiceImpl.getCvorInfo():" + ex.Message, ex);
                appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN309, new string[] { "VRSX50CVORENQUIRY", ex.Message }));
            }
            logger.debug("Exiting VELLENOServiceImpl.getCvorInfo() ");
            return lcsCvorDto;
        }

        /// <summary>
        /// Returns true only when both trimmed names are equal under ordinal, case-sensitive
        /// comparison. Any exception, such as a null name or a null bussClient, is logged and the
        /// method returns false.
        /// </summary>
        public bool checkingwithLcssystemForBusinessName(EntClientDto entclientDto, LcsRegDto lcsRegDto)
        {
            logger.debug("Entering VELLENOServiceImpl.checkingwithLcssystemForBusinessName() ");
            AppErrors appErrors = new AppErrors();
            bool isNameChange = false;
            try
            {

                if (lcsRegDto.Name.Trim() == entclientDto.bussClient.BussName.Trim())
                {
                    isNameChange = true;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOServiceImpl.checkingwithLcssystemForBusinessName():" + ex.Message, ex);
                appErrors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages(GenUtil.IRPConstants.ErrorMessages.IRPGEN309, new string[] { "VRSX17PLATEDENIALUPDATE", ex.Message }));
            }
            logger.debug("Exiting VELLENOServiceImpl.checkingwithLcssystemForBusinessName() ");
            return isNameChange;
        }

        /// <summary>
        /// Returns one AppErrors per input address, in input order, empty when the address passed
        /// or was not Canadian. If an exception occurs, the list may be short and ends with an
        /// entry holding the IRPGEN309 error.
        /// </summary>
        public List<AppErrors> validateAddressPCLookup(List<AddressDto> addressDtos)
        {
            logger.debug("Entering VELLENOServiceImpl.validateAddressPCLookup() ");
            logger.info("Transaction Name: PCLookUp");
            AppErrors appErrors = new AppErrors();
            GenUtil.Util.SessionContext sessionContext = UtilSettings.SessionContext;
            List<AppErrors> appErrorsList = new List<AppErrors>();
            // pcl is the client used for the call; client is only read for its configured endpoint
            // address, and both are closed in finally.
            PCLookupProxy.PCLookupClient pcl = null;
            PCLookupProxy.PCLookupClient client = new PCLookupProxy.PCLookupClient();
            try
            {
                // TLS settings are applied from the UtilSettings flag before the client used for
                // the call is built.
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                string requestsAdd = Convert.ToString(client.Endpoint.Address);
                // An address containing "https" gets a client built in code with transport
                // security, no client credential and maximum message and reader sizes. Any other
                // address gets a client with the configured binding, pointed at the same address.
                if (StringUtil.contains(requestsAdd, "https"))
                {
                    try
                    {
                        EndpointAddress ep = new System.ServiceModel.EndpointAddress(new Uri(requestsAdd));
                        pcl = new PCLookupProxy.PCLookupClient(new BasicHttpBinding()
                        {
                            MaxBufferSize = int.MaxValue,
                            ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                            MaxReceivedMessageSize = 2147483647,
                            AllowCookies = true,
                            Security =
                                 {
                                        Mode = BasicHttpSecurityMode.Transport,
                                        Transport =
                                        {
                                            ClientCredentialType = HttpClientCredentialType.None
                                        }

                                 }
                        }, ep);
                        // The https client gets chain-trust certificate validation with online
                        // revocation checking from the helper below.
                        BypassCertificateError(pcl);
                    }
                    catch (Exception ex)
                    {
                        // If building the https client fails, pcl stays null. The call below then
                        // throws, and the outer catch appends this same appErrors, now holding
                        // both messages, to the result.
                        logger.fatal("Exception in VELLENOInterfaceImpl.ValidateAddressPCLookup(): for secure url: " + ex.Message, ex);
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN307, new string[] { "PCLookup", ex.Message }));
                    }
                }
                else
                {
                    pcl = new PCLookupProxy.PCLookupClient();
                    pcl.Endpoint.Address = new System.ServiceModel.EndpointAddress(requestsAdd);
                    AppUtil.BypassCertificateError();
                }

                List<AddressDto> addressDtosCanada = new List<AddressDto>();
                for (int k = 0; k < addressDtos.Count; k++)
                {
                    // Spaces are removed from each ZIP on the caller's own objects before
                    // filtering, so the caller sees the change; a null ZIP throws into the outer
                    // catch.
                    addressDtos[k].ZIP = addressDtos[k].ZIP.Replace(" ", "");
                }
                addressDtosCanada = (from a in addressDtos where a.Country == "CA" select a).ToList<AddressDto>();
                // Requests follow the order of the Canadian addresses, and the response mapping
                // below relies on that order.
                string[] requests = (from a in addressDtosCanada select convertAddressToString(a)).ToArray();
                logger.info("Calling PC Lookup");
                logger.info("Request:" + AppUtil.InvokeMethods(addressDtosCanada));

                // The call goes through pcl, the client chosen above, with one string per Canadian
                // address.
                PCLookupProxy.PcGenericResponse[] responses = pcl.validateMailAddresses(requests);

                logger.info("Response:" + AppUtil.InvokeMethods(responses));

                // When the reply count equals the input count, replies are paired with addresses
                // by position without checking country.
                if (responses.Length == addressDtos.Count)
                {
                    foreach (PCLookupProxy.PcGenericResponse response in responses)
                    {
                        AppErrors appErrorsEach = new AppErrors();
                        if (!StringUtil.equalsIgnoreCase(response.status, "OK"))
                        {
                            // A status other than OK, compared without case, adds IRPGEN305
                            // formatted with the error code and the localized text from
                            // getPCLookUpMessage.
                            appErrorsEach.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN305), new string[] { response.errCode, getPCLookUpMessage(response.errCode, response.errMsg, sessionContext.getUserLanguagePref()) }));
                        }
                        appErrorsList.Add(appErrorsEach);
                    }
                }
                else
                {
                    // counter walks the replies and advances only on Canadian addresses. For input
                    // [CA, US, CA] with two replies, entries 0 and 2 use replies 0 and 1, and
                    // entry 1 stays empty.
                    int counter = 0;
                    for (int i = 0; i < addressDtos.Count; i++)
                    {
                        AppErrors appErrorsEach = new AppErrors();
                        if (addressDtos[i].Country == "CA")
                        {
                            if (!StringUtil.equalsIgnoreCase(responses[counter].status, "OK"))
                            {
                                appErrorsEach.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN305), new string[] { responses[counter].errCode, getPCLookUpMessage(responses[counter].errCode, responses[counter].errMsg, sessionContext.getUserLanguagePref()) }));
                            }
                            appErrorsList.Add(appErrorsEach);
                            counter++;
                        }
                        else
                        {
                            appErrorsList.Add(appErrorsEach);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching VELLENOServiceImpl.validateAddressPCLookup(): [Data:" + AppUtil.InvokeMethods(addressDtos) + "]" + ex.Message, ex);
                appErrors.addAppError(UtilSettings.ApplicationMessages(IRPConstants.ErrorMessages.IRPGEN309, new string[] { "PCLOOKUP", ex.Message }));
                appErrorsList.Add(appErrors);
            }
            finally
            {
                // Both clients are closed even after a failure; CloseClient returns at once for a
                // null pcl.
                CloseClient(pcl);
                CloseClient(client);
            }
            logger.debug("Exiting VELLENOServiceImpl.validateAddressPCLookup() ");
            return appErrorsList;
        }

        /// <summary>
        /// Closes the client, or aborts it when it is faulted or cannot be closed.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            if (client == null)
            {
                return;
            }
            try
            {
                // Close on a faulted channel throws, so faulted clients are aborted directly, and
                // Abort is also the fallback when Close fails for any other reason.
                if (client.State == CommunicationState.Faulted)
                {
                    client.Abort();
                }
                else
                {
                    client.Close();
                }
            }
            catch (Exception)
            {
                client.Abort();
            }
        }

        /// <summary>
        /// Sets the server certificate validation for the secure endpoint.
        /// </summary>
        /// <param name="client"></param>
        private static void BypassCertificateError(PCLookupProxy.PCLookupClient client)
        {
            // The server certificate must chain to a trusted root, and revocation is checked
            // online. This applies only to the https client; the plain branch calls
            // AppUtil.BypassCertificateError instead.
            client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust,
                RevocationMode = X509RevocationMode.Online
            };
            
        }

        /// <summary>
        /// Maps a lookup error code to fixed English or French text, with French when the user's
        /// preference equals FRENCH ignoring case. Any code not in the eleven-entry table returns
        /// the service's own message, and the table is rebuilt on every call.
        /// </summary>
        private string getPCLookUpMessage(string errorCode, string errorMessageFromPCLookup, string userPreferLanguage)
        {
            List<Tuple<string, string, string>> pcLookUpErrorMessage = new List<Tuple<string, string, string>>();
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40006", "Invalid Postal Code", "Code postal non valide"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40007", "Unknown Postal Code", "Code postal inconnu"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40008", "Invalid Address", "Adresse non valide"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40009", "Invalid Address Number", "Numéro d'adresse non valide"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40010", "Different Route Number", "Numéro de route différent"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40011", "Different Route Type", "Type de route différent"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40012", "Different Box Number", "Numéro de case postale différent"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40013", "Different Delivery Installation Name", "Nom d'installation de livraison différent"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40014", "Different Delivery Installation Type", "Type d'installation de livraison différent"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40015", "Different Street Number Suffix", "Suffixe de l'adresse municipale différent"));
            pcLookUpErrorMessage.Add(new Tuple<string, string, string>("40016", "Different Street Number", "Numéro de rue différent"));

            // Any and First use the same case-insensitive match, so First always finds the entry
            // that Any confirmed.
            if (pcLookUpErrorMessage.Any(a => StringUtil.equalsIgnoreCase(a.Item1, errorCode)))
            {
                Tuple<string, string, string> result = pcLookUpErrorMessage.First(a => StringUtil.equalsIgnoreCase(a.Item1, errorCode));

                if (StringUtil.equalsIgnoreCase(userPreferLanguage, Constants.LanguagePreferences.FRENCH))
                {
                    return result.Item3;
                }
                else
                {
                    return result.Item2;
                }

            }
            else
            {
                return errorMessageFromPCLookup;
            }

        }

        /// <summary>
        /// Joins the fields with ", " and omits Line2 when it is empty. Line1 "A", empty Line2,
        /// city "B", JUR "C" and ZIP "D" give "A, B, C, D". A failure is logged and rethrown
        /// wrapped.
        /// </summary>
        private string convertAddressToString(AddressDto addressDto)
        {
            logger.debug("Entering VELLENOServiceImpl.convertAddressToString() ");
            StringBuilder addressString = new StringBuilder();
            try
            {
                addressString.Append(addressDto.Line1);
                if (!StringUtil.isEmpty(addressDto.Line2))
                {
                    addressString.Append(", " + addressDto.Line2);
                }
                addressString.Append(", " + addressDto.CityDesc);
                addressString.Append(", " + addressDto.JUR);
                addressString.Append(", " + addressDto.ZIP);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VELLENOServiceImpl.convertAddressToString():" + ex.Message, ex);
                throw new Exception("Exception in VELLENOServiceImpl.convertAddressToString():" + ex.Message, ex);
            }
            logger.debug("Exiting VELLENOServiceImpl.convertAddressToString() ");
            return addressString.ToString();
        }

        /// <summary>
        /// Returns a new AppErrors holding at most one message. IRPCVOR02 is added when there is no
        /// CVOR record. Otherwise IRPCVOR01 is added only when a problem is found and messageType
        /// is EROORMESSAGE, INFOMESSAGE or OVERRIDE; other message types add nothing.
        /// </summary>
        private AppErrors validateCVORStatus(LcsCvorDto lcsCvorDto, Constants.MessageType messageType, bool isItAccountCVOR)
        {
            AppErrors appErrors = new AppErrors();
            bool boolIsStatusCvorIssue = false;
            if (lcsCvorDto != null)
            {
                // A problem is a trimmed CvorStatus of N, E, C or T in any case. Failing that, it
                // is a non-blank SanctionDesc or a trimmed SafetyRating of exactly UN, compared
                // case-sensitively.
                if (lcsCvorDto.CvorStatus != null && StringUtil.equalsIgnoreCaseOr(lcsCvorDto.CvorStatus.Trim(), new string[] { "N", "E", "C", "T" }))
                {
                    boolIsStatusCvorIssue = true;
                }
                else if (StringUtil.isNotBlank(lcsCvorDto.SanctionDesc) || (lcsCvorDto.SafetyRating != null && lcsCvorDto.SafetyRating.Trim().Equals("UN")))
                {
                    boolIsStatusCvorIssue = true;
                }
            }
            else
            {
                // With no record there is nothing to flag, so only IRPCVOR02 is added and the
                // message type is not consulted.
                appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR02), new string[] { }));
            }
            if (boolIsStatusCvorIssue)
            {
                // All three branches format the same IRPCVOR01 text with the label, RIN, CVOR
                // status, safety rating and sanction. They differ only in how the message is
                // added: as a plain string, as an AppError built with false, or as an OVERRIDE
                // CVOR AppError built with true, true.
                if (messageType == Constants.MessageType.EROORMESSAGE)
                {
                    // isItAccountCVOR picks the ACCOUNT or VEHICLE_CARRRIER resource as the label
                    // placed before the RIN.
                    if (isItAccountCVOR)
                    {
                        appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR01), new string[] { AppUtil.getResource(AppUtil.ResourceKeys.ACCOUNT) + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc }));
                    }
                    else
                    {
                        appErrors.addAppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR01), new string[] { AppUtil.getResource(AppUtil.ResourceKeys.VEHICLE_CARRRIER) + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc }));
                    }
                }
                else if (messageType == Constants.MessageType.INFOMESSAGE)
                {

                    if (isItAccountCVOR)
                    {
                        appErrors.addAppError(new AppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR01), new string[] { AppUtil.getResource(AppUtil.ResourceKeys.ACCOUNT) + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc }), false));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR01), new string[] { AppUtil.getResource(AppUtil.ResourceKeys.VEHICLE_CARRRIER) + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc }), false));
                    }
                }
                else if (messageType == Constants.MessageType.OVERRIDE)
                {
                    if (isItAccountCVOR)
                    {
                        appErrors.addAppError(new AppError("OVERRIDE CVOR", string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR01), new string[] { AppUtil.getResource(AppUtil.ResourceKeys.ACCOUNT) + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc }), true, true));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError("OVERRIDE CVOR", string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPCVOR01), new string[] { AppUtil.getResource(AppUtil.ResourceKeys.VEHICLE_CARRRIER) + " - " + lcsCvorDto.Rin.ToString(), lcsCvorDto.CvorStatus, lcsCvorDto.SafetyRating, lcsCvorDto.SanctionDesc }), true, true));
                    }
                }

            }
            return appErrors;
        }
    }
}
