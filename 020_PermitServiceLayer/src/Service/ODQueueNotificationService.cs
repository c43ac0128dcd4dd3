/*
 * Declares queue notification members: a lookup by Int32 queueId, a method that builds an
 * ODQueueNotificationDto from a SessionContext, and a void method taking a context and such a dto.
 */
using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using PermitGenUtil;
using GenUtil.Util;


namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The interface class for the DataService
    /// </summary>
    public interface ODQueueNotificationService
    {
        ODQueueNotificationDto getQueueNotifDto(Int32 queueId);
        ODQueueNotificationDto setQueueNotificationDto(SessionContext context);
        void insertQueueNotification(SessionContext context, ODQueueNotificationDto queueNotifDto);
        
    }
}
