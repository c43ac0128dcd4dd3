/*
 * Serves the batch-process inquiry screens: it answers grid requests as JSON rows, fills a view
 * model's batch list, returns a report script, routes the quit and refresh buttons, and builds
 * jurisdiction, month and year drop-downs. For the main grid, fillInquiryGridView reads filter
 * fields from the posted form into an OnlineBatchProcessDto and asks the query service for one
 * page. It then turns the batch and status codes into display text through code tables and sends
 * the rows back in DataTables form. fillViewGrid does the same for one batch's activity details.
 * BindGrid runs a similar fixed first-page query to fill the view model directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Data;
using Utility.Core.MVC;
using Utility.Core.Models.EntBatchProcesses;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Extensions;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.IRPBatchProcesses;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http.HttpResults;

namespace IRPMvc.Core.Controllers
{
    public partial class BatchProcessesController : BasePublicController
    {
        public ActionResult fillInquiryGridView(JQueryDataTableParamModel param)
        {
            
                // A field that is blank after trimming becomes an empty string, but a non-blank
                // value is kept untrimmed because Convert.ToString reads the raw form value.
                string batchCode = Request.Form["BatchCode"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["BatchCode"]);
                string status = Request.Form["Status"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["Status"]);
                // A blank date becomes DateTime.MinValue; otherwise the text is parsed by
                // StringUtil.ConvertToDateTime.
                DateTime fromDate = Request.Form["FromDate"].ToString().Trim().Length == 0 ? DateTime.MinValue : StringUtil.ConvertToDateTime(Request.Form["FromDate"]);
                DateTime toDate = Request.Form["ToDate"].ToString().Trim().Length == 0 ? DateTime.MinValue : StringUtil.ConvertToDateTime(Request.Form["ToDate"]);
                string IPAddress = Request.Form["IPAddress"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["IPAddress"]);
                string userID = Request.Form["UserID"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["UserID"]);
                // appType is not put in the criteria DTO; it goes to the query as its own argument
                // and also picks the code table for batch codes below.
                string appType = Request.Form["AppType"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["AppType"]);

                OnlineBatchProcessDto criteriaDto = new OnlineBatchProcessDto();

                criteriaDto.setBatchCode(batchCode);
                criteriaDto.setStatus(status);
                criteriaDto.setStartTs(fromDate);
                criteriaDto.setEndTs(toDate);
                criteriaDto.setIPAddress(IPAddress);
                criteriaDto.setCreateUserId(userID);

                DataSet batchProcessDataSet = null;
                int totalCount = -1;
                string sortExpression = string.Empty;
                SortDirection sortDirection = SortDirection.Ascending;
                // These names are handed to the sort helper, which writes sortExpression and
                // sortDirection through its out parameters.
                String[] colName = { "BATCH_ID", "BATCH_CD", "STATUS", "START_TS", "END_TS", "IP_ADDR", "CREATE_USERID", "CREATE_USERID" };
                _CoreUtil.getSortExpressionsForDataTable(this.Request, param, colName, out sortExpression, out sortDirection);

                // Default Sortin If Not Found
                if (StringUtil.isBlank(sortExpression))
                {
                    // Falls back to sorting by batch id when the helper yields a blank expression.
                    sortExpression = "BATCH_ID";
                }

                // Integer division gives a 1-based page; with a BlockSize of 50 and iDisplayStart
                // 100, the page is 100 / 50 + 1 = 3.
                int pageNumber = param.iDisplayStart / UtilSettings.BlockSize + 1;

                int blkSize = StringUtil.ConvertToInt(UtilSettings.BlockSize);

                // totalCount is passed by ref and stays -1 unless the service sets it.
                batchProcessDataSet = _iOnlineBatchProcessQueryService.getBatchProcessDtosForInquiry(criteriaDto, appType, pageNumber, sortExpression, sortDirection, blkSize, ref totalCount);

                Dictionary<string, string> dictBathcCd = new Dictionary<string, string>();

                // "A" reads the AUDBATCH table and "I" reads IRPBATCH; any other appType leaves
                // the dictionary empty, so every batch code cell comes out null.
                if (appType == "A")
                {
                    dictBathcCd = _iCodeTableQueryService.getAllCodeTable("AUDBATCH", webContext.UserLanguagePref);
                }
                if (appType == "I")
                {
                    dictBathcCd = _iCodeTableQueryService.getAllCodeTable("IRPBATCH", webContext.UserLanguagePref);
                }
                Dictionary<string, string> dictBatchStatus = _iCodeTableQueryService.getAllCodeTable("BATCSTAT", webContext.UserLanguagePref);
                List<string[]> list = new List<string[]>();
                // Only the first table of the returned DataSet is read.
                foreach (DataRow row in batchProcessDataSet.Tables[0].Rows)
                {
                    // Each row becomes ten cells in this fixed order, which the client grid relies
                    // on: key, id, batch text, status text, start, end, workstation, user, then
                    // the two IP parts.
                    List<string> lstValues = new List<string>();
                    // The first cell holds the batch id in the form from
                    // getZenleVikForUrl, URL-encoded so any reserved characters in it
                    // survive inside a query string.
                    lstValues.Add(HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(row["BATCH_ID"]+"")));
                    lstValues.Add(row["BATCH_ID"] + "");
                    // The select list is rebuilt for every row, and a code with no entry in the
                    // table yields null text.
                    lstValues.Add(AppUtil.getSelectListItemsWithCode(dictBathcCd, false, "").Where(x => x.Value == row["BATCH_CD"] + "").FirstOrDefault()?.Text);
                    lstValues.Add(AppUtil.getSelectListItemsWithCode(dictBatchStatus, false, "").Where(x => x.Value == row["STATUS"] + "").FirstOrDefault()?.Text);
                    // START_TS is read with Field<DateTime>, so that column must hold a non-null
                    // date.
                    lstValues.Add(StringUtil.DateTimeToString(row.Field<DateTime>("START_TS")));
                    lstValues.Add(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row["END_TS"] == null ? string.Empty : row["END_TS"])));
                    lstValues.Add(row["WORKSTATION_ID"] + "");
                    lstValues.Add(row["CREATE_USERID"] + "");

                    // A value such as "a#b" adds "a" and "b" as the last two cells; any text after
                    // a second '#' is dropped. With no '#', both cells are empty.
                    string ip = row["IP_ADDR"].ToString();
                    if (ip.Contains('#'))
                    {
                        lstValues.Add(row["IP_ADDR"].ToString().Split('#')[0] + "");
                        lstValues.Add(row["IP_ADDR"].ToString().Split('#')[1] + "");
                    }
                    else
                    {
                        lstValues.Add(string.Empty + "");
                        lstValues.Add(string.Empty + "");
                    }
                    list.Add(lstValues.ToArray());
                }
                // Both totals carry the service count, and isClientSideSort is true only when that
                // count exceeds CLIENT_SIDE_MAX_RECORDS.
                return Json(new
                {
                    sEcho = param.sEcho,
                    recordsTotal = totalCount,
                    recordsFiltered = totalCount,
                    data = list,
                    isClientSideSort = (totalCount > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                });
            
        }
        public ActionResult fillViewGrid(JQueryDataTableParamModel param)
        {
            
                // The form key comes from AppResources.hdrBatchId; a missing or empty value gives
                // 0, and non-numeric text makes Convert.ToInt32 throw.
                int batchId = string.IsNullOrEmpty(Request.Form[AppResources.hdrBatchId]) ? 0 : Convert.ToInt32(Request.Form[AppResources.hdrBatchId]);

                OnlineBatchProcessDto criteriaDto = new OnlineBatchProcessDto();
                criteriaDto.setBatchId(batchId);
                criteriaDto.setBatchCode("");

                List<OnlineBatchProcessDetailDto> batchProcessDetailDtoList = _iOnlineBatchProcessQueryService.getBatchProcessDetailDtos(batchId);

                int totalCount = -1;
                // Each detail becomes three cells: an empty first cell, the activity, and its
                // timestamp as text. The query is only run when the JSON result serializes it.
                var result = from t in batchProcessDetailDtoList
                             select new
                             string[]
                             {
                                    string.Empty,
                                    t.Activity.ToString(),
                                    t.ActivityTs.ToString()
                             };

                // totalCount is never set here, so both totals are sent as -1.
                return Json(new
                {
                    sEcho = param.sEcho,
                    recordsTotal = totalCount,
                    recordsFiltered = totalCount,
                    data = result
                });
           
        }

        /// <summary>
        /// Runs the IRP inquiry for page 1, sorted by BATCH_ID ascending, and copies the rows into
        /// inquiryModel.BatchProcessList.
        /// </summary>
        [NonAction]
        private void BindGrid(BatchProcessInquiryVM inquiryModel)
        {
            string batchcode = string.IsNullOrEmpty(inquiryModel.BatchCode) ? string.Empty : inquiryModel.BatchCode;
            string status = string.IsNullOrEmpty(inquiryModel.Status) ? string.Empty : inquiryModel.Status;
            string startdate = string.IsNullOrEmpty(inquiryModel.RunFrmDate) ? string.Empty : inquiryModel.RunFrmDate;
            string enddate = string.IsNullOrEmpty(inquiryModel.RunToDate) ? string.Empty : inquiryModel.RunToDate;
            string ipaddress = string.IsNullOrEmpty(inquiryModel.IPAddress) ? string.Empty : inquiryModel.IPAddress;
            string userid = string.IsNullOrEmpty(inquiryModel.CreateUserId) ? string.Empty : inquiryModel.CreateUserId;

            OnlineBatchProcessDto criteriaDto = new OnlineBatchProcessDto();

            criteriaDto.setBatchCode(batchcode);
            criteriaDto.setStatus(status);
            criteriaDto.setStartTs(StringUtil.ConvertToDateTime(startdate));
            criteriaDto.setEndTs(StringUtil.ConvertToDateTime(enddate));
            criteriaDto.setIPAddress(ipaddress);
            // The single IP address filter value is used both as the IP criterion and as the
            // workstation criterion.
            criteriaDto.setWorkStationId(ipaddress);
            criteriaDto.setCreateUserId(userid);
            
            DataSet batchProcessDataSet = null;
            int totalCount = -1;

            batchProcessDataSet = _iOnlineBatchProcessQueryService.getBatchProcessDtosForInquiry(criteriaDto, AppType.IRP, 1, "BATCH_ID", SortDirection.Ascending, UtilSettings.BlockSize, ref totalCount);

            // isDisplayGrid becomes true whenever the DataSet has any table. The list is replaced
            // only when the first table has rows; otherwise the model's existing list is left as
            // it is.
            for (int tableIndex = 0; tableIndex < batchProcessDataSet.Tables.Count; tableIndex++)
            {
                inquiryModel.isDisplayGrid = true;
                if (batchProcessDataSet.Tables[0].Rows.Count > 0)
                {
                    inquiryModel.BatchProcessList = new List<OnlineBatchProcessDto>();
                    OnlineBatchProcessDto bvrdFilterDto = null;
                    foreach (DataRow row in batchProcessDataSet.Tables[0].Rows)
                    {
                        bvrdFilterDto = new OnlineBatchProcessDto();
                        bvrdFilterDto.BatchId = Convert.ToInt32(row["BATCH_ID"]);
                        bvrdFilterDto.BatchCode = row["BATCH_CD"].ToString();
                        bvrdFilterDto.Status = row["STATUS"].ToString();
                        bvrdFilterDto.StartTs = StringUtil.ConvertToDateTime(row["START_TS"] == null ? string.Empty : row["START_TS"]);
                        bvrdFilterDto.EndTs = StringUtil.ConvertToDateTime(row["END_TS"] == null ? string.Empty : row["END_TS"]); ;
                        // The DTO's IPAddress property is filled from the WORKSTATION_ID column,
                        // not IP_ADDR.
                        bvrdFilterDto.IPAddress = row["WORKSTATION_ID"].ToString();
                        bvrdFilterDto.CreateUserId = row["CREATE_USERID"].ToString();

                        inquiryModel.BatchProcessList.Add(bvrdFilterDto);
                    }
                }
            }
        }
        
        /// <summary>
        /// Passes reportPath through getCelticDecrypted, then has ShowOrPrintReport build the
        /// output in "D" mode. It strips the surrounding script tags so the JSON carries only the
        /// script body. Replace is case-sensitive, so only these exact tag spellings are removed.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath)
        {
            string sWindowsTitle = "Batch Process Logger File";
            
            string strURL = null;
            string physicalName = _serviceUtil.getCelticDecrypted(reportPath);
            _CoreUtil.ShowOrPrintReport(physicalName, sWindowsTitle, "D", UtilSettings.AppUrl, out strURL, webContext);
            strURL = strURL.Replace("<script language='javascript' type='text/javascript'>", "");
            strURL = strURL.Replace("</script>", "");

            return Json(strURL);
        }

        /// <summary>
        /// Static, so one logger is shared by every instance of the controller.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchProcessesController));


        #region Public Methods

        /// <summary>
        /// NonAction keeps these methods from being routed as actions. Quit and Close both end in
        /// Quit(), while Refresh reruns BatchProcessInquiry with the posted model.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry_Quit(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            return Quit();
        }
        [NonAction]
        public ActionResult BatchProcessInquiry_Refresh(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {

            return BatchProcessInquiry(inqModel);
        }
        [NonAction]
        public ActionResult BatchProcessView_Close(BatchProcessInquiryVM model, IFormCollection incommingFormCollection)
        {
            return Quit();
        }
        #endregion "Public Method"

        #region "DropDowns"
        /// <summary>
        /// Puts the base jurisdiction first and keeps the rest in service order, then prepends a
        /// selected "All" item. With jurisdictions X, Y, Z and base Y, the order is All, Y, X, Z.
        /// Single throws unless exactly one jurisdiction matches UtilSettings.BaseJuris.
        /// </summary>
        public List<SelectListItem> getJur(bool allowBlank)
        {
            List<CdJurDto> l_CdJurDtoList = new List<CdJurDto>();
            l_CdJurDtoList = _iCdJurQueryService.getAllJurisdiction();

            var baseJuris = l_CdJurDtoList.Single(m => m.Jur == UtilSettings.BaseJuris);
            l_CdJurDtoList = l_CdJurDtoList.Where<CdJurDto>(m => m.Jur != UtilSettings.BaseJuris).ToList<CdJurDto>();

            List<CdJurDto> final = new List<CdJurDto>(); 
            final.Insert(0,baseJuris);
            final.AddRange(l_CdJurDtoList);

            List<SelectListItem> dropDown = new List<SelectListItem>();
            // allowBlank is forwarded, so a blank entry, if the helper adds one, comes after
            // "All".
            var jdr = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(final.ToArray(), allowBlank, "").ToSelectListItems();

            SelectListItem all = new SelectListItem();
            all.Selected = true;
            all.Text = "All";
            all.Value = "All";
            dropDown.Insert(0, all);
            dropDown.AddRange(jdr);

            return dropDown;
        }
        /// <summary>
        /// Builds one item per entry in Constants.fltMMDescription, in that collection's order. The
        /// entry whose key matches the current month is selected.
        /// </summary>
        private static List<SelectListItem> getMonths()
        {
            List<SelectListItem> dropDown = new List<SelectListItem>();

            dropDown.AddRange(from a in Constants.fltMMDescription
                              select new SelectListItem
                              {
                                  Selected = StringUtil.ConvertToInt(a.Key.ToString()) == DateTime.Now.Month,
                                  Text = a.Value.ToString(),
                                  Value = a.Key.ToString()
                              });

            return dropDown;
        }
        /// <summary>
        /// Lists years from the current year down to 1900 inclusive, newest first, with only the
        /// current year selected. A current year of Y gives Y - 1900 + 1 items.
        /// </summary>
        private static List<SelectListItem> getYear()
        {
            List<SelectListItem> dropDown = new List<SelectListItem>();
            int l_fltYYendDate = 1900;
            int year = DateTime.Now.Year;
            for (int i = year; i >= l_fltYYendDate; i--)
            {
                SelectListItem l_SelectListItem = new SelectListItem();
                l_SelectListItem.Selected = (i == year);
                l_SelectListItem.Text = i.ToString();
                l_SelectListItem.Value = i.ToString();

                dropDown.Add(l_SelectListItem);
            }
            return dropDown;
        }

        /// <summary>
        /// These flags are static, so each value is shared by every request and controller
        /// instance.
        /// </summary>
        private static Boolean reportBtn = false;
        private static Boolean logBtn = false;
        
        #endregion
    }
}
