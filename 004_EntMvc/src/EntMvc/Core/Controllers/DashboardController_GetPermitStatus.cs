/*
 * Builds chart data for permit issuance over the last seven days or the last twelve months. The
 * period label picks a start date, the dashboard query service returns per-permit-type counts from
 * that date, and the items are grouped by day or by month. Each group then gets one entry for each
 * issued permit type from the OO query service, with online and auto-issued counts. Every group
 * therefore lists the same permit types in the same order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult GetPermitStatus(string permitPeriod)
        {
            // Any period other than the weekly or monthly label leaves the start at
            // DateTime.MinValue, and the reply holds no groups.
            DateTime startDateRange = DateTime.MinValue; DateTime endDateRange = DateTime.MinValue;
            if (StringUtil.equalsIgnoreCase(permitPeriod, AppResources.lblWeekly))
            {
                // Weekly covers seven days inclusive, from now minus six days through today, with
                // the time of day kept.
                endDateRange = System.DateTime.Now; startDateRange = endDateRange.AddDays(-6);
            }
            else if (StringUtil.equalsIgnoreCase(permitPeriod, AppResources.lblMonthly))
            {
                // Monthly starts from the first day of the current month and steps back eleven
                // months, giving twelve months including the current one.
                endDateRange = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
                startDateRange = endDateRange.AddMonths(-11);
            }
            List<WidgetsVO> permitStatusWidgetList = _dashboardQueryService.getPemitStatusInfo(startDateRange);
            // Each item is rebuilt as a new WidgetsVO carrying only MonthInfo, Count, AutoIssue,
            // IssueDate and PermitType.
            permitStatusWidgetList = permitStatusWidgetList.Select(w => new WidgetsVO { MonthInfo = w.MonthInfo, Count = w.Count, AutoIssue = w.AutoIssue, IssueDate = w.IssueDate, PermitType = w.PermitType }).ToList();
            List<IGrouping<string, WidgetsVO>> permitStatusWidgetGroupByDate = new List<IGrouping<string, WidgetsVO>>();

            if (StringUtil.equalsIgnoreCase(permitPeriod, AppResources.lblWeekly))
            {
                // Walks each day from the start through today and may add a placeholder that has
                // only IssueDate set, so a day can form a group whose counts are zero.
                while (startDateRange.Date <= System.DateTime.Today)
                {
                    if (permitStatusWidgetList.Any(a => a.IssueDate != startDateRange))
                    {
                        permitStatusWidgetList.Add(new WidgetsVO
                        {
                            IssueDate = startDateRange
                        });
                    }
                    else if (permitStatusWidgetList.Count == 0)
                    {
                        permitStatusWidgetList.Add(new WidgetsVO
                        {
                            IssueDate = startDateRange
                        });
                    }

                    startDateRange = startDateRange.AddDays(1);
                }
                // Sorted newest first before grouping, so the daily groups, keyed by
                // StringUtil.DateToString, come out in descending date order.
                permitStatusWidgetList = permitStatusWidgetList.OrderByDescending(a => a.IssueDate).ToList();
                permitStatusWidgetGroupByDate = permitStatusWidgetList.GroupBy(a => StringUtil.DateToString(a.IssueDate)).ToList();
            }
            else if (StringUtil.equalsIgnoreCase(permitPeriod, AppResources.lblMonthly))
            {
                // Monthly keys are the month name, a hyphen and a two-digit year; group order
                // follows the order of the service's list.
                permitStatusWidgetGroupByDate = permitStatusWidgetList.GroupBy(a => a.IssueDate.ToString("MMMM-yy")).ToList();
            }

            List<CdPermitTypesDto> permitTypesList = _ooQueryService.geIssuedPermitTypeDtoList(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, System.DateTime.Now);
            bool isAODATheme = webContext.UserThemePref == "AODATheme";

            List<object> dailyTran = new List<object>();
            foreach (var group in permitStatusWidgetGroupByDate)
            {
                List<object> permitValuePair = new List<object>();
                foreach (CdPermitTypesDto permitType in permitTypesList)
                {
                    // Permit codes are matched ignoring case, and counts are summed over the
                    // matching items. For example, items with Count 10 and 4 and AutoIssue 3 and 1
                    // give 14 in total, 4 auto-issued and 10 online.
                    List<WidgetsVO> permitTypeValue = group.Where(a => StringUtil.equalsIgnoreCase(a.PermitType, permitType.PermitCd)).ToList();
                    if (permitTypeValue.Count > 0)
                    {
                        var totalcount = permitTypeValue.Sum(a => a.Count);
                        var autoissuecount = permitTypeValue.Sum(a => a.AutoIssue);
                        var onlinecount = totalcount - autoissuecount;
                        var vauePair = new
                        {
                            Text = Constants.AppUtil.ChangeToProperCasing(permitType.PermitName),
                            OnlineCount = onlinecount,
                            AutoIssueCount = autoissuecount
                        };
                        permitValuePair.Add(vauePair);
                    }
                    else
                    {
                        // A type missing from the group still gets an entry with zero counts; only
                        // these entries carry the isAODATheme flag.
                        var vauePair = new
                        {
                            Text = Constants.AppUtil.ChangeToProperCasing(permitType.PermitName),
                            OnlineCount = 0,
                            AutoIssueCount = 0,
                            isAODATheme = isAODATheme
                        };
                        permitValuePair.Add(vauePair);
                    }
                }
                dailyTran.Add(new { Date = group.Key, PermitValuePair = permitValuePair });
            }
            return Json(new
            {
                aaData = dailyTran.ToList()
            });
        }
    }
}
