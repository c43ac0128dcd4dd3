/*
 * Data-access contract for role-widget rows, with history, an int sequence and a report query.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvRoleWidgetDao
    {
        void insertMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto);
        /// <summary>
        /// Looks up by role id alone and returns one DTO, while deleteMvRoleWidgetDto also needs a
        /// widget type.
        /// </summary>
        MvRoleWidgetDto getMvRoleWidgetDto(int roleId);
        void updateMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto);
        void deleteMvRoleWidgetDto(int roleId, string widgetType);
        List<MvRoleWidgetDto> getMvRoleWidgetDtoList(int roleId);
        /// <summary>
        /// Takes the same int role id as getMvRoleWidgetDtoList and also returns a list.
        /// </summary>
        List<MvRoleWidgetDto> getWidgetsGivenRoleId(int roleid);
        void insertMvRoleWidgetHistDto(MvRoleWidgetHistDto mvUserWidgetDto);
        int getMvRoleWidgetUidSeq();
        /// <summary>
        /// Takes roleId as a string and returns history DTOs, not the current rows.
        /// </summary>
        List<MvRoleWidgetHistDto> getDataForRoleFunctionReport(string roleId);
    }
}
