/*
 * Serves the customer enquiry grid and a helper that turns application type codes into labels.
 * GetCustListForEnq checks four numeric filters from the posted form and returns an empty
 * DataTables reply at once when any of them is not a number. Otherwise it reads the text filters
 * and the service provider id, resolves the sort column, and asks the client query service for one
 * page of rows plus the total count. Each row is flattened to nine strings in the same order as
 * the sortable column names. ShowApplicationType stands apart and works on a comma-separated code
 * string.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;


namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        public ActionResult GetCustListForEnq(JQueryDataTableParamModel param)
        {
            // A blank field means "no filter" and becomes 0. Non-numeric text gives an empty
            // result.
            bool numericFiltersValid = TryGetNumericFilter(Request.Form["AccountNo"].ToString(), out int accountNumber)
                & TryGetNumericFilter(Request.Form["USDOT"].ToString(), out int usDOT)
                & TryGetNumericFilter(Request.Form["BN"].ToString(), out int brandNo)
                & TryGetNumericFilter(Request.Form["ParentRin"].ToString(), out int parentRIN);
            if (!numericFiltersValid)
            {
                // Any invalid number ends the request here, so the client query service is never
                // called with a partly parsed set of filters.
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = 0,
                    iTotalDisplayRecords = 0,
                    aaData = new string[0][],
                    isOverLimit = false
                });
            }
            string nscNumber = Request.Form["NscNumber"].ToString().Trim();
            string opsName = Request.Form["CustomerName"].ToString().Trim();
            // enquirySRIsAllPermit is true only when SRVC_PRVDR_ID converts to a value above zero;
            // enquirySRRIN keeps the converted value itself.
            var enquirySRIsAllPermit = (StringUtil.ConvertToInt(Request.Form["SRVC_PRVDR_ID"].ToString() == null ? string.Empty : Request.Form["SRVC_PRVDR_ID"].ToString().Trim()) > 0);
            var enquirySRRIN = StringUtil.ConvertToInt(Request.Form["SRVC_PRVDR_ID"].ToString() == null ? string.Empty : Request.Form["SRVC_PRVDR_ID"].ToString().Trim());
            int totalRecordFiltered = -1;
            string sortExpression = string.Empty;
            SortDirection sortOrder = SortDirection.Ascending;
            string[] colName = new string[] { "CAN", "TIN", Constants.UtilSettings.COL_NAME_PARENT_RIN, "BUS_NAME", "DBA_NAME", "CITY", "JUR", "CITY_M","JUR_M" };
            // colName maps the grid's sort column index to a database column name; the helper
            // returns the chosen expression and direction through its out parameters.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colName, out sortExpression, out sortOrder);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = Constants.UtilSettings.COL_NAME_CAN;
            }

            // Block number from the row offset: with a block size of 25, iDisplayStart 50 gives 50
            // / 25 + 1 = 3, and any offset below 25 gives 1.
            int startRecord = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            // The service fills totalRecordFiltered by ref. The provider flag passed near the end
            // is cleared when the provider id equals the account number filter. For example,
            // provider 500 with AccountNo 500 passes false, while provider 500 with a blank
            // AccountNo (0) passes true.
            var basicDt = _entClientQueryService.getDsClientDtoFor(accountNumber, brandNo, usDOT, parentRIN, nscNumber, opsName, string.Empty, startRecord, sortExpression, sortOrder, StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize), ref totalRecordFiltered, string.Empty, string.Empty, false, enquirySRRIN,(enquirySRIsAllPermit && !(enquirySRRIN==accountNumber)),false);

            // Columns follow colName order, and null cells become empty strings. TIN and parent
            // RIN are left-padded with zeros to nine characters only when they convert to a number
            // above zero, so "12345" becomes "000012345", and 0 or blank becomes empty.
            var result = from t in basicDt.Tables[0].AsEnumerable()
                         select new string[]
                         {                             
                             (t.Field<object>(Constants.UtilSettings.COL_NAME_CAN) ?? string.Empty).ToString(),
                             StringUtil.ConvertToInt((t.Field<object>(Constants.UtilSettings.COL_NAME_TIN) ?? string.Empty).ToString()) > 0 ? StringUtil.leftPad(t.Field<object>(Constants.UtilSettings.COL_NAME_TIN).ToString(), 9, '0') : "",
                             StringUtil.ConvertToInt((t.Field<object>(Constants.UtilSettings.COL_NAME_PARENT_RIN) ?? string.Empty).ToString()) > 0 ? StringUtil.leftPad(t.Field<object>(Constants.UtilSettings.COL_NAME_PARENT_RIN).ToString(), 9, '0') : "",
                             (t.Field<object>(Constants.UtilSettings.COL_NAME_BUS_NAME) ?? string.Empty).ToString(),
                             (t.Field<object>(Constants.UtilSettings.COL_NAME_DBA_NAME) ?? string.Empty).ToString(),                           
                             (t.Field<object>(Constants.UtilSettings.COL_NAME_CITY) ?? string.Empty).ToString(),
                            (t.Field<object>(Constants.UtilSettings.COL_NAME_JUR) ?? string.Empty).ToString(),
                            (t.Field<object>(Constants.UtilSettings.COL_NAME_CITY_M) ?? string.Empty).ToString(),
                             (t.Field<object>(Constants.UtilSettings.COL_NAME_JUR_M) ?? string.Empty).ToString()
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



        /// <summary>
        /// Returns true with value 0 for null, empty or whitespace-only text, and otherwise returns
        /// the int.TryParse outcome, so "abc" or a number outside the int range returns false.
        /// value starts at 0 because TryParse is skipped for blank text.
        /// </summary>
        private static bool TryGetNumericFilter(string text, out int value)
        {
            value = 0;
            string trimmed = (text ?? string.Empty).Trim();
            return trimmed == string.Empty || int.TryParse(trimmed, out value);
        }

        public string ShowApplicationType(string applicationType)
        {
            string appTypeValue = string.Empty;

            if (StringUtil.isNotBlank(applicationType))
            {
                var applicationTypeFields = applicationType.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                if (applicationTypeFields.Length > 0)
                {
                    foreach (string field in applicationTypeFields)
                    {
                        if (field.Trim().Contains("I"))
                        {
                            // The first label is set bare; each later one gets a leading comma and
                            // space.
                            if (StringUtil.isEmptyTrim(appTypeValue))
                            {
                                appTypeValue = "IRP";
                            }
                            else
                            {
                                appTypeValue += ", IRP";
                            }
                        }
                        if (field.Trim().Contains("O"))
                        {
                            if (StringUtil.isEmptyTrim(appTypeValue))
                            {
                                appTypeValue = "O/O";
                            }
                            else
                            {
                                appTypeValue += ", O/O";
                            }
                        }   
                        if (field.Trim().Contains("F"))
                        {
                            if (StringUtil.isEmptyTrim(appTypeValue))
                            {
                                appTypeValue = "IFTA";
                            }
                            else
                            {
                                appTypeValue += ", IFTA";
                            }
                        }
                        
                        if (field.Trim().Contains("T"))
                        {
                            if (StringUtil.isEmptyTrim(appTypeValue))
                            {
                                appTypeValue = "FTAX";
                            }
                            else
                            {
                                appTypeValue += ", FTAX";
                            }
                        }
                    }
                }
            }
            return appTypeValue;            
        }       
    }
}
