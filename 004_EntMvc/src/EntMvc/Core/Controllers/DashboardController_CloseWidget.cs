/*
 * Closes one dashboard widget for the current user. The stored widget record is deleted through
 * the widget command service. The widget type is then dropped from the "##"-joined list held in
 * webContext: the user list when the view location is "U", and the customer list otherwise. The
 * response echoes the widget type id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System.Web;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult CloseWidget(string widgetTypeId, string widgetViewLoc)
        {
            if (StringUtil.isNotBlank(widgetTypeId))
            {
                _mvWidgetCommandService.deleteUserWidgetDtoByWidgetType(webContext.UserId, widgetTypeId);
                List<string> userWidgetList = new List<string>();
                if (StringUtil.equalsIgnoreCase(widgetViewLoc, "U"))
                {
                    userWidgetList = new List<string>(webContext.UserWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries));
                    // List.Remove drops only the first exact, case-sensitive match, so "A##B##C"
                    // without "B" is rejoined as "A##C".
                    userWidgetList.Remove(widgetTypeId);
                    webContext.UserWidgetList = StringUtil.join(userWidgetList.ToArray(), "##");
                }
                else
                {
                    userWidgetList = new List<string>(webContext.CustomerWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries));
                    userWidgetList.Remove(widgetTypeId);
                    webContext.CustomerWidgetList = StringUtil.join(userWidgetList.ToArray(), "##");
                }
            }
            return Json(new { aaData = widgetTypeId });
        }
    }
}
