/*
 * Declares fleet lookups keyed by account number, fleet number and expiry year and month, mostly
 * as short values, plus address reads and one address write. Most search methods return FleetDto
 * arrays and differ only in their filters. Each filters by account, DBA string, TIN or USDOT, and
 * can be narrowed further by fleet number, by expiry year, or by expiry month with year. History
 * lookups return FleetHistDto, and several correction reads also take a correction uid.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IErrorCorrectionFleetQueryService
    {
        /// <summary>
        /// Maps an account number to one int fleet number; the signature has no separate not-found
        /// signal.
        /// </summary>
        int fetchFleetNbrFor(int accountNbr);

        CorrectionFleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm);

        void setAddress( AddressDto dto);

        /// <summary>
        /// Unlike the other lookups, fleet number and expiry year are int here, and the address
        /// type is a single char.
        /// </summary>
        AddressDto fetchAddressFor(int accountNbr, int fleetNbr, int fleetExpYear, char addType);
        FleetDto[] searchFleetAcc(int accountNumber);

        FleetDto[] searchFleetDba(string dba);

        FleetDto[] searchFleetTinNo(int tinNbr);

        FleetDto[] searchFleetDbaYear(string dba, short fleetExpCcYy);

        FleetDto[] searchFleetTinNoYear(int tinNbr, short fleetExpCcYy);

        FleetDto[] searchFleetUsDot(int usDot);

        FleetDto[] searchFleetUsDotYear(int usDot, short fleetExpCcYy);

        /// <summary>
        /// The month-year searches take month before year, while getFleet takes year before month,
        /// so keep the order straight when calling.
        /// </summary>
        FleetDto[] searchFleetTinNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetTinNoFleetNo(int tinNbr, short fleetNo);

        FleetDto[] searchFleetTinNoFleetNoYear(int tinNbr, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetUsDotMonthYear(int usDot, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetUsDotFleetNo(int usDot, short fleetNo);

        FleetDto[] searchFleetUsDotFleetNoYear(int usDot, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetUsDotFleetNoMonthYear(int usDot, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetDbaMonthYear(string dba, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetDbaFleetNo(string dba, short fleetNo);

        FleetDto[] searchFleetDbaFleetNoYear(string dba, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetDbaFleetNoMonthYear(string dba, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetAccMonthYear(int accountNumber, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetAccFleetNo(int accountNumber, short fleetNo);

        FleetDto[] searchFleetAccFleetNoYear(int accountNumber, short fleetNo, short fleetExpCcYy);

        FleetDto[] searchFleetAccFleetNoMonthYear(int accountNumber, short fleetNo, short fleetExpMm, short fleetExpCcYy);

        FleetDto[] searchFleetForMaxYear(int accountNo, short fleetNo, short fleetExpCcYy);

        /// <summary>
        /// All four keys are int here, ordered year, month, fleet number, unlike the fleet-first
        /// short order used elsewhere.
        /// </summary>
        FleetHistDto[] getHistFleets(int acctNbr, int fltYy, int fltMm, int fltNbr);

        /// <summary>
        /// Takes a DateTime on top of the fleet key, so the entry is also picked out by timestamp.
        /// </summary>
        FleetHistDto                        getFleetHistry(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, System.DateTime fleetSerTs);

        /// <summary>
        /// Account number and address type are strings here, and the fleet key ends with fleet
        /// number then year, with no month.
        /// </summary>
        AddressDto        getAddressDto(string accountNumber, string addType, System.DateTime fleetTimeStamp, short fleetNumber, short fltExpYear);

        FleetDto[] searchUsDot(int accountNbr, int usdotNbr);

        FleetDto[] searchTinNo(int accountNbr, int tinNo);

        TempFormDataDto fetchTempData(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth,
                                            short suppNo, string formName, string userId);

        /// <summary>
        /// Overload of the three-argument form below that also filters by TIN, USDOT and an acronym
        /// name string.
        /// </summary>
        FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymRegName);

        FleetDto[] getFleetDtoForRegistrant(string acronymRegName);

        FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear);
        FleetDto getFleetForIfta(int accountNumber, short fleetNumber);
        /// <summary>
        /// Returns one expiry month as a short for an account, fleet and year.
        /// </summary>
        short fetchFleetExpmmFTF(int accountNbr, short fleetNo, short fleetYY);
        /// <summary>
        /// This method and the next two take the same five keys (account, fleet, expiry year,
        /// expiry month and correction uid), and each returns a CorrectionFleetDto.
        /// </summary>
        CorrectionFleetDto getFleetDetails(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid);
        CorrectionFleetDto getCorrFlDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

        CorrectionFleetDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
    }
}
