/*
 * Data-access contract for session activity rows, keyed by an int session number, with one extra
 * lookup by batch id.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface McsSessionActivityDao
    {
        void insertMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto);
        McsSessionActivityDto getMcsSessionActivityDto(int sessionNbr);
        void updateMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto);
        void deleteMcsSessionActivityDto(int sessionNbr);
        /// <summary>
        /// Works from a last-update user id rather than a session number, so one call is not tied
        /// to a single session row.
        /// </summary>
        void updateSessionActivityToDeleteByUser(string lastUpdUserId);
        McsSessionActivityDto getMcsSessionActivityDtoByBatchID(int BatchID);
    }
}
