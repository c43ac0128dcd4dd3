/*
 * Declares the read and write contract for customer and client records. Records are looked up by
 * can, tin, usdot, account number, cust rin, owner rin, client type or name parts. Lookups return
 * single DTOs, lists, arrays, a dictionary or a DataSet, while the set methods write account,
 * business and address data and return an int. The interface itself imposes no shared state and no
 * call order.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenOutbound.Standard.Service.IQuery {
    public interface IEntCustomerQueryService {
        MvCustomerDto getMvCustomerDto(int can);
        EntClientDto getEntClientDtoByCan(int can);
        EntClientDto getEntClientDtoByCanAndLastUpdTs(int can, DateTime LastUpdTs);
        EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int tin, int usdot);
        List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast);
        MvCustomerDto getMvCustomerDtobyCustRin(int custRin);
        MvCustIndividualDto getMvCustIndividualDto(int can);
        List<MvCustomerDto> getMvCustomerDtosByCustType(string custType);
        MvCustOrgDto getMvCustOrgDto(int can);
        MvCustomerDto getMvCustomerDtoByTin(int tin);
        MvCustomerDto getMvCustomerDtoByUsdot(int usdot);
        List<MvCustAddrDto> getMvCustAddrDtos(int can);
        /// <summary>
        /// The caller passes in an AppErrors instance besides receiving the status string, so the
        /// caller supplies the error collector.
        /// </summary>
        String getClientStatus(int can, AppErrors mcsErrors);
        /// <summary>
        /// Takes an array of client ids and returns an array of client DTOs.
        /// </summary>
        EntClientDto[] getEntClientInfo(int[] clientIds);
        List<EntClientDto> entClientDtoByClient_Type(String clientType);
        Dictionary<string, string> getCanAndNamesByClientType(string clientType);
        int getMaxCan(string userId);
        List<EntClientDto> getClientsDetByMultiFields(int tin, int usdotNo, int can, string custName, string custNameLast);
        EntClientDto searchTinEntClient(int tin);
        List<EntClientAddressDto> getAddrByCAN(int CANNbr);
        /// <summary>
        /// Paged, sorted search: currentindex, count, sortExpression and sortDirection select the
        /// page. totalCount is passed by ref so the full match count can be handed back alongside
        /// the returned DataSet.
        /// </summary>
        System.Data.DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm, int currentindex, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection, int count, ref int totalCount);
        EntClientDto getSearchClientByOwnerRin(int ownerRin);
        int setEntClientAccount(EntClientDto entClientDto);
        int setEntClientBussDto(EntClientDto entClientDto, int can, int uid);
        void setEntClientAddress(EntClientAddressDto addressDto, int can, int uid);
        int getEntClientMaxUID(int UserId);
        /// <summary>
        /// The result maps string keys to AppErrors, so one call can report a separate error set
        /// per key.
        /// </summary>
        Dictionary<String, AppErrors> CheckMceClientStatus(String appType, string staus, string irpFunction, string customerStatus);
    }
}
