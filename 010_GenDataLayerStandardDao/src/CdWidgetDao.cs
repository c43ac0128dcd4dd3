/*
 * Declares insert, get, update and delete for CdWidgetDto keyed by widget type, a full list query,
 * and a lookup of one widget's description string.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{

    public interface CdWidgetDao
    {

        void insertCdWidgetDto(CdWidgetDto cdWidgetDto);

        CdWidgetDto getCdWidgetDto(String widgetType);

        void updateCdWidgetDto(CdWidgetDto cdWidgetDto);

        /// <summary>
        /// Delete also needs the effective date, unlike the lookup by widget type alone.
        /// </summary>
        void deleteCdWidgetDto(DateTime cdEffDt, String widgetType);


        List<CdWidgetDto> getCdWidgetDtoList();
        String getWidgetDesc(String widgetType);

    }

}
