/*
 * Declares the customer lookup contract. One group of lookups returns a single record found by
 * account number (can), usdot, owner rin, tin or account number with rins. Another returns lists
 * or arrays of clients matching combinations of account number, tin, usdot, rin and name fields.
 * The contract also covers client status checks, document updates, address lists and a paged
 * DataSet search. Callers must check whether each member returns one EntClientDto, a list or an
 * array.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System;
using Utility.Standard.Util;

namespace IRPUICOutbound.Standard.Service.IQuery
{
    public interface IEntCustomerQueryService
    {
        #region Public Methods

        /// <summary>
        /// Gets the MvCustIndividualDto by CAN
        /// </summary>
        /// <param name="can">int</param>
        /// <returns>MvCustIndividualDto</returns>
        MvCustIndividualDto getMvCustIndividualDto(int can);

        /// <summary>
        /// Gets the MvCustOrgDto by can
        /// </summary>
        /// <param name="can">int</param>
        /// <returns>MvCustOrgDto</returns>
        MvCustOrgDto getMvCustOrgDto(int can);

        /// <summary>
        /// Gets MvCustomerDto by usdot
        /// </summary>
        /// <param name="usdot">int</param>
        /// <returns>MvCustomerDto</returns>
        MvCustomerDto getMvCustomerDtoByUsdot(int usdot);

        /// <summary>
        /// Gets the MvCustAddrDto by can
        /// </summary>
        /// <param name="can">int</param> 
        /// <returns>List&lt;MvCustAddrDto&gt;</returns>
        List<MvCustAddrDto> getMvCustAddrDtos(int can);

        EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int parentRin, int ownerRin);
        EntClientDto getSearchClientByOwnerRin(int ownerRin);
        /// <summary>
        /// Returns AppErrors keyed by string for the given application type, status, irpFunction
        /// and customer status; the parameter spelled staus is the status input.
        /// </summary>
        Dictionary<string, AppErrors> CheckMceClientStatus(string appType, string staus, string irpFunction, string customerStatus);
        EntClientDto getEntClientDtoByCan(int can);
        /// <summary>
        /// Records the collected-documents string for a client together with the user id and a
        /// last-update timestamp.
        /// </summary>
        void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs);
        EntClientDto getEntClientDtoByCanAndLastUpdTs(int can, DateTime lastUpdTs);
        string getClientStatus(int can);
        EntClientDto[] getEntClientInfo(int[] clientIds);
        List<EntClientDto> entClientDtoByClient_Type(string clientType);
        Dictionary<string, string> getCanAndNamesByClientType(string clientType);
        /// <summary>
        /// Parameter order here is accountNo, usdot, Tin, while the paged DataSet search below
        /// takes accountNo, tin, usdotNo, so positional arguments are easy to swap by mistake.
        /// </summary>
        List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast);
        int getMaxCan(string userId);
        List<EntClientDto> getClientsDetByMultiFields(int parentRin, int ownerRin, int can, string custName, string custNameLast);
        List<EntClientDto> getClientsDetByMultiFieldsWithParentRin(int parentRin, int ownerRin, int accountNo, string nscNo, string nscExemCode, string legalName);
        EntClientDto searchTinEntClient(int tin);

        List<EntClientAddressDto> getAddrByCAN(int CANNbr);

        #region 375
		/// <summary>
		/// Paging inputs are currentindex, count, sortExpression and sortDirection; the total
		/// number of matching rows comes back through the ref totalCount.
		/// </summary>
		DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        #endregion

		#region. GRATIS
        /// <summary>
        /// Takes a long id, unlike the int ids used by the other lookups.
        /// </summary>
        List<EntClientDto> searchGratisCustIDEntClientDto(long GratisCustomerID);
		#endregion

        BusinessClientDto getRepServProviderClients(string applicationType, int can);
        List<EntClientDto> searchUSDOTEntClientDtos(int usdot);
        int getIrpAccountNbr(int LegacyAccounNo);
        #endregion Public Methods
    }
}
