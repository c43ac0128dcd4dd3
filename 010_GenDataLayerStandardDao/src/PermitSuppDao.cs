/*
 * Declares data access for permit supplement rows keyed by account number, fleet number, fleet
 * expiry year and supplement number. It also declares inquiry, report and work-in-progress
 * searches, several of which return a paged DataSet with the full count passed back by ref.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface PermitSuppDao
    {
        bool insertPermitSupp(PermitSuppDto permitSuppDto);

        bool updatePermitSupp(PermitSuppDto permitSuppDto);

        /// <summary>
        /// Takes only the account number and fleet expiry year, so it returns an int without being
        /// given a fleet or supplement number.
        /// </summary>
        int getSuppNbr(int can, int fleetExpCcyy);

        PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int suppNbr);

        List<PermitSuppDto> getPermitDtoForInquiry(int can, string permitType, string permitNbr, int permitCcyy);

        DataSet getRecordsForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        List<PermitCountDto> getPermitCountListForUserActivityService(string userID, string badgeNumber, string portLocation, DateTime activityDate, DateTime fromDate, DateTime toDate);

        PermitSuppDto getPermitDto(int invoiceNbr);

        List<PermitSuppDto> getPermitDtosForCountReport(string permitType, string startFYear, string endFYear);

        List<PermitSuppDto> getPermitDtosForPermitLedgerReport(string sessionno, string trasnid);

        DataSet searchPermitSuppForWIP(int can, string permitType, string prevPermitNbr, string permitNo, short permitYr,
      short supNbr, string legalname, int currentindex, string sortExpression, SortDirection sortDirection, int count, bool isVendor, bool isInternal,
      ref int totalCount);

        void deletePermitSupp(int accountNbr, short fltNbr, short fltExpYear, short supNbr);

        /// <summary>
        /// supNbr is nullable here, unlike in fetchPermitSuppDto, and suppStatus accepts several
        /// status values in one call.
        /// </summary>
        List<PermitSuppDto> fetchPermitSuppDtos(int can, short fltNbr, short permitYr, short? supNbr, string[] suppStatus);

        DataSet fetchPermitSuppDto(int can, short fltNbr, short permitYr, short supNbr, string[] suppStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Both count and totalCount are ref here, so the page size argument may also come back
        /// changed.
        /// </summary>
        DataSet getPermitSuppForWIP(int can, short fleet, short fleetExpCcYy, short supNbr, int currentindex, string sortExpression, SortDirection SortDirection, ref int count, ref int totalCount);

        List<PermitInfoServiceDto> getPermitDetailsForService(int can, string vin);
    }
}
