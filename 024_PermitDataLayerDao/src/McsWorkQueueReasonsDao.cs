/*
 * Declares storage for work queue reasons as McsWorkQueueReasonsDto, imported from GenUtil.dto
 * rather than GenUtil.Dto.OO like the other files. Reasons are listed per queue id, and
 * GetMaxReasonSeq returns an int per queue. A delete overload narrows the queue-wide delete to one
 * reason uid and sequence number.
 */
using System.Collections.Generic;
using GenUtil.dto;


namespace PermitDataLayer.Dao
{
    public interface McsWorkQueueReasonsDao
    {
        void insertMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto);
        List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDto(int queueId);
        List<McsWorkQueueReasonsDto> getLatestMcsWorkQueueReasonsDtos(int queueId);
        void updateMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto);
        void deleteMcsWorkQueueReasonsDtoByQueueId(int queueId);
        int GetMaxReasonSeq(int queueid);
        /// <summary>
        /// Shares its name with the queue-wide delete above; adding reasonUid and reasonSeqNbr
        /// narrows it to one reason row.
        /// </summary>
        void deleteMcsWorkQueueReasonsDtoByQueueId(int queueId,int reasonUid,int reasonSeqNbr);
    }
}
