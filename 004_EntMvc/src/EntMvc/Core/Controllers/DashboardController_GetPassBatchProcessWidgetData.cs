/*
 * Builds rows for the completed batch process widget from the dashboard query service's data set
 * for the current office and user. The rows take the same shape as the failed-process widget: app
 * type, process name, formatted date and a status label, inside the DataTables reply fields.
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
        public ActionResult GetPassBatchProcessWidgetData(JQueryDataTableParamModel param)
        {
            DataSet basicDt = null;
            int totalRecordFiltered = -1;
            // Sort column and direction
            int sortColId = StringUtil.ConvertToInt(Request.Form["iSortCol_0"]);
            var sortDir = Request.Form["sSortDir_0"].ToString();

            // Page size filter setting
            int startRecord = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            basicDt = _dashboardQueryService.getPassBatchProcessLogData(webContext.OfficeId, webContext.UserId);
            // With no data set, aaData remains a plain empty object instead of a row sequence.
            var result = new object();
            // A STATUS matched against "C" by StringUtil.equalsIgnoreCaseOr becomes "PASS", and
            // every other value gets the in-progress label.
            if (basicDt != null)
                result = from t in basicDt.Tables[0].AsEnumerable()
                         select new object[]
                         {
                             (t.Field<object>("APP_TYPE")),
                             (t.Field<object>("BATCH_PROCESS_NAME")),   
                             (StringUtil.DateToString((t.Field<DateTime>("DATE")))),                             
                            (StringUtil.equalsIgnoreCaseOr((t.Field<object>("STATUS").ToString()), "C")) ? "PASS" : "PROCCESSING"
                         };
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
