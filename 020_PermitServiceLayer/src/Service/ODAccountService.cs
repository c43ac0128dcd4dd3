/*
 * Declares account operations. Accounts are looked up by account number, CAN, TIN or combined
 * keys. An account is inserted or updated together with its addresses, service providers,
 * comments, documents and contacts. Address, report and history details can be read, and paged
 * inquiry DataSets come with matching count methods. Comment DTO conversions and
 * AppErrors-returning checks sit alongside.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;


#endregion

namespace PermitServiceLayer.Service
{
    public interface ODAccountService
    {
        int GetMaxAccountNbr();
        ODAccountDto getCANAccount(int can);

        ODAccountDto getTINAccount(int TINNbr);

        void setAccount(ODAccountDto accountDto, string remoteAddr, SessionContext irpContext);

        /// <summary>
        /// Takes the account together with every related list in one call: addresses, service
        /// providers, comments, documents, document relations and contacts. updateAccountDetail
        /// takes the same set.
        /// </summary>
        void insertAccountDetail(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitAddrDto> addressDtos,
            string remoteAddr, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<CommentDtoVO> commentDtoList, List<GenUtil.Dto.McsDocumentDto> mcsDocDtoList,
            List<GenUtil.Dto.McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList,List<McsPermitContactsDto> mcsPermitContactsDtoList);

        ODReportAddressDto getReportAddress(int can, int reportSeqNbr, int permitUID);

        /// <summary>
        /// Takes a long account number, while the other account lookups take int. Values above
        /// int.MaxValue fit only this method.
        /// </summary>
        ODAccountDto getAccount(long accountNbr);

        ODAccountDto searchTinAccount(int tinNo);

        DataSet getDsAccountDtosFor(int accountNbr, int mcsCan, int tin, int usdot, string accname);

        /// <summary>
        /// Takes qType and isFirstTime, which getAccountDtosCountForInquiry lacks, and otherwise
        /// repeats its filters. isTimeOut is out, and totalCount is ref.
        /// </summary>
        DataSet getDsAccountDtosForInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, int can,
           int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
           string titlenb, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount,
           bool isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes);

        int getAccountDtosCountForInquiry(int can, int tin,
            int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
            string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes);

        /// <summary>
        /// This overload adds a history uid. The form below takes only the account number and the
        /// one-char address type.
        /// </summary>
        ODClientAddrDto getAddressDetail(int accountno, int histUid, char addresstype);

        ODClientAddrDto getAddressDetail(int accountno, char addresstype);

        ODReportDto getReportDetail(int accountno);
        ODAccountDto getAccountDetailsByAccountNbrForInquiry(int accountno, int tin);
        ODAccountDto searchAccountNbrTin(int accountNbr, int tin);
        List<ODClientAddrDto> getAddressByCAN(int can);
        ODAccountDto getDtoForAccCliUsdot(int accountNumber, int clientNumber, int usdotNumber, string regName);
        List<ODClientAddrDto> getAddressByAccountNbr(int accountNbr);
        ODAccountDto getMaxClientUIDDetail(int accountNo);
        /// <summary>
        /// startIndex and count select a slice of rows, and the ref totalRecords returns the full
        /// number.
        /// </summary>
        DataSet fetchHistAccountsForInquiryTree(int accountNbr, int startIndex, int count, ref int totalRecords);
        ODAccountHistDto fetchHistAccounts(int acctNbr, int uid);
        ODAccountDto searchByCAN(int can);
        ODReportDto getReportHistDetail(int accountno, int histUId);
        ODAccountDto getAccountHistDetailForInquiry(int accountno, int histuid);
        /// <summary>
        /// Reports its outcome as a bool, whereas checkCVORStatus and validateServiceProvider
        /// return AppErrors.
        /// </summary>
        bool UpdateStatusThruPermitRevocation(int accountNo, string accountStatus);
        List<string> getReportingServiceList(int reportingServiceID);
        /// <summary>
        /// A CommentDtoVO becomes a CommentDto here, and convertToCommentHistDto then turns a
        /// CommentDto into a CommentHistDto, so a vo reaches history form through both calls in
        /// turn.
        /// </summary>
        GenUtil.Dto.CommentDto convertCommentVoToCommentDto(GenUtil.Dto.vo.CommentDtoVO commentDtoExist);
        GenUtil.Dto.CommentHistDto convertToCommentHistDto(GenUtil.Dto.CommentDto commDtoOld);

        int getNewAccountNbrSeqId();

        ODAccountDto getODAccountDtoByAccountNbr(int accountNbr);

        AppErrors checkCVORStatus();

        /// <summary>
        /// Takes the account number as a string and returns a list, unlike the int lookups that
        /// each return one ODAccountDto.
        /// </summary>
        List<ODAccountDto> getAccountDtoBystrAccountNo(string strAccountNo);

        void updateAccountDetail(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitAddrDto> addressDtos, string remoteAddr, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<CommentDtoVO> commentDtoList, List<GenUtil.Dto.McsDocumentDto> mcsDocDtoList, List<GenUtil.Dto.McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, List<McsPermitContactsDto> mcsPermitContactsDtoList);

        /// <summary>
        /// Pages by CurrentIndex with sorting and a ref totalCount. Unlike the other inquiry
        /// DataSets, it takes no page size and has no timeout flag.
        /// </summary>
        DataSet getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(int accountNbr, int cvor, string nscNbr, string legalName, string accStatus, int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount);

        ODAccountDto getODAccountDtoByAccountNbrUid(int accountNo, int uid);
        /// <summary>
        /// This method and the next take identical parameters and both return EntClientDto lists,
        /// so the compiler can't catch a call to the wrong one.
        /// </summary>
        List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);
        List<EntClientDto> getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);
        /// <summary>
        /// currentIndex, count and the sort arguments page the client search, and the ref
        /// totalCount returns the full size.
        /// </summary>
        List<EntClientDto> getClientDetails(int accountNo, string nscNo, int cvor, string legalName,int currentIndex, string sortExpression, ref int totalCount, int count, SortDirection sortDirection);
        /// <summary>
        /// Returns DateTime, a value type, so null can't signal that an account has no date.
        /// </summary>
        System.DateTime getBadCheckDateByAccountNo(int accountNo);

        ODAccountHistDto fetchHistAccountsByAccUid(int acctNbr, int accUid);
        /// <summary>
        /// Takes service providers and addresses but no comments, documents or contacts, unlike
        /// updateAccountDetail.
        /// </summary>
        void UpdatePermitAccountDetails(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<McsPermitAddrDto> addressDtos);
        /// <summary>
        /// Checks a service provider CAN against an account number and reports findings as
        /// AppErrors.
        /// </summary>
        AppErrors validateServiceProvider(int accountNbr, int SrvcProviderCan);
    }
}
