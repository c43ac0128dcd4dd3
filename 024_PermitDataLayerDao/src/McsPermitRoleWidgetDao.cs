/*
 * Declares role widget rows keyed by roleId and widgetType strings, with a List read that takes
 * roleName instead of roleId.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRoleWidgetDao
    {
        void insertMcsPermitRoleWidgetDto(McsPermitRoleWidgetDto mcsPermitRoleWidgetDto);
        McsPermitRoleWidgetDto getMcsPermitRoleWidgetDto(string roleId, string widgetType);
        void updateMcsPermitRoleWidgetDto(McsPermitRoleWidgetDto mcsPermitRoleWidgetDto);
        void deleteMcsPermitRoleWidgetDto(string roleId, string widgetType);
        List<McsPermitRoleWidgetDto> getMcsPermitRoleWidgetDtos(string roleName);
    }
}
