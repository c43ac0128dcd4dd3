/*
 * Returns the current office's payment revenue for the requested period as rows of week label and
 * amount text. The amount text comes from StringUtil.decimalToString, and the reply has the same
 * shape as the deposit revenue reply.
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
        public ActionResult GetWeeklyPaymentRevenue(string revenueperiod)
        {
            // The revenueperiod string goes to the service as received.
            List<WidgetsVO> dailyPayments = _dashboardQueryService.getPaymentRevenueForWeek(webContext.OfficeId, revenueperiod);
            var result = from t in dailyPayments.AsEnumerable()
                         select new string[]
                         {
                             t.WeekInfo.ToString(),
                             StringUtil.decimalToString(t.FinPayAmt),
                         };

            return Json(new
            {
                aaData = result
            });
        }
    }
}
