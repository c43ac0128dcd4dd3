/*
 * Declares the data-access contract for fleet records, mostly queries that return FleetDto as a
 * single object, array, List or DataSet. Many search members differ only in the keys they filter
 * on, such as account, TIN, USDOT number, DBA, fleet number, and expiration year or month, and the
 * method name encodes that key set. The paged queries take a start index, a page size and sort
 * settings, plus a ref int for the total row count. Other members cover renewal, reporting,
 * notification and insurance lookups, and insert, update, delete and close operations.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Every implementing class must supply each member and overload, so adding a member here
    /// breaks each implementation until it adds a matching method.
    /// </summary>
    public interface FleetDao
    {
        /// <summary>
        /// This method is used to insert data in the table
        /// </summary>
        /// <param name="account">It specifies the FleetDto which has all values to be inserted in the table</param>
        void insertFleet(FleetDto account);

        /// <summary>
        /// This method is used to fetch number of fleets in IrpFleetTable
        /// </summary>
        /// <param name="accountNumber">The Account Number for which fleetNum has to be fetched </param>
        int fetchFleetNum(int accountNumber);

        /// <summary>
        /// This method is used to fetch the FleetObject which matches the given Account number,
        /// Fleet number and fleet expiration year and month
        /// </summary>
        /// <param name="accountNbr">The Account Number for which FleetDto has to be fetched </param>
        /// <param name="fleetNbr"> The Fleet number of an account </param>
        /// <param name="fleetExpCcYy">The fleet expiration year</param>
        /// <param name="fleetExpMm">The fleet expiration month</param>
        /// <returns>FleetDto from the Fleet Table </returns>
        FleetDto fetchFleet(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);
        /// <summary>
        /// This method is used to delete a record from the IrpFleetTable whose Account Number and
        /// Fleet number are true, only one record will be deleted at a Time
        /// </summary>
        /// <param name="accountNumber">The Account Number of the record to be deleted </param>
        /// <param name="fleetNumber"> The Fleet number of the record to be deleted</param>
        void deleteFleet(int accountNumber, int fleetNumber, short fleetExpCcYY, short fleetExpMm);

        /// <summary>
        /// To Update data in the Fleet Table
        /// </summary>
        /// <param name="ftDto">It specifies FleetDto which has all values to be Updated in the table </param>
        void updateFleet(FleetDto ftDto);

        /// <summary>
        /// Takes the fleet number as an int while most members take it as short; a short argument
        /// widens to int implicitly. Returns a List rather than an array.
        /// </summary>
        List<FleetDto> searchFleetForReport(int accountNbr, int fleetNbr, System.DateTime startDate, System.DateTime endDate);

        /// <summary>
        /// Overloaded by the next member: a call with two arguments binds here, and a call with
        /// three binds to the version that also filters on expiration month.
        /// </summary>
        FleetDto[] searchFleet(int accountNbr, short fleetExpCcYy);

        FleetDto[] searchFleet(int accountNbr, short fleetExpCcYy, short fleetExpMm);

        FleetDto[] searchFleetAcc(int accountNbr);

        FleetDto[] searchFleetAccSrvcPrvdr(int accountNbr, int serviceProvider);

        FleetDto[] searchFleetTinNo(int tinNbr);

        FleetDto[] searchFleetDba(string dba);

        FleetDto[] searchFleetDbaYear(string dba, short fleetExpCcYy);

        FleetDto[] searchFleetTinNoYear(int tinNbr, short fleetExpCcYy);

        FleetDto[] searchFleetUsDot(int usDot);

        FleetDto[] searchFleetUsDotYear(int usDot, short fleetExpCcYy);

        /// <summary>
        /// The TIN, USDOT and DBA families follow one pattern: the base key alone, then with fleet
        /// number, year, or month and year added.
        /// </summary>
        FleetDto[] searchFleetTinNoFleetNo(int tinNbr, short fleetNo);

        FleetDto[] searchFleetTinNoFleetNoYear(int tinNbr, short fleetNo, short fleetExpCcYy);
        /// <summary>
        /// In the MonthYear variants the month comes before the year, the reverse of fetchFleet and
        /// fetchFleetOptional. Both are short, so swapped arguments still compile and filter on the
        /// wrong values.
        /// </summary>
        FleetDto[] searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetUsDotFleetNo(int usDot, short fleetNo);

        FleetDto[] searchFleetUsDotFleetNoMonthYear(int usDot, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        /// <summary>
        /// Unlike the searchFleetUsDot and searchFleetTinNo families, this member and searchTinNo
        /// also require the account number.
        /// </summary>
        FleetDto[] searchUsDot(int accountNbr, int usdotNbr);

        FleetDto[] searchTinNo(int accountNbr, int tinNo);

        /// <summary>
        /// Combines account, fleet keys, TIN, USDOT and two name filters in one call, and also
        /// passes inquiryFlag, a sort expression and a SortDirection.
        /// </summary>
        FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int tinNo, int usDot, string acronymRegName, string acronymDba, bool inquiryFlag, string sortExpression, SortDirection sortDirection);

        /// <summary>
        /// Takes a weight group number in place of the expiration month and sort settings that
        /// getFleetDtoFor uses.
        /// </summary>
        FleetDto[] getFleetDtoForWgtInqiry(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymRegName, int wgtgroupno);

        FleetDto[] getFleetDtoForRegistrant(string acronymRegName);

        FleetDto[] getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection);

        /// <summary>
        /// First of three getFleetsForBatchRenewal overloads. This one takes only the year; the
        /// four-argument form adds month, account and fleet number; the (int, short) form takes
        /// account and year. A call with one short argument binds here.
        /// </summary>
        FleetDto[] getFleetsForBatchRenewal(short fleetExpYear);

        /// <summary>
        /// Returns the expiration month as a short for an account, fleet number and expiration
        /// year.
        /// </summary>
        short fetchFleetExpMM(int accountNumber, short fleetNo, short fleetYY);

        /// <summary>
        /// Takes the same keys as fetchFleet but returns an array rather than a single FleetDto, so
        /// the caller works with a collection instead of one object.
        /// </summary>
        FleetDto[] fetchFleetOptional(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

        FleetDto[] searchFleetTinNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetUsDotFleetNoYear(int usDot, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetDbaMonthYear(string dba, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetDbaFleetNo(string dba, short fleetNo);

        FleetDto[] searchFleetDbaFleetNoYear(string dba, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetDbaFleetNoMonthYear(string dba, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetAccMonthYear(int accountNbr, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetAccFleetNo(int accountNbr, short fleetNo);

        FleetDto[] searchFleetAccFleetNoYear(int accountNbr, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetAccFleetNoMonthYear(int accountNbr, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] getFleetsForRenewalNotice(short fleetExpYear, short fleetExpMonth, int accountNo, short fleetNo);

        FleetDto[] searchFleetForAcc(int accountNbr);

        /// <summary>
        /// Returns int years rather than FleetDto rows.
        /// </summary>
        int[] searchUniqueFleetYears(int accountNbr);

        /// <summary>
        /// Overloaded by getFleetWithMaxYear below: with only an account number it returns a List,
        /// and with a fleet number as well it returns a single FleetDto.
        /// </summary>
        List<FleetDto> getFleetWithMaxYear(int accountNo);

        int getFleetDtoCountForInquiry(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymDba);

        FleetDto[] getFleetsForBatchRenewal(short fleetExpYear, short fleetExpMonth, int accountNo, short fleetNo);

        FleetDto fetchFleetDto(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

        FleetDto[] SearchFleetForAccFleetByYear(int accountNbr, short fleetNo);

        /// <summary>
        /// Selects by a range of customer numbers, from and to, plus expiration year, month and
        /// application type.
        /// </summary>
        FleetDto[] getActiveFleetsForRenewalNotice(int fromCustomerNo, int toCustomerNo, short fleetExpYear, short fleetExpMonth, string ApplicationType);

        void insertMCSNotificationDetails(MCSNotificationDto notificationDto);

        MCSNotificationDto[] getListOfUnVerifiedPermanentVehicle(int Days);

        MCSNotificationDto getUnVerifiedPermanentVehicle(int accountNbr, short fleetNo, string VIN);

        List<string> getInsuranceCompanyName(string insuranceCompanyName, int count);

        MCSNotificationDto[] getActivePermanentTrailerFleetsForVerification(short Year, short Month, short VarifcationYear);

        int GetVerificationNotificationID();

        FleetDto[] getActiveFleets(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth);

        FleetDto getFleetWithMaxYear(int accountNo, short fltNbr);

        int getFleetDtosForReprintRenewalNoticeCount(int account_nbr, short fleet_no, short fleet_exp_ccyy);

        /// <summary>
        /// Paged and sorted: CurrentIndex and BlockSize set the window. totalCount is a ref
        /// parameter, so the caller must pass an assigned int variable, not a literal or a
        /// property.
        /// </summary>
        DataSet getFleetDtosForReprintRenewalNotice(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, short fleetExpYear, short fleetExpMonth, int accountNo, short fleetNo, ref int totalCount);

        FleetDto[] getFleetsForBatchRenewal(int accountNbr, short fleetExpCcYy);

        FleetDto[] getFleetDtosForAddressLabels(short fltExpYear, short fltExpMonth, string[] fleetStatus);

        /// <summary>
        /// The widest paged search. It takes customer, TIN, parentRin, fleet and name filters plus
        /// a legal name, the isIRPOnly and excludeIntrastate flags, and the same ref totalCount.
        /// </summary>
        DataSet getDsFleetDtoFor(int can, int tin, int parentRin, short Fleetno, short FleetExpYear, string dba, string FirstName, string LastName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string legalName, bool isIRPOnly, bool excludeIntrastate);

        int getNumberOfFleetByYear(short year, string fleetType);

        List<AccountByCountyFleetDto> accountByCountyReport(short fleetExpYear, List<int> countyNoList);

        List<FleetDto> getFleetForNonRenewedReport(short flExpYear, short flExpMm, string fltype);

        List<OrigApplFleetDto> getFleetForOriginalApplication(short flExpYear);

        List<FleetDto> getMisMatchReportData(short year);

        FleetDto getShippingDocData(int can, short flNbr, short flExpYear, short flExpMm);

        int fetchActiveAccountsForActivity(DateTime fromDate, DateTime toDate);

        List<FleetDto> getFleetDtosInYearRange(int accountNbr, short fltNbr, short fromYear, short toYear);

        List<String> searchFleetNoNYearForAcc(int accountNbr, int srvcProviderId);

        List<FleetDto> searchFleetToClose(short flExpYear, short flExpMon);

        /// <summary>
        /// Returns a bool result for closing one fleet identified by account, fleet number,
        /// expiration year and month.
        /// </summary>
        bool closeFleet(int accountNbr, short flNbr, short flExpYear, short flExpMon);

        /// <summary>
        /// The two trailing parameters are optional. C# copies their defaults into each call site
        /// at compile time. A call made through this interface uses the defaults declared here, not
        /// any defaults an implementing method declares.
        /// </summary>
        DataSet getFleetDtoForUpdate(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string accountNameFirst, string accountNameLast, string firstNm, string lastNM, bool inquiryFlag, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount, bool IsSupplement = true, bool isDisplayOnlyIrpFleets = false);

        bool isFleetExist(int accountNbr, short flNbr);

        List<FleetDto> getFleetDtosbyFleetNbr(int fleetnbr, int accountNbr);

        FleetDto getFleetDtobyFleetNbr(int fleetnbr, int accountNbr);

        /// <summary>
        /// Paged DataSet overload. The two-int overload below returns a full List for the same year
        /// and month, with no paging or total count.
        /// </summary>
        DataSet getFleetDtobyExpyYearAndMonth(int flExpYr, int flExpMonth, int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, ref int totalCount);

        List<FleetDto> getFleetDtobyExpyYearAndMonth(int flExpYr, int flExpMonth);

        FleetDto fetchFleetDtoPreviousYear(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

        List<FleetDto> getFleetDtoForPrism(string plateNbr);

        /// <summary>
        /// countyDistribution is null when omitted. As with the optional flags above, that default
        /// comes from this declaration at the call site.
        /// </summary>
        List<FleetAndFleetAddrVo> getActiveFleetsAndAddr(short flExpYear, short flExpMm, string fltype, string countyDistribution = null);

        List<FleetDto> GetActiveFleetForExternalUser(int accountNumber, string flType, string ApplicationType);
        int getNumberOfFleetByYearReport(short year, string flType);

        /// <summary>
        /// Takes the suptype filter as a string array rather than a single value.
        /// </summary>
        int getNumberOfFleetBySuptypeAndYear(short Year, string[] suptype, string flType);

        int getAuditsResultingInChagesToFee(short year, bool isFeesChanged, string flType);

        int getTotalRegistrants(short year, string flType);

        int getTotalPowerUnits(short year, string flType);

        List<FleetDto> getOriginalsNotPaidRecords(short flExpYear, short fleetExpMM, string fltype);

        List<FleetDto> getFleetDtoAccordingPaymentDt(short paymentYear);

        List<CarrierPrepassDto> getCarrierReportdetail(short year);

        /// <summary>
        /// Paged overload of getFleetDtoForMaxYear: it takes the same keys and sort settings as the
        /// array version, plus currentIndex, count and a ref totalCount, and returns a DataSet.
        /// </summary>
        DataSet getFleetDtoForMaxYear(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
        /// <summary>
        /// Follows the same paging shape as the other DataSet queries, with an isIRPOnly flag
        /// alongside the legal and DBA name filters.
        /// </summary>
        DataSet getDsFleetDtoForInquiry(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, int TinNo, int UsdotNo, string legalName, string DbaName, bool isIRPOnly, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        List<FleetDto> getFleetForSupplementNotPaidReport(short calendarYear, short month);

        List<FleetDto> getFleetForSupplementsPaidNotCompletedReport(short calendarYear, short month);

        List<CarrierPrepassDto> getCarrierReportdetailForOthrYr(CarrierPrepassDto carrierPrepassDto);

        /// <summary>
        /// Takes a run date and an array of status strings.
        /// </summary>
        List<FleetDto> getFleetDtosWithInsuranceExpired(DateTime runDate, string[] status);

        /// <summary>
        /// Returns FleetVehicleDto rather than FleetDto, and takes the month before the year, the
        /// opposite order from fetchFleet.
        /// </summary>
        FleetVehicleDto[] getAllExpiredFleetVehicles(int accountNbr, short fleetNbr, short fleetExpMm, short fleetExpYear);

        FleetDto[] fetchFleetDtosExpiredLastMonth(short fleetExpCcYy, short fleetExpMonth);

        /// <summary>
        /// Each tuple holds a FleetDto and two unnamed ints, reached as Item2 and Item3. This
        /// signature does not say what either int counts, so check the implementation before
        /// relying on them.
        /// </summary>
        List<Tuple<FleetDto, int, int>> getPowerUnitFleetWithActiveVehicleCount(int accountNbr, int fleetExpYear);
        FleetDto[] fetchNonRenewedFleetVehiclesFleetForCVWBL();

        List<FleetDto> searchFleetAccSrvcPrvdrForExternal(int accountNbr, short flNo, short FltExpCcyy, int serviceProvider);

        /// <summary>
        /// Takes account, fleet number and year only, with no expiration month, and returns an int.
        /// </summary>
        int FetchedGasVehiclesForFleet(int accNo, short flNo, short fltYr);

        List<FleetDto> getPowerUnitFleetWithActiveVehiclefORaUDIT(int accountNbr);

        int getFleetNotActiveCount(int accountNo, int fleetExpYear);

        List<FleetDto> getNonRenewedFleets(int AccountNo, short flExpYear, short flExpMonth, int FleetNbr);

        InsuranceProviderDto getInsuranceProviderByCompanyName(string insuranceCompanyName);

        List<FleetDto> getFleetsForMaxRegYear(int CVOR);
    }
}
