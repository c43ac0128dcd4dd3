/*
 * Renders the database change-log page and feeds its grid. ProcessRequest routes the VersionInfo
 * display page to HandleVersionInfo. That method binds a VersionInfoVm and, on a first visit or
 * the LOAD button, calls VersionInfoLoad. VersionInfoLoad fills the database-type dropdown from a
 * code table and renders the view. SelectRecord answers the grid's separate AJAX requests. It
 * turns the DataTables paging and sort parameters into a block number and sort expression, queries
 * getDatabaseChangeLog, and returns the rows as JSON string arrays.
 */
using System;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System.Data;
using System.Web;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using BaseHtmlGenerator = Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator;
using ActionResult = Microsoft.AspNetCore.Mvc.ActionResult;
using IWebHostEnvironment = Microsoft.AspNetCore.Hosting.IWebHostEnvironment;
using IHttpContextAccessor = Microsoft.AspNetCore.Http.IHttpContextAccessor;
namespace EntMvc.Core.Controllers;

/// <summary>
/// Page controller built on BaseController. The page is served through the ProcessRequest override,
/// while grid data comes from SelectRecord.
/// </summary>
public class VersionInfoController : BaseController
{
    private readonly IUserActivityLogQueryService _userActivityLogQueryService;
    private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
    private readonly ICodeTableQueryService _iCodeTableQueryService;
    private readonly ICoreUtil _CoreUtil;

    private AppErrors errors = new AppErrors();
    /// <summary>
    /// Almost every dependency is forwarded to BaseController. mcsSessionActivityCommandService is
    /// both passed to the base and kept in a field here.
    /// </summary>
    public VersionInfoController(
        IUserActivityLogQueryService userActivityLogQueryService,
        IMcsSessionActivityCommandService mcsSessionActivityCommandService,
        ServiceUtil serviceUtil, IUtilSettings utilSettings,
        IHttpContextAccessor httpContextAccessor, BaseHtmlGenerator htmlGenerator,
        ICompositeViewEngine compositeViewEngine,
        IModelMetadataProvider modelMetadataProvider,
        IViewBufferScope viewBufferScope,
        IActionContextAccessor actionContextAccessor,
        IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment,
        ICoreUtil coreUtil,
        ICodeTableQueryService iCodeTableQueryService)
        : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
    {
        _userActivityLogQueryService = userActivityLogQueryService;
        _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        _iCodeTableQueryService = iCodeTableQueryService;
        _CoreUtil = coreUtil;
    }
    /// <summary>
    /// Returns VersionInfo, the class name without MVC's Controller suffix.
    /// </summary>
    public static string ControllerName
    { get { return "VersionInfo"; } }

    private static AppLogger logger = new AppLogger(typeof(VersionInfoController));

    /// <summary>
    /// The switch has no default, so any DisplayPage other than VersionInfo yields a null result.
    /// </summary>
    public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
    {
        ActionResult actionResult = null;
        switch (displayPage)
        {
            case ControllerConstants.DisplayPage.VersionInfo:
                actionResult = HandleVersionInfo(incommingFormCollection);
                break;
        };
        return actionResult;
    }


    [NonAction]
    public ActionResult HandleVersionInfo(IFormCollection incommingFormCollection)
    {
        ActionResult result = null;

        VersionInfoVm model = new VersionInfoVm();
        // Wait() blocks until binding completes, so form_button_Name is filled before the postback
        // switch reads it.
        TryUpdateModelAsync(model).Wait();
        if (IsPostBack)
        {
            // An unrecognized button name matches no case and leaves result null. QUIT and CANCEL
            // both return Quit() at once.
            switch (model.form_button_Name)
            {
                case Buttons.LOAD:
                    result = VersionInfoLoad(model);
                    break;
                case Buttons.QUIT:
                    return Quit();
                case Buttons.CANCEL:
                    return Quit();
            }
        }
        else
        {
            // A first request, which is not a postback, goes straight to loading the page.
            result = VersionInfoLoad(model);
        }

        return result;
    }
    [NonAction]
    public ActionResult VersionInfoLoad(VersionInfoVm model)
    {
        ActionResult result = null;

        model.isDisplayCustGrid = true;

        // The dropdown options come from code table DBTYPE, looked up in the user's preferred
        // language, so labels follow that setting.
        Dictionary<string, string> dataBaseTypeCodes = _iCodeTableQueryService.getAllCodeTable("DBTYPE", webContext.UserLanguagePref);
        model.dataBaseTypes = Constants.AppUtil.getSelectListItemsWithCode(dataBaseTypeCodes, false, "U").ToSelectListItems();

        // The enum member's ToString gives the view name VersionInfo.
        result = View(ControllerConstants.DisplayPage.VersionInfo.ToString(), model);
        return result;
    }
    /// <summary>
    /// Grid endpoint. Paging works in blocks: iDisplayStart divided by BLOCK_SIZE, plus one. For
    /// example, with a block size of 100 and a start of 250, 250/100+1 gives block 3.
    /// </summary>
    public ActionResult SelectRecord(JQueryDataTableParamModel param)
    {
        // Filled through ref by getDatabaseChangeLog. The same count is then used for both paging
        // totals and the max-records flag.
        int recordCount = -1;

        //----- get parameters ------
        int releaseId = this.Request.Form["ReleaseId"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["ReleaseId"]);
        String applicationCd = this.Request.Form["ApplicationCd"].ToString().Trim();
        String versionNbr = this.Request.Form["VersionNbr"].ToString().Trim();
        String scriptName = this.Request.Form["ScriptName"].ToString().Trim();
        String dateApplied = this.Request.Form["DateApplied"];
        String comment = this.Request.Form["Comment"].ToString().Trim();
        String lastUpdTs = this.Request.Form["LastUpdTs"].ToString().Trim();
        String lastUpdUserid = this.Request.Form["LastUpdUserid"].ToString().Trim();
        // Of the form values read here, DatabaseType is the one passed to the query.
        String dataBaseType = this.Request.Form["DatabaseType"].ToString().Trim();

        //each block holds UtilSettings.BLOCK_SIZE records
        int currentBlock = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;

        //Holds the sort direction
        SortDirection sSortDirection = SortDirection.NONE;

        //Holds the Sort Expression
        string SortExpression = string.Empty;

        //Holds the column a user had click to sort on 
        string[] columnsToBeSorted = new string[] {   "RELEASE_ID",
                                                          "DATE_APPLIED",
                                                          "APPLICATION_CD",
                                                          "VERSION_NBR",
                                                          "SCRIPT_NAME",
                                                          "RELEASE_NOTES",
                                                          "LAST_UPD_TS",
                                                          "LAST_UPD_USERID"
                                                         };

        //Reads the sort column and direction from the request
        _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columnsToBeSorted, out SortExpression, out sSortDirection);

        // When the request names no sortable column, the grid sorts by LAST_UPD_TS. The direction
        // stays whatever getSortExpressionsForDataTable returned.
        if (StringUtil.isBlank(SortExpression))
        {
            SortExpression = "LAST_UPD_TS";
        }
        // An empty database-type filter falls back to code CD before querying.
        if (StringUtil.isBlank(dataBaseType))
            dataBaseType = "CD";
        //Calling the Query function to the get the Data 
        DataSet ds = _userActivityLogQueryService.getDatabaseChangeLog(currentBlock, SortExpression, sSortDirection, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), dataBaseType, ref recordCount);

        // Only the first table is read. Each row becomes a string array in the same order as
        // columnsToBeSorted, so position i in a row lines up with entry i of that list. Every
        // column must be non-null, because Field<DateTime> throws on DBNull and ToString is called
        // on the others. The projection is lazy, so it runs when the JSON result is written, after
        // this method returns.
        var results = ds.Tables[0].AsEnumerable().Select
        (
            t => new string[]
            {
                t.Field<object>("RELEASE_ID").ToString(),
                StringUtil.DateToString(t.Field<DateTime>("DATE_APPLIED")),
                t.Field<object>("APPLICATION_CD").ToString(),
                t.Field<object>("VERSION_NBR").ToString(),
                t.Field<object>("SCRIPT_NAME").ToString(),
                t.Field<object>("RELEASE_NOTES").ToString(),
                StringUtil.DateToString(t.Field<DateTime>("LAST_UPD_TS")),
                t.Field<object>("LAST_UPD_USERID").ToString(),
            }
        );

        // The reply uses the DataTables legacy server-side fields, and sEcho is sent back
        // unchanged so the client can match replies to requests. The flag is true only when
        // recordCount exceeds CLIENT_SIDE_MAX_RECORDS.
        return Json(new
        {
            sEcho = param.sEcho,
            iTotalRecords = recordCount, //Used for Pagination
            iTotalDisplayRecords = recordCount, // Used for Pagination 
            aaData = results,
            isClientSideMaxRecordsReached = (recordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
        });
    }

}
