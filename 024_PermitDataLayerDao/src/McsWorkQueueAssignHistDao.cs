/*
 * Declares storage for work queue assignment history as McsWorkQueueAssignHistDto. History rows
 * sit under the pair of queue id and assign id and are individually addressed by an added history
 * uid. Reads are a count, a user list per queue and a paged DataSet.
 */
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public interface McsWorkQueueAssignHistDao
    {
        int GetMaxHistUId();

        void insertinMcsWorkQueueAssignHist(McsWorkQueueAssignHistDto mcsWorkQueueAssignHistDto);

        int getWorkQueueDtosCountForInquiry(int queueId, int assignId);

        List<string> getUsersInQueue(int queueId);

        /// <summary>
        /// Deletion needs all three ints, queueId, assignId and histryUId, to address one history
        /// row.
        /// </summary>
        void deleteWorkQueueAssignHistDtoByHistryUid(int queueId, int assignId, int histryUId);

        /// <summary>
        /// Pages by index, size and sort, and writes the total count back through the ref
        /// totalCount argument.
        /// </summary>
        DataSet GetMscWorkQueueAssignHistoryDs(int pageindex, int pagesize, string sortexpression,
            SortDirection direction, ref int totalCount, int queueid);
    }
}
