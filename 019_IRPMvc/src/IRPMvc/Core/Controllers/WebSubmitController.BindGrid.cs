/*
 * Answers a jQuery DataTables server-side request for web-submitted supplements. It parses filter
 * values from the posted form and resolves the sort column and direction through a helper. It then
 * fetches one block of rows from the processing query service. For users who are not internal,
 * closed rows are dropped before each remaining row is projected into a positional array. The
 * result is returned as JSON in the legacy DataTables shape (sEcho, iTotalRecords, aaData).
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.VisualBasic;
using Serilog;
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        public ActionResult BindGrid(JQueryDataTableParamModel param)
        {
            var sDto = webContext.ToSessionContext();
            SubmitVM sm = new SubmitVM();
            var ds = new DataSet();
            int intAccNo = 0;
            short intFltNo = 0;
            short intFltYr = 0;
            short intFltMn = 0;
            short intSupNo = -1;

            intAccNo = StringUtil.ConvertToInt(Request.Form["AccountNo"].ToString() ?? "-1");
            intFltNo = StringUtil.ConvertToShort(Request.Form["FleetNo"].ToString() ?? "-1");
            intFltYr = StringUtil.ConvertToShort(Request.Form["FleetExpYear"].ToString() ?? "-1");
            intFltMn = StringUtil.ConvertToShort(Request.Form["FleetExpMonth"].ToString() ?? "-1");
            // A blank or missing supplement number becomes -1, while a supplied value is converted
            // to a short.
            intSupNo = StringUtil.isBlank((string)Request.Form["SupplementNo"]) ? Convert.ToInt16("-1") : StringUtil.ConvertToShort((string)Request.Form["SupplementNo"]);
            string strFn = Request.Form["FirstName"].ToString() ?? "";
            // The service provider comes from the session context, not from the form, so results
            // are scoped to the caller's session.
            int srvcPrvdrID = sDto.SrvcProviderCan;
            string sortColumn = string.Empty;
            SortDirection sortDirection = SortDirection.Ascending;
            // These are the candidate sort column names for the grid; the helper fills sortColumn
            // and sortDirection through out parameters.
            string[] cols = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_MM", "SUP_NBR", "SUP_STAT_IND", "APP_TYPE_IND", "SUBMITTED_DT", "STATUS_IND", "MCS_COMMENT", "SUP_TYPE_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, cols, out sortColumn, out sortDirection);

            // When the helper yields no sort column, the query falls back to "AccountNbr".
            if (StringUtil.isBlank(sortColumn))
            {
                sortColumn = "AccountNbr";
            }
            bool isCustomSorting = false;

            int totalRecords = -1;
            int blockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            // This converts the grid's zero-based start row into a one-based block number. For
            // example, with a block size of 100, a start of 0 gives block 1 and a start of 250
            // gives 250/100+1 = 3.
            int currDataBlockNeeded = param.iDisplayStart / (blockSize) + 1;
            // totalRecords is passed by ref, and the service sets it to the overall match count
            // used in the JSON response.
            ds = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDtoList(currDataBlockNeeded, blockSize, sortColumn, sortDirection, intAccNo, intFltNo, intFltYr, intFltMn, intSupNo, strFn.Trim(), srvcPrvdrID, ref totalRecords);

            //for internal users, we always display all supplements
            //for IC users, they should not see a closed supplement
            if (!sDto.IsInternal)
            {
                // Iterating from the last row to the first keeps the remaining indices valid if
                // Delete removes a row from the collection immediately.
                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = ds.Tables[0].Rows[i];
                    if (row["STATUS_IND"].ToString() == "CLS")
                        row.Delete();
                }
                // AcceptChanges removes the rows marked as deleted, so the projection below never
                // sees closed supplements.
                ds.Tables[0].AcceptChanges();
            }

            for (int i = 0; i < ds.Tables.Count; i++)
            { 
                // isDisplayGrid is set from whether the first table still has rows after the
                // filtering above.
                if( ds.Tables[0].Rows.Count > 0)
                {
                    sm.isDisplayGrid = true;
                }
                else
                {
                    sm.isDisplayGrid = false;
                }
            }
            // Each row becomes a 14-element array read by position on the client. Element 0 is an
            // empty placeholder, element 3 formats the expiry as MM/CCYY (month 3, year 2024 gives
            // "03/2024"), element 12 shows status "INP" as "A", and element 13 comes from the key
            // fields.
            var results = ds.Tables[0].AsEnumerable().Select(x => new object[] {
                                                                    "",
                                                                    x.Field<Object>("ACCOUNT_NBR"),
                                                                    x.Field<Object>("FL_NBR"),
                                                                    x.Field<Object>("FL_EXP_MM").ToString().PadLeft(2, '0') + "/" + x.Field<Object>("FL_EXP_CCYY")?.ToString(),
                                                                    x.Field<Object>("SUP_NBR"),
                                                                    x.Field<Object>("SUP_STAT_IND")?.ToString() + " - " + x.Field<Object>("SUP_DESC")?.ToString(),
                                                                    x.Field<Object>("FL_CARRIER_TYPE_IND"),
                                                                    StringUtil.DateToString(StringUtil.ConvertToDateTime(x.Field<Object>("SUBMITTED_DT").ToString())),
                                                                    x.Field<Object>("STATUS_IND"),
                                                                    x.Field<Object>("MCS_COMMENT"),
                                                                    x.Field<Object>("SUP_TYPE_IND"),
                                                                    x.Field<Object>("FL_EXP_CCYY"),
                                                                    x.Field<string>("STATUS_IND") == "INP" ? "A" : x.Field<string>("STATUS_IND"),

                                                                    _serviceUtil.getZenleVikForUrl(
                                                                    (x.Field<Object>("ACCOUNT_NBR")).ToString() + "#" + 
                                                                    (x.Field<Object>("FL_NBR")).ToString() + "#" + 
                                                                    (x.Field<Object>("Fl_EXP_CCYY")).ToString() + "#" + 
                                                                    (x.Field<Object>("FL_EXP_MM")).ToString() + "#" +
                                                                    (x.Field<Object>("SUP_NBR")).ToString()
                                                                    )
                                                                    });

            if (isCustomSorting)
            {//in the event we need to sort a column that doesn't exist in the result set, sort col 12 created above
                // Index 12 is the mapped status column built above.
                results = results.OrderBy(a => a[12]);
            }
            // Both total counts come from the service's totalRecords. isOutOfBounds is true when
            // that count exceeds the client-side maximum record setting.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecords,
                iTotalDisplayRecords = totalRecords,
                aaData = results,
                isOutOfBounds = totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }
    }
}
