/*
 * Declares data access for per-user widget settings keyed by user id and widget type, alongside a
 * read of all widget code rows. deleteUserWidgetDto takes only the user id, unlike
 * deleteUserWidgetDtoByWidgetType.
 */
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvUserWidgetDao
    {
        void insertUserWidgetDto(MvUserWidgetDto mvUserWidgetDto);

        void deleteUserWidgetDto(string userid);

        void updateUserWidgetDto(MvUserWidgetDto mvUserWidgetDto);

        List<CdWidgetDto> getCdWidgetDto();

        MvUserWidgetDto getuserWidgetDto(string userId, string widgetType);

        List<MvUserWidgetDto> getuserWidgetDtoListByUser(string userId);

        void deleteUserWidgetDtoByWidgetType(string userid, string widgetType);
    }
}
