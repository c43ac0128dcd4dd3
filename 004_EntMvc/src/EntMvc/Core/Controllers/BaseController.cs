/*
 * Adds an authorization filter to the public controller base, and a round trip for per-field UI
 * state that a BaseViewModel carries in six string properties. BindPreUIState takes those strings
 * from an incoming model and runs each through serviceUtil.getCelticDecrypted. It then fills three
 * name-to-flag dictionaries from them. BindPostUIState reads the same dictionaries, rebuilds the
 * six strings and runs each through serviceUtil.getCelticEncrypted, so whatever changes the flags
 * between the two calls is what the outgoing model carries. Two small JSON actions answer client
 * calls, and one of them stores the sidebar state in the session context.
 */
using GenServiceLayer.Standard.Interface;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using System;

using MVC=Utility.Core.MVC;
using static Utility.Standard.Util.StringUtil;
using static Utility.Core.SessionExtensions;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Hosting;
using GenServiceLayer.Standard.Service.ICommand;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// ServiceFilter makes MVC resolve CustomAuthorize from dependency injection and run it around
    /// the actions of every controller derived from this class.
    /// </summary>
    [MVC.SecurityURlCopyValidateAttribute(
        "EntMenuItem,_CommentHistoryInquiry,UserDashboard,RegistrationCodeSearch"
    )]
    [ServiceFilter(typeof(Utility.Core.Util.CustomAuthorize))]
    public abstract class BaseController : BasePublicController
    {
        private readonly IServiceUtil serviceUtil;
        private readonly Utility.Standard.Interface.IUtilSettings utilSettings;
        private readonly Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Maps a property name to a flag: true means disabled (or required in RequiredPropList)
        /// and false means explicitly enabled (or not required); a name in neither input string has
        /// no entry at all.
        /// </summary>
        protected Dictionary<string, bool> disablePropList = new Dictionary<string, bool>();
        protected Dictionary<string, bool> RequiredPropList = new Dictionary<string, bool>();

        /// <summary>
        /// Leaves serviceUtil null and uses the base's parameterless constructor, so the Bind
        /// methods and anything needing the session require the injecting constructor instead.
        /// </summary>
        public BaseController() { }

        public BaseController(
            IServiceUtil serviceUtil,
            Utility.Standard.Interface.IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService
        )
            : base(
                utilSettings,
                httpContextAccessor,
                htmlGenerator,
                compositeViewEngine,
                modelMetadataProvider,
                viewBufferScope,
                actionContextAccessor,
                options,
                webHostEnvironment,
                mcsSessionActivityCommandService
            )
        {
            // serviceUtil is kept only here, because the base class does not take it; the Bind
            // methods depend on it.
            this.serviceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
        }

        protected void BindPreUIState(Utility.Core.Models.BaseViewModel basemodel)
        {
            // trimToEmpty turns a null property into an empty string before it goes to
            // getCelticDecrypted.
            basemodel.DisableProperties = serviceUtil.getCelticDecrypted(trimToEmpty(basemodel.DisableProperties));
            basemodel.EnableProperties = serviceUtil.getCelticDecrypted(trimToEmpty(basemodel.EnableProperties));
            basemodel.RequiredProperties = serviceUtil.getCelticDecrypted(trimToEmpty(basemodel.RequiredProperties));
            basemodel.NotRequiredProperties = serviceUtil.getCelticDecrypted(trimToEmpty(basemodel.NotRequiredProperties));
            basemodel.VisibleProperties = serviceUtil.getCelticDecrypted(trimToEmpty(basemodel.VisibleProperties));
            basemodel.HiddenProperties = serviceUtil.getCelticDecrypted(trimToEmpty(basemodel.HiddenProperties));

            // Entries are comma-separated, single quotes are stripped from each name, and empty
            // entries are dropped, so an empty string adds nothing.
            String[] disableProps = basemodel.DisableProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < disableProps.Length; i++)
            {
                disablePropList[disableProps[i].Replace("'", string.Empty)] = true;
            }
            // Enable entries are applied after disable entries, so they win: DisableProperties
            // "'a','b'" with EnableProperties "'b'" leaves {a: true, b: false}.
            String[] enableProps = basemodel.EnableProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < enableProps.Length; i++)
            {
                disablePropList[enableProps[i].Replace("'", string.Empty)] = false;
            }

            // The same override order holds here, with NotRequiredProperties overriding
            // RequiredProperties for a name listed in both.
            String[] requiredProps = basemodel.RequiredProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < requiredProps.Length; i++)
            {
                RequiredPropList[requiredProps[i].Replace("'", string.Empty)] = true;
            }
            String[] NotRequiredProps = basemodel.NotRequiredProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < NotRequiredProps.Length; i++)
            {
                RequiredPropList[NotRequiredProps[i].Replace("'", string.Empty)] = false;
            }

            // Visibility goes into the model's own VisiblePropDictionary rather than a controller
            // field, and hidden entries override visible ones for a duplicate name.
            String[] visibleProps = basemodel.VisibleProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < visibleProps.Length; i++)
            {
                basemodel.VisiblePropDictionary[visibleProps[i].Replace("'", string.Empty)] = true;
            }
            String[] hiddenProps = basemodel.HiddenProperties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < hiddenProps.Length; i++)
            {
                basemodel.VisiblePropDictionary[hiddenProps[i].Replace("'", string.Empty)] = false;
            }
        }

        protected void BindPostUIState(Utility.Core.Models.BaseViewModel basemodel)
        {
            // Only names flagged true reach the model's setters; names flagged false are kept only
            // in the strings rebuilt below.
            basemodel.setDisableProp(
                disablePropList.Where(a => a.Value).Select(a => a.Key).ToList()
            );
            basemodel.setRequiredProps(
                RequiredPropList.Where(a => a.Value).Select(a => a.Key).ToList()
            );
            // Both flag values are written back, so the next request's BindPreUIState rebuilds the
            // same dictionaries, including explicit enables and not-required names.
            basemodel.DisableProperties =
                getCommaSeparatedStringFromArray(disablePropList.Where(a => a.Value).Select(a => a.Key).ToArray());
            basemodel.EnableProperties =
                getCommaSeparatedStringFromArray(disablePropList.Where(a => !a.Value).Select(a => a.Key).ToArray());
            basemodel.RequiredProperties =
                getCommaSeparatedStringFromArray(RequiredPropList.Where(a => a.Value).Select(a => a.Key).ToArray());
            basemodel.NotRequiredProperties =
                getCommaSeparatedStringFromArray(RequiredPropList.Where(a => !a.Value).Select(a => a.Key).ToArray());
            basemodel.VisibleProperties = getCommaSeparatedStringFromArray(basemodel.VisiblePropDictionary.Where(a => a.Value).Select(a => a.Key).ToArray());
            basemodel.HiddenProperties = getCommaSeparatedStringFromArray(basemodel.VisiblePropDictionary.Where(a => !a.Value).Select(a => a.Key).ToArray());

            // Encryption comes last, after every string is rebuilt, giving the same form that
            // BindPreUIState runs through getCelticDecrypted on the way in.
            basemodel.DisableProperties = serviceUtil.getCelticEncrypted(basemodel.DisableProperties);
            basemodel.EnableProperties = serviceUtil.getCelticEncrypted(basemodel.EnableProperties);
            basemodel.RequiredProperties = serviceUtil.getCelticEncrypted(basemodel.RequiredProperties);
            basemodel.NotRequiredProperties = serviceUtil.getCelticEncrypted(basemodel.NotRequiredProperties);
            basemodel.VisibleProperties = serviceUtil.getCelticEncrypted(basemodel.VisibleProperties);
            basemodel.HiddenProperties = serviceUtil.getCelticEncrypted(basemodel.HiddenProperties);
        }

        public JsonResult callForRefresh()
        {
            // Returns an empty JSON object and changes no state.
            return Json(new { });
        }

        public JsonResult collapseExpandSideBar(bool IsSideBarCollapsed)
        {
            // Writes the flag onto the object that GetSessionContext returns for the current
            // session.
            session.GetSessionContext().IsSideBarCollapsed = IsSideBarCollapsed;
            return Json(new { });
        }
    }
}
