/*
 * Declares storage operations for widget DTOs: insert, update, fetch one by widget type, or list
 * them by a date and view location.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface PermitCdWidgetDao
    {
        void insertCdWidgetDto(PermitCdWidgetDto cdWidgetDto);

        PermitCdWidgetDto getCdWidgetDto(string widgetType);

        List<PermitCdWidgetDto> getCdWidgetDtos(DateTime currentDt, string viewLocation);

        void updateCdWidgetDto(PermitCdWidgetDto cdWidgetDto);
    }
}
