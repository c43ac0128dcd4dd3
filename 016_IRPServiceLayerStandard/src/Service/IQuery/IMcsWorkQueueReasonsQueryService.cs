/*
 * Declares reads for work queue reasons: one by reason id, all reasons for a queue id, and a
 * getMaxUid like the one on the work queue service.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{ 
    public interface IMcsWorkQueueReasonsQueryService
    {
        McsWorkQueueReasonsDto getMcsWorkQueueReasonsDto(int reasonId);
        List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDtoListByQueueId(int queueId);
        int getMaxUid();
    }
}
