/*
 * Create, read, update and delete for PermitDriverDailyDto rows keyed by uid1. It also offers a
 * truncate that returns an int, an unfiltered record list, a paged date-range query and a run-date
 * range lookup.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface PermitDriverDailyDao
    {
        void insertPermitDriverDailyDto(PermitDriverDailyDto mcsCviewDriver19Dto);
        PermitDriverDailyDto getPermitDriverDailyDto(int uid1);
        void updatePermitDriverDailyDto(PermitDriverDailyDto mcsCviewDriver19Dto);
        void deletePermitDriverDailyDto(int uid1);
        int truncatePermitCviewDriver();
        List<PermitDriverDailyDto> getPermitCVIEWecords();
        /// <summary>
        /// Takes a date range, start and end indexes for paging, a flag limiting results to deleted
        /// fleets, and a current transaction string.
        /// </summary>
        List<PermitDriverDailyDto> getPermitDriverDailyDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, Boolean DeletedFleetsOnly, string currentTransaction);
        /// <summary>
        /// Returns an array rather than a List, unlike the other multi-row reads here.
        /// </summary>
        PermitDriverDailyDto[] getPermitDriverDailyRunDateFromTo(DateTime runDateFrom, DateTime runDateTo);
    }
}
