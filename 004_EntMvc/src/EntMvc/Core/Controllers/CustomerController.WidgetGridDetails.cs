/*
 * Answers jQuery DataTables requests from the customer account screens with one page of rows in
 * JSON for a grid. Each action reads the account number from the posted form, gets a sort column
 * and direction from the DataTables parameters, and works out a one-based page number and page
 * size. It then calls a query service that returns a DataSet and fills the total row count by ref.
 * Each row becomes an array of display strings, often with code-table text added. The actions
 * share no state beyond the injected services and webContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Util;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Builds the audit grid: eight cells per row, with the expiry shown as month/year and the
        /// supplement status shown with its description.
        /// </summary>
        public ActionResult getIrpAudDetails(JQueryDataTableParamModel param)
        {
            // A blank or missing AccountNo form field becomes 0. Any other text goes to
            // Convert.ToInt32, so a value that isn't numeric throws before any query runs.
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            // Starts at -1 and is overwritten through the ref argument of the query call. The same
            // number feeds both DataTables totals and the client-side flag.
            int totalCount = -1;
            SortDirection sortDirection;
            String sortExp = String.Empty;
            // One column name per cell, in the same order as the cells built below. Keep the two
            // in step when cells are added or moved.
            String[] sortCols = { "FL_NBR", "FL_EXP_CCYY", "SUP_STAT_IND", "INVOICE_AMT_DUE_USD", "CREATE_TS", "CR_AMT_CUR", "MLG_FROM_DT", "MLG_TO_DT" };
            // The helper fills sortExp and sortDirection through out arguments from the request
            // and the DataTables parameters.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            // If the helper leaves the sort blank, FL_NBR becomes the sort column so the query
            // always gets one.
            if (StringUtil.isBlank(sortExp)) sortExp = "FL_NBR";
            // Integer division turns the zero-based start offset into a one-based page: a start of
            // 20 with a length of 10 gives 20/10+1 = 3. A length of 0 makes the division throw.
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            // Loaded once per request in the user's language. The row mapping below indexes it
            // directly, so a status code missing from this table throws KeyNotFoundException.
            Dictionary<string, string> supplementStatusDictionary = _CodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);
            resultSet = _dashboardQueryService.getOutStandingAuditInfo(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount);
            object results = new object();
            // With no rows, results stays a bare object rather than a sequence, so aaData is sent
            // as an empty object.
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] {
                    StringUtil.leftPad((t.Field<object>("FL_NBR") ?? string.Empty).ToString(),3,'0'),
                    StringUtil.leftPad(t.Field<object>("FL_EXP_MM").ToString(),2,'0')  + "/" + t.Field<object>("FL_EXP_CCYY").ToString(),
                    t.Field<object>("SUP_STAT_IND").ToString()+" - "+supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
                    t.Field<object>("INVOICE_AMT_DUE_USD") != null ? t.Field<object>("INVOICE_AMT_DUE_USD").ToString() : "",
                    StringUtil.DateToString(t.Field<DateTime>("CREATE_TS")),
                    t.Field<object>("CR_AMT_CUR") != null ? t.Field<object>("CR_AMT_CUR").ToString() : "",
                    StringUtil.DateToString(t.Field<DateTime>("MLG_FROM_DT")),StringUtil.DateToString(t.Field<DateTime>("MLG_TO_DT"))});
            // The DataTables reply: sEcho is sent back unchanged so the grid can match the reply
            // to its request. ClientSideSearchAndSorting is true only when the total is greater
            // than the configured CLIENT_SIDE_MAX_RECORDS.
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            // results is a deferred LINQ query. The row lambdas, and any lookup failures they
            // raise, run while the JSON is serialized and not when results is assigned.
            return this.Json(result);
        }
        
        /// <summary>
        /// Builds the delinquent-return grid: five cells per row, with the fuel type and quarter
        /// status shown with descriptions. The service provider id from webContext narrows the
        /// query.
        /// </summary>
        public ActionResult GetDelinquentReturnWidgetDets(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            string sortExp = String.Empty;
            SortDirection sortDirection;
            String[] sortCols = { "FL_NBR", "RETURN_YEAR", "RETURN_QTR", "FUEL_TYPE", "QTR_STATUS" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);

            // FL_NBR is the fallback sort, as in the audit grid.
            if (StringUtil.isBlank(sortExp)) sortExp = "FL_NBR";
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);

            // Fuel-type descriptions come from a code table in the user's language. Quarter-status
            // text comes from a fixed dictionary in IFTAConstants that doesn't depend on language.
            Dictionary<string, string> FuelType = _CodeTableQueryService.getAllCodeTable("IFFUEL", webContext.UserLanguagePref);
            Dictionary<string, string> NonFilesPayerStatus = IFTAConstants.NonFilerNonPayerBatchProcessTypes;
            resultSet = _dashboardQueryService.getIFTADelinquentInfo(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount, webContext.SrvcProviderCan);

            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { Convert.ToInt16(t.Field<object>("FL_NBR")).ToString("000"), t.Field<object>("RETURN_YEAR").ToString(),t.Field<object>("RETURN_QTR").ToString(), t.Field<object>("FUEL_TYPE").ToString()+" - "+ FuelType[t.Field<object>("FUEL_TYPE").ToString()], t.Field<object>("QTR_STATUS").ToString()+" - "+NonFilesPayerStatus[t.Field<object>("QTR_STATUS").ToString() ] });
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Same shape as the delinquent-return grid, but keyed by LOC_NBR. FUEL_TYPE is shown as
        /// its raw code with no description, and no service provider id is passed.
        /// </summary>
        public ActionResult GetDelinquentReturnWidgetDetsForFuelTax(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            string sortExp = String.Empty;
            String[] sortCols = { "LOC_NBR", "RETURN_YEAR", "RETURN_QTR", "FUEL_TYPE", "QTR_STATUS" };
            // There is no fallback here, so sortExp goes to the query as the helper left it,
            // possibly blank.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);

            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);

            Dictionary<string, string> NonFilesPayerStatus = IFTAConstants.NonFilerNonPayerBatchProcessTypes;
            // This query takes no service provider argument, unlike getIFTADelinquentInfo.
            resultSet = _dashboardQueryService.getFTAXDelinquentInfo(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount);

            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { StringUtil.ConvertToShort(t.Field<object>("LOC_NBR").ToString()).ToString("000"), t.Field<object>("RETURN_YEAR").ToString(),t.Field<object>("RETURN_QTR").ToString(), t.Field<object>("FUEL_TYPE").ToString(), t.Field<object>("QTR_STATUS").ToString()+" - "+NonFilesPayerStatus[t.Field<object>("QTR_STATUS").ToString() ] });
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Builds the outstanding-balance grid: seven cells per row, ending with the last
        /// calculation date and the amount due.
        /// </summary>
        public ActionResult GetOutStandingBalWidgetDets(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            String sortExp = String.Empty;
            String[] sortCols = { "FL_NBR", "RETURN_YEAR", "RETURN_QTR", "FUEL_TYPE", "AMENDMENT_NBR", "LAST_CALC_DT", "INVOICE_AMT_DUE_USD" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            if (StringUtil.isBlank(sortExp)) sortExp = "FL_NBR";
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            Dictionary<string, string> FuelType = _CodeTableQueryService.getAllCodeTable("IFFUEL", webContext.UserLanguagePref);
            // The trailing false and the service provider id are passed through to the query
            // service unchanged.
            resultSet = _dashboardQueryService.getIFTAOutstandingBalInfo(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount, webContext.SrvcProviderCan, false);
            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { Convert.ToInt16(t.Field<object>("FL_NBR")).ToString("000"), t.Field<object>("RETURN_YEAR").ToString(),t.Field<object>("RETURN_QTR").ToString(), t.Field<object>("FUEL_TYPE").ToString()+" - "+FuelType[t.Field<object>("FUEL_TYPE").ToString()], t.Field<object>("AMENDMENT_NBR").ToString(),StringUtil.DateToString(t.Field<DateTime>("LAST_CALC_DT")),StringUtil.amtToString(Convert.ToDecimal(t.Field<object>("INVOICE_AMT_DUE_USD")),true) });
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Builds the outstanding-balance grid keyed by LOC_NBR, with the same seven columns as
        /// GetOutStandingBalWidgetDets. Fuel type is shown as a raw code, and there is no fallback
        /// sort column.
        /// </summary>
        public ActionResult GetOutStandingBalWidgetDetsForFuelTax(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            String sortExp = String.Empty;
            String[] sortCols = { "LOC_NBR", "RETURN_YEAR", "RETURN_QTR", "FUEL_TYPE", "AMENDMENT_NBR", "LAST_CALC_DT", "INVOICE_AMT_DUE_USD" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            // No service provider id or extra flag is passed, unlike the getIFTAOutstandingBalInfo
            // call.
            resultSet = _dashboardQueryService.getFTAXOutstandingBalInfo(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount);
            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { StringUtil.ConvertToShort(t.Field<object>("LOC_NBR").ToString()).ToString("000"), t.Field<object>("RETURN_YEAR").ToString(),t.Field<object>("RETURN_QTR").ToString(), t.Field<object>("FUEL_TYPE").ToString(), t.Field<object>("AMENDMENT_NBR").ToString(),StringUtil.DateToString(t.Field<DateTime>("LAST_CALC_DT")),StringUtil.amtToString(t.Field<decimal>("INVOICE_AMT_DUE_USD"),true) });
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Builds the audit balance grid: each row shows its start and end periods as year/quarter
        /// pairs, the fuel type with its description, the last update date and the amount due.
        /// </summary>
        public ActionResult GetOutStandingBalWidgetDetsforAudit(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            String sortExp = String.Empty;
            String[] sortCols = { "FL_NBR", "FROM_RETURN_YEAR", "TO_RETURN_YEAR", "FUEL_TYPE", "LAST_UPD_TS", "INVOICE_AMT_DUE_USD" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);

            // FL_NBR is the fallback sort. sortCols names only the year column of each period,
            // even though each cell also shows the quarter.
            if (StringUtil.isBlank(sortExp)) sortExp = "FL_NBR";
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            Dictionary<string, string> FuelType = _CodeTableQueryService.getAllCodeTable("IFFUEL", webContext.UserLanguagePref);
            resultSet = _dashboardQueryService.getIFTAOutstandingBalInfoAudit(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount, webContext.SrvcProviderCan);
            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { Convert.ToInt16(t.Field<object>("FL_NBR")).ToString("000"), t.Field<object>("FROM_RETURN_YEAR").ToString() + "/" + t.Field<object>("FROM_RETURN_QTR").ToString(),t.Field<object>("TO_RETURN_YEAR").ToString()+"/"+t.Field<object>("TO_RETURN_QTR").ToString(), t.Field<object>("FUEL_TYPE").ToString()+" - "+FuelType[t.Field<object>("FUEL_TYPE").ToString()], StringUtil.DateToString(t.Field<DateTime>("LAST_UPD_TS")),StringUtil.amtToString(Convert.ToDecimal(t.Field<object>("INVOICE_AMT_DUE_USD")),true) });
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Builds the supplement fee grid: seven cells per row, with the expiry year, the padded
        /// supplement number, its type, its status with description, the amount due and the invoice
        /// date.
        /// </summary>
        public ActionResult GetSupplementFeeDetail(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            string sortExp = String.Empty;
            String[] sortCols = { "FL_NBR", "FL_EXP_CCYY", "SUP_NBR", "SUP_TYPE_IND", "SUP_STAT_IND", "INVOICE_AMT_DUE_USD", "INVOICE_DT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);

            if (StringUtil.isBlank(sortExp)) sortExp = "FL_NBR";

            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            // The query runs before the status code table is loaded. The order doesn't matter,
            // since neither call uses the other's result.
            resultSet = _dashboardQueryService.GetSupplementFeeDetail(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount, webContext.SrvcProviderCan);
            Dictionary<string, string> supplementStatusDictionary = _CodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);
            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { Convert.ToInt16(t.Field<object>("FL_NBR")).ToString("000"),
                 t.Field<object>("FL_EXP_CCYY").ToString(),
                 Convert.ToInt16(t.Field<object>("SUP_NBR")).ToString("000"),
                 t.Field<object>("SUP_TYPE_IND").ToString(),
                 t.Field<object>("SUP_STAT_IND").ToString()+" - "+supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
                 StringUtil.amtToString(Convert.ToDecimal(t.Field<object>("INVOICE_AMT_DUE_USD")),false),
                 StringUtil.DateToString( StringUtil.ConvertToDateTime(t.Field<object>("INVOICE_DT"))) });
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Builds the bond grid: four cells per row, with the bond type description, the amount and
        /// the effective and expiry dates. The AppType form field is passed to the bond query
        /// service along with the account.
        /// </summary>
        public ActionResult getBondInfo(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            // The raw AppType value goes unchanged to getBondInfoForCustInq.
            string tab = (string)this.Request.Form["AppType"];
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            string sortExp = String.Empty;
            String[] sortCols = { "BOND_TYPE", "BOND_AMOUNT", "BOND_EFF_DATE", "BOND_EXP_DATE" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            // The fallback sort column is CAN. It isn't one of the four sortCols entries and
            // matches no displayed cell.
            if (StringUtil.isBlank(sortExp)) sortExp = "CAN";
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            resultSet = _mcsBondQueryService.getBondInfoForCustInq(accountNo, tab, page, sortExp, sortDirection, pageSize, ref totalCount);
            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[]
                { 
                   _CodeTableQueryService.getCodeTableDesc("BONDTYPE",t.Field<object>("BOND_TYPE").ToString(),webContext.UserLanguagePref), 
                   StringUtil.amtToString(t.Field<decimal>("BOND_AMOUNT"),true), t.Field<object>("BOND_EFF_DATE")!= null ? StringUtil.DateToString(t.Field<DateTime>("BOND_EFF_DATE")) : "",
                 t.Field<object>("BOND_EXP_DATE") != null ? StringUtil.DateToString(t.Field<DateTime>("BOND_EXP_DATE")) : ""
            });
                object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }

        /// <summary>
        /// Builds the permit vehicle grid: VIN, plate and unit number, each shown as text with
        /// nulls turned into "".
        /// </summary>
        public ActionResult GetPermitVehicleDets(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            string sortExp = String.Empty;
            String[] sortCols = { "VIN_ID", "PLATE_NBR", "UNIT_NBR" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            // VIN_ID is the fallback sort.
            if (StringUtil.isBlank(sortExp)) sortExp = "VIN_ID";
            // Paging uses the configured BLOCK_SIZE instead of iDisplayLength: with a BLOCK_SIZE
            // of 50 and a start of 100, the page is 100/50+1 = 3. The grid's requested length is
            // ignored.
            Int32 pageNum = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            resultSet = _dashboardQueryService.getPermitVehicleDets(accountNo, pageNum, sortExp, sortDirection, pageSize, ref totalCount);
            object results = new object();
            // This action checks only that a DataSet came back, not the row count. An empty table
            // gives an empty sequence instead of the bare object the other actions send.
            if (resultSet != null)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[]{ (t.Field<object>("VIN_ID") ?? string.Empty).ToString(),
                    (t.Field<object>("PLATE_NBR") ?? string.Empty).ToString(),
                    (t.Field<object>("UNIT_NBR") ?? string.Empty).ToString()});
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };
            return this.Json(result);
        }

        /// <summary>
        /// Builds the active permits grid: permit number, name and three dates, with the same
        /// BLOCK_SIZE paging and null-DataSet check as the vehicle grid.
        /// </summary>
        public ActionResult GetActivePermits(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            string sortExp = String.Empty;
            String[] sortCols = { "PERMIT_NBR", "PERMIT_CD", "PERMIT_ISSUE_TS", "EFFECTIVE_DATE", "END_DATE" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            // PERMIT_NBR is the fallback sort.
            if (StringUtil.isBlank(sortExp)) sortExp = "PERMIT_NBR";
            Int32 pageNum = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            resultSet = _dashboardQueryService.getActivePermitDets(accountNo, pageNum, sortExp, sortDirection, pageSize, ref totalCount);
            object results = new object();
            if (resultSet != null)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[]{(t.Field<object>("PERMIT_NBR") ?? string.Empty).ToString(),
                    (t.Field<object>("Permit_Name") ?? string.Empty).ToString(),
                    StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("PERMIT_ISSUE_TS") ?? DateTime.MinValue)),
                    StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("EFFECTIVE_DATE") ?? DateTime.MinValue)),
                    StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("END_DATE") ?? DateTime.MinValue))});
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };
            return this.Json(result);
        }

        /// <summary>
        /// Builds the license grid: ID, expiry year, status and type, with nulls turned into ""
        /// except for the status.
        /// </summary>
        public ActionResult getLicenseDetails(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            DataSet resultSet = null;
            int totalCount = -1;
            SortDirection sortDirection;
            string sortExp = String.Empty;
            String[] sortCols = { "LIC_ID", "LIC_EXP_CCYY", "LIC_STATUS", "LIC_TYPE" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortCols, out sortExp, out sortDirection);
            // LIC_ID is the fallback sort.
            if (StringUtil.isBlank(sortExp)) sortExp = "LIC_ID";
            Int32 page = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);
            // Used only to test whether a status code is known. The displayed text comes from a
            // separate call per row.
            Dictionary<string, string> accountStatusDictionary = _CodeTableQueryService.getAllCodeTable("LICSTAT", webContext.UserLanguagePref);
            // The trailing true is passed through to getLicenseSummaryInfo unchanged.
            resultSet = _dashboardQueryService.getLicenseSummaryInfo(accountNo, page, sortExp, sortDirection, pageSize, ref totalCount, true);
            object results = new object();
            if (resultSet.Tables[0].Rows.Count > 0)
                results = resultSet.Tables[0].AsEnumerable().Select(t => new string[] { (t.Field<object>("LIC_ID") ?? string.Empty).ToString(),
                    (t.Field<object>("LIC_EXP_CCYY") ?? string.Empty).ToString(),
                    accountStatusDictionary.ContainsKey(t.Field<object>("LIC_STATUS").ToString()) ? _CodeTableQueryService.getCodeTableDescWithHyphen("LICSTAT",t.Field<object>("LIC_STATUS").ToString(), webContext.UserLanguagePref) : t.Field<object>("LIC_STATUS").ToString(),
                    (t.Field<object>("LIC_TYPE") ?? string.Empty).ToString()});
            object result = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = results,
                ClientSideSearchAndSorting = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return this.Json(result);
        }
    }
}
