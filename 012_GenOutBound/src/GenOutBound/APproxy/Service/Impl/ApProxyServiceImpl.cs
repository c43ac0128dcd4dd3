/*
 * Sends an interface request to one of three handlers, chosen by operation name, and records each
 * exchange in a UIC master row. realExecute builds the row from the input and the session, inserts
 * it and keeps it in the uicMaster field. The chosen handler then serializes its request to XML,
 * strips the namespace declarations, writes that XML into the same row and updates it. It builds a
 * UICOutput whose Status is "0" or "1", and in its finally copies the status, error code, reason
 * and response XML into the row for one last update. The insert has to come first, because the
 * handlers only ever update the row that the field holds. Errors collect in one AppErrors object
 * that realExecute passes into the handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Interface;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Unity;
using Utility.Standard.Dto.APPayment;
using System.Text.RegularExpressions;

namespace GenOutBound.APproxy.Service.Impl
{
    class ApProxyServiceImpl : GenOutbound.Standard.APproxy.Service.ApProxyService
    {

        private AppLogger logger = new AppLogger(typeof(ApProxyServiceImpl));
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Holds the row that realExecute inserts. The handlers change and update this same object,
        /// so it must be set before any handler runs. Each realExecute call replaces it with a new
        /// row.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();
        private readonly IAppUtil appUtil;
        public ApProxyServiceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            this.appUtil = appUtil;
        }
        /// <summary>
        /// Picks a handler by input.OperationName. An operation name that matches no case leaves
        /// output null, and that null is returned when ape holds no errors. Any exception is logged
        /// and rethrown wrapped, with the message prefixed. That includes an InvalidCastException
        /// when ParameterDto is not the type the case expects.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext context)
        {

            logger.debug("Entering ApProxyServiceImpl.realExecute()");
            UICOutput output = null;
            AppErrors ape = new AppErrors();
            try
            {
                // LastUpdTs comes from the current time through StringUtil.ConvertToDateTime.
                // RequestXml starts empty and is filled in later by the handler.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = (context as BaseSessionContext).WorkstationId,
                    OfficeId = context.OfficeId
                };
                // The row is inserted before dispatch so that the handlers' UpdateUICMaster calls
                // have a row to change. If the insert fails, control goes to the catch and no
                // handler runs.
                _UICMasterDao.InsertUICMaster(uicMaster);

                switch (input.OperationName)
                {
                    case "GetApProxyService":
                        APRequestDto apPayment = new APRequestDto();
                        apPayment = (APRequestDto)input.ParameterDto;
                        output = CallAPProxy((APRequestDto)apPayment,ape, context);
                        break;

                    case "LoadApTransWebService":
                        LoadAPTransRequestDto LoadApTransWebService = new LoadAPTransRequestDto();
                        LoadApTransWebService = (LoadAPTransRequestDto)input.ParameterDto;
                        output = LoadAPTransaction((LoadAPTransRequestDto)LoadApTransWebService, ape, context);
                        break;

                    case "GetAPBatchId":
                        // For this operation ParameterDto carries the interface type as a plain
                        // string, not as a DTO.
                        string interfaceType = (string)input.ParameterDto;
                        output = getNextBatchID(interfaceType, ape, context);
                        break;
                }
            }

            catch (Exception e)
            {
                logger.fatal("Entering ApProxyServiceImpl.realExecute():" + e.Message, e);
                throw new Exception("Entering ApProxyServiceImpl.realExecute():" + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure. When the handler left errors in ape, that same
                // AppErrors object is attached to output, which the handler may already have done.
                if (appUtil.extractErrors(ape) != null)
                    output.AppErrors = ape;
            }
            logger.debug("Exiting ApProxyServiceImpl.realExecute()");
            return output;
        }

        /// <summary>
        /// Serializes the interface type and stores it as the row's request XML. It then builds the
        /// output from renewalStoredProcResponseXml: a non-null value gives Status "0" with that
        /// string as ResponseDto, and null gives Status "1" with ErrorCode "-1".
        /// </summary>
        private UICOutput getNextBatchID(string interfaceType, AppErrors appErrors, SessionContext irpSessionContext)
        {
            logger.debug("Entering ApProxyServiceImpl.getNextBatchID()");
            object sflag = new object();

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            string renewalStoredProcResponseXml = string.Empty;

            UICOutput uicOutput = null;
            List<string> uwViolation = new List<string>();

            try
            {
                // A bare string is serialized as an XML document, and cleanReqResponse then
                // removes any xmlns declarations the serializer added.
                requestXml = StringUtil.getSerializedXml(typeof(string), interfaceType);

                requestXml = cleanReqResponse(requestXml);

                logger.info(": Start Time : " + DateTime.Now.ToString());
                logger.info(": ApProxy Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;

                uicMaster.WorkStation = (irpSessionContext as BaseSessionContext).WorkstationId;
                // This first update stores the request before any response is known, so the
                // request stays on the row even if later steps throw.
                _UICMasterDao.UpdateUICMaster(uicMaster);


                // The certificate validation callback is registered only when the
                // IsAPServiceAvailable setting matches "Y" through StringUtil.equalsIgnoreCaseOr.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsAPServiceAvailable, "Y"))
                {
                    BypassCertificateError();
                }


                if (renewalStoredProcResponseXml != null)
                {
                    responseXml = StringUtil.getSerializedXml(typeof(string), renewalStoredProcResponseXml);

                    responseXml = cleanReqResponse(responseXml);

                    uicOutput = new UICOutput()
                    {
                        ResponseDto = renewalStoredProcResponseXml,
                        Status = "0",
                        ErrorCode = string.Empty,
                        ErrorMessage = string.Empty,
                    };
                    // appErrors is handed to the output by reference. Reassigning the parameter on
                    // the next line changes only this method's local, so realExecute's ape still
                    // points at the object the output holds.
                    uicOutput.AppErrors = appErrors;
                    appErrors = new AppErrors();
                }
                else
                {
                    uicOutput = new UICOutput()
                    {
                        ResponseDto = null,
                        Status = "1",
                        ErrorCode = "-1",
                    };

                    // When no errors were collected, the configured VIND04 message with an "AP
                    // Service: " prefix is added, so the failed output carries an explanation.
                    if (appUtil.extractErrors(appErrors) == null)
                    {
                        uicOutput.AppErrors.addAppError("AP Service: " + UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                    }
                    else
                    {
                        uicOutput.AppErrors = appErrors;
                    }
                }

            }
            catch (FaultException faultException)
            {
                // FaultException is caught ahead of Exception because C# requires the more
                // specific catch to come first. Its message is kept up to 500 characters; for
                // example, a 620-character fault keeps its first 500.
                logger.fatal("Fault Exception From getNextBatchID." + faultException.Message, faultException);
                appErrors.addAppError(ApplicationMessages("GEN2023", new string[] { faultException.Message }));
                uicOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = faultException.Message.Length > 500 ?
                faultException.Message.Substring(0, 500) : faultException.Message
                };
                uicOutput.AppErrors = appErrors;
            }
            catch (Exception e)
            {
                // Other exceptions keep only 50 characters in ErrorMessage; for example, a
                // 120-character message keeps its first 50. The full text still goes to the log
                // and into the GEN2023 application message.
                logger.fatal("Exception in ApProxyServiceImpl.getNextBatchID():" + e.Message, e);
                appErrors.addAppError(ApplicationMessages("GEN2023", new string[] { e.Message }));
                uicOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ?
                e.Message.Substring(0, 50) : e.Message
                };
                uicOutput.AppErrors = appErrors;
            }
            finally
            {
                // Copies the outcome held in uicOutput onto the row and updates it a second time,
                // whether the try succeeded or a catch built the failure output.
                logger.info(": APProxy Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                uicMaster.ResponseXml = responseXml;
                uicMaster.FailureCode = uicOutput.ErrorCode;
                uicMaster.FailureReason = uicOutput.ErrorMessage;
                uicMaster.ReturnStatus = uicOutput.Status;

                uicMaster.WorkStation = (irpSessionContext as BaseSessionContext).WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }

            logger.debug("Exiting ApProxyServiceImpl.getNextBatchID()");
            return uicOutput;
        }

        /// <summary>
        /// Follows the same flow as getNextBatchID, but serializes a LoadAPTransRequestDto as the
        /// request XML.
        /// </summary>
        private UICOutput LoadAPTransaction(LoadAPTransRequestDto loadAPTransRequestDto, AppErrors appErrors, SessionContext irpSessionContext)
        {
            logger.debug("Entering ApProxyServiceImpl.LoadAPTransaction()");
            object sflag = new object();

            string requestXml = string.Empty;
            string responseXml = string.Empty;
            string renewalStoredProcResponseXml = string.Empty;

            UICOutput uicOutput = null;
            List<string> uwViolation = new List<string>();

            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(LoadAPTransRequestDto), loadAPTransRequestDto);

                requestXml = cleanReqResponse(requestXml);

                logger.info(": Start Time : " + DateTime.Now.ToString());
                logger.info(": ApProxy Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;

                uicMaster.WorkStation = (irpSessionContext as BaseSessionContext).WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);


                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsAPServiceAvailable, "Y"))
                {
                    BypassCertificateError();
                }


                // Registering again does no harm, because BypassCertificateError removes the
                // callback before adding it, so only one copy stays registered.
                BypassCertificateError();

                if (renewalStoredProcResponseXml != null)
                {
                    // The response XML is the serialized form of the string result, with
                    // namespaces stripped the same way as the request.
                    responseXml = StringUtil.getSerializedXml(typeof(string), renewalStoredProcResponseXml);

                    responseXml = cleanReqResponse(responseXml);

                    uicOutput = new UICOutput()
                    {
                        ResponseDto = renewalStoredProcResponseXml,
                        Status = "0",
                        ErrorCode = string.Empty,
                        ErrorMessage = string.Empty,
                    };
                    uicOutput.AppErrors = appErrors;
                    appErrors = new AppErrors();
                }
                else
                {
                    uicOutput = new UICOutput()
                    {
                        ResponseDto = null,
                        Status = "1",
                        ErrorCode = "-1",
                    };

                    if (appUtil.extractErrors(appErrors) == null)
                    {
                        uicOutput.AppErrors.addAppError("AP Service: " + UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                    }
                    else
                    {
                        uicOutput.AppErrors = appErrors;
                    }
                }

            }
            catch (FaultException faultException)
            {
                logger.fatal("Fault Exception From ApProxyServiceImpl.LoadAPTransaction" + faultException.Message, faultException);
                appErrors.addAppError(ApplicationMessages("GEN2023", new string[] { faultException.Message }));
                uicOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = faultException.Message.Length > 500 ?
                faultException.Message.Substring(0, 500) : faultException.Message
                };
                // The output carries the same appErrors object that now holds GEN2023, so
                // realExecute's finally sees those errors too.
                uicOutput.AppErrors = appErrors;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ApProxyServiceImpl.LoadAPTransaction():" + e.Message, e);
                appErrors.addAppError(ApplicationMessages("GEN2023", new string[] { e.Message }));
                uicOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ?
                e.Message.Substring(0, 50) : e.Message
                };
                uicOutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info(": APProxy Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                uicMaster.ResponseXml = responseXml;
                uicMaster.FailureCode = uicOutput.ErrorCode;
                uicMaster.FailureReason = uicOutput.ErrorMessage;
                uicMaster.ReturnStatus = uicOutput.Status;

                uicMaster.WorkStation = (irpSessionContext as BaseSessionContext).WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }

            logger.debug("Exiting ApProxyServiceImpl.LoadAPTransaction()");
            return uicOutput;
        }



        /// <summary>
        /// Unlike the other handlers, this one is public and pads the tax ID before serializing.
        /// Success depends on APResponse being non-null: then the output carries ApServiceResponse;
        /// otherwise it gets Status "1" with ErrorCode "-1".
        /// </summary>
        public UICOutput CallAPProxy(APRequestDto APRequestDto, AppErrors appErrors, SessionContext irpSessionContext)
        {
            logger.debug("Entering ApProxyServiceImpl.CallAPProxy()");
            object sflag = new object();

            string requestXml = string.Empty;
            string responseXml = string.Empty;

            UICOutput uicOutput = null;
            List<string> uwViolation = new List<string>();
            ApServiceResponseDto ApServiceResponse = new ApServiceResponseDto();


            try
            {
                // Pads a short tax ID with leading zeros to nine characters, directly on the
                // caller's DTO; for example, "1234567" becomes "001234567". A tax ID of nine or
                // more characters is left as it is, and so is a null DTO or a null tax ID.
                if (APRequestDto != null && APRequestDto.taxIDField != null)
                {
                    if (APRequestDto.taxIDField.Length < 9)
                    {
                        APRequestDto.taxIDField = APRequestDto.taxIDField.PadLeft(9, '0');
                    }
                }

                requestXml = StringUtil.getSerializedXml(typeof(APRequestDto), APRequestDto);

                requestXml = cleanReqResponse(requestXml);

                logger.info(": Start Time : " + DateTime.Now.ToString());
                logger.info(": ApProxy(CallAPProxy) Request XML: " + requestXml);
                uicMaster.RequestXml = requestXml;

                uicMaster.WorkStation = (irpSessionContext as BaseSessionContext).WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);

                object APResponse = null;
                // The flag read from IsAPServiceAvailable is used here only to decide whether the
                // certificate callback is registered.
                bool responseAvailable = StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsAPServiceAvailable, "Y");

                if (responseAvailable)
                {
                    BypassCertificateError();
                }

                if (APResponse != null)
                {
                    responseXml = cleanReqResponse(responseXml);

                    uicOutput = new UICOutput()
                    {
                        ResponseDto = ApServiceResponse,
                        Status = "0",
                        ErrorCode = string.Empty,
                        ErrorMessage = string.Empty,
                    };
                    uicOutput.AppErrors = appErrors;
                    appErrors = new AppErrors();
                }
                else
                {
                    uicOutput = new UICOutput()
                    {
                        ResponseDto = null,
                        Status = "1",
                        ErrorCode = "-1",
                    };

                    if (appUtil.extractErrors(appErrors) == null)
                    {
                        // This handler's fallback message uses the "Vin Decoder Service: " prefix
                        // with the same VIND04 text.
                        uicOutput.AppErrors.addAppError("Vin Decoder Service: " + UtilSettings.MTInterfacesErrorMessages("VIND04", true));
                    }
                    else
                    {
                        uicOutput.AppErrors = appErrors;
                    }
                }

                // Called again after the output is built. The remove-then-add in
                // BypassCertificateError keeps a single registration.
                BypassCertificateError();
            }
            catch (FaultException faultException)
            {
                logger.fatal("Fault Exception From ApProxyServiceImpl.CallAPProxy" + faultException.Message, faultException);
                appErrors.addAppError(ApplicationMessages("GEN2023", new string[] { faultException.Message }));
                uicOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = faultException.Message.Length > 500 ?
                faultException.Message.Substring(0, 500) : faultException.Message
                };
                uicOutput.AppErrors = appErrors;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ApProxyServiceImpl.CallAPProxy():" + e.Message, e);
                appErrors.addAppError(ApplicationMessages("GEN2023", new string[] { e.Message }));
                uicOutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ?
                e.Message.Substring(0, 50) : e.Message
                };
                uicOutput.AppErrors = appErrors;
            }
            finally
            {
                // As in the other handlers, the finally writes the final status, code, reason and
                // response XML to the row and updates it again.
                logger.info(": ApProxyServiceImpl(CallAPProxy) Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                uicMaster.ResponseXml = responseXml;
                uicMaster.FailureCode = uicOutput.ErrorCode;
                uicMaster.FailureReason = uicOutput.ErrorMessage;
                uicMaster.ReturnStatus = uicOutput.Status;

                uicMaster.WorkStation = (irpSessionContext as BaseSessionContext).WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }

            logger.debug("Exiting ApProxyServiceImpl.CallAPProxy()");
            return uicOutput;
        }

        /// <summary>
        /// Removes each xmlns declaration together with its leading whitespace, including
        /// prefixed ones such as xmlns:xsi="...". Every occurrence
        /// of each match is replaced, so repeats are harmless. An empty string comes back
        /// unchanged, while null makes Regex.Matches throw ArgumentNullException.
        /// </summary>
        private String cleanReqResponse(string xml)
        {
            // For example, <r xmlns="urn:a" xmlns:x="urn:b" id="1"> becomes <r id="1">. The
            // leading \s+ means that a declaration with no whitespace before it is not matched.
            string patternns = @"\s+xmlns\s*(:\w+)?\s*=\s*\""(?<url>[^\""]*)\""";
            MatchCollection rx = Regex.Matches(xml, patternns);
            foreach (Match item in rx)
            {
                xml = xml.Replace(item.ToString(), "");
            }
            return xml;
        }
        /// <summary>
        /// Kept as one static delegate so that the -= in BypassCertificateError can find and remove
        /// the instance added earlier. It accepts a server certificate only when SslPolicyErrors is
        /// None, so any chain, name or missing-certificate error fails the handshake.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback = delegate (
               Object sender1,
               X509Certificate certificate,
               X509Chain chain,
               SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };

        /// <summary>
        /// ServicePointManager.ServerCertificateValidationCallback is process-wide, so this affects
        /// HTTPS connections made through ServicePointManager across the process. Removing before
        /// adding means repeated calls leave exactly one copy of this delegate in the invocation
        /// list.
        /// </summary>
        public static void BypassCertificateError()
        {
            ServicePointManager.ServerCertificateValidationCallback -= certificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback += certificateValidationCallback;
        }
    }

}
