/*
 * Serves a jQuery DataTables server-side request for a customer list. It reads filter and sort
 * values from the posted form and turns the grid's row offset into a page number. It then asks
 * _entClientQueryService for that page and reshapes each returned row into the array format the
 * grid expects, returning the rows with total counts as JSON.
 */
using EntMvc.Core.Util;
using EntServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using System;
using System.Data;
using Utility.Core.Models;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Utility.Core.MVC;
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using Microsoft.Extensions.DependencyInjection;
using EntDataLayer.Standard;
using Unity;
using GenServiceLayer.Standard.Util;
using SortDirection = Utility.Standard.Vo.Enterprise.SortDirection;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        public ActionResult getCustomerList(JQueryDataTableParamModel param)
        {
            logger.debug("Entering CustomerController.getCustomerList()");
            // A blank or whitespace-only AccountNo becomes 0, and ParentRin below works the same
            // way; otherwise the value goes through StringUtil.ConvertToInt.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt(Request.Form["AccountNo"]);
            int parentRin = Request.Form["ParentRin"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt(Request.Form["ParentRin"]);
            string nscNumber = Request.Form["NscNumber"].ToString().Trim();
            string customerName = Request.Form["CustomerName"].ToString().Trim();
            // Passed by ref to the query service, so it stays -1 unless the service assigns a
            // total.
            int totalCountFound = -1;

            string sortColumnName = string.Empty;
            int sortColumnIndex = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortDirection = Request.Form["sSortDir_0"].ToString();
            // iSortCol_0 is a zero-based index into the comma-separated sColumns list, so index 2
            // of "a,b,c" picks "c".
            sortColumnName = param.sColumns.Split(',')[sortColumnIndex];

            SortDirection sortDir;
            // Any direction other than exactly "asc" sorts descending.
            if (sortDirection.ToString() == "asc")
                sortDir = SortDirection.ASC;
            else
                sortDir = SortDirection.DESC;

            // Page numbers start at 1: with a BLOCK_SIZE of 25, a start offset of 50 gives page
            // 50/25+1 = 3.
            DataSet ds = _entClientQueryService.getDsClientDtoFor(accountNo, 0, 0, parentRin, 0, customerName, nscNumber, "",
                            (param.iDisplayStart / (Convert.ToInt32(UtilSettings.BLOCK_SIZE))) + 1, sortColumnName, sortDir,
                            Convert.ToInt32(UtilSettings.BLOCK_SIZE), ref totalCountFound);
            // Each row becomes five cells: an empty first cell, CAN, PARENT_RIN, BUS_NAME, and
            // CAN#LEGACY_CUST_ID#REG_TYPE encrypted by _ServiceUtil.getCelticEncrypted.
            EnumerableRowCollection<object[]> enmClientList = ds.Tables[0].AsEnumerable().Select(t => new object[] { "", t.Field<object>("CAN").ToString(), t.Field<object>("PARENT_RIN"), t.Field<object>("BUS_NAME"), _ServiceUtil.getCelticEncrypted(t.Field<object>("CAN").ToString() + "#" + t.Field<object>("LEGACY_CUST_ID").ToString() + "#" + t.Field<object>("REG_TYPE").ToString()) });

            logger.debug("Exiting CustomerController.getCustomerList()");
            // isMaxRecordReached is true only when the total strictly exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCountFound,
                iTotalDisplayRecords = totalCountFound,
                aaData = enmClientList,
                isMaxRecordReached = (totalCountFound > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
    }
}
