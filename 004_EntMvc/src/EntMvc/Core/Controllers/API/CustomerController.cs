/*
 * Exposes client and customer records over HTTP under the "API/Customer" route prefix, acting as a
 * thin pass-through layer. Each action forwards its bound parameters to one injected query
 * service, command service or the client DAO, and returns the result unchanged. Around every
 * delegated call the action logs a debug entry line. On failure it logs a fatal entry and rethrows
 * a plain Exception that wraps the original. Most actions also call sessionAbandon in a finally
 * block, so the session is ended on success and on failure alike. getMaxCan,
 * searchUSDOTEntClientDtos and getMcsSelfRegistrationDtoByTinAndStatus have no finally block and
 * leave the session alone.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Claims;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using EntServiceLayer.Standard.Service.ICommand;
using System.Transactions;
using EntDataLayer.Standard.Dao;

namespace EntMvc.Core.Controllers.API
{
    #region Customer API Controllers
    [Route("API/Customer")]
    public partial class CustomerController : ControllerBase
    {
        /// <summary>
        /// Most actions use this service only to call sessionAbandon in their finally block, ending
        /// the session whether or not the delegated call threw.
        /// </summary>
        private readonly ISessionQueryService _SessionQueryService;

        /// <summary>
        /// Only UpdateClient writes through this command service; every other action reads or
        /// updates through the query services or the DAO.
        /// </summary>
        private readonly ICustomerCommandService _customerCommandService;
        /// <summary>
        /// Data-access object called directly by getAddrByUID, getRepServProviderClients and
        /// searchUSDOTEntClientDtos, skipping the query-service layer that the other actions go
        /// through.
        /// </summary>
        private readonly EntClientDao _entClientDao;
        /// <summary>
        /// Main dependency of the controller: most actions, including several whose names begin
        /// with "set" or "update", forward to this query service.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        /// <summary>
        /// Serves only getMvCustAddrDtos, getMvCustomerDtoByUsdot and getClientStatus.
        /// </summary>
        private readonly ICustomerQueryService _customerQueryService;
        /// <summary>
        /// Serves only getMcsSelfRegistrationDtoByTinAndStatus.
        /// </summary>
        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        private readonly IEntClientCommandService _IEntClientCommandService;
        /// <summary>
        /// Logger tied to this controller's type; it supplies the "Entering"/"Exiting" debug lines
        /// and the fatal lines written before each rethrow.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(CustomerController));
        /// <summary>
        /// The dependency-injection container supplies every dependency, and the constructor only
        /// stores them. There are no null checks, so a missing dependency shows up only when an
        /// action first uses it.
        /// </summary>
        public CustomerController(ISessionQueryService sessionQueryService
            , ICustomerCommandService customerCommandService, EntClientDao entClientDao
            , IEntClientQueryService iEntClientQueryService
            , ICustomerQueryService customerQueryService
            , IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService
           , IEntClientCommandService entClientCommandService)
        {
            _entClientDao = entClientDao;
            _entClientQueryService = iEntClientQueryService;
            _customerQueryService = customerQueryService;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _SessionQueryService = sessionQueryService;
            _customerCommandService = customerCommandService;
            _IEntClientCommandService = entClientCommandService;
        }
        /// <summary>
        /// The JSON request body is bound to EntClientDto. Because the method returns void, a
        /// successful call sends back an empty response body.
        /// </summary>
        [HttpPost]
        [Route("UpdateClient")]
        public void UpdateClient([FromBody] EntClientDto entClientDto)
        {
            logger.debug("Entering CustomerController.UpdateClient()");

            // Every action uses the same try/catch/finally shape. The catch logs the failure and
            // rethrows, and the finally ends the session, so the exit debug line after the block
            // is written only when the call succeeds.
            try
            {
                _customerCommandService.UpdateClient(entClientDto);

            }
            catch (Exception dEx)
            {
                logger.fatal("Exception in CustomerController.UpdateClient():" + dEx.Message, dEx);
                // The rethrown exception is always of the base type Exception. The original
                // exception survives only as InnerException, so callers cannot catch by the
                // specific failure type.
                throw new Exception(
                "Exception in CustomerController.UpdateClient():" + dEx.Message, dEx);
            }
            finally
            {

                // This runs on the throw path too, before the wrapped exception leaves the action,
                // so a failed update still abandons the session.
                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting CustomerController.UpdateClient()");
        }
        /// <summary>
        /// Takes a client object from the request body and returns the object the query service
        /// produces. The local starts as null, so null is returned whenever the service itself
        /// returns null.
        /// </summary>
        [HttpPost]
        [Route("setEntClientAccount")]
        public EntClientDto setEntClientAccount([FromBody] EntClientDto entClientDtos)
        {
            logger.debug("Entering in  CustomerController.setEntClientAccount()");
            EntClientDto entClientDto = null;

            try
            {

                entClientDto = _entClientQueryService.setEntClientAccount(entClientDtos);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.setEntClientAccount() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.setEntClientAccount() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.setEntClientAccount()");

            return entClientDto;

        }
        /// <summary>
        /// can and uid come from the query string and default to 0 when absent. The service
        /// therefore receives 0 rather than a binding error, for example a POST without either
        /// value calls setEntClientBussDto(dto, 0, 0).
        /// </summary>
        [HttpPost]
        [Route("setEntClientBussDto")]
        public EntClientDto setEntClientBussDto([FromBody] EntClientDto entClientDto, Int32 can = 0, int uid = 0)
        {
            logger.debug("Entering in  CustomerController.setEntClientBussDto()");
            EntClientDto entClientDt1 = null;

            try
            {

                entClientDt1 = _entClientQueryService.setEntClientBussDto(entClientDto, can, uid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.setEntClientBussDto() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.setEntClientBussDto() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.setEntClientBussDto()");

            return entClientDt1;
        }
        /// <summary>
        /// UserId is bound from the query string. A request without it leaves UserId at 0, and 0 is
        /// then passed to the service.
        /// </summary>
        [HttpGet]
        [Route("getEntClientMaxUID")]
        public Int32 getEntClientMaxUID(Int32 UserId)
        {
            logger.debug("Entering in  CustomerController.getEntClientMaxUID()");
            // Starts at 0, but the value returned is whatever getEntClientMaxUID yields, since an
            // exception skips the return entirely.
            Int32 Entuid = 0;

            try
            {
                Entuid = _entClientQueryService.getEntClientMaxUID(UserId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getEntClientMaxUID() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getEntClientMaxUID() from database." + ex.Message, ex);
            }

            finally
            {
                _SessionQueryService.sessionAbandon();
            }

            logger.debug("Ending CustomerController.getEntClientMaxUID()");

            return Entuid;
        }
        /// <summary>
        /// The address comes from the body, while can and uid come from the query string. These
        /// parameters have no defaults, but model binding still leaves a missing value at 0 instead
        /// of rejecting the request.
        /// </summary>
        [HttpPost]
        [Route("setEntClientAddress")]
        public EntClientDto setEntClientAddress([FromBody] EntClientAddressDto addressDto, Int32 can, Int32 uid)
        {
            logger.debug("Entering in  CustomerController.setEntClientAddress()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.setEntClientAddress(addressDto, can, uid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.setEntClientAddress() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.setEntClientAddress() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.setEntClientAddress()");

            return entClientDto;
        }
        /// <summary>
        /// The route and method say "ByCan", but the lookup is delegated to the service's
        /// getEntDetalsByCAN, so that is the method to follow when tracing behaviour.
        /// </summary>
        [HttpGet]
        [Route("getEntClientDtoByCan")]
        public EntClientDto getEntClientDtoByCan(int can)
        {
            logger.debug("Entering in  CustomerController.getEntClientDtoByCan()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.getEntDetalsByCAN(can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getEntClientDtoByCan() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getEntClientDtoByCan() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getEntClientDtoByCan()");

            return entClientDto;
        }
        /// <summary>
        /// LastUpdTs is bound from the query string as a DateTime. When it is absent,
        /// DateTime.MinValue is passed to the service alongside the CAN.
        /// </summary>
        [HttpGet]
        [Route("getEntDetalsByCANAndLastUpdTs")]
        public EntClientDto getEntDetalsByCANAndLastUpdTs(int can, DateTime LastUpdTs)
        {
            logger.debug("Entering in  CustomerController.getEntDetalsByCANAndLastUpdTs()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.getEntDetalsByCANAndLastUpdTs(can, LastUpdTs);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getEntDetalsByCANAndLastUpdTs() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getEntDetalsByCANAndLastUpdTs() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getEntDetalsByCANAndLastUpdTs()");

            return entClientDto;
        }
        /// <summary>
        /// All three search keys are separate query values. Any key left out binds to 0, and the
        /// service decides how a 0 key affects the search.
        /// </summary>
        [HttpGet]
        [Route("getSearchClientByAccountNoOrTinOrUsdot")]
        public EntClientDto getSearchClientByAccountNoOrTinOrUsdot(Int32 accountNo, Int32 tin, Int32 usdot)
        {
            logger.debug("Entering in  CustomerController.getSearchClientByAccountNoOrTinOrUsdot()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.getSearchClientByAccountNoOrTinOrUsdot(accountNo, tin, usdot);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getSearchClientByAccountNoOrTinOrUsdot() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getSearchClientByAccountNoOrTinOrUsdot() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getSearchClientByAccountNoOrTinOrUsdot()");

            return entClientDto;
        }
        /// <summary>
        /// Single-key lookup, and a missing ownerRin reaches the service as 0.
        /// </summary>
        [HttpGet]
        [Route("getSearchClientByOwnerRin")]

        public EntClientDto getSearchClientByOwnerRin(Int32 ownerRin)
        {
            logger.debug("Entering in  CustomerController.getSearchClientByOwnerRin()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.getSearchClientByOwnerRin(ownerRin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getSearchClientByOwnerRin() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getSearchClientByOwnerRin() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getSearchClientByOwnerRin()");

            return entClientDto;
        }
        /// <summary>
        /// All four strings come from the query string, and a value left out arrives as null. The
        /// service returns a dictionary of AppErrors keyed by string, which is passed straight back
        /// to the caller.
        /// </summary>
        [HttpGet]
        [Route("CheckMceClientStatus")]
        public Dictionary<String, AppErrors> CheckMceClientStatus(String appType, String staus, String irpFunction, String customerStatus)
        {
            logger.debug("Entering in  CustomerController.CheckMceClientStatus()");
            // The empty dictionary is only a starting value. It is replaced by the service's
            // result on success, and is never returned on failure because the catch rethrows.
            Dictionary<String, AppErrors> apperrors = new Dictionary<string, AppErrors>();
            try
            {
                apperrors = _entClientQueryService.CheckMceClientStatus(appType, staus, irpFunction, customerStatus);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.CheckMceClientStatus() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.CheckMceClientStatus() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.CheckMceClientStatus()");
            return apperrors;
        }
        /// <summary>
        /// Query binding matches by parameter name, so the URL may list accountNo, usdot, Tin and
        /// the name parts in any order. The service receives them positionally in the order written
        /// here.
        /// </summary>
        [HttpGet]
        [Route("getCustomersByAccountNoOrTinOrUsdotOrCustName")]
        public List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast)
        {
            logger.debug("Entering in  CustomerController.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
            List<EntClientDto> entClientDto = null;
            try
            {
                entClientDto = _entClientQueryService.getCustomersByAccountNoOrTinOrUsdotOrCustName(accountNo, usdot, Tin, busNameFirst, busNameLast);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getCustomersByAccountNoOrTinOrUsdotOrCustName() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getCustomersByAccountNoOrTinOrUsdotOrCustName() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getCustomersByAccountNoOrTinOrUsdotOrCustName()");

            return entClientDto;
        }
        /// <summary>
        /// Reads through the customer query service's getCusAddrDtos rather than the client query
        /// service. The pre-built empty list is discarded once the service returns, even if the
        /// service returns null.
        /// </summary>
        [HttpGet]
        [Route("getMvCustAddrDtos")]
        public List<MvCustAddrDto> getMvCustAddrDtos(int can)
        {
            logger.debug("Entering CustomerController.getMvCustAddrDtos()");
            List<MvCustAddrDto> mvCustAddrDtos = new List<MvCustAddrDto>();
            try
            {
                mvCustAddrDtos = _customerQueryService.getCusAddrDtos(can);
            }
            catch (Exception ex)
            {
                // Concatenating ex instead of ex.Message puts the exception's full ToString
                // output, including its stack trace, into the fatal log text.
                logger.fatal("Exception in CustomerController.getMvCustAddrDtos():" + ex);
                throw new Exception(
                "Exception in CustomerController.getMvCustAddrDtos():" + ex.Message, ex);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }
            logger.debug("Exiting CustomerController.getMvCustAddrDtos()");
            return mvCustAddrDtos;
        }

        /// <summary>
        /// Returns one MvCustomerDto for a USDOT number, or null if the service returns null.
        /// </summary>
        [HttpGet]
        [Route("getMvCustomerDtoByUsdot")]
        public MvCustomerDto getMvCustomerDtoByUsdot(int usdot)
        {
            logger.debug("Entering CustomerController.getMvCustomerDtoByUsdot()");

            MvCustomerDto mvCustomerDto = null;
            try
            {
                mvCustomerDto = _customerQueryService.getMvCustomerDtoByUsdot(usdot);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.getMvCustomerDtoByUsdot():" + ex);
                throw new Exception(
                "Exception in CustomerController.getMvCustomerDtoByUsdot():" + ex.Message, ex);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }
            logger.debug("Exiting CustomerController.getMvCustomerDtoByUsdot()");
            return mvCustomerDto;
        }
        /// <summary>
        /// status starts as an empty string, but the returned value is exactly what getClientStatus
        /// gives back, including a possible null.
        /// </summary>
        [HttpGet]
        [Route("getClientStatus")]
        public string getClientStatus(int can)
        {
            logger.debug("Entering CustomerController.getClientStatus()");
            string status = "";

            try
            {
                status = _customerQueryService.getClientStatus(can);
            }
            catch (Exception dEx)
            {
                logger.fatal("Exception in CustomerController.getClientStatus():" + dEx.Message, dEx);
                throw new Exception("Exception in CustomerController.getClientStatus():" + dEx.Message, dEx);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting CustomerController.getClientStatus()");

            return status;

        }
        /// <summary>
        /// The array binds from repeated query keys, for example clientIds=5&amp;clientIds=9 yields
        /// {5, 9}. These log lines use the prefix CustomerServiceImpl, so log searches for this
        /// action must match that text.
        /// </summary>
        [HttpGet]
        [Route("getEntClientInfo")]
        public EntClientDto[] getEntClientInfo(Int32[] clientIds)
        {
            logger.debug("Entering CustomerServiceImpl.getEntClientInfo()");
            EntClientDto[] entClientInfo = null;

            try
            {
                entClientInfo = _entClientQueryService.getEntClientInfo(clientIds);
            }
            catch (Exception dEx)
            {
                logger.fatal("Exception in CustomerServiceImpl.getEntClientInfo():" + dEx);
                throw new Exception(
                "Exception in CustomerServiceImpl.getEntClientInfo():" + dEx.Message, dEx);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting CustomerServiceImpl.getEntClientInfo()");

            return entClientInfo;

        }
        /// <summary>
        /// All arguments arrive as query values on a GET request, including lastUpdTs, which is
        /// passed as a string and converted before the call.
        /// </summary>
        [HttpGet]
        [Route("updateEntClientDocument")]
        public void updateEntClientDocument(int can, string collectedDocs, string userId, string lastUpdTs)
        {
            logger.debug("Entering CustomerServiceImpl.updateEntClientDocument()");

            try
            {
                // ConvertToDateTime runs inside the try, so a lastUpdTs that fails to convert is
                // logged and wrapped exactly like a service failure, and the session is still
                // abandoned.
                _entClientQueryService.updateEntClientDocument(can, collectedDocs, userId, lastUpdTs.ConvertToDateTime());
            }
            catch (Exception dEx)
            {
                logger.fatal("Exception in CustomerServiceImpl.updateEntClientDocument():" + dEx);
                throw new Exception(
                "Exception in CustomerServiceImpl.updateEntClientDocument():" + dEx.Message, dEx);
            }
            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Exiting CustomerServiceImpl.updateEntClientDocument()");


        }
        /// <summary>
        /// The route name uses an underscore but forwards to entClientDtosbyClientType; a missing
        /// clientType reaches the service as null.
        /// </summary>
        [HttpGet]
        [Route("entClientDtoByClient_Type")]
        public List<EntClientDto> entClientDtoByClient_Type(string clientType)
        {
            logger.debug("Entering CustomerController.entClientDtoByClient_Type()");

            List<EntClientDto> entClientDtos = null;
            try
            {
                entClientDtos = _entClientQueryService.entClientDtosbyClientType(clientType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.entClientDtoByClient_Type():" + ex);
                throw new Exception(
                "Exception in CustomerController.entClientDtoByClient_Type():" + ex.Message, ex);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }
            logger.debug("Exiting CustomerController.entClientDtoByClient_Type()");
            return entClientDtos;
        }
        /// <summary>
        /// Returns a string-to-string dictionary produced by the service for the given client type,
        /// or null if the service returns null.
        /// </summary>
        [HttpGet]
        [Route("getCanAndNamesByClient_Type")]
        public Dictionary<String, String> getCanAndNamesByClient_Type(string clientType)
        {
            logger.debug("Entering CustomerController.getCanAndNamesByClient_Type()");
            Dictionary<String, String> canNames = null;
            try
            {
                canNames = _entClientQueryService.getCanAndNamesByClient_Type(clientType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.getCanAndNamesByClient_Type():" + ex);
                throw new Exception(
                "Exception in CustomerController.getCanAndNamesByClient_Type():" + ex.Message, ex);
            }
            finally
            {
                _SessionQueryService.sessionAbandon();
            }
            logger.debug("Exiting CustomerController.getCanAndNamesByClient_Type()");
            return canNames;
        }
        /// <summary>
        /// nscNo is a string while accountNo and cvor are integers. Absent integers bind to 0 and
        /// an absent nscNo binds to null before all three are forwarded.
        /// </summary>
        [HttpGet]
        [Route("getSearchClientBYAccountNoOrNscNoOrCVOR")]
        public EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor)
        {
            logger.debug("Entering in  CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOR()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOR(accountNo, nscNo, cvor);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOR() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOR() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOR()");

            return entClientDto;
        }
        /// <summary>
        /// Same keys as the previous search plus legalName, but this one returns a list. The
        /// initial empty list is replaced by whatever the service returns.
        /// </summary>
        [HttpGet]
        [Route("getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName")]
        public List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName)
        {
            logger.debug("Entering in  CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            List<EntClientDto> entClientDtos = new List<EntClientDto>();

            try
            {
                entClientDtos = _entClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(accountNo, nscNo, cvor, legalName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");

            return entClientDtos;
        }
        /// <summary>
        /// There is no finally block here, so this action never calls sessionAbandon. The exit
        /// debug line and the return happen only on success.
        /// </summary>
        [HttpGet]
        [Route("getMaxCan")]
        public int getMaxCan(string userId)
        {
            logger.debug("Entering  CustomerController.getMaxCan()");
            int can = 0;

            try
            {
                can = _entClientQueryService.GetMaxCan(userId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CustomerController.getMaxCan():" + ex);
                throw new Exception(
                "Exception in  CustomerController.getMaxCan():" + ex.Message, ex);
            }

            logger.debug("Exiting  CustomerController.getMaxCan()");

            return can;
        }
        /// <summary>
        /// Two actions share the C# name getClientsDetByMultiFields. They are told apart by route:
        /// this one takes tin, usdotNo, can and the two name parts.
        /// </summary>
        [HttpGet]
        [Route("getClientsDetByMultiFields")]

        public List<EntClientDto> getClientsDetByMultiFields(int tin, int usdotNo, int can, string custNameFirst, string custNameLast)
        {
            logger.debug("Entering in  CustomerController.getClientsDetByMultiFields()");
            List<EntClientDto> entClientDto = new List<EntClientDto>();

            try
            {
                entClientDto = _entClientQueryService.getClientsDetByMultiFields(tin, usdotNo, can, custNameFirst, custNameLast);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getClientsDetByMultiFields() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getClientsDetByMultiFields() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getClientsDetByMultiFields()");

            return entClientDto;
        }

        /// <summary>
        /// Second overload, reached through the "WithParentRin" route. Its log lines use the same
        /// method name as the first overload, so the text alone does not tell them apart.
        /// </summary>
        [HttpGet]
        [Route("getClientsDetByMultiFieldsWithParentRin")]

        public List<EntClientDto> getClientsDetByMultiFields(int parentRin, int ownerRin, int accountNo, string nscNo, string nscExemCode, string legalName)
        {
            logger.debug("Entering in  CustomerController.getClientsDetByMultiFields()");
            List<EntClientDto> entClientDto = new List<EntClientDto>();

            try
            {
                entClientDto = _entClientQueryService.getClientsDetByMultiFields(parentRin, ownerRin, accountNo, nscNo, nscExemCode, legalName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getClientsDetByMultiFields() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getClientsDetByMultiFields() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getClientsDetByMultiFields()");

            return entClientDto;
        }
        /// <summary>
        /// Looks up a single client by TIN; a missing tin is sent to the service as 0.
        /// </summary>
        [HttpGet]
        [Route("searchTinEntClient")]

        public EntClientDto searchTinEntClient(int tin)
        {
            logger.debug("Entering in  CustomerController.searchTinEntClient()");
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientQueryService.searchTinEntClient(tin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.searchTinEntClient() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.searchTinEntClient() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.searchTinEntClient()");

            return entClientDto;
        }
        /// <summary>
        /// A POST whose parameters all bind from the query string, not the body. It returns a
        /// DataSet page together with a total row count. currentindex, count, sortExpression and
        /// sortDirection are handed to the service as supplied.
        /// </summary>
        [HttpPost]
        [Route("getDsClientDtoFor")]

        public Tuple<DataSet, int> getDsClientDtoFor(int can, int tin, int usdotNo, long gratisCustId, string busName, string DBAName, string firstName, string lastName, int currentindex, string sortExpression, SortDirection sortDirection, int count, int totalCount)
        {
            logger.debug("Entering in  CustomerController.getDsClientDtoFor()");
            DataSet cvorUploadDetails = null;

            try
            {
                // totalCount goes in by ref, so the service can overwrite the caller-supplied
                // value. For example, a request sending totalCount=0 gets back whatever count the
                // service stores.
                cvorUploadDetails = _entClientQueryService.getDsClientDtoFor(can, tin, usdotNo, gratisCustId, busName, DBAName, firstName, lastName, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getDsClientDtoFor() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getDsClientDtoFor() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getDsClientDtoFor()");

            // The tuple is built after the finally block, so it carries the totalCount as left by
            // the service. It is never built when the service throws.
            var tuple = new Tuple<DataSet, int>(cvorUploadDetails, totalCount);

            return tuple;
        }
        /// <summary>
        /// The variable name suggests upload details, but it holds the list of client addresses
        /// that getAddrByCAN returns for the given CAN.
        /// </summary>
        [HttpGet]
        [Route("getAddrByCAN")]

        public List<EntClientAddressDto> getAddrByCAN(int CANNbr)
        {
            logger.debug("Entering in  CustomerController.getAddrByCAN()");
            List<EntClientAddressDto> cvorUploadDetails = null;

            try
            {
                cvorUploadDetails = _entClientQueryService.getAddrByCAN(CANNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getAddrByCAN() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getAddrByCAN() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getAddrByCAN()");

            return cvorUploadDetails;
        }
        /// <summary>
        /// Unlike getDsClientDtoFor, sortDirection is read from the request body here while every
        /// other value comes from the query string. The same ref totalCount and tuple handling then
        /// applies.
        /// </summary>
        [HttpPost]
        [Route("getCustomerDSByAccountNoOrTinOrUsdotOrCustName")]

        public Tuple<DataSet, int> getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm, int currentindex, string sortExpression, [FromBody] SortDirection sortDirection, int count, int totalCount)
        {
            logger.debug("Entering in  CustomerController.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");
            DataSet cvorUploadDetails = null;

            try
            {
                cvorUploadDetails = _entClientQueryService.getCustomerDSByAccountNoOrTinOrUsdotOrCustName(accountNo, tin, usdotNo, legalnm, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");

            var tuple = new Tuple<DataSet, int>(cvorUploadDetails, totalCount);

            return tuple;
        }
        /// <summary>
        /// The customer ID is a long, so query values above the Int32 range bind correctly. The
        /// pre-built list is replaced by the service result.
        /// </summary>
        [HttpGet]
        [Route("searchGratisCustIDEntClientDto")]

        public List<EntClientDto> searchGratisCustIDEntClientDto(long GratisCustomerID)
        {
            logger.debug("Entering in  CustomerController.searchGratisCustIDEntClientDto()");
            List<EntClientDto> cvorUploadDetails = new List<EntClientDto>();

            try
            {
                cvorUploadDetails = _entClientQueryService.searchGratisCustIDEntClientDto(GratisCustomerID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.searchGratisCustIDEntClientDto() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.searchGratisCustIDEntClientDto() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.searchGratisCustIDEntClientDto()");

            return cvorUploadDetails;
        }
        /// <summary>
        /// Reads straight from the DAO by address UID, bypassing the query service, but still
        /// abandons the session in its finally block.
        /// </summary>
        [HttpGet]
        [Route("getAddrByUID")]

        public EntClientAddressDto getAddrByUID(int addrUID)
        {
            logger.debug("Entering in  CustomerController.getAddrByUID()");
            EntClientAddressDto clientCredocputDetails = null;

            try
            {
                clientCredocputDetails = _entClientDao.getAddrByUID(addrUID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getAddrByUID() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getAddrByUID() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getAddrByUID()");

            return clientCredocputDetails;
        }
        /// <summary>
        /// Also calls the DAO directly. It returns one BusinessClientDto for the given application
        /// type and CAN, or null if the DAO returns null.
        /// </summary>
        [HttpGet]
        [Route("getRepServProviderClients")]

        public BusinessClientDto getRepServProviderClients(string ApplicationType, int can)
        {
            logger.debug("Entering in  CustomerController.getRepServProviderClients()");
            BusinessClientDto clientDto = null;

            try
            {
                clientDto = _entClientDao.getRepServProviderClients(ApplicationType, can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getRepServProviderClients() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getRepServProviderClients() from database." + ex.Message, ex);
            }

            finally
            {

                _SessionQueryService.sessionAbandon();

            }

            logger.debug("Ending CustomerController.getRepServProviderClients()");

            return clientDto;
        }
        /// <summary>
        /// DAO call with no finally block, so this action does not abandon the session on either
        /// path.
        /// </summary>
        [HttpGet]
        [Route("searchUSDOTEntClientDtos")]

        public List<EntClientDto> searchUSDOTEntClientDtos(int usdot)
        {
            logger.debug("Entering in  CustomerController.searchUSDOTEntClientDtos()");
            List<EntClientDto> entClientDtos = new List<EntClientDto>();

            try
            {
                entClientDtos = _entClientDao.searchUSDOTEntClientDtos(usdot);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.searchUSDOTEntClientDtos() from database." + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.searchUSDOTEntClientDtos() from database." + ex.Message, ex);
            }

            logger.debug("Ending CustomerController.searchUSDOTEntClientDtos()");
            return entClientDtos;
        }
        /// <summary>
        /// Forwards TIN and status to the self-registration query service. As with getMaxCan, there
        /// is no finally block and sessionAbandon is never called here.
        /// </summary>
        [HttpGet]
        [Route("getMcsSelfRegistrationDtoByTinAndStatus")]
        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string status)
        {
            logger.debug("Entering in CustomerController.getMcsSelfRegistrationDtoByTinAndStatus()");
            List<McsSelfRegistrationDto> selfRegistrationDtos = null;


            try
            {
                selfRegistrationDtos = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus(tin, status);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CustomerController.getMcsSelfRegistrationDtoByTinAndStatus() -Data[" + ex.Message, ex);
                throw new Exception(
                    "Exception while CustomerController.getMcsSelfRegistrationDtoByTinAndStatus() from database." + ex.Message, ex);
            }


            logger.debug("Ending CustomerController.getMcsSelfRegistrationDtoByTinAndStatus()");

            return selfRegistrationDtos;
        }
    }
    #endregion
}
