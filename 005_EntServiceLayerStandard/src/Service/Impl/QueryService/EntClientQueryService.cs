/*
 * Serves enterprise client (customer) lookups, saves and validations, mostly as a thin layer over
 * EntClientDao. Most methods log entry, call the DAO, and on any exception log it as fatal and
 * throw a new Exception that carries the original as InnerException, so callers of those methods
 * see a plain Exception at the top level. Several lookups then attach business details, addresses
 * or NSF checks to a found client through further DAO calls. The validators gather problems into
 * AppErrors instead of throwing. A batch path emails the clients selected for a minimum-escrow
 * notice and writes a fixed-width summary into a BatchResponse. Shared state is limited to
 * readonly injected services and a static logger, so the methods can be called in any order.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using System.Text;
using Newtonsoft.Json;
using Utility.Standard.Vo.IRP;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.OO;
using Resources = Utility.Standard.Resources;
using Constant = Utility.Standard.Util.Constants;
using LetterTemplateDto = Utility.Standard.Dto.Enterprise.LetterTemplateDto;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Implements IEntClientQueryService. Besides reads, it also performs writes: account,
    /// business, address, document and history saves.
    /// </summary>
    public class EntClientQueryService : IEntClientQueryService
    {
        /// <summary>
        /// Primary data access. Almost every public method ends in one or more calls here, and the
        /// enriching lookups call it several times for each client they return.
        /// </summary>
        private readonly EntClientDao _entClientDao;
        /// <summary>
        /// Supplies pending ("P") self-registrations by TIN or USDOT. ValidateCustomerSearchPage
        /// and ValidateCustomerDetails turn these into duplicate-registration errors when the base
        /// jurisdiction is ID.
        /// </summary>
        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        /// <summary>
        /// Read only by the minimum-escrow batch, to find each client's current available escrow
        /// credit.
        /// </summary>
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        /// <summary>
        /// Provides the NSCVAL code table, whose values are the per-jurisdiction regular
        /// expressions that ValidateClientNSC matches against.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        /// <summary>
        /// Source of the letter templates from which the minimum-escrow email template file name is
        /// taken.
        /// </summary>
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        /// <summary>
        /// Supplies IRP account, fleet, supplement and open-edit data. validateForSFN checks it
        /// before letting identity fields change, and validateForMergeCustomer reads account flags
        /// from it.
        /// </summary>
        private readonly IIRPQueryService _irpQueryService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly MAlertDao _mAlertDao;
        /// <summary>
        /// Target of getMcsPermitContactsDtoByAccountUid, the lookup here that goes to another
        /// service instead of the DAO.
        /// </summary>
        private readonly IOOQueryService _ooQueryService;

        /// <summary>
        /// Only stores the injected services. Nothing is null-checked, so a missing dependency
        /// shows up as a NullReferenceException at its first use rather than at construction.
        /// </summary>
        public EntClientQueryService(EntClientDao entClientDao,
            IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService,
            MvCustCrEscrowDao mvCustCrEscrowDao,
            ICodeTableQueryService codeTableQueryService,
            IMvUserQueryService mvUserQueryService,
            ICorrespondenceQueryService correspondenceQueryService,
            IIRPQueryService irpQueryService,
            IUICConnectorQueryService iUICConnectorQueryService,
            MAlertDao mAlertDao,
            IOOQueryService ooQueryService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _MvUserQueryService = mvUserQueryService;
            _entClientDao = entClientDao;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _CodeTableQueryService = codeTableQueryService;
            _irpQueryService = irpQueryService;
            _mAlertDao = mAlertDao;
            _ooQueryService = ooQueryService;
        }
        /// <summary>
        /// Returns the DAO's value for the user. The starting 0 is only a placeholder: a failed DAO
        /// call ends in the rethrow below instead of returning it.
        /// </summary>
        public int GetMaxCan(string userId)
        {

            logger.debug("Entering in  EntClientQueryService.GetMaxCan()");

            int lastUpdUserid = 0;
           
            try
            {
                lastUpdUserid = _entClientDao.GetMaxCan(userId);
              
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().GetMaxCan() from database."
                    + exception.Message, exception);
                // Rethrown as a plain Exception whose message is this fixed text plus the inner
                // message, with the DAO failure kept as InnerException. Code that needs the
                // original exception type must unwrap it. The same wrap-and-rethrow shape repeats
                // in most methods below.
                throw new Exception(
                    "Exception while EntClientQueryService.GetMaxCan() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.GetMaxCan()");
            return lastUpdUserid;
        }
        /// <summary>
        /// Same wrapper as GetMaxCan, but no user filter is passed to the DAO.
        /// </summary>
        public int GetMaxCanValue()
        {

            logger.debug("Entering in  EntClientQueryService.GetMaxCanValue()");

            int lastUpdUserid = 0;

            try
            {
                lastUpdUserid = _entClientDao.GetMaxCanValue();

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().GetMaxCanValue() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.GetMaxCanValue() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.GetMaxCanValue()");
            return lastUpdUserid;
        }
        /// <summary>
        /// Returns the DAO's client for the TIN as it comes. It does not add the business-client
        /// and address data that getEntDetalsByCAN and the search methods attach.
        /// </summary>
        public EntClientDto searchTinEntClient(int tin)
        {

            logger.debug("Entering in  EntClientQueryService.searchTinEntClient()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.searchTinEntClientDao(tin);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchTinEntClient() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchTinEntClient() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchTinEntClient()");
            return entClientDto;
        }
        /// <summary>
        /// Paged search for a grid. currentindex and count pick the page, and sortExpression and
        /// sortDirection set the order. totalCount is passed by ref so the DAO can write the full
        /// match count back into the caller's variable for the pager.
        /// </summary>
        public DataSet getDsClientDtoFor(
            int can,
            int tin,
            int usdot,
            int parentRin,
            int ownerRin,
            string legalnm,
            string nscNo,
            string nscExcmp,
            int currentindex,
            string sortExpression,
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection,
            int count,
            ref int totalCount)
        {
            logger.debug("Entering in  EntClientQueryService.getDsClientDtoFor()");
            DataSet frtDset= null;

            try
            {
                frtDset = _entClientDao.getDsClientDtoFor(can,
             tin,
             usdot,
             parentRin,
             ownerRin,
             legalnm,
             nscNo,
             nscExcmp,
             currentindex,
             sortExpression,
             sortDirection,
             count,
             ref  totalCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getDsClientDtoFor() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while Fetching EntClientQueryService.getDsClientDtoFor() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getDsClientDtoFor()");
            return frtDset;
        }
		/// <summary>
		/// Wider search overload that adds client type, first and last names, history inclusion and
		/// service-provider filters. IsWithoutUSDOT_TIN defaults to false and is forwarded
		/// untouched. Its log and exception texts name FleetServiceImpl and ClientServiceImpl, so
		/// log searches for this method must use those strings.
		/// </summary>
		public DataSet getDsClientDtoFor(
            int can,
            int tin,
            int usdot,
            int parentRin,
            string nscNo,
            string legalnm,
            string clientType,
            int currentindex,
            string sortExpression,
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection,
            int count,
            ref int totalCount,
            string firstName,
            string lastName,
			bool isHistChk,
			int serviceProviderID,
			bool isServiceProviderID,
			bool IsWithoutUSDOT_TIN = false
            )
        {
            logger.debug("Entering in FleetServiceImpl.getDsClientDtoFor()");
            DataSet frtDset = null;

            try
            {
                frtDset = _entClientDao.getDsClientDtoFor( can,
             tin,
             usdot,
             parentRin,
            nscNo,
             legalnm,
              clientType,
             currentindex,
             sortExpression,
             sortDirection,
             count,
             ref  totalCount,
             firstName, 
             lastName,
			isHistChk,
			serviceProviderID,
			isServiceProviderID,
			IsWithoutUSDOT_TIN);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching FleetServiceImpl().getDsClientDtoFor() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while Fetching ClientServiceImpl.getDsClientDtoFor() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending ClientServiceImpl.getDsClientDtoFor()");
            return frtDset;
        }

        /// <summary>
        /// Overload keyed on a long gratis customer id plus business and DBA names. Paging, sorting
        /// and the ref totalCount behave as in the first overload.
        /// </summary>
        public DataSet getDsClientDtoFor(
            int can,
            int tin,
            int usdotNo,
            long gratisCustId,
            string busName,
            string DBAName,
            string firstName,
            string lastName,
            int currentindex,
            string sortExpression,
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection,
            int count,
            ref int totalCount)
        {
            logger.debug("Entering in FleetServiceImpl.getDsClientDtoFor()");
            DataSet frtDset = null;

            try
            {
                frtDset = _entClientDao.getDsClientDtoFor(can,
                                                         tin,
                                                         usdotNo,
                                                         gratisCustId,
                                                         busName,
                                                         DBAName,
                                                         firstName,
                                                         lastName,
                                                         currentindex,
                                                         sortExpression,
                                                         sortDirection,
                                                         count,
                                                         ref  totalCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching FleetServiceImpl().getDsClientDtoFor() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while Fetching ClientServiceImpl.getDsClientDtoFor() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending ClientServiceImpl.getDsClientDtoFor()");
            return frtDset;
        }

        /// <summary>
        /// Single-client lookup by USDOT number, returned without enrichment.
        /// searchUSDOTEntClientDtos is the list form used by the duplicate checks.
        /// </summary>
        public EntClientDto searchUSDOTEntClient(int usdot)
        {
            logger.debug("Entering in  EntClientQueryService.searchUSDOTEntClient()");
            EntClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.searchUSDOTEntClientDao(usdot);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchUSDOTEntClient() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchUSDOTEntClient() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchUSDOTEntClient()");
            return entClientDto;
        }
        /// <summary>
        /// Current addresses for the account number, straight from the DAO.
        /// </summary>
        public List<EntClientAddressDto> getAddrByCAN(int can)
        {
            logger.debug("Entering in  EntClientQueryService.getAddrByCAN()");
            List<EntClientAddressDto> entClientAddressDtoList = null;
            try
            {
                entClientAddressDtoList = _entClientDao.getAddrByCAN(can);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getAddrByCAN() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getAddrByCAN() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getAddrByCAN()");
            return entClientAddressDtoList;
        }

        /// <summary>
        /// Addresses as they stood at ts. searchEntClientUsingHistory passes a history row's own
        /// timestamp here to rebuild a past view of the client.
        /// </summary>
        public List<EntClientAddressDto> getAddrByCAN(int can,DateTime ts)
        {
            logger.debug("Entering in  EntClientQueryService.getAddrByCAN()");
            List<EntClientAddressDto> entClientAddressDtoList = null;
            try
            {
                entClientAddressDtoList = _entClientDao.getAddrByCAN(can,ts);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getAddrByCAN() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getAddrByCAN() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getAddrByCAN()");
            return entClientAddressDtoList;
        }

        /// <summary>
        /// Builds a fresh list, so the caller gets an empty list rather than null when the DAO
        /// returns null. Each match costs two more DAO calls (business client and addresses), so 10
        /// matches mean 21 queries. A failure in any one enrichment aborts the whole call through
        /// the catch, and no partial list is returned.
        /// </summary>
        public List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast)
        {
            logger.debug("Entering in  EntClientQueryService.getCustomersByAccountNoOrTinOrUsdotOrCustName()");

            List<EntClientDto> entClientDtoList = new List<EntClientDto>();
            List<EntClientDto> selectEntClientDtos = new List<EntClientDto>();
            try
            {
                entClientDtoList = _entClientDao.getCustomersByAccountNoOrTinOrUsdotOrCustName(accountNo, usdot, Tin, busNameFirst, busNameLast);

                if (entClientDtoList != null)
                {
                    foreach (EntClientDto entClient in entClientDtoList)
                    {
                        // The DAO's objects are filled in place and then added to the result list
                        // in the order the DAO returned them.
                        entClient.bussClient = _entClientDao.getBusinessClientDtoByCan(entClient.can);
                        entClient.address = _entClientDao.getAddrByCAN(entClient.can);
                        selectEntClientDtos.Add(entClient);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getCustomersByAccountNoOrTinOrUsdotOrCustName() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getCustomersByAccountNoOrTinOrUsdotOrCustName() from database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
            return selectEntClientDtos;
        }

        /// <summary>
        /// Looks up at most one client by account number, TIN or USDOT. Business details and
        /// addresses are attached only when a client was found; a null result passes straight
        /// through.
        /// </summary>
        public EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int tin, int usdot)
        {
            logger.debug("Entering in  EntClientQueryService.getSearchClientByAccountNoOrTinOrUsdot()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getSearchClientByAccountNoOrTinOrUsdot(accountNo, tin, usdot);
                if (entClientDto != null)
                {
                    entClientDto.bussClient = _entClientDao.getBusinessClientDtoByCan(entClientDto.can);
                    entClientDto.address = _entClientDao.getAddrByCAN(entClientDto.can);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getSearchClientByAccountNoOrTinOrUsdot() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getSearchClientByAccountNoOrTinOrUsdot() from database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.getSearchClientByAccountNoOrTinOrUsdot()");
            return entClientDto;
        }

        /// <summary>
        /// Same enrichment as getSearchClientByAccountNoOrTinOrUsdot, keyed on owner RIN.
        /// </summary>
        public EntClientDto getSearchClientByOwnerRin(int ownerRin)
        {
            logger.debug("Entering in  EntClientQueryService.getSearchClientByOwnerRin()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getSearchClientByOwnerRin(ownerRin);
                if (entClientDto != null)
                {
                    entClientDto.bussClient = _entClientDao.getBusinessClientDtoByCan(entClientDto.can);
                    entClientDto.address = _entClientDao.getAddrByCAN(entClientDto.can);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getSearchClientByOwnerRin() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getSearchClientByOwnerRin() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getSearchClientByOwnerRin()");
            return entClientDto;
        }

        /// <summary>
        /// This method checks for invalid client status of respective apps before submitting
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="appStatus"></param>
        /// <param name="irpFunction"></param>
        /// <param name="customerStatus"></param>
        /// <returns></returns>
        public Dictionary<string, AppErrors> CheckMceClientStatus(string appType, string appStatus,
                                    string irpFunction, string customerStatus)
        {
            // Decides which status errors block submission and returns them keyed by label.
            // Customer status is evaluated first. For IRP, it decides whether the application
            // status is inspected at all; for IFTA, it alone drives the result. Every key added
            // during one call points to the same AppErrors instance.
            logger.debug("Entering in  EntClientQueryService.CheckMceClientStatus()");

            AppErrors appErrors = new AppErrors();
            Boolean valid = true;
            Dictionary<string, AppErrors> ReturnValue = new Dictionary<string, AppErrors>();

            try
            {
                // Null or empty statuses become empty strings, so the switches below never see
                // null. irpFunction and appType are not normalised here.
                customerStatus = StringUtil.isNotEmpty(customerStatus) ? customerStatus.ToUpper() : string.Empty;
                appStatus = StringUtil.isNotEmpty(appStatus) ? appStatus.ToUpper() : string.Empty;

                // (Customer is Active)When customer status is active and when Application status is Previously Issued/Expiring Soon/Expired/ Release changes,we are allowing user to submit.
                //otherwise user cannot submit the application until app status is active
                switch (customerStatus.ToUpper())
                {
                    // ACTIVE, INACTIVE and PENDING customers skip the IRP application-status
                    // check. NONCOMPLIANT keeps the passed appStatus, OOS forces it to OOS, and
                    // any other value blanks it while valid stays true. An unknown customer status
                    // therefore reaches the MCEGEN03 default below.
                    case "ACTIVE":
                        valid = false;
                        break;
                    case "INACTIVE":
                        valid = false;
                        break;
                    case "PENDING":
                        valid = false;
                        break;
                    case "NONCOMPLIANT":
                        valid = true;
                        break;
                    case "OOS":
                        // Overwriting appStatus makes an OOS customer get the OOS message for IRP,
                        // whatever application status was passed in.
                        appStatus = "OOS";
                        valid = true;
                        break;
                    default:
                        appStatus = string.Empty;
                        break;
                }

                // Example: customer "noncompliant" with app "Active" gives valid true and
                // appStatus ACTIVE, so no error. Customer "OOS" yields the MCEGEN04 message with
                // IRP and OOS. Customer "Unknown" yields MCEGEN03, because its appStatus was
                // blanked.
                if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                {
                    if (valid)
                    {
                        switch (appStatus.ToUpper())
                        {
                            case "ACTIVE":
                                break;
                            case "INACTIVE":
                                break;
                            case "PENDING":
                                break;
                            case "OOS":
                                // MCEGEN04 is a format template that takes the program name and
                                // the blocking status as its two arguments.
                                appErrors.addAppError(
                                       string.Format(UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN04, true), "IRP", "OOS"));
                                break;
                            case "NONCOMPLIANT":
                                appErrors.addAppError(
                                         string.Format(UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN04, true), "IRP", "NONCOMPLIANT"));
                                break;
                            default:
                                // The default also catches a blank appStatus, including one
                                // blanked by the customer-status switch.
                                appErrors.addAppError(new AppError(UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN03, true), true));
                                break;
                        }
                    }
                    // For IRP the IRP key is added even when there are no errors, so callers must
                    // check the error count rather than whether the key exists.
                    ReturnValue.Add("IRP", appErrors);
                }
                if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                {
                    // The IFTA path looks only at customerStatus; appStatus is ignored.
                    // irpFunction is compared case-sensitively, so only exactly "AAC" or "RWC"
                    // raise the non-compliance error.
                    if (customerStatus == "NONCOMPLIANT")
                    {
                        if (irpFunction == "AAC" || irpFunction == "RWC")
                        {
                            appErrors.addAppError(
                                        string.Format(UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN04, true), "IFTA", "NONCOMPLIANT"));
                            // When the function is neither AAC nor RWC, a non-compliant customer
                            // gets no status key at all, only the IFTA key added after the switch.
                            ReturnValue.Add("NONCOMPLIANT", appErrors);
                        }
                    }
                    else
                    {
                        // Statuses outside these four, including an empty one, add no status key;
                        // only IFTA is added.
                        switch (customerStatus)
                        {
                            case "OOS":
                                appErrors.addAppError(
                                         string.Format(UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN04, true), "IFTA", "OOS"));
                                ReturnValue.Add("OOS", appErrors);
                                break;
                            case "ACTIVE":
                                ReturnValue.Add("ACTIVE", appErrors);
                                break;
                            case "INACTIVE":
                                ReturnValue.Add("INACTIVE", appErrors);
                                break;
                            case "PENDING":
                                ReturnValue.Add("PENDING", appErrors);
                                break;
                        }
                    }
                    // The same AppErrors object is stored under the status key and under IFTA, so
                    // an OOS error added above can be read through either key.
                    ReturnValue.Add("IFTA", appErrors);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().CheckMceClientStatus() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.CheckMceClientStatus() from database."
                    + exception.Message, exception);
            }

            logger.debug("Ending EntClientQueryService.CheckMceClientStatus()");
            return ReturnValue;
        }

        public EntClientBalDto getEntBalForAppType(int can, string appType)
        {
            logger.debug("Entering in  EntClientQueryService.getEntBalForAppType()");

            EntClientBalDto entClientBalDto = null;

            logger.debug("Ending EntClientQueryService.getEntBalForAppType()");
            return entClientBalDto;
        }

        /// <summary>
        /// The fullest single-client read. After the base record it attaches business client,
        /// addresses and NSF checks, three extra DAO calls keyed by the record's own CAN.
        /// ValidateCustomerInquiryPage and ValidateCustomerDetails call this method, so they run
        /// all three queries too.
        /// </summary>
        public EntClientDto getEntDetalsByCAN(int can)
        {

            logger.debug("Entering in  EntClientQueryService.getEntDetalsByCAN()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getEntDetalsByCAN(can);
                if (entClientDto != null)
                {
                    entClientDto.bussClient = _entClientDao.getBusinessClientDtoByCan(entClientDto.can);
                    entClientDto.address = _entClientDao.getAddrByCAN(entClientDto.can);
                    entClientDto.NsfCheck = _entClientDao.getEntNSFCheckDtos(entClientDto.can);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getEntDetalsByCAN() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getEntDetalsByCAN() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getEntDetalsByCAN()");
            return entClientDto;
        }


        /// <summary>
        /// Fetches the client record that preceded the given last-update time, returned without
        /// enrichment.
        /// </summary>
        public EntClientDto getEntClientPrevDtoByCANAndLastUpdTs(int can, DateTime LastUpdTs)
        {
            logger.debug("Entering in  EntClientQueryService.getEntClientPrevDtoByCANAndLastUpdTs()");
            EntClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.getEntClientPrevDtoByCANAndLastUpdTs(can, LastUpdTs);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getEntClientPrevDtoByCANAndLastUpdTs() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getEntClientPrevDtoByCANAndLastUpdTs() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getEntClientPrevDtoByCANAndLastUpdTs()");
            return entClientDto;
        }
        /// <summary>
        /// Looks for the client as of LastUpdTs and falls back to the current record when the DAO
        /// finds none. For example, a timestamp older than any history still returns today's
        /// record. Neither path attaches business, address or NSF data, because the fallback calls
        /// the DAO directly rather than getEntDetalsByCAN.
        /// </summary>
        public EntClientDto getEntDetalsByCANAndLastUpdTs(int can, DateTime LastUpdTs)
        {
            logger.debug("Entering in  EntClientQueryService.getEntDetalsByCANAndLastUpdTs()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getEntDetalsByCANAndLastUpdTs(can, LastUpdTs);
                if (entClientDto == null)
                {
                    entClientDto = _entClientDao.getEntDetalsByCAN(can);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getEntDetalsByCANAndLastUpdTs() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getEntDetalsByCANAndLastUpdTs() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getEntDetalsByCANAndLastUpdTs()");
            return entClientDto;
        }


        /// <summary>
        /// Saves the account and returns a new DTO whose only filled field is can, set from the
        /// DAO's return value. The input DTO is not updated, so callers must read the number from
        /// the returned object.
        /// </summary>
        public EntClientDto setEntClientAccount(EntClientDto entClientDtos)
        {
            logger.debug("Entering in  EntClientQueryService.setEntClientAccount()");

            EntClientDto entClientDto = new EntClientDto();

            try
            {
                entClientDto.can = _entClientDao.saveAccount(entClientDtos);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().setEntClientAccount() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.setEntClientAccount() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.setEntClientAccount()");
            return entClientDto;
        }

        /// <summary>
        /// Saves business details for can and uid. As with setEntClientAccount, only the returned
        /// DTO's can is filled, with whatever integer the DAO returns.
        /// </summary>
        public EntClientDto setEntClientBussDto(EntClientDto entClientDtos, int can, int uid)
        {
            logger.debug("Entering in  EntClientQueryService.setEntClientBussDto()");

            EntClientDto entClientDto = new EntClientDto();

            try
            {
                entClientDto.can = _entClientDao.saveEntBussDto(entClientDtos, can, uid);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().setEntClientBussDto() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.setEntClientBussDto() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.setEntClientBussDto()");
            return entClientDto;
        }

        /// <summary>
        /// Returns the DAO's highest UID for the user id. The log texts call it getMaxUID, which
        /// matters when searching logs.
        /// </summary>
        public int getEntClientMaxUID(int UserId)
        {

            logger.debug("Entering in  EntClientQueryService.getMaxUID()");

            EntClientDto entClientDto = new EntClientDto();
            int uid = 0;

            try
            {
                uid = _entClientDao.getMaxUID(UserId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getMaxUID() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getMaxUID() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getMaxUID()");
            return uid;
        }

        /// <summary>
        /// Saves one address for can and uid, and returns the DAO's integer in a new DTO's can
        /// field.
        /// </summary>
        public EntClientDto setEntClientAddress(EntClientAddressDto addressDto, int can, int uid)
        {

            logger.debug("Entering in  EntClientQueryService.setEntClientAddress()");

            EntClientDto entClientDto = new EntClientDto();

            try
            {
                entClientDto.can = _entClientDao.setAddress(addressDto, can, uid);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().setEntClientAddress() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.setEntClientAddress() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.setEntClientAddress()");
            return entClientDto;
        }
        /// <summary>
        /// Passes collectedDocs, user and lastUpdTs straight to the DAO. Nothing is returned, so a
        /// failure is known only through the wrapped exception.
        /// </summary>
        public void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs)
        {

            logger.debug("Entering in  EntClientQueryService.updateEntClientDocument()");

            try
            {
                _entClientDao.updateEntClientDocument(can, collectedDocs, userId, lastUpdTs);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().updateEntClientDocument() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.updateEntClientDocument() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.updateEntClientDocument()");
        }

        /// <summary>
        /// Array search by TIN, USDOT or CAN, returned as the DAO gives it.
        /// </summary>
        public EntClientDto[] searchClient(int tinNo, int usdotNo, int can)
        {

            logger.debug("Entering in  EntClientQueryService.searchClient()");

            EntClientDto[] entClientDto = null;

            try
            {
                entClientDto = _entClientDao.searchClient(tinNo, usdotNo, can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchClient() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchClient() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchClient()");
            return entClientDto;
        }

        /// <summary>
        /// Runs the new-client duplicate checks and returns the collected errors. For any other IRP
        /// function it returns an empty AppErrors without touching the database.
        /// </summary>
        public AppErrors validate(EntClientDto entClientDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering in  EntClientQueryService.validate()");

            AppErrors AppErrors = new AppErrors();

            try
            {

                string irpFunction = irpSessionContext.getIrpFunction();
                // The function name is matched ignoring case against either of the two new-client
                // names.
                if (StringUtil.equalsIgnoreCaseOr(irpFunction, "new_ent_client", "new_account"))
                {
                    // A zero TIN is reported, but the method carries on, so the TIN lookup below
                    // still runs with 0.
                    if (entClientDto.getTin() == 0)
                    {
                        AppError tinAppError = new AppError("tinNo", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH111), null, "IRP:00010");
                        AppErrors.addAppError(tinAppError);
                    }

                    // For new clients both duplicate lookups run unconditionally, one by TIN and
                    // one by USDOT.
                    EntClientDto tindDto = _entClientDao.searchTinEntClientDao(entClientDto.getTin());
                    EntClientDto udDto = _entClientDao.searchUSDOTEntClientDao(entClientDto.getUsdotNo());

                    if (tindDto != null && tindDto.getTin() != 0)
                    {
                        EntClientDto main = _entClientDao.getEntDetalsByCAN(tindDto.getCan());
                        // Passes when the CAN's current record is missing or still carries the
                        // same TIN. A TIN match found in a record whose current TIN has since
                        // changed is therefore not treated as a duplicate.
                        if (!(main != null && !(main.getTin() == tindDto.getTin())))
                        {
                            // Only an active holder of the TIN ("A", any case) blocks the new
                            // client. A null status throws here, and the catch below wraps it.
                            if (tindDto.getClientStatus().Equals("A", StringComparison.OrdinalIgnoreCase))
                            {

                                AppError tinAppError = new AppError("tinNo", UtilSettings.ErrorMessages("ENTCLT2"), null, "IRP:00010");
                                AppErrors.addAppError(tinAppError);
                            }
                        }
                    }
                    // Any existing client with a matching non-zero USDOT adds an error, whatever
                    // that client's status, unlike the TIN check above.
                    if (udDto != null && udDto.getUsdotNo() != 0)
                    {
                        AppError usDotAppError = new AppError("usdotNo", UtilSettings.ErrorMessages(ErrorMessages.IRPVEH110), null, "IRP:00010", false);
                        AppErrors.addAppError(usDotAppError);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().validate() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while inserting EntClientQueryService.validate() to database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.validate()");
            return AppErrors;
        }

        /// <summary>
        /// Batch entry point. It fetches the clients for the minimum-escrow notice, emails each one
        /// its current escrow and minimum balance, and records one summary row per handled client.
        /// Per-client failures are caught inside the loop, so one bad record does not stop the
        /// rest. The counts are written in finally, so the response carries them even after a
        /// failure.
        /// </summary>
        public void sendNotificationForMinimumEscrow(BatchResponse batchresponse)
        {
            logger.debug("Entered into EntClientQueryService.sendNotificationForMinimumEscrow()");

            batchresponse.Info.AppendLine("Entered in EntClientQueryService.sendNotificationForMinimumEscrow()");
            int TotalRecords = 0;
            int successCount = 0;
            List<EntClientDto> minEscrowDtos = new List<EntClientDto>();
            List<Tuple<string, string, string, string, string, string>> finalResult = new List<Tuple<string, string, string, string, string, string>>();
            Tuple<string, string, string, string, string, string> fileData = null;
            List<string> payTypes = new List<string>();
            // Starts as true. Any per-record or outer failure sets it to false, and nothing sets
            // it back.
            batchresponse.SuccessFlag = true;
            try
            {
                // This single pay type filters both the client query and the escrow rows read for
                // each client, so both steps look at the same kind of escrow.
                payTypes.Add("UIESCENT");
                List<LetterTemplateDto> templateDtos = new List<LetterTemplateDto>();
                templateDtos = _CorrespondenceQueryService.getLetterTemplateDtos(MastersStatusCodes.NotificationType.MinimumEscrowNotification, null, "E", "");
                templateDtos.OrderByDescending(a => a.TemplateVersion);
                string notificationName = MastersStatusCodes.NotificationType.MinimumEscrowNotification;
                // The file name comes from the last template in the list, in the order the
                // correspondence service returned it. An empty list throws here, the outer catch
                // records the failure, and no email is sent.
                string templateName = templateDtos[templateDtos.Count - 1].FileName;
                // Builds the template path from the configured email folder, then the notification
                // type as a subfolder, then the file name, joined with backslashes.
                string templatePath = StringUtil.resolvePath(UtilSettings.EmailTemplate + MastersStatusCodes.NotificationType.MinimumEscrowNotification + "\\" + templateName);

                minEscrowDtos = getDataForMinimumEscrowNotificationBatch(payTypes);
                // TotalRecords counts the clients selected, not the emails sent; successCount
                // tracks successful sends.
                TotalRecords = minEscrowDtos.Count();
                if (minEscrowDtos.Count <= 0)
                {
                    batchresponse.Info.AppendLine("No records found");
                }
                else
                {
                    foreach (EntClientDto minEscrowDto in minEscrowDtos)
                    {
                        try
                        {
                            decimal creditAmount = 0.00m;

                            //Getting the custcrEscrow Table
                            List<MvCustCrEscrowDto> custCrEscrowDtos = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(minEscrowDto.can, new List<string>(), new List<int>(), payTypes, MastersStatusCodes.paymentStatusInd.AVIALABLE, true, false);
                            int custEscCount = custCrEscrowDtos.Count();
                            if (custEscCount > 0)
                            {
                                // With several available rows the highest EscrowNbr wins; for
                                // example, rows 14 and 17 give row 17's CrAmtCur. With no rows the
                                // credit stays 0.00 and is still reported.
                                MvCustCrEscrowDto maxIdEscrow = custCrEscrowDtos.OrderByDescending(a => a.EscrowNbr).FirstOrDefault();

                                creditAmount = maxIdEscrow.CrAmtCur;
                            }

                            // A null or empty email skips sending and records a Failed row with
                            // the reason "Email Id not found". A null bussClient throws here and
                            // lands in the per-record catch.
                            if (minEscrowDto.bussClient.emailId != null && minEscrowDto.bussClient.emailId != "")
                            {
                                String subject = "Minimum Escrow Notification";

                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = subject;
                                emailVo.LegalName = minEscrowDto.bussClient.BussName;
                                emailVo.AccountNbr = minEscrowDto.can;
                                // The template's WorkGroup and AssignedUser fields carry the
                                // formatted current escrow credit and the minimum escrow balance
                                // respectively.
                                emailVo.WorkGroup = StringUtil.amtToString(creditAmount, true);
                                emailVo.AssignedUser = StringUtil.amtToString(minEscrowDto.MinEscrowBalM, true);
                                emailVo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;

                                string toAddr = minEscrowDto.bussClient.emailId;
                                // The recipient is the business email address, and the EmailVo
                                // built above supplies the template values.
                                MailSender mailSender = new MailSender(string.Empty, toAddr, "Content", notificationName, templatePath, true, emailVo, "");
                                Boolean sentMail = mailSender.send();
                                string ApplicationMessage = string.Empty;
                                if (sentMail == true)
                                {
                                    // Email addresses longer than 52 characters are cut to 52 so
                                    // they fit the 52-wide Email Id column of the summary.
                                    fileData = new Tuple<string, string, string, string, string, string>(minEscrowDto.can.ToString(), StringUtil.amtToString(creditAmount, true),
                                        StringUtil.amtToString(minEscrowDto.MinEscrowBalM, true), toAddr.Length > 52 ? StringUtil.substring(toAddr, 0, 52) : toAddr, "Success", "");
                                    finalResult.Add(fileData);
                                    successCount++;
                                    // GEN4091 takes the recipient address as its single argument.
                                    ApplicationMessage = UtilSettings.ApplicationMessages("GEN4091", new[] { toAddr }).getMessage();
                                }
                                else
                                {
                                    fileData = new Tuple<string, string, string, string, string, string>(minEscrowDto.can.ToString(), StringUtil.amtToString(creditAmount, true),
                                        StringUtil.amtToString(minEscrowDto.MinEscrowBalM, true), toAddr.Length > 52 ? StringUtil.substring(toAddr, 0, 52) : toAddr, "Failed", "Failed to send Email");
                                    finalResult.Add(fileData);
                                    ApplicationMessage = UtilSettings.ApplicationMessages("ENTCLT21").getMessage();
                                }

                                // Overwritten for every client that had an address, so after the
                                // loop it holds the message for the last of them.
                                batchresponse.MessageToUser = ApplicationMessage;
                                logger.info("from EntClientQueryService.sendNotificationForMinimumEscrow(): " + ApplicationMessage);
                            }
                            else
                            {
                                fileData = new Tuple<string, string, string, string, string, string>(minEscrowDto.can.ToString(), StringUtil.amtToString(creditAmount, true),
                                    StringUtil.amtToString(minEscrowDto.MinEscrowBalM, true), string.Empty, "Failed", "Email Id not found");
                                finalResult.Add(fileData);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Records the failing account and the reason, marks the batch
                            // unsuccessful and moves on. Such a client gets no row in the summary
                            // table.
                            batchresponse.Info.AppendLine("Data while error: Account No. : " + minEscrowDto.can.ToString());
                            batchresponse.ErrorMessage.AppendLine("Failure reason: " + exception.Message);
                            batchresponse.SuccessFlag = false;
                        }
                    }
                    // The summary block is written only when records were found. The banner is 164
                    // dashes, with the title centred in the same width.
                    string borderLine = StringUtil.repeat("-", 164);
                    batchresponse.Info.AppendLine();
                    batchresponse.Info.AppendLine(borderLine);
                    batchresponse.Info.AppendLine(StringUtil.center("Notification Summary", 164));
                    batchresponse.Info.AppendLine(borderLine);
                    generateTableInTextFile(batchresponse, finalResult);
                }
            }
            catch (Exception exception)
            {
                // Catches setup failures such as the template lookup or the client fetch. The
                // exception is recorded in the response and not rethrown, so callers must read
                // SuccessFlag and ErrorMessage.
                batchresponse.ErrorMessage.AppendLine("Failure reason: " + exception.Message);
                batchresponse.SuccessFlag = false;
            }
            finally
            {
                // Runs on every path. A failure before the fetch leaves TotalRecords at 0, while a
                // failure partway through the loop still reports the sends done so far.
                batchresponse.TotalRecords = TotalRecords;
                batchresponse.SuccessRecords = successCount;
            }
            batchresponse.Info.AppendLine("Exited from EntClientQueryService.sendNotificationForMinimumEscrow()");
            logger.debug("Exited from EntClientQueryService.sendNotificationForMinimumEscrow()");
        }

        /// <summary>
        /// Appends a fixed-width table to the response's Info text: a header, an underscore row,
        /// then one line per tuple in list order. The six tuple items are account number, current
        /// escrow, minimum escrow, email, status and reason.
        /// </summary>
        public void generateTableInTextFile(BatchResponse batchResponse, List<Tuple<string, string, string, string, string, string>> fullDetailDtos)
        {
            batchResponse.Info.AppendLine();
            int count = 0;
            // Column widths are 13, 24, 24, 52, 22 and 30 characters, with each header centred in
            // its width.
            batchResponse.Info.AppendLine(StringUtil.center("Account No.", 13) + StringUtil.center("Current Escrow Balance", 24) + StringUtil.center("Minimum Escrow Balance", 24) 
                + StringUtil.center("Email Id", 52) + StringUtil.center("Notification Status", 22) + StringUtil.center("Reason", 30));
            // Each underscore run is two characters shorter than its column, and the run is
            // centred, which leaves a gap between adjacent columns.
            batchResponse.Info.AppendLine(StringUtil.center(StringUtil.repeat("_", 11), 13) + StringUtil.center(StringUtil.repeat("_", 22), 24) 
                + StringUtil.center(StringUtil.repeat("_", 22), 24) + StringUtil.center(StringUtil.repeat("_", 50), 52) + StringUtil.center(StringUtil.repeat("_", 19), 22) 
                + StringUtil.center(StringUtil.repeat("_", 28), 30));
            foreach (Tuple<string, string, string, string, string, string> fullDetail in fullDetailDtos)
            {
                string values = string.Empty;
                // Each row pads its fields toward the header widths: a leading space, the account
                // in 11, both amounts in 24 through leftPad, a three-space gap, the email in 52,
                // the status in 19, another three-space gap, then the reason in 30.
                values = StringUtil.leftPad(string.Empty, 1) + StringUtil.rightPad(fullDetail.Item1.ToString(), 11) + StringUtil.leftPad(fullDetail.Item2.ToString(), 24) + StringUtil.leftPad(fullDetail.Item3.ToString(), 24)
                    + StringUtil.leftPad(string.Empty, 3) + StringUtil.rightPad(fullDetail.Item4.ToString(), 52) + StringUtil.rightPad(fullDetail.Item5.ToString(), 19) + StringUtil.leftPad(string.Empty, 3) + StringUtil.rightPad(fullDetail.Item6.ToString(), 30);
                batchResponse.Info.AppendLine(values);
                count++;
            }
            batchResponse.Info.AppendLine();
        }

        /// <summary>
        /// Writes an account history row stamped with the current local time, the session user and
        /// UID 0. The string CAN goes through Convert.ToInt32, so non-numeric text throws and is
        /// wrapped. The method returns null on success, so a failure is signalled only by the
        /// exception.
        /// </summary>
        public AppErrors setAccountHist(string can, SessionContext irpContext)
        {
            logger.debug("Entering in  EntClientQueryService.setAccountHist()");
            int serverType = 0;
            try
            {
                EntHistoryDto entClientDtos = new EntHistoryDto();

                entClientDtos.setCan(Convert.ToInt32(can));
                entClientDtos.setLastUpdTs(DateTime.Now);
                entClientDtos.setLastUpdUserId(irpContext.getUserId());
                entClientDtos.setUid(0);

                serverType = _entClientDao.saveAccountHist(entClientDtos);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().setAccountHist() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while inserting EntClientQueryService.setAccountHist() to database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.setAccountHist()");
            return null;
        }



        public EntClientBalDto getBalanceDetails(int can)
        {
            logger.debug("Entering in  EntClientQueryService.getBalanceDetails()");

            EntClientBalDto ICRPclientBalance = null;

            logger.debug("Ending EntClientQueryService.getBalanceDetails()");
            return ICRPclientBalance;
        }

        /// <summary>
        /// This method is used to split the string with the given "delimeter" and compare it with the passed "valueToSearch" 
        /// and returns true if it matches.
        /// </summary>
        /// <param name="stringToPass"></param>
        /// <param name="delimeter"></param>
        /// <param name="valueToSearch"></param>
        /// <returns></returns>
        public bool fetchChar(string stringToPass, string delimeter, string valueToSearch)
        {
            // Example: fetchChar("IRP, IFTA ,OO", ",", "ifta") splits into "IRP", " IFTA " and
            // "OO", trims each piece and matches IFTA ignoring case, so it returns true. The loop
            // stops at the first match.
            logger.debug("Entering in  EntClientQueryService.fetchChar()");

            Boolean valid = false;
            try
            {
                // Every character of delimeter is a separator on its own, so ", " splits on both
                // comma and space. Empty pieces produced by adjacent separators are compared too.
                string[] resultSplits = stringToPass.Split(delimeter.ToCharArray());
                foreach (String props in resultSplits)
                {
                    if (String.Equals(props.Trim(), valueToSearch, StringComparison.OrdinalIgnoreCase))
                    {
                        valid = true;
                        break;
                    }

                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().fetchChar() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.fetchChar() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.fetchChar()");
            return valid;
        }

        /// <summary>
        /// History rows for the account as an array, unchanged from the DAO.
        /// </summary>
        public EntClientDto[] searchEntHistory(int can)
        {
            logger.debug("Entering in  EntClientQueryService.searchEntHistory()");

            EntClientDto[] entClientDto = null;

            try
            {
                entClientDto = _entClientDao.searchEntHistory(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchEntHistory() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchEntHistory() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchEntHistory()");
            return entClientDto;
        }

        /// <summary>
        /// Paged history grid. As in the search overloads, TotalCount is written back through ref
        /// for the pager.
        /// </summary>
        public DataSet searchEntHistoryForTree(
            int can,
            string SortText,
            Utility.Standard.Vo.Enterprise.SortDirection SortDirection,
            int CurrentIndex,
            int Count,
            ref int TotalCount)
        {
            logger.debug("Entering in  EntClientQueryService.searchEntHistoryForTree()");

            DataSet frtDset = null;

            try
            {
                frtDset = _entClientDao.searchEntHistoryForTree(
                   can,
                   SortText,
                   SortDirection,
                   CurrentIndex,
                   Count,
                   ref  TotalCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchEntHistoryForTree() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchEntHistoryForTree() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchEntHistoryForTree()");
            return frtDset;
        }

        /// <summary>
        /// Loads the client as of the history timestamp ts, then rebuilds that snapshot's addresses
        /// at its own lastUpdTs and its NSF checks at its UID, so the view matches the chosen point
        /// in time. The business client is not attached in this path.
        /// </summary>
        public EntClientDto searchEntClientUsingHistory(int can, string ts)
        {
            logger.debug("Entering in  EntClientQueryService.searchEntClientUsingHistory()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.searchEntClientUsingHistory(can, ts);
                if (entClientDto != null)
                {
                    entClientDto.address = _entClientDao.getAddrByCAN(can, entClientDto.lastUpdTs);
                    entClientDto.NsfCheck = _entClientDao.getEntNSFCheckDtos(entClientDto.can, entClientDto.getUid());
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchEntClientUsingHistory() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchEntClientUsingHistory() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchEntClientUsingHistory()");
            return entClientDto;
        }

        /// <summary>
        /// Batch lookup by an array of client ids, returned unchanged.
        /// </summary>
        public EntClientDto[] getEntClientDetails(int[] clientIds)
        {

            logger.debug("Entering in  EntClientQueryService.getEntClientDetails()");

            EntClientDto[] entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getEntClientDetails(clientIds);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getEntClientDetails() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getEntClientDetails() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getEntClientDetails()");
            return entClientDto;
        }

        /// <summary>
        /// Another array lookup by ids. ValidateCustomerDetails reads element 0 of its result to
        /// check the stored status and duplicate CAN.
        /// </summary>
        public EntClientDto[] getEntClientInfo(int[] clientIds)
        {
            logger.debug("Entering in  EntClientQueryService.getEntClientInfo()");
            EntClientDto[] entClientDto = null;
            try
            {
                entClientDto = _entClientDao.getEntClientInfo(clientIds);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getEntClientInfo() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getEntClientInfo() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getEntClientInfo()");
            return entClientDto;
        }
        /// <summary>
        /// Single client by TIN or CAN, returned without enrichment.
        /// </summary>
        public EntClientDto searchEntClientByTINorCAN(int tin, int can)
        {
            logger.debug("Entering in  EntClientQueryService.searchEntClientByTINorCAN()");
            EntClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.searchEntClientByTINorCAN(tin, can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchEntClientByTINorCAN() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchEntClientByTINorCAN(tin, can) from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchEntClientByTINorCAN()");
            return entClientDto;
        }

        /*--Calling DAO will fetch contacts along with the place of business--*/
        public EntClientDto[] getEntClientPlaceOfBusiness(int[] clientIds)
        {
            // Array of clients for the ids with their place-of-business data, passed straight
            // through.
            logger.debug("Entering in  EntClientQueryService.getEntClientPlaceOfBusiness()");

            EntClientDto[] entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getEntClientPlaceOfBusiness(clientIds);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getEntClientPlaceOfBusiness() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getEntClientPlaceOfBusiness(int[] clientIds) from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getEntClientPlaceOfBusiness()");
            return entClientDto;
        }

        public EntClientDto[] getClientsForApplType(string ApplicationType)
        {
            // Clients for an application type, as an array.
            logger.debug("Entering in  EntClientQueryService.getClientsForApplType()");

            EntClientDto[] entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getClientsForApplType(ApplicationType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getClientsForApplType() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getClientsForApplType(string ApplicationType) from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getClientsForApplType()");
            return entClientDto;
        }
        public List<BusinessClientDto> getRepServProviderClients(string ApplicationType)
        {
            // This method neither logs entry nor logs the failure; it only wraps and rethrows.
            List<BusinessClientDto> entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getRepServProviderClients(ApplicationType);
            }
            catch (Exception exception)
            {
                throw new Exception(
                    "Exception while EntClientQueryService.getRepServProviderClients(string ApplicationType) from database."
                    + exception.Message, exception);
            }
            return entClientDto;
        }
        public EntClientDto getEntClientDtosForTinOrBussinessName(string TIN, string bussName)
        {
            // Looks up one client by TIN or business name. Like the method above, it wraps
            // failures without logging them.
            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getEntClientDtosForTinOrBussinessName(TIN, bussName);
            }
            catch (Exception exception)
            {
                throw new Exception(
                    "Exception while EntClientQueryService.getEntClientDtosForTinOrBussinessName(string TIN, string bussName) from database."
                    + exception.Message, exception);
            }
            return entClientDto;
        }

        /// <summary>
        /// This method returns Invoice amount.
        /// </summary>
        /// <param name="accountno"></param>
        /// <param name="flnbr"></param>
        /// <param name="expyear"></param>
        /// <param name="expmm"></param>
        /// <param name="supnbr"></param>
        /// <returns></returns>
        public int InvoicedAmoumt(int accountno, short flnbr, short expyear, short expmm, short supnbr)
        {
            // Returns the DAO's invoiced amount, as an int, for the account, fleet, expiry year
            // and month, and supplement number.
            int InvoicedAmount = 0; ;
            try
            {
                InvoicedAmount = _entClientDao.InvoicedAmoumt(accountno, flnbr, expyear, expmm, supnbr);
            }
            catch (Exception exception)
            {
                throw new Exception(
                    "Exception while EntClientQueryService.InvoicedAmoumt(int accountno, short flnbr, short expyear, short expmm, short supnbr)) from database."
                    + exception.Message, exception);
            }
            return InvoicedAmount;
        }
        public List<EntClientAddressDto> getAddressForCounty(string countyDesc)
        {
            // Addresses whose county matches countyDesc, returned as the DAO gives them.
            List<EntClientAddressDto> entClientAddress = null;
            try
            {
                entClientAddress = _entClientDao.getAddressForCounty(countyDesc);
            }
            catch (Exception exception)
            {
                throw new Exception(
                    "Exception while EntClientQueryService.getAddressForCounty from database."
                                         + exception.Message, exception);
            }
            return entClientAddress;
        }
        public EntClientDto getEntClientDto(int can)
        {
            // Base client record by CAN, without enrichment. Failures are wrapped but not logged
            // as fatal.
            logger.debug("Entering in  EntClientQueryService.getEntClientDto()");
            EntClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.getEntClientDto(can);
            }
            catch (Exception exception)
            {
                throw new Exception(
                    "Exception while EntClientQueryService.getEntClientDto from database."
                                         + exception.Message, exception);
            }
            logger.debug("Ending in  EntClientQueryService.getEntClientDto()");
            return entClientDto;
        }
        public EntClientDto searchTinEntClient(int tin, int can)
        {

            // Two-key overload of searchTinEntClient that also passes the CAN to the DAO.
            logger.debug("Entering in  EntClientQueryService.searchTinEntClient()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.searchTinEntClientDao(tin, can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchTinEntClient() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchTinEntClient() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchTinEntClient()");
            return entClientDto;
        }
        public EntClientDto searchCanTinEntClient(int tin, int can)
        {

            // Like the overload above, but it goes through a separate DAO query named for CAN and
            // TIN together.
            logger.debug("Entering in  EntClientQueryService.searchCanTinEntClient()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.searchCanTinEntClientDao(tin, can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchCanTinEntClient() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchCanTinEntClient() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchCanTinEntClient()");
            return entClientDto;
        }

        public AppErrors validateForSFN(EntClientDto MainClient, SessionContext Context)
        {
            // Returns errors that block an update when stored identity fields change while the IRP
            // account has open work. Only the "Update Customer" function (any case) runs the
            // checks. Every other function gets an empty result after the stored client and the
            // new addresses are loaded.
            logger.debug("Entering EntClientQueryService.validateForSFN()");

            AppErrors ReturnVal = new AppErrors();
            AppErrors MultipleErrors = new AppErrors();

            List<EntClientAddressDto> entClientAddressDto = MainClient.getAddress();
            string irpFunction = Context.IrpFunction;
            EntHistoryDto ehDto = new EntHistoryDto();
            BusinessClientDto busNew = new BusinessClientDto();
            EntClientAddressDto addNewM = null;
            EntClientAddressDto addNewP = null;

            BusinessClientDto busOld = new BusinessClientDto();
            EntClientDto EntClientStored = null;

            string defAppType = "~";
            string baseJur = UtilSettings.BaseJuris;
            bool isSubContractorExist = false;
            bool anyOpenSups = false;


            try
            {
                // The stored record must exist: a null result makes the next line throw, and the
                // catch wraps that exception.
                EntClientStored = _entClientDao.getEntDetalsByCAN(MainClient.getCan());
                busOld = EntClientStored.getBussClient();    // main is storedbussClient;
                busNew = MainClient.getBussClient();  // param1 is MainClient

                // Picks the new mailing (M) and physical (P) addresses. If the list holds several
                // of one type the last one wins, and an address with a null type throws.
                foreach (EntClientAddressDto Cadds in entClientAddressDto)
                {
                    if (Cadds.addrType.Trim().Equals("M"))
                        addNewM = Cadds;
                    else if (Cadds.addrType.Trim().Equals("P"))
                        addNewP = Cadds;
                }
                if (StringUtil.equalsIgnoreCase(Context.IrpFunction, "Update Customer"))
                {

                    List<EntClientAddressDto> oldCadds = EntClientStored.getAddress();
                    EntClientAddressDto oldaddM = null;
                    EntClientAddressDto oldaddP = null;

                    foreach (EntClientAddressDto Cadds in oldCadds)
                    {
                        if (Cadds.addrType.Trim().Equals("M"))
                        {
                            // An old mailing address counts only when its first line is non-empty.
                            if (!Cadds.addrlineOne.Equals(string.Empty))
                                oldaddM = Cadds;
                            else
                                oldaddM = null;
                        }
                        else if (Cadds.addrType.Trim().Equals("P"))
                        {
                            oldaddP = Cadds;
                        }
                    }
                    if (oldaddM != null && !oldaddM.addrlineOne.Equals(string.Empty))
                    {

                        // Blanking the first line of an existing mailing address is rejected with
                        // IRPFLT09. If the new data holds no M address at all, addNewM is null and
                        // no error is raised.
                        if (addNewM != null && !(StringUtil.isNotEmpty(addNewM.getAddrlineOne().Trim())))
                        {
                            ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT09));
                        }
                    }

                    // Triggers the IRP checks when the business name, TIN or USDOT differs from
                    // the stored record, or the carrier type changes. Names compare trimmed and
                    // ignoring case; numbers compare as strings. For example, stored TIN 123456789
                    // against a submitted 123456780 enters this block.
                    if (!(StringUtil.equalsIgnoreCase(busOld.getBusName().Trim(), busNew.getBusName().Trim()) &&
                        StringUtil.equalsIgnoreCase(Convert.ToString(EntClientStored.getTin()), Convert.ToString(MainClient.getTin())) &&
                        StringUtil.equalsIgnoreCase(Convert.ToString(EntClientStored.getUsdotNo()), Convert.ToString(MainClient.getUsdotNo())))
                        || !StringUtil.equalsIgnoreCase(EntClientStored.carrierType, MainClient.carrierType))
                    {
                        AccountDto accountDto = _irpQueryService.getAccountDto(EntClientStored.getCan());
                        // When the CAN has no IRP account, no further checks run for the change.
                        if (accountDto != null)
                        {
                            // A carrier other than R with USDOT 0 gets GEN1077, and the fleet
                            // checks are skipped.
                            if (!StringUtil.equalsIgnoreCase(MainClient.carrierType, "R") && MainClient.getUsdotNo().Equals(0))
                            {
                                ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1077));
                            }
                            else
                            {
                                // Checks each fleet the IRP service returns for the account's
                                // maximum expiry year, looking for open edits and in-progress
                                // supplements.
                                List<FleetDto> fleetList = _irpQueryService.getFleetWithMaxYear(accountDto.AccountNbr);
                                foreach (FleetDto fleet in fleetList)
                                {
                                    isSubContractorExist = true;
                                    List<SupplementDto> supplementTypeStatusList = new List<SupplementDto>();
                                    List<SupplementDto> supplementTypeStatusListInvOnHold = new List<SupplementDto>();
                                    List<SupplementDto> supplementTypeStatusListInvPend = new List<SupplementDto>();

                                    SessionContext sessioncontextIRP = new SessionContext();
                                    sessioncontextIRP.AccountNumber = fleet.AccountNbr;
                                    sessioncontextIRP.setAccountNumber(accountDto.AccountNbr);
                                    sessioncontextIRP.setFleetNumber(fleet.FleetNbr);
                                    sessioncontextIRP.setFleetExpCcYy(fleet.FltExpYear);
                                    sessioncontextIRP.setFleetExpMm(fleet.FltExpMonth);
                                    sessioncontextIRP.IrpFunction = "SFN";
                                    // checkOpenEdit gets the same arguments on every iteration:
                                    // the "~" default app type, the base jurisdiction and today's
                                    // date.
                                    MultipleErrors.addAppErrors(_irpQueryService.checkOpenEdit(defAppType, baseJur, DateTime.Today));
                                    List<string> supTypeInds = new List<string>();
                                    List<string> supStateInds = new List<string>();

                                    supStateInds.Add("I");
                                    supStateInds.Add("O");
                                    supplementTypeStatusList = _irpQueryService.getSupplementBySupTypeSupStatus(fleet.AccountNbr, fleet.FleetNbr, fleet.FltExpYear, fleet.FltExpMonth, supTypeInds, supStateInds);
                                    if (supplementTypeStatusList != null && !supplementTypeStatusList.Count.Equals(0))
                                    {
                                        foreach (SupplementDto supplementDto in supplementTypeStatusList)
                                        {
                                            // Adds one error per supplement found, naming its
                                            // number, type and state.
                                            MultipleErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR33, new[] { supplementDto.SuppNbr.ToString(), supplementDto.SuppTypeInd.ToString(), supplementDto.SuppStateInd.ToString() }));
                                        }
                                    }

                                    // MultipleErrors accumulates across fleets. At the first fleet
                                    // where it holds anything, everything gathered so far is
                                    // copied into the result and the loop stops.
                                    if (MultipleErrors != null && MultipleErrors.size() > 0)
                                    {
                                        isSubContractorExist = false;
                                        anyOpenSups = true;
                                        ReturnVal.addAppErrors(MultipleErrors);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (isSubContractorExist && !anyOpenSups)
                {
                    MultipleErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT27));
                }
            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in EntClientQueryService.validateForSFN():" + Excep.Message, Excep);
                throw new Exception("Exception in EntClientQueryService.validateForSFN():" + Excep.Message, Excep);
            }
            finally
            {
            }

            logger.debug("Exiting EntClientQueryService.validateForSFN()");
            return ReturnVal;
        }


        public BusinessClientDto getRepServProviderClients(string ApplicationType, int can)
        {
            // Single business client for the application type and CAN. Its error text names the
            // one-argument overload.
            BusinessClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.getRepServProviderClients(ApplicationType, can);
            }
            catch (Exception exception)
            {
                throw new Exception(
                    "Exception while EntClientQueryService.getRepServProviderClients(string ApplicationType) from database."
                    + exception.Message, exception);
            }
            return entClientDto;
        }
        /*
         * This is the service method which is used to get the account details by passing the account number.
         */
        public EntClientDto getCANAccountForDupCan(int CANNbr)
        {
            // Single account fetched by CAN for duplicate-CAN handling, returned without
            // enrichment.
            logger.debug("Entering in  EntClientQueryService.getCANAccountForDupCan()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getCANAccountForDupCan(CANNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getCANAccountForDupCan() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getCANAccountForDupCan() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getCANAccountForDupCan()");
            return entClientDto;
        }

        public string getClientStatus(int can, AppErrors mcsErrors)
        {
            // Returns the client's status, or an empty string when the CAN is unknown or its NSF
            // flag is Y in any case. For example, a client with status A and NSF flag y yields "".
            string clientStatus = "";
            try
            {
                logger.debug("Entering EntClientQueryService.getClientStatus()");

                EntClientDto entClientDto = _entClientDao.getEntDetalsByCAN(can);

                if (entClientDto != null)
                {
                    if (!StringUtil.equalsIgnoreCase(entClientDto.getNSFFlag(), "Y"))
                    {
                        clientStatus = entClientDto.getClientStatus();
                    }
                }
            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in EntClientQueryService.getClientStatus():" + Excep.Message, Excep);
                throw new Exception("Exception in EntClientQueryService.getClientStatus():" + Excep.Message, Excep);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getClientStatus()");
            return clientStatus;
        }


        public AppErrors searchCustomerFromEnterPrise(int can, int tin, int usdot, ref int resultCustomerNo)
        {
            // Always throws. The exception raised in the try is caught, logged and rethrown
            // wrapped, so callers get an Exception whose InnerException message is "Not used.",
            // and resultCustomerNo is never assigned.
            logger.debug("Entering EntClientQueryService.searchCustomerFromEnterPrise()");


            try
            {
                throw new Exception("Not used.");
            }
            catch (Exception connExep)
            {
                logger.fatal("Exception in EntClientQueryService.searchCustomerFromEnterPrise():" + connExep.Message, connExep);
                throw new Exception("Exception in EntClientQueryService.searchCustomerFromEnterPrise():" + connExep.Message, connExep);
            }
            finally
            {
            }
        }

        public AppErrors searchCustomerFromEnterPrise(int can, int tin, int usdot, ref MvCustomerDto resultMvCustomerDto, ref MvCustOrgDto resultCustOrgDto)
        {
            // Behaves like the overload above: it always throws, and neither ref argument is
            // assigned.
            logger.debug("Entering EntClientQueryService.searchCustomerFromEnterPrise()");

            try
            {
                throw new Exception("Not used.");
            }
            catch (Exception connExep)
            {
                logger.fatal("Exception in EntClientQueryService.searchCustomerFromEnterPrise():" + connExep.Message, connExep);
                throw new Exception("Exception in EntClientQueryService.searchCustomerFromEnterPrise():" + connExep.Message, connExep);
            }
            finally
            {
            }

        }

        /// <summary>
        /// This method will check whether account exists or not based on the passed CAN.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        public Boolean isCanExist(int accountNbr)
        {
            // Returns true when the DAO finds the account number. The error message concatenates
            // GetBaseException(), whose ToString includes the innermost exception's type, message
            // and stack trace. The log texts name IfAccountServiceImpl.
            logger.debug("Entering IfAccountServiceImpl.isCanExist()");
            Boolean isCanExist = false;
            try
            {
                isCanExist = _entClientDao.isCanExist(accountNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching IfAccountServiceImpl.isCanExist() from database.", exception);
                throw new Exception("Exception while fetching IfAccountServiceImpl.isCanExist() from database."
                + exception.GetBaseException(), exception);
            }
            finally
            {
            }
            logger.debug("Exiting IfAccountServiceImpl.isCanExist()");
            return isCanExist;
        }

        public List<string> getReportingServiceCustomers(int accountNbr)
        {
            // Returns the DAO's strings for reporting-service customers linked to the account. The
            // pre-created empty list is replaced by whatever the DAO returns.
            logger.debug("Entering EntClientQueryService.getReportingServiceCustomers()");
            List<string> reportingServiceCustomers = new List<string>();
            try
            {
                reportingServiceCustomers = _entClientDao.getReportingServiceCustomers(accountNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching EntClientQueryService.getReportingServiceCustomers() from database.", exception);
                throw new Exception("Exception while fetching EntClientQueryService.getReportingServiceCustomers() from database."
                + exception.GetBaseException(), exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getReportingServiceCustomers()");
            return reportingServiceCustomers;
        }

        public List<string> getReportingServiceCustomersOnAppType(int accountNbr, string appType)
        {
            // Same as getReportingServiceCustomers, narrowed by application type.
            logger.debug("Entering EntClientQueryService.getReportingServiceCustomersOnAppType()");
            List<string> reportingServiceCustomers = new List<string>();
            try
            {
                reportingServiceCustomers = _entClientDao.getReportingServiceCustomersOnAppType(accountNbr, appType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching EntClientQueryService.getReportingServiceCustomersOnAppType() from database.", exception);
                throw new Exception("Exception while fetching EntClientQueryService.getReportingServiceCustomersOnAppType() from database."
                + exception.GetBaseException(), exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getReportingServiceCustomersOnAppType()");
            return reportingServiceCustomers;
        }


        public List<string> getReportingServiceCustomersFltExpMMYY(int accountNbr)
        {
            // Variant whose strings come from the DAO's fleet expiry month-and-year query for the
            // account.
            logger.debug("Entering EntClientQueryService.getReportingServiceCustomersFltExpMMYY()");
            List<string> reportingServiceCustomers = new List<string>();
            try
            {
                reportingServiceCustomers = _entClientDao.getReportingServiceCustomersFltExpMMYY(accountNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching EntClientQueryService.getReportingServiceCustomersFltExpMMYY() from database.", exception);
                throw new Exception("Exception while fetching EntClientQueryService.getReportingServiceCustomersFltExpMMYY() from database."
                + exception.GetBaseException(), exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getReportingServiceCustomersFltExpMMYY()");
            return reportingServiceCustomers;
        }
        public Boolean isCanExistInTable(String tableName, String fieldName, Int32 accountNbr)
        {
            // Table and field names go to the DAO exactly as given, so the caller decides which
            // table and column are checked for the account number.
            logger.debug("Entering EntClientQueryService.isCanExistInTable()");
            Boolean isCanExist = false;
            try
            {
                isCanExist = _entClientDao.isCanExistInTable(tableName, fieldName, accountNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.isCanExistInTable():", exception);
                throw new Exception("Exception in EntClientQueryService.isCanExistInTable():"
                + exception.GetBaseException(), exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.isCanExistInTable()");
            return isCanExist;
        }

        public CommentHistDto convertProperty(CommentDto commentDto)
        {
            // Copies eight fields from a comment into a new history object. There is no logging or
            // wrapping, so a null commentDto throws a NullReferenceException straight to the
            // caller.
            CommentHistDto commentHistDto = new CommentHistDto();
            commentHistDto.setCommentNbr(commentDto.getCommentNbr());
            commentHistDto.setCommentTxt(commentDto.getCommentTxt());
            commentHistDto.setApplicationType(commentDto.getApplicationType());
            commentHistDto.setDelAllowed(commentDto.getDelAllowed());
            commentHistDto.setLogDel(commentDto.getLogDel());
            commentHistDto.setLastUpdTs(commentDto.getLastUpdTs());
            commentHistDto.setLastUpdUserid(commentDto.getLastUpdUserid());
            commentHistDto.setWorkstationId(commentDto.getWorkstationId());
            return commentHistDto;
        }


        public AppErrors validateForMergeCustomer(String appType, Int32 oldAccountNbr, Int32 newAccountNbr, SessionContext sessionContext)
        {
            // Reports flags that block merging two accounts. Each account is checked for NSF,
            // audit lock, other lock, status L and NsfUsFlag, and every flag on each side has its
            // own message, so the text shows which account and which flag. An account that does
            // not exist is skipped without an error.
            logger.debug("Entering EntClientQueryService.validateForMergeCustomer()");
            AppErrors resultAppErrors = new AppErrors();
            AppErrors oldAppErrors = new AppErrors();
            try
            {
                AccountDto oldAccountDto = _irpQueryService.getAccountDto(oldAccountNbr);
                AccountDto newAccountDto = _irpQueryService.getAccountDto(newAccountNbr);
                if (oldAccountDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(oldAccountDto.NsfF, "Y"))
                    {
                        // Each message is formatted with the account number, and every flag error
                        // here passes false as the AppError's second argument.
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT90), oldAccountDto.AccountNbr), false));
                    }
                    if (StringUtil.equalsIgnoreCase(oldAccountDto.AcAuditLockF, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT124), oldAccountDto.AccountNbr), false));
                    }
                    if (StringUtil.equalsIgnoreCase(oldAccountDto.AcOtherLockF, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT126), oldAccountDto.AccountNbr), false));
                    }
                    // Status L is checked with the same case-insensitive compare as the Y flags.
                    if (StringUtil.equalsIgnoreCase(oldAccountDto.AcStatusInd, "L"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT91), oldAccountDto.AccountNbr), false));
                    }

                    if (StringUtil.equalsIgnoreCase(oldAccountDto.NsfUsFlag, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT128), oldAccountDto.AccountNbr), false));
                    }
                }
                if (newAccountDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(newAccountDto.NsfF, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT92), newAccountDto.AccountNbr), false));
                    }
                    if (StringUtil.equalsIgnoreCase(newAccountDto.AcAuditLockF, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT125), newAccountDto.AccountNbr), false));
                    }
                    if (StringUtil.equalsIgnoreCase(newAccountDto.AcOtherLockF, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT127), newAccountDto.AccountNbr), false));
                    }
                    if (StringUtil.equalsIgnoreCase(newAccountDto.AcStatusInd, "L"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT93), newAccountDto.AccountNbr), false));
                    }
                    if (StringUtil.equalsIgnoreCase(newAccountDto.NsfUsFlag, "Y"))
                    {
                        resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT129), newAccountDto.AccountNbr), false));
                    }



                }
                if (AppUtil.extractErrors(oldAppErrors) != null)
                {
                    resultAppErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1283), oldAccountNbr.ToString())
                        + "<ul><li>" + AppUtil.extractString(oldAppErrors) + "</ul>", false));
                }
            }
            catch (Exception connExep)
            {
                logger.fatal("Exception in EntClientQueryService.validateForMergeCustomer():", connExep);
                throw new Exception("Exception in EntClientQueryService.validateForMergeCustomer():"
                + connExep.GetBaseException(), connExep);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.validateForMergeCustomer()");
            return resultAppErrors;
        }

        public List<EntClientDto> entClientDtosbyClientType(string clientType)
        {
            // Returns the clients of the given type with business details and addresses attached;
            // null entries stay null in place. Two extra DAO calls run per client. A null list
            // from the DAO makes Count throw, and the catch wraps that exception.
            logger.debug("Entering EntClientQueryService.entClientDtosbyClientType()");
            List<EntClientDto> entClientDtos = null;
            try
            {
                entClientDtos = _entClientDao.getMvCustomerDtosByCustType(clientType);
                for (int i = 0; i < entClientDtos.Count; i++)
                {
                    if (entClientDtos[i] != null)
                    {
                        entClientDtos[i].bussClient = _entClientDao.getBusinessClientDtoByCan(entClientDtos[i].can);
                        entClientDtos[i].address = _entClientDao.getAddrByCAN(entClientDtos[i].can);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.entClientDtosbyClientType():" + exception);
                throw new Exception("Exception in EntClientQueryService.entClientDtosbyClientType():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.entClientDtosbyClientType()");
            return entClientDtos;
        }

        public Dictionary<string, string> getCanAndNamesByClient_Type(string clientType)
        {
            // Maps account-number text to business name for active clients of the type only. A
            // repeated CAN makes Dictionary.Add throw ArgumentException, which the catch wraps. An
            // active client without a business record throws on BussName.
            logger.debug("Entering EntClientQueryService.getCanAndNamesByClient_Type()");
            List<EntClientDto> entClientDtos = null;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                entClientDtos = _entClientDao.getMvCustomerDtosByCustType(clientType);
                for (int i = 0; i < entClientDtos.Count; i++)
                {
                    if (entClientDtos[i] != null)
                    {

                        if (StringUtil.equalsIgnoreCase(entClientDtos[i].clientStatus, MastersStatusCodes.ACTIVE_CD))
                        {
                            entClientDtos[i].bussClient = _entClientDao.getBusinessClientDtoByCan(entClientDtos[i].can);
                            dic.Add(entClientDtos[i].can.ToString(), entClientDtos[i].bussClient.BussName);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.getCanAndNamesByClient_Type():" + exception);
                throw new Exception("Exception in EntClientQueryService.getCanAndNamesByClient_Type():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getCanAndNamesByClient_Type()");
            return dic;
        }

        public List<EntClientDto> getClientsDetByMultiFields(Int32 tin, Int32 usdotNo, Int32 accountNo, string custnameFirst, string custnameLast)
        {
            // Search by TIN, USDOT, account number and name parts, returned without enrichment.
            logger.debug("Entering EntClientQueryService.getClientsDetByMultiFields()");
            List<EntClientDto> entclientDtos = null;
            try
            {
                entclientDtos = _entClientDao.getClientsDetByMultiFields(tin, usdotNo, accountNo, custnameFirst, custnameLast);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.getClientsDetByMultiFields():" + exception);
                throw new Exception("Exception in EntClientQueryService.getClientsDetByMultiFields():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getClientsDetByMultiFields()");
            return entclientDtos;
        }

        public List<EntClientDto> getClientsDetByMultiFields(Int32 parentRin, Int32 ownerRin, Int32 accountNo, string nscNo, string nscExemCode, string legalName)
        {
            // Overload searching by parent RIN, owner RIN, account number, NSC number, exemption
            // code and legal name. ValidateCustomerSearchPage calls it with only the legal name
            // set and zeros or empty strings elsewhere.
            logger.debug("Entering EntClientQueryService.getClientsDetByMultiFields()");
            List<EntClientDto> entclientDtos = null;
            try
            {
                entclientDtos = _entClientDao.getClientsDetByMultiFields(parentRin, ownerRin, accountNo, nscNo, nscExemCode, legalName);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.getClientsDetByMultiFields():" + exception);
                throw new Exception("Exception in EntClientQueryService.getClientsDetByMultiFields():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getClientsDetByMultiFields()");
            return entclientDtos;
        }

        public string getEntClientName(Int32 can)
        {
            // Returns the client's name string from the DAO. The initial empty string is replaced
            // on every successful call.
            logger.debug("Entering EntClientQueryService.getEntClientName()");
            string clientName = "";
            try
            {
                clientName = _entClientDao.getEntClientName(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.getEntClientName():" + exception);
                throw new Exception("Exception in EntClientQueryService.getEntClientName():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getEntClientName()");
            return clientName;
        }
        public AppErrors ValidateClientNSC(string NscCode, string labelValue)
        {
            // Validates an NSC code against the NSCVAL pattern for its leading two-character
            // jurisdiction. It returns ENTUSER06 with labelValue when the code fails.
            logger.debug("Entering EntClientQueryService.ValidateClientNSC()");
            AppErrors appErrors = new AppErrors();
            bool isValid;
            try
            {
                isValid = false;
                // Codes of two characters or fewer are rejected outright. A null code throws on
                // Length, and the catch wraps that exception.
                if (NscCode.Length > 2)
                {
                    string jur = NscCode.Substring(0, 2);
                    var dictAllNsc = _CodeTableQueryService.getAllCodeTable(CodeTables.NSCVAL, LanguagePreferences.ENGLISH);
                    // The jurisdiction match is exact and case-sensitive, so "on123" finds no ON
                    // entry and fails.
                    var dictFilteredJur = dictAllNsc.Where(n => n.Key == jur);
                    if (dictFilteredJur.Count() == 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        // Regex.IsMatch succeeds on a match anywhere in the code unless the stored
                        // pattern is anchored with ^ and $. Whether extra characters are accepted
                        // therefore depends on how those table patterns are written.
                        isValid = System.Text.RegularExpressions.Regex.IsMatch(NscCode, dictFilteredJur.First().Value);
                    }

                    if (!isValid)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTUSER06", labelValue));
                    }
                }
                else
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTUSER06", labelValue));
                }

            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in EntClientQueryService.ValidateClientNSC():" + Excep.Message, Excep);
                throw new Exception("Exception in EntClientQueryService.ValidateClientNSC():" + Excep.Message, Excep);
            }
            logger.debug("Exiting EntClientQueryService.ValidateClientNSC()");
            return appErrors;
        }

        public List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName)
        {
            // Searches by account number, NSC number, CVOR or legal name and attaches only the
            // business client to each match, one extra DAO call each; addresses are not loaded. An
            // empty list, not null, comes back when nothing matches.
            logger.debug("Entering in  EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");

            List<EntClientDto> entClientDtoList = new List<EntClientDto>();
            List<EntClientDto> selectEntClientDtos = new List<EntClientDto>();
            try
            {
                entClientDtoList = _entClientDao.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(accountNo, nscNo, cvor, legalName);

                if (entClientDtoList != null)
                {
                    foreach (EntClientDto entClient in entClientDtoList)
                    {
                        entClient.bussClient = _entClientDao.getBusinessClientDtoByCan(entClient.can);
                        selectEntClientDtos.Add(entClient);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database."
                                         + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database."
                                         + exception.Message, exception);
            }

            logger.debug("Ending EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return selectEntClientDtos;
        }

        public EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor)
        {
            // Single-client counterpart of the search above. It attaches both the business client
            // and the addresses when a client is found.
            logger.debug("Entering in  EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOR()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getSearchClientBYAccountNoOrNscNoOrCVOR(accountNo, nscNo, cvor);
                if (entClientDto != null)
                {
                    entClientDto.bussClient = _entClientDao.getBusinessClientDtoByCan(entClientDto.can);
                    entClientDto.address = _entClientDao.getAddrByCAN(entClientDto.can);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOR() from database."
                                         + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOR() from database."
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.getSearchClientBYAccountNoOrNscNoOrCVOR()");
            return entClientDto;
        }

        public EntClientDto getEntClientDtoFromParentRIN(Int32 ParentRin)
        {
            // Client for a parent RIN, returned unchanged.
            logger.debug("Entering EntClientQueryService.getEntClientDtoFromParentRIN()");
            EntClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.getEntClientDtoByParentRin(ParentRin);
            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in EntClientQueryService.getEntClientDtoFromParentRIN():" + Excep);
                throw new Exception("Exception in EntClientQueryService.getEntClientDtoFromParentRIN():" + Excep.Message, Excep);
            }
            logger.debug("Exiting EntClientQueryService.getEntClientDtoFromParentRIN()");
            return entClientDto;
        }


        public EntClientDto searchAccountNameEntClientDao(string AccountName)
        {
            // Client looked up by account name, returned unchanged.
            logger.debug("Entering EntClientQueryService.searchAccountNameEntClientDao()");
            EntClientDto entClientDto = null;
            try
            {
                entClientDto = _entClientDao.searchAccountNameEntClientDao(AccountName);
            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in EntClientQueryService.searchAccountNameEntClientDao():" + Excep);
                throw new Exception("Exception in EntClientQueryService.searchAccountNameEntClientDao():" + Excep.Message, Excep);
            }
            logger.debug("Exiting EntClientQueryService.searchAccountNameEntClientDao()");
            return entClientDto;
        }
        public List<EntClientAddressDto> getAddressForPaymentReport(int accountNo)
        {
            // Addresses the DAO selects for a payment report on the account.
            logger.debug("Entering EntClientQueryService.getAddressForPaymentReport()");
            List<EntClientAddressDto> entClientAddressDtoList = new List<EntClientAddressDto>();
            try
            {
                entClientAddressDtoList = _entClientDao.getAddressForPaymentReport(accountNo);
            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in EntClientQueryService.getAddressForPaymentReport():" + Excep);
                throw new Exception("Exception in EntClientQueryService.getAddressForPaymentReport():" + Excep.Message, Excep);
            }
            logger.debug("Exiting EntClientQueryService.getAddressForPaymentReport()");
            return entClientAddressDtoList;
        }
        public BusinessClientDto getBusinessClientDtoByCan(Int32 can)
        {
            // Business details for the CAN. ValidateCustomerDetails treats any non-null result as
            // proof that the account number is already taken.
            logger.debug("Entering EntClientQueryService.getBusinessClientDtoByCan()");
            BusinessClientDto businessDto = new BusinessClientDto();
            try
            {
                businessDto = _entClientDao.getBusinessClientDtoByCan(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.getBusinessClientDtoByCan():" + exception);
                throw new Exception("Exception in EntClientQueryService.getBusinessClientDtoByCan():" + exception.Message, exception);
            }
            logger.debug("Exiting EntClientQueryService.getBusinessClientDtoByCan()");
            return businessDto;
        }
        /// <summary>
        /// This method will generate the random and complex the password.
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>

        public string getRandomPassword(Int32 length = 8)
        {
            // Draws each character with RandomNumberGenerator.GetInt32, a cryptographic source
            // that is uniform over this 60-character alphabet, which leaves out lowercase l and
            // uppercase I. Characters are drawn independently, so a result may lack digits or one
            // letter case. A length of 0 returns an empty string.
            string src = "0123456789abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ";

            var sb = new StringBuilder();
            while (sb.Length != length)
            {
                sb.Append(src[RandomNumberGenerator.GetInt32(src.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get the list of CMCS Customers based on the customer No/Tin/USDOT/Business Name/DBA
        /// </summary>
        /// <param name="customerNo"></param>
        /// <param name="TinOrSSN"></param>
        /// <param name="USDOT"></param>
        /// <param name="LegalName"></param>
        /// <param name="DbaName"></param>
        /// <returns></returns>
        public List<EntClientDto> getCMCSCustomers(int customerNo, int TinOrSSN, int USDOT, string LegalName, string DbaName)
        {
            // CMCS customer search by customer number, TIN or SSN, USDOT, legal name or DBA,
            // returned unchanged.
            logger.debug("Entering EntClientQueryService.getCMCSCustomers()");
            List<EntClientDto> entClientDtos = null;
            try
            {
                entClientDtos = _entClientDao.getCMCSCustomers(customerNo, TinOrSSN, USDOT, LegalName, DbaName);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in EntClientQueryService.getCMCSCustomers():" + exception);
                throw new Exception("Exception in EntClientQueryService.getCMCSCustomers():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting EntClientQueryService.getCMCSCustomers()");
            return entClientDtos;
        }

        /// <summary>
        /// Customer TIN is exist and status is Active
        /// Validate the entclientDto before insert
        /// </summary>
        /// <param name="entClientDto"></param>
        /// <returns></returns>
        public AppErrors validateForInsertCMCSCustomer(EntClientDto entClientDto)
        {
            // Adds ENTCLT2, naming the TIN, when the TIN already belongs to an active client ("A"
            // after trimming, any case). Other statuses, and matches whose TIN is 0, pass. Unlike
            // validate, it does not check USDOT.
            logger.debug("Entering in  EntClientQueryService.validateForInsertCMCSCustomer()");
            AppErrors appError = new AppErrors();
            try
            {
                EntClientDto tindDto = _entClientDao.searchTinEntClientDao(entClientDto.getTin());

                if (tindDto != null && tindDto.getTin() != 0)
                {
                    if (StringUtil.equalsIgnoreCase(tindDto.getClientStatus().Trim(), "A"))
                    {
                        appError.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT2, Resources.AppResources.lblTin, entClientDto.tin.ToString()));
                    }
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().validateForInsertCMCSCustomer() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while inserting EntClientQueryService.validateForInsertCMCSCustomer() to database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.validateForInsertCMCSCustomer()");
            return appError;
        }

        public List<EntClientDto> searchTinEntClientDto(int tin)
        {
            // All clients with the TIN, as a list. The validators use it to find duplicates across
            // accounts.
            logger.debug("Entering in  EntClientQueryService.searchTinEntClientDto()");

            List<EntClientDto> entClientDto = new List<EntClientDto>();

            try
            {
                entClientDto = _entClientDao.searchTinEntClientDto(tin);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchTinEntClientDto() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchTinEntClientDto() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchTinEntClientDto()");
            return entClientDto;
        }

        public List<EntClientDto> searchGratisCustIDEntClientDto(long GratisCustomerID)
        {
            // Clients sharing the gratis customer id.
            logger.debug("Entering in  EntClientQueryService.searchGratisCustIDEntClientDto()");
            List<EntClientDto> entClientDto = new List<EntClientDto>();
            try
            {
                entClientDto = _entClientDao.searchGratisCustIDEntClientDto(GratisCustomerID);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchGratisCustIDEntClientDto() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchGratisCustIDEntClientDto() from database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.searchGratisCustIDEntClientDto()");
            return entClientDto;
        }
        /// <summary>
        /// Getting the list of USDOT ,if duplicate USDOT feature is enabled..
        /// </summary>
        /// <param name="usdot"></param>
        /// <returns></returns>
        public List<EntClientDto> searchUSDOTEntClientDtos(int usdot)
        {
            // All clients with the USDOT. The duplicate checks list each one's account and status.
            logger.debug("Entering in  EntClientQueryService.searchUSDOTEntClientDtos()");
            List<EntClientDto> entClientDto = new List<EntClientDto>();
            try
            {
                entClientDto = _entClientDao.searchUSDOTEntClientDtos(usdot);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchUSDOTEntClientDtos() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchUSDOTEntClientDtos() from database."
                    + exception.Message, exception);
            }

            logger.debug("Ending EntClientQueryService.searchUSDOTEntClientDtos()");
            return entClientDto;
        }

        public AppErrors ValidateCustomerInquiryPage(CustomerDetailsVO customerModel)
        {
            // Runs without a try block, so DAO or conversion exceptions reach the caller
            // unwrapped.
            AppErrors appErrors = new AppErrors();
            int tin;
            // Treats the form as empty when CAN is null or 0, TIN is null or "0", USDOT is null or
            // "", and the three names are blank. In that case ENTCLT105 is returned at once and no
            // other check runs.
            if ((customerModel.Can == null || customerModel.Can == 0)
                    && (customerModel.TIN == null || (customerModel.TIN != null && customerModel.TIN == "0")) &&
                       (customerModel.USDOTNo == null || (customerModel.USDOTNo != null && customerModel.USDOTNo == "")) &&
                       StringUtil.isBlank(customerModel.LegalName) && StringUtil.isBlank(customerModel.FirstName) && StringUtil.isBlank(customerModel.LastName))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT105).getMessage());
                return appErrors;
            }
            else
            {
                if (customerModel.Can != null && customerModel.Can > 0)
                {
                    // A positive CAN must exist. The lookup also loads business, address and NSF
                    // data, but only whether the result is null matters here.
                    EntClientDto entClientDto = getEntDetalsByCAN((int)customerModel.Can);
                    if (entClientDto == null)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT44).getMessage());
                    }
                }

                // Convert.ToInt32 treats null as 0 and throws on non-numeric text. For a positive
                // number, only values above 999,999,999 produce GEN1077, for example "1000000000".
                // Text beyond Int32.MaxValue throws OverflowException instead.
                if (Convert.ToInt32(customerModel.USDOTNo) > 0)
                {
                    if ((Convert.ToInt32(customerModel.USDOTNo)) < 1 ||
                        (Convert.ToInt32(customerModel.USDOTNo)) > 999999999)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1077));
                    }
                }
                // The TIN gets the same conversion and range rule, reporting GEN1076.
                tin = Convert.ToInt32(customerModel.TIN);
                if (tin > 0)
                {
                    if (tin < 1 ||
                        tin > 999999999)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1076));
                    }
                }


                return appErrors;
            }

        }

        public AppErrors ValidateCustomerSearchPage(EntClientDto customerDto, SessionContext context)
        {
            // Allows one search criterion at a time among parent RIN, NSC number, exemption code
            // and legal name, except that an exemption code must come with a legal name. It then
            // checks for existing clients by TIN or USDOT unless the base jurisdiction is ON.
            // There is no try block here; failures come from the called methods already wrapped.
            logger.debug("Entering in EntClientQueryService.ValidateCustomerSearchPage()");
            List<EntClientDto> dto = null;
            AppErrors appErrors = new AppErrors();
            // Any of these pairs is rejected with ENTCLT283: parent RIN with NSC, NSC with
            // exemption, parent RIN with exemption, parent RIN with legal name, and NSC with legal
            // name. Exemption code with legal name is the one allowed pair. ParentRin counts as
            // set when its text is not "0".
            if (!StringUtil.equalsIgnoreCase(customerDto.ParentRin.ToString(), "0") && StringUtil.IsNotNull(customerDto.NscNo) ||
              StringUtil.IsNotNull(customerDto.NscNo) && customerDto.ChkExmpCode ||
              !StringUtil.equalsIgnoreCase(customerDto.ParentRin.ToString(), "0") && customerDto.ChkExmpCode ||
              !StringUtil.equalsIgnoreCase(customerDto.ParentRin.ToString(), "0") && StringUtil.IsNotNull(customerDto.LegalName) ||
              StringUtil.IsNotNull(customerDto.NscNo) &&
              StringUtil.IsNotNull(customerDto.LegalName))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT283));
            }
            else if (StringUtil.equalsIgnoreCase(customerDto.ParentRin.ToString(), "0") && StringUtil.isNull(customerDto.NscNo) &&
              !customerDto.ChkExmpCode && StringUtil.isNull(customerDto.LegalName))
            {
                // No criterion at all gives ENTCLT250, naming parent RIN, NSC number and exemption
                // code.
                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT250", new[] { Resources.AppResources.lblParentRin, Resources.AppResources.lblNscNumber, Resources.AppResources.lblExemptionCode }));
            }
            else if (customerDto.ChkExmpCode && StringUtil.isNull(customerDto.LegalName))
            {
                // An exemption-code search requires a legal name.
                appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT101, Resources.AppResources.lblCustomerName));
            }
            else if (!customerDto.ChkExmpCode && StringUtil.IsNotNull(customerDto.LegalName))
            {
                // A legal name alone must match at least one existing client; otherwise ENTCLT101
                // is raised with the exemption code label.
                List<EntClientDto> nameDto = getClientsDetByMultiFields(0, 0, 0, "", "", customerDto.LegalName.Trim());
                if (nameDto.Count == 0)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT101, Resources.AppResources.lblExemptionCode));
                }
            }
            else if (StringUtil.IsNotNull(customerDto.NscNo))
            {
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    // An NSC number alone is looked up, and finding any client raises GEN36 for
                    // the NSC number, so an NSC already on file is reported.
                    List<EntClientDto> selectEntClientDtos = getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(0, customerDto.NscNo.Trim(), 0, "");

                    if (selectEntClientDtos.Count > 0)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN36", new[] { Resources.AppResources.lblNSCNo }));
                    }
                }
            }

            // The duplicate checks below are skipped when the base jurisdiction is ON.
            if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
            {
                List<McsSelfRegistrationDto> mcsSelfRegistrationDtos = new List<McsSelfRegistrationDto>();

                // dto stays null unless the TIN is positive, and that null decides whether the TIN
                // branch or the USDOT branch runs below.
                if (customerDto.tin > 0)
                {
                    dto = searchTinEntClientDto(Convert.ToInt32(customerDto.tin));

                    mcsSelfRegistrationDtos = _mcsSelfRegistrationQueryService.
                        getMcsSelfRegistrationDtoByTinAndStatus(Convert.ToInt32(customerDto.tin), "P");
                }

                if (dto != null)
                {
                    if (dto.Count > 0)
                    {
                        string accs = string.Empty;
                        foreach (EntClientDto entClientDto in dto)
                        {
                            // Only active matches are listed, and only when duplicate TIN and
                            // USDOT are not allowed. The list reads like "{Account No.: 101,
                            // Status: <description>}, {Account No.: 205, ...}". A status missing
                            // from AccStatusDescription throws KeyNotFoundException.
                            if (entClientDto.clientStatus == "A" && Constant.IsAllowDuplicate_USDOT_TIN == false)
                            {
                                accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                              string.Format("Account No.: {0}, Status: {1}",
                                                                              entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";
                            }
                        }

                        // ENTCLT174 is formatted with the TIN label and the account list.
                        if (!StringUtil.isBlank(accs))
                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ENTCLT174"),
                                    new[] { Resources.AppResources.lblTin, accs }));
                    }
                    else if (mcsSelfRegistrationDtos != null && mcsSelfRegistrationDtos.Count > 0
                        && StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        // With no TIN matches, a pending self-registration for the TIN raises
                        // ENTCLT267, but only in base jurisdiction ID.
                        appErrors.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT267, new[] { customerDto.tin.ToString() }));
                    }
                }
                else
                {
                    // Reached when dto is still null, meaning no TIN search ran. USDOT duplicates
                    // are checked instead.
                    string accs = string.Empty;
                    List<EntClientDto> entClientDtos = new List<EntClientDto>();
                    List<EntClientDto> entClientDtosGratisId = new List<EntClientDto>();

                    // With AllowDuplicateUSDOT set to N, every client found with a positive USDOT
                    // is listed, whatever its status. Otherwise the same listing runs only when
                    // IsAllowDuplicate_USDOT_TIN is true.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.AllowDuplicateUSDOT, "N"))
                    {
                        if (customerDto.usdotNo > 0)
                        {
                            entClientDtos = customerDto.usdotNo == 0 ? null : searchUSDOTEntClientDtos(customerDto.usdotNo);
                            foreach (EntClientDto entClientDto in entClientDtos)
                            {
                                if (entClientDtos != null && entClientDto.getUsdotNo() != 0)
                                {
                                    accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                  string.Format("Account No.: {0}, Status: {1}",
                                                                                  entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";
                                }
                            }
                            if (!StringUtil.isBlank(accs))
                                appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ENTCLT174"),
                                  new[] { Resources.AppResources.lblUsdot, accs }));
                        }
                    }
                    else
                    {
                        if (Constant.IsAllowDuplicate_USDOT_TIN)
                        {
                            if (customerDto.usdotNo > 0)
                            {
                                entClientDtos = customerDto.usdotNo == 0 ? null : searchUSDOTEntClientDtos(customerDto.usdotNo);
                                foreach (EntClientDto entClientDto in entClientDtos)
                                {
                                    if (entClientDtos != null && entClientDto.getUsdotNo() != 0)
                                    {
                                        accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                      string.Format("Account No.: {0}, Status: {1}",
                                                                                      entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";
                                    }
                                }
                                if (!StringUtil.isBlank(accs))
                                    appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ENTCLT174"),
                                      new[] { Resources.AppResources.lblUsdot, accs }));
                            }
                        }
                    }

                    entClientDtosGratisId = new List<EntClientDto>();
                    if (customerDto.GratisCustomerId != 0)
                        entClientDtosGratisId = searchGratisCustIDEntClientDto(customerDto.GratisCustomerId);
                }
            }

            logger.debug("Exiting in EntClientQueryService.ValidateCustomerSearchPage()");
            return appErrors;
        }

        public AppErrors ValidateCustomerDetails(SessionContext context, EntClientDto customerDto, ref bool isAddError, bool IsWithoutUSDOT_TIN = false, bool IsFromService = false)
        {
            // Validates a customer record before save and returns every problem found rather than
            // stopping at the first. isAddError is only ever set to false here, when a duplicate
            // TIN or USDOT is listed, so the caller must initialise it. There is no try block, and
            // address[0] is read unguarded, so the address list must hold at least the physical
            // address or an ArgumentOutOfRangeException escapes.
            AppErrors ReturnVal = new AppErrors();
            // A zero TIN is required-field error GEN1325 for every client type except S, unless
            // IsWithoutUSDOT_TIN is set or the user type is I.
            if ((customerDto.clientType != "S") && customerDto.tin.ToString() != ""
                && Convert.ToInt32(customerDto.tin.ToString()) == 0 && !IsWithoutUSDOT_TIN)
            {
                if (!StringUtil.equalsIgnoreCase(context.UserType, "I"))
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1325, Resources.AppResources.lblTin));
                }
            }

            List<EntClientDto> dto = new List<EntClientDto>();
            List<EntClientDto> dtoUsdot = new List<EntClientDto>();
            List<EntClientDto> dtoGratisId = new List<EntClientDto>();

            List<McsSelfRegistrationDto> mcsSelfRegDto = new List<McsSelfRegistrationDto>();
            List<McsSelfRegistrationDto> mcsUsdotRegDto = new List<McsSelfRegistrationDto>();

            /* 
             * This call is to be made independeantly to check for both tin AND usdot. 
             */
            if (customerDto.tin != 0)
            {
                // The TIN, USDOT and gratis-id lookups each run whenever their value is non-zero,
                // so each duplicate rule below has its data regardless of the others.
                dto = searchTinEntClientDto(customerDto.tin);
                mcsSelfRegDto = _mcsSelfRegistrationQueryService.
                    getMcsSelfRegistrationDtoByTinAndStatus(Convert.ToInt32(customerDto.tin), "P");
            }

            if (customerDto.usdotNo != 0)
            {
                dtoUsdot = searchUSDOTEntClientDtos(customerDto.usdotNo);
                mcsUsdotRegDto = _mcsSelfRegistrationQueryService.
                    getMcsSelfRegistrationDtoByUSDOTAndStatus(Convert.ToInt32(customerDto.usdotNo), "P");
            }

            if (customerDto.GratisCustomerId != 0)
                dtoGratisId = searchGratisCustIDEntClientDto(customerDto.GratisCustomerId);

            if (StringUtil.equalsIgnoreCase(UtilSettings.AllowDuplicateUSDOT, "N"))
            {
                // With AllowDuplicateUSDOT set to N, every other account sharing the USDOT is
                // listed, but only when the customer being saved is active. The status of the
                // matching accounts does not matter.
                if (dtoUsdot.Count > 0)
                {
                    string accs = string.Empty;
                    foreach (EntClientDto entClientDto in dtoUsdot)
                    {
                        if (!customerDto.can.Equals(entClientDto.can) && customerDto.clientStatus == "A")
                        {
                            accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                     string.Format("Account No.: {0}, Status: {1}",
                                                     entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";

                            isAddError = false;
                        }
                    }
                    if (!StringUtil.isBlank(accs))
                        ReturnVal.addAppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT174),
                               new[] { Resources.AppResources.lblUsdot, accs }));
                }
            }
            else
            {
                if (Constant.IsAllowDuplicate_USDOT_TIN)
                {
                    string accs = string.Empty;
                    if (dtoUsdot.Count > 0)
                    {
                        foreach (EntClientDto entClientDto in dtoUsdot)
                        {
                            if (!customerDto.can.Equals(entClientDto.can) && customerDto.clientStatus == "A")
                            {
                                // When duplicates are allowed and the customer is active: for a
                                // new client (IrpFunction exactly "NEW CLIENT"), every other
                                // matching account is listed. For an update, matches are listed
                                // only if the stored USDOT differs, meaning the USDOT is being
                                // changed to one already in use. isAddError is not touched in this
                                // branch.
                                if (customerDto.usdotNo == entClientDto.usdotNo
                                    && context.IrpFunction == "New Client".ToUpper())
                                {
                                    accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                      string.Format("Account No.: {0}, Status: {1}",
                                                                                      entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";
                                }
                                else if (customerDto.usdotNo == entClientDto.usdotNo
                                   && context.IrpFunction == "UPDATE CUSTOMER")
                                {
                                    // Reloads the stored record, with full enrichment, inside the
                                    // loop once per matching account.
                                    EntClientDto udotEntClientDto = getEntDetalsByCAN(customerDto.can);
                                    if (udotEntClientDto.usdotNo != customerDto.usdotNo)
                                    {
                                        accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                  string.Format("Account No.: {0}, Status: {1}",
                                                                                  entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";
                                    }
                                }
                            }
                        }

                        // The allowed-duplicates USDOT error is added only for internal sessions
                        // or service calls, with IsFromService passed as the AppError flag.
                        if (!StringUtil.isBlank(accs))
                            if ((context.IsInternal) || IsFromService)
                                ReturnVal.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT174),
                                    new[] { Resources.AppResources.lblUsdot, accs }), IsFromService));
                    }
                }
            }

            // Service calls in base jurisdiction ID also fail on a pending self-registration for
            // the TIN (ENTCLT267) or for the USDOT (ENTCLT199).
            if (IsFromService && StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
            {
                if (mcsSelfRegDto != null && mcsSelfRegDto.Count > 0)
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT267,
                                   new[] { customerDto.tin.ToString() }));
                }
                if (mcsUsdotRegDto != null && mcsUsdotRegDto.Count > 0)
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT199,
                                   new[] { customerDto.usdotNo.ToString() }));
                }
            }

            if (Constant.isCustomerNoEnable)
            {
                // With customer numbers enabled, the CAN is required and must be positive.
                if (customerDto.can <= 0)
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1325, Resources.AppResources.lblAccountNo));
                }
            }

            // A new client's CAN must not already have a business record; any non-null lookup
            // result raises ENTCLT2 with the account number.
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "New Client") && Constant.isCustomerNoEnable)
            {
                BusinessClientDto buss = new BusinessClientDto();
                buss = getBusinessClientDtoByCan(customerDto.can);
                if (buss != null)
                {
                    ReturnVal.addAppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT2),
                           new[] { Resources.AppResources.lblAccountNo, customerDto.can.ToString() }));
                }
            }
            //Method to Check the BusinessClientDto by Can -SVP
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "New Service Provider") && Constant.isCustomerNoEnable)
            {
                // The same CAN-taken check applies to the service-provider function, but only when
                // the current action is New Client or New Service Provider.
                if (StringUtil.equalsIgnoreCase(context.CurrentAction, "New Client") ||
                    StringUtil.equalsIgnoreCase(context.CurrentAction, "New Service Provider"))
                {
                    BusinessClientDto buss = new BusinessClientDto();
                    buss = getBusinessClientDtoByCan(customerDto.can);
                    if (buss != null)
                    {
                        ReturnVal.addAppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT2),
                               new[] { Resources.AppResources.lblAccountNo, customerDto.can.ToString() }));

                    }
                }
            }

            // Business registration types need a non-blank business name. This check and the phone
            // checks below read bussClient without a null test.
            if (AppUtil.isBussinesRegType(customerDto.regType))
            {
                if (StringUtil.isBlank(customerDto.bussClient.BussName))
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages("ENTCLT101", Resources.AppResources.lblAccountName));
                }
            }

            // Physical jurisdiction, with null read as empty.
            string jur = customerDto.address[0].juris == null ? string.Empty : customerDto.address[0].juris;

            if (!StringUtil.equalsIgnoreCase(customerDto.clientType, MastersStatusCodes.ClientType.ServiceProvider))
            {
                if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
                {
                    // For clients that are not service providers, outside base ID and ON, the
                    // jurisdiction must be in AllowedPhyscialJur or
                    // NonBaseJurAllwedForIRPFleetTypes. Service calls must also use the base
                    // jurisdiction. Because && binds before ||, the service test stands on its
                    // own.
                    if (!(StringUtil.equalsIgnoreCaseOr(jur, Constant.AllowedPhyscialJur) || StringUtil.equalsIgnoreCaseOr(jur, Constant.NonBaseJurAllwedForIRPFleetTypes)) || IsFromService && !StringUtil.equalsIgnoreCase(jur, UtilSettings.BaseJuris))
                    {
                        ReturnVal.addAppError(UtilSettings.ApplicationMessages("ENTCLT148"));
                    }
                }
            }

            if (StringUtil.isNotBlank(customerDto.bussClient.busPhone))
            {
                // Phone, cell and fax are checked only by length, counting every character.
                // "5551234567" passes, while "(555) 123-4567", at 14 characters, fails with
                // ENTCLT94.
                if (customerDto.bussClient.busPhone.Length != 10)
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT94,
                                   new[] { Resources.AppResources.lblBusinessPhone }));
                }
            }

            if (StringUtil.isNotBlank(customerDto.bussClient.cellNo))
            {
                if (customerDto.bussClient.cellNo.Length != 10)
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT94,
                                   new[] { Resources.AppResources.lblCellNo }));
                }
            }

            if (StringUtil.isNotBlank(customerDto.bussClient.busFax))
            {
                if (customerDto.bussClient.busFax.Length != 10)
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT94,
                                   new[] { Resources.AppResources.lblFaxNo }));
                }
            }

            if (StringUtil.isNotBlank(customerDto.bussClient.emailId))
            {
                // The email is trimmed, and AppUtil's errors for it are merged into the result.
                ReturnVal.addAppErrors(AppUtil.ValidateEmailId(Resources.AppResources.lblEmailAddress, customerDto.bussClient.emailId.Trim()));
            }

            string physicalAddressJur = customerDto.address[0].juris == null ? string.Empty : customerDto.address[0].juris;


            // Required physical-address fields. Trim on a null value throws, so the DTO must carry
            // empty strings rather than nulls for line one, city, jurisdiction and zip.
            if (StringUtil.isBlank(customerDto.address[0].addrlineOne.Trim()))
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages("IRPFLT15"));
            }

            if (StringUtil.isBlank(customerDto.address[0].city.Trim()))
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT16));
            }
            if (StringUtil.isBlank(customerDto.address[0].juris.Trim()))
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT18));
            }

            if (StringUtil.isBlank(customerDto.address[0].zip.Trim()))
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT19));
            }

            // Both branches make the same call, so the zip is validated against its own
            // jurisdiction whether or not that is the base jurisdiction.
            if (StringUtil.equalsIgnoreCase(physicalAddressJur, UtilSettings.BaseJuris))
            {
                ReturnVal.addAppErrors(AppUtil.validateZipCode(customerDto.address[0].juris, customerDto.address[0].zip.Trim(), Resources.AppResources.lblPhysicalAddress));
            }
            else
            {//changed for Canada 
                ReturnVal.addAppErrors(AppUtil.validateZipCode(customerDto.address[0].juris, customerDto.address[0].zip.Trim(), Resources.AppResources.lblPhysicalAddress));
            }

            //Validate mailing address
            if (customerDto.address.Count > 1)
            {
                string maillingAddressJur = customerDto.address[1].juris == null ? string.Empty : customerDto.address[1].juris;

                // A second address is checked only when any of its fields, county included, is
                // filled. Then line one, city, jurisdiction, zip and country are all required,
                // while county stays optional.
                if (StringUtil.isNotBlank(customerDto.address[1].addrlineOne) || StringUtil.isNotBlank(customerDto.address[1].city) || StringUtil.isNotBlank(customerDto.address[1].juris) || StringUtil.isNotBlank(customerDto.address[1].zip) || StringUtil.isNotBlank(customerDto.address[1].county) || StringUtil.isNotBlank(customerDto.address[1].country))
                {
                    if (StringUtil.isBlank(customerDto.address[1].addrlineOne))
                        ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT39));
                    if (StringUtil.isBlank(customerDto.address[1].city))
                        ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT23));
                    if (StringUtil.isBlank(customerDto.address[1].juris))
                        ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT32));
                    if (StringUtil.isBlank(customerDto.address[1].zip))
                        ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT22));
                    if (StringUtil.isBlank(customerDto.address[1].country))
                        ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT121));
                }

                // As for the physical address, both branches validate the mailing zip against its
                // own jurisdiction.
                if (StringUtil.equalsIgnoreCaseOr(maillingAddressJur, new[] { UtilSettings.BaseJuris })) //changed for Canada 
                {
                    ReturnVal.addAppErrors(AppUtil.validateZipCode(customerDto.address[1].juris, customerDto.address[1].zip.Trim(), Resources.AppResources.lblMailingAddress));
                }
                else
                {
                    ReturnVal.addAppErrors(AppUtil.validateZipCode(customerDto.address[1].juris, customerDto.address[1].zip.Trim(), Resources.AppResources.lblMailingAddress));
                }


            }

            // The outer test already requires a positive number, so only USDOT values above
            // 999,999,999 can fail this range check.
            if (customerDto.usdotNo > 0)
            {
                if
                (
                  customerDto.usdotNo < 1 ||
                  customerDto.usdotNo > 999999999
                )
                {
                    ReturnVal.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1077));
                }
            }
            // Carrier type C requires a USDOT unless IsWithoutUSDOT_TIN is set.
            if (customerDto.carrierType == "C"
                && customerDto.usdotNo == 0
                && !IsWithoutUSDOT_TIN)
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages("ENTCLT147", Resources.AppResources.lblUSDotNo));
            }

            // Replaces dots with spaces, removes all spaces and uppercases line one before
            // searching for lblPOBOX, so "P. O. Box 12" becomes "POBOX12". The resource text
            // itself is not normalised, so it matches only if it is stored in that collapsed
            // uppercase form.
            String temp = customerDto.address[0].addrlineOne;
            temp = temp.Replace('.', ' ');
            temp = temp.Replace(" ", "");
            if (temp.ToUpper().Contains(Resources.AppResources.lblPOBOX))
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages
                    (ErrorMessages.IRPFLT94, new[] { 
                    Resources.AppResources.lblPOBOX,
                    Resources.AppResources.lblStreet1,
                    Resources.AppResources.lblPhysicalAddress}));
            }

            // TIN duplicates count only when the other account and this customer are both active
            // and their CANs differ.
            if (dto.Count > 0)
            {
                string accs = string.Empty;
                foreach (EntClientDto entClientDto in dto)
                {
                    // To Check Only Active TIN
                    if (!customerDto.can.Equals(entClientDto.can) && entClientDto.clientStatus == "A" && customerDto.clientStatus == "A")
                    {
                        // With duplicates allowed, new clients and new service providers list
                        // every active holder of the TIN. An update lists them only when the
                        // stored TIN differs. This branch tests CurrentAction for UPDATE CUSTOMER,
                        // while the USDOT branch tests IrpFunction.
                        if (Constant.IsAllowDuplicate_USDOT_TIN && (entClientDto.tin == customerDto.tin))
                        {
                            if (context.IrpFunction == "New Client".ToUpper() ||
                                context.IrpFunction == "New Service Provider".ToUpper())
                            {
                                accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                      string.Format("Account No.: {0}, Status: {1}",
                                                                                      entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";
                                isAddError = false;
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(context.CurrentAction, new[] {
                            "UPDATE CUSTOMER"}))
                            {
                                EntClientDto entClientDto1 = getEntDetalsByCAN(customerDto.can);
                                if (entClientDto1.tin != customerDto.tin)
                                {
                                    accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                            string.Format("Account No.: {0}, Status: {1}",
                                                                                            entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";

                                    isAddError = false;
                                }
                            }
                        }
                        else if (!Constant.IsAllowDuplicate_USDOT_TIN)
                        {
                            // Without duplicates allowed, every active holder of the TIN is
                            // listed.
                            accs = accs + (StringUtil.equalsIgnoreCase(accs, string.Empty) ? string.Empty : ", ") + "{" +
                                                                                 string.Format("Account No.: {0}, Status: {1}",
                                                                                 entClientDto.can.ToString(), MastersStatusCodes.AccStatusDescription[entClientDto.clientStatus]) + "}";

                            isAddError = false;
                        }
                    }
                }

                // The TIN error passes true, true and the session's IsInternal to AppError, which
                // differs from the USDOT errors above.
                if (!StringUtil.isBlank(accs))
                    ReturnVal.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT174),
                       new[] { Resources.AppResources.lblTin, accs }), true, true, context.IsInternal));
            }

            // When an active customer is updated, ENTCLT1 is raised if the stored record is
            // inactive and carries a non-zero duplicate CAN. An empty array from getEntClientInfo
            // would throw on index 0.
            if (customerDto.clientStatus == "A" &&
                StringUtil.equals(context.getIrpFunction(), "Update Customer".ToUpper()))
            {

                EntClientDto[] entClientDto = getEntClientInfo(new[] { Convert.ToInt32(customerDto.can.ToString().Trim()) });

                if (entClientDto[0] != null)
                {
                    if (entClientDto[0].getClientStatus().Trim() == "I" && entClientDto[0].getDupCan() != 0)
                    {
                        ReturnVal.addAppError(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT1));
                    }
                }
            }


            if (!StringUtil.equalsIgnoreCase(customerDto.clientType, MastersStatusCodes.ClientType.ServiceProvider))
            {
                // Clients that are not service providers must not have both a USDOT and carrier
                // type R.
                if (customerDto.usdotNo > 0 && customerDto.carrierType == "R")
                {
                    ReturnVal.addAppError(UtilSettings.ErrorMessages(MastersErrorMessages.ENTCLT132));
                }
            }

            // A positive minimum escrow balance is rejected when escrow is not allowed (N), except
            // for service providers.
            if (customerDto.MinEscrowBalM > 0 &&
                StringUtil.equalsIgnoreCase(customerDto.ESCROW_ALLOWED_F, "N") &&
                !StringUtil.equalsIgnoreCase(customerDto.clientType, MastersStatusCodes.ClientType.ServiceProvider))
            {
                ReturnVal.addAppError(UtilSettings.ApplicationMessages(MastersErrorMessages.ENTCLT15));
            }

            return ReturnVal;

        }

        public DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm,
            int currentindex, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection, int count, ref int totalCount)
        {

            // Paged customer search by account, TIN, USDOT or legal name; totalCount comes back
            // through ref.
            logger.debug("Entering in  EntClientQueryService.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");

            DataSet entClientCustomerDset = null;

            try
            {
                entClientCustomerDset = _entClientDao.getCustomerDSByAccountNoOrTinOrUsdotOrCustName(
                  accountNo,
                  tin,
                  usdotNo,
                  legalnm,
                  currentindex,
                  sortExpression,
                  sortDirection,
                  count,
                  ref  totalCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getCustomerDSByAccountNoOrTinOrUsdotOrCustName() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getCustomerDSByAccountNoOrTinOrUsdotOrCustName() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getCustomerDSByAccountNoOrTinOrUsdotOrCustName()");
            return entClientCustomerDset;
        }

        public List<EntClientAddressDto> getInvalidPhysicalAddresses()
        {
            // Physical addresses the DAO reports as invalid. It takes no filter.
            logger.debug("Entering in  EntClientQueryService.getInvalidPhysicalAddresses()");
            List<EntClientAddressDto> entClientAddressDto = new List<EntClientAddressDto>();
            try
            {
                entClientAddressDto = _entClientDao.getInvalidPhysicalAddresses();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getInvalidPhysicalAddresses() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getInvalidPhysicalAddresses() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.getInvalidPhysicalAddresses()");
            return entClientAddressDto;
        }


        // ESCROW
        public DataSet getDsClientDtoForEscrowInq(
            int can,
            int tin,
            int usdot,
            int parentRin,
            int ownerRin,
            string legalnm,
            string nscNo,
            string nscExcmp,
            int currentindex,
            string sortExpression,
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection,
            int count,
            ref int totalCount)
        {
            // Paged escrow-inquiry search with the same parameters and ref totalCount as the first
            // getDsClientDtoFor overload.
            logger.debug("Entering in FleetServiceImpl.getDsClientDtoForEscrowInq()");
            DataSet frtDset = null;

            try
            {
                frtDset = _entClientDao.getDsClientDtoForEscrowInq(can,
                                                      tin,
                                                      usdot,
                                                      parentRin,
                                                      ownerRin,
                                                      legalnm,
                                                      nscNo,
                                                      nscExcmp,
                                                      currentindex,
                                                      sortExpression,
                                                      sortDirection,
                                                      count,
                                                      ref  totalCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching FleetServiceImpl().getDsClientDtoForEscrowInq() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while Fetching ClientServiceImpl.getDsClientDtoForEscrowInq() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending ClientServiceImpl.getDsClientDtoForEscrowInq()");
            return frtDset;
        }

        public List<EntClientDto> getDataForMinimumEscrowNotificationBatch(List<string> payTypes)
        {
            // Clients selected for the minimum-escrow notice for the given pay types.
            // sendNotificationForMinimumEscrow reads bussClient, can and MinEscrowBalM from each
            // one.
            logger.debug("Entering in FleetServiceImpl.getDsForMinimumEscrowNotificationBatch()");

            List<EntClientDto> data = new List<EntClientDto>();
            try
            {
                data = _entClientDao.getDataForMinimumEscrowNotificationBatch(payTypes);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching FleetServiceImpl().getDsForMinimumEscrowNotificationBatch() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while Fetching ClientServiceImpl.getDsForMinimumEscrowNotificationBatch() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending ClientServiceImpl.getDsForMinimumEscrowNotificationBatch()");
            return data;
        }

        /// <summary>
        /// CAN account is exist in IFTA- UOC2
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>

        public IfClientDto getCANAccountIFTA(int can)
        {
            // IFTA client record for the CAN, returned unchanged.
            logger.debug("Entering in ClientServiceImpl.getCANAccountIFTA()");

            IfClientDto irpClientDto = null;

            try
            {
                irpClientDto = _entClientDao.getCANAccountIFTA(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ClientServiceImpl.getCANAccountIFTA():" + exception);
                throw new Exception("Exception in ClientServiceImpl.getCANAccountIFTA():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting ClientServiceImpl.getCANAccountIFTA()");
            return irpClientDto;
        }

        public FtClientDto getCANAccountFTAX(int can)
        {
            // FtClientDto for the CAN, returned unchanged.
            logger.debug("Entering in ClientServiceImpl.getCANAccountFTAX()");

            FtClientDto irpClientDto = null;

            try
            {
                irpClientDto = _entClientDao.getCANAccountFTAX(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ClientServiceImpl.getCANAccountFTAX():" + exception);
                throw new Exception("Exception in ClientServiceImpl.getCANAccountFTAX():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting ClientServiceImpl.getCANAccountFTAX()");
            return irpClientDto;
        }

        public EntClientDto getClientDtoForIrpForSrvcPrvdr(int srvcPrvdrId, int can, int usdot, int tin, string appType)
        {
            // Client as seen by a service provider, matched on provider id together with CAN,
            // USDOT, TIN and application type.
            logger.debug("Entering in ClientServiceImpl.getClientDtoForIrpForSrvcPrvdr()");

            EntClientDto entClientDto = null;

            try
            {
                entClientDto = _entClientDao.getClientDtoForIrpForSrvcPrvdr(srvcPrvdrId, can, usdot, tin, appType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ClientServiceImpl.getClientDtoForIrpForSrvcPrvdr():" + exception);
                throw new Exception("Exception in ClientServiceImpl.getClientDtoForIrpForSrvcPrvdr():"
                                         + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting ClientServiceImpl.getClientDtoForIrpForSrvcPrvdr()");
            return entClientDto;
        }

        public List<EntClientDto> searchTinEntClientDtoWithAllStatus(Int32 tin)
        {
            // Like searchTinEntClientDto, but through the DAO's all-status query.
            logger.debug("Entering in  EntClientQueryService.searchTinEntClientDtoWithAllStatus()");

            List<EntClientDto> entClientDto = new List<EntClientDto>();

            try
            {
                entClientDto = _entClientDao.searchTinEntClientDtoWithAllStatus(tin);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().searchTinEntClientDtoWithAllStatus() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.searchTinEntClientDtoWithAllStatus() from database."
                    + exception.Message, exception);
            }
            logger.debug("Ending EntClientQueryService.searchTinEntClientDtoWithAllStatus()");
            return entClientDto;
        }

        public List<EntClientDto> getClientToCreateExternalUser(int MaxCount)
        {
            // Up to MaxCount clients for external-user creation, as the DAO selects them.
            logger.debug("Entering in  EntClientQueryService.getClientToCreateExternalUser()");

            List<EntClientDto> entClientDto = new List<EntClientDto>();

            try
            {
                entClientDto = _entClientDao.getClientToCreateExternalUser(MaxCount);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching EntClientQueryService().getClientToCreateExternalUser() from database."
                    + exception.Message, exception);
                throw new Exception(
                    "Exception while EntClientQueryService.getClientToCreateExternalUser() from database."
                    + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Ending EntClientQueryService.getClientToCreateExternalUser()");
            return entClientDto;
        }

        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid)
        {
            // Delegates to the OO query service rather than the DAO. Its log and exception texts
            // name OOServiceImpl.insertMcsPermitContactsDto.
            logger.debug("Entering EntClientQueryService.getMcsPermitContactsDtoByAccountUid()");
            List<McsPermitContactsDto> mcsPermitContactsDtolist = new List<McsPermitContactsDto>();
            try
            {
                mcsPermitContactsDtolist = _ooQueryService.getMcsPermitContactsDtoByAccountUid(clientId, clientUid);
            }
            catch (Exception excep)
            {
                logger.fatal("Exception in fetching OOServiceImpl.insertMcsPermitContactsDto():" + excep);
                throw new Exception("Exception while OOServiceImpl.insertMcsPermitContactsDto() from database."
                                               + excep.Message, excep);
            }
            logger.debug("Ending EntClientQueryService.getMcsPermitContactsDtoByAccountUid()");
            return mcsPermitContactsDtolist;
        }

        public int getIrpAccountNbr(int LegacyAccounNo)
        {
            // Maps a legacy account number to the IRP account number through the DAO.
            logger.debug("Entering EntClientQueryService.getIrpAccountNbr()");
            int IrpAccountNbr = 0;
            try
            {
                IrpAccountNbr = _entClientDao.getIrpAccountNbr(LegacyAccounNo);
            }
            catch (Exception Excep)
            {
                logger.fatal("Exception in fetching EntClientQueryService.getIrpAccountNbr():" + Excep);
                throw new Exception("Exception while EntClientQueryService.getIrpAccountNbr() from database."
                                               + Excep.Message, Excep);
            }
            logger.debug("Ending EntClientQueryService.getIrpAccountNbr()");
            return IrpAccountNbr;
        }

        /// <summary>
        /// Static, so every instance shares one logger. Declaring it last does not matter, because
        /// static fields are initialised before any instance method runs.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntClientQueryService));
    }
}
