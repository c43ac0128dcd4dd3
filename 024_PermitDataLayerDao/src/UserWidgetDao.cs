/*
 * Declares storage operations for per-user widget DTOs, fetched singly by user id and widget type
 * or listed for one user.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface UserWidgetDao
    {
        void insertUserWidgetDto(UserWidgetDto mcsPermitUserWidgetDto);

        UserWidgetDto getUserWidgetDto(string userId, string widgetType);

        void updateUserWidgetDto(UserWidgetDto mcsPermitUserWidgetDto);

        List<UserWidgetDto> getUserWidgetDtos(string userId);
    }

}
