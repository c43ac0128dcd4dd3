/*
 * Declares one call that takes a batch of alert requests and returns a response list, with
 * errorMessage passed by ref so the implementation can set it as well.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.Enterprise;
namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface ISendAlertQueryService
    {
        List<AlertResponseDto> sendAlertNotificationByDateService(List<MAlertRequestDto> mAlertRequestDtoList, ref String errorMessage);
    }
}
