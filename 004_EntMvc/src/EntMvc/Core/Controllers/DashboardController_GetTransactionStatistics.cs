/*
 * Returns transaction counts per application for the current user and office, each with a chart
 * color. IRP is always queried; IFTA and FTAX are added only when their apps are present. Colors
 * come from Constants.AppUtil.UniqColorList for the row count, with the AODA theme setting passed
 * as its flag.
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
        public ActionResult GetTransactionStatistics()
        {
            List<string> dataLoader = new List<string> { "IRP" };

            if (Constants.IsIFTAAppPresent)
                dataLoader.Add("IFTA");
            if (Constants.IsFuelTaxAppPresent)
                dataLoader.Add("FTAX");

            List<WidgetsVO> widgetsList = _dashboardQueryService.getTransactionPerfromPerUser(dataLoader, webContext.OfficeId, webContext.UserId);

            bool isAODATheme = webContext.UserThemePref == "AODATheme";
            int count = widgetsList.Count;
            List<string> rgbColorCodes = isAODATheme ? Constants.AppUtil.UniqColorList(count, true) : Constants.AppUtil.UniqColorList(count, false);

            // Colors are assigned by index, so the color list must hold at least one entry per
            // widget row.
            for (int i = 0; i < widgetsList.Count; i++)
            {
                widgetsList[i].Color = rgbColorCodes[i];
            }

            // Each row is the app type, the count, the color and the theme flag, all as text.
            var result = from t in widgetsList.AsEnumerable()
                         select new string[]
                         {
                             t.AppType.ToString(),
                             t.Count.ToString(),
                             t.Color.ToString(),
                             isAODATheme.ToString()
                         };
            return Json(new
            {
                aaData = result
            });
        }
    }
}
