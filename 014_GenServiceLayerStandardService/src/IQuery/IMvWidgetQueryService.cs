/*
 * Declares widget reads: role widgets by role id, all widget codes, user widgets by user and type,
 * and one widget code by type.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvWidgetQueryService
    {
        /// <summary>
        /// getMvRoleWidgetDto returns one DTO for a role id, while getMvRoleWidgetDtoList and
        /// getWidgetsGivenRoleId both return lists for the same int argument.
        /// </summary>
        MvRoleWidgetDto getMvRoleWidgetDto(int roleId);

        List<MvRoleWidgetDto> getMvRoleWidgetDtoList(int roleId);

        List<MvRoleWidgetDto> getWidgetsGivenRoleId(int roleId);

        List<CdWidgetDto> getCdWidgetDto();

        /// <summary>
        /// Keyed by both user id and widget type, while getuserWidgetDtoListByUser returns every
        /// widget for the user.
        /// </summary>
        MvUserWidgetDto getuserWidgetDto(string userId, string widgetType);

        List<MvUserWidgetDto> getuserWidgetDtoListByUser(string userId);

        CdWidgetDto getcdWidgetDto(string widgetType);
    }
}
