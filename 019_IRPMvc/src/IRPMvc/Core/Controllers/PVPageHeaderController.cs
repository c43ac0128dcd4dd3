/*
 * Renders the page header partial for the PageHeaderModel passed in route data. When the model has
 * no EntFun, the header text is chosen from the session's IRP function. EOD picks the vehicle or
 * distance error label based on the operation level, and EOU picks the undo label. Renewal-notice
 * reprint, suspension reprint and CMB each have their own resource label. Any other function uses
 * the supplement header description, or the plain supplement description when the header is blank.
 * The chosen text is proper-cased and stored back on the model. A model that already has EntFun is
 * rendered unchanged.
 */
using GenServiceLayer.Standard.Service.ICommand;
using IRPMvc.Core.Models;
using IRPMvc.Core.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Newtonsoft.Json;
using System;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Microsoft.Extensions.Options;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Net.Http.Headers;
using System.IO.Compression;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.Extensions.Configuration.UserSecrets;


namespace IRPMvc.Core.Controllers
{
    public class PVPageHeaderController : BasePublicController
    {
        public static string ControllerName
        {
            get
            {
                return "PVPageHeader";
            }

        }

        public PVPageHeaderController(IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) : base(iMcsSessionActivityCommandService, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
        }

        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // The caller must put a PageHeaderModel under the "model" route value. A missing value
            // leaves the model null and EntFun access then throws; a value of another type makes
            // the cast throw.
            PageHeaderModel pageHeaderModel = (PageHeaderModel)this.RouteData.Values["model"];
            if (string.IsNullOrEmpty(pageHeaderModel.EntFun))
            {
                string headerText = string.Empty;
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "EOU" }))
                {
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
                    {
                        // OperationLevel is upper-cased and trimmed before comparison, so a null
                        // OperationLevel throws here. Only the Vehicle module level selects the
                        // vehicle label; every other level gets the distance label.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), new[] { Constants.ErrorCorrectionModule.Vehicle }))
                            headerText = AppResources.lblErrorDoVehicle;
                        else
                            headerText = AppResources.lblErrorDoDistance;
                    }
                    else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                    {
                        headerText = AppResources.lblErrorUndoVehicle;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REPRINT_RENEWAL_NOTICE"))
                {
                    headerText = AppResources.lblRenewalNotice;
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REPRINT SUSPENSION"))
                {
                    headerText = AppResources.hdrSuspensionLetter;
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB"))
                {
                    headerText = AppResources.hdrCombined;
                }
                else
                {
                    // A blank SupplementDescHeader falls back to SupplementDesc, which may itself
                    // be blank or null.
                    headerText = StringUtil.isBlank(webContext.SupplementDescHeader) ? webContext.SupplementDesc : webContext.SupplementDescHeader;
                }
                pageHeaderModel.EntFun = Constants.AppUtil.ChangeToProperCasing(headerText);
            }

            return PartialView("~/Views/Shared/PartialView/_PageHeader.cshtml", pageHeaderModel);

        }
    }  
}
