/*
 * Keeps per-request field state for form screens built on BaseViewModel. BindPreUIState decrypts
 * the six comma-separated property lists a posted model carries and loads them into bkb
 * (disabled/enabled), bkc (required/not required) and the model's VisiblePropDictionary
 * (visible/hidden). Screen code then changes bkb and bkc through the alias properties, and
 * BindPostUIState rebuilds the six lists from the dictionaries and encrypts them again.
 * BindPreUIState must therefore run before action code reads the dictionaries, and BindPostUIState
 * after the last change and before the view renders. A lambda-to-property-name helper and small
 * JSON actions for refresh, sidebar state and sign-out round it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    [ServiceFilter(typeof(CustomAuthorize))]
    [SecurityURlCopyValidate("EntMenuItem,_CommentHistoryInquiry")]
    public abstract class BaseController : BasePublicController
    {
        private readonly IServiceUtil _serviceUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IHttpContextAccessor httpContextAccessor;

        /// <summary>
        /// Both dictionaries start empty on each controller instance and are filled only by
        /// BindPreUIState and screen code; keys are property names with single quotes stripped.
        /// </summary>
        protected Dictionary<string, bool> bkb = new Dictionary<string, bool>();
        protected Dictionary<string, bool> bkc = new Dictionary<string, bool>();

        // Screens set field state under these names; BindPostUIState reads bkb (true = disabled) and bkc (true = required).
        protected Dictionary<string, bool> disableEnableProperity => bkb;
        /// <summary>
        /// Every alias returns the same dictionary object as bkb or bkc, so a write through any
        /// alias is seen by all the others and by BindPostUIState.
        /// </summary>
        protected Dictionary<string, bool> editableFields => bkb;
        protected Dictionary<string, bool> requiredProperity => bkc;
        protected Dictionary<string, bool> mandatoryFields => bkc;
        protected Dictionary<string, bool> requiredFields => bkc;
        protected Dictionary<string, bool> DisabledDictionary => bkb;
        protected Dictionary<string, bool> disabledControlKeyValuePairList => bkb;
        protected Dictionary<string, bool> hook_controlStates => bkb;
        protected Dictionary<string, bool> disableProperties => bkb;
        protected Dictionary<string, bool> Attributes => bkb;
        protected Dictionary<string, bool> FieldStates => bkb;
        protected Dictionary<string, bool> requiredPropDictionary => bkc;
        protected Dictionary<string, bool> disabledFields => bkb;
        protected Dictionary<string, bool> readOnlyControls => bkb;

        /// <summary>
        /// Most dependencies are passed on to BasePublicController; serviceUtil is kept here for
        /// the decrypt and encrypt calls on the property lists.
        /// </summary>
        public BaseController(IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment) :
            base(iMcsSessionActivityCommandService, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _serviceUtil = serviceUtil;
            this.utilSettings = utilSettings;
            this.httpContextAccessor = httpContextAccessor;
        }


        #region [BindPreUIState]

        protected void BindPreUIState(BaseViewModel basemodel)
        {
            #region [basemodel]

            // The lists are decrypted in place, so after this method the model holds plain text
            // until BindPostUIState encrypts it again; call it once per posted model.
            basemodel.DisableProperties = _serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.DisableProperties));
            basemodel.EnableProperties = _serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.EnableProperties));

            basemodel.RequiredProperties = _serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.RequiredProperties));
            basemodel.NotRequiredProperties = _serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.NotRequiredProperties));

            basemodel.VisibleProperties = _serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.VisibleProperties));
            basemodel.HiddenProperties = _serviceUtil.getCelticDecrypted(StringUtil.trimToEmpty(basemodel.HiddenProperties));

            #endregion 

            // Order matters: enabled names are applied after disabled ones, so a name in both ends
            // up false. Not-required likewise wins over required, and hidden over visible. For
            // example, DisableProperties "'AuditYear','Name'" with EnableProperties "'Name'" gives
            // bkb AuditYear=true, Name=false. RemoveEmptyEntries means an empty list adds nothing.
            var disabledProps = basemodel.DisableProperties.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < disabledProps.Length; i++)
            {
                // The indexer is used rather than Add, so duplicate names, or names screen code
                // already set, are overwritten instead of throwing.
                bkb[disabledProps[i].Replace("'",string.Empty)] = true;
            }

            var enablededProps = basemodel.EnableProperties.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < enablededProps.Length; i++)
            {
                bkb[enablededProps[i].Replace("'", string.Empty)] = false;
            }

            var requiredProps = basemodel.RequiredProperties.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < requiredProps.Length; i++)
            {
                bkc[requiredProps[i].Replace("'", string.Empty)] = true;
            }

            var notrequiredProps = basemodel.NotRequiredProperties.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < notrequiredProps.Length; i++)
            {
                bkc[notrequiredProps[i].Replace("'", string.Empty)] = false;
            }

            var visibleProps = basemodel.VisibleProperties.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < visibleProps.Length; i++)
            {
                // Visibility lives on the model's own dictionary, not in a controller field, so
                // screen code changes it through basemodel.VisiblePropDictionary.
                basemodel.VisiblePropDictionary[visibleProps[i].Replace("'", string.Empty)] = true;
            }

            var hiddenProps = basemodel.HiddenProperties.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < hiddenProps.Length; i++)
            {
                basemodel.VisiblePropDictionary[hiddenProps[i].Replace("'", string.Empty)] = false;
            }
        }
        #endregion

        #region [BindPostUIState]

        protected void BindPostUIState(BaseViewModel basemodel)
        {
            #region [basemodel]
            // Only true-valued keys go to setDisableProp and setRequiredProps; false entries are
            // written only to the string lists below.
            basemodel.setDisableProp(bkb.Where(a => a.Value == true).Select(a => a.Key).ToList<String>());//set runtime props that are currently
            basemodel.setRequiredProps(bkc.Where(a => a.Value == true).Select(a => a.Key).ToList<String>());//required for table driven form
            // Both the true and the false entries are written back. A field enabled at runtime is
            // therefore still listed as enabled on the next post instead of simply dropping out.
            // Example: bkb {AuditYear:true, Name:false} puts AuditYear in DisableProperties and
            // Name in EnableProperties.
            basemodel.DisableProperties = StringUtil.getCommaSeparatedStringFromArray(bkb.Where(a => a.Value == true).Select(a => a.Key).ToArray());
            basemodel.EnableProperties = StringUtil.getCommaSeparatedStringFromArray(bkb.Where(a => a.Value == false).Select(a => a.Key).ToArray());

            //Re-set the non-disable/disable property list so that 'concat' action in javascript continues to work.

            basemodel.RequiredProperties = StringUtil.getCommaSeparatedStringFromArray(bkc.Where(a => a.Value == true).Select(a => a.Key).ToArray());
            basemodel.NotRequiredProperties = StringUtil.getCommaSeparatedStringFromArray(bkc.Where(a => a.Value == false).Select(a => a.Key).ToArray());


            basemodel.VisibleProperties = StringUtil.getCommaSeparatedStringFromArray(basemodel.VisiblePropDictionary.Where(a => a.Value == true).Select(a => a.Key).ToArray());
            basemodel.HiddenProperties = StringUtil.getCommaSeparatedStringFromArray(basemodel.VisiblePropDictionary.Where(a => a.Value == false).Select(a => a.Key).ToArray());

            // Encryption comes last, after all six strings are built, so the view receives only
            // encoded lists, which BindPreUIState decodes on the next post.
            basemodel.DisableProperties = _serviceUtil.getCelticEncrypted(basemodel.DisableProperties);
            basemodel.EnableProperties = _serviceUtil.getCelticEncrypted(basemodel.EnableProperties);

            basemodel.RequiredProperties = _serviceUtil.getCelticEncrypted(basemodel.RequiredProperties);
            basemodel.NotRequiredProperties = _serviceUtil.getCelticEncrypted(basemodel.NotRequiredProperties);

            basemodel.VisibleProperties = _serviceUtil.getCelticEncrypted(basemodel.VisibleProperties);
            basemodel.HiddenProperties = _serviceUtil.getCelticEncrypted(basemodel.HiddenProperties);
            #endregion 
        }
        #endregion

        #region [Utility_Methods]

        // Name of the model property an expression such as () => model.AuditYear reads; screens list required fields by it.
        protected static string PropertyName<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            // The cast needs the lambda body to be a member access. () => model.AuditYear gives
            // "AuditYear", and () => model.Address.City gives only "City". A method-call body such
            // as () => model.ToString() throws InvalidCastException.
            return ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name;
        }

        public JsonResult callForRefresh()
        {
            // It has no side effect and only answers with an empty JSON object {}.
            return Json(new { });
        }

        public JsonResult collapseExpandSideBar(bool IsSideBarCollapsed)
        {
            // The flag is written onto the object GetSessionContext returns, and the reply is {}.
            // A request without an IsSideBarCollapsed value binds false.
            session.GetSessionContext().IsSideBarCollapsed = IsSideBarCollapsed;
            return Json(new { });
        }

        protected void AppSignOut()
        {
            // Sign-out completes before the session is cleared, and the static UtilSettings
            // session state is cleared after the HTTP session.
            HttpContext.SignOutAsync().Wait();
            HttpContext.Session.Clear();
            Utility.Standard.Util.Constants.UtilSettings.ClearSession();
        }
        #endregion
    }
}
