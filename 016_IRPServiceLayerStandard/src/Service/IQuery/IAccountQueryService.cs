/*
 * Declares account reads and checks: lookups by several kinds of number, history records, paged
 * and sorted inquiry DataSets, and validations that return or fill AppErrors. Account numbers are
 * long in fetchAccount, getAccount, getAccDtoOnly and fetchAccounts but int elsewhere, so a long
 * held by a caller needs an explicit cast before it can be passed to the int members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.MCE;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IAccountQueryService
    {
        SearchAccountDto[] searchAccount(SearchAccountDto query);
        AccountDto fetchAccount(long accountNbr);
        AccountHistDto fetchAccountHistDtoByAccountNoAndLastUpdTs(int accountNbr, DateTime LastUpdTs);
        AccountDto getAccount(long accountNbr);
        AccountDto getTINAccount(int TINNbr);

        /// <summary>
        /// getUsdotAccount is overloaded: this one takes only the USDOT number, and the one below
        /// also takes a TIN number.
        /// </summary>
        AccountDto getUsdotAccount(int UsdotNbr);
        AccountDto getCANAccount(int can);
        long getAccountNo();

        AddressDto getAddress(AccountDto accountDto, string addrType);
        AccountDto getUsdotAccount(int usdotInt, int tinNoInt);
        AccountDto getAccountDtoByParentRIN(int parentRin);

        AccountHistDto[] getHistAccounts(int acctNbr);

        AppErrors validate(EntClientDto entClientDto, SessionContext SessionContext);

        /// <summary>
        /// These three validate members return an int and also receive an AppErrors, so a caller
        /// may need both the return value and that object.
        /// </summary>
        int accountTinValidate(Int32 tinNo, SessionContext SessionContext, AppErrors irpErrors);
        int accountCanValidate(Int32 can, SessionContext SessionContext, AppErrors irpErrors);
        int accountTinCanValidate(Int32 can, Int32 tinNo, SessionContext SessionContext, AppErrors irpErrors);
        SearchAccountDto[] AccInquiry(int can, int tin, int usdot);

        System.Data.DataSet getDsAccountDtosFor(Int32 can, Int32 tin, Int32 usdot);
        AccountHistDto fetchHistAccounts(int accountnbr, Int32 uid);
        /// <summary>
        /// totalRecords is passed by ref, so the implementation can set the caller's variable,
        /// which must be assigned before the call.
        /// </summary>
        System.Data.DataSet fetchHistAccountsForInquiryTree(int accountNbr, int startIndex, int count, ref int totalRecords);
        /// <summary>
        /// totalCount is passed by ref in the same way; SortDirection names both this parameter and
        /// its type.
        /// </summary>
        DataSet getDsAccountDtosForInquiry(int can, int parentRin, int tin, int usdot, string LegalName, string accountNameFirst, string accountNameLast, string dbaName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        int getAccountDtosCountForInquiry(int can, int tin, int usdot);
        bool isCanExist(int accountNbr);
        DataSet getChkNotification(DateTime currDate);
        DateTime getBadCheckDateByAccounNo(Int32 accountNo);
        int getCan(Int32 accountNbr);
        AppErrors validateAccount(int accountNbr);
        AccountDto getAccDtoOnly(long accNo);
        AppErrors validateAccountDetailPage(AccountDetailVo model, SessionContext context);
        List<AccountDto> fetchAccounts(long accountNbr);


        List<AccountDto> getInactiveClientDto();

        bool getAccountLockFlag(int accNo);
        AlertDto fillAlertDto(AccountDto accountDto, SessionContext context);
        AppErrors validateErrorMceResponse(QueryProgramInfoVo queryProgramInfoRes, string accountNo);
        AppErrors validateMCECustSearch(string usdot, string tin, string mceCustomerId);
        /// <summary>
        /// Returns a dictionary of AppErrors keyed by string rather than a single AppErrors.
        /// </summary>
        Dictionary<string, AppErrors> validateAndGetMceCustomerId(MCECustomerInquirySearchTypes custSearchType, string custSearchValue, SessionContext context);
        /// <summary>
        /// Takes an AppErrors and also returns one; moduleName defaults to null when omitted.
        /// </summary>
        AppErrors validateMceResponseDetails(int accountNo, int ownerRin, string legalName, string dbaName, AppErrors appErrors, SessionContext context, string moduleName = null);
        /// <summary>
        /// fieldsForCFN is passed by ref, so the implementation can replace the caller's list as
        /// well as change it.
        /// </summary>
        bool compareInfoWithMceClient(QueryProgramInfoVo queryProgramInfoRes, string legalName, string dbaName, ref List<string> fieldsForCFN);
    }
}
