/*
 * Serves the factory price inquiry page and the data for its price grid. ProcessRequest sends the
 * FactoryPriceInquiry display page to a handler. That handler binds the posted form into a view
 * model, shows a fresh search form on first load or on Done, and re-renders the page on Proceed.
 * GetFactoryPricesList is a separate action: it reads the chosen body style from the posted form,
 * asks the vehicle query service for one block of price rows, and returns them as JSON in the
 * shape a jQuery DataTable expects. Both page renderings rebuild the body-style list from the code
 * table and drop the "TL" entry when the base jurisdiction is "DC".
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Extensions;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.FactoryPriceInquiry;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("FactoryPriceInquiry")]
    public class FactoryPriceInquiryController : BaseController
    {
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICoreUtil _CoreUtil;

        public FactoryPriceInquiryController(IVehicleQueryService iVehicleQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            ICodeTableQueryService iCodeTableQueryService, IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options,
            IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings,
                  httpContextAccessor, htmlGenerator, compositeViewEngine,
                  modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._CoreUtil = coreUtil;
            this._iVehicleQueryService = iVehicleQueryService;
        }


        public static string ControllerName
        {
            get { return "FactoryPriceInquiry"; }
        }

        /// <summary>
        /// Only the FactoryPriceInquiry display page produces a result; any other page value
        /// returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.FactoryPriceInquiry:
                    {
                        actionResult = HandleFactoryPriceInquiry(incommingFormCollection);
                        break;
                    }
            }

            return actionResult;
        }

        [NonAction]
        private ActionResult HandleFactoryPriceInquiry(IFormCollection incommingFormCollection)
        {
            var model = new FactoryPriceInquiryVM();
            ActionResult actionResult = null;
            // Wait blocks until binding finishes, and the validation errors it records in
            // ModelState are what FactoryPriceInquiry_Proceed checks.
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                // Back, OK, Top and any unmatched button name leave actionResult null; only
                // Proceed and Done render the page.
                switch (model.form_button_Name)
                {
                    case Buttons.ButtonPageBack: { break; }
                    case Buttons.ButtonPageOK: { break; }
                    case Buttons.ButtonPageProceed:
                        {
                            actionResult = FactoryPriceInquiry_Proceed(model);
                            break;
                        }
                    case Buttons.ButtonPageTop: { break; }
                    case Buttons.ButtonPageDone:
                        {
                            actionResult = FactoryPriceInquiry();
                            break;
                        }
                    default: { actionResult = null; break; }
                }
            }
            else
            {
                actionResult = FactoryPriceInquiry();
            }

            return actionResult;
        }

        [NonAction]
        private ActionResult FactoryPriceInquiry()
        {
            // Clearing ModelState makes the view render from this new model rather than from
            // posted values and their errors.
            this.ModelState.Clear();
            FactoryPriceInquiryVM model = new FactoryPriceInquiryVM();
            model.isDisplayGrid = false;
            model.setRequiredProps(new List<string>() { "BodyStyle" });
            model.BodyStyleList = Constants.AppUtil.getSelectListItemsWithCode(this._iCodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref), true, "").ToSelectListItems();


            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                // The comparison ignores case, so "dc" also matches. If no item has the value
                // "TL", Find yields null and the list is left unchanged.
                model.BodyStyleList.Remove(model.BodyStyleList.Find(a => a.Value == "TL"));
            }

            return View(ControllerConstants.DisplayPage.FactoryPriceInquiry.ToString(), model);
        }

        [NonAction]
        private ActionResult FactoryPriceInquiry_Proceed(FactoryPriceInquiryVM model)
        {

            // An invalid model is rendered exactly as bound, keeping its validation errors; the
            // list rebuild and the grid flag happen only on the valid path.
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                // The initial form sets this flag false, so true marks a rendering that follows a
                // valid Proceed.
                model.isDisplayGrid = true;
                model.BodyStyleList = Constants.AppUtil.getSelectListItemsWithCode(this._iCodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref), true, "").ToSelectListItems();

                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                {
                    model.BodyStyleList.Remove(model.BodyStyleList.Find(a => a.Value == "TL"));
                }
            }
            return View(ControllerConstants.DisplayPage.FactoryPriceInquiry.ToString(), model);
        }

        public ActionResult GetFactoryPricesList(JQueryDataTableParamModel param)
        {
            // StringValues.ToString gives an empty string when the form has no BodyStyle key, so
            // bodyStyle is not null.
            string bodyStyle = Request.Form[nameof(FactoryPriceInquiryVM.BodyStyle)].ToString() ?? string.Empty;

            string sortExpressionName = string.Empty;
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.Ascending;
            DataSet dataSet = null;
            int rowCount = -1;

            // These names follow the field order of each row array built below, so column
            // positions and names stay aligned.
            string[] colNames = { "VEH_CCYY", "FACTORY_M1", "FACTORY_M2", "JUR" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colNames, out sortExpressionName, out sortDirection);

            // With no sort column resolved, rows are ordered by vehicle year, and sortDirection
            // keeps its Ascending start value if the helper left it so.
            if (StringUtil.isBlank(sortExpressionName))
            {
                sortExpressionName = "VEH_CCYY";
            }

            // The page number starts at 1 and uses integer division: with a BlockSize of 50, an
            // iDisplayStart of 100 gives 100/50+1 = 3, and 120 also gives 3. rowCount starts at -1
            // and is passed by ref for the service to fill.
            dataSet = _iVehicleQueryService.getfactorypriceinformation(bodyStyle, ((param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1), sortExpressionName, sortDirection, Constants.UtilSettings.BlockSize, ref rowCount);


            // Each row becomes four strings in colNames order. The two factory columns are read as
            // int and the others as string, so the result table must carry those types.
            IEnumerable<string[]> filteredData =
            from t in dataSet.Tables[0].AsEnumerable()
            select new[]
                {
                            t.Field<string>("VEH_CCYY").ToString(),
                            t.Field<int>("FACTORY_M1").ToString(),
                            t.Field<int>("FACTORY_M2").ToString(),
                            t.Field<string>("JUR").ToString()

                };

            // recordsTotal and recordsFiltered both report rowCount because the service returns no
            // separate filtered count. isClientSideSorting is true only when rowCount is above the
            // limit: with a limit of 500, 600 rows gives true and 500 gives false.
            var result = new
            {
                sEcho = param.sEcho,
                recordsTotal = rowCount,
                recordsFiltered = rowCount,
                aaData = filteredData,
                isClientSideSorting = (rowCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            };

            return Json(result);
        }

    }
}
