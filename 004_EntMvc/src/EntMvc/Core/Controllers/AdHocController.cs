/*
 * Runs the ad hoc query page: the user picks or types a query, runs it into a grid, saves it under
 * a nick name, deletes it, or exports its results to an Excel file. ProcessRequest sends the AdHoc
 * page to HandleAdHocPage, which binds an AdHocVM from the form and picks a handler by the pressed
 * button. Every handler ends in returnAdHoc, which refills the saved-query dropdown and renders
 * the same view. FillGrid and getQueryofSelectedNickName are separate JSON endpoints for the grid
 * paging and the dropdown. The export path relies on generateExcelDocument writing the temp file
 * path into _adHocTempFilePath before AdHoc_ExportToExcel reads it.
 */
using Utility.Standard.Dto.OO;
using System;
using System.Collections.Generic;
using System.IO;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.AdHoc;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Microsoft.Extensions.Options;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authentication;
using System.Data;
using Microsoft.CSharp.RuntimeBinder;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("AdHoc")]
    public class AdHocController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(AdHocController));
        private readonly ServiceUtil _ServiceUtil;

        private readonly IAdHocCommandService _adHocCommandService;
        private readonly IAdHocQueryService _adHocQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICoreUtil _CoreUtil;

        public static string ControllerName => "AdHoc";
        /// <summary>
        /// Holds the validation and status messages of the current action; the validate calls
        /// replace it, and the save and delete handlers then add a success or error message before
        /// copying it into ModelState.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        /// <summary>
        /// Set only by generateExcelDocument to the unique file it saved, and read by
        /// AdHoc_ExportToExcel straight after createExcelReport in the same request.
        /// </summary>
        private string _adHocTempFilePath;

        public AdHocController(IAdHocCommandService adHocCommandService, IAdHocQueryService adHocQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService
             mcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil,
            IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _adHocCommandService = adHocCommandService;
            _adHocQueryService = adHocQueryService;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CoreUtil = coreUtil;
        }

        /// <summary>
        /// Decides what goes to display based on passed display page
        /// ControllerConstant.DisplayPage. The function is
        /// designed to be called from one of the Index function
        /// Typically you have an entry in a switch statement for
        /// each page you deal with in your controller
        /// </summary>
        /// <param name="incommingFormCollection">incommingFormCollection</param>
        /// <param name="displayPage">displayPage</param>
        /// <returns></returns>

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection,
                                            ControllerConstants.DisplayPage displayPage)
        {
            // Only the AdHoc page is handled; any other page value falls through and returns null.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.AdHoc:
                    {
                        return HandleAdHocPage(incommingFormCollection);
                    }
            }
            return null;
        }

        [NonAction]
        public ActionResult HandleAdHocPage(IFormCollection incommingFormCollection)
        {
            AdHocVM model = new AdHocVM();
            ActionResult result = null;
            // Binding is forced to finish synchronously so the button name and fields are filled
            // before the switch reads them.
            TryUpdateModelAsync<AdHocVM>(model).Wait();
            if (IsPostBack)
            {
                // Button_AdHoc leaves result null, and a button name that matches no case also
                // returns null; Execute is the export-to-Excel action.
                switch (model.form_button_Name)
                {
                    case Buttons.Button_AdHoc:
                        {
                            break;
                        }
                    case Buttons.Proceed:
                        {
                            result = AdHoc_Proceed(model);
                            break;
                        }
                    case Buttons.Button_Cancel:
                        {
                            result = AdHoc(model);
                            break;
                        }
                    case Buttons.Save:
                        {
                            result = AdHoc_Save(model);
                            break;
                        }
                    case Buttons.Delete:
                        {
                            result = AdHoc_Delete(model);
                            break;
                        }
                    case Buttons.Execute:
                        {
                            result = AdHoc_ExportToExcel(model);
                            break;
                        }
                    case Buttons.Button_Quit:
                        {
                            result = Quit();
                            break;
                        }
                }
                return result;
            }
            else
            {
                // A first, non-postback visit shows the reset page.
                result = AdHoc(model);
                return result;
            }
        }

        [NonAction]
        public ActionResult AdHoc(AdHocVM model)
        {

            // The incoming model is thrown away and replaced, so Cancel and the first visit both
            // show an empty main panel with the configured default row count.
            ModelState.Clear();
            model = new AdHocVM();
            model.IsMainPnlVisible = true;
            model.IsSavePnlVisible = false;
            model.IsDelePnlVisible = false;
            model.IsNewRecord = false;
            model.NoOfRows = Constants.IrpSettings.AdHocRows;
            return returnAdHoc(model);
        }

        private ActionResult returnAdHoc(AdHocVM model)
        {
            // On postbacks the user's row count is kept; only a first visit takes the configured
            // AdHocRows default.
            if (!IsPostBack)
            {
                model.NoOfRows = Constants.IrpSettings.AdHocRows;
            }
            loadQueryDdl(model);
            List<string> reqList = new List<string>();
            reqList.Add("QueryTxt");
            reqList.Add("NoOfRows");
            // QueryTxt and NoOfRows are flagged as required before the view is rendered.
            model.setRequiredProps(reqList);
            return View("~/Views/AdHoc/AdHoc.cshtml", model);
        }

        private void loadQueryDdl(AdHocVM model)
        {
            // The saved queries of the current user feed the dropdown, with the nick name as both
            // the value and the text; a nick name that appears twice would make Dictionary.Add
            // throw.
            List<AdHocDto> dtos = _adHocQueryService.fetchAdHocDtos(webContext.UserId, true);
            Dictionary<string, string> selectListItems = new Dictionary<string, string>();

            foreach (AdHocDto item in dtos)
            {
                selectListItems.Add(item.getNickName(), item.getNickName());
            }

            model.SelectQueryList = Constants.AppUtil.getSelectListItemsWithOutCode(selectListItems, true, "").ToSelectListItems();
            if (model.SelectedQuery == null || model.SelectedQuery.Trim().Length == 0)
            {
                // A null or blank selection is normalised to an empty string so the view never
                // gets null.
                model.SelectedQuery = "";
            }

        }

        [NonAction]
        private ActionResult AdHoc_Proceed(AdHocVM model)
        {

            // The service validation runs only if binding produced no errors; its errors are
            // copied into ModelState, so the second IsValid check below then skips running the
            // query.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                appErrors = _adHocQueryService.validateProceedBtn(model.ToAdHocVo());
                AppErrors appError = Constants.AppUtil.extractErrors(appErrors);
                if (appError != null)
                {
                    model.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            if (ModelState.IsValid)
            {
                try
                {
                    // The query comes from hiddenSelectedQuery with leading whitespace removed,
                    // and the configured AdHocTotalRecords value is passed along with it.
                    DataSet ds = _adHocQueryService.fetchUserQuery(model.hiddenSelectedQuery.TrimStart(), Convert.ToInt32(Constants.IrpSettings.AdHocTotalRecords));
                    model.GridStruct = ds;
                    model.isDisplayGrid = true;
                }
                catch (Exception ex)
                {
                    // Any failure while running the user's query is shown as a page-level model
                    // error and the grid stays hidden, instead of the request failing.
                    model.isDisplayGrid = false;
                    ModelState.AddModelError("", ex.Message);
                }
            }
            return returnAdHoc(model);
        }

        /// <summary>
        /// Grid data endpoint: runs the query posted in hiddenQuery again on every call and returns
        /// one page of rows as string arrays in the DataTables JSON shape.
        /// </summary>
        public ActionResult FillGrid(JQueryDataTableParamModel param)
        {
            AdHocVM model = new AdHocVM();
            string queryText = StringUtil.isBlank(Request.Form["hiddenQuery"]) ? "" : Request.Form["hiddenQuery"].ToString();
            var blockSize = (Request.Form["blockSize"].ToString().Trim() == string.Empty ? (int?)(-1) : Convert.ToInt32(Request.Form["blockSize"]));
            DataSet ds = _adHocQueryService.fetchUserQuery(queryText.TrimStart(), Convert.ToInt32(Constants.IrpSettings.AdHocTotalRecords));
            int totalPage = param.iDisplayStart / (int)blockSize + 1;
            model.isDisplayGrid = true;
            int iTotalRecords = ds.Tables[0].Rows.Count;
            // Small results are sent whole so the client can page them itself; larger ones are
            // sent one page at a time. For example, with CLIENT_SIDE_MAX_RECORDS 500, 300 rows
            // send all 300 from iDisplayStart, while 800 rows send only iDisplayLength rows and
            // set isSSP true.
            int iTotalDisplayRecordsParm = iTotalRecords <= Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS) ? iTotalRecords : param.iDisplayLength;
            List<string[]> lst = GetResult(ds, param.iDisplayStart, iTotalDisplayRecordsParm);
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = lst,
                isSSP = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Turns rows of the first table into string arrays, from DisplayStart up to DisplayLength
        /// rows, cut at the table's end. For example, start 20, length 10 and 25 rows give ucap 30,
        /// capped to 25, so rows 20 to 24 come back.
        /// </summary>
        public List<string[]> GetResult(DataSet dt, int DisplayStart, int DisplayLength)
        {
            List<string[]> resultArray = new List<string[]>();

            int columnCount = dt.Tables[0].Columns.Count;

            int ucap = DisplayStart + DisplayLength;
            int drowscount = dt.Tables[0].Rows.Count;

            if (ucap > drowscount)
                ucap = drowscount;

            for (int r = DisplayStart; r < ucap; r++)
            {

                List<string> strArray = new List<string>();

                for (int i = 0; i < columnCount; i++)
                {

                    // Adding an empty string turns each cell into its string form, so a DBNull
                    // cell becomes an empty string.
                    strArray.Add(dt.Tables[0].Rows[r][i] + "");

                }

                resultArray.Add(strArray.ToArray());
            }
            return resultArray;
        }


        [NonAction]
        private ActionResult AdHoc_Save(AdHocVM model)
        {

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // Save validation also receives the session context built from webContext.
                appErrors = _adHocQueryService.validateSaveBtn(model.ToAdHocVo(), webContext.ToSessionContext());
                AppErrors appError = Constants.AppUtil.extractErrors(appErrors);
                if (appError != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }

                if (ModelState.IsValid)
                {
                    AdHocDto adHocDto = new AdHocDto();
                    // An existing record is fetched by nick name for the current user and updated
                    // in place; a new one starts from an empty AdHocDto and is inserted.
                    if (!model.IsNewRecord)
                    {
                        adHocDto = _adHocQueryService.fetchAdHocDtoByNickName(model.NickName, webContext.UserId.Trim(), false);
                        setAdHocDto(adHocDto, model);
                        _adHocCommandService.updateAdHocDto(adHocDto);
                    }
                    else if (model.IsNewRecord)
                    {
                        setAdHocDto(adHocDto, model);
                        _adHocCommandService.insertAdHocDto(adHocDto);
                    }
                    // The success message is added to appErrors after either branch and copied
                    // into ModelState below, so it shows up through the page's error display.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ADHOC09"));
                    model.IsMainPnlVisible = true;
                    model.IsSavePnlVisible = false;
                    // setAdHocDto has trimmed and upper-cased the nick name, so the dropdown
                    // selects the stored form of the name.
                    model.SelectedQuery = adHocDto.NickName;
                    if (Constants.AppUtil.extractErrors(appErrors) != null || appErrors.IrpError != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }

                // When a grid was already on screen it is rebuilt from QueryTxt so the page still
                // shows it after the save.
                if (model.isDisplayGrid)
                {
                    DataSet ds = _adHocQueryService.fetchUserQuery(model.QueryTxt, Convert.ToInt32(Constants.IrpSettings.AdHocTotalRecords));
                    model.GridStruct = ds;
                }
            }
            return returnAdHoc(model);
        }

        private void setAdHocDto(AdHocDto adHocDto, AdHocVM model)
        {
            adHocDto.setUserId(webContext.UserId.Trim());
            // The saved SQL comes from lblQueryTxt, not QueryTxt, and is upper-cased; null becomes
            // an empty string.
            adHocDto.setSqlQuery(model.lblQueryTxt == null ? string.Empty : model.lblQueryTxt.ToUpper());
            // NickName is trimmed, so it must not be null here.
            adHocDto.setNickName(model.NickName.Trim().ToUpper());
            adHocDto.setLastUpdTs(DateTime.Now);
            adHocDto.setLastUpdUserId(webContext.UserId);
            adHocDto.OfficeId=webContext.OfficeId;
            adHocDto.WorkStationId=webContext.WorkstationId;
        }

        /// <summary>
        /// JSON endpoint for the dropdown: looks the nick name up with the true flag first, then
        /// with false, and returns the stored SQL, or an empty query when the name is blank or
        /// neither lookup finds it.
        /// </summary>
        public ActionResult getQueryofSelectedNickName(String SelectedNickName)
        {
            string query = "";
            if (StringUtil.isNotEmpty(SelectedNickName))
            {
                AdHocDto dto = null;
                dto = _adHocQueryService.fetchAdHocDtoByNickName(SelectedNickName.Trim(), webContext.UserId, true);
                if (dto == null)
                    dto = _adHocQueryService.fetchAdHocDtoByNickName(SelectedNickName.Trim(), webContext.UserId, false);
                if (dto != null)
                    query = dto.SqlQuery;
            }
            var jsonResult = new { query };
            return Json(jsonResult);
        }


        [NonAction]
        private ActionResult AdHoc_Delete(AdHocVM model)
        {

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // The record is looked up first so a missing nick name gives the ADHOC07 error
                // instead of a delete call.
                AdHocDto adHocDto = _adHocQueryService
                 .fetchAdHocDtoByNickName(
                     model.NickName,
                      webContext.UserId.Trim(), false);
                if (adHocDto != null)
                {
                    _adHocCommandService.DeleteAdhoc(model.NickName, webContext.UserId.Trim());
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ADHOC10"));
                    model.IsSavePnlVisible = false;
                    model.IsDelePnlVisible = false;
                    model.IsMainPnlVisible = true;
                    // After a delete, the selection, query text and nick name fields are cleared
                    // so the form no longer points at the removed record.
                    model.SelectedQuery = "";
                    model.QueryTxt = "";
                    model.NickName = "";
                    model.lblQueryTxt = "";
                }
                else if (adHocDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages("ADHOC07"));
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null || appErrors.IrpError != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            // The grid is hidden after every delete attempt, whether it worked or not.
            model.isDisplayGrid = false;
            return returnAdHoc(model);
        }

        [NonAction]
        private ActionResult AdHoc_ExportToExcel(AdHocVM model)
        {
            // Captured before the report call so webContext can be restored from it afterwards.
            var sessionContext = webContext.ToSessionContext();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                appErrors = _adHocQueryService.validateExportToExcelBtn(model.ToAdHocVo());
                AppErrors appError = Constants.AppUtil.extractErrors(appErrors);
                if (appError == null)
                {
                    // createExcelReport reports its own failures through ModelState, so the
                    // IsValid check below is what stops the code from reading an unset
                    // _adHocTempFilePath.
                    createExcelReport(model);
                    if (ModelState.IsValid)
                    {
                        //This is for auto refresh of grid after Export To Excel.
                        if (model.isDisplayGrid)
                        {
                            // The on-screen grid is rebuilt from QueryTxt, while the exported file
                            // was built from hiddenSelectedQuery.
                            DataSet ds = _adHocQueryService.fetchUserQuery(model.QueryTxt.TrimStart(), Convert.ToInt32(Constants.IrpSettings.AdHocTotalRecords));
                            model.GridStruct = ds;
                        }

                        FileInfo fileInfo = new FileInfo(_adHocTempFilePath);
                        string js;

                        // ShowOrPrintReport returns a script through js, which the view picks up
                        // from ViewBag.JavaScript.
                        _CoreUtil.ShowOrPrintReport(fileInfo.FullName, Utility.Standard.Resources.AppResources.hdrAdHoc, "D", Constants.UtilSettings.AppUrl, out js,webContext);
                        //after doing the report related security, reset the session Context
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = js;
                       
                    }
                }
            }
            // Validation errors from the export button are copied to ModelState here even when no
            // file was made.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return returnAdHoc(model);
        }

        private void createExcelReport(AdHocVM model)
        {

            try
            {
                // Unlike the grid calls, this passes 0 as the second argument instead of the
                // configured AdHocTotalRecords value.
                DataSet ds = _adHocQueryService.fetchUserQuery(model.hiddenSelectedQuery.TrimStart(), 0);
                generateExcelDocument(ds);
            }
            catch (Exception ex)
            {
                // Only the exception message is kept; the temp path stays unset, and the caller
                // checks ModelState before using it.
                ModelState.AddModelError("", ex.Message);
            }
        }
        /// <summary>
        /// Writes the first table of the DataSet to one sheet: bold column captions in row 0 and
        /// the data from row 1, so data row n goes to sheet row n + 1.
        /// </summary>
        private void generateExcelDocument(DataSet ds)
        {

            ExcelFileUtility ef = new ExcelFileUtility("Ad Hoc Report");

            ef.InitializeSheet("User Activity", true);
            ExcelFileUtility.CustomFont headerFont = new ExcelFileUtility.CustomFont();
            headerFont.Bold = true;

            for (Int32 idx = 0; idx < ds.Tables[0].Columns.Count; idx++)
            {
                string colName = ds.Tables[0].Columns[idx].Caption;
                ef.getCell(0, idx);
                ef.setCellValue(colName);
                ef.setCellStyle(headerFont, new ExcelFileUtility.CustomCellFormat(), true);
            }

            for (Int32 rowIdx = 0; rowIdx < ds.Tables[0].Rows.Count; rowIdx++)
            {
                DataRow row = ds.Tables[0].Rows[rowIdx];
                object[] ary = row.ItemArray;
                // Each cell value is passed as an object, not turned into a string as GetResult
                // does.
                for (Int32 colIdx = 0; colIdx < ary.Length; colIdx++)
                {
                    object val = row[colIdx];
                    ef.getCell(rowIdx + 1, colIdx);
                    ef.setCellValue(val);

                }

            }
            // A GUID in "N" form, 32 hex digits, is added to the configured file name so each
            // export gets its own file. For example, reports/adhoc.xlsx becomes reports/adhoc_
            // followed by the 32 digits and .xlsx.
            string tmpFile = Path.Combine(Path.GetDirectoryName(Constants.IrpSettings.AdHocTempFilePath), Path.GetFileNameWithoutExtension(Constants.IrpSettings.AdHocTempFilePath) + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(Constants.IrpSettings.AdHocTempFilePath));
            _adHocTempFilePath = tmpFile;

            // The folder of the configured path is created if it does not exist, so saveFile does
            // not fail on a fresh machine.
            if (!Directory.Exists(Path.GetDirectoryName(Constants.IrpSettings.AdHocTempFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Constants.IrpSettings.AdHocTempFilePath));
            }
            ef.saveFile(tmpFile);

        }
    }
}
