using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// TransLogDaoSql interface.
    /// </summary>	
    public interface TransLogDao
    {
        // fetches TransLogDto with serviceTransId
        TransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId);

        // fetches TransLogDto
        TransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd);

        // inserts TransLogDto
        void insertTransLog(TransLogDto transLog);

        // gets MAX(Uid)
        long getTransLogUid();

        // updates trans log table
        void updateTransLog(long serviceTransID, long transLogUid, string Userid);

    }
}
