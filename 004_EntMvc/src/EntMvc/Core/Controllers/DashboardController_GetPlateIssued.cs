/*
 * Returns the current office's plate inventory as bar chart items, built from the dashboard query
 * service's daily inventory. Only types with available plates are listed. Each is labeled by app
 * type and inventory type, or by the French inventory name, and carries its available and issued
 * counts, its year, and its percentage share of all available plates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System.Xml.XPath;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult GetPlateIssued()
        {
            List<object> PlateTypeDescription = new List<object>();
            List<WidgetsVO> dailyInvForOffice = _dashboardQueryService.getDailyInvtByOfficeId(webContext.OfficeId);
            if (dailyInvForOffice.Count > 0)
            {
                // The total is summed over every row, so each bar is that type's share of all
                // available plates.
                int total = dailyInvForOffice.Sum(a => a.AvailablePlateCount);
                for (int i = 0; i < dailyInvForOffice.Count; i++)
                {
                    if (dailyInvForOffice[i].AvailablePlateCount > 0)
                    {
                        // IRP rows read "IRP - type" and all others "INTRASTATE - type"; a French
                        // language preference replaces the whole label with InvtType_F.
                        var cardType = StringUtil.equalsIgnoreCase(dailyInvForOffice[i].AppType, "IRP") ? "IRP - " + dailyInvForOffice[i].InvtType : "INTRASTATE - " + dailyInvForOffice[i].InvtType;
                        if (webContext.UserLanguagePref == "F")
                        {
                            cardType = dailyInvForOffice[i].InvtType_F;
                        }
                        var PlatesAvailable = dailyInvForOffice[i].AvailablePlateCount;
                        var PlatesIssued = dailyInvForOffice[i].IssuedPlateCount;
                        // A year of 0 is shown as blank.
                        var PlateYear = dailyInvForOffice[i].InvtYear == 0 ? string.Empty : dailyInvForOffice[i].InvtYear.ToString();
                        // The share is rounded up: 3 of 8 available plates gives 300 / 8 = 37.5,
                        // reported as 38, so the bars can add up to more than 100.
                        int barintconvert = (int)Math.Ceiling((double)(100 * PlatesAvailable) / total);
                        var platecountItem = new
                        {
                            Code = cardType,
                            PlatesAvailable = PlatesAvailable.ToString(),
                            PlatesIssued = PlatesIssued.ToString(),
                            PlateYear = PlateYear,
                            bar = barintconvert
                        };
                        PlateTypeDescription.Add(platecountItem);
                    }
                }
            }
            return Json(new
            {
                aaData = PlateTypeDescription.ToList()
            });
        }
    }
}
