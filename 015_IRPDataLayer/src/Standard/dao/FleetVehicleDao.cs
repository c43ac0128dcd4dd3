/*
 * Declares the data-access contract for fleet vehicle records: keyed create, read, update and
 * delete, many filtered fetches of active, deleted or duplicate-plate vehicles, paged searches,
 * count and page-number queries, and registration checks by VIN or vehicle id. Many members share
 * a key of account number, fleet number and fleet expiration year and month, often narrowed by
 * supplement number, vehicle id, VIN, plate or unit number. Paged members take a sort expression,
 * a SortDirection, a page position and size, and hand a total back through a ref argument.
 * Matching, ordering and empty results are left to the implementing class.
 */
using System;
using System.Data;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;

using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Members are implicitly public; adding one forces every implementing class to add it, and
    /// many are overloads told apart only by parameter count or type.
    /// </summary>
    public interface FleetVehicleDao
    {
        /// <summary>
        /// set and update share one signature, a full FleetVehicleDto and no return value, so only
        /// the chosen name separates them for callers.
        /// </summary>
        void set(FleetVehicleDto fleetVehicleDto);


        /// <summary>
        /// Five-part key of account, fleet number, fleet year, expiration month and vehicle id,
        /// returning one dto; find below drops the fleet number and returns an array, so its
        /// callers must handle a result of any length.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto get(int accountNbr, short fleetNbr, short fleetYear,
           short fleetExpMm, int vehId);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] find(int accountNbr,
                      short fleetYear, short fleetMonth, int vehId);

        void update(FleetVehicleDto fleetVehicleDto);

        /// <summary>
        /// The delete key is get's five parts plus seqNo, so a caller holding only get's key must
        /// also supply the sequence number.
        /// </summary>
        void remove(int accountNbr,
           short fleetNbr, short fleetYear, short fleetMm, int vehId, int seqNo);

        int getNoOfRecords(FleetVehicleDto fleetVehicleDto);


        /// <summary>
        /// Paged search: currentindex and count choose the slice, sortExpression and SortDirection
        /// order it, and totalCount is ref so the callee can write the total into the caller's
        /// variable, which must be definitely assigned before the call.
        /// </summary>
        DataSet commonSearchTA(int accountNo, short fleetNo,
                     short fleetExpYear,
                     short fleetExpMM,
                     String vinId,
                     String plateNbr,
                     String unitNo,
                     short suppno,
                     int currentindex,
                     String sortExpression,
                     Utility.Standard.Vo.Enterprise.SortDirection SortDirection,
                     int count, ref int totalCount, string fleetType);

        /// <summary>
        /// First of four fetchActiveVehicle overloads, told apart only by parameters: this fleet
        /// key alone, plus supNo, plus supNo and a status array, or plus vehId returning a single
        /// dto.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(int accountNo, short flExpYear, short flExpMm);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicleRenewalFTF(int accountNo, short oldFleetExpYear, short fleetExpYear);

        /// <summary>
        /// The new fleet key (number, year, month, supplement) comes first and the old fleet key
        /// (number, year, month) after it; all are short, so swapping old and new arguments still
        /// compiles.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicleFTF(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short supNbr, short oldFleetNo, short oldFleetExpYear, short oldFleetExpMonth, string[] refstatus);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear,
                              short fleetExpMonth, short supNo);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicleforRenewAMF(int accountNo, short fleetNo, short fleetExpYear,
                             short fleetExpMonth);

        Utility.Standard.Dto.IRP.FleetVehicleDto fetchActiveVehicleforRenewDEV(int accountNo, short fleetNo, short fleetExpYear,
                             short fleetExpMonth, int vehId);

        /// <summary>
        /// isAxvOnly defaults to false, and C# compiles that default into each call site, so
        /// changing it reaches callers only once they are rebuilt. A fifth argument typed short
        /// binds to the supNo overload; an int-typed value or an integer literal, which exactly
        /// matches int, reaches this one, so a literal meant as a supplement number lands here.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId, bool isAxvOnly=false);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear,
                             short fleetExpMonth, short supNo, string[] Regstatus);

        Utility.Standard.Dto.IRP.FleetVehicleDto checkUnitOnActiveVehicle(int accountno, short fleetNo, short fleetExpYear,
                             short fleetExpMonth, string unitNbr);

        /// <summary>
        /// Takes one fleet year; getVehicleDetailForAuditReport below takes a to and from year
        /// range instead.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto[] getDetailsForAuditReport(int accountNbr,
                             short fleetNbr, short fleetYear, short fleetExpMm);
        /// <summary>
        /// Paged overload with count returned by ref; here and in the other duplicate plate and
        /// sticker lookups supNo precedes accountNbr, unlike most members, so positional calls must
        /// follow that order.
        /// </summary>
        List<VehicleSuppSearchDto> getActiveVehicleForDuplicateplate(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageNbr, int pageSize, ref int count, bool isDisplayAllVehicles, string IrpFunction);

        List<VehicleSuppSearchDto> getActiveVehicleForDuplicateplate(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth);

        List<VehicleSuppSearchDto> getActiveVehicleForDuplicatesticker(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageno, int pagesize, ref int count);

        /// <summary>
        /// plateNo, unitNo and vinId are consecutive strings, as in several searches here, so a
        /// mixed-up order compiles; named arguments guard against it.
        /// </summary>
        List<VehicleSuppSearchDto> getAllActiveVehicleduplicateplate(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNo, string unitNo, string vinId, bool isDisplayAllVehicles, string IrpFunction);

        List<VehicleSuppSearchDto> getAllActiveVehicleduplicatesticker(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNo, string unitNo, string vinId);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchActiveVehicleDupPlate(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, string VEHIDS);

        Utility.Standard.Dto.IRP.SearchVehicleDto[] searchDeletedVehicle(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, short suppNo, string vinId, string plateNbr, string unitNbr);

        List<VehicleSelectionDto> fetchActiveVehicles(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, string vehicleInput, string inputType, string[] regstatus);

        List<VehicleSelectionDto> fetchActiveVehiclesForRenewal(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string vehicleInput, string inputType);

        /// <summary>
        /// Keyed by VIN alone with no account or period and answers only true or false; the
        /// vehicleRegisteredIn methods return a record instead.
        /// </summary>
        bool isVehicleRegistered(string vin);

        /// <summary>
        /// lastSix is optional and compiled into callers as false when omitted;
        /// fetchDeleteVehicleDtosPageNo takes the same filters and regstatus with pageSize and
        /// returns an int.
        /// </summary>
        List<DeleteVehicleDto> fetchDeleteVehicleDtos(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr, string[] regstatus, bool lastSix = false);
        /// <summary>
        /// Paged overload; the overload further down takes the same filters without sort, paging or
        /// the ref total, and fetchDeleteVehicleDtoInThisSupplement pairs the same way.
        /// </summary>
        List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, bool deleted, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr);

        List<DeleteVehicleDto> fetchDeleteVehicleDtoInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, string[] srvcTypes, int pageNbr, int pageSize, ref int totalNbr);

       /// <summary>
       /// Year and month are int here, not short as in most members; a short argument widens
       /// implicitly, but an int variable passed to the short-typed members needs a cast.
       /// </summary>
       FleetVehicleDto vehicleRegisteredInAnotherAccount(int accountNo, string vinId, int fltExpYear, int fltExpMm);

        FleetVehicleDto vehicleRegisteredInSameAccount(int accountNo, string vinId);

        /// <summary>
        /// Both vehicleRegisteredInIrp overloads take only ints, so argument count alone picks one:
        /// two arguments reach this one, three the accountNo overload, where only position
        /// separates accountNo from vehId.
        /// </summary>
        FleetVehicleDto vehicleRegisteredInIrp(int vehId, int fltExpYear);

        FleetVehicleDto vehicleRegisteredInIrp(int accountNo, int vehId, int fltExpYear);

        DataSet getAllVinCorrectionData(int accountno,
                                        short fleetno,
                                        short fleetexpyear,
                                        short suppno,
                                        short newsuppno,
                                        string vinId,
                                        string plateno,
                                        string unitno,
                                        int currentIndex,
                                        string sortExpression,
                                        SortDirection sortDirection,
                                        int count, ref int totalCount);

        /// <summary>
        /// Seven consecutive string filters, from vinId to MCSIP, bind by position only;
        /// checkCurrentMonthYear defaults to false at each call site that omits it.
        /// </summary>
        DataSet commonSearchVehicle(int accountNo,
                           int usdotNbr,
                           short fleetNo,
                           short fleetExpYear,
                           string vinId,
                           string plateNbr,
                           string titleNbr,
                           string unitNo,
                           string vehStatus,
                           string fuelType,
                           string MCSIP,
                           int currentindex,
                           string sortExpression,
                           Utility.Standard.Vo.Enterprise.SortDirection SortDirection,
                           int count, ref int totalCount, string fleetType, bool checkCurrentMonthYear = false);

        DataSet fetchAllvehiclesByAccount(int accountNo, string RegStauts, DateTime CurrentDate);

        /// <summary>
        /// Takes commonSearchTA's filters minus the expiration month, fleet type, paging and sort,
        /// so its result need not equal that search's totalCount.
        /// </summary>
        int commonSearchTACountForInquiry(int accountNo, short fleetNo,
                                       short fleetExpYear,
                                       string vinId,
                                       string plateNbr,
                                       string unitNo,
                                       short suppno);

        /// <summary>
        /// Likewise drops commonSearchVehicle's usdotNbr, fuelType, MCSIP, fleet type and paging,
        /// so counts and search totals can differ for the same inputs.
        /// </summary>
        int commonSearchVehicleCountForInquiry(int accountNo, short fleetNo,
                                       short fleetExpYear,
                                       string vinId,
                                       string plateNbr,
                                       string titleNbr,
                                       string unitNo,
                                       string vehStatus);

        List<FleetVehicleDto> fetchActiveVehiclesInYear(int accountNo, short fltExpYear,
                                      short fleetExpMm, int vehId);

        List<FleetVehicleDto> fetchActiveVehiclesInYear(int accountNo, short fltExpYear, int vehId);

        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchDeletedVehicles(int accountNo, short fltNo,
                                           short fltExpYear, short fltExpMonth);


        Utility.Standard.Dto.IRP.FleetVehicleDto[] fetchAccountPerCounty(short regYear, int countyCode);


        /// <summary>
        /// Counts come back keyed by string; the Dictionary indexer throws KeyNotFoundException for
        /// a missing key, so callers unsure of the keys should use TryGetValue.
        /// </summary>
        Dictionary<string, int> fetchAccountPerCountyCounts(int accountNbr, short fltNbr, short fltExpYr, short fltExpMonth, bool isPower);
        Utility.Standard.Dto.IRP.CurrentTADto[] GenerateCurrentTA(DateTime fromdate, int PAGE_INDEX, int PAGE_SIZE);

        /// <summary>
        /// With VinID it returns one dto; the four-argument overload further down returns a List
        /// from the fleet key alone.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto fetchFleetVehicleDetails(int accountNbr,
            short fleetNbr, short fleetYear, short fleetExpMm, string VinID);

        int getActiveVehicleForDuplicateplateForSearchVehicle(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageSize, string plateNo, string unitNo, string vinId, bool statusCheck, bool isDisplayAllVehicles);

        int getActiveVehicleForDuplicateStickerForSearchVehicle(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, int pageSize, String plateNo, string unitNo, string vinId, bool statusCheck);

        int fetchDeleteVehicleDtosPageNoForRenewal(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, int pageSize);

        int fetchDeleteVehicleDtosPageNo(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, int pageSize, string[] regstatus);

        List<FleetVehicleDto> fetchFleetVehicleDetails(int accountNbr,
            short fltNbr, short fltExpYear, short fltExpMonth);

        List<DeleteVehicleDto> fetchDeleteVehicleDtoInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, string[] srvcTypes);

        List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
           short supNbr, bool deleted, string unitNbr, string vin, string plateNbr);
        int fetchDeleteVehicleDtosPageNoFOSO(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, int pageSize);

        List<DeleteVehicleDto> fetchDeleteVehicleDtosForFOSO(string SortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
            short supNbr, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr);

        int getTotalPowerUnits(short year, string fleetType);
        int getTPUForAccByCounty(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, string[] bodyStyle);
        /// <summary>
        /// fleetExpMonth precedes fleetExpYear here, the reverse of most members; both are short,
        /// so a swap compiles silently.
        /// </summary>
        DataSet commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, string vinId, string plateNbr, string titleNbr,
     string unitNo, string vehStatus, int currentindex, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int count, ref int totalCount, int systemVIN);


        List<FleetVehicleDto> fetchfleetVehSuppDtosbyVehIdForPrePass(int vehId);
        /// <summary>
        /// toExpYear precedes fromExpYear; both are short, so reversed arguments compile.
        /// </summary>
        Utility.Standard.Dto.IRP.FleetVehicleDto[] getVehicleDetailForAuditReport(int accountNbr,
                            short fleetNbr, short fleetExpMm, short toExpYear, short fromExpYear);

        DataSet commonSearchVehicleUsdotInq(int accountNo,
                          int usdotNbr,
                          short fleetNo,
                          short fleetExpYear,
                          short fleetExpMnth,
                          string vinId,
                          string plateNbr,
                          string titleNbr,
                          string unitNo,
                          string vehStatus,
                          string fuelType,
                          int currentindex,
                          string sortExpression,
                          Utility.Standard.Vo.Enterprise.SortDirection SortDirection,
                          int count, ref int totalCount, string fleetType);

        /// <summary>
        /// Overloads the array-returning method above: five int values or integer literals reach
        /// this one, while an int followed by four short-typed values binds to that overload.
        /// </summary>
        List<AuditReportVO> getVehicleDetailForAuditReport(int SampleId, int L_limit, int M_limit, int S_limit, int noOfSampleVehicle);
        Utility.Standard.Dto.IRP.FleetVehicleDto getMaximumExpirationFleetVehicleForGivenPlate(int accountNbr, string plateNbr);
        /// <summary>
        /// Identical parameters to the Intrastate variant below; only the method name separates the
        /// two.
        /// </summary>
        List<FleetVehicleDto> fetchNonRenewedFleetVehiclesForCVW(short fleetExpYear, short fleetExpMonth, bool isBaseline);

        List<FleetVehicleDto> fetchNonRenewedFleetVehiclesForCVWIntrastate(short fleetExpYear, short fleetExpMonth, bool isBaseline);
        DataSet getVehicleInquiryForDOJService(string vin, string plate_no, string usdot_no, string name);

        /// <summary>
        /// Six consecutive shorts, with the range's upper bound toFleetExpCCYY before
        /// fromFleetExpCCYY; a misordered call still compiles.
        /// </summary>
        DataSet GetVehicleOfAccountForParticularStatus(int accountNo, short toFleetExpCCYY, short fromFleetExpCCYY, short fleetNbr, short flExpYear, short flExpMonth, short suppNbr, String fleetVehStatus, string regID, string[] statues);

        /// <summary>
        /// Gets the fleetvehicle for a given plate number.
        /// </summary>
        /// <param name="plateNbr">The plate number.</param>
        /// <returns>FleetVehicle Dto</returns>
        FleetVehicleDto getFleetVehicleForGivenPlate(string plateNbr);

        /// <summary>
        /// Gets the VIN for vina checks.
        /// </summary>
        /// <param name="accountNo">The account no.</param>
        /// <param name="fltExpYear">The FLT expire year.</param>
        /// <returns></returns>
        List<FleetVehicleDto> getVINForVINAChecks(int accountNo, short fltExpYear);

        /// <summary>
        /// Returns a short, so the count it carries cannot exceed 32767.
        /// </summary>
        short getNoOfActiveVehicles(int accountNbr, short fltNbr, short fltExpYear, string[] bodyStyle);
    }
}
