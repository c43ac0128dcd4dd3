/*
 * Routes one outbound MCE customer request, chosen by its operation name, to one of ten handlers,
 * and records each call in a UIC master audit row through UICMasterDao. realExecute inserts that
 * row with an empty RequestXml, casts the input's ParameterDto to the type the operation expects,
 * and passes it with the shared UICMasterDto and the session context to the matching handler. Each
 * handler writes its request text to the row and gets a new client from
 * MCECustomerClientServiceFactory. It then calls the matching client method, serializes the reply
 * to XML and, in finally, writes the reply, status and failure text back to the same row. Handlers
 * turn failures inside their try blocks into a UICOutput with Status "1" instead of throwing, so
 * only failures outside those blocks reach realExecute's catch, which logs and rethrows them
 * wrapped.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using Utility.Standard.Dto;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.MCE;

namespace GenOutbound.Standard.ExternalServices.MCE
{

    /// <summary>
    /// Implements MCECustomerInterface. The audit DTO lives in an instance field, so each
    /// realExecute call on an instance replaces the uicMaster value the previous call left there.
    /// </summary>
    internal class MCECustomerInterfaceImpl : MCECustomerInterface
    {
        /// <summary>
        /// Writes the audit row: one insert per realExecute call, then normally two updates inside
        /// the chosen handler, one before the remote call and one in finally.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Asked for a fresh MCECustomerClientService inside every handler's try block, so a
        /// failure to create the client comes back as a Status "1" output rather than an exception.
        /// </summary>
        private readonly MCECustomerClientServiceFactory _mCECustomerClientServiceFactory;
        /// <summary>
        /// Stores both dependencies as given with no null check. A null DAO fails at the insert in
        /// realExecute and is rethrown wrapped. A null factory fails inside a handler's try and
        /// becomes a Status "1" output.
        /// </summary>
        public MCECustomerInterfaceImpl(MCECustomerClientServiceFactory mCECustomerClientServiceFactory, UICMasterDao uICMasterDao)
        {
            _mCECustomerClientServiceFactory = mCECustomerClientServiceFactory;
            _UICMasterDao = uICMasterDao;
        }
        /// <summary>
        /// Writes entry and exit traces at debug, request text, response text and timings at info,
        /// and every caught failure at fatal.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MCECustomerInterfaceImpl));
        /// <summary>
        /// Holds the audit DTO of the latest realExecute call. This initial instance is replaced
        /// before any use, and the handlers read the instance passed to them, whose parameter name
        /// shadows this field.
        /// </summary>
        UICMasterDto uicMaster = new UICMasterDto();

        /// <summary>
        /// Inserts the audit row first, so every dispatched call has a row to update, then picks
        /// the handler by an exact, case-sensitive match on OperationName. A null or unmatched
        /// OperationName makes no remote call and returns the empty UICOutput built below, leaving
        /// the row exactly as inserted.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.realExecute()");
            UICOutput uICoutput = null;

            // This empty output is what the caller gets when no case matches; every matched case
            // replaces it with the handler's result.
            uICoutput = new UICOutput();

            try
            {
                AppErrors appErrors = new AppErrors();
                // InterfaceType, Operation and LastUpdUser come from the input, WorkStation and
                // OfficeId from the context, and LastUpdTs from DateTime.Now through
                // StringUtil.ConvertToDateTime. A null input or context throws here, before
                // anything is inserted, and ends in the outer catch.
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = context.WorkstationId,
                    OfficeId = context.OfficeId
                };
                // Runs before the cast in each case, so even a ParameterDto of the wrong type
                // leaves an audit row holding only what the initializer above set.
                _UICMasterDao.InsertUICMaster(uicMaster);
                // Each case casts ParameterDto to the single type its handler takes. An object of
                // another type throws InvalidCastException, which the outer catch wraps and
                // rethrows. A null ParameterDto passes the reference-type casts as null and is
                // handed on to the handler.
                switch (input.OperationName)
                {
                    case "CustomerInfo":
                        {
                            CustomerInfoRequestVo request = (CustomerInfoRequestVo)input.ParameterDto;
                            uICoutput = CustomerInformationResponse(request, uicMaster, context);
                        }
                        break;
                    case "ProgramInfo":
                        {
                            // The customer ID is passed on as a plain string rather than as a
                            // request object, and the handler stores it in RequestXml without
                            // serializing it.
                            string custID = (string)input.ParameterDto;
                            uICoutput = QueryProgramInfoResponse(custID, uicMaster, context);
                        }
                        break;
                    case "PostEPaymentTransaction":
                        {
                            PostEPaymentRequestVo request = (PostEPaymentRequestVo)input.ParameterDto;
                            uICoutput = doPostEPaymentProcess(request, uicMaster, context);
                        }
                        break;
                    case "ProcessCreditTransaction":
                        {
                            CreditRequestVo request = (CreditRequestVo)input.ParameterDto;
                            uICoutput = doProcessCreditTransaction(request, uicMaster, context);
                        }
                        break;
                    case "VerifyEPaymentTransaction":
                        {
                            // Unboxing needs ParameterDto to be a boxed int exactly. A boxed long
                            // throws InvalidCastException and a null value throws
                            // NullReferenceException, both before VerifyEPaymentResponse is
                            // reached.
                            int transactionId = (int)input.ParameterDto;
                            uICoutput = VerifyEPaymentResponse(transactionId, uicMaster, context);
                        }
                        break;
                    case "IFTAStatusUpdatetoMCE":
                        {
                            IFTAStatusRequestVo request = (IFTAStatusRequestVo)input.ParameterDto;
                            uICoutput = IFTAStatusUpdatebacktoMCE(request, uicMaster, context);
                        }
                        break;
                    case "IRPStatusUpdatetoMCE":
                        {
                            IRPStatusRequestVo request = (IRPStatusRequestVo)input.ParameterDto;
                            uICoutput = IRPStatusUpdatebacktoMCE(request, uicMaster, context);
                        }
                        break;
                    case "OPAStatusUpdatetoMCE":
                        {
                            OPAStatusRequestVo request = (OPAStatusRequestVo)input.ParameterDto;
                            uICoutput = OPAStatusUpdatebacktoMCE(request, uicMaster, context);
                        }
                        break;
                    case "InsuranceInfo":
                        {
                            // Uses the same plain customer ID form as the ProgramInfo case.
                            string custID = (string)input.ParameterDto;
                            uICoutput = InsuranceInformationResponse(custID, uicMaster, context);
                        }
                        break;
                    case "PostNSFUpdatetoMCE":
                        {
                            NSFRequestVo request = (NSFRequestVo)input.ParameterDto;
                            uICoutput = doPostNSFUpdatetoMCE(request, uicMaster, context);
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                // Reached only by failures outside the handlers' try blocks: the input or context
                // reads in the initializer, the insert, a failed cast, or an exception thrown from
                // a handler's catch or finally block.
                logger.fatal("Entering MCECustomerInterfaceImpl.realExecute():" + e.Message, e);
                // The original exception is kept as InnerException, and its message is appended
                // after the same prefix used in the fatal log entry.
                throw new Exception("Entering MCECustomerInterfaceImpl.realExecute():" + e.Message, e);
            }
            // Skipped when the catch rethrows, so a failed call leaves no exit trace in the debug
            // log.
            logger.debug("Exiting MCECustomerInterfaceImpl.realExecute()");
            return uICoutput;
        }
        /// <summary>
        /// Carries the steps shared by all ten handlers: serialize the request, save it to the row,
        /// call the client, serialize the reply, and build a Status "0" output, with any exception
        /// in try becoming a Status "1" output. It is also the only handler that changes the reply,
        /// through SetCustomerAddress.
        /// </summary>
        private UICOutput CustomerInformationResponse(CustomerInfoRequestVo request, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.CustomerInformationResponse()");
            UICOutput uICoutput = null;
            // Both texts start empty, so any serialization that has not run when an exception hits
            // is logged and stored as an empty string.
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            // The Start and End times bracket the remote call, the first audit update and the
            // final update, all in local time from DateTime.Now.
            logger.info("Start Time : " + DateTime.Now.ToString());
            // Collects the GEN1307 message on failure. On success nothing is added here before it
            // is placed in the output's AppErrors.
            AppErrors appErrors = new AppErrors();
            try
            {
                // If this serialization throws, RequestXml keeps the empty value from the insert,
                // the first update is skipped, and only the finally update writes the row.
                xmlText = StringUtil.getSerializedXml(typeof(CustomerInfoRequestVo), request);
                logger.info("MCECustomerInterfaceImpl.CustomerInformationResponse Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                // This is the second write to the row inserted in realExecute. The same DTO
                // instance is updated again in finally with the outcome.
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // A new client is made for each call, and it is handed the same DTO instance that
                // the finally block later writes back to the row.
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                CustomerInfoResponseVo responseVo = client.CustomerInformationResponse(request, uicMaster, context);
                // Runs before serialization, so the logged and stored response XML and the
                // returned DTO all carry the country code "US" in place of "USA".
                SetCustomerAddress(responseVo);
                xmlResponseText = StringUtil.getSerializedXml(typeof(CustomerInfoResponseVo), responseVo);
                // Status "0" marks success. ErrorCode and ErrorMessage are not set here, so the
                // finally block writes whatever values UICOutput leaves them with.
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.CustomerInformationResponse():" + e.Message, e);
                // GEN1307 gets two arguments, the handler name and the full exception message;
                // only the ErrorMessage below is shortened. If building this message throws,
                // uICoutput is still null, so the finally block skips its update and the exception
                // goes up to realExecute.
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "CustomerInformationResponse",
                            e.Message
                        }));
                // ErrorMessage keeps at most 50 characters: a 72-character message becomes its
                // first 50, and a 30-character message is kept whole. ErrorCode is set empty, and
                // that empty value becomes the row's FailureCode.
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                // Runs on both paths and also when the catch block itself throws. The logged
                // response text is empty unless the reply was serialized before the failure.
                logger.info("MCECustomerInterfaceImpl.CustomerInformationResponse Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                // The audit row is completed whenever an output exists. On the failure path
                // ResponseDto is null, and FailureCode, FailureReason and ReturnStatus are still
                // written.
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.CustomerInformationResponse()");
            return uICoutput;
        }

        /// <summary>
        /// Changes the reply in place: each address whose Country is not blank and that
        /// StringUtil.equalsIgnoreCaseOr matches against "USA" is set to "US", and other countries
        /// stay as they are. A null reply or a null Address collection leaves nothing to do. A
        /// reply whose customer is null throws NullReferenceException, which
        /// CustomerInformationResponse turns into a Status "1" output.
        /// </summary>
        private static void SetCustomerAddress(CustomerInfoResponseVo customerInfoVo)
        {
            if (customerInfoVo != null && customerInfoVo.customer.Address != null)
            {
                foreach (var addr in customerInfoVo.customer.Address)
                {
                    // The blank check comes first, so a null or blank Country never reaches the
                    // comparison.
                    if (StringUtil.isNotBlank(addr.Country) &&
                        StringUtil.equalsIgnoreCaseOr(addr.Country, "USA"))
                    {
                        addr.Country = "US";
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same audit and error flow as CustomerInformationResponse. The request is the
        /// customer ID string itself rather than serialized XML, and the QueryProgramInfoVo reply
        /// is returned unchanged.
        /// </summary>
        private UICOutput QueryProgramInfoResponse(string custID, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.QueryProgramInfoResponse()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                // RequestXml therefore holds the raw ID text. A null custID is written to the row
                // as a null RequestXml.
                xmlText = custID;
                logger.info("MCECustomerInterfaceImpl.QueryProgramInfoResponse Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                QueryProgramInfoVo responseVo = client.QueryProgramInfoResponse(custID, uicMaster, context);
                // If this serialization throws, responseVo is dropped: the output has no
                // ResponseDto and the row gets an empty ResponseXml with Status "1".
                xmlResponseText = StringUtil.getSerializedXml(typeof(QueryProgramInfoVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                // Nothing is rethrown from here, so realExecute and its caller learn of the
                // failure only through Status "1" and AppErrors.
                logger.fatal("Exception in MCECustomerInterfaceImpl.QueryProgramInfoResponse():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "QueryProgramInfoResponse",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                // As in every handler, the response log line and the closing audit update run even
                // when the try block failed partway.
                logger.info("MCECustomerInterfaceImpl.QueryProgramInfoResponse Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.QueryProgramInfoResponse()");
            return uICoutput;
        }

        /// <summary>
        /// Posts an e-payment through the client. The request is stored as XML of
        /// PostEPaymentRequestVo, and the PostEPaymentResponseVo reply is returned unchanged in
        /// ResponseDto.
        /// </summary>
        private UICOutput doPostEPaymentProcess(PostEPaymentRequestVo requestVo, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.doPostEPaymentProcess()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = StringUtil.getSerializedXml(typeof(PostEPaymentRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.doPostEPaymentProcess Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                // This update runs before the remote call, so while the call is in progress or
                // after it fails the row already shows the request that was sent.
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                PostEPaymentResponseVo responseVo = client.doPostEPaymentProcess(requestVo, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(PostEPaymentResponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.doPostEPaymentProcess():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "doPostEPaymentProcess",
                            e.Message
                        }));
                // The failure output holds no reply, even if the client had returned one before a
                // later step threw.
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.doPostEPaymentProcess Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.doPostEPaymentProcess()");
            return uICoutput;
        }

        /// <summary>
        /// Sends a credit transaction with the same flow as the e-payment post, taking
        /// CreditRequestVo and returning CreditResponseVo.
        /// </summary>
        private UICOutput doProcessCreditTransaction(CreditRequestVo requestVo, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.doProcessCreditTransaction()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = StringUtil.getSerializedXml(typeof(CreditRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.doProcessCreditTransaction Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                // An exception from the client is not rethrown, so callers must check Status; no
                // exception reaches them for a failed credit call.
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                CreditResponseVo responseVo = client.doProcessCreditTransaction(requestVo, uicMaster, context);
                // The serialized reply is what the finally block stores as ResponseXml for this
                // credit call.
                xmlResponseText = StringUtil.getSerializedXml(typeof(CreditResponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.doProcessCreditTransaction():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "doProcessCreditTransaction",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.doProcessCreditTransaction Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.doProcessCreditTransaction()");
            return uICoutput;
        }
        /// <summary>
        /// Checks an e-payment by its integer transaction ID. The stored request is the ID's text
        /// from int.ToString(); for example, 1042 is stored as "1042".
        /// </summary>
        private UICOutput VerifyEPaymentResponse(int transactionId, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.VerifyEPaymentResponse()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = transactionId.ToString();
                logger.info("MCECustomerInterfaceImpl.VerifyEPaymentResponse Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                // The client receives the integer ID itself, not the text stored in the row.
                VerifyEPaymentResponseVo responseVo = client.VerifyEPaymentResponse(transactionId, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(VerifyEPaymentResponseVo), responseVo);
                // As in the other handlers, the VerifyEPaymentResponseVo reply is passed back as
                // ResponseDto without changes.
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.VerifyEPaymentResponse():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "VerifyEPaymentResponse",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.VerifyEPaymentResponse Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.VerifyEPaymentResponse()");
            return uICoutput;
        }

        /// <summary>
        /// Sends an IFTA status update. It shares StatusResponseVo as its reply type with the IRP
        /// and OPA handlers, so all three store reply XML of the same shape.
        /// </summary>
        private UICOutput IFTAStatusUpdatebacktoMCE(IFTAStatusRequestVo requestVo, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                // The request is serialized against IFTAStatusRequestVo. A failure here or later
                // names IFTAStatusUpdatebacktoMCE in both the fatal log and the GEN1307 arguments.
                xmlText = StringUtil.getSerializedXml(typeof(IFTAStatusRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                StatusResponseVo responseVo = client.IFTAStatusUpdatebacktoMCE(requestVo, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(StatusResponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "IFTAStatusUpdatebacktoMCE",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.IFTAStatusUpdatebacktoMCE()");
            return uICoutput;
        }
        /// <summary>
        /// Sends an IRP status update built from IRPStatusRequestVo; the reply and audit handling
        /// match the IFTA handler.
        /// </summary>
        private UICOutput IRPStatusUpdatebacktoMCE(IRPStatusRequestVo requestVo, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = StringUtil.getSerializedXml(typeof(IRPStatusRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                // Uses the client's IRP method, and its StatusResponseVo reply fills ResponseDto
                // on success.
                StatusResponseVo responseVo = client.IRPStatusUpdatebacktoMCE(requestVo, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(StatusResponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "IRPStatusUpdatebacktoMCE",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.IRPStatusUpdatebacktoMCE()");
            return uICoutput;
        }
        /// <summary>
        /// Sends an OPA status update built from OPAStatusRequestVo, with the same StatusResponseVo
        /// reply handling as the IFTA and IRP handlers.
        /// </summary>
        private UICOutput OPAStatusUpdatebacktoMCE(OPAStatusRequestVo requestVo, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = StringUtil.getSerializedXml(typeof(OPAStatusRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                // Uses the client's OPA method; as elsewhere, only an exception from it switches
                // the output to Status "1".
                StatusResponseVo responseVo = client.OPAStatusUpdatebacktoMCE(requestVo, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(StatusResponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "OPAStatusUpdatebacktoMCE",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.OPAStatusUpdatebacktoMCE()");
            return uICoutput;
        }
        /// <summary>
        /// Looks up insurance data by the plain customer ID, which is stored raw as RequestXml as
        /// in the program query. The reply type is InsuranceReponseVo.
        /// </summary>
        private UICOutput InsuranceInformationResponse(string custID, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.InsuranceInformationResponse()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = custID;
                logger.info("MCECustomerInterfaceImpl.InsuranceInformationResponse Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                // The same ID string that went into the row is what the client receives.
                InsuranceReponseVo responseVo = client.InsuranceInformationResponse(custID, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(InsuranceReponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.InsuranceInformationResponse():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "InsuranceInformationResponse",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.InsuranceInformationResponse Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.InsuranceInformationResponse()");
            return uICoutput;
        }

        /// <summary>
        /// Posts an NSF update built from NSFRequestVo and returns the NSFResponseVo reply. As in
        /// every handler here, the row is written before the remote call and again in finally.
        /// </summary>
        private UICOutput doPostNSFUpdatetoMCE(NSFRequestVo requestVo, UICMasterDto uicMaster, SessionContext context)
        {
            logger.debug("Entering MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE()");
            UICOutput uICoutput = null;
            string xmlText = string.Empty;
            string xmlResponseText = string.Empty;

            logger.info("Start Time : " + DateTime.Now.ToString());
            AppErrors appErrors = new AppErrors();
            try
            {
                xmlText = StringUtil.getSerializedXml(typeof(NSFRequestVo), requestVo);
                logger.info("MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE Request XML: " + xmlText);
                uicMaster.RequestXml = xmlText;
                uicMaster.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(uicMaster);
                MCECustomerClientService client = _mCECustomerClientServiceFactory.CreateInstance();
                // A failure here still ends with the finally update, so the row records Status "1"
                // and the shortened message for this NSF post.
                NSFResponseVo responseVo = client.doPostNSFUpdatetoMCE(requestVo, uicMaster, context);
                xmlResponseText = StringUtil.getSerializedXml(typeof(NSFResponseVo), responseVo);
                uICoutput = new UICOutput()
                {
                    ResponseDto = responseVo,
                    Status = "0",
                    AppErrors = appErrors
                };
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE():" + e.Message, e);
                appErrors.addAppError(UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1307,
                        new string[] { "doPostNSFUpdatetoMCE",
                            e.Message
                        }));
                uICoutput = new UICOutput()
                {
                    ResponseDto = null,
                    Status = "1",
                    ErrorCode = string.Empty,
                    ErrorMessage = e.Message.Length > 50 ? e.Message.Substring(0, 50) : e.Message
                };
                uICoutput.AppErrors = appErrors;
            }
            finally
            {
                logger.info("MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE Response XML: " + xmlResponseText);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (uICoutput != null)
                {
                    uicMaster.ResponseXml = xmlResponseText;
                    uicMaster.FailureCode = uICoutput.ErrorCode;
                    uicMaster.FailureReason = uICoutput.ErrorMessage;
                    uicMaster.ReturnStatus = uICoutput.Status;
                    uicMaster.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(uicMaster);
                }
            }
            logger.debug("Exiting MCECustomerInterfaceImpl.doPostNSFUpdatetoMCE()");
            return uICoutput;
        }

    }
}
