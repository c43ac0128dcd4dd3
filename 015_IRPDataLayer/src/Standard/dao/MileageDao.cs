/*
 * Declares the mileage data access, mostly keyed by account number, fleet number, and fleet expiry
 * year and month, with a supplement number or jurisdiction code added to narrow the set. Results
 * come back as a single MileageDto, arrays, lists, bool checks, an int total or a
 * JURISDICTION_DETAILS array. setMileage is the only member that takes a MileageDto to write, and
 * the other writes are the deletes.
 */
using System.Collections.Generic;
using Utility.Standard;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface MileageDao
    {
        void setMileage(MileageDto mileageDto);
        MileageDto fetchMileage(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string jur);
        /// <summary>
        /// Takes no fleet month and no supplement, only the current fleet number and year plus jur,
        /// and answers with a bool.
        /// </summary>
        bool existsInPreviousYear(int accountNumber, short currFleetNumber, short curreFleetYear, string jur);
        MileageDto[] getMileageFor(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr);
        MileageDto[] searchMileageForRenewal(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm);
        void deleteMileageFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// Returns a single int for the full supplement key rather than a set of records.
        /// </summary>
        int fetchMileageSum(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNo);
        MileageDto[] getMileageDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr);
        void deleteMileageForJur(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string jur);
        /// <summary>
        /// Overload of deleteMileageForJur without suppNo; a call with five arguments binds here,
        /// and one with six binds to the supplement-specific one above.
        /// </summary>
        void deleteMileageForJur(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, string jur);
        MileageDto[] searchMileageForAudit(int accountNumber, short fleetNbr, short fleetCcYy, short fleetMm);
        MileageDto[] fetchMileageForSuppNbr(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// getMileageDetails, getMileageInformation and getMileageDetailsForAudit all take the same
        /// account, fleet and expiry-year triple and return MileageDto arrays, so only the method
        /// name tells them apart at a call site.
        /// </summary>
        MileageDto[] getMileageDetails(int account_Nbr, short fleet_Nbr, short fleetExpYear);
        MileageDto[] getMileageInformation(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy);
        /// <summary>
        /// Adds tin, regName and usdotno to the account, fleet, year and month key.
        /// </summary>
        MileageDto[] getMileageInfo(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy, short flt_Exp_Mnt, int tin, string regName, int usdotno);
        List<string> fetchjurForAuditupload(int accountNumber, short fleetNumber, short fleetExpYear);
        /// <summary>
        /// Returns a short array keyed by account, fleet and expiry year only.
        /// </summary>
        short[] fetchMileageSuppForAudit(int accountNumber, short fleetNumber, short fleetExpYear);
        /// <summary>
        /// Returns JURISDICTION_DETAILS rather than MileageDto, keyed by the full account, fleet,
        /// expiry year and month, and supplement tuple.
        /// </summary>
        JURISDICTION_DETAILS[] getJurFeesForIrpAuditDownload(int accountNumber, short fleetNumber, short fleetExpYear, short flExpMm, short suppNbr);
        MileageDto[] getMileageDetailsForAudit(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy);
        List<MileageDto> getMaxMileageDtosForFleet(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth);
        /// <summary>
        /// Takes no expiry year or month, only account, fleet number and jur, and answers with a
        /// bool.
        /// </summary>
        bool IsJursAvailable(int accountNumber, short fleetNumber, string jur);
        /// <summary>
        /// Has the same fleet-level key as getMaxMileageDtosForFleet, plus a mileageType string.
        /// </summary>
        List<MileageDto> getMileageDtosForFleet(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth,string mileageType);

    }
}
