/*
 * Exposes customer and client lookups and updates as a service layer, mostly forwarding each call
 * to the injected enterprise customer query service, with single calls routed to the generated
 * customer query service and to the IFTA query services. Each forwarding method follows the same
 * pattern: log entry, call the collaborator inside a try, on failure log at fatal level and throw
 * a new Exception that wraps the original, then log exit and return the result unchanged.
 * UpdtFltDetails is the only method with its own logic: it copies names and physical or mailing
 * address fields from a fleet customer response into an existing client DTO, using the code table
 * service to look up the county. The only state is the set of readonly collaborators and a logger,
 * so calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.MCE;
using GenOutbound.Standard.Service.Impl.QueryService;

using IEntCustomerQueryService = IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService;
using IIFTAQueryServices = IRPUICOutbound.Standard.Service.IQuery.IIFTAQueryServices;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    /// <summary>
    /// Methods never cache results, so each call reaches the underlying collaborator.
    /// </summary>
    public class CustomerQueryService : ICustomerQueryService
    {
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        /// <summary>
        /// Held as the concrete generated class rather than an interface; only
        /// getSearchClientByOwnerRin uses it.
        /// </summary>
        private readonly EntCustomerQueryService _iEntCustomerQueryServiceGen;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        /// <summary>
        /// Used only by UpdtFltDetails, to resolve city and jurisdiction into related values such
        /// as the county.
        /// </summary>
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// Per-instance logger tagged with this type; every method writes debug lines on entry and
        /// exit and a fatal line on failure.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(CustomerQueryService));
	
	/// <summary>
	/// Collaborators are not checked for null here; a null one fails only when a method uses it,
	/// and because that call sits inside the method's try, the resulting NullReferenceException
	/// gets wrapped like any other failure.
	/// </summary>
	public CustomerQueryService(IEntCustomerQueryService iEntCustomerQueryService,IIFTAQueryServices iIFTAQueryServices,ICdCountyQueryService cdCountyQueryService,EntCustomerQueryService iEntCustomerQueryServiceGen,ICodeTableQueryService iCodeTableQueryService)
        {
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iEntCustomerQueryServiceGen = iEntCustomerQueryServiceGen;
            _iCodeTableQueryService = iCodeTableQueryService;
        }
				
		
		/// <summary>
        /// this method retrieves mv org customer
        /// </summary>        
        public MvCustOrgDto getMvCustOrgDto(Int32 can)
        {
            logger.debug("Entering CustomerQueryService.getMvCustOrgDto()");
            // Stays null only if the collaborator returns null; when the call throws, this value
            // is never returned.
            MvCustOrgDto mvCustOrgDto = null;
            try
            {
                mvCustOrgDto = _iEntCustomerQueryService.getMvCustOrgDto(can);                
            }
            catch (Exception e)
            {
                // Concatenating the exception itself writes its full ToString text, stack trace
                // included, into the message, whereas later methods log e.Message and pass the
                // exception as a separate argument.
                logger.fatal("Exception in CustomerQueryService.getMvCustOrgDto():" + e);
                // The wrapper is a plain Exception whose message is this prefix plus the original
                // message, with the original kept as InnerException; callers that need the real
                // exception type must inspect InnerException, since catching a specific type here
                // will not match.
                throw new Exception("Exception in CustomerQueryService.getMvCustOrgDto():" + e.Message, e);
            }
            logger.debug("Exiting CustomerQueryService.getMvCustOrgDto()");
            return mvCustOrgDto;
        }

        /// <summary>
        /// this method retrieves mv cust addr customer
        /// </summary>        
        public List<MvCustAddrDto> getMvCustAddrDtos(Int32 can)
        {
            logger.debug("Entering CustomerQueryService.getMvCustAddrDtos()");
            List<MvCustAddrDto> mvCustAddrDtos = null;
            try
            {
                // The returned list is passed straight through, so an empty or null result from
                // the collaborator reaches the caller as is.
                mvCustAddrDtos = _iEntCustomerQueryService.getMvCustAddrDtos(can);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CustomerQueryService.getMvCustAddrDtos():" + e);
                throw new Exception("Exception in CustomerQueryService.getMvCustAddrDtos():" + e.Message, e);
            }
            logger.debug("Exiting CustomerQueryService.getMvCustAddrDtos()");
            return mvCustAddrDtos;
        }
		
		
        /// <summary>  
        /// This Method returns the EntClientDto by passing can.
        /// </summary>  
        /// <param name="can">account</param>
		/// <returns>EntClientDto</returns>
        public EntClientDto getEntClientDtoByCan(int can) 
        {
            // From here on, several methods use an EntClientServiceImpl prefix in their log and
            // exception text, so search logs under that name for their entries.
            logger.debug("Entering in  EntClientServiceImpl.getEntClientDtoByCan()");
            EntClientDto entClientDtoByCan = null;
            try
            {
                entClientDtoByCan = _iEntCustomerQueryService.getEntClientDtoByCan(can);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getEntClientDtoByCan() from database." + e.Message,e);
                throw new Exception("Exception while EntClientServiceImpl.getEntClientDtoByCan() from database." + e.Message,e);
            }
            logger.debug("Ending EntClientServiceImpl.getEntClientDtoByCan()");
            return entClientDtoByCan;
        }
        
        /// <summary>
        /// This Method updates the ENT_CLIENT table for columns collected_docs, created_id, last_upd_id and last_upd_ts.
        /// </summary>  
        /// <param name="can">account</param>
        /// <param name="collectedDocs">collectedDocs</param>
        /// <param name="userId">userId</param>
        /// <param name="lastUpdTs">lastUpdTs</param>
        public void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs)
        {
            logger.debug("Entering in  EntClientServiceImpl.updateEntClientDocument()");
            try
            {
                // No value comes back; success is signalled only by the absence of an exception.
                _iEntCustomerQueryService.updateEntClientDocument(can, collectedDocs, userId, lastUpdTs);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().updateEntClientDocument() from database." + e.Message,e);
                throw new Exception("Exception while EntClientServiceImpl.updateEntClientDocument() from database." + e.Message,e);
            }
            logger.debug("Ending EntClientServiceImpl.updateEntClientDocument()");
        }

        /// <summary>
        /// This is for update cycle to get the entClientDtoById parameterised with account, lastUpdTs.
        /// </summary>
        /// <param name="can"></param>
        /// <param name="lastUpdTs"></param>
        /// <returns></returns>
        public EntClientDto getEntClientDtoByCanAndLastUpdTs(int can, DateTime lastUpdTs)
        {
            logger.debug("Entering in  EntClientServiceImpl.getEntClientDtoByCanAndLastUpdTs()");
            EntClientDto entClientDto = null;
            try
            {
                // Both the account and the timestamp are forwarded unchanged, so matching on
                // lastUpdTs is left entirely to the collaborator.
                entClientDto = _iEntCustomerQueryService.getEntClientDtoByCanAndLastUpdTs(can, lastUpdTs);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getEntClientDtoByCanAndLastUpdTs() from database." + e.Message,e);
                throw new Exception("Exception while EntClientServiceImpl.getEntClientDtoByCanAndLastUpdTs() from database." + e.Message,e);
            }
            logger.debug("Ending EntClientServiceImpl.getEntClientDtoByCanAndLastUpdTs()");
            return entClientDto;
        }


        /// <summary>
        /// This Method returns the EntClientDto by passing AccountNo or PARENT_RIN or OWNER_RIN.
        /// </summary>  
        /// <param name="accountNo">account</param>
		/// <returns>EntClientDto</returns>
        public EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int parentRin, int ownerRin) 
        {
            logger.debug("Entering in  EntClientServiceImpl.getSearchClientByAccountNoOrTinOrUsdot()");
            EntClientDto entClientDtoByAccTinUsdot = null;
            try
            {
                // Arguments are passed by position in the declared order, so the collaborator's
                // matching rules decide which of the three values are used.
                entClientDtoByAccTinUsdot = _iEntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(accountNo, parentRin, ownerRin);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getSearchClientByAccountNoOrTinOrUsdot() from database." + e.Message,e);
                throw new Exception("Exception while EntClientServiceImpl.getSearchClientByAccountNoOrTinOrUsdot() from database." + e.Message,e);
            }
            logger.debug("Ending EntClientServiceImpl.getSearchClientByAccountNoOrTinOrUsdot()");
            return entClientDtoByAccTinUsdot;
        }
        
        public EntClientDto getSearchClientByOwnerRin(int ownerRin)
        {
            logger.debug("Entering in  EntClientServiceImpl.getSearchClientByOwnerRin()");
            EntClientDto entClientDto = null;
            try
            {
                // The only lookup routed to the generated service instead of the interface-typed
                // one.
                entClientDto = _iEntCustomerQueryServiceGen.getSearchClientByOwnerRin(ownerRin);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getSearchClientByOwnerRin() from database." + e.Message, e);
                throw new Exception("Exception while EntClientServiceImpl.getSearchClientByOwnerRin() from database." + e.Message, e);
            }
            logger.debug("Ending EntClientServiceImpl.getSearchClientByOwnerRin()");
            return entClientDto;  
        }

        /// <summary>
        /// This Method updates the client names and addresses from the fleet details.
        /// </summary>
        public EntClientDto UpdtFltDetails(CustomerInfoResponseVo customerInfoVo, EntClientDto entClientDto)
        {
            // Reused by both address branches and overwritten on each lookup, so it only ever
            // holds the result of the latest getCityRelated call.
            string[] strArr = null;
            // When either the fleet customer or the business client part is missing, nothing is
            // changed and the same DTO is returned; this method has no try block, so a null
            // customerInfoVo, entClientDto or address list throws directly instead of being
            // wrapped.
            if (customerInfoVo.customer != null && entClientDto.bussClient != null)
            {
                // A blank legal name does not keep the old value: BussName is set to an empty
                // string, and dbaName on the next line follows the same rule.
                entClientDto.bussClient.BussName = StringUtil.isNotEmpty(customerInfoVo.customer.LegalName) ? customerInfoVo.customer.LegalName : string.Empty;
                entClientDto.bussClient.dbaName = StringUtil.isNotEmpty(customerInfoVo.customer.DBAName) ? customerInfoVo.customer.DBAName : string.Empty;
                // May be null; the lookups below then treat both address kinds as absent.
                List<Address> filClientAddrDtos = customerInfoVo.customer.Address;

                // Each existing client address is visited once, and only those of type P or M can
                // change; any other type is left as it was.
                foreach (EntClientAddressDto entClientAddrDto in entClientDto.address)
                {
                    // The Any guard makes a missing entry yield null, but Single still throws
                    // InvalidOperationException when two or more entries share the type, for
                    // example two Physical addresses; both lookups are repeated on every loop pass
                    // with the same result.
                    Address PhysicalFltInfo = (filClientAddrDtos == null || !filClientAddrDtos.Any(a => a.AddressType == "Physical")) ? null : filClientAddrDtos.Single(a => a.AddressType == "Physical");
                    Address MailingFltInfo = (filClientAddrDtos == null || !filClientAddrDtos.Any(a => a.AddressType == "Mailing Address")) ? null : filClientAddrDtos.Single(a => a.AddressType == "Mailing Address");
                    // An address of type P is overwritten only when at least one of the five
                    // checked fields is non-blank, e.g. a Physical entry with just a ZipCode
                    // passes, and its null AddressLine1 then replaces the stored line one.
                    if (entClientAddrDto.addrType == "P" && PhysicalFltInfo != null && (StringUtil.isNotBlank(PhysicalFltInfo.AddressLine1)  || StringUtil.isNotBlank(PhysicalFltInfo.City) || StringUtil.isNotBlank(PhysicalFltInfo.Jurisdiction) || StringUtil.isNotBlank(PhysicalFltInfo.ZipCode) || StringUtil.isNotBlank(PhysicalFltInfo.Country)))
                    {
                        entClientAddrDto.addrlineOne = PhysicalFltInfo.AddressLine1;
                        entClientAddrDto.addrlineTwo = PhysicalFltInfo.AddressLine2;
                        entClientAddrDto.city = PhysicalFltInfo.City;
                        entClientAddrDto.country = PhysicalFltInfo.CountyCode;
                        // getCityRelated is called once per matching address, and its result array
                        // is read by position on the next line.
                        strArr = _iCodeTableQueryService.getCityRelated(PhysicalFltInfo.City, PhysicalFltInfo.Jurisdiction);
                        // County is taken from index 3 only when the array has more than three
                        // elements: with five elements strArr[3] is used, with three it becomes
                        // empty; a null array would make Count() throw.
                        entClientAddrDto.county = strArr.Count() > 3 ? strArr[3] : string.Empty;
                        entClientAddrDto.zip = PhysicalFltInfo.ZipCode;
                        entClientAddrDto.juris = PhysicalFltInfo.Jurisdiction;
                    }
                    else if (entClientAddrDto.addrType == "M" && MailingFltInfo != null && (StringUtil.isNotBlank(MailingFltInfo.AddressLine1)  || StringUtil.isNotBlank(MailingFltInfo.City) || StringUtil.isNotBlank(MailingFltInfo.Jurisdiction) || StringUtil.isNotBlank(MailingFltInfo.ZipCode) || StringUtil.isNotBlank(MailingFltInfo.Country)))
                    {
                        entClientAddrDto.addrlineOne = MailingFltInfo.AddressLine1;
                        entClientAddrDto.addrlineTwo = MailingFltInfo.AddressLine2;
                        entClientAddrDto.city = MailingFltInfo.City;
                        entClientAddrDto.country = MailingFltInfo.CountyCode;
                        strArr = _iCodeTableQueryService.getCityRelated(MailingFltInfo.City, MailingFltInfo.Jurisdiction);
                        entClientAddrDto.county = strArr.Count() > 3 ? strArr[3] : string.Empty;
                        entClientAddrDto.zip = MailingFltInfo.ZipCode;
                        entClientAddrDto.juris = MailingFltInfo.Jurisdiction;
                        // Only mailing addresses get marked with V and have AttnTo cleared; the
                        // physical branch leaves both fields as they were.
                        entClientAddrDto.ValidAddressInd = "V";
                        entClientAddrDto.AttnTo = string.Empty;
                    }                                        
                }
            }
            // The DTO passed in is changed in place and also returned, so the caller's object
            // already holds the updates.
            return entClientDto;
        }

        public List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast)
        {
            logger.debug("Entering in  EntClientServiceImpl.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
            List<EntClientDto> customers = null;
            try
            {
                // The usdot and Tin values are forwarded in that positional order, which the
                // collaborator's signature must match.
                customers = _iEntCustomerQueryService.getCustomersByAccountNoOrTinOrUsdotOrCustName(accountNo, usdot, Tin, busNameFirst, busNameLast);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getCustomersByAccountNoOrTinOrUsdotOrCustName() from database." + e.Message,e);
                throw new Exception("Exception while EntClientServiceImpl.getCustomersByAccountNoOrTinOrUsdotOrCustName() from database." + e.Message,e);
            }
            logger.debug("Ending EntClientServiceImpl.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
            return customers;
        }


        /// <summary>
        /// This method retrieves the status of a single customer
        /// </summary>
        public String getClientStatus(int can, AppErrors mcsErrors)
        {
            logger.debug("Entering EntClientServiceImpl.getClientStatus()");
            // The empty-string default is replaced by whatever the collaborator returns, null
            // included, whenever the call succeeds.
            String clientStatus = "";
            try
            {
                clientStatus = _iEntCustomerQueryService.getClientStatus(can);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientServiceImpl.getClientStatus():" + e.Message, e);
                throw new Exception("Exception in EntClientServiceImpl.getClientStatus():" + e.Message, e);
            }
            logger.debug("Exiting EntClientServiceImpl.getClientStatus()");
            return clientStatus;
        }

        public EntClientDto[] getEntClientInfo(int[] clientIds)
        {
            logger.debug("Entering CustomerQueryService.getEntClientInfo()");
            EntClientDto[] EntClientDtos = null;
            try
            {
                // The client id array goes through unchanged, so the collaborator decides how
                // empty or duplicate ids are handled.
                EntClientDtos = _iEntCustomerQueryService.getEntClientInfo(clientIds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CustomerQueryService.getEntClientInfo():" + e);
                throw new Exception("Exception in CustomerQueryService.getEntClientInfo():" + e.Message, e);
            }
            logger.debug("Exiting CustomerQueryService.getEntClientInfo()");
            return EntClientDtos;
        }

        public List<EntClientDto> entClientDtosByClientType(string clientType)
        {
            logger.debug("Entering CustomerQueryService.entClientDtosByClientType()");
            List<EntClientDto> EntClientDtos = null;
            try
            {
                // Delegates to a collaborator method with a different name,
                // entClientDtoByClient_Type, and returns its list as is.
                EntClientDtos = _iEntCustomerQueryService.entClientDtoByClient_Type(clientType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CustomerQueryService.entClientDtosByClientType():" + e);
                throw new Exception("Exception in CustomerQueryService.entClientDtosByClientType():" + e.Message, e);
            }
            logger.debug("Exiting CustomerQueryService.entClientDtosByClientType()");
            return EntClientDtos;
        }

        public Dictionary<string, string> getCanAndNamesByClientType(string clientType)
        {
            logger.debug("Entering CustomerQueryService.getCanAndNamesByClientType()");
            Dictionary<string, string> CANandClientNames = null;
            try
            {
                // The dictionary is built by the collaborator; this method neither reads nor
                // copies it.
                CANandClientNames = _iEntCustomerQueryService.getCanAndNamesByClientType(clientType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CustomerQueryService.getCanAndNamesByClientType():" + e);
                throw new Exception("Exception in CustomerQueryService.getCanAndNamesByClientType():" + e.Message, e);
            }
            logger.debug("Exiting CustomerQueryService.getCanAndNamesByClientType()");
            return CANandClientNames;
        }

        public int getMaxCan(string userId)
        {
            // Log text for this method uses the EntCustomerQueryService prefix rather than this
            // class name.
            logger.debug("Entering EntCustomerQueryService.getMaxCan()");
            // The zero default is never returned on failure, since the catch always throws.
            int can = 0;

            try
            {
                can = _iEntCustomerQueryService.getMaxCan(userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntCustomerQueryService.getMaxCan():" + e);
                throw new Exception("Exception in EntCustomerQueryService.getMaxCan():" + e.Message, e);
            }
            logger.debug("Exiting EntCustomerQueryService.getMaxCan()");
            return can;
        }



        /// <summary>
        /// This Method returns the EntClientDto by passing values.
        /// </summary>  
        /// <param name="parentRin">, ownerRin, can, busName, dbaName</param>
		/// <returns>List of EntClientDto</returns>
        public List<EntClientDto> getClientsDetByMultiFields(int parentRin, int ownerRin, int can, string busName, string dbaName)
        {
            logger.debug("Entering in  EntCustomerQueryService.getClientsDetByMultiFields()");
            List<EntClientDto> entClientDtoByCust = null;
            try
            {
                // All five search values are forwarded positionally; which of them may be empty or
                // zero is up to the collaborator.
                entClientDtoByCust = _iEntCustomerQueryService.getClientsDetByMultiFields(parentRin, ownerRin, can, busName, dbaName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntCustomerQueryService().getClientsDetByMultiFields() from database." + e.Message, e);
                throw new Exception("Exception while EntCustomerQueryService.getClientsDetByMultiFields() from database." + e.Message, e);
            }
            logger.debug("Ending EntCustomerQueryService.getClientsDetByMultiFields()");
            return entClientDtoByCust;
        }

        /// <summary>
        /// This Method returns customer Information by passing values.
        /// </summary>  
        /// <param name="parentRin">, ownerRin, accountNo, nscNo, nscExemCode, legalName</param>
		/// <returns>List of EntClientDto</returns>
        public List<EntClientDto> getClientsDetByMultiFieldsWithParentRin(int parentRin, int ownerRin, int accountNo, string nscNo, string nscExemCode, string legalName)
        {
            logger.debug("Entering in  EntCustomerQueryService.getClientsDetByMultiFieldsWithParentRin()");
            List<EntClientDto> entClientDtoByCust = null;
            try
            {
                // Forwards six values, mixing integer identifiers with string filters, in declared
                // order.
                entClientDtoByCust = _iEntCustomerQueryService.getClientsDetByMultiFieldsWithParentRin(parentRin, ownerRin, accountNo, nscNo, nscExemCode, legalName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntCustomerQueryService().getClientsDetByMultiFieldsWithParentRin() from database." + e.Message, e);
                throw new Exception("Exception while EntCustomerQueryService.getClientsDetByMultiFieldsWithParentRin() from database." + e.Message, e);
            }
            logger.debug("Ending EntCustomerQueryService.getClientsDetByMultiFieldsWithParentRin()");
            return entClientDtoByCust;
        }
        public DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm
            , int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in  EntClientServiceImpl.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");
            DataSet customersDs = null;
            try
            {
                // Because totalCount is passed by ref, any value the collaborator writes to it
                // reaches the caller's variable at once, even if the call then throws and the
                // exception is wrapped.
                customersDs = _iEntCustomerQueryService.getCustomerDSByAccountNoOrTinOrUsdotOrCustName(accountNo, tin, usdotNo, legalnm, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getCustomerDSByAccountNoOrTinOrUsdotOrCustName() from database." + e.Message, e);
                throw new Exception("Exception while EntClientServiceImpl.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() from database." + e.Message, e);
            }
            logger.debug("Ending EntClientServiceImpl.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");
            return customersDs;
        }

        public IfClientDto getCANAccount(int can)
        {
            logger.debug("Entering in  EntClientServiceImpl.getCANAccount()");
            IfClientDto ifClientDto = null;
            try
            {
                // The only call routed to the IFTA query services; it returns an IfClientDto
                // rather than an EntClientDto.
                ifClientDto = _iIFTAQueryServices.getCANAccount(can);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getCANAccount() from database." + e.Message, e);
                throw new Exception("Exception while EntClientServiceImpl.getCANAccount() from database." + e.Message, e);
            }

            logger.debug("Ending EntClientServiceImpl.getCANAccount()");

            return ifClientDto;
        }

        /// <summary>  
        /// This Method returns the BusinessClientDto by passing ApplicationType and can.
        /// </summary>  
        /// <param name="can">account</param>
        /// <returns>BusinessClientDto</returns>
        public BusinessClientDto getRepServProviderClients(string ApplicationType, int can)
        {
            logger.debug("Entering in  EntClientServiceImpl.getRepServProviderClients()");
            BusinessClientDto clients = null;
            try
            {
                // ApplicationType and can are forwarded in that order, and the returned
                // BusinessClientDto is passed through without change.
                clients = _iEntCustomerQueryService.getRepServProviderClients(ApplicationType, can);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl().getRepServProviderClients() from database." + e.Message, e);
                throw new Exception("Exception while EntClientServiceImpl.getRepServProviderClients() from database." + e.Message, e);
            }
            logger.debug("Ending EntClientServiceImpl.getRepServProviderClients()");
            return clients;
        }

    }
}
