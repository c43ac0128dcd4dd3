/*
 * Declares insert, update and delete for McsWorkQueueDto, with delete keyed by an Int32 queue id.
 * It also declares a detail insert that takes the queue id, status, email, a comment list, an
 * AppErrors and a SessionContext.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IMcsWorkQueueCommandService
    {
        void insertMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto);
        void updateMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto);
        void deleteMcsWorkQueueDto(Int32 queueId);
        void insertGratisWorkQueueDetails(Int32 QueueId, string Status, string Email, List<CommentDtoVO> commentVoList, AppErrors appErrors, SessionContext context);
    }
}
