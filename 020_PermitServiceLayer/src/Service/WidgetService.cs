/*
 * Declares dashboard widget operations: reading widget definitions for a date and view location,
 * reading and saving per-user widget settings, and fetching per-user statistics.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PermitGenUtil.Util;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service
{
    public interface WidgetService
    {
        List<PermitCdWidgetDto> getCdWidgetDtos(DateTime currentDt, string viewLocation);

        void saveUserWidgetDtosVisibility(List<UserWidgetDto> userWidgetDtos, SessionContext irpSessionContext);

        List<UserWidgetDto> getUserWidgetDtos(string userId);

        PermitCdWidgetDto getCdWidgetDto(String widgetType);

        /// <summary>
        /// Takes position, size and visibility together with an updateParameter string; isVisible
        /// is a string here, not a bool.
        /// </summary>
        void updateWidget(string userId, string widgetType, double left, double top,
               int height, int width, string isVisible, string updateParameter);

        List<List<UserStatVo>> getUserStatVo(string userId, int accountNbr);

        void saveWidgetWidth(string userId, string widgetType, int value);
        UserWidgetDto getUserWidgetDto(String userId, String widgetType);
    }
}
