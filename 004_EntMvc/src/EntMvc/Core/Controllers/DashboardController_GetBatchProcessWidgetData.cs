/*
 * Builds the rows for the failed batch process widget from a data set that the dashboard query
 * service loads for the current office and user. Each row becomes app type, process name,
 * formatted date and a status label. The rows go out in the DataTables reply fields sEcho,
 * iTotalRecords, iTotalDisplayRecords and aaData, plus an isOverLimit flag.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;


namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult GetBatchProcessWidgetData(JQueryDataTableParamModel param)
        {
            DataSet basicDt = null;
            // The total is set from the returned rows; it stays -1 when no data set comes back.
            int totalRecordFiltered = -1;
            // Sort column and direction
            int sortColId = StringUtil.ConvertToInt(Request.Form["iSortCol_0"]);
            var sortDir = Request.Form["sSortDir_0"].ToString();

            // Page size filter setting
            int startRecord = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int blockSize = StringUtil.ConvertToInt( Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);            
            basicDt = _dashboardQueryService.getBatchProcessLogData(webContext.OfficeId,webContext.UserId);
            if (basicDt != null)
                totalRecordFiltered = basicDt.Tables[0].Rows.Count;
            // When no data set comes back, aaData stays a plain empty object rather than a row
            // sequence.
            var result = new object();
            // Rows are projected lazily. A STATUS matched against "E" by
            // StringUtil.equalsIgnoreCaseOr reads "FAIL", and any other value reads "STOPPED".
            if (basicDt != null)
                result = from t in basicDt.Tables[0].AsEnumerable()
                         select new object[]
                         {
                             (t.Field<object>("APP_TYPE")),
                             (t.Field<object>("BATCH_PROCESS_NAME")),                             
                             (StringUtil.DateToString((t.Field<DateTime>("DATE")))),
                             (StringUtil.equalsIgnoreCaseOr((t.Field<object>("STATUS").ToString()), "E")) ? "FAIL" : "STOPPED"
                         };
            // isOverLimit is true when the row count exceeds CLIENT_SIDE_MAX_RECORDS; a -1 total
            // gives false for any limit of -1 or more.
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
