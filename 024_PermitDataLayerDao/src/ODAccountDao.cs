/*
 * Declares the account data contract: account numbers and uids, account records with their
 * business-client and address rows, and many lookups by account number, CAN, TIN, USDOT or name.
 * Results come in three shapes: single DTOs, typed lists and DataSets. Paged DataSet or list
 * queries take index, sort and SortDirection arguments, and some report totals through a ref int
 * while others have a separate count method with the same filters. Account numbers are int in most
 * members but long in fetchAccount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODAccountDao
    {
        int GetMaxAccountNbr();

        /// <summary>
        /// Five argument-free int getters, one each for account number, account uid, address uid,
        /// business uid and history uid.
        /// </summary>
        int getNewAccountNbrSeqId();        
        int getNewAccountUIDSeqId();
        int getNewAccountAddrUIDSeqId();
        int getNewAccountBusUIDSeqId();
        int getNewAccountHistUIDSeqId();

        /// <summary>
        /// These three take only an account number and return one DTO each, for the account,
        /// business-client and address rows.
        /// </summary>
        ODAccountDto getMaxClientUIDDetail(int accountno);
        ODBusClientDto getMaxBusClientUIDDetail(int accountno);
        ODClientAddrDto getMaxClientAddrUIDDetail(int accountno);

        void saveAccount(ODAccountDto accountDto);
        void updateAccount(ODAccountDto accountDto);
        ODAccountDto getCANAccount(int can);
        ODAccountDto getTINAccount(int TINNbr);
        /// <summary>
        /// The only member typed long for the account number; elsewhere the account number is int.
        /// </summary>
        ODAccountDto fetchAccount(long accountNbr);
        ODAccountDto getAccountDetailsByAccountNbr(int AccountNbr);
        ODAccountDto searchTinAccountDao(int tin);
        /// <summary>
        /// Returns a DataSet rather than DTOs, filtered by account number, CAN, TIN, USDOT and name
        /// at once.
        /// </summary>
        DataSet getDsAccountDtosFor(int accountNbr, int mcsCan, int tin, int usdot, string accname);
        void insertBusClient(ODBusClientDto busClientDto);
        void insertClientAddr(ODClientAddrDto clientAddrDto);
        /// <summary>
        /// Paging version of the inquiry; getAccountDtosCountForInquiry below takes the same five
        /// filters without sort and page arguments.
        /// </summary>
        DataSet getDsAccountDtosForInquiry(int can, int clientId, int tin, int usdot, string accname, string sortexpression, SortDirection direction, int pagesize, int pageindex);
        int getAccountDtosCountForInquiry(int can, int clientId, int tin, int usdot, string accname);
        /// <summary>
        /// Two overloads: one addresses the address by account, history uid and address type, the
        /// other drops the history uid.
        /// </summary>
        ODClientAddrDto getAddressDetail(int accountno, int histUid, string addresstype);
        ODClientAddrDto getAddressDetail(int accountno, string addresstype);
        ODReportDto getReportDetail(int accountno);
        ODAccountDto getAccountDetailsByAccountNbrForInquiry(int accountno, int tin);
        ODAccountDto searchAccountNbrTin(int accountNbr, int tin); 
        List<ODClientAddrDto> getAddressByCAN(int CANNbr);
        List<ODClientAddrDto> getAddressByAccountNbr(int accountNbr);
        ODAccountDto searchByCAN(int can);
        ODAccountDto getDtoForAccCliUsdot(int accountNumber, int clientNumber,int usdotNumber,string regName);
        int getMaxClientUID(int accountno);
        ODReportDto getReportHistDetail(int accountno, int histUId);
        ODAccountDto getAccountHistDetailForInquiry(int accountno, int histuid);
        /// <summary>
        /// Returns plain strings for an int reporting service id.
        /// </summary>
        List<String> getReportingServiceList(int reportingServiceID);
        ODAccountDto getODAccountDtoByAccountNbr(int accountNbr);
        List<ODAccountDto> getAccountDtoBystrAccountNo(string strAccountNo);

        /// <summary>
        /// Takes CurrentIndex but no page size, and writes the total back through the ref
        /// totalCount argument, which the caller must pass as an initialised variable.
        /// </summary>
        DataSet getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(int accountNbr, int cvor, string nscNbr,
            string legalName, string accStatus, int CurrentIndex, string SortExpression, SortDirection sortDirection,
            ref int totalCount);
        ODAccountDto getODAccountDtoByAccountNbrUid(int accountNbr, int accountUid);
        /// <summary>
        /// getSearchClient and getUpdateClient take identical filters (account number, NSC number,
        /// CVOR, legal name) and both return List&lt;EntClientDto&gt; from the Enterprise DTO
        /// namespace.
        /// </summary>
        List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);
        List<EntClientDto> getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);
        /// <summary>
        /// Adds currentIndex, sortExpression, count and SortDirection to the same four filters and
        /// returns the total through ref totalCount.
        /// </summary>
        List<EntClientDto> getClientDetails(int accountNo, string nscNo,
           int cvor, string legalName, int currentIndex, string sortExpression, ref int totalCount, int count, SortDirection sortDirection);
        /// <summary>
        /// Returns a DateTime value type, so the result cannot be null.
        /// </summary>
        DateTime getBadCheckDateByAccountNo(int accountNo);
    }
}
