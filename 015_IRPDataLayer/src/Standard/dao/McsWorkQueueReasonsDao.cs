/*
 * Declares insert, fetch, update and delete for McsWorkQueueReasonsDto records by reasonId, a
 * parameterless getMaxUid, and a list of reasons for one queueId, the same key type
 * McsWorkQueueDao uses.
 */
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;

namespace IRPDataLayer.Standard.Dao
{
    public interface McsWorkQueueReasonsDao
    {
        void insertMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto);
        McsWorkQueueReasonsDto getMcsWorkQueueReasonsDto(int reasonId);
        void updateMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto);
        void deleteMcsWorkQueueReasonsDto(int reasonId);
        int getMaxUid();
        List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDtoListByQueueId(int queueId);
    }
}
