/*
 * Extends BaseController for controllers that need comment, code-table, user and utility services,
 * and holds those services in private fields. The constructor takes two utility objects. The
 * IServiceUtil parameter iserviceUtil goes into this class's serviceUtil field. The concrete
 * ServiceUtil parameter, named serviceUtil, is passed to the base constructor and is also kept as
 * _ServiceUtil.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Standard.Vo;
using Utility.Core.Interface;

namespace Utility.Core.MVC.Controller
{
    /// <summary>
    /// Stays abstract, leaving ProcessRequest from BasePublicController to concrete controllers.
    /// </summary>
    public abstract class CommonPublicController : BaseController
    {
        /// <summary>
        /// All of these fields are private, so subclasses cannot reach them and must keep their own
        /// references to any service they need.
        /// </summary>
        private readonly IServiceUtil serviceUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly IAppUtil appUtil;
        private readonly ICoreUtil coreUtil;
        private readonly ICommentQueryService commentQueryService;
        private readonly ICodeTableQueryService codeTableQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ServiceUtil _ServiceUtil;

        /// <summary>
        /// Inside this constructor the name serviceUtil refers to the concrete ServiceUtil
        /// parameter, not the field. BaseController's Bind methods therefore work with that
        /// instance, which must convert to IServiceUtil for the base call to compile.
        /// </summary>
        public CommonPublicController(IServiceUtil iserviceUtil,
                                      IAppUtil appUtil,
                                      ICommentQueryService commentQueryService,
                                      ICodeTableQueryService codeTableQueryService,
                                      IUtilSettings utilSettings,
                                      IHttpContextAccessor httpContextAccessor,
                                      IHtmlGenerator htmlGenerator,
                                      ICompositeViewEngine compositeViewEngine,
                                      IModelMetadataProvider modelMetadataProvider,
                                      IViewBufferScope viewBufferScope,
                                      IActionContextAccessor actionContextAccessor,
                                      IOptions<MvcViewOptions> options,
                                      ICoreUtil coreUtil,
                                      IWebHostEnvironment webHostEnvironment,
                                      IMvUserQueryService mvUserQueryService,
                                      ServiceUtil serviceUtil)
                                      : base(serviceUtil,
                                             utilSettings,
                                             httpContextAccessor,
                                             htmlGenerator,
                                             compositeViewEngine,
                                             modelMetadataProvider,
                                             viewBufferScope,
                                             actionContextAccessor,
                                             options,
                                             webHostEnvironment) // call to base constructor
        {
            // this.serviceUtil is assigned from iserviceUtil, so code in this class and code in
            // BaseController can hold different utility objects.
            this.serviceUtil = iserviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
            this.appUtil = appUtil;
            this.coreUtil = coreUtil;
            this.commentQueryService = commentQueryService;
            this.codeTableQueryService = codeTableQueryService;
            this._MvUserQueryService = mvUserQueryService;
            // Keeps the same concrete instance that was given to the base constructor.
            this._ServiceUtil = serviceUtil;
        }
    }
}
