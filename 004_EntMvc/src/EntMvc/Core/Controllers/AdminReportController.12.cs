using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System.Web;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    {

        #region Constructor

        /// <summary>
        /// Constructor for this Controller
        /// </summary>
        /// <param name="httpContextAccessor"></param>
        /// <param name="htmlGenerator"></param>
        /// <param name="compositeViewEngine"></param>
        /// <param name="modelMetadataProvider"></param>
        /// <param name="viewBufferScope"></param>
        /// <param name="actionContextAccessor"></param>
        /// <param name="options"></param>
        /// <param name="utilSettings"></param>
        /// <param name="webHostEnvironment"></param>
        public AdminReportController(

            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            Utility.Standard.Interface.IUtilSettings utilSettings,            
            IWebHostEnvironment webHostEnvironment
            ) : base(
            utilSettings,
            httpContextAccessor,
            htmlGenerator,
            compositeViewEngine,
            modelMetadataProvider,
            viewBufferScope,
            actionContextAccessor,
            options,
            webHostEnvironment
            )
        {

        }



        #endregion

    }
}
