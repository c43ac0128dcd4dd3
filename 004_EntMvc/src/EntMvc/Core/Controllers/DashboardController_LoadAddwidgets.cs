/*
 * Lists every widget allowed for the current role so the user can switch each one on or off. A
 * role widget is marked enabled when its type appears in the user's or the customer's
 * "##"-separated widget list in webContext, chosen by the view location "U". Each widget is paired
 * with a description and a view location from its widget code record.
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
        public ActionResult LoadAddwidgets(string widgetViewLoc)
        {

            List<MvRoleWidgetDto> roleWidgets = _mvWidgetQueryService.getMvRoleWidgetDtoList(webContext.RoleId);

            List<object> allRoleWidgets = new List<object>();
            bool isEnabled;
            string widgetsDesc = string.Empty, ViewLoc = string.Empty, WidgetList = string.Empty;
            foreach (MvRoleWidgetDto widgetDto in roleWidgets)
            {
                // Values are reset for each widget so a missing code record does not carry over
                // the previous widget's description.
                isEnabled = false;
                widgetsDesc = string.Empty;
                ViewLoc = string.Empty;
                WidgetList = string.Empty;

                if (StringUtil.equalsIgnoreCase(widgetViewLoc, "U"))
                { 
                    // The type match ignores case, and the list is split again for every role
                    // widget.
                    WidgetList = webContext.UserWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(a => StringUtil.equalsIgnoreCase(widgetDto.WidgetType, a));
                }
                else
                {
                    WidgetList = webContext.CustomerWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(a => StringUtil.equalsIgnoreCase(widgetDto.WidgetType, a));
                }


                if (StringUtil.isNotBlank(WidgetList))
                {
                    isEnabled = true;
                }
                // One code lookup runs per role widget; when it returns null, the description and
                // view location stay empty.
                CdWidgetDto cdWidgetDto = _mvWidgetQueryService.getcdWidgetDto(widgetDto.WidgetType);
                if (cdWidgetDto != null)
                {
                    // A French preference ("F") selects the French description.
                    if (webContext.UserLanguagePref == "F")
                    {
                        widgetsDesc = cdWidgetDto.CdDescF;
                    }
                    else
                    {
                        widgetsDesc = cdWidgetDto.CdDesc;
                    }
                    ViewLoc = cdWidgetDto.VwLoc;
                }

                var text = new
                {
                    Code = widgetDto.WidgetType,
                    isEnabled = isEnabled,
                    widgetsDesc = widgetsDesc,
                    WidgetViewLoc = ViewLoc
                };
                allRoleWidgets.Add(text);
            }
            return Json(new { aaData = allRoleWidgets.ToList() });
        }
    }
}
