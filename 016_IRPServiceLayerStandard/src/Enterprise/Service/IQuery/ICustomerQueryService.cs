using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.MCE;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    public interface ICustomerQueryService
    {
        /// <summary>
        /// Returns the organisation record for a customer account number (CAN); getMvCustAddrDtos
        /// takes the same key and returns a list because one account can hold several addresses.
        /// </summary>
        MvCustOrgDto getMvCustOrgDto(int can);
        List<MvCustAddrDto> getMvCustAddrDtos(int can);
        //methid to get searchclientdto for account no and tin and usdot
        EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int tin, int usdot);
        /// <summary>
        /// The overload that also takes lastUpdTs lets a caller match the record against the
        /// timestamp it last read, so a stale copy can be told apart from the current one.
        /// </summary>
        EntClientDto getEntClientDtoByCan(int can);
        EntClientDto getEntClientDtoByCanAndLastUpdTs(int can, DateTime lastUpdTs);
        /// <summary>
        /// Problems found while reading the status are added to the AppErrors passed in, so callers
        /// should check that object as well as the returned string.
        /// </summary>
        string getClientStatus(int can, AppErrors mcsErrors);
        /// <summary>
        /// To fetch client info from database according to CAN provided
        /// </summary>
        /// <param name="clientIds">array of cans</param>
        /// <returns>EntClientDto[]</returns>
        EntClientDto[] getEntClientInfo(int[] clientIds);
        /// <summary>
        /// lastUpdTs comes from the caller's earlier read of the client; pass the value as read
        /// rather than the current time.
        /// </summary>
        void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs);
        List<EntClientDto> entClientDtosByClientType(string clientType);
        /// <summary>
        /// Keyed by account number as a string and valued by name, so the map suits drop-down lists
        /// without needing the full client DTOs.
        /// </summary>
        Dictionary<string, string> getCanAndNamesByClientType(string clientType);
        /// <summary>
        /// To Find Client from IRP_CAN_ACCT_NO_TIN_SERV_PROV_V on Wildcard search
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="usdot"></param>
        /// <param name="Tin"></param>
        /// <param name="busNameFirst">First Name of the BUSINESS</param>
        /// <param name="busNameLast">Last Name of the BUSINESS</param>
        /// <returns></returns>
        List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast);
        /// <summary>
        /// Takes the user id, so the highest account number returned depends on who is asking.
        /// </summary>
        int getMaxCan(string userId);
        /// <summary>
        /// To Find Client from IRP_CAN_ACCT_NO_TIN_SERV_PROV_V on Wildcard search
        /// </summary>
        /// <param name="tin"></param>
        /// <param name="usdotNo"></param>
        /// <param name="can"></param>
        /// <param name="busName">First Name of the BUSINESS</param>
        /// <param name="dbaName">Last Name of the BUSINESS</param>
        /// <returns></returns>
        List<EntClientDto> getClientsDetByMultiFields(int tin, int usdotNo, int can, String busName, String dbaName);

        /// <summary>
        /// Searches by parent and owner identifiers plus account, NSC number, exemption code and
        /// legal name; unused numeric fields are passed as zero, as in the other multi-field
        /// searches.
        /// </summary>
        List<EntClientDto> getClientsDetByMultiFieldsWithParentRin(int parentRin, int ownerRin,
                    int accountNo, String nscNo, String nscExemCode, String legalName);
        /// <summary>
        /// To Find Client from IRP_CAN_ACCT_NO_TIN_SERV_PROV_V on Wildcard search
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="tin"></param>
        /// <param name="usdotNo"></param>
        /// <param name="legalnm"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        /// <summary>
        /// methid to get fee and tax details of can from ifta account no
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        IfClientDto getCANAccount(int can);
        /// <summary>
        /// The application type string decides which representative or service-provider clients are
        /// returned for the account.
        /// </summary>
        BusinessClientDto getRepServProviderClients(string ApplicationType, int can);
        /// <summary>
        /// To Retrive EntClientDto with OwnerRin
        /// </summary>
        /// <param name="ownerRin"></param>
        /// <returns></returns>
        EntClientDto getSearchClientByOwnerRin(int ownerRin);
        /// <summary>
        /// Copies fleet details from the inquiry response onto the client DTO and returns it;
        /// nothing here shows that it writes to the database.
        /// </summary>
        EntClientDto UpdtFltDetails(CustomerInfoResponseVo customerInfoVo, EntClientDto entClientDto);

        
    }
}
