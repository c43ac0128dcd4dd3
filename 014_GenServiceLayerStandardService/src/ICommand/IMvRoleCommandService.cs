/*
 * Declares insert and update for role details. Both take the role, its assigned menu list, its
 * role widgets and a SessionContext, so the two calls share the same inputs.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvRoleCommandService
    {
        void insertRoleDetails(MvRoleDto mvRoleDto, List<MenuListVo> assignedMenuListVo, List<MvRoleWidgetDto> mvRoleWidgetDtos, SessionContext context);
        void updateRoleDetails(MvRoleDto mvRoleDto, List<MenuListVo> assignedMenuListVo, List<MvRoleWidgetDto> mvRoleWidgetdtos, SessionContext context);

    }
}
