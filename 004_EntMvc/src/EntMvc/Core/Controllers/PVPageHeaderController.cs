/*
 * Renders the page-header partial and fills in the function title from the session when the caller
 * gave none. The caller puts a PageHeaderModel into the route values under model, and
 * ProcessRequest completes it and renders it.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Core.MVC;
using Utility.Core.Models;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Derives from BasePublicController, whose constructor takes no ServiceUtil.
    /// </summary>
    public class PVPageHeaderController : BasePublicController
    {
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;

        public new static string ControllerName
        {
            get { return "PVPageHeader"; }
        }
        public PVPageHeaderController(
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            Utility.Standard.Interface.IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment) : base(utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        }
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            PageHeaderModel pageHeaderModel = (PageHeaderModel)RouteData.Values["model"];
            // The model must be present, since a missing route value gives null and fails here. An
            // empty EntFun is replaced by the session's supplement description in proper casing,
            // and a null description becomes an empty title.
            if (string.IsNullOrEmpty(pageHeaderModel.EntFun))
            {
                string suppDesc = webContext.SupplementDescHeader != null ? webContext.SupplementDescHeader : "";
                pageHeaderModel.EntFun = Constants.AppUtil.ChangeToProperCasing(suppDesc);
            }

            return PartialView("~/Views/Shared/PartialView/_PageHeader.cshtml", pageHeaderModel);
        }
    }
}
