using System;
using System.Collections.Generic;


using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.FTAX;
using Unity;
using Utility.Standard.Dto.OO;

namespace EntServiceLayer.Standard.Service.IQuery
{


    /// <summary>
    /// Query service interface for EntClient.
    /// </summary>
    public interface IEntClientQueryService
    {
        /// <summary>
        /// searches the tin from Data Layer.
        /// </summary>
        EntClientDto searchTinEntClient(int tin);


        /// <summary>
        /// searches the usdot from Data Layer.
        /// </summary>
        /// 
        EntClientDto searchUSDOTEntClient(int usdot);


        /// <summary>
        /// Method searches the tin from Data Layer.
        /// </summary>
        List<EntClientDto> searchTinEntClientDto(int tin);

        /// <summary>
        /// The gratis customer id is a long, unlike the other client keys, which are int. Keep the
        /// type when passing it through. Like the other search methods here, this returns a list
        /// because more than one client row can match.
        /// </summary>
        List<EntClientDto> searchGratisCustIDEntClientDto(long GratisCustomerID);

        /// <summary>
        /// searches the usdot from Data Layer.
        /// </summary>
        /// 
        List<EntClientDto> searchUSDOTEntClientDtos(int usdot);

        /// <summary>
        /// This method check for the customers and sends the notification for minimum escrow balance
        /// This will include customer with minimum escrow has met as well as customer who have not met the escrow 
        /// but have advance fee credit and escrow / advance fee notification flag is N
        /// </summary>
        void sendNotificationForMinimumEscrow(BatchResponse batchresponse);

        /// <summary>
        /// set the applications account for client.
        /// </summary>        
        AppErrors setAccountHist(String can, SessionContext irpContext);

        /// <summary>
        /// Validate InputData.
        /// </summary>
        AppErrors validate(EntClientDto entClientDto, SessionContext irpSessionContext);

        /// <summary>
        /// Method return list of client address DTOS based on can.
        /// </summary>
        List<EntClientAddressDto> getAddrByCAN(Int32 can);


        /// <summary>
        /// Method return list of client address DTOS based on can.
        /// </summary>
        List<EntClientAddressDto> getAddrByCAN(Int32 can, DateTime ts);

        /// <summary>
        /// fetch char.
        /// </summary>
        bool fetchChar(String stringToPass, String delimeter, String valueToSearch);

        /// <summary>
        /// Method return list of business client DTO based on can
        /// </summary>
        BusinessClientDto getBusinessClientDtoByCan(Int32 can);

        /// <summary>
        /// Method gives the Details of Entity based on CAN.
        /// </summary>
        EntClientDto getEntDetalsByCAN(Int32 can);

        /// <summary>
        /// Method to Retreive the EntClient Details based on CAN and LASTUPDTS None of the method in the IRP
        /// are having got lastupdts in the Parameters. Hence always require to invoke this method 
        /// in the placesapplicable to retrieved the Previous set of Data.
        /// </summary>
        EntClientDto getEntClientPrevDtoByCANAndLastUpdTs(Int32 can, DateTime lastUpdTs);

        /// <summary>
        /// Method to Retreive the EntClient Details based on CAN and LASTUPDTS
        /// </summary>
        EntClientDto getEntDetalsByCANAndLastUpdTs(Int32 CAN, DateTime LastUpdTs);

        /// <summary>
        /// Update EntClientDocument Method
        /// </summary>
        void updateEntClientDocument(int can, String collectedDocs, String userId, DateTime lastUpdTs);

        /// <summary>
        ///return the Max can
        /// </summary>
        Int32 GetMaxCan(String userId);

        /// <summary>
        /// Method to Retreive the EntClient Details based on TinNo, UsdotNo and CAN.
        /// </summary>
        EntClientDto[] searchClient(int tinNo, int usdotNo, int can);

        /// <summary>
        /// This method gets balance details for the entities which are clients of the application.  
        /// </summary>
        EntClientBalDto getBalanceDetails(int can);

        /// <summary>
        /// This method gets list of entity history information.
        /// Ascending order based on LASTUPDTS. 
        /// </summary>
        EntClientDto[] searchEntHistory(Int32 can);

        /// <summary>
        /// This method searches the EntClient information given the can and ts.
        /// - because this information is used elsewhere, 
        ///  should add to the where clause   status <> 'H'
        /// </summary>
        EntClientDto searchEntClientUsingHistory(Int32 can, String ts);


        /// <summary>
        /// Retrieves the Important fields for an array of EntCLients for the passed since startate of thesame is different.
        /// </summary>
        EntClientDto[] getEntClientDetails(Int32[] clientIds);


        /// <summary>
        /// Retrieves the balance of the EntClient for the given application type.
        /// </summary>
        EntClientBalDto getEntBalForAppType(int can, string appType);


        /// <summary>
        /// Retrieves the Entity for an array of EntCLients for the passed since startate of thesame is different.
        /// </summary>
        EntClientDto[] getEntClientInfo(Int32[] clientIds);

        /// <summary>
        /// Determines if Customer already is in Enterprise.  If so, returns their CAN and possibly updates EntClient
        /// and CommentHist tables.
        /// </summary>
        EntClientDto searchEntClientByTINorCAN(int tin, int can);

        /// <summary>
        /// Retrieves the Entity.Arrary Of clients passed.
        /// </summary>
        EntClientDto[] getEntClientPlaceOfBusiness(Int32[] clientIds);

        /// <summary>
        /// Get the Client for Appltype
        /// </summary>
        EntClientDto[] getClientsForApplType(String ApplicationType);

        /// <summary>
        /// Fetch the REp and Service provider sharing the account.
        /// </summary>
        List<BusinessClientDto> getRepServProviderClients(String ApplicationType);

        /// <summary>
        /// returns the entClientDto based on the tin or business name passed.
        /// </summary>
        EntClientDto getEntClientDtosForTinOrBussinessName(String TIN, String bussName);

        /// <summary>
        /// Method Check the amount is Invoiced or not
        /// </summary>
        Int32 InvoicedAmoumt(Int32 accountno, Int16 flnbr, Int16 expyear, Int16 expmm, Int16 supnbr);


        /// <summary>
        /// Method returns the list of entClientAddressDto based on County Description.
        /// </summary>
        List<EntClientAddressDto> getAddressForCounty(String countyDesc);

        /// <summary>
        /// Based upon the Can returns the Ent Client Dto.
        /// </summary>
        EntClientDto getEntClientDto(Int32 can);

        /// <summary>
        /// Determines if Customer already is in Enterprise.  If so, returns their CAN and possibly updates EntClient
        /// and CommentHist tables.
        /// 
        /// </summary>
        EntClientDto searchTinEntClient(int tin, int can);

        /// <summary>
        /// Fetch the REp and Service provider sharing the account By Account Nbr.
        /// </summary>
        BusinessClientDto getRepServProviderClients(String ApplicationType, Int32 can);

        /// <summary>
        /// Check for validations for SFN account.
        /// </summary>
        AppErrors validateForSFN(EntClientDto MainClient, SessionContext irpSessionContext);

        /// <summary>
        /// Method returns CANaccount for given CAN Number.
        /// </summary>
        EntClientDto getCANAccountForDupCan(Int32 CANNbr);

        /// <summary>
        /// Method to get the client status for the given can.
        /// </summary>
        String getClientStatus(int can, AppErrors mcsErrors);

        /// <summary>
        /// searches the CANs from Data Layer.
        /// </summary>
        EntClientDto searchCanTinEntClient(int tin, int can);

        /// <summary>
        /// Used to get Customer,if not exists the re-search CUstomer from enterprise.
        /// </summary>
        /// <param name="customerNo">customerNo</param>
        /// <param name="tin">tin</param>
        /// <param name="usdot">usdot</param>
        /// <param name="resultCustomerNo">resultCustomerNo</param>
        /// <returns>AppErrors</returns>
        AppErrors searchCustomerFromEnterPrise(int customerNo, int tin, int usdot, ref int resultCustomerNo);

        /// <summary>
        /// Used to get Customer,if not exists the re-search CUstomer from enterprise. and returns MVCustomer Detail
        /// and CustOrgDetail
        /// </summary>
        AppErrors searchCustomerFromEnterPrise(int customerNo, int tin, int usdot,ref MvCustomerDto resultCustomerDto,
                                               ref MvCustOrgDto resultCustOrgDto);
        /// <summary>
        /// For converting CommentDTO type to CommentHistDTO CommentHist
        /// </summary>
        CommentHistDto convertProperty(CommentDto commentDto);

        /// <summary>
        /// Method to check whether Can exist in database
        /// </summary>
        /// <param name="accountNbr"></param>
        Boolean isCanExist(int accountNbr);

        /// <summary>
        /// method to return to check the Reporting service provider customers exist for the clients 
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns>List<String></returns>
        List<String> getReportingServiceCustomers(int accountNbr);

        /// <summary>
        /// method to return to check the Reporting service provider customers exist for the clients for check AppType .
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns>List<String></returns>
        List<String> getReportingServiceCustomersOnAppType(int accountNbr, String appType);
        /// <summary>
        /// Method to check whether Can exist in particular table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="accountNbr"></param>
        Boolean isCanExistInTable(String tableName, String fieldName, int accountNbr);

        /// <summary>
        /// Method to validate Old And New Account Nbr In The Application Type
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="oldAccountNbr"></param>
        /// <param name="newAccountNbr"></param>
        AppErrors validateForMergeCustomer(String appType, int oldAccountNbr, int newAccountNbr,SessionContext sessionContext);

        /// <summary>
        /// Method  to get EntClientDTO based on AccountNo ,tin,USDOT
        /// </summary>
        EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int tin, int usdot);

        /// <summary>
        /// Method to get EntCLientDTO based on the given clientType
        /// </summary>
        /// <param name="clientType"></param>
        List<EntClientDto> entClientDtosbyClientType(String clientType);

        /// <summary>
        ///  return a Map contains Can and LegalName Key as Can and Value as LegalName for the given ClientType
        /// </summary>
        /// <param name="clientType"></param>
        Dictionary<string,string> getCanAndNamesByClient_Type(String clientType);

        /// <summary>
        /// Method to get the client based on AccountNo or Tin or Usdot
        /// or CustName for the ManageAdminUserDAO
        /// </summary>
        List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(Int32 accountNo, Int32 usdot, Int32 Tin,String busNameFirst, String busNameLast);

        /// <summary>
        /// Method to get the client based on Tin or Usdot or AccountNo
        /// or FirstName or Lastname
        /// for the ManageAdminUserDAO
        /// </summary>
        List<EntClientDto> getClientsDetByMultiFields(Int32 tin, Int32 usdotNo, Int32 can, String custNameFirst, String custNameLast);

        /// <summary>
        /// Method to get clients on parent rin and owner rin number
        /// </summary>
        /// <param name="parentRin">parent rin.</param>
        /// <param name="ownerRin">owner rin.</param> 
        /// <returns>List<EntClientDto></returns>
        List<EntClientDto> getClientsDetByMultiFields(Int32 parentRin, Int32 ownerRin, Int32 accountNo, String nscNo, String nscExemCode, String legalName);

        /// <summary>
        /// return the EntClient name based on given can.
        /// </summary>
        /// <param name="can"></param>
        String getEntClientName(Int32 can);

        /// <summary>
        /// generic method to pass can numnber or one or more of these parameters
        /// tin, usdotNo, parentRin, ownerRin, legalnm, nscNo, nscExcmp
        /// to get all those entclients' information available in
        /// dataset. This method also has inputs to support grid user interface.
        /// for displaying the generated set of data.
        /// </summary>
        /// <param name="currentindex"> The current index starts from zero</param>
        /// <param name="sortExpression"> Indicator to sort the column</param>
        /// <param name="sortDirection">This the ascending or Descending</param>
        /// <param name="count"> This is the block size</param>
        /// <param name="totalCount"> This returns the total number of records </param>
        DataSet getDsClientDtoFor(Int32 can, Int32 tin, Int32 usdot, Int32 parentRin, Int32 ownerRin, String legalnm, String nscNo, String nscExcmp
            , int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// Overload of the paged client search that adds client type, first and last name, a
        /// history flag and a service provider filter. The trailing bool shares its name with the
        /// method and defaults to false. The call shape matches the other overloads closely, so
        /// positional arguments must be checked against this parameter order.
        /// </summary>
        DataSet getDsClientDtoFor(Int32 can, Int32 tin, Int32 usdot, Int32 parentRin, string nscNo, String legalnm
           , String clientType, int currentindex, String sortExpression, SortDirection sortDirection
           , int count, ref int totalCount,string firstName,string lastName,bool isHistChk, Int32 serviceProviderID, bool isServiceProviderID,bool getDsClientDtoFor = false);

        /// <summary>
        ///  generic method to get all those entclients' information available in
        /// dataset. based on inputs like can,tin,usdotno,gratisCustId,busName,
        /// DBAName,firstName and lastName. This method also has inputs to 
        /// support grid user interface for displaying the generated set of data.
        /// </summary>
        /// <param name="can">The account number</param>
        /// <param name="tin">The tin</param>
        /// <param name="usdotNo">The usdot number</param>
        /// <param name="gratisCustId">The gratis customer id</param>
        /// <param name="currentindex"> The current index starts from zero</param>
        /// <param name="sortExpression"> Indicator to sort the column</param>
        /// <param name="sortDirection">This the ascending or Descending</param>
        /// <param name="count"> This is the block size</param>
        /// <param name="totalCount"> This returns the total number of records </param>
        DataSet getDsClientDtoFor(Int32 can, Int32 tin, Int32 usdotNo, long gratisCustId, String busName, String DBAName,
            String firstName, String lastName, int currentindex, String sortExpression, SortDirection sortDirection
           , int count, ref int totalCount);


        /// <summary>
        /// Called by ClientAction.
        /// </summary>
        AppErrors ValidateClientNSC(string NscCode, string labelValue);

        /// <summary>
        /// Searches EntClient by the changed Account number.
        /// </summary>
        EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(Int32 accountNo, String nscNo, Int32 cvor);

        /// <summary>
        /// Method to search EntClient by AccountNo Or NscNo Or cvor Or LegalName
        /// </summary>
        List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(Int32 accountNo,
                                                                                     String nscNo,
                                                                                     Int32 cvor,
                                                                                     String legalName);

        /// <summary>
        /// Method to search EntClientDTO for the given ParentRin
        /// </summary>
        EntClientDto getEntClientDtoFromParentRIN(int ParentRin);

        /// <summary>
        /// Fetches the EntClientAddressDtos for the given account number, since the payment report is for within district
        /// we have to fetch the address based on the first filing year's account loca id and evaluate accordingly
        /// </summary>
        /// <param name="accountNo">Account number</param>
        /// <returns>List of EntClientaddressDtos</returns>
        List<EntClientAddressDto> getAddressForPaymentReport(Int32 accountNo);

        /// <summary>
        /// to get the client details based on the accountName.
        /// </summary>
        EntClientDto searchAccountNameEntClientDao(String AccountName);

        /// <summary>
        /// Method to get the client based on CustomerNo or TinOrSSN or usdot ,LegalName,DbaName
        /// </summary>
        /// <param name="customerNo"></param>
        /// <param name="TinOrSSN"></param>
        /// <param name="USDOT"></param>
        /// <param name="LegalName"></param>
        /// <param name="DbaName"></param>
        List<EntClientDto> getCMCSCustomers(Int32 customerNo, Int32 TinOrSSN, Int32 USDOT, String LegalName, String DbaName);

        /// <summary>
        /// Method to validate data before doing inserting in Database.
        /// </summary>
        /// <param name="entClientDto"></param>
        AppErrors validateForInsertCMCSCustomer(EntClientDto entClientDto);

        /// <summary>
        /// Validation for the Customer Inquiry page
        /// </summary>
        AppErrors ValidateCustomerInquiryPage(CustomerDetailsVO customerModel);

        /// <summary>
        /// Validation for the Customer Search page
        /// </summary>
        AppErrors ValidateCustomerSearchPage(EntClientDto customerDto,SessionContext context);

        /// <summary>
        /// Validate Customer EntClientDto Value
        /// </summary>
        AppErrors ValidateCustomerDetails(SessionContext context, EntClientDto customerDto, ref Boolean isAddError, Boolean IsWithoutUSDOT_TIN = false, Boolean IsFromService = false);

        /// <summary>
        /// This method is used to return the list of customers based on the search parameters.
        /// </summary>
        /// <param name="accountNo">The account number of the client.</param>
        /// <param name="tin">The Tin number of the client.</param>
        /// <param name="usdotNo">The usdot number of the client.</param>
        /// <param name="legalnm">The legal name of the client.</param>
        /// <param name="currentindex">First row's Index</param>
        /// <param name="sortExpression">sortExpression</param>
        /// <param name="sortDirection">sortDirection</param>
        /// <param name="count">count</param>
        /// <param name="totalCount">The ref param to update total count value</param>
        /// <returns>List of customers</returns>
        DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(Int32 accountNo, Int32 tin, Int32 usdotNo, String legalnm, 
            int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        
        /// <summary>
        /// Searches the account History Information based on can for the treeView functionality in the screen.
        /// </summary>
        /// <param name="can"></param>
        /// <param name="SortText"></param>
        /// <param name="SortDirection"></param>
        /// <param name="CurrentIndex"></param>
        /// <param name="Count"></param>
        /// <param name="TotalCount"></param>
        DataSet searchEntHistoryForTree(int can, String SortText, SortDirection SortDirection, int CurrentIndex, int Count, ref int TotalCount);
        
        /// <summary>
        /// This method is used to FleetExpMMYY property to the List
        /// </summary>
        /// <param name="accountNbr">The account number</param>        
        /// <returns>If matching records are found then it returns the ListFleetExpMMYY,Else it retuns null reference</returns>
        List<String> getReportingServiceCustomersFltExpMMYY(Int32 accountNbr);

        /// <summary>
        /// Returns the client addresses flagged as invalid physical addresses. It takes no filter,
        /// so the result is not limited to any one account.
        /// </summary>
        List<EntClientAddressDto> getInvalidPhysicalAddresses();

        /// <summary>
        /// This method can be used to see, the account specific details for the given set of filters.
        /// This method retrives olny the latest data. 
        /// </summary>
        /// <param name="can">Unique account number.</param>
        /// <param name="tin">Tin - Social security number</param>
        /// <param name="usdot">USDOT number.</param>
        /// <param name="parentRin">parent_rin.</param>
        /// <param name="ownerRin">owner_rin.</param>
        /// <param name="legalnm">legal name</param>
        /// <param name="nscNo">NSC number</param>
        /// <param name="nscExcmp">nsc_ex_cd</param>
        /// <param name="currentindex">First row's Index</param>
        /// <param name="sortExpression">sortExpression</param>
        /// <param name="sortDirection">sortDirection</param>
        /// <param name="count">count</param>
        /// <param name="totalCount">The ref param to update total count value</param>
        /// <returns>List of customers</returns>
        DataSet getDsClientDtoForEscrowInq(Int32 can, Int32 tin, Int32 usdot, Int32 parentRin, Int32 ownerRin, String legalnm, String nscNo, String nscExcmp
            , int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// Method to get data required for minimum escrow balance notification mail batch
        /// </summary>
        List<EntClientDto> getDataForMinimumEscrowNotificationBatch(List<String> payTypes);

        /// <summary>
        /// These two look up the account record for a CAN in the IFTA and FTAX client tables,
        /// returning the dto of each program. They parallel getCANAccountForDupCan for enterprise
        /// clients.
        /// </summary>
        IfClientDto getCANAccountIFTA(Int32 CANNbr);
        FtClientDto getCANAccountFTAX(Int32 CANNbr);

        /// <summary>
        /// Get the Client Direct or Referral
        /// </summary>
        EntClientDto getClientDtoForIrpForSrvcPrvdr(Int32 srvcPrvdrId, Int32 can, Int32 usdot, Int32 tin, String appType);

        /// <summary>
        /// Unlike searchTinEntClientDto, the name says that clients of every status are included.
        /// </summary>
        List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin);
        /// <summary>
        /// Takes no parameters, unlike GetMaxCan, which takes a user id.
        /// </summary>
        int GetMaxCanValue();
        /// <summary>
        /// MaxCount limits how many clients are returned for external user creation.
        /// </summary>
        List<EntClientDto> getClientToCreateExternalUser(int MaxCount);
        /// <summary>
        /// If the caller gives no length, it defaults to 8 characters.
        /// </summary>
        string getRandomPassword(int length = 8);

        /// <summary>
        /// Method to get EntClient by owner RIN
        /// </summary>
        /// <param name="ownerRin"></param>
        EntClientDto getSearchClientByOwnerRin(Int32 ownerRin);

        /// <summary>
        /// To check the status of the client and get the appropriate ErrorCode, DatabaseMessage and addional details from Resource Bundle based on the Appl type passed.
        /// </summary> 
        /// <param name="appType">AppType for which client status is to be validated.</param>
        /// <param name="status">status associated with the client.</param>
        /// <param name="irpFunction">function for which client status is to be validated.</param>
        /// <param name="customerStatus">CRUCStatus for which client status is to be validated</param>
        /// <returns>AppErrors.</returns>
        Dictionary<String, AppErrors> CheckMceClientStatus(String appType, String status, String irpFunction, string customerStatus);

        /// <summary>
        /// Method to set the Ent Client Dto Account values.
        /// </summary>
        EntClientDto setEntClientAccount(EntClientDto entClientDtos);

        /// <summary>
        /// Method to set the Ent Client Dto singleField  values.
        /// </summary>
        EntClientDto setEntClientBussDto(EntClientDto entClientDtos, Int32 can, Int32 uid);

        /// <summary>
        /// To get the Uid for the EntClient
        /// </summary>        
        Int32 getEntClientMaxUID(Int32 UserId);

        /// <summary>
        /// Method to set the Ent Client Dto Address values.
        /// </summary>
        EntClientDto setEntClientAddress(EntClientAddressDto addressDto, Int32 can, Int32 uid);

        /// <summary>
        /// Method to get the permit contacts for the given clientid and Clientuid.
        /// </summary>
        /// <param name="clientId">Client id associated with the client.</param>
        /// <param name="clientUid">Client Uid associated with the Client.</param>
        /// <returns>List of McsPermitContactsDto.</returns>
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, Int32 clientUid);

        /// <summary>
        /// Maps a legacy account number to the IRP account number. The parameter name is used as it
        /// stands.
        /// </summary>
        int getIrpAccountNbr(int LegacyAccounNo);

    }
}
