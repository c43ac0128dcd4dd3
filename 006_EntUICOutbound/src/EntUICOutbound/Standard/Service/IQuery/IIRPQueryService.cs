/*
 * Declares the lookups callers use to read fleets, supplements, vehicles, fees, registrants,
 * weights, mileage, corrections and accounts. Many members share one composite key: account
 * number, fleet number, fleet expiry year and fleet expiry month, plus a supplement number for
 * supplement-level data. Only signatures are given, so how a missing record is reported is set by
 * the implementation. Some members report extra outcomes through ref parameters or tuples besides
 * their return value, and several return AppErrors objects that callers must inspect.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.CVIEW;

namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface IIRPQueryService
    {
        List<FleetDto> getFleetDtosByAccount(int accountNbr);
        /// <summary>
        /// Takes a service provider id in addition to the account number. Like the single-argument
        /// form it returns a list, because one account can yield several fleets.
        /// </summary>
        List<FleetDto> getFleetDtosByAccountServiceProvider(int accountNbr, int serviceProvider);
        /// <summary>
        /// Returns an int, while fleet numbers elsewhere in this interface are passed as short. A
        /// caller narrowing the result must keep it within short range.
        /// </summary>
        int getMaxFleetNbrByAccount(int accountNbr);
        bool isCanExist(int accountNbr);
        bool isFleetExist(int accountNbr, short flNbr);
        List<FleetDto> getFleetWithMaxYear(int accountNbr);
        /// <summary>
        /// The second argument is a fleet number, not a year. A list comes back because the same
        /// fleet number recurs under different expiry years, as the year and month in getFleet's
        /// key show.
        /// </summary>
        List<FleetDto> getFleetByYear(int accountNbr, short fleetNbr);
        /// <summary>
        /// Sort expression and direction come first, then the supplement key. pageNbr and pageSize
        /// choose which slice of the sorted result is returned.
        /// </summary>
        List<VehicleSelectionDto> fetchVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize);
        List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        List<VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
        AccountDto getAccountDto(int accountNbr);
        /// <summary>
        /// Account, fleet number, expiry year and expiry month identify one fleet. The supplement
        /// lookups below add a supplement number to this key.
        /// </summary>
        FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth);
        SupplementDto getSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no);
        /// <summary>
        /// One overload takes a registrant id alone. The other takes the full supplement key plus a
        /// vehicle id.
        /// </summary>
        RegistrantDto fetchRegistrantDetails(int regId);
        VehicleDto getAllVehicleDetails(int vehicleId);
        List<SupplementDto> getSupplementByInvoiceNbrs(List<int> invoiceNbr);
        /// <summary>
        /// Has the same signature as the Cor variant below. userData is an untyped object list, so
        /// the expected elements and their order come from the implementation.
        /// </summary>
        AppErrors mainframeInquiriesForPrePayment(List<EntInvoiceDto> entInvoiceDtos, List<object> userData);
        AppErrors mainframeInquiriesForPrePaymentCor(List<EntInvoiceDto> entInvoiceDtos, List<object> userData);
        /// <summary>
        /// Takes the fleet number and expiry year but no expiry month. Address kind and application
        /// type are chosen by the two strings.
        /// </summary>
        AddressDto getFleetAddress(int accountNbr, string addrType, string appTypeInd, short flNbr, short fltExpYear);
        RegistrantDto fetchRegistrantDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId);
        List<VehicleFeeDto> getVehFeeListForFirstAddedVehSupplement(int accountNbr, short flNbr, short fltExpyr, short fltExpMn, int vehId);
        /// <summary>
        /// Keyed by account, fleet number and weight group number only, with no expiry year or
        /// month.
        /// </summary>
        WeightGroupDto getWeightGroupDto(int carrierAcNbr, short fleetNbr, int weightGroupNbr);
        MileageDto fetchMileageDto(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, string jur);
        /// <summary>
        /// Adds a jurisdiction string and a weight group number to the fleet key.
        /// </summary>
        WeightDto getWeight(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string jur, int weightGroupNbr);
        VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
        List<VehicleFeeDto> getDetailsForAudit(int accountNbr, short flNbr, short fltExpyr, short fltExpMn, short suppnbr);
        VehicleDto getVehicleDetails(string vinId);
        Boolean isUnpaidSupexist(int can);
        int fetchActiveVehicleCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// Takes no expiry or supplement number. The implementation must itself pick the supplement
        /// in which the vehicle first appears.
        /// </summary>
        VehicleSupplementDto getVehSuppDtoWhenItWasAdded(int accountNo, short fleetNo, int vehId);
        VINInquiryDto getvehiclebyVIN(string VIN);
        List<BaseVehFeesDto> getBaseVehFeesDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpmm, short supNbr);
        VehicleDto fetchVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId);
        FleetVehicleDto getFleetVehicleDto(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId);
        List<SuppFeeDto> getSuppFeeDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpmm, short supNbr);
        bool newSupplementForChangeName(DateTime suffEffDt, int accountNbr, string remoteAddr, string languagePreference);
        List<SuppFeeDto> getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        AppErrors checkOpenEdit(string path, string baseJuris, DateTime suppEffDt);
        List<SupplementDto> getSupplementBySupTypeSupStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, List<string> suppTypes, List<string> suppStatus);
        BaseVehFeesDto getBaseVehFeesDtosByVehicle(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int vehicleId);
        /// <summary>
        /// Returns an array where the neighbouring fee lookups return lists.
        /// </summary>
        VehicleFeeDto[] getVehicleFeesForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int vehicleId);
        List<VehicleSuppFeeDto> getVehicleSupplementFeeDtosForVehicle(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId);
        decimal GetTrailerFeesCalculation(VehicleSupplementDto tempVehSupp);
        DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId);
        /// <summary>
        /// recordFound is passed by ref, so the caller must assign it before the call and read it
        /// afterwards alongside the returned string.
        /// </summary>
        string getAllsupplementforTransactionInquiry(int cashDrId, ref bool recordFound);
        string getAllsupplementforTransactionInquiryForAllUser(System.Data.DataSet mvCashDrDtoList, ref bool recordFound);
        /// <summary>
        /// The tuple carries a DataSet, a string and an AppErrors. isExcel defaults to false when
        /// omitted.
        /// </summary>
        Tuple<System.Data.DataSet, string, AppErrors> getTransactionDetailForVehicels(System.Data.DataSet dataSet, MvCashDrDto mvCashDrDto, string UserPrefLanguage, bool isExcel = false);
        Tuple<System.Data.DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser(System.Data.DataSet dataSet, bool isExcel = false);
        FleetDto fetchFleetDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth);
        List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo);
        /// <summary>
        /// Returns a string together with a dictionary of named values built from the supplement
        /// key, status, audit flag and language.
        /// </summary>
        Tuple<string, Dictionary<string, object>> goToModule(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string Status, bool isAuditPayment, string languagePreference);
        AppErrors CheckStatusForSupp();
        /// <summary>
        /// Fleet values are ints here rather than shorts. Errors flow through two channels: the
        /// returned AppErrors and the ref extractOverridableerror, which the caller must supply
        /// already assigned.
        /// </summary>
        AppErrors validateWIP(int accountNbr, int fltNbr, int fltExpCcYy, int fltExpMm, int supNbr, string status, ref AppErrors extractOverridableerror);
        /// <summary>
        /// Filters by string arrays of types and statuses, whereas getSupplementBySupTypeSupStatus
        /// takes lists.
        /// </summary>
        List<SupplementDto> getSupplementsFor(int account_Nbr, short fleet_No, short fleet_Exp_CcYy, short fleet_Exp_MM, short supp_No, string[] suppType, string[] suppStatus);
        /// <summary>
        /// currentIndex and Count select a page sorted by sortingText and sortDirection. totalCount
        /// is passed by ref so a total can be reported alongside the page.
        /// </summary>
        System.Data.DataSet searchSupplementForWIPWEBP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool flag);
        /// <summary>
        /// Pages the same way as the WEBP search, but filters by arrays of supplement types and
        /// statuses instead of a bool flag.
        /// </summary>
        System.Data.DataSet searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth, short supplementNbr, string[] supplementType, string[] supplementStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);
        List<EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr);
        SupplementDto getSupplementDetails(int SessionNo);
        List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int[] invoice_nbr);
        CorrectionDto fetchAuditDetailsWithInvoice(int invoiceNbr);
        List<System.Tuple<int, string>> chkFleetExistForAuditStartification(List<int> accList, short year);
        bool isIRPOpenSupplementExist(int accountNo);
        CorrectionDto getCorrectionDto(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid);
        List<CorrectionVehicleFeeDto> getDetailsForEc(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid);
        List<CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid);
        List<CorrectionSupplementFeeDto> getCorSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid);
        /// <summary>
        /// Returns a short, matching the type used for supplement numbers throughout this
        /// interface.
        /// </summary>
        short getNewSupplementNbr(int accountNo, short fltNbr, short fleetExpYear, short fleetExpMonth);
        SupplementDto[] searchPreviousSupplements(int accountNbr, short fleetNo, short fleetExpCcyy, short fltExpMm, short suppNo);
        /// <summary>
        /// The activity date and the from/to dates are all passed, so the implementation decides
        /// how they combine to bound the count.
        /// </summary>
        int getAVECountForUserActivityService(string CMVFleetType, string userID, string badgeNumber, string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);
        int getSuspendedCountForUserActivityService(string userID, string badgeNumber, string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);
        void setAccount(EntClientDto entClientDto, string remoteAddr, List<CommentDtoVO> commentList);
        SupplementDto getSupplementDtoForFinancialTrans(int financialTransId);
        SupplementDto getSupplementBySessionNbr(int sessionId);
        List<VehicleSupplementDto> getVehicleSupplementFor(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_nbr);
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrByVEHID(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId);
        Dictionary<int, Boolean> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan);
        SupplementDto getNextYearRenewalSupplement(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month);
        McsIrAuditsDto getMcsIrAuditsDto(Int32 auditId);

    }
}
