/*
 * Declares the reading, inserting and sequence-numbering operations for work-queue reason records,
 * each keyed by queue id except the insert, which takes the session context and a DTO.
 */
using GenUtil.dto;
using GenUtil.Util;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface ODWorkQueueReasonService
    {
        List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDtos(int queueId);

        List<McsWorkQueueReasonsDto> getLatestMcsWorkQueueReasonsDtos(int queueId);
        
        void insertMcsWorkQueueReasonsDtos(SessionContext context, McsWorkQueueReasonsDto mcsWorkQueueReasonsDtos);

        int GetMaxReasonSeq(int queueid);
    }
}
