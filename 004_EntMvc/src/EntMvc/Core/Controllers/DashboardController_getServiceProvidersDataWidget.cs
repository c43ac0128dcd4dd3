/*
 * Serves a server-side paged DataTables grid of service providers. The request's sort column is
 * resolved against the column names, with CAN as the default, and the row offset is turned into a
 * block number. The dashboard query service returns that block and fills the total count by ref.
 * Rows are flattened to strings, with phone numbers reformatted.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult getServiceProvidersDataWidget(JQueryDataTableParamModel param)
        {
            DataSet basicDt = null;
            int totalRecordFiltered = -1;
            string sortExpression = string.Empty;
            SortDirection sortOrder = SortDirection.Ascending;
            // The order matches the row columns built below, so a sort index names the column
            // shown at that position.
            string[] colName = new string[] { "CAN", "BUS_NAME", "DBA_NAME", "CONTACT_NAME", "EMAIL_ADDR", "BUS_PHONE", "CELL_PHONE" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colName, out sortExpression, out sortOrder);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "CAN";
            }
            // With a block size of 10, iDisplayStart 30 gives 30 / 10 + 1 = 4.
            int startRecord = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            basicDt = _dashboardQueryService.getServiceProvidersDataWidget(startRecord, sortExpression, sortOrder, blockSize, ref totalRecordFiltered);
            // With no data set, aaData is a plain empty object.
            var result = new object();
            // Null cells become empty strings, and both phone columns pass through
            // Constants.AppUtil.convertPhoneNo.
            if (basicDt != null)
                result = from t in basicDt.Tables[0].AsEnumerable()
                         select new string[]
                         {
                             (t.Field<object>("CAN") ?? string.Empty).ToString(),
                             (t.Field<object>("BUS_NAME") ?? string.Empty).ToString(),
                             (t.Field<object>("DBA_NAME") ?? string.Empty).ToString(),                             
                             (t.Field<object>("CONTACT_NAME") ?? string.Empty).ToString(),
                             (t.Field<object>("EMAIL_ADDR") ?? string.Empty).ToString(),
                             Constants.AppUtil.convertPhoneNo((t.Field<object>("BUS_PHONE") ?? string.Empty).ToString()),
                             Constants.AppUtil.convertPhoneNo((t.Field<object>("CELL_PHONE") ?? string.Empty).ToString()),
                         };
            // isOverLimit is true when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordFiltered,
                iTotalDisplayRecords = totalRecordFiltered,
                aaData = result,
                isOverLimit = (totalRecordFiltered > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
    }
}
