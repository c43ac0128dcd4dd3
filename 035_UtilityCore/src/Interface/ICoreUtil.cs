/*
 * Declares the contract for a set of ASP.NET Core MVC helpers that an implementing class provides:
 * turning application errors into messages and model-state entries, sending files, building
 * dropdown lists, reading jQuery DataTables sort settings, rendering views to strings, and showing
 * or printing reports. Callers depend only on these signatures, so any change here must be matched
 * in every implementing class. Several members hand back extra results through ref and out
 * parameters instead of the return value.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;

using Unity;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Extensions;
using Utility.Standard.Vo;

namespace Utility.Core.Interface
{
    public interface ICoreUtil
    {
        /// <summary>
        /// The message is passed by ref, so the implementation can read the caller's text and
        /// replace it while also returning a type string.
        /// </summary>
        string getErrorMessageType(AppError appError, ref string message);
        void setModelErrors(AppErrors mcsErrors, ModelStateDictionary modelState);
        ActionResult Download(FileInfo fileInfo);
        object getModelNameFromActionResult(ActionResult actionResult);
        /// <summary>
        /// Returns the sort column text and direction through out parameters, which the
        /// implementation must assign before it returns.
        /// </summary>
        void getSortExpressionsForDataTable(HttpRequest Request, JQueryDataTableParamModel param, string[] acolumns, out string sortTextStr, out SortDirection dir);
        List<SelectListItem> getSelectListItemsWithCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "");
        List<SelectListItemVo> getSelectListItemsWithOutCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "");
        List<SelectListItemVo> getJurisdictionSelectListItemsWithOutCode(CdJurDto[] jurisdictionDtos, bool addEmptyEntry, string EmptyEntryText = "");
        string RenderViewToString(Controller controller, string viewName, object model, bool isPartial = true);

        void FillInstallmentDdl(List<SelectListItem> InstallmentDdl);
        void FillCHStatusDdl(List<SelectListItem> InstallmentDdl);
        void FillCHSupListDdl(List<SelectListItem> SupListDl);

        /// <summary>
        /// Unlike the overload below, this one also takes a Printddl string; both return errors and
        /// write script text to javascript.
        /// </summary>
        AppErrors ShowOrPrintReport(string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory, string Printddl, out string javascript, WebSessionContext webContext, Dictionary<string, object> extraParam = null);
        AppErrors ShowOrPrintReport(string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory, out string javascript, WebSessionContext context, Dictionary<string, object> extraParam = null);
        void DoWebProLogicForIrpOO(bool ispopup, bool isOO, object model, WebSessionContext context);
        void DoWebProLogicForAuditTracking(object model, WebSessionContext context);
    }
}
