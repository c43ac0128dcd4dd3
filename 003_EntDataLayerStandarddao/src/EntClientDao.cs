using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for enterprise client accounts, their addresses, history, NSF checks
    /// and related searches; CAN, TIN and USDOT are passed as int throughout.
    /// </summary>
    public interface EntClientDao
    {
        /// <summary>
        /// Returns an array of history entries for one CAN rather than a single record.
        /// </summary>
        EntClientDto[] searchEntHistory(int can);
        
        /// <summary>
        /// SearchEntClientDao
        /// </summary>
        /// <param name="tin"></param>
        /// <returns></returns>
        EntClientDto searchTinEntClientDao(int tin);
        
        /// <summary>
        /// SearchEntClientDao
        /// </summary>
        /// <param name="tin"></param>
        /// <returns></returns>
        EntClientDto searchTinEntClientDao(int tin, int can);

        /// <summary>
        /// SearchUSDOTEntClientDao
        /// </summary>
        /// <param name="usdot"></param>
        /// <returns></returns>
        EntClientDto searchUSDOTEntClientDao(int usdot);
        
        /// <summary>
        /// Same TIN lookup as searchTinEntClientDao but returns every match as a list instead of
        /// one client.
        /// </summary>
        List<EntClientDto> searchTinEntClientDto(int tin);
        
        /// <summary>
        /// searchGratisCustIDEntClientDto
        /// </summary>
        /// <param name="GratisCustomerID"></param>
        /// <returns></returns>
        List<EntClientDto> searchGratisCustIDEntClientDto(Int64 GratisCustomerID);
        
        /// <summary>
        /// SearchUSDOTEntClientDao
        /// </summary>
        /// <param name="usdot"></param>
        /// <returns></returns>
        List<EntClientDto> searchUSDOTEntClientDtos(int usdot);

        /// <summary>
        /// SearchAccountNameEntClientDao
        /// </summary>
        /// <param name="AccountName"></param>
        /// <returns></returns>
        EntClientDto searchAccountNameEntClientDao(string AccountName);
        
        /// <summary>
        /// Method to call SP ENT0007 to Save Client Account Hisotry Details
        /// </summary>
        /// <param name="entHistoryDto"></param>
        /// <returns></returns>
        int saveAccountHist(EntHistoryDto entHistoryDto);

        /// <summary>
        /// Method to call SP ENT0005 to save Client Account Details
        /// </summary>
        /// <param name="entClientDto"></param>
        /// <returns></returns>
        int saveAccount(EntClientDto entClientDto);
        
        /// <summary>
        /// Method to call SP ENT0006 to save details on Client Buss.
        /// </summary>
        /// <param name="entClientDto"></param>
        /// <param name="can"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        int saveEntBussDto(EntClientDto entClientDto, int can,int uid );

        /// <summary>
        /// Method to call SP ENT0010 to save details on Client Address information.
        /// </summary>
        /// <param name="addressDto"></param>
        /// <param name="can"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        int setAddress(EntClientAddressDto addressDto, int can, int uid);

        /// <summary>
        /// Paged search: currentindex and count choose the page, and totalCount reports the full
        /// match count so the caller can size the pager.
        /// </summary>
        DataSet getDsClientDtoFor(int can, int tin,
                                  int usdot, int parentRin,
                                  int ownerRin,
                                  string legalnm, string nscNo,
                                  string nscExcmp, int currentindex,
                                  string sortExpression,
                                  SortDirection sortDirection,
                                  int count, ref int totalCount);

        /// <summary>
        /// Paged search overload keyed on client type and person name; IsWithoutUSDOT_TIN defaults
        /// to false, so callers that omit it keep the original behaviour.
        /// </summary>
        DataSet getDsClientDtoFor(int can, int tin,
                          int usdotNo, int parentRin,
                          string nscNo,  string legalnm,
                          string clientType, int currentindex,
                          string sortExpression,
                          SortDirection sortDirection,
                          int count, ref int totalCount, string firstName, string lastName,bool isHistChk,int serviceProviderID, bool isServiceProvider, bool IsWithoutUSDOT_TIN = false);
        
        /// <summary>
        /// Paged search overload that adds the Gratis customer id and DBA name to the filters.
        /// </summary>
        DataSet getDsClientDtoFor(int can, int tin,
                  int usdotNo, long gratisCustId,
                  string busName, string DBAName,
                  string firstName, string lastName,
                  int currentindex,
                  string sortExpression,
                  SortDirection sortDirection,
                  int count, ref int totalCount);

        /// <summary>
        /// Method to call SP SQL037 to get CAN Account Details
        /// </summary>
        /// <param name="CANNbr"></param>
        /// <returns></returns>
        EntClientDto getCANAccount(int CANNbr);
        
        
        /// <summary>
        /// Gets the Account details by CAN
        /// </summary>
        /// <param name="CANNbr"></param>
        /// <returns></returns>
        EntClientDto getEntDetalsByCAN(int CANNbr);
        
        /// <summary>
        /// Gets the Prev Version of The Enterprise Client by the last TS by CAN
        /// </summary>
        /// <param name="can"></param>
        /// <param name="LastUpdTs"></param>
        /// <returns></returns>
        EntClientDto getEntClientPrevDtoByCANAndLastUpdTs(int can, DateTime LastUpdTs);

        /// <summary>
        /// Takes the timestamp as a key, so a caller gets the client row as it stood at that
        /// update.
        /// </summary>
        EntClientDto getEntDetalsByCANAndLastUpdTs(int CAN, DateTime LastUpdTs);

        /// <summary>
        /// updateEntClientDocument
        /// </summary>
        /// <param name="can"></param>
        /// <param name="collectedDocs"></param>
        /// <param name="userId"></param>
        /// <param name="lastUpdTs"></param>
        void updateEntClientDocument(int can, string collectedDocs, string userId, DateTime lastUpdTs);

        /// <summary>
        /// Gets the Address by CAN from the MV_CUST_ADDR
        /// </summary>
        /// <param name="CANNbr"></param>
        /// <returns></returns>
        List<EntClientAddressDto> getAddrByCAN(int CANNbr);

        /// <summary>
        /// Overload that narrows the CAN address lookup to the given timestamp.
        /// </summary>
        List<EntClientAddressDto> getAddrByCAN(int can, DateTime ts);
        
        /// <summary>
        /// Takes the user id, unlike GetMaxCanValue, which takes no arguments.
        /// </summary>
        int GetMaxCan(string userId);
        
        List<EntClientAddressDto> getOwnerAddList(int can);
        
        /// <summary>
        /// fetchUIDNbr and fetchUIDForUpdate both take only the CAN; callers choose between them by
        /// name.
        /// </summary>
        int fetchUIDNbr(int can);
        
        int fetchUIDForUpdate(int can);
        
        /// <summary>
        /// The timestamp is passed as a string here, not a DateTime as in the other history
        /// lookups.
        /// </summary>
        EntClientDto searchEntClientUsingHistory(int can, string ts);
        
        bool deleteOwnerAdd(int addUid);
        
        /// <summary>
        /// Batch lookups by client id array; the order and length of the result are set by the
        /// implementation.
        /// </summary>
        EntClientDto[] getEntClientDetails(int[] clientIds);
        EntClientDto[] getEntClientInfo(int[] clientIds);
        
        EntClientDto searchEntClientByTINorCAN(int tin, int can);
        
        EntClientDto[] getEntClientPlaceOfBusiness(int[] clientIds);
        
        
        /// <summary>
        /// Method to call SPVT0002 to search the Clients that to select for the provided ApplicationType (Mainly "VT" and "LS")
        /// </summary>
        /// <param name="ApplicationType"></param>
        /// <returns></returns>
        EntClientDto[] getClientsForApplType(string ApplicationType);
        
        /// <summary>
        /// Method to call SPENT0019 to get the list of Clients that have the Reporting Account nbr
        /// </summary>
        /// <param name="ApplicationType"></param>
        /// <returns></returns>
        List<BusinessClientDto> getRepServProviderClients(string ApplicationType);
        
        /// <summary>
        /// Method to call SPENT0020 to get the list of Clients that have the Reporting Account nbr
        /// </summary>
        /// <param name="ApplicationType"></param>
        /// <param name="can"></param>
        /// <returns></returns>
        BusinessClientDto getRepServProviderClients(string ApplicationType, int can);

        /// <summary>
        /// Method to call SPENT0024 to search the Customers with the provided TIN or BussinessName (Mainly to check for duplicate of TIN and BussinessName while creating New Customer)
        /// </summary>
        /// <param name="TIN"></param>
        /// <param name="bussName"></param>
        /// <returns></returns>
        EntClientDto getEntClientDtosForTinOrBussinessName(string TIN, string bussName);
        
        /// <summary>
        /// Method to call SP ENT0023 to Get the total amount for the Invoice
        /// </summary>
        /// <param name="accountno"></param>
        /// <param name="flnbr"></param>
        /// <param name="expyear"></param>
        /// <param name="expmm"></param>
        /// <param name="supnbr"></param>
        /// <returns></returns>
        int InvoicedAmoumt(int accountno, short flnbr, short expyear, short expmm, short supnbr);

        /// <summary>
        /// Method to call SP ENT0016 to get the list of Customers at provided County
        /// </summary>
        /// <param name="countyDesc"></param>
        /// <returns></returns>
        List<EntClientAddressDto> getAddressForCounty(string countyDesc);

        /// <summary>
        /// Method to call SP SQL037 to get the Client Account Name from the Table
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        string getEntClientName(int can);
        
        /// <summary>
        /// Method to call SP SQL037 to get Client Details from table
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        EntClientDto getEntClientDto(int can);
        
        /// <summary>
        /// Method to call SP ENT0030 to get the list of Client Ids that has the in the given TIN list.
        /// </summary>
        /// <param name="tinList"></param>
        /// <returns></returns>
        List<int> getClientIDsFromTins(List<int> tinList);
        
        /// <summary>
        /// Method to call SP SQL037 to get the list of Customers that has the given CAN
        /// </summary>
        /// <param name="CANNbr"></param>
        /// <returns></returns>
        EntClientDto getCANAccountForDupCan(int CANNbr);

        /// <summary>
        /// Returns an int for the CAN; a caller may use it to derive the next UID.
        /// </summary>
        int getMaxUID(int can);

        EntClientDto searchCanTinEntClientDao(int tin, int can);
        /// <summary>
        /// Takes a DbQuery, so the caller supplies the statement and the implementation binds the
        /// old and new customer and fleet numbers.
        /// </summary>
        int InsertNewCustomerNumber(
             DbQuery query,
             int oldCutomerNumber,
             int newCustomerNumber,
             short oldFlNbr,
             short newFlNbr,
             string newflCvor,
             string UserId,
             DateTime today,
             string OfficeId,
			 string permitCd
            );

        /// <summary>
        /// Takes the statement as a string; the old customer number, fleet number and permit code
        /// identify the rows to remove.
        /// </summary>
        int DeleteCustomerNumber(
             string query,
             int oldCutomerNumber,
             short oldFlNbr,
             string permitCd
            );

        /// <summary>
        /// Method to call SP SQL037 to check if the CAN exists in the Table
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        bool isCanExist(int accountNbr);

        /// <summary>
        /// Method to call SPVLT0001
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        List<string> getReportingServiceCustomers(int accountNbr);

        /// <summary>
        /// Method to call SPFLT0011
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="appType"></param>
        /// <returns></returns>
        List<string> getReportingServiceCustomersOnAppType(int accountNbr, string appType);

        /// <summary>
        /// The table and field names arrive as strings, so callers decide which table is checked
        /// for the account number.
        /// </summary>
        bool isCanExistInTable(string tableName, string fieldName, int accountNbr);

        /// <summary>
        /// Looks up one client by account number, TIN or USDOT.
        /// </summary>
        EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo,
                                                                   int tin,
                                                                   int usdot);

        /// <summary>
        /// Method to call SPMCS0006
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        BusinessClientDto getBusinessClientDtoByCan(int can);

        /// <summary>
        /// Returns customers of the given customer type.
        /// </summary>
        List<EntClientDto> getMvCustomerDtosByCustType(string custType);

        List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName(
                       int accountNo,
                       int usdot,
                       int Tin,
                       string busNameFirst,
                       string busNameLast);

        EntClientDto getSerchCustomerByAccountNoOrUsdotOrTinOrAccountName(
                                                     int accountNo,
                                                     int usdot,
                                                     int tin,
                                                     string accountName);

        List<EntClientDto> getClientsDetByMultiFields(int tin, int usdotNo, int accountNo,
                                                      string custNameFirst, string custNameLast);
        /// <summary>
        /// Overload keyed on RIN, NSC and legal-name fields rather than TIN and USDOT.
        /// </summary>
        List<EntClientDto> getClientsDetByMultiFields(int parentRin,
                                               int ownerRin,int accountNo, string nscNo, string nscExemCode, string legalName);

        /// <summary>
        /// Returns an array because one TIN or USDOT can match several clients.
        /// </summary>
        EntClientDto[] searchClient(int tinNo, int usdotNo, int can);
        
        EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor);

        List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(
             int accountNo, string nscNo, int cvor, string legalName);

        /// <summary>
        /// Method to call SPENT0037
        /// </summary>
        /// <param name="parentRin"></param>
        /// <returns></returns>
        EntClientDto getEntClientDtoByParentRin(int parentRin);


        List<EntClientAddressDto> getAddressForPaymentReport(int accountNo);


        /// <summary>
        /// Batch clean-up delete driven by a caller-supplied query and fleet expiry year; returns
        /// the affected count.
        /// </summary>
        int deleteForCleanUpBatch(string query, string fleetExpyear);

        /// <summary>
        /// Log clean-up delete driven by a caller-supplied query, a date and a year; returns the
        /// affected count.
        /// </summary>
        int deleteForCleanUpLog(string query, DateTime date, int Year);

        List<EntClientDto> getCMCSCustomers(int customerNo,
                                            int TinOrSSN,
                                            int USDOT,
                                            string LegalName,
                                            string DbaName);
        
        /// <summary>
        /// Paged customer search; totalCount returns the full match count regardless of page size.
        /// </summary>
        DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(
                                       int can,
                                       int tin,
                                       int usdotNo,
                                       string legalnm,
                                       int currentindex,
                                       string sortExpression,
                                       SortDirection sortDirection,
                                       int count,
                                       ref int totalCount);
       
        void UpdateGratisIDEntClient(EntClientDto mvCustomerDto);
        
        /// <summary>
        /// Paged history search for a tree view of one CAN; TotalCount covers every history row.
        /// </summary>
        DataSet searchEntHistoryForTree(int can, string SortText, SortDirection SortDirection, int CurrentIndex, int Count,
                                        ref int TotalCount);
        
        List<string> getReportingServiceCustomersFltExpMMYY(int accountNbr);
        
        
        
        /// <summary>
        /// Both service-provider lists are driven by the run date passed in by the caller.
        /// </summary>
        List<int> getServiceProviderListForReminder(DateTime runDate);
        
        List<int> getServiceProviderListForUpdate(DateTime runDate);
        
        EntClientAddressDto getAddrByUID(int addrUID);


        List<EntClientAddressDto> getInvalidPhysicalAddresses();

        /// <summary>
        /// Pair with getEntNsfUidSeq when a new NSF check record needs a key.
        /// </summary>
        int saveEntNsfChkDto(EntNsfCheckDto NsfChkDto);

        int getEntNsfUidSeq();

        List<EntNsfCheckDto> getEntNSFCheckDtos(int accNo);

        /// <summary>
        /// Overload that narrows the NSF checks to one customer UID.
        /// </summary>
        List<EntNsfCheckDto> getEntNSFCheckDtos(int accNo, int custUid);

        /// <summary>
        /// Same filter set as the first getDsClientDtoFor overload, used for escrow inquiry.
        /// </summary>
        DataSet getDsClientDtoForEscrowInq(int can, int tin, int usdot,
                                             int parentRin,
                                             int ownerRin,
                                             string legalnm, string nscNo,
                                             string nscExcmp, int currentindex,
                                             string sortExpression,
                                             SortDirection sortDirection,
                                             int count, ref int totalCount);

        /// <summary>
        /// The pay types list filters which clients qualify for the minimum escrow notice.
        /// </summary>
        List<EntClientDto> getDataForMinimumEscrowNotificationBatch(List<string> payTypes);

        EntInvoiceDto fetchInvoiceDetails(string invoiceNo);
        EntClientAddressDto getAddrByCANOnAddressType(int CANNbr, string addressType);

        /// <summary>
        /// Reads the CAN account as its IFTA and FTAX client shapes rather than the enterprise one.
        /// </summary>
        IfClientDto getCANAccountIFTA(int CANNbr);
        FtClientDto getCANAccountFTAX(int CANNbr);

        EntClientDto getClientDtoForIrpForSrvcPrvdr(int srvcPrvdrId, int can, int usdot, int tin, string appType);
        
        /// <summary>
        /// Method to search the client with tin with all status 
        /// </summary>
        /// <param name="tin"></param>
        /// <returns></returns>
        List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin);
        
        /// <summary>
        /// Method to get the Max Client Id Value from MV_CUST which is created through ET
        /// </summary>
        /// <returns></returns>
        int GetMaxCanValue();
        
        /// <summary>
        /// Method to get the Client details from MV_CUST which is Created through Enterprise screen less that equal to the count number provied .(Max 100)
        /// </summary>
        /// <param name="MaxCount"></param>
        /// <returns></returns>
        List<EntClientDto> getClientToCreateExternalUser(int MaxCount);

        /// <summary>
        /// Every filter here is a string, including zip code, county, jurisdiction and country.
        /// </summary>
        EntClientDto[] getCANAccountDBA_BUSNAME(string DBAName, string BusName, string AddressLine1, string zipcode, string County, string Jur, string Country);
        
        DataSet getServiceProviderAccountService(string AccNo, string FlExpCCYY);
        
        List<FleetDto> getEmailBlastFleetDtos(bool isEnt, bool isIrp, bool isIfta);
        
        
        EntClientDto getSearchClientByOwnerRin(int ownerRin);
         
        int getIrpAccountNbr(int LegacyAccounNo);
    }
}
