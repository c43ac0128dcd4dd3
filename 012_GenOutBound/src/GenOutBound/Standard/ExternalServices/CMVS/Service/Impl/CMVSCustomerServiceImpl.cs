/*
 * Serves four customer lookups against the CMVS REST service, each keyed by the request's Can
 * value sent as the can query parameter. realExecute first inserts a UIC master audit record, then
 * dispatches on the operation name to one private helper and hands it that same record object.
 * Each helper serializes the request to XML, stores it on the record and updates it, issues a GET
 * to the configured base URL plus a fixed path, serializes the typed response, and wraps it in a
 * UICOutput with status "0". The record is updated with the response only when a response object
 * came back, and any exception is logged and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices.CMVS.Service;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;

namespace GenOutbound.Standard.ExternalServices.CMVS.Service.Impl
{
    /// <summary>
    /// Apart from the injected DAO, the helper and the logger, instances keep no state, so the one
    /// UIC master record for a call is passed from method to method as a parameter.
    /// </summary>
    public class CMVSCustomerServiceImpl : BaseInvocation, ICMVSCustomerService, ExternalServiceInterface
    {
        /// <summary>
        /// Writes the audit record: realExecute inserts it once per call, and the helpers update it
        /// as the call progresses.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Used only in realExecute's finally block, to test whether the error collection holds
        /// errors or messages.
        /// </summary>
        private readonly IAppUtil _AppUtil;
        private AppLogger logger = new AppLogger(typeof(CMVSCustomerServiceImpl));

        /// <summary>
        /// Both dependencies are stored as given; nothing here checks them for null, so a missing
        /// one fails on first use.
        /// </summary>
        public CMVSCustomerServiceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            _AppUtil = appUtil;
        }

        /// <summary>
        /// The setting is read again on every access rather than cached. A null setting formats to
        /// an empty string, leaving only the relative path in the URL.
        /// </summary>
        private string DEFAULT_API_URL => string.Format("{0}", Constants.UtilSettings.CMVSEntServiceUrl);

        /// <summary>
        /// Joins base and path with no separator, so a base ending in a slash would give a double
        /// slash: a base of X and "/api/customers/individual" give "X/api/customers/individual".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        /// <summary>
        /// Takes the interface and operation names, the user and the parameter DTO from the input,
        /// and the workstation and office from the session. Returns the helper's output, or null
        /// when the operation name matches none of the four cases.
        /// </summary>
        public UICOutput realExecute(UICInput _UICInput, SessionContext context)
        {
            logger.debug("Entering CMVSCustomerServiceImpl.realExecute()");
            UICOutput _UICOutput = null;
            AppErrors appErrors = new AppErrors();
            try
            {

                // The record is inserted with an empty request XML before dispatch, so every call
                // leaves an audit row, including unknown and failed operations; the helpers fill
                // in request and response later.
                UICMasterDto _UICMasterDto = new UICMasterDto()
                {
                    InterfaceType = _UICInput.InterfaceName,
                    Operation = _UICInput.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = _UICInput.UNAME,
                    WorkStation = context.WorkstationId,
                    OfficeId = context.OfficeId
                };
                _UICMasterDao.InsertUICMaster(_UICMasterDto);
                // Matching is exact and case-sensitive. Every case casts ParameterDto to
                // CmvsGetCustomerDtoRequest, so a parameter of any other type throws
                // InvalidCastException, which the catch below wraps.
                switch (_UICInput.OperationName)
                {
                    case "GetCustomerByCan":
                        _UICOutput = getCmvsCustDto((CmvsGetCustomerDtoRequest)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                    case "GetCustomerIndividual":
                        _UICOutput = getCustomerIndividualDto((CmvsGetCustomerDtoRequest)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                    case "GetCustomerOrganisation":
                        _UICOutput = getCustomerOrganisationDto((CmvsGetCustomerDtoRequest)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                    case "GetCustomerAddressDetails":
                        _UICOutput = getCustomerAddressDetailsDto((CmvsGetCustomerDtoRequest)_UICInput.ParameterDto, _UICMasterDto, context);
                        break;
                    // An unrecognized operation raises no error: the inserted record keeps its
                    // empty request XML and null is returned.
                    default:
                        break;
                }
            }
            catch (Exception t)
            {
                // The rethrown exception carries the original as InnerException, so callers see a
                // plain Exception type but can still reach the cause.
                logger.fatal("Entering CMVSCustomerServiceImpl.realExecute():" + t.Message, t);
                throw new Exception("Entering CMVSCustomerServiceImpl.realExecute():" + t.Message, t);
            }
            finally
            {
                // Runs on success and on failure; appErrors is attached only when extracting its
                // errors or its messages returns non-null.
                if (_AppUtil.extractErrors(appErrors) != null || _AppUtil.extractMessages(appErrors) != null)
                {
                    _UICOutput.AppErrors = appErrors;
                }
            }
            logger.debug("Exiting CMVSCustomerServiceImpl.realExecute()");
            return _UICOutput;
        }

        /// <summary>
        /// Fetches one customer by Can from /api/customers/customer-by-can and returns it as
        /// ResponseDto. The record it updates is the one realExecute inserted: first with the
        /// request XML before the HTTP call, then with the response afterwards.
        /// </summary>
        private UICOutput getCmvsCustDto(CmvsGetCustomerDtoRequest request, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSCustomerServiceImpl.getCmvsCustDto()");
            string responseXml = string.Empty;
            string requestXml = string.Empty;
            UICOutput UICOutput = null;
            AppErrors appErrors = new AppErrors();
            try
            {
                // Serializing and saving before the GET means the request XML is on record even if
                // the call later throws.
                requestXml = StringUtil.getSerializedXml(typeof(CmvsGetCustomerDtoRequest), request);
                logger.info("CMVSPaymentServiceImpl.getCmvsCustDto Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);

                // Each call gets a manager from the factory and sets its URL and its single can
                // parameter before the GET.
                var restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/api/customers/customer-by-can"));
                restMgr.addParameter("can", request.Can);
                var responsedto = restMgr.getForObject<CmvsCustomerDto>("");
                responseXml = StringUtil.getSerializedXml(typeof(CmvsCustomerDto), responsedto);

                // Status "0" is set once the GET returns, without inspecting the response content.
                UICOutput = new UICOutput()
                {
                    ResponseDto = responsedto,
                    Status = "0",
                    AppErrors = appErrors
                };

            }
            catch (Exception t)
            {
                logger.fatal("Entering CMVSCustomerServiceImpl.getCmvsCustDto():" + t.Message, t);
                throw new Exception("Entering CMVSCustomerServiceImpl.getCmvsCustDto():" + t.Message, t);
            }
            finally
            {
                // Logging runs on every path; after a failure responseXml is still empty, so an
                // empty response is logged.
                logger.info("CMVSCustomerServiceImpl.getCmvsCustDto Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                // After an exception UICOutput is still null, so this update is skipped and the
                // record keeps only the request XML. A null response body also skips it, even
                // though status "0" is still returned.
                if (UICOutput != null && UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    // ErrorCode and ErrorMessage are never assigned in this class, so whatever
                    // UICOutput holds for them is what lands in the failure fields.
                    _UICMasterDto.FailureCode = UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSCustomerServiceImpl.getCmvsCustDto()");
            return UICOutput;
        }

        /// <summary>
        /// Same flow as getCmvsCustDto, but it calls /api/customers/individual and returns a
        /// CmvsCustomerIndividualResponseDto.
        /// </summary>
        private UICOutput getCustomerIndividualDto(CmvsGetCustomerDtoRequest request, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSCustomerServiceImpl.getCustomerIndividualDto()");
            string responseXml = string.Empty;
            string requestXml = string.Empty;
            UICOutput UICOutput = null;
            AppErrors appErrors = new AppErrors();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(CmvsGetCustomerDtoRequest), request);
                logger.info("CMVSPaymentServiceImpl.getCustomerIndividualDto Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                var restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/api/customers/individual"));
                restMgr.addParameter("can", request.Can);
                var responsedto = restMgr.getForObject<CmvsCustomerIndividualResponseDto>("");
                responseXml = StringUtil.getSerializedXml(typeof(CmvsCustomerIndividualResponseDto), responsedto);

                UICOutput = new UICOutput()
                {
                    ResponseDto = responsedto,
                    Status = "0",
                    AppErrors = appErrors
                };

            }
            catch (Exception t)
            {
                logger.fatal("Entering CMVSCustomerServiceImpl.getCustomerIndividualDto():" + t.Message, t);
                throw new Exception("Entering CMVSCustomerServiceImpl.getCustomerIndividualDto():" + t.Message, t);
            }
            finally
            {
                logger.info("CMVSCustomerServiceImpl.getCustomerIndividualDto Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (UICOutput != null && UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.FailureCode = UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSCustomerServiceImpl.getCustomerIndividualDto()");
            return UICOutput;
        }
        /// <summary>
        /// Same flow, against /api/customers/organisation, returning a
        /// CmvsCustomerOrganisationResponseDto.
        /// </summary>
        private UICOutput getCustomerOrganisationDto(CmvsGetCustomerDtoRequest request, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSCustomerServiceImpl.getCustomerOrganisationDto()");
            string responseXml = string.Empty;
            string requestXml = string.Empty;
            UICOutput UICOutput = null;
            AppErrors appErrors = new AppErrors();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(CmvsGetCustomerDtoRequest), request);
                logger.info("CMVSPaymentServiceImpl.getCustomerOrganisationDto Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                var restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/api/customers/organisation"));
                restMgr.addParameter("can", request.Can);
                var responsedto = restMgr.getForObject<CmvsCustomerOrganisationResponseDto>("");
                responseXml = StringUtil.getSerializedXml(typeof(CmvsCustomerOrganisationResponseDto), responsedto);

                UICOutput = new UICOutput()
                {
                    ResponseDto = responsedto,
                    Status = "0",
                    AppErrors = appErrors
                };

            }
            catch (Exception t)
            {
                logger.fatal("Entering CMVSCustomerServiceImpl.getCustomerOrganisationDto():" + t.Message, t);
                throw new Exception("Entering CMVSCustomerServiceImpl.getCustomerOrganisationDto():" + t.Message, t);
            }
            finally
            {
                logger.info("CMVSCustomerServiceImpl.getCustomerOrganisationDto Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (UICOutput != null && UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.FailureCode = UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSCustomerServiceImpl.getCustomerOrganisationDto()");
            return UICOutput;
        }
        /// <summary>
        /// Same flow, against /api/customers/customer-address-details; here the response is a list
        /// of address DTOs rather than a single object.
        /// </summary>
        private UICOutput getCustomerAddressDetailsDto(CmvsGetCustomerDtoRequest request, UICMasterDto _UICMasterDto, SessionContext context)
        {
            logger.debug("Entering CMVSCustomerServiceImpl.getCustomerAddressDetailsDto()");
            string responseXml = string.Empty;
            string requestXml = string.Empty;
            UICOutput UICOutput = null;
            AppErrors appErrors = new AppErrors();
            try
            {
                requestXml = StringUtil.getSerializedXml(typeof(CmvsGetCustomerDtoRequest), request);
                logger.info("CMVSPaymentServiceImpl.getCustomerAddressDetailsDto Request XML: " + requestXml);
                _UICMasterDto.RequestXml = requestXml;
                _UICMasterDto.WorkStation = context.WorkstationId;
                _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                var restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/api/customers/customer-address-details"));
                restMgr.addParameter("can", request.Can);
                // An empty list is non-null, so it still passes the finally check and is written
                // to the record; only a null body skips that update.
                var responsedto = restMgr.getForObject<List<CmvsMvCustAddrDto>>("");
                responseXml = StringUtil.getSerializedXml(typeof(List<CmvsMvCustAddrDto>), responsedto);

                UICOutput = new UICOutput()
                {
                    ResponseDto = responsedto,
                    Status = "0",
                    AppErrors = appErrors
                };

            }
            catch (Exception t)
            {
                logger.fatal("Entering CMVSCustomerServiceImpl.getCustomerAddressDetailsDto():" + t.Message, t);
                throw new Exception("Entering CMVSCustomerServiceImpl.getCustomerAddressDetailsDto():" + t.Message, t);
            }
            finally
            {
                logger.info("CMVSCustomerServiceImpl.getCustomerAddressDetailsDto Response XML: " + responseXml);
                logger.info("End Time : " + DateTime.Now.ToString());
                if (UICOutput != null && UICOutput.ResponseDto != null)
                {
                    _UICMasterDto.ResponseXml = responseXml;
                    _UICMasterDto.FailureCode = UICOutput.ErrorCode;
                    _UICMasterDto.FailureReason = UICOutput.ErrorMessage;
                    _UICMasterDto.ReturnStatus = UICOutput.Status;
                    _UICMasterDto.WorkStation = context.WorkstationId;
                    _UICMasterDao.UpdateUICMaster(_UICMasterDto);
                }
            }
            logger.debug("Exiting CMVSCustomerServiceImpl.getCustomerAddressDetailsDto()");
            return UICOutput;
        }
    }
}
