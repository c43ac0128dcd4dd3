/*
 * Declares the fleet query contract: fleet and fleet-history lookups by account, fleet number and
 * expiry year/month, searches by TIN and US DOT, report feeds, renewal-notice batches, page
 * validation and conversion from page models into DTOs. Paged searches share one pattern: a start
 * index and a count go in, a DataSet page comes out, and ref totalCount carries the full match
 * count. Many members are overloads that differ only in key precision or return shape, so the
 * argument types decide which one a call binds to.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IFleetQueryService
    {
        /// <summary>
        /// getFleetDtoFor here and getFleetDtoForUpdate declared further down have identical
        /// parameter lists and return types.
        /// </summary>
        FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymRegName, string acronymDba);        

        FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// Validates to check if a  account is new one 
        /// </summary>
        /// <param name="acountNo">Account No </param>
        AppError validateNewAccount(int acountNo);

        AppErrors validate(SessionContext SessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr);

        FleetDto[] searchUsDot(int accountNbr, int usdotNbr);

        FleetDto[] searchTinNo(int accountNbr, int tinNo);

        FleetDto[] searchFleetForMaxYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string sortExpression, SortDirection sortDirection);
        /// <summary>
        /// This overload is keyed by expiry month as well as year and takes sort settings. It has
        /// no TIN, DOT or name filters.
        /// </summary>
        FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection);

        FleetDto[] searchFleetAcc(int accountNbr);

        FleetDto[] searchFleetAccSrvcPrvdr(int accountNbr, int serviceProvider);

        FleetHistDto[] getHistFleets(int acctNbr, int fltYy, int fltMm, int fltNbr);

        short fetchFleetExpmmFTF(int accountNbr, short fleetNo, short fleetYY);

        int maxFleetNo(int accountNo);

        FleetDto[] fetchFleetDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth);

        FleetDto fetchFleetDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth);

        List<string> getInsuranceCompanyName(string insuranceCompanyPrefix, int count);

        AddressDto fetchAddressDetails(int accountNbr, short fleetNbr, short flExpYr, short flExpMM, char addType);

        /// <summary>
        /// The three fleet-history lookups differ only in the timestamp type: DateTime, a string,
        /// or a nullable DateTime.
        /// </summary>
        FleetHistDto getFleetHistry(int accountNumber, short fleetNumber,
            short fleetExpCcYy, short fleetExpMm, DateTime fleetSerTs);

        FleetHistDto getFleetHistryforInquiry(int accountNumber, short fleetNumber,
          short fleetExpCcYy, short fleetExpMm, String fleetSerTs);

        FleetHistDto getFleetHistryforInquiryByFlSrvcTs(int accountNumber, short fleetNumber,
          short fleetExpCcYy, short fleetExpMm, DateTime? fleetSerTs);

        FleetDto[] getFleetsForRenewalNotice(short fleetExpCcYy, short fleetExpMonth, int accountNo, short fleetNo);

        FleetDto[] searchFleetForAcc(int accountNbr);

        Int32[] searchUniqueFleetYears(int accountNbr);

        /// <summary>
        /// Both the page bounds (currentIndex, count) and the sort are supplied by the caller, and
        /// ref totalCount receives the overall row count.
        /// </summary>
        DataSet getFleetDtoForUpdateNew(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string accountNameFirst,
            string accountNameLast, string sortExpression, SortDirection sortDirection, int currentIndex,
            int count, ref int totalCount);

        /// <summary>
        /// The two searchFleet overloads differ by whether the expiry month is part of the key.
        /// </summary>
        FleetDto[] searchFleet(int accountNumber, short fleetExpCcYy);

        FleetDto[] searchFleet(int accountNumber, short fleetExpCcYy, short fleetExpMm);

        DataSet fetchFleetHistForInquiryTree(int accountNbr, int fleetNbr, int fleetYear, int fleetMonth, int startIndex, int count, ref int totalRecords);

        string getIrpStatus(int accountNo, short fltNbr, short fltExpYear, short fltExpMonth);

        /// <summary>
        /// The account number is nullable, so callers may pass null.
        /// </summary>
        String getIRPAccountStatus(int? accNbr);

        int getFleetDtoCountForInquiry(int can, int tin, int usdot, short Fleetno, short FleetExpYear, string dba);

        FleetDto[] SearchFleetForAccFleetByYear(int accountNbr, short fleetNo);

        DataSet getFleetDtosForReprintRenewalNotice(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int can, short Fleetno, short FleetExpYear, short FleetExpMM, ref int totalCount);        

        DataSet getDsFleetDtoFor(int can, int tin, int parentRin, short Fleetno, short FleetExpYear, string dba, string FirstName, string LastName,
          int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string legalName, bool excludeintrastate);

        DataSet getDsFleetDtoForWeight(int can, int tin, int usdot, short Fleetno, short FleetExpYear, string dba, 
          int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string legalName, bool excludeintrastate);

        FleetDto[] getFleetDtosForAddressLabels(short fltExpYear, short fltExpMonth, string[] fleetStatus);

        List<FleetDto> searchFleetForReport(int accountNbr, int fleetNbr, DateTime startDate, DateTime endDate);

        List<FleetDto> getFleetForNonRenewedReport(short flExpYear, short flExpMm, string fltype);

        List<FleetDto> getMisMatchReportData(short year);

        int fetchActiveAccountsForActivity(DateTime fromDate, DateTime toDate);

        List<FleetDto> getFleetDtosInYearRange(int accountNbr, short fltNbr, short fromYear, short toYear);

        List<string> searchFleetNoNYearForAcc(int accountNbr, int srvcProviderId);

        AppErrors getDualYearMessage(SessionContext SessionContext);

        List<FleetDto> searchFleetToClose(short flExpYear, short flExpMon);

        bool closeFleet(int accountNbr, short flNbr,  short flExpYear, short flExpMon);

        FleetDto[] getFleetDtoForUpdate(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymRegName, string acronymDba);

        /// <summary>
        /// This overload returns every max-year fleet for an account. The overload taking a fleet
        /// number returns a single FleetDto.
        /// </summary>
        List<FleetDto> getFleetWithMaxYear(int accountNbr);

        bool isFleetExist(int accountNbr, short flNbr);

        List<FleetDto> getFleetDtosbyFleetNbr(int fleetNbr, int accounNbr);

        FleetDto getFleetDtobyFleetNbr(int fleetNbr, int accounNbr);

        AppErrors checkCVORStatus(SessionContext context);

        /// <summary>
        /// Two overloads share this name: one returns a sorted, paged DataSet with ref totalCount,
        /// the other returns the full List without paging.
        /// </summary>
        DataSet GetDtosByFlExpYrandFlExpMnth(int flExpYr, int flExpMnth, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, ref int totalCount);
        List<FleetDto> GetDtosByFlExpYrandFlExpMnth(int flExpYr, int flExpMnth);
        FleetDto fetchFleetDtoPreviousYear(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

        UICOutput getCviewPrismCarrierDataByUSDOT(int usdot, SessionContext context);

        /// <summary>
        /// The two trailing parameters are optional (isSupplement true, isDisplayOnlyIrpFleets
        /// false). Boolean and bool are the same type.
        /// </summary>
        DataSet getFleetDtoForUpdate(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string accountNameFirst,
          string accountNameLast, string firstNm, string lastNM, Boolean inquiryFlag, string sortExpression, SortDirection sortDirection, int currentIndex,
          int count, ref int totalCount, bool isSupplement = true, Boolean isDisplayOnlyIrpFleets = false);

        DataSet getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection, int currentIndex,
          int count, ref int totalCount);

        AppErrors ValidateFleetDetailPage(FleetModelVo fleetModel, SessionContext context);

        FleetDto FillFromMainPnl(FleetModelVo fleetModel, SessionContext context);

        List<AddressDto> FillAddressFrmMainPnl(FleetModelVo fleetModel, string officeId);

        AppErrors validateUpdateFleetPage(UpdateFleetSearchVo updateFleetSearchVo);

        AppErrors ValidateFleetInquiryPage(FleetModelVo FleetModel);

        DataSet getDsFleetDtoForInquiry(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, int TinNo, int UsdotNo
          , string legalName, string DbaName, bool isIRPOnly, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        AppErrors validateFleet(FleetModelVo fleetModel, SessionContext irpSessionContext);
        List<FleetDto> getFleetForSupplementNotPaidReport(short calendarYear, short month);

        List<FleetDto> getFleetForSupplementsPaidNotCompletedReport(short calendarYear, short month);
        FleetDto getFleetWithMaxYear(int accountNo, short fltNbr);
        /// <summary>
        /// Each processedAccDetails entry uses Tuple's eighth slot: seven strings, with the eighth
        /// string nested in a Tuple&lt;string&gt;, because the eighth type argument of Tuple must
        /// itself be a tuple.
        /// </summary>
        BatchResponse fetchRenewalReminderNoticeBatch(SessionContext context, int fromCustomerNbr, int toCustomerNbr, short flExpMonth, short fltExpYear, 
            int operationCode, bool chkBox,string eleDelType, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> processedAccDetails,string ApplicationType);

        /// <summary>
        /// Each result pairs a FleetDto with two integer values.
        /// </summary>
        List<Tuple<FleetDto, int, int>> getPowerUnitFleetWithActiveVehicleCount(int accountNbr, int fleetExpYear);
        int FetchedGasVehiclesForFleet(int accNo, short flNo, short fltYr);
        
        /// <summary>
        /// Returns one (int, string) pair per matched item for the given list of accounts and year.
        /// </summary>
        List<Tuple<int, string>> chkFleetExistForAuditStartification(List<int> accList, short year);

        FleetDto getShippingDocData(int can, short flNbr, short flExpYear, short flExpMm);
        
        FleetVehicleDto getFleetVehicleForGivenPlate(string plateNbr);
        List<FleetDto> getNonRenewedFleets(int AccountNo, short flExpYear, short flExpMonth, int FleetNbr);

        List<FleetDto> GetActiveFleetForExternalUser(int accountNumber, string flType, string ApplicationType);

        AlertDto fillAlertDto(FleetDto fleetDto, SessionContext irpSessionContext);
        FleetHistDto convertToFleetHistDto(FleetDto fleetDto, DateTime timeStamp, SessionContext context);
        List<PwrOfAttorneyDto> getPwrOfAttorneys(int can, int fltNo, int flExpYr, string appType);
        AppErrors validateForExemptedFleet(SessionContext irpSessionContext);
    }
}
