/*
 * Returns the current office's deposit revenue for the requested period as rows of week label and
 * amount. The rows come from the dashboard query service, and each amount is formatted by
 * StringUtil.decimalToString.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult GetWeeklyDepositRevenue(string revenueperiod)
        {
            // The period string is passed to the service as received, and rows keep the service's
            // order.
            List<WidgetsVO> dailyPayments = _dashboardQueryService.getRevenueForWeek(webContext.OfficeId, revenueperiod);
            var result = from t in dailyPayments.AsEnumerable()
                         select new string[]
                         {
                             t.WeekInfo.ToString(),
                             StringUtil.decimalToString(t.FinPayAmt)
                         };

            return Json(new
            {
                aaData = result
            });
        }
    }
}
