/*
 * Declares a contract of vehicle query, count, fee and validation operations, with no state and no
 * required call order of its own. Most members are keyed by the same group of values: an int
 * account number, then short fleet number, fleet expiration year and month, and supplement number.
 * They return DTOs, arrays, lists, ADO.NET DataSet or DataTable objects, counts, or AppErrors
 * results. Search and reprint members that page their results report totals back through ref int
 * parameters, and a few also report a timeout through an out bool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Interface members are implicitly public, and any implementing class must supply every
    /// member, including each overload. Callers that hold this interface type see only these
    /// signatures. Many parameters are short and sit next to each other, and a few members take the
    /// expiration month before the year. Swapped arguments of the same type still compile, so
    /// callers must match each member's own parameter order.
    /// </summary>
    public interface IVehicleQueryService
    {
        /// <summary>
        /// Takes expiration year then month, then the supplement number. It returns an array, so an
        /// empty result can be a zero-length array rather than null, depending on the
        /// implementation.
        /// </summary>
        WeightGroupDto[] fetchWeightGroupNo(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Takes no parameters, so any difference between results comes only from the
        /// implementation's own state or data source, not from the caller.
        /// </summary>
        int fetchVehicleId();
        /// <summary>
        /// Returns a plain int, which cannot be null. An implementation with nothing to sum must
        /// return some int or throw.
        /// </summary>
        int getSumOfMileage(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Like fetchVehicleId, it takes no input, so the caller cannot influence the value
        /// returned.
        /// </summary>
        int fetchRegId();
        /// <summary>
        /// This is one of four fetchVehicleDetails overloads. This one is chosen only when a single
        /// string argument is passed, and the others are picked by argument count and type.
        /// </summary>
        VehicleDto fetchVehicleDetails(String vinId);
        /// <summary>
        /// Takes suppNo as int, while most members here take the supplement number as short. A
        /// short variable still converts implicitly, but an int from this call can't be passed back
        /// to short parameters without a cast.
        /// </summary>
        VehicleDto fetchVehicleDetailsRwc(int accountNo, short fltNo, short fltExpYy, short fltExpMm, int suppNo, int vehId);
        /// <summary>
        /// Takes the vehicle year as a string, while other members carry years as short, so callers
        /// must convert the year before calling.
        /// </summary>
        decimal fetchFactoryPrice(string bodyStyle, string vehicleYear, short axles_Q, int unladenWeight);
        /// <summary>
        /// DateTime is a value type, so this member cannot signal "not found" with null. An
        /// implementation must return some DateTime value, such as a default, or throw.
        /// </summary>
        DateTime getSuppEffDate(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Takes the fleet key without a supplement number, so the result depends only on account,
        /// fleet number, expiration year and expiration month.
        /// </summary>
        FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm);
        /// <summary>
        /// Adds a vehicle id after the full five-part supplement key, which narrows the single
        /// returned DTO to one vehicle within that supplement.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);

        /// <summary>
        /// The string array of service types is passed by reference to the array. An implementation
        /// can therefore read or change its elements, and the caller would see those changes.
        /// </summary>
        VehicleSupplementDto fetchPrevVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId, String[] srvcTypes);

        /// <summary>
        /// Unlike fetchVehicleSupplementDetails, it takes no supplement number. The vehicle id
        /// directly follows the expiration month.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementDetailsFtf(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);
        /// <summary>
        /// Returns an array for the five-part key, not a single DTO, so callers must handle zero,
        /// one or many entries.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSupplementDetailsRenewal(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);
        VehicleSupplementDto[] fetchDocumentTrackingDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// This fetchVehicleDetails overload takes one int. A short or byte argument also binds
        /// here through implicit widening, because no other single-int overload exists.
        /// </summary>
        VehicleDto fetchVehicleDetails(int vehicleId);
        RegistrantDto fetchRegistrantDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId);

        /// <summary>
        /// Returns an array over the five-part key, with the month parameter named fleetExpMm and
        /// placed after the year.
        /// </summary>
        RegistrantDto[] fetchRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo);

        /// <summary>
        /// Takes only a vehicle id, so the returned int depends on that id and on the
        /// implementation's data. Nothing here ties it to a supplement.
        /// </summary>
        int getNextSeqNoInVehID(int vehId);
        VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Receives the whole FleetVehicleDto as input and returns only a Boolean, so the caller
        /// gets no detail beyond true or false.
        /// </summary>
        Boolean fetchFleetVehicle(FleetVehicleDto fleetVehicleDto);
        /// <summary>
        /// totalCount is ref: the caller must pass an assigned int variable, and the implementation
        /// can overwrite it. checkCurrentMonthYear defaults to false. When the call goes through
        /// this interface, C# uses this declared default, not any default on the implementing
        /// method. The default is also copied into each call site at compile time, so changing it
        /// means rebuilding the callers.
        /// </summary>
        DataSet commonSearchVehicle(int accountNo, int usdotNbr, short fleetNo, short fleetExpYear, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, string fuelType, string MCSIP, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string fleetType, bool checkCurrentMonthYear = false);
        /// <summary>
        /// The caller passes the reference date explicitly, so results can differ between two calls
        /// made with different CurrentDate values.
        /// </summary>
        DataSet fetchAllvehiclesByAccount(int accountNo, String RegStauts, DateTime CurrentDate);
        /// <summary>
        /// Takes supplement number after VIN, plate and unit strings, not after the month as most
        /// members do. totalCount is ref and is written back to the caller.
        /// </summary>
        DataSet commonSearchTA(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMM, String vinId, String plateNbr, String unitNo, short suppno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string fleetType);
        /// <summary>
        /// Searches by plate and title strings alone, with no account or fleet key, and returns an
        /// array of registrants.
        /// </summary>
        RegistrantDto[] CommonSearchVehicleReg(string plateNbr, string titleNbr);
        VehicleDto fetchVehicleDetails(int copyFromVehId, int copyFromSeqNbr);
        RegistrantDto fetchRegistrantDetails(int regId);

        /// <summary>
        /// Takes the registrant id first and then a fleet key without a supplement number, followed
        /// by the vehicle id.
        /// </summary>
        RegistrantDto fetchPrevRegistrantDetails(int regId, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId);

        /// <summary>
        /// Takes only a vehicle id and returns a registrant DTO, so there is no fleet or supplement
        /// context in the call.
        /// </summary>
        RegistrantDto registrationCheck(int vehicleId);
        /// <summary>
        /// Returns a DateTime value type, so a missing date cannot come back as null.
        /// </summary>
        DateTime getDeleteDateForInstallment(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehId);
        /// <summary>
        /// Returns Boolean, which is the same type as bool. The result can only answer yes or no
        /// for the five-part key.
        /// </summary>
        Boolean vehSuppExists(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);

        AppErrors validate(VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, SessionContext SessionContext, string updateFlag, string path);
        /// <summary>
        /// Takes the fleet DTO last, after the session context, unlike validate, which takes
        /// update-flag and path strings.
        /// </summary>
        AppErrors validateExistingPlate(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, FleetDto fleetDto);

        AppErrors validate(OldVehicleDto oldVehicleDto, VehicleDto vehicleDtoNew, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, SessionContext SessionContext, string updateFlag, string path);

        int getVehiclesCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Has the same parameter list and return type as getVehiclesCount. The compiler won't
        /// catch a call to the wrong one of the two.
        /// </summary>
        int getVehiclesCountExceptDEV(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);

        /// <summary>
        /// Takes no account or fleet key. It is keyed by fleet-type, user, badge and port strings
        /// plus three dates.
        /// </summary>
        int FetchVehicleCountForAveSupplement(string CMVFleetType, string userID, string badgeNumber, string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);

        /// <summary>
        /// Same shape as FetchVehicleCountForAveSupplement minus the fleet-type string. The three
        /// DateTime values are positional, so their order must match the declaration.
        /// </summary>
        int FetchSuspendedVehicleCount(string userID, string badgeNumber, string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);

        /// <summary>
        /// The outstanding flag comes before the sort and paging arguments. totalCount is ref and
        /// is written back.
        /// </summary>
        DataSet checkDocuTrackingDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, bool outstanding, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);

        /// <summary>
        /// Takes expiration month before year, the opposite of most members here. Both are short,
        /// so swapped arguments compile silently. The result is a List of KeyValuePair, not a
        /// Dictionary, which keeps order and permits duplicate int keys.
        /// </summary>
        List<KeyValuePair<int, Decimal[]>> fetchUnitFeesDue(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo);

        VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid, int seqNo);

        /// <summary>
        /// Takes unit, VIN and tag strings after the five-part key and returns only a Boolean.
        /// </summary>
        Boolean isDeleted(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string unitNo, string vin, string tag);

        /// <summary>
        /// forAxvOnly defaults to false, and through this interface that declared default applies
        /// and is compiled into each call site. The list of search parameters is passed by
        /// reference, so an implementation could change it.
        /// </summary>
        RegistrantDto fetchActiveRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, List<string> Searchparameters, string Searchflags, bool forAxvOnly = false);
        /// <summary>
        /// Has the same parameters as fetchActiveRegDetails apart from the optional forAxvOnly
        /// flag.
        /// </summary>
        RegistrantDto fetchActiveRegDetailsRenewal(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, List<string> Searchparameters, string Searchflags);
        
        /// <summary>
        /// Takes the key without a supplement number and a single search value, with its kind given
        /// by the searchType string.
        /// </summary>
        RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, string paramValue, string searchType);

        DateTime getVehicleSupplementEffDate(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);

        /// <summary>
        /// A single SupplementDto argument selects this overload. Both overloads return DateTime,
        /// which cannot be null.
        /// </summary>
        DateTime getVehicleSupplementEffDate(SupplementDto supplementDto);


        OldVehicleDto[] getActiveVehiclesListForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string unitNoOld, string vinOld, string tag, string flag);

        /// <summary>
        /// The flag is a char here, so callers pass a character literal such as 'x', not a string.
        /// </summary>
        OldVehicleDto getActiveVehicleForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string paramValue, char flag);

        /// <summary>
        /// Returns an array over the five-part key. Callers must handle an empty or null array
        /// according to the implementation.
        /// </summary>
        VehicleSupplementDto[] getVehiclesForTransmittal(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo);

        /// <summary>
        /// Adds the vehicle id after the five-part key and returns only a Boolean.
        /// </summary>
        Boolean isVehicleFoundInPreviousOpenSupp(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int vehId);

        /// <summary>
        /// The month parameter is named fltExpMm, and the four search strings follow the supplement
        /// number.
        /// </summary>
        VehicleSupplementDto[] searchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr);

        /// <summary>
        /// Takes the weight-group number as int, placed between the expiration month and the
        /// supplement number, which differs from searchVehicleSupp's order.
        /// </summary>
        DataSet searchVehSupp(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMnt, int wgtGrpNbr, short suppNo, string vinId, string plateNbr, string unitNbr, string titleNbr);

        /// <summary>
        /// Takes only the session context, so everything the implementation uses must come from
        /// that object.
        /// </summary>
        int fetchVehicleSuppCountForAddedVehicleRenewal(SessionContext SessionContext);
       
        /// <summary>
        /// Keyed by the fleet key plus vehicle id, with no supplement number.
        /// </summary>
        FleetVehicleDto getFleetVehicleDetail(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId);

        /// <summary>
        /// Takes a long transaction id after the vehicle id. This is the only long parameter in the
        /// interface.
        /// </summary>
        VehicleSupplementDto getFromVehicleSupplementDetailsAXV(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, long transId);
        /// <summary>
        /// Has the same parameter list and return type as getFleetVehicleDetail. The compiler
        /// cannot tell a call to one from a call to the other.
        /// </summary>
        FleetVehicleDto get(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, int vehId);
       
        /// <summary>
        /// Takes the search strings after the supplement number and has no title-number filter,
        /// unlike several other searches.
        /// </summary>
        SearchVehicleDto[] searchDeletedVehicle(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, short suppNo, string vinId, string plateNbr, string unitNbr); 

        /// <summary>
        /// Returns an array of VehicleDto for the five-part key, not a count, despite returning
        /// vehicles.
        /// </summary>
        VehicleDto[] fetchNoOfVehicles(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);

        /// <summary>
        /// Takes expiration month before year, like fetchUnitFeesDue. The showDeleteVehicleCredit
        /// Boolean is the last argument. The List of KeyValuePair keeps order and allows repeated
        /// string keys.
        /// </summary>
        List<KeyValuePair<String, Decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo, String baseJuris, int vehID, Boolean showDeleteVehicleCredit);

        /// <summary>
        /// Parameterless, so it returns the same kind of array for every caller, based only on the
        /// implementation's data.
        /// </summary>
        PrismcensusvehicleDto[] getAllActiveVehiclesForSafetyCheck();
        /// <summary>
        /// Returns a Decimal, which is the same type as decimal and cannot be null.
        /// </summary>
        Decimal getDeletedvehCredit(int accountNo, short fltNo, short fltExpYear, short fltExpMnth, short suppNo);

        VehicleFeeDto[] getVehiclesFees(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo);
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, int vehicleId);

        /// <summary>
        /// Has the same parameter list as the int overload of fetchVehicleSupplementWithMaxSupNbr.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, int vehicleId);

        /// <summary>
        /// Takes the flag as a char after the unit number. The result is an array, not the single
        /// DTO returned by fetchActiveRegDetails.
        /// </summary>
        RegistrantDto[] fetchActiveRegDetailsMultiple(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, String unitNbr, char flag);

        /// <summary>
        /// Registration statuses come in as a string array that the implementation receives by
        /// reference.
        /// </summary>
        List<VehicleSelectionDto> fetchActiveVehciles(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, String vehicleInput, String inputType, String[] regstatus);
        /// <summary>
        /// Unlike fetchActiveVehciles, it takes no supplement number and no status array.
        /// </summary>
        List<VehicleSelectionDto> fetchActiveVehcilesForRenewal(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, String vehicleInput, String inputType);

        /// <summary>
        /// Keyed only by VIN, with no account or year, and returns Boolean.
        /// </summary>
        Boolean isVehicleRegistered(string vin);

        List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(string SortExpression, SortDirection SortDirection,
                                                                          int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                                          bool deleted, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr);
        /// <summary>
        /// Returns an array over the five-part key.
        /// </summary>
        VehicleSupplementDto[] fetchDeletedVehicleSuppDetailsForRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Returns a List, so an implementation can return an empty list rather than null.
        /// </summary>
        List<VehicleSupplementDto> vehicleExistsInFutureSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehicleId);

        BaseVehFeesDto getBaseVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr);
        VehicleSupplementDto fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string vinId);

        VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid);
        List<DeleteVehicleDto> fetchDeleteVehicleDtosInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, string[] srvcTypes, int pageNbr, int pageSize, ref int totalNbr);
        /// <summary>
        /// Takes the VIN as a string plus an int effective year and month.
        /// </summary>
        FleetVehicleDto vehicleRegisteredInAnotherAccount(int accountNo, string vinId, int vehicleEffectiveYear, int vehicleEffectiveMonth);
        FleetVehicleDto vehicleRegisteredInIrp(int vinId, int fltExpYear);
        FleetVehicleDto vehicleRegisteredInIrp(int accountNo, int vinId, int fltExpYear);
        /// <summary>
        /// This overload adds a service-type list and plate and sticker flag strings. The
        /// SrvcTypeInd List is passed by reference.
        /// </summary>
        int getVehiclesCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, List<string> SrvcTypeInd, string plateFlag, String stickerFlag);
        /// <summary>
        /// isTimeOut is out, so the implementation must assign it before returning normally and the
        /// caller need not initialize it. totalCount is ref and must be assigned before the call.
        /// </summary>
        DataSet fetchvehiclesupplementforreprintCabcard(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                        int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid,
                                                        string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime);
       /// <summary>
       /// Adds two optional parameters, TaType defaulting to an empty string and isInternal
       /// defaulting to true. Through this interface, those declared defaults are compiled into
       /// callers.
       /// </summary>
       DataSet fetchvehiclesupplementforreprintTA(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                      int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid,
                                                      string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, string TaType = "", bool isInternal = true);
        /// <summary>
        /// Has the same parameter list as fetchvehiclesupplementforreprintCabcard's DataSet
        /// overload, including the out isTimeOut and ref totalCount.
        /// </summary>
        DataSet fetchvehiclesupplementforreprintprerenewalTA(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                    int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid,
                                                    string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime);
        /// <summary>
        /// Returns a decimal for the five-part key.
        /// </summary>
        decimal getBaseVehiclesSecondHalfFees(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo);

        /// <summary>
        /// Takes year before month here, unlike getJurisFees. The trailing suppType string and
        /// vehicle id narrow the fee list.
        /// </summary>
        List<KeyValuePair<String, Decimal[]>> getFeeByVehId(int clientNo, short fltNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId, String suppType);

        /// <summary>
        /// Keyed only by plate number.
        /// </summary>
        VehiclebyplateDto getVehiclebyPlate(string plateno);

        /// <summary>
        /// Takes its flag as a char, like fetchActiveRegDetailsMultiple, which has the same
        /// parameter list but returns an array.
        /// </summary>
        RegistrantDto fetchRegDetailsForAXVinRenewal(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, String unitNbr, char flag);
        /// <summary>
        /// Returns a DataSet filtered by the five-part key plus VIN, plate and unit strings.
        /// </summary>
        DataSet getOldandNewVinData(int accountno, short fleetno, short fleetexpyear, short fleetexpmm, short suppno, string vinId, string plateno, string unitno);

        /// <summary>
        /// Returns an array of registrants keyed by the fleet key and vehicle id, with no
        /// supplement number.
        /// </summary>
        RegistrantDto[] getVehicleHistory(int accountNbr, short fleetNumber, short fleetExpCcYy, short fleetExpMm, int vehId);
        /// <summary>
        /// Both startIndex and totalRecords are ref, so the implementation can change the start
        /// index the caller passed in. Callers should read it back after the call.
        /// </summary>
        DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, String unitNo, ref int startIndex, int count, ref int totalRecords);

        /// <summary>
        /// Keyed only by a VIN string.
        /// </summary>
        DataSet getVehicleDsForProofOfProrate(string Vinid);
        /// <summary>
        /// Takes a vehicle id and a sequence number together.
        /// </summary>
        VehicleDto GetVehicleDtoForProofOfProrate(int VehId, int SeqNo);
        /// <summary>
        /// Takes the same filter set as the DataSet reprint members but no paging, sort, out or ref
        /// parameters, and returns only a count.
        /// </summary>
        int commonSearchTACountForInquiry(int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid,     
                                                    string paltenbr, string titlenbr, string unitnbr, string vehstatus,int invoiceno);
        /// <summary>
        /// Uses a smaller filter set than commonSearchTACountForInquiry, with no tin, usdot, name,
        /// supplement or weight group.
        /// </summary>
        int commonSearchVehicleCountForInquiry(int can, short Fleetno, short FleetExpYear, short FleetExpMM, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus);
        /// <summary>
        /// Same filter set as commonSearchTACountForInquiry, with the month parameter named
        /// FleetExpMonth.
        /// </summary>
        int commonSearchVehicleSuppCountForInquiry(int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMonth, short suppno, short wgtgroupno,
            string dba, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno);
        /// <summary>
        /// Returns an array keyed by the fleet key without a supplement number.
        /// </summary>
        FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// Takes no fleet number, only account and expiration year and month.
        /// </summary>
        FleetVehicleDto[] fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(int accountNo, short flExpYear, short flExpMm);
        /// <summary>
        /// Keyed by a short registration year and an int county code.
        /// </summary>
        FleetVehicleDto[] fetchAccountPerCounty(short regYear, int countyCode);

        /// <summary>
        /// isPower is passed in as a bool. The result is a Dictionary, so its string keys are
        /// unique.
        /// </summary>
        Dictionary<string, int> fetchAccountPerCountyCounts(int accountNbr, short fltNbr, short fltExpYr, short fltExpMonth, bool isPower);

        /// <summary>
        /// Filters by a date range and takes pageindex and pagesize directly, with no ref total.
        /// </summary>
        UntitledVehicleDto[] fetchvehiclesupplementRecordsforNITI(DateTime fromDate, DateTime toDate, int pageindex, int pagesize);
       
        /// <summary>
        /// Array overload keyed by vehicle id, with no supplement number.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int vehId);
        /// <summary>
        /// totalCount is ref. The only filter is the body style string.
        /// </summary>
        DataSet getfactorypriceinformation(string bodystyle, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// Keyed by the fleet key without a supplement number.
        /// </summary>
        VehicleSupplementDto[] fetchForAudit(int accNo, short fltNo, short flExpCcYy, short fltExpMm);
        /// <summary>
        /// Takes month as flexpmonth after fltexpyear, in the usual year-then-month order.
        /// </summary>
        VehicleSupplementDto[] getBilledRecords(int accountno, short fleetno, short fltexpyear, short flexpmonth, short suppno);
        /// <summary>
        /// Has the same parameter list as getBilledRecords.
        /// </summary>
        VehicleSupplementDto[] getDeletedRecords(int accountno, short fleetno, short fltexpyear, short flexpmonth, short suppno);
        FleetVehicleDto fetchFleetVehicleDetails(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, string VinID);
        /// <summary>
        /// The return type is written with its full namespace, because Utility.Standard.Dto.CVIEW
        /// is not among the using directives.
        /// </summary>
        Utility.Standard.Dto.CVIEW.VINInquiryDto getvehiclebyVIN(string VIN);
        /// <summary>
        /// Keyed only by a string number.
        /// </summary>
        VehiclebyplateDto getvehiclebyTANo(string TANo);

        /// <summary>
        /// Same filter set as commonSearchVehicleSuppCountForInquiry and also returns a count.
        /// </summary>
        int searchVehicleSuppCountForCabCardFail(int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMonth, short suppno, short wgtgroupno,
            string dba, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno); 

        int GetVehicleCountBySrvcTypeInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string SrvcTypeInd);
        /// <summary>
        /// Takes no supplement number.
        /// </summary>
        int getCountOfPowerUnitsForAJU(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// Takes no expiration month, only year and supplement number, plus a VIN.
        /// </summary>
        VehicleFeeDto[] searchJurFee(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin);

        int fetchVehicleCountsForWgtGrp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int wgtGroupNo);
        VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, int vehId);
        /// <summary>
        /// Single-int overload. Any lone short or int argument lands here.
        /// </summary>
        VehicleSupplementDto fetchFirstVehSuppDto(int vehId);
        VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string vin);
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string vin);
        /// <summary>
        /// Pairs a short year with a string VIN.
        /// </summary>
        VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, string vin);
        /// <summary>
        /// A single string argument selects this overload.
        /// </summary>
        VehicleSupplementDto fetchFirstVehSuppDto(string vin);
        /// <summary>
        /// Takes fleetExpMonth before fleetExpYear. Because both are short, a caller that follows
        /// the usual order would pass them swapped without a compile error.
        /// </summary>
        List<KeyValuePair<int, Decimal[]>> fetchUnitFeesDueByUnitNbr(int accountNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, short supNo);
        /// <summary>
        /// Returns an array for the five-part key.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsByUnitNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Returns an int and takes pageSize, with no page number or ref total.
        /// </summary>
        int fetchDeleteVehicleDtosPageNoForRenewal(string SortExpression, SortDirection SortDirection,
                                                               int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                                string unitNbr, string vin, string plateNbr, int pageSize);
        /// <summary>
        /// Like fetchDeleteVehicleDtosPageNoForRenewal but with a trailing registration-status
        /// array.
        /// </summary>
        int fetchDeleteVehicleDtosPageNo(string SortExpression, SortDirection SortDirection,
                                                             int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                              string unitNbr, string vin, string plateNbr, int pageSize, string[] regstatus);
        /// <summary>
        /// count is ref and is written back. cabCardIssueDt is the last argument.
        /// </summary>
        VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(string SortExpression, SortDirection SortDirection,
                                                      short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
                                                     string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count, DateTime cabCardIssueDt);
        VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
                                                      string plateNbr, string Vin, string UnitNbr);
        /// <summary>
        /// fullVINCompare defaults to false. The declared default is used for calls through this
        /// interface.
        /// </summary>
        List<VehicleSelectionDto> fetchWebProcessingSubmitVehicleSelectionDtos(string SortExpression, SortDirection SortDirection,
                                                 int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string prefixText, bool fullVINCompare = false);
        List<VehicleSelectionDto> fetchVehicleSelectionDtos(string SortExpression, SortDirection SortDirection,
                                                 int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize);
  
        /// <summary>
        /// Takes a title number where similar page-number members take a plate number.
        /// </summary>
        int fetchVehicleSelectionDtosPageNo(string SortExpression, SortDirection SortDirection,
                                                               int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                               string unitNbr, string vin, string titleNbr, int pageSize);
        List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintTA(string SortExpression, SortDirection SortDirection,
                                                      int accountNo, short fleetNo, short fleetExpYear, short suppNo, String vinId, String plateNbr, String unitNbr, int pageNbr, int pageSize, ref int count, bool isInternal = true);
        
        List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintTA(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                      int can,    short Fleetno, short FleetExpYear, short fltExpMm, short suppno, string Vinid,
                                                      string paltenbr,  string unitnbr, string TAType, out bool isTimeOut, ref int totalCount, bool isInternal = true);
        List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintprerenewalTA(string SortExpression, SortDirection SortDirection,
                                                      int accountNo, short fleetNo, short fleetExpYear,short suppNo, String vinId, String plateNbr, String unitNbr, int pageNbr, int pageSize, ref int count);
        
        List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, bool deleted, string unitNbr, string vin, string plateNbr);
        List<DeleteVehicleDto> fetchDeleteVehicleDtosInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, string[] srvcTypes);

        List<VehicleSupplementDto> vehicleExistsInPreviousSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int VehID);
        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt,
            ref decimal cadAllFee, ref decimal cadAllCrdt, ref decimal usdAllFee, ref decimal usdCrdtM, Boolean axvInConvertedData);
        /// <summary>
        /// feesType is an int here.
        /// </summary>
        BaseVehFeesDto getBaseVehiclesFeesForSecondHalf(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, int feesType);
        /// <summary>
        /// SecHalfSupNo is a ref short, so the implementation can report a supplement number back
        /// alongside the returned DTO.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementDetailsToValidateForSHP(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, ref short SecHalfSupNo);

        /// <summary>
        /// Takes no expiration month.
        /// </summary>
        VehicleSupplementDto getVehSuppDtoForRefundForWhichSecondHalfNotPaid(int accountNbr, short fltNbr, short fltExpYear, short supNbr, string vinId);
        /// <summary>
        /// The search value and its kind both come in as strings.
        /// </summary>
        VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string parameter, string parameterType);
        /// <summary>
        /// Returns void. The only result is the ref totalNbr written back to the caller.
        /// </summary>
        void fetchVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection,
                                                 int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, ref int totalNbr);
        /// <summary>
        /// lastSix defaults to false. totalNbr is ref, and the status array and function string
        /// come after it.
        /// </summary>
        List<DeleteVehicleDto> fetchDeleteVehicleDtos(string SortExpression, SortDirection SortDirection,
                                                              int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                              string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr, string[] regstatus, string irpFunction, bool lastSix = false);

        ///<summary>
        /// This method will validate DEV
        /// </summary>
        AppErrors validateForDEV(List<DeleteVehicleDto> deleteVehicleDtos, SessionContext SessionContext);
        /// <summary>
        /// Takes the weight group number as int after the supplement number. totalCount is ref.
        /// </summary>
        DataSet commonSearchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, string vinId, string plateNbr, string titleNbr, string unitNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        List<VehicleSelectionDto> fetchActiveVehicleForFTF(string SortExpression, SortDirection SortDirection, int accountNbr,
                                                        short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo,
                                                        short oldFleetNo, short oldFleetExpYear, short oldFleetExpMonth, String[] regstatus, int pageNbr, int pageSize, ref int totalNbr);

        /// <summary>
        /// The three string filters sit between the old-fleet values and the status array.
        /// </summary>
        List<VehicleSelectionDto> fetchActiveVehicleForFTF(string SortExpression, SortDirection SortDirection, int accountNbr,
                                                        short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo,
                                                        short oldFleetNo, short OldFleetExpYear, short OldFleetExpMonth,
                                                        string unitNbr, string vin, string plateNbr, String[] regstatus, int pageNbr, int pageSize, ref int totalNbr);

        int fetchActiveVehiclePageNoForFTF(string SortExpression, SortDirection SortDirection, int accountNbr,
                                                        short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo,
                                                        short oldFleetNo, short oldFleetExpYear, short oldFleetExpMonth,
                                                        string unitNbr, string vin, string plateNbr, String[] regstatus, int pageSize);
        /// <summary>
        /// Has the same parameter list as fetchDeleteVehicleDtosPageNoForRenewal.
        /// </summary>
        int fetchDeleteVehicleDtosPageNoFOSO(string SortExpression, SortDirection SortDirection,
                                                              int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                               string unitNbr, string vin, string plateNbr, int pageSize);
        ///<summary>
        /// This method will validate FOSO
        /// </summary>
        AppErrors validateForFOSO(List<DeleteVehicleDto> deleteVehicleDtos, SessionContext SessionContext);
        /// <summary>
        /// totalNbr is ref and is written back.
        /// </summary>
        List<DeleteVehicleDto> fetchDeleteVehicleDtosForFOSO(string SortExpression, SortDirection SortDirection,
                                                              int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr,
                                                              string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr);
        /// <summary>
        /// Takes month before year, like getJurisFees.
        /// </summary>
        Decimal getTagCreditAmount(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo);
        /// <summary>
        /// Takes the vehicle id before the supplement number, and supNo is int here, not short.
        /// </summary>
        VehicleSupplementDto prevVehSupDtoForVehiTransInquiry(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehid, int supNo);

        /// <summary>
        /// Receives a List, which the implementation gets by reference.
        /// </summary>
        AppErrors validateForDocumentShortage(List<VehicleSupplementDto> vehicleSuppDtos, SessionContext context);


        /// <summary>
        /// The VIN string comes first, before the DTO and the session context.
        /// </summary>
        AppErrors validateForVinCorrection(String vinId, VehicleSupplementDto vehicleSupplementDto, SessionContext SessionContext);

        /// <summary>
        /// Takes no expiration month. Plate comes before VIN.
        /// </summary>
        VehicleSupplementDto[] searchVehicleSupplementDtosForCancelVehicle(int accountNbr, short flNbr, short flExpYear, short supNbr, string plateNbr, string vin, string unitNbr);
        /// <summary>
        /// The cabCard_F string comes before the paging arguments. totalCount is ref.
        /// </summary>
        DataSet searchVehicleSuppForCabCardFail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string cabCard_F, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Returns an array over the five-part key.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsOfNonDeletedVehicles(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Takes a body style string after the five-part key.
        /// </summary>
        int getCountOnBodyStyle(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNbr, string bodyStyle);

        /// <summary>
        /// Two string arrays after the vehicle id give the third
        /// fetchVehicleSupplementWithMaxSupNbr overload seven parameters.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId, string[] srvcTypes, string[] supStatNotIn);
        /// <summary>
        /// Three-parameter overload without expiration year or month.
        /// </summary>
        int fetchVehicleCountsForWgtGrp(int accountNbr, short fleetNo, int wgtGroupNo);

        VehicleSupplementDto vehicleExistsInPreviousMaxSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int VehID);

        /// <summary>
        /// Four ref decimals carry the fees back to the caller.
        /// </summary>
        void getVehicleFeesErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt);

        /// <summary>
        /// Keyed only by a date range.
        /// </summary>
        int getTotalCountForActivityReport(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// The List-returning overload of fetchVehicleSuppDetails, selected by the trailing string
        /// array.
        /// </summary>
        List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string[] srvcTypes);

        VehicleSuppFeeDto getVehicleSupplementFee(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth,
                short supNbr, int vehicleId, String adminFeeType);
        int getTotalVeh(DateTime startDate, DateTime endDate, string serviceLocation, string feesType);
        

        /// <summary>
        /// Two strings narrow the decimal result.
        /// </summary>
        decimal getVehiclesFeesAllOne(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string contryCode, string flag);

        /// <summary>
        /// Takes no supplement number. VIN comes before unit and plate.
        /// </summary>
        List<VehicleSelectionDto> searchVehicleByUnitVinPlateAndFleet(int accountNbr, short fltNbr, short fltExpYear, short flExpMonth, string vin, string unitNbr, string plateNbr);

        /// <summary>
        /// Takes fleetExpMonth before fleetExpYear. The trailing systemVIN is an int, not a string.
        /// </summary>
        DataSet commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int systemVIN);

        /// <summary>
        /// The six-parameter fetchVehicleDetails overload. Here supNbr is short.
        /// </summary>
        VehicleDto fetchVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId);


        /// <summary>
        /// Keyed by plate and expiration year and month, with no fleet number.
        /// </summary>
        VehicleSupplementDto[] getVehicleSupplementForPlateNbr(int accountNbr, string plateNbr, short fleetExpYear, short fleetExpMonth);

        /// <summary>
        /// count is ref. The result is an array.
        /// </summary>
        VehicleSelectionDto[] fetchVehicleforReprintFS6T(string SortExpression, SortDirection SortDirection,
                                                                  short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
                                                                  string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count);

        /// <summary>
        /// Has the same parameter list as fetchVehicleforReprintFS6T.
        /// </summary>
        VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(string SortExpression, SortDirection SortDirection,
                                                                  short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
                                                                  string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count);

        /// <summary>
        /// Unpaged overload without sort or ref count.
        /// </summary>
        VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
                                                                    string plateNbr, string Vin, string UnitNbr);

        /// <summary>
        /// DataSet overload with out isTimeOut and ref totalCount.
        /// </summary>
        DataSet fetchVehicleforReprintVehiclePermit(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                                    int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid,
                                                                    string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime);

        /// <summary>
        /// The list of admin fee types is passed by reference.
        /// </summary>
        List<VehicleSuppFeeDto> getVehicleSupplementFeeDtos(int accountNo, short fleetNo, short fltExpYear,
               short fltExpMonth, short supNbr, int vehicleId, List<String> adminFeeTypes);

        /// <summary>
        /// DataSet overload with the same parameter list as the reprint cab-card DataSet member.
        /// </summary>
        DataSet fetchRecordsForReprintMV1MV2(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
                                                        int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid,
                                                        string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime);

        /// <summary>
        /// Array overload with ref count and a trailing issue date.
        /// </summary>
        VehicleSelectionDto[] fetchRecordsForReprintMV1MV2(string SortExpression, SortDirection SortDirection,
                                                                                    short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth,
                                                                                    string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count, DateTime cabCardIssueDt);
        /// <summary>
        /// suppNo is int here, not short.
        /// </summary>
        int getCountVehicleByAcNbrFlNbrFlExpr(int accountNo, short flNbr, short flExpYr, short flExpMnth, int suppNo);

        /// <summary>
        /// Same parameters as getTotalVeh but returns a decimal.
        /// </summary>
        decimal getTotalVehFeesNyFeesType(DateTime startDate, DateTime endDate, string serviceLocation, string feesType);
        /// <summary>
        /// Takes a sequence number instead of a supplement number.
        /// </summary>
        VehicleSupplementDto getVehicleSupplementDetailsWithSeqNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId, int seqNbr);

        /// <summary>
        /// Keyed by title number and a short year.
        /// </summary>
        List<RegistrantDto> getTitleNoFromRegTable(string titleNo, short year);

        /// <summary>
        /// Takes no expiration month. totalCount is ref.
        /// </summary>
        DataSet checkDocuTrackingDetailsForSuppDoc(int accountNbr, short fleetNo, short fleetExpYear, short suppNo, bool outstanding, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
        /// <summary>
        /// Has the same parameter list as checkDocuTrackingDetailsForSuppDoc.
        /// </summary>
        DataSet checkDocuTrackingDetailsForFleetDoc(int accountNbr, short fleetNo, short fleetExpYear, short suppNo, bool outstanding, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);

        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, string vinId);

        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt,
            ref decimal allFee, ref decimal allCrdt, Boolean axvInConvertedData);
        /// <summary>
        /// Takes the usual five-part key, with underscore-style parameter names.
        /// </summary>
        VehicleSupplementDto[] getVehicleSupplementFor(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_nbr);

        /// <summary>
        /// Returns a UICOutput built from four DTO inputs.
        /// </summary>
        UICOutput mainframeVehicleRegistrationCancel(RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, EntClientDto entClientDto, FleetDto fleetDto);

        /// <summary>
        /// Takes the year, then the month, then the fleet number and supplement number, which
        /// differs from the usual order. Each of these is short, so misordered arguments compile.
        /// </summary>
        UsdotAddrChangeDto getMcsIrUsdotAddrChangeDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int usdotNbr);
        /// <summary>
        /// Takes a list of invoice DTOs and returns AppErrors.
        /// </summary>
        AppErrors mainframeInquiriesForPrePaymentCor(List<EntInvoiceDto> entInvoiceDtos);
        /// <summary>
        /// Takes a single SupplementDto.
        /// </summary>
        AppErrors mainframeInquiriesForBilling(SupplementDto supplementDto);
        /// <summary>
        /// Has the same parameter list as mainframeInquiriesForBilling.
        /// </summary>
        AppErrors mainframeInquiriesForBillingCor(SupplementDto supplementDto);
        /// <summary>
        /// Has the same parameter list as mainframeInquiriesForPrePaymentCor.
        /// </summary>
        AppErrors mainframeInquiriesForPrePayment(List<EntInvoiceDto> entInvoiceDtos);
        /// <summary>
        /// Keyed by account and a VIN string.
        /// </summary>
        FleetVehicleDto vehicleRegisteredInSameAccount(int accountNo, string vinId);
        /// <summary>
        /// The counties array is passed by reference.
        /// </summary>
        DataSet fetchCountyTaxAmt(DateTime fromDate, DateTime toDate, string[] counties);
        /// <summary>
        /// Returns a List of DhbtfVo, a type from Utility.Standard.Vo.Enterprise.
        /// </summary>
        List<DhbtfVo> getVehSupFeeForDHBTF(DateTime startDate, DateTime endDate, string supplementType, string userId);
        /// <summary>
        /// Keyed only by a vehicle id.
        /// </summary>
        List<VehicleSupplementDto> fetchVehSuppDtosbyVehIdForPrePass(int vehiId);
        /// <summary>
        /// Keyed only by a vehicle id and returns a list of fleet-vehicle DTOs.
        /// </summary>
        List<FleetVehicleDto> fetchfleetVehSuppDtosbyVehIdForPrePass(int vehId);
        /// <summary>
        /// Each Dictionary key maps to a List of decimals, and the keys are unique.
        /// </summary>
        Dictionary<string, List<decimal>> getVehicleFeesForAllJuris(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Returns a single decimal for a date range.
        /// </summary>
        decimal getMTAFeesByDate(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// totalCount is ref. The three string filters come before it.
        /// </summary>
        List<VehicleSelectionDto> fetchFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection,
                                                int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string unitNO, string vin, string plateNo, ref int totalCount);
        /// <summary>
        /// Returns an int and also writes the ref totalCount.
        /// </summary>
        int getPageNoFleetVehicleSelectionDtos(string SortExpression, SortDirection SortDirection,
                                               int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string unitNO, string vin, string plateNo, ref int totalCount);
        /// <summary>
        /// Returns void. The ref totalNbr is its only output.
        /// </summary>
        void fetchFleetVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection,
                                                 int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo,
                                                 ref int totalNbr, string unitNO, string vin, string plateNo);
        /// <summary>
        /// vehID defaults to -1 when omitted. Through this interface, that value is compiled into
        /// each call site.
        /// </summary>
        decimal getBaseVehicleFeesForNY(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehID = -1);
        /// <summary>
        /// Parameterless, like fetchVehicleId.
        /// </summary>
        int getTEARNbrSeq();

        /// <summary>
        /// The weight group number is int here.
        /// </summary>
        List<VehicleDto> fetchUnladenWgt(int accountNbr, short fleetNo, short fleetExpCcYy, short fleetExpMm, int WgtGrpNo);

        /// <summary>
        /// Takes no supplement number.
        /// </summary>
        VehicleSupplementDto fetchVehicleSupplementDetailsPrevSupp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId);

        /// <summary>
        /// Takes the fleet key and the vehicle id.
        /// </summary>
        RegistrantDto getRegistrantWithMaxSupNbr(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehID);
        List<BaseVehFeesDto> getBaseVehFeesDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpmnth, short supNbr);
        /// <summary>
        /// Three string search values with no account key.
        /// </summary>
        List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo);
        /// <summary>
        /// Keyed by VIN and a short year.
        /// </summary>
        DataSet findVehicleIfInIRP(string VIN, short year);
        int GetVehicleCountBySrvcTypeIndForAllVeh(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string SrvcTypeInd);
        /// <summary>
        /// The BatchResponse object comes in as an argument alongside the date range.
        /// </summary>
        DataSet fetchPolkBatch(SessionContext context, DateTime fromDate, DateTime toDate, BatchResponse batchresponse);
        /// <summary>
        /// Returns void. oldVehicleDto defaults to null, so callers may omit it and the
        /// implementation must accept null there.
        /// </summary>
        void processForTitle(VehicleDto vehicleDto, VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, List<McsIrRegOwnerAddrDto> mcsIrRegOwnerAddrDtos, OldVehicleDto oldVehicleDto = null);

        /// <summary>
        /// Uses the fully qualified System.Data.DataTable even though System.Data is already
        /// imported. addType is a char.
        /// </summary>
        System.Data.DataTable getVehiclesDetailForMOVRS(DateTime paymentDate, Char addType);
        List<FleetVehicleDto> fetchFleetVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth);
        /// <summary>
        /// Returns a string array. AddrType is the last argument.
        /// </summary>
        string[] getOwnerAddresses(int AccountNo, string OwnerName, short FleetNo, short FltExpM, short FltExpYr, short SuppNo, int VehID, string AddrType);
        /// <summary>
        /// The contextKey string is the only context given.
        /// </summary>
        string[] getOwnerNames(string prefixText, int count, string contextKey);
        /// <summary>
        /// Keyed only by an owner name.
        /// </summary>
        string[] GetOwnerNamesRelated(string ownerName);
        /// <summary>
        /// Returns an array over the five-part key.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentials(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Takes short effective year and month plus a vehicle id.
        /// </summary>
        List<FleetVehicleDto> fetchActiveVehiclesInYear(int accountNo, short vehEffectiveYear, short vehEffectiveMonth, int vehId);
        /// <summary>
        /// totalCount is ref. supplementType is the last argument.
        /// </summary>
        DataSet getDsForVehicleTransactionInquiry(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo, string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, string supplementType);
        /// <summary>
        /// Has the same parameter list as getDsForVehicleTransactionInquiry but returns an int.
        /// </summary>
        int getDsForVehicleTransactionInquiryCount(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo, string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType, int currentIndex, 
            string sortingText, SortDirection sortDirection, int Count, ref int totalCount, string supplementType);
        /// <summary>
        /// The parameter type is fully qualified because Utility.Standard.Vo.IRP is not imported.
        /// </summary>
        AppErrors ValidateJurisdictionFeeInquiry(Utility.Standard.Vo.IRP.JurisdictionFeeInquiryVo mdlJurisdictionFeeInquiry);
        /// <summary>
        /// Takes no expiration month.
        /// </summary>
        List<BaseVehFeesDto> searchBaseJurFee(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin);
        /// <summary>
        /// Has the same parameter list as searchBaseJurFee.
        /// </summary>
        List<BaseVehFeesDto> searchBaseJurFeesForJur(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin);
        /// <summary>
        /// Takes fleetExpMnth after fleetExpYear, with a fuel-type filter. totalCount is ref.
        /// </summary>
        DataSet commonSearchVehicleUsdotInq(int accountNo, int usdotNbr, short fleetNo, short fleetExpYear, short fleetExpMnth, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, string fuelType, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string fleetType);
        /// <summary>
        /// Keyed by expiration year, month and fleet type only.
        /// </summary>
        DataSet getFleetVehiclesDetailForGVWGraterthan(short FleetExpirationYear, short FleetExpirationMonth, string FleetType);
        /// <summary>
        /// The eight autocomplete members here and below share the parameter list (prefixText,
        /// count, context), so only the name picks the query.
        /// </summary>
        DataSet getVehicleUnitNoforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as getVehicleUnitNoforAutoComplete.
        /// </summary>
        DataSet getVehicleVinforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as the other autocomplete members.
        /// </summary>
        DataSet getVehicleTagforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as the other autocomplete members.
        /// </summary>
        DataSet getVehicleUnitNoAmendforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as the other autocomplete members.
        /// </summary>
        DataSet getVehicleVinAmendforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as the other autocomplete members.
        /// </summary>
        DataSet getVehicleSystemVinAmendforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as the other autocomplete members.
        /// </summary>
        DataSet getVehicleTagAmendforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Same parameter shape as the other autocomplete members.
        /// </summary>
        DataSet getVehicleTitleNoAmendforAutoComplete(string prefixText, int count, SessionContext context);
        /// <summary>
        /// Takes the previous expiration year and month plus a VIN.
        /// </summary>
        AppErrors checkAddVehicleForRenewal(int account, short oldFlExpYear, short oldFlExpMonth, string vin);
        /// <summary>
        /// VIN defaults to an empty string when omitted.
        /// </summary>
        AppErrors checkVehiclesUsedInOtherFleetForRenewal(int account, short flNbr, short FlExpYear, short FlExpMonth, string VIN = "");
        /// <summary>
        /// Keyed by a single int id.
        /// </summary>
        VehicleDto fetchVehicleDetailsByPhxVehId(int phxVehId);
        /// <summary>
        /// Returns Boolean for the five-part key.
        /// </summary>
        Boolean checkIfAtleastOneVehicleHasBeenAssignedCabcard(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo);
        /// <summary>
        /// Takes the fleet number, year and supplement as int, not short, so short values widen
        /// implicitly. Results can't be fed back to short parameters without a cast.
        /// </summary>
        Decimal getTotalCountyCreditConsume(int accountNbr, int fltNbr, int fltExpYear, int supNbr, string vin);
        /// <summary>
        /// The search text comes before the account number.
        /// </summary>
        List<VehicleSelectionDto> fetchVehicleDetailByVinForIFTA(string searchText, int AccountNo);
        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, int vehId);
        /// <summary>
        /// Takes no supplement number.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetailsWithoutSuppNo(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth);
        /// <summary>
        /// totalCount is ref. The DateTime parameter is named letterIssueDtint.
        /// </summary>
        VehicleSelectionDto[] fetchvehiclesupplementforReprintDeleteVehicleLetter(string SortExpression, SortDirection SortDirection,
                                                                  int accountNo, short fleetNo, short fleetExpCcyy, short fleetExpMonth, short suppNo, string plateno, string vinId, string unitno, DateTime letterIssueDtint,
                                                                  int PageNo, int BlockSize, ref int totalCount);
        /// <summary>
        /// Takes flExpMM before flExpYr.
        /// </summary>
        List<string> getAllVinsForTACancel(int accNo, short flNo, short flExpMM, short flExpYr, short supNo);
        /// <summary>
        /// totalCount is ref.
        /// </summary>
        DataSet getGvwDeleteVehInq(int accNo, short flNo, short flExpYr, short flExpMM, short supNo, string vin, string unitNo, string plateNo, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        /// <summary>
        /// Dates and amounts come in as strings. The two ref decimals carry the credits back
        /// alongside the returned AppErrors.
        /// </summary>
        AppErrors CalculateCountyAndStateCredit(String supplementEffDate, String plateExpDate, String plateAmount, String plateStateAmount, ref decimal creditPlateAmount, ref decimal creditPlateStateAmount);
        /// <summary>
        /// Takes and returns a BatchResponse.
        /// </summary>
        BatchResponse VINAChecksBatchProcess(SessionContext context, BatchResponse batchResponse, int accountNbr, short flExpYear);
        /// <summary>
        /// Adds the fleet key and a service type to getVehicleDtoByVinOrPlateNo's three strings.
        /// </summary>
        List<VehicleDto> getVehicleDtoByVinOrPlateNoForReinstatement(string vin, string plateNo, string unitNo, int accountNbr, short flNbr, short flExpYear, short flExpMonth, int suppNo, string srvcType);
        /// <summary>
        /// Receives and returns a List. From the signature alone, the returned list may or may not
        /// be the one passed in.
        /// </summary>
        List<VehicleFeeDto> sortVehicleFeeDto(List<VehicleFeeDto> lstVehicleFeeDto);
        /// <summary>
        /// The Boolean flag comes first, then the DTO, the current supplement number and the VIN.
        /// </summary>
        AppErrors checkVanityPlate(Boolean IsVanity, VehicleSupplementDto vehSupDto, int currentSupNo, string VIN);
        /// <summary>
        /// Three-parameter overload without expiration or supplement values.
        /// </summary>
        VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, int vehId);

        /// <summary>
        /// This method will fetch records of vehicledata audit
        /// </summary>
        DataSet fetchVehicleDataForAuditDS(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount);
        /// <summary>
        /// Keyed by a permit number string.
        /// </summary>
        VehicleSupplementDto fetchVehSupDetailsByPermitNbr(string permitNbr);
        /// <summary>
        /// Keyed by a county plate string.
        /// </summary>
        VehicleSupplementDto fetchVehSupDetailsByCntyPlateNbr(string cntyPlateNbr);
        /// <summary>
        /// allTablesCount is ref and is written back.
        /// </summary>
        DataSet fetchVehicleDataForIntrastateRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short supNbr, int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount);
        /// <summary>
        /// Takes only the session context.
        /// </summary>
        AppErrors compareVehicleFromPrevYear(SessionContext SessionContext);
        /// <summary>
        /// The supplement number comes last, after the three search strings.
        /// </summary>
        RegistrantDto GetRegDetailsForVehicleReinstatementForPreviousYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string vin, string plateNo, string unitNo, short supplementNbr);
        /// <summary>
        /// weightGroupNo is a ref List, so the implementation can replace the caller's list with a
        /// new one, not only change its contents.
        /// </summary>
        AppErrors validateForTolarence(SessionContext context, ref List<int> weightGroupNo);
        /// <summary>
        /// The third validate overload. CommentDtoVO is written with its full namespace even though
        /// that namespace is imported.
        /// </summary>
        AppErrors validate(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext Context, String baseJuris, List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentList);
        /// <summary>
        /// Returns a short. The bodyStyle array is passed by reference.
        /// </summary>
        short getNoOfActiveVehicles(int accountNbr, short fltNbr, short fltExpYear, string[] bodyStyle);
        /// <summary>
        /// Has the same parameter list as fetchActiveRegDetailsRenewal.
        /// </summary>
        RegistrantDto GetRegDetailsForVehicleReinstatement(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, List<string> Searchparameters, string Searchflags);

        /// <summary>
        /// The weight group number and base jurisdiction follow the five-part key.
        /// </summary>
        int getGVW(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int weightGroupNbr, string baseJuris);

        /// <summary>
        /// Returns an array over the five-part key.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleACTSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

        /// <summary>
        /// The paged overload of fetchVehicleSuppDetails. totalCount is ref.
        /// </summary>
        VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNo, int pageSize, ref int totalCount);

        /// <summary>
        /// Keyed by a short seat count and returns a string.
        /// </summary>
        string getPlateTypeforBus(short curSeatCount);
    }
}
