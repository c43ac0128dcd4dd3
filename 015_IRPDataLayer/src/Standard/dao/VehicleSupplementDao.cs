/*
 * Declares, as an interface with no method bodies, the data-access operations for vehicle
 * supplement records, so all behavior lives in whichever class implements it. Most methods find
 * rows by the same leading key: an int account number, then short fleet number, fleet expiration
 * year and month, and often a short supplement number. Many then narrow by a vehicle id, VIN,
 * plate, unit or title string. Results come back as single DTOs, DTO arrays or lists, ADO.NET
 * DataSet or DataTable objects for paged grids, or int and bool counts. Paged queries usually pass
 * a total back through a ref int, and many have a companion count method that takes the same
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.DaoMethodSearch;
using Utility.Standard.Dto.Mobile;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Because none of these members has a body, adding a signature here forces every implementing
    /// class to add a matching member, and removing one breaks callers that reach the
    /// implementation through this interface type.
    /// </summary>
    public interface VehicleSupplementDao
    {
        /// <summary>
        /// Returns nothing, so a failed insert can reach the caller only as an exception or through
        /// changes made to the passed DTO.
        /// </summary>
        void insertVehicleSupplement(VehicleSupplementDto vehicleSupplementDto);
        /// <summary>
        /// Takes the full key plus a vehicle id and returns one DTO. An overload with the same key
        /// replaces the vehicle id with a parameter string and a parameterType string, and the
        /// compiler picks between them by the type of the sixth argument.
        /// </summary>
        VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
        /// <summary>
        /// Takes the same five-part key as the other methods, in the same order, even though its
        /// parameter names use underscores.
        /// </summary>
        VehicleSupplementDto[] getVehicleSupplementFor(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_no);
        /// <summary>
        /// An overload with the same name drops supp_no. A call with five arguments binds to that
        /// overload, and a call with six binds here.
        /// </summary>
        VehicleSupplementDto[] getVehicleSupplementForWGT(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_no, int wgtGrpNbr);
        VehicleSupplementDto[] getDocuTrackingDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Returns nothing, so callers get no count of removed rows from this contract.
        /// </summary>
        void removeVehicleSuppDetail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
        /// <summary>
        /// Shares its name with two overloads. The one that adds a string[] of service types
        /// returns a List rather than an array, and the one that adds pageNo, pageSize and ref
        /// totalCount returns an array.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// This is the paged form. A separate overload takes the bare five-part key with no paging,
        /// and fetchVehicleSuppDetailsForCredentialsCount takes that same bare key and returns an
        /// int.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentials(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int pageindex, int pagesize);
        VehicleSupplementDto[] fetchVehicleSuppDetailsForRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Takes a fleet expiration year but no month, unlike most keyed methods here. The caller
        /// must assign totalCount before the call because it is a ref argument. For example, int
        /// total = 0; then a call with currentindex 0, count 25 and ref total leaves total holding
        /// whatever the implementation wrote. commonSearchVehicleSuppCountForInquiry takes the same
        /// nine leading filters with no paging.
        /// </summary>
        DataSet commonSearchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, string vinId, string plateNbr, string titleNbr, string unitNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        void updateVehSupp(VehicleSupplementDto vehicleSupplementDto);
        /// <summary>
        /// Returns only a yes or no for the key and does not return the matching rows.
        /// </summary>
        bool vehSuppExists(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);
        int fetchVehicleSuppCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Has the same key as fetchVehicleSuppCount, plus a bool that selects between two vehicle
        /// categories.
        /// </summary>
        int fetchVehicleSuppCountByType(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, bool isPowerUnit);
        int fetchVehicleSuppCountExceptDEV(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        int fetchVehicleSuppCountForAddedVehicleRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        VehicleSupplementDto[] fetchForCredencialAssignment(int accNo, short fltNo, short flExpCcYy, short fltExpMm, short suppNo);
        /// <summary>
        /// DateTime is a value type, so this cannot return null. Any "not found" result must be
        /// some DateTime value chosen by the implementation.
        /// </summary>
        DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId);
        VehicleSupplementDto getVehicleSupplementDetailsFtf(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);
        VehicleSupplementDto prevVehSupDtoForWtGrpNoRenewal(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehid, int seqNo);
        /// <summary>
        /// Takes every key part as int, unlike the short keys elsewhere. Short values widen to int
        /// implicitly and can be passed straight in. An int value passed the other way, into a
        /// short parameter, needs an explicit cast unless it is an in-range constant.
        /// </summary>
        int fetchDualRenewalStatusForAddVehicle(int account_nbr, int fl_nbr, int fl_exp_ccyy, int veh_id);
        bool isVehicleFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int vehId);
        bool isWeightGroupFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int weightGroupNbr);
        bool isAnyVehicleFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Takes both the current key and an old fleet number, year and month, and returns a short
        /// supplement number rather than a DTO.
        /// </summary>
        short fetchOldFleetSuppmentNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, short oldFleetNumber, short oldFleetExpYear, short oldFleetExpMonth);
        VehicleSupplementDto[] getVehiclesForTransmittal(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo);
        VehicleSupplementDto[] fetchForAudit(int accNo, short fltNo, short flExpCcYy, short fltExpMm);
        /// <summary>
        /// Returns typed DTOs. searchVehSupp takes a similar filter set plus a weight group number
        /// but returns a DataSet.
        /// </summary>
        VehicleSupplementDto[] searchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr);
        DataSet searchVehSupp(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMnt, int wgtGrpNbr, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr);
        /// <summary>
        /// This overload takes five arguments. The other overload with this name adds a second
        /// short year, so a six-argument call such as (acct, fleet, fromYr, toYr, month, veh) binds
        /// to that one.
        /// </summary>
        DateTime getDeleteDateForAudit(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId);
        DateTime getAddedDateForAudit(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId);
        /// <summary>
        /// Here the two short years are named as a mile period range, and the expiration month
        /// follows them.
        /// </summary>
        DateTime getDeleteDateForAudit(int accountNo, short fleetNo, short milePeriodFromYear, short milePeriodToYear, short fleetExpMonth, int vehId);
        int dualYearVehicleFoundInNextYear(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo);
        /// <summary>
        /// This is the only keyed lookup here that also takes a long transaction id.
        /// </summary>
        VehicleSupplementDto getFromVehicleSupplementDetailsAXV(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, long transId);
        /// <summary>
        /// The paging arguments come in the order sortExpression, sortDirection, currentIndex,
        /// count, ref totalCount, which differs from commonSearchVehicleSupp, where currentindex
        /// comes first. Because a string and an int swapped by mistake do not convert, a call
        /// written in the wrong order fails to compile.
        /// </summary>
        DataSet checkDocuTrackingDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
        /// <summary>
        /// An overload with this name leaves out seqNo. Calls with seven arguments bind here, and
        /// calls with six bind to that overload.
        /// </summary>
        VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid, int seqNo);
        VehicleSupplementDto[] searchVehicleSuppForPrintAll(int accountNo, short fleetNo, short fleetExpYear, short suppNo);
        /// <summary>
        /// Shares its name with three overloads. One takes a VIN string instead of the vehicle id.
        /// One adds service-type and excluded-status arrays after the vehicle id. One takes only
        /// type and status arrays and returns an array. A literal null as the fifth of five
        /// arguments binds to the VIN form, because int cannot take null.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);
        /// <summary>
        /// Has the same parameters as the five-argument max-supplement lookup but a separate name,
        /// so callers pick it by name rather than by overload resolution.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);
        VehicleSupplementDto[] fetchDeletedVehicleSuppDetailsForRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// An overload takes a VIN string instead of the int vehicle id. Both return a List.
        /// </summary>
        List<VehicleSupplementDto> vehicleExistsInFutureSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehicleId);
        VehicleSupplementDto getVehicleSuppByVinId(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string vinId);
        VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid);
        /// <summary>
        /// This overload adds a list of service type indicators and two flag strings to the
        /// five-part key. The five-argument overload takes the key alone.
        /// </summary>
        int fetchVehicleSuppCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, List<string> SrvcTypeInd, string plateFlag, string stickerFlag);
        /// <summary>
        /// For calls made through this interface type, the defaults written here apply: TaType
        /// becomes an empty string and isInternal becomes true. C# takes default values from the
        /// static type at the call site, so defaults declared on the implementing class apply only
        /// to calls made through that class type. Unlike its count and List counterparts, this
        /// overload takes no expiration month.
        /// </summary>
        DataSet fetchvehiclesupplementforreprintTA(int CurrentIndex, 
                                                          int BlockSize, 
                                                          string SortExpression, 
                                                          SortDirection SortDirection, 
                                                          int accountNo, 
                                                          short fleetNo, 
                                                          short fleetExpYear, 
                                                          short suppNo, 
                                                          string vinId, 
                                                          string plateNbr, 
                                                          string unitNbr,
                                                          string TaType="",
                                                          bool isInternal=true);
        /// <summary>
        /// Like its count and List counterparts, this takes no fleet expiration month.
        /// </summary>
        DataSet fetchvehiclesupplementforreprintprerenewalTA(int CurrentIndex, 
                                                             int BlockSize, 
                                                             string SortExpression,
                                                            SortDirection SortDirection,
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short suppNo,
            string vinId,
            string plateNbr,
            string unitNbr);
        /// <summary>
        /// Takes the three string filters in the order vinId, unitno, plateno, which matches
        /// fetchvehiclesupplementforreprintCabcardCount. The two VehicleSelectionDto overloads use
        /// plateno, vinId, unitno instead. Because all three are strings, a call with the order
        /// mixed up still compiles.
        /// </summary>
        DataSet fetchvehiclesupplementforreprintCabcard(int CurrentIndex,
                                                               int BlockSize,
                                                               string SortExpression,
                                                               SortDirection SortDirection,
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMonth,
            short suppNo,
            string vinId,
            string unitno,
            string plateno
            );
        /// <summary>
        /// Has two other overloads with this name. One replaces the VIN with an int vehicle id. The
        /// other takes only the account number, the fleet number and the vehicle id.
        /// </summary>
        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, string vinId);
        /// <summary>
        /// Returns a DataSet filtered by VIN, plate and unit strings on the full five-part key.
        /// </summary>
        DataSet getOldandNewVinData(int accountno,
                                      short fleetno,
                                      short fleetexpyear,
                                      short fleetexpmm,
                                      short suppno,
                                      string vinId,
                                      string plateno,
                                      string unitno);
        /// <summary>
        /// This method and the two after it share one key. Only this one takes a unit number, and
        /// only the DataSet method takes a startIndex and a count.
        /// </summary>
        int fetchVehicleDetailsIndexForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string unitNo);
        int fetchVehicleDetailsCountForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int startIndex, int count);
        int commonSearchVehicleSuppCountForInquiry(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, string vinId, string plateNbr, string titleNbr, string unitNo);
        List<VehicleSupplementDto> fetchActiveVehicleByWgtNo(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, int wgtGroupNo);
        /// <summary>
        /// Takes the same key and string order as the DataSet Cabcard overload, so the two can be
        /// called with one argument list minus the paging values.
        /// </summary>
        int fetchvehiclesupplementforreprintCabcardCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string vinId, string unitno, string plateno);
        /// <summary>
        /// TAType is required here, although it is optional in the DataSet overload. isInternal
        /// defaults to true in both.
        /// </summary>
        int fetchvehiclesupplementforreprintTACount(int accountNo, short fleetNo, short fleetExpYear,short fleetExpMm, short suppNo, string vinId, string plateNbr, string unitNbr, string TAType, bool isInternal=true);
        int fetchvehiclesupplementforreprintprerenewalTACount(int accountNo, short fleetNo, short fleetExpYear, short suppNo, string vinId, string plateNbr, string unitNbr);
        /// <summary>
        /// Takes a date range and a page index and size instead of an account key, and returns
        /// UntitledVehicleDto rather than supplement DTOs.
        /// </summary>
        UntitledVehicleDto[] fetchvehiclesupplementRecordsforNITI(DateTime fromDate, DateTime toDate, int pageindex, int pagesize);
        VehicleSupplementDto getVehicleSupDtoForRefund(int accountNbr, short fltNbr, short fltExpYear, short fltExpMm, short suppNbr, int vehiId);
        /// <summary>
        /// Shares its name with two overloads, and the return type changes with the arguments. The
        /// vehicle-id and VIN-only forms return arrays. The form with a supplement number and a VIN
        /// returns one DTO.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int vehId);
        VehicleSupplementDto[] getBilledRecords(int accountno, short fleetno, short fltexpyear, short flexpmonth, short suppno);
        VehicleSupplementDto[] getDeletedRecords(int accountno, short fleetno, short fltexpyear, short flexpmonth, short suppno);
        VehicleSupplementDto prevVehSupDtoForVehiTransInquiry(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehid, int supNo);
        /// <summary>
        /// Returns a List of int ids and takes no fleet expiration month.
        /// </summary>
        List<int> fetchSrvcTransIdForSupp(int accountNo, short fltNo, short fltExpYear, short suppNo);
        /// <summary>
        /// Returns a List whose elements are themselves DTO arrays, so callers iterate two levels.
        /// </summary>
        List<VehicleSupplementDto[]> fetchVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short suppNo);
        /// <summary>
        /// Takes the first-half supplement number and a string[] of supplement types, which narrows
        /// the rows by type.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsForSecondHalf(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short firstHalfSuppNo, string[] suppTypes);
        VehicleSupplementDto fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short supNo, string vinId);
        int GetVehicleCountBySrvcTypeInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string SrvcTypeInd);
        int getCountOfPowerUnitsForAJU(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// Its count companion takes a weight group and four string filters instead of the month
        /// and the cabCard_F string, so the two take different argument lists.
        /// </summary>
        DataSet searchVehicleSuppForCabCardFail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string cabCard_F, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        int searchVehicleSuppCountForCabCardFail(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, string vinId, string plateNbr, string titleNbr, string unitNo);
        /// <summary>
        /// Looks up by plate and expiration year and month under an account, with no fleet or
        /// supplement number.
        /// </summary>
        VehicleSupplementDto[] getVehicleSupplementForPlateNbr(int accountNbr, string plateNbr, short fleetExpYear, short fleetExpMonth);
        VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string parameter, string parameterType);
        /// <summary>
        /// Four overloads share this name. The one-argument forms split between int and string, so
        /// a short variable passed alone widens to int and binds to the vehicle-id form. In the
        /// two-argument forms, a call like (2020, 5) binds to (short, int), because the constant
        /// 2020 fits in short. A non-constant int year needs a cast.
        /// </summary>
        VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, int vehId);
        VehicleSupplementDto fetchFirstVehSuppDto(int vehId);
        VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string vin);
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, string vin);
        VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, string vin);
        VehicleSupplementDto fetchFirstVehSuppDto(string vin);
        VehicleSupplementDto[] fetchVehicleSuppDetailsByUnitNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        List<VehicleSupplementDto> vehicleExistsInFutureSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string vin);
        List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string[] srvcTypes);
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId, string[] srvcTypes, string[] supStatNotIn);
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrByVEHID(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId);
        /// <summary>
        /// Puts suppNo before accountNo. Because accountNo is int and suppNo is short, an int
        /// variable in the first position will not compile. This overload also returns the total
        /// through a ref int and takes a cabCardIssueDt.
        /// </summary>
        VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(string SortExpression,
            SortDirection SortDirection,
            short suppNo,
            int accountNo,
            short fleetNo,
            short fleetExpCcyy,
            short fleetExpMonth,
            string plateno,
            string vinId,
            string unitno, int PageNo, int BlockSize, ref int totalCount, DateTime cabCardIssueDt);
        /// <summary>
        /// This is the unpaged form. It takes no sort, page or issue-date arguments and no ref
        /// total.
        /// </summary>
        VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(short suppNo,
            int accountNo,
            short fleetNo,
            short fleetExpCcyy,
            short fleetExpMonth,
            string plateno,
            string vinId,
            string unitno);
        /// <summary>
        /// fulllVinCompare defaults to false when omitted through this interface. prefixText is the
        /// only free-text filter.
        /// </summary>
        List<VehicleSelectionDto> fetchWebProcessingSubmitVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string prefixText, bool fulllVinCompare = false);
        List<VehicleSelectionDto> fetchVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize);
        /// <summary>
        /// Counts by user, badge, port and dates with no account key, and the fleet type is passed
        /// as a string.
        /// </summary>
        int FetchVehicleCountForAveSupplement(string CMVFleetType, string userID, string BadgeNumber, string PortLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);
        int FetchSuspendedVehicleCount(string userID, string BadgeNumber, string PortLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);
        /// <summary>
        /// Returns an int and takes unit, VIN and title filters with a page size but no page
        /// number.
        /// </summary>
        int fetchVehicleSelectionDtosPageNo(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string unitNbr, string vin, string titleNbr, int pageSize);
        /// <summary>
        /// The ref count comes before the optional isinternal parameter, so callers that want the
        /// default true can stop after count.
        /// </summary>
        List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintTA(string SortExpression,
            SortDirection SortDirection,
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMm,
            short suppNo,
            string vinId,
            string plateNbr,
            string unitNbr,
            int pageNbr,
            int pageSize,
            string TAType,
            ref int count, bool isinternal = true);
        List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintprerenewalTA(string SortExpression,
            SortDirection SortDirection,
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short suppNo,
            string vinId,
            string plateNbr,
            string unitNbr,
            int pageNbr,
            int pageSize, ref int count);
        VehicleSupplementDto fetchVehicleSuppDetailsByVinIndWithRegId(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int regId, string vinId);
        List<VehicleSupplementDto> fetchVehicleForCensusFail(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
        List<VehicleSupplementDto> fetchVehicleForCarrierSafetyFail(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
        VehicleSupplementDto[] getVehicleSupplementForWGT(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm, int wgtGrpNbr);
        List<VehicleSupplementDto> vehicleExistsInPreviousSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int VehID);
        VehicleSupplementDto fetchVehicleSupplementDetailsWithMaxSuppNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
        VehicleSupplementDto getVehSuppDtoForRefundForWhichSecondHalfNotPaid(int accountNbr, short fltNbr, short fltExpYear, short supNbr, string vinId);
        /// <summary>
        /// Returns a DTO and also writes a short supplement number into SHPSupNbr. The caller must
        /// assign that variable before the call.
        /// </summary>
        VehicleSupplementDto CheckSHPForDEVSup(int accountNbr, short fltNbr, short fltExpYear, short fltExpMnth, short supNbr, ref short SHPSupNbr);
        /// <summary>
        /// Like CheckSHPForDEVSup, this returns both a DTO and a short through a ref parameter,
        /// here SecHalfSupNo.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementDetailsToValidateForSHP(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, ref short SecHalfSupNo);
        /// <summary>
        /// Returns void, so the count comes back only through totalNbr. It takes sort arguments
        /// even though it returns no rows.
        /// </summary>
        void fetchVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, ref int totalNbr);
        VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentials(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        int fetchVehicleSuppDetailsForCredentialsCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// The list and array arguments name values to exclude or to match, alongside the plate and
        /// sticker flag strings.
        /// </summary>
        int fetchVehicleSuppCountInv(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, List<string> notInSrvcTypeInd, string plateFlag, string stickerFlag, string[] bodyType);

        /// <summary>
        /// This and the following report methods return report-specific DTO types rather than
        /// VehicleSupplementDto.
        /// </summary>
        List<GVWReportDto> getGVWFeeReportData(DateTime fromDate, DateTime toDate, string cmvFleetType);
        /// <summary>
        /// The only argument is a short year. There is no account or fleet key.
        /// </summary>
        List<ReinstatementReportDto> getReinstatementReportData(short year);
        VehicleSupplementDto vehicleExistsInPreviousMaxSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehicleId);
        VehicleSupplementDto[] searchVehicleSupplementDtosForCancelVehicle(int accountNbr, short flNbr, short flExpYear, short supNbr, string plateNbr, string vin, string unitNbr);

        UnitStatusReportDto[] fetchDataForUnitStatusReport(int accountNo, short flNbr, short flExpYear, short flExpMm, short supNbr);

        /// <summary>
        /// Takes only a date range.
        /// </summary>
        TearReportDto[] getDataForTearReport(DateTime fromDate, DateTime toDate);
        VehicleSupplementDto[] fetchVehicleSuppDetailsOfNonDeletedVehicles(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Returns an int count for one body style string on the five-part key.
        /// </summary>
        int getCountOnBodyStyle(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNbr, string bodyStyle);

        List<VehicleSupplementDto> fetchVehSuppDtoForSecondHalfSupplement(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short firstHalfSuppNbr);
        VehicleSupplementDto getFromVehicleSupplementDetailsSHP(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);
        int getTotalCountForActivityReport(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// This is the array-returning max-supplement overload, filtered by type and status arrays
        /// with no vehicle id.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, string[] suppTypes, string[] suppStatuses);
        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, int vehId);
        List<VehicleSupplementDto> fetchVehicleForCensusFailByUsdot(int accountNbr, short fltNbr, short fltExpYear, short supNbr);

        /// <summary>
        /// Takes all its criteria in a single VehSuppDaoSearch object rather than as separate
        /// parameters.
        /// </summary>
        List<VehicleSupplementDto> searchVehSuppDtos(VehSuppDaoSearch vehSuppDaoSearch);
        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, int vehId);
        /// <summary>
        /// Takes two supplement numbers on the same fleet key and returns an int.
        /// </summary>
        int fetchVehicleExistInBothSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr1, short supNbr2);
        /// <summary>
        /// Pairs an array of carrier-type or status values with a fieldName string, so the caller
        /// picks the field being matched.
        /// </summary>
        List<VehicleSupplementDto> fetchVehicleForCarrierTypeStatusIntraState(int accountNbr, short fltNbr, short fltExpYear, short supNbr, string[] carrierTypesStatusIntraStateFlag, string fieldName);
        /// <summary>
        /// Takes a fee DTO rather than key parts and returns nothing.
        /// </summary>
        void deleteVehSuppFeeDto(VehicleSuppFeeDto vehSuppFeeDto);
        /// <summary>
        /// Returns a DataSet for a date range, with reportType and officeId strings.
        /// </summary>
        DataSet getVehicleCountByMonth(DateTime fromDate, DateTime toDate, string reportType, string officeId);
        DataSet getTotalVehicleCount(DateTime fromDate, DateTime toDate);
        DataSet getSuppTypeCountByMonth(DateTime fromDate, DateTime toDate, string reportType, string officeId);
        DataSet getTotalSuppTypesCount(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Takes a date range and an office id but no report type.
        /// </summary>
        DataSet getSuppTypeCountByUser(DateTime fromDate, DateTime toDate, string officeId);
        /// <summary>
        /// Searches by VIN, unit and plate under one fleet key with no supplement number.
        /// </summary>
        List<VehicleSelectionDto> searchVehicleByUnitVinPlateAndFleet(int accountNbr, short fltNbr, short fltExpYear, short flExpMonth, string vin, string unitNbr, string plateNbr);
        /// <summary>
        /// Uses the same sort, page and ref total layout as the paged Cabcard selection overload
        /// but has no issue date.
        /// </summary>
        VehicleSelectionDto[] fetchVehicleforReprintFS6T(string SortExpression,
            SortDirection SortDirection,
            short suppNo,
            int accountNo,
            short fleetNo,
            short fleetExpCcyy,
            short fleetExpMonth,
            string plateno,
            string vinId,
            string unitno, int PageNo, int BlockSize, ref int totalCount);
        /// <summary>
        /// Four overloads share this name: this unpaged array form, the DataSet form paged by
        /// CurrentIndex and BlockSize, and the array form that takes startIndex, endIndex and ref
        /// count. The separate count method takes the same key and string order as the DataSet
        /// form.
        /// </summary>
        VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(short suppNo,
            int accountNo,
            short fleetNo,
            short fleetExpCcyy,
            short fleetExpMonth,
            string plateno,
            string vinId,
            string unitno);
        int fetchVehicleforReprintVehiclePermitCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string vinId, string unitno, string plateno);
        DataSet fetchVehicleforReprintVehiclePermit(int CurrentIndex,

                                                              int BlockSize,
                                                              string SortExpression,
                                                              SortDirection SortDirection,
            int accountNo,
            short fleetNo,
            short fleetExpYear,
            short fleetExpMonth,
            short suppNo,
            string vinId,
            string unitno,
            string plateno);
        /// <summary>
        /// Takes its range as startIndex and endIndex rather than a page number and block size, and
        /// reports the total through ref count.
        /// </summary>
        VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count);
        /// <summary>
        /// Uses the same vinId, unitnbr, paltenbr string order as the DataSet MV1MV2 overload. The
        /// array overload uses plateno, vinId, unitno.
        /// </summary>
        int fetchvehiclesupplementforreprintMV1MV2Count(int can, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, string Vinid, string unitnbr, string paltenbr);
        DataSet fetchvehiclesupplementforreprintMV1MV2(int CurrentIndex,
                                                              int BlockSize,
                                                              string SortExpression,
                                                              SortDirection SortDirection,
            int can,
            short Fleetno,
            short FleetExpYear,
            short FleetExpMM,
            short suppno,
            string Vinid,
            string unitnbr,
            string paltenbr);
        VehicleSelectionDto[] fetchvehiclesupplementforreprintMV1MV2(string SortExpression,
            SortDirection SortDirection,
            short suppNo,
            int accountNo,
            short fleetNo,
            short fleetExpCcyy,
            short fleetExpMonth,
            string plateno,
            string vinId,
            string unitno, int PageNo, int BlockSize, ref int totalCount, DateTime cabCardIssueDt);

        /// <summary>
        /// Takes suppNo as int, so short supplement numbers widen into it without a cast.
        /// </summary>
        int GetCountVehicle(int accountNo, short flNbr, short flExpyr, short flExpMnth, int suppNo);
        /// <summary>
        /// Looks up by vehicle id and a sequence number with no supplement number.
        /// </summary>
        VehicleSupplementDto getVehicleSupplementDetailsWithSeqNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId, int seqNbr);
        /// <summary>
        /// This and the next method take no expiration month, unlike checkDocuTrackingDetails.
        /// </summary>
        DataSet checkDocuTrackingDetailsForSuppDoc(int accountNo, short fleetNo, short fleetExpYear, short suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
        DataSet checkDocuTrackingDetailsForFleetDoc(int accountNo, short fleetNo, short fleetExpYear, short suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
        void updateVehicleForTear(VehicleSupplementDto vehSuppDto);
        List<VehicleSupplementDto> fetchVehSuppDtosbyVehIdForPrePass(int vehId);
        DataSet generateUserDetailReport(DateTime InventoryDate, string UserId, string officeLocation);
        /// <summary>
        /// This method and the two after it take the same fleet key and unit, VIN and plate
        /// filters. This one returns rows, the page-number method returns an int, and the count
        /// method returns void and writes totalNbr.
        /// </summary>
        List<VehicleSelectionDto> fetchFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string unitNO, string vin, string plateNo, ref int totalCount);
        int getPageNoFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string unitNO, string vin, string plateNo, ref int totalCount);
        void fetchFleetVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, ref int totalNbr, string unitNO, string vin, string plateNo);
        VehicleSupplementDto getVehicleSupplementDetailsPrevSupp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);
        int GetVehicleCountBySrvcTypeIndForAllVeh(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string SrvcTypeInd);
        VehicleSupplementDto[] getVehicleSupplementAccordingToFleet(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm);
        /// <summary>
        /// Returns a single DataTable rather than a DataSet and takes a char addType.
        /// </summary>
        DataTable getVehiclesDetailForMOVRS(DateTime paymentDate,char addType);
        DataSet getDsForVehicleTransactionInquiry(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo, string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, string supplementType);
        /// <summary>
        /// Has the same full parameter list as getDsForVehicleTransactionInquiry, including paging
        /// and ref totalCount, but returns an int.
        /// </summary>
        int getDsForVehicleTransactionInquiryCount(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo, string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, string supplementType);
        DataSet getFleetVehiclesDetailForGVWGraterthan(short FleetExpirationYear, short FleetExpirationMonth, string FleetType);
        /// <summary>
        /// This method and the two after it take an old expiration year and month plus a VIN. Only
        /// the first leaves out the fleet number.
        /// </summary>
        List<VehicleSupplementDto> fetchVehSuppDtosForCheckAddVehRenewal(int accountNbr, short oldFlExpYear, short oldFlExpMonth, string vin);
        List<VehicleSupplementDto> fetchVehSuppDtosForCheckAddVehRenewalStarted(int accountNbr, short flNbr, short oldFlExpYear, short oldFlExpMonth, string vin);
        List<VehicleSupplementDto> fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal(int accountNbr, short flNbr, short oldFlExpYear, short oldFlExpMonth, string vin);
        VehicleSupplementDto fetchPrevVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId, string[] srvcTypes);
        VehicleSupplementDto fetchVehicleSuppDtoInWhichplateWasFirstTimeAssigned(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string plateNo);
        /// <summary>
        /// Returns a decimal and takes the key parts as int rather than short, with no expiration
        /// month.
        /// </summary>
        decimal getTotalCountyCreditConsume(int accountNbr, int fltNbr, int fltExpYear,int supNbr,string vin);
        VehicleSupplementDto[] fetchVehicleSuppDetailsWithoutSuppNo(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// Takes fleetExpMonth then suppNo in the usual key order, unlike the Cabcard selection
        /// overloads, which put suppNo first.
        /// </summary>
        VehicleSelectionDto[] fetchvehiclesupplementforReprintDeleteVehicleLetter(string SortExpression,
                                                                                  SortDirection SortDirection,
                                                                               int accountNo,
                                                                               short fleetNo,
                                                                               short fleetExpCcyy,
                                                                                short fleetExpMonth,
                                                                                short suppNo,
                                                                                string plateno,
                                                                                string vinId,
                                                                                string unitno,
                                                                                DateTime LetterIssueDt,
                                                                                int PageNo,
                                                                                int BlockSize,
                                                                                ref int totalCount);
        /// <summary>
        /// Returns a non-nullable DateTime for a VIN on the full key.
        /// </summary>
        DateTime getRegistrationStartDate(int accountNbr, short flNbr, short fleetYear, short fleetMonth, short supNbr, string vinId);
        VehicleSupplementDto fetchVehicleSupplementisPaidSupplementFoundForVehicle(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);

        /// <summary>
        /// Takes the account number as a string, the only such method here, and returns Credential
        /// objects over an int year range.
        /// </summary>
        List<Credential> GetCabCardTAForAccount(string accountNbr, string platNo, string unitNo, string vin, string ta, int fromYear, int toYear);
        VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentialsAllVehicles(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

        DataSet fetchVehicleSuppDetailsForRenewalDS(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Returns its total through allTablesCount and takes the sort expression last, after the
        /// count.
        /// </summary>
        DataSet fetchVehicleDataForAuditDS(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount);

        /// <summary>
        /// Looks up by a permit number string alone, with no account key.
        /// </summary>
        VehicleSupplementDto getVehSupDetailsByPermitNbr(string permitNbr);

        /// <summary>
        /// Like the permit lookup, this uses only a county plate string.
        /// </summary>
        VehicleSupplementDto getVehSupDetailsByCntyPlateNbr(string cntyPlateNbr);
        DataSet fetchVehicleDataForIntrastateRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short supNbr, int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount);
        /// <summary>
        /// Filters by a weight group and a list of fuel type strings.
        /// </summary>
        List<VehicleSupplementDto> fetchVehSuppDtosbyVehIdForNJFees(int accountNbr, short flNbr, short fleetYear, short fleetMonth, int WeightGroupNbr, List<string> fuelTypes);
        int getVehicleCountByRegStatus(int accountNbr, string regStatusCd);

        VehicleSupplementDto[] fetchVehicleACTSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

        /// <summary>
        /// This is the paged array overload of fetchVehicleSuppDetails. The caller must assign
        /// totalCount before passing it by ref.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNo, int pageSize, ref int totalCount);
    }
}
