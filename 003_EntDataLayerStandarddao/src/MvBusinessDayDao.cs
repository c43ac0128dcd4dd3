using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;


namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for business days, keyed by business date and location id.
    /// </summary>
    public interface MvBusinessDayDao
    {

        /// <summary>
        /// Method to insert mvBusinessDay
        /// </summary>
        /// <param name="mvBusinessDayDto"></param>
        void insertMvBusinessDayDto(MvBusinessDayDto mvBusinessDayDto);

        /// <summary>
        /// Method to update MvBusinessDay to the given input
        /// </summary>
        /// <param name="mvBusinessDayDto"></param>
        void updateMvBusinessDayDto(MvBusinessDayDto mvBusinessDayDto);

        /// <summary>
        /// Method to delete mvBusinessDay
        /// </summary>
        /// <param name="busDt"></param>
        /// <param name="locId"></param>
        void deleteMvBusinessDayDto(DateTime busDt, string locId);

        /// <summary>
        /// Method to get mvBusinessDay with given input
        /// </summary>
        /// <returns></returns>
        MvBusinessDayDto getMvBusinessDayDto(DateTime busDt, string locId);

        /// <summary>
        /// Returns a list for the same date and location key that getMvBusinessDayDto reads as a
        /// single row.
        /// </summary>
        List<MvBusinessDayDto> getMvBusinessDayDtos(DateTime busDt, string locId);

       /// <summary>
        /// get collection of mvBusinessDays given locID, businessDt, status
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="busDt"></param>
        /// <param name="statuses"></param>
        /// <returns></returns>
        List<MvBusinessDayDto> fetchBusinessDay(string locId, DateTime busDt, string[] statuses);
        
        /// <summary>
        /// Method to get the future business days
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="busDt"></param>
        /// <returns></returns>
        List<MvBusinessDayDto> getFutureBusinessDays(string locId, DateTime busDt);
        
        /// <summary>
        /// get collection of mvBusinessDays given locID, status, endTS
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="status"></param>
        /// <param name="endTs"></param>
        /// <returns></returns>
        List<MvBusinessDayDto> fetchUnExpBusinessDay(string locId, string status, DateTime endTs);

        /// <summary>
        /// get collection of mvBusinessDays given fromDt, toDt, status
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        List<MvBusinessDayDto> fetchBusinessDayforRange(string locId, DateTime fromDate, DateTime toDate,
                                                        string status);

        /// <summary>
        /// Returns the latest business day for one location.
        /// </summary>
        MvBusinessDayDto getLatestBusinessDayForLocId(string locId);

        /// <summary>
        /// method to get the mvBusinessDay given locID, StartTs
        /// </summary>
        /// <param name="locId"></param>
        /// <param name="StartTs"></param>
        /// <returns></returns>
        MvBusinessDayDto getMvBusinessDayFromLocIdStartTs(string locId, DateTime StartTs);
   }
}
