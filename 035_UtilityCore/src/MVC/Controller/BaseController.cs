/*
 * Acts as the authenticated base for controllers and carries per-field Disable, Required and
 * Visible UI state between hidden string properties on the view model and in-memory dictionaries.
 * BindPreUIState reads the six comma-separated property strings from a BaseViewModel and passes
 * each through serviceUtil.getCelticDecrypted. It then loads the names into disablePropList,
 * RequiredPropList and the model's VisiblePropDictionary. Action code can then change entries, and
 * BindPostUIState writes the dictionaries back as six strings passed through getCelticEncrypted.
 * Both Bind methods must run in that order on the same controller instance, because two of the
 * dictionaries are instance fields shared between them.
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
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Interface;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Vo;


namespace Utility.Core.MVC.Controller
{
    /// <summary>
    /// Every action of a derived controller runs behind these filters. ServiceFilter resolves
    /// CustomAuthorize from the dependency injection container, so that type must be registered
    /// there.
    /// </summary>
    [SecurityURlCopyValidate("EntMenuItem,_CommentHistoryInquiry,UserDashboard,RegistrationCodeSearch")]
    [ServiceFilter(typeof(CustomAuthorize))]
    public abstract class BaseController : BasePublicController
    {
        /// <summary>
        /// These are kept for this class's own use. The base class holds its own private copies of
        /// utilSettings and httpContextAccessor, so these fields are separate from those.
        /// </summary>
        private readonly IServiceUtil serviceUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;

        /// <summary>
        /// Maps a property name to its disabled flag: true means disabled and false means
        /// explicitly enabled. A name that is in neither hidden string is not in the dictionary, so
        /// BindPostUIState leaves it out of both output strings.
        /// </summary>
        protected Dictionary<string, bool> disablePropList = new Dictionary<string, bool>();
        /// <summary>
        /// Uses the same scheme for required state: true means required and false means explicitly
        /// not required.
        /// </summary>
        protected Dictionary<string, bool> RequiredPropList = new Dictionary<string, bool>();

        /// <summary>
        /// This method will be called at the beginning of the Page_Load to capture Disable, Required and Visible states from hidden fields and maintains a local dictionary.
        /// </summary>
        /// <param name="basemodel"></param>
        protected void BindPreUIState(BaseViewModel basemodel)
        {
            // Each hidden string is trimmed before getCelticDecrypted, and the result replaces the
            // model value. After this method the six model properties hold the converted text
            // rather than what was posted.
            basemodel.DisableProperties = serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.DisableProperties));
            basemodel.EnableProperties = serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.EnableProperties));
            basemodel.RequiredProperties = serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.RequiredProperties));
            basemodel.NotRequiredProperties = serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.NotRequiredProperties));
            basemodel.VisibleProperties = serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.VisibleProperties));
            basemodel.HiddenProperties = serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.HiddenProperties));
            // RemoveEmptyEntries drops blanks left by doubled or trailing commas, but entries are
            // not trimmed. For example, the text 'A', 'B' yields the keys A and a space-led " B"
            // once the quotes are stripped.
            string[] disableArray = basemodel.DisableProperties.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < disableArray.Length; i++)
                disablePropList[disableArray[i].Replace("'", string.Empty)] = true;
            // The enable list is applied after the disable list, so a name in both ends up false.
            // For example, disable 'A','B' with enable 'B' gives A true and B false.
            string[] enableArray = basemodel.EnableProperties.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < enableArray.Length; i++)
                disablePropList[enableArray[i].Replace("'", string.Empty)] = false;
            string[] requiredArray = basemodel.RequiredProperties.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < requiredArray.Length; i++)
                RequiredPropList[requiredArray[i].Replace("'", string.Empty)] = true;
            // The same precedence applies here: a not-required entry overrides a required entry
            // for the same name.
            string[] notRequiredArray = basemodel.NotRequiredProperties.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < notRequiredArray.Length; i++)
                RequiredPropList[notRequiredArray[i].Replace("'", string.Empty)] = false;
            // Visibility goes into the model's own dictionary rather than a controller field, and
            // hidden names override visible ones in the same way.
            string[] visiblePropArray = basemodel.VisibleProperties.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < visiblePropArray.Length; i++)
                basemodel.VisiblePropDictionary[visiblePropArray[i].Replace("'", string.Empty)] = true;
            string[] invisiblePropArray = basemodel.HiddenProperties.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < invisiblePropArray.Length; i++)
                basemodel.VisiblePropDictionary[invisiblePropArray[i].Replace("'", string.Empty)] = false;
        }

        /// <summary>
        /// This method will be called at the end of the Page_Load to commit Disable, Required and Visible states from the local dictionary into the hidden fields.
        /// </summary>
        /// <param name="basemodel"></param>
        protected void BindPostUIState(BaseViewModel basemodel)
        {
            // The model is given only the names whose flag is true. Entries set to false are left
            // out of these two calls.
            basemodel.setDisableProp(disablePropList.Where(a => a.Value == true).Select(a => a.Key).ToList());
            basemodel.setRequiredProps(RequiredPropList.Where(a => a.Value == true).Select(a => a.Key).ToList());
            // Every name known to a dictionary lands in exactly one string of its pair, according
            // to its flag. This keeps names that are explicitly enabled, not required or hidden
            // recorded for the next post.
            basemodel.DisableProperties = StringUtil.getCommaSeparatedStringFromArray(disablePropList.Where(a => a.Value == true).Select(a => a.Key).ToArray());
            basemodel.EnableProperties = StringUtil.getCommaSeparatedStringFromArray(disablePropList.Where(a => a.Value == false).Select(a => a.Key).ToArray());
            basemodel.RequiredProperties = StringUtil.getCommaSeparatedStringFromArray(RequiredPropList.Where(a => a.Value == true).Select(a => a.Key).ToArray());
            basemodel.NotRequiredProperties = StringUtil.getCommaSeparatedStringFromArray(RequiredPropList.Where(a => a.Value == false).Select(a => a.Key).ToArray());
            basemodel.VisibleProperties = StringUtil.getCommaSeparatedStringFromArray(basemodel.VisiblePropDictionary.Where(a => a.Value == true).Select(a => a.Key).ToArray());
            basemodel.HiddenProperties = StringUtil.getCommaSeparatedStringFromArray(basemodel.VisiblePropDictionary.Where(a => a.Value == false).Select(a => a.Key).ToArray());
            // This conversion must come after the rebuild above, because the rebuild overwrites
            // each property with plain comma-separated text.
            basemodel.DisableProperties = serviceUtil.getCelticEncrypted(basemodel.DisableProperties);
            basemodel.EnableProperties = serviceUtil.getCelticEncrypted(basemodel.EnableProperties);
            basemodel.RequiredProperties = serviceUtil.getCelticEncrypted(basemodel.RequiredProperties);
            basemodel.NotRequiredProperties = serviceUtil.getCelticEncrypted(basemodel.NotRequiredProperties);
            basemodel.VisibleProperties = serviceUtil.getCelticEncrypted(basemodel.VisibleProperties);
            basemodel.HiddenProperties = serviceUtil.getCelticEncrypted(basemodel.HiddenProperties);
        }

        /// <summary>
        /// Only serviceUtil is used by this class's own methods. Everything else goes to
        /// BasePublicController, whose constructor reads the session from the current HttpContext.
        /// </summary>
        public BaseController(
            IServiceUtil serviceUtil,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment)
            : base(utilSettings, httpContextAccessor, htmlGenerator,
                    compositeViewEngine, modelMetadataProvider,
                    viewBufferScope, actionContextAccessor,
                    options, webHostEnvironment)
        {
            this.serviceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Returns an empty JSON object and changes no state, though the call still passes through
        /// the class-level filters.
        /// </summary>
        public JsonResult callForRefresh()
        {
            return Json(new { });
        }


        public JsonResult collapseExpandSideBar(bool IsSideBarCollapsed)
        {
            // Sets the flag on the object returned by a fresh GetSessionContext call, not on the
            // webContext captured in the base constructor.
            session.GetSessionContext().IsSideBarCollapsed = IsSideBarCollapsed;
            return Json(new { });
        }
    }
}
