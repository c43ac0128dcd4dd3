/*
 * Declares writes for user widgets and role widgets.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvWidgetCommandService
    {
        void insertUserWidgetDto(MvUserWidgetDto mvUserWidgetDto);
        
        void deleteUserWidgetDto(MvUserWidgetDto mvUserWidgetDto);
        /// <summary>
        /// Deletes by user id and widget type instead of by a whole MvUserWidgetDto.
        /// </summary>
        void deleteUserWidgetDtoByWidgetType(string userid, string widgetType);
        void updateUserWidgetDto(MvUserWidgetDto mvUserWidgetDto);
        /// <summary>
        /// Only the role widget insert takes a SessionContext.
        /// </summary>
        void insertMvRoleWidgetDto(MvRoleWidgetDto dto, SessionContext context);
        void updateMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto);
        void deleteMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto);
    }
}
