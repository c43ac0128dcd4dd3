/*
 * Runs the role maintenance screens: creating a role, searching for a role to edit, moving menu
 * functions between an unassigned tree and an assigned tree, confirming the result, and saving it.
 * ProcessRequest picks a page handler. Each handler binds a RoleVM from the posted form and
 * branches on the button that was pressed. Every re-rendered CreateRole view gets its dropdowns
 * from defaultTab and its two function trees from loadTrees or generateTree. Posted trees are
 * reduced to tab ids and the tab records are fetched again from the tab query service.
 * webContext.IrpFunction, compared against ADD_ROLE and EDIT_ROLE, decides the duplicate check,
 * insert versus update, and the locked fields; a save ends by clearing the role's menu cache
 * entries.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using EntUICOutbound.Standard.Service;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Role;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Microsoft.AspNetCore.Hosting;
using GenServiceLayer.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Handles every Role page through the ProcessRequest entry point inherited from
    /// BaseController. Actions are not exposed directly: most handlers are marked NonAction and are
    /// reached only through the switch statements below.
    /// </summary>
    public class RoleController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(RoleController));
        /// <summary>
        /// Also passed to the base constructor; a reference is kept here as well.
        /// </summary>
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvWidgetQueryService _mvWidgetQueryService;
        /// <summary>
        /// Supplies tab records by id list, by exclusion list and by name. Posted trees are rebuilt
        /// from its results, so it is the source of truth for tab names, levels and parents.
        /// </summary>
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ICdAppQueryService _cdAppQueryService;
        /// <summary>
        /// Supplies the YES&amp;NO code table for the disabled-flag dropdown, the LANGPREF
        /// languages for cache clearing, and the assigned and unassigned function map for assumed
        /// roles.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;

        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IMvRoleCommandService _MvRoleCommandService;

        /// <summary>
        /// Encrypts the name#desc token that the search grid sends for each row, and decrypts it
        /// again in GridSelect.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Removes per-role, per-language menu cache keys in ClearCache after a role is saved.
        /// </summary>
        private readonly ICacheManager _ICacheManager;
        private readonly IRefreshAppCachesCommandService _IRefreshAppCachesCommandService;

        /// <summary>
        /// Collects validation messages during btnProceedRoleAdd. A non-null extractErrors result
        /// there sends the user back to the form instead of the confirmation page.
        /// </summary>
        private AppErrors errors = new AppErrors();

        /// <summary>
        /// Forwards the view-rendering and context services to BaseController and keeps the role,
        /// tab, code table, widget and cache services for its own handlers.
        /// </summary>
        public RoleController(IMcsSessionActivityCommandService mcsSessionActivityCommandService, IMvWidgetQueryService mvWidgetQueryService, ICdAppQueryService cdAppQueryService, ICdTabQueryService cdTabQueryService, ICodeTableQueryService codeTableQueryService, IMvRoleQueryService mvRoleQueryService, IMvRoleCommandService mvRoleCommandService, ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, ICacheManager cacheManager, IRefreshAppCachesCommandService refreshAppCachesCommandService, IWebHostEnvironment webHostEnvironment) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _MvRoleQueryService = mvRoleQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mvWidgetQueryService = mvWidgetQueryService;
            _CdTabQueryService = cdTabQueryService;
            _cdAppQueryService = cdAppQueryService;
            _MvRoleCommandService = mvRoleCommandService;
            _ICacheManager = cacheManager;
            _IRefreshAppCachesCommandService = refreshAppCachesCommandService;
        }

        /// <summary>
        /// Controller route name used when other controllers build links or redirects to this one.
        /// </summary>
        public static string ControllerName
        {
            get { return "Role"; }
        }

        /// <summary>
        /// Routes a request to the handler for the requested page. Any page other than CreateRole,
        /// CreateRoleView or EditRoleSearch leaves the result null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CreateRole:
                    actionResult = HandleCreateRole(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CreateRoleView:
                    actionResult = HandleCreateRoleView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.EditRoleSearch:
                    actionResult = HandleEditRoleSearch(incommingFormCollection);
                    break;
            }

            return actionResult;
        }

        /// <summary>
        /// Entry for the role form. A first visit builds an empty form through CreateRole. A
        /// postback dispatches on form_button_Name: Copy, the two move buttons, Proceed, Quit or
        /// Refresh.
        /// </summary>
        [NonAction]
        public ActionResult HandleCreateRole(IFormCollection incommingFormCollection)
        {
            RoleVM model = new RoleVM();

            ActionResult actionResult = null;

            // Binds posted values into the fresh model, blocking on the task because
            // ProcessRequest and this handler are synchronous.
            TryUpdateModelAsync(model).Wait();

            // Drops binding errors so that only the messages added by the button handlers reach
            // the view.
            this.ModelState.Clear();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.btnCopy:
                        actionResult = btnCopyFunction(incommingFormCollection, model);
                        break;
                    case Buttons.btnOut:
                        actionResult = btnOutFunction(incommingFormCollection, model);
                        break;
                    case Buttons.btnIn:
                        actionResult = btnInFunction(incommingFormCollection, model);
                        break;
                    case Buttons.btnProceed:
                        actionResult = btnProceedRoleAdd(incommingFormCollection, model);
                        break;
                    case Buttons.btnQuit:
                        // Quit returns immediately, skipping the shared return at the end.
                        return Quit();
                    case Buttons.btnRefresh:
                        this.ModelState.Clear();
                        actionResult = CreateRole();
                        break;
                    // A cancelled postback leaves actionResult null.
                    case Buttons.Cancelled:
                        break;
                }
            }
            else
            {
                actionResult = CreateRole();
            }

            return actionResult;
        }

        #region btnProceedRoleAdd
        /// <summary>
        /// Validates the form and moves on to the confirmation page. On a validation error it
        /// redisplays the edit form with both trees rebuilt. Either way the trees posted back are
        /// rebuilt from their tab ids.
        /// </summary>
        [NonAction]
        public ActionResult btnProceedRoleAdd(IFormCollection incommingFormCollection, RoleVM model)
        {
            ActionResult actionResult = null;

            // The page's script refused a blank name before posting (RequiredProps RoleName); the server never checked, so a
            // page without that script reached the insert and MV_ROLE refused a null ROLE_NAME.
            if (StringUtil.isBlank(model.RoleName))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblRoleName));
            }
            if (StringUtil.isNotBlank(model.RoleName))
            {
                // The duplicate-name check applies only when adding; in edit mode the name field
                // is disabled, so the name stays the one being edited.
                if (webContext.IrpFunction.Equals("ADD_ROLE"))
                {
                    // Empty name and description filters are passed, and every returned role is
                    // compared. The comparison ignores case and does not trim the posted name:
                    // "Clerk" matches an existing "CLERK", but "Clerk " does not.
                    List<MvRoleDto> mvRoleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");

                    foreach (MvRoleDto mvRoleDto in mvRoleDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(model.RoleName, mvRoleDto.RoleName))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT2", AppResources.lblRoleName, model.RoleName));
                            break;
                        }
                    }
                }
            }

            // The posted trees carry only ids and selection flags. Each tree is flattened to tab
            // ids and the tab records are fetched again, giving flat lists without nesting.
            List<MenuListVo> unAssignedmenuListVo = convertTreeNodeToMenuListVo(model.UnAssignMenuComponentList);
            List<MenuListVo> assignedmenuListVo = convertTreeNodeToMenuListVo(model.AssignMenuComponentList);

            List<MenuComponent> unAssignedmenuList = new List<MenuComponent>();
            List<MenuComponent> assignedmenuList = new List<MenuComponent>();

            // generateTree nests the flat lists again under ENT and CVW root components, so both
            // the error view and the confirmation view get complete trees.
            unAssignedmenuList = generateTree(unAssignedmenuList, unAssignedmenuListVo);
            assignedmenuList = generateTree(assignedmenuList, assignedmenuListVo);

            model.AssignMenuComponentList = assignedmenuList;
            model.UnAssignMenuComponentList = unAssignedmenuList;

            if (errors.extractErrors() != null)
            {
                // Get assumed roles Ids and tabs list to reload after error
                defaultTab(model);
                _CoreUtil.setModelErrors(errors, this.ModelState);
                actionResult = View("CreateRole", model);
            }
            else
            {
                // Success path: builds the read-only confirmation page from the posted choices.
                List<CdTabDto> cdTabList = _CdTabQueryService.getCdTabDtoList("", "");
                model.DefaultTabList = new List<SelectListItem>();
                // Here DefaultTab still holds the tab id chosen in the dropdown, so the match is
                // on TabId. Indexing [0] requires that id to belong to an existing tab.
                List<CdTabDto> CdTabDtos = cdTabList.Where(a => a.TabId.ToString().Equals(model.DefaultTab)).ToList();
                model.DefaultTabId = CdTabDtos[0].TabId;
                // DefaultTab is replaced with the tab's name for display. btnCProceedRoleView
                // therefore matches on TabName when the confirmation page posts back.
                model.DefaultTab = CdTabDtos[0].TabName;
                var DisabledProperty = _CodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref);
                model.DisablePropList = Constants.AppUtil.getSelectListItemsWithCode(DisabledProperty, false, "").ToSelectListItems();

                // AssumendRole arrives as a role id (the dropdown value). It is swapped for the
                // role's name so that the confirmation page shows a name; RoleView_Back matches by
                // name later.
                if (model.AssumendRole != null)
                {
                    MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(model.AssumendRole.Trim()));
                    model.AssumendRole = mvRoleDto.RoleName;
                }

                _CoreUtil.setModelErrors(errors, this.ModelState);

                actionResult = View(ControllerConstants.DisplayPage.CreateRoleView.ToString(), model);
            }

            return actionResult;
        }

        #endregion

        #region HandleEditRoleSearch

        /// <summary>
        /// Entry for the role search page. Search shows the result grid, Refresh clears it, and
        /// GridSelect opens the chosen role in the role form.
        /// </summary>
        [NonAction]
        public ActionResult HandleEditRoleSearch(IFormCollection incommingFormCollection)
        {
            RoleVM model = new RoleVM();

            ActionResult actionResult = null;

            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.btnSearch:
                        actionResult = EditRoleSearch(incommingFormCollection);
                        break;
                    case Buttons.btnQuit:
                        return Quit();
                    case Buttons.btnRefresh:
                        this.ModelState.Clear();
                        // Refresh renders a blank model instead of the one just bound, so the
                        // search fields come back empty.
                        actionResult = View("EditRoleSearch", new RoleVM());
                        break;
                    case Buttons.Cancelled:
                        break;
                    case Buttons.btnGridSelect:
                        actionResult = GridSelect(model, incommingFormCollection);
                        break;
                }
            }
            else
            {
                actionResult = View("EditRoleSearch", model);
            }

            return actionResult;
        }

        #endregion

        #region HandleCreateRoleView

        /// <summary>
        /// Entry for the confirmation page. Proceed saves the role; Back returns to the editable
        /// form with the posted state. A first visit falls back to the empty role form.
        /// </summary>
        [NonAction]
        public ActionResult HandleCreateRoleView(IFormCollection incommingFormCollection)
        {
            RoleVM model = new RoleVM();

            ActionResult actionResult = null;

            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.btnProceed:
                        actionResult = btnCProceedRoleView(model, incommingFormCollection);
                        break;
                    case Buttons.btnBack:
                        actionResult = RoleView_Back(model, incommingFormCollection);
                        break;
                }
            }
            else
            {
                actionResult = CreateRole();
            }

            return actionResult;
        }

        #region

        /// <summary>
        /// Saves the confirmed role. The stored role is fetched by name and overlaid with the
        /// posted name, description, default tab and disabled flag. The role is then inserted or
        /// updated together with its assigned tabs and selected widgets. A success message is
        /// queued, the role's menu caches are cleared, and the user is redirected.
        /// </summary>
        [NonAction]
        public ActionResult btnCProceedRoleView(RoleVM model, IFormCollection formCollection)
        {
            MvRoleDto mvRoleDto = new MvRoleDto();

            mvRoleDto = _MvRoleQueryService.getMvRoleDtoByName(model.RoleName);
            mvRoleDto.RoleName = model.RoleName;
            mvRoleDto.RoleDesc = model.RoleDesc;

            List<CdTabDto> cdTabList = _CdTabQueryService.getCdTabDtoList("", "");
            model.DefaultTabList = new List<SelectListItem>();
            // The confirmation page posts DefaultTab as the tab name set in btnProceedRoleAdd, so
            // the lookup goes by TabName to recover the id.
            List<CdTabDto> CdTabDtos = cdTabList.Where(a => a.TabName.ToString().Equals(model.DefaultTab)).ToList();
            model.DefaultTabId = CdTabDtos[0].TabId;
            mvRoleDto.DefaultTabId = StringUtil.ConvertToInt(model.DefaultTabId);
            mvRoleDto.RoleDisabledF = model.RoleDisabledF;

            // The assigned tree is flattened to ids and the tab records are fetched again; this
            // flat list is what the command service stores for the role.
            List<MenuListVo> assignedRole = convertTreeNodeToMenuListVo(model.AssignMenuComponentList);
            // Only the customer and user widget lists are turned into rows here; the CVIEW list is
            // not read.
            List<MvRoleWidgetDto> mvRoleWidgetDtoList = ModelToMvroleWidgetDto(model);

            if (webContext.IrpFunction.Equals("ADD_ROLE"))
            {
                _MvRoleCommandService.insertRoleDetails(mvRoleDto, assignedRole, mvRoleWidgetDtoList, webContext.ToSessionContext());
                // webContext.AppErrors is used as the message channel. The success text added here
                // survives the redirect and is shown on the landing page.
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT3", "Role", model.RoleName));
            }
            else
            {
                // Any function other than ADD_ROLE is saved as an update.
                _MvRoleCommandService.updateRoleDetails(mvRoleDto, assignedRole, mvRoleWidgetDtoList, webContext.ToSessionContext());
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT95", "Role", model.RoleName));
            }

            //session cache
            webContext.AppErrors.AddAppErrors(ClearCache(mvRoleDto.RoleName));

            // Redirecting instead of rendering a view means that refreshing the landing page does
            // not resubmit the save.
            return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.Default.ToString() });
        }
        #endregion

        #region
        /// <summary>
        /// Returns from the confirmation page to the editable form. It restores the id-based
        /// dropdown values that btnProceedRoleAdd swapped for names, and rebuilds both trees from
        /// the posted ids.
        /// </summary>
        [NonAction]
        public ActionResult RoleView_Back(RoleVM model, IFormCollection formCollection)
        {
            ActionResult actionResult = null;

            // Cleared so that the view renders the rebuilt values below rather than the raw posted
            // ones.
            ModelState.Clear();

            List<CdTabDto> cdTabList = _CdTabQueryService.getCdTabDtoList("", "");
            model.DefaultTabList = new List<SelectListItem>();

            foreach (CdTabDto CdTabDto in cdTabList)
            {
                model.DefaultTabList.Add(new SelectListItem()
                {
                    Value = CdTabDto.TabId.ToString(),
                    Text = CdTabDto.TabName
                });
            }

            // Moves the tab id back into DefaultTab so that the dropdown, whose values are tab
            // ids, shows the previously chosen tab.
            model.DefaultTab = model.DefaultTabId.ToString();

            var DisabledProperty = _CodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref);
            model.DisablePropList = Constants.AppUtil.getSelectListItemsWithCode(DisabledProperty, false, model.RoleDisabledF).ToSelectListItems();

            List<MvRoleDto> mvRoleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");
            mvRoleDtoList = mvRoleDtoList.OrderBy(a => a.RoleName).ToList();
            model.AssumendRoleList = new List<SelectListItem>();
            foreach (MvRoleDto mvRoleDto in mvRoleDtoList)
            {
                model.AssumendRoleList.Add(new SelectListItem()
                {
                    Value = mvRoleDto.RoleId.ToString(),
                    Selected = model.AssumendRole != null && mvRoleDto.RoleName.Equals(model.AssumendRole.Split('-')[0]),
                    Text = mvRoleDto.RoleName.ToString()
                });
            }

            // Once the list carries the Selected flag, the value itself is cleared.
            model.AssumendRole = null;

            //Trees
            List<MenuListVo> assignedmenuListVO = new List<MenuListVo>();
            List<MenuListVo> unAsssignedmenuListVo = new List<MenuListVo>();
            List<MenuComponent> unAssignedmenuList = model.UnAssignMenuComponentList;
            List<MenuComponent> assignedmenuList = model.AssignMenuComponentList;

            // These conversions must run before generateTree. generateTree clears the list it
            // receives, and here that list is the model's own tree.
            assignedmenuListVO = convertTreeNodeToMenuListVo(model.AssignMenuComponentList);
            unAsssignedmenuListVo = convertTreeNodeToMenuListVo(model.UnAssignMenuComponentList);

            unAssignedmenuList = generateTree(unAssignedmenuList, unAsssignedmenuListVo);
            assignedmenuList = generateTree(assignedmenuList, assignedmenuListVO);

            // The flat lists are stored alongside the nested trees so that the view can read both
            // forms.
            model.assignedMenuListVO = assignedmenuListVO;
            model.unAsssignedMenuListVo = unAsssignedmenuListVo;

            model.AssignMenuComponentList = assignedmenuList;
            model.UnAssignMenuComponentList = unAssignedmenuList;

            actionResult = View(ControllerConstants.DisplayPage.CreateRole.ToString(), model);

            return actionResult;
        }
        #endregion
        #endregion

        #region CreateRole
        /// <summary>
        /// Prepares the shared parts of the CreateRole view. RoleName and RoleDesc are marked
        /// required, and RoleName is locked when editing. It also fills the default-tab list with
        /// every tab, the disabled-flag list from the YES&amp;NO code table, and the assumed-role
        /// list sorted by name. It ends by clearing AssumendRole, so any caller that needs the
        /// posted assumed role must read it first.
        /// </summary>
        private void defaultTab(RoleVM model)
        {
            List<string> requiredProps = new List<string>();
            List<string> disableProps = new List<string>();
            requiredProps.Add("RoleName");
            requiredProps.Add("RoleDesc");
            model.setRequiredProps(requiredProps);

            if (webContext.IrpFunction == "EDIT_ROLE")
            {
                disableProps.Add("RoleName");
                model.setDisableProp(disableProps);
            }

            List<CdTabDto> cdTabList = _CdTabQueryService.getCdTabDtoList("", "");
            model.DefaultTabList = new List<SelectListItem>();
            foreach (CdTabDto CdTabDto in cdTabList)
            {
                model.DefaultTabList.Add(new SelectListItem()
                {
                    Value = CdTabDto.TabId.ToString(),
                    Text = CdTabDto.TabName
                });
            }

            var DisabledProperty = _CodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref);
            // The empty third argument means no disabled-flag option is preselected, unlike in
            // CreateRole's edit path, which passes the role's stored flag.
            model.DisablePropList = Constants.AppUtil.getSelectListItemsWithCode(DisabledProperty, false, "").ToSelectListItems();

            List<MvRoleDto> mvRoleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");
            mvRoleDtoList = mvRoleDtoList.OrderBy(a => a.RoleName).ToList();
            model.AssumendRoleList = new List<SelectListItem>();
            foreach (MvRoleDto mvRoleDto in mvRoleDtoList)
            {
                model.AssumendRoleList.Add(new SelectListItem()
                {
                    Value = mvRoleDto.RoleId.ToString(),
                    Text = mvRoleDto.RoleName.ToString(),
                    Selected = model.AssumendRole != null && model.AssumendRole.Equals(mvRoleDto.RoleId.ToString())
                });
            }

            if (model.AssumendRole != null) { model.AssumendRole = null; }
        }



        /// <summary>
        /// Builds the role form. In EDIT_ROLE mode the stored role named by the posted RoleName is
        /// loaded. Its description, disabled flag and default tab fill the form, the assumed-role
        /// dropdown preselects that role, and the trees come from the role's own functions. In add
        /// mode the dropdowns come from defaultTab and the trees from the assumed-role selection.
        /// </summary>
        [NonAction]
        public ActionResult CreateRole()
        {
            RoleVM model = new RoleVM();

            if (webContext.IrpFunction.Equals("EDIT_ROLE"))
            {
                // In edit mode the role to open is identified only by the posted RoleName, so the
                // form is bound even on this non-postback path.
                TryUpdateModelAsync(model).Wait();
                this.ModelState.Clear();
                string assumedRole = model.RoleName;

                MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDtoByName(assumedRole);

                // On Refresh with an empty description, the stored description is used.
                if (model.form_button_Name == Buttons.btnRefresh && model.RoleDesc == null)
                {
                    model.RoleDesc = mvRoleDto.RoleDesc;
                }

                string additionalRoleDesc = (model.RoleDesc != null) ? (model.RoleDesc.Trim() != "") ? model.RoleDesc : string.Empty : model.RoleDesc;
                // RoleId must be set before loadTrees, because loadTrees reads model.RoleId to
                // mark the role's saved widgets as selected.
                model.RoleId = mvRoleDto.RoleId;
                model.AssumendRole = mvRoleDto.RoleId.ToString();
                model.RoleDesc = mvRoleDto.RoleDesc;
                model.RoleDisabledF = mvRoleDto.RoleDisabledF;
                List<string> requiredProps = new List<string>();
                List<string> disableProps = new List<string>();

                List<CdTabDto> cdTabList = _CdTabQueryService.getCdTabDtoList("", "");
                model.DefaultTabList = new List<SelectListItem>();

                foreach (CdTabDto CdTabDto in cdTabList)
                {
                    model.DefaultTabList.Add(new SelectListItem()
                    {
                        Value = CdTabDto.TabId.ToString(),
                        Text = CdTabDto.TabName,
                        Selected = mvRoleDto.DefaultTabId.Equals(CdTabDto.TabId)
                    });
                }

                var DisabledProperty = _CodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref);
                model.DisablePropList = Constants.AppUtil.getSelectListItemsWithCode(DisabledProperty, false, mvRoleDto.RoleDisabledF).ToSelectListItems();

                List<MvRoleDto> mvRoleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");
                mvRoleDtoList = mvRoleDtoList.OrderBy(a => a.RoleName).ToList();
                model.AssumendRoleList = new List<SelectListItem>();
                foreach (MvRoleDto mvRoleDto_r in mvRoleDtoList)
                {
                    // On Refresh no assumed role is preselected. Otherwise the role being edited
                    // is preselected by name.
                    if (!model.form_button_Name.Equals(Buttons.btnRefresh))
                    {
                        model.AssumendRoleList.Add(new SelectListItem()
                        {
                            Value = mvRoleDto_r.RoleId.ToString(),
                            Text = mvRoleDto_r.RoleName.ToString(),
                            Selected = mvRoleDto_r.RoleName.Equals(assumedRole)
                        });
                    }
                    else
                    {
                        model.AssumendRoleList.Add(new SelectListItem()
                        {
                            Value = mvRoleDto_r.RoleId.ToString(),
                            Text = mvRoleDto_r.RoleName.ToString(),
                            Selected = false
                        });
                    }
                }

                // Cleared so that the dropdowns render from their Selected flags rather than from
                // bound values.
                model.AssumendRole = null;
                model.DefaultTab = null;
                List<int> selectedAssumedrole = new List<int>();
                selectedAssumedrole.Add(mvRoleDto.RoleId);
                // Loading the trees with the edited role's own id puts its current functions in
                // the assigned tree and everything else in the unassigned tree.
                loadTrees(selectedAssumedrole, model);
                
                if (webContext.IrpFunction.Equals("EDIT_ROLE")) { model.RoleId = mvRoleDto.RoleId; }
                requiredProps.Add("RoleName");
                requiredProps.Add("RoleDesc");
                // RoleName is locked because the update finds the stored role by name.
                disableProps.Add("RoleName");
                model.setDisableProp(disableProps);
                model.setRequiredProps(requiredProps);
            }
            else
            {
                defaultTab(model);
                // defaultTab has just built AssumendRoleList, so the selection is read from its
                // Selected flags; a fresh form has none, so loadTrees receives an empty id list.
                List<int> selectedAssumedrole = getSelectedAssumedRoles(model);
                loadTrees(selectedAssumedrole, model);
            }
            return View("CreateRole", model);
        }

        #endregion

        #region btnCopyFunction

        /// <summary>
        /// Copy: loads the functions of the chosen assumed role into the assigned tree. The
        /// selected role id is read before defaultTab runs, because defaultTab clears AssumendRole.
        /// </summary>
        [NonAction]
        public ActionResult btnCopyFunction(IFormCollection incommingFormCollection, RoleVM model)
        {
            List<int> selectedAssumedrole = getSelectedAssumedRoles(model);
            loadTrees(selectedAssumedrole, model);
            defaultTab(model);
            return View("CreateRole", model);
        }

        #endregion

        /// <summary>
        /// Builds a separate message list, not the shared errors field. It flags a blank name, a
        /// blank description and, in ADD_ROLE mode, a name equal to an existing role ignoring case.
        /// Unlike btnProceedRoleAdd, the name is trimmed before that comparison.
        /// </summary>
        public AppErrors ChkErrorForcopyFunction(RoleVM model)
        {
            AppErrors errors = new AppErrors();

            if (StringUtil.isBlank(model.RoleName))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblName));
            }

            if (StringUtil.isBlank(model.RoleDesc))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblDescription));
            }
            if (StringUtil.isNotBlank(model.RoleName))
            {
                if (webContext.IrpFunction.Equals("ADD_ROLE"))
                {
                    List<MvRoleDto> mvRoleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");

                    foreach (MvRoleDto mvRoleDto in mvRoleDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(model.RoleName.Trim(), mvRoleDto.RoleName))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT2", AppResources.lblName, model.RoleName.Trim()));
                            break;
                        }
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Returns the ids of the assumed roles the user selected. When the list was not posted
        /// (null) and AssumendRole holds an id, a one-item list is built for that role and marked
        /// selected, so the result is that single id. With neither present, the result is empty.
        /// </summary>
        private List<int> getSelectedAssumedRoles(RoleVM model)
        {
            List<int> selectedAssumedrole = new List<int>();

            if(model.AssumendRoleList == null)
            {
                model.AssumendRoleList = new List<SelectListItem>();
                if (model.AssumendRole != null )
                {
                    MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(model.AssumendRole));
                    model.AssumendRoleList.Add(new SelectListItem()
                    {
                        Value = mvRoleDto.RoleId.ToString(),
                        Text = mvRoleDto.RoleName.ToString(),
                        Selected = true
                    });
                }
            }
            
            foreach (SelectListItem list in model.AssumendRoleList)
            {
                if (list.Selected)
                    selectedAssumedrole.Add(StringUtil.ConvertToInt(list.Value));
            }

            return selectedAssumedrole;
        }

        /// <summary>
        /// Fills both function trees and the three widget lists for the form. The assigned and
        /// unassigned tabs for the given roles are fetched, and each component's tab list is
        /// flattened. Assigned tabs are then taken out of the unassigned side, empty non-function
        /// branches are pruned, and both sides are nested again. Widgets are grouped by VwLoc; in
        /// EDIT_ROLE mode they are flagged from the role's saved widgets.
        /// </summary>
        private void loadTrees(List<int> selectedAssumedrole, RoleVM model)
        {
            CelticMap celticMap = _CodeTableQueryService.getFunctionsForAssumeRole(selectedAssumedrole.ToArray());

            List<MenuListVo> unAssignMenuList = new List<MenuListVo>();
            List<MenuListVo> assignMenuList = new List<MenuListVo>();

            // The map's values are cast to List<MenuComponent>, so the service must store lists of
            // that type under these two keys.
            var unAssignedmenuList = (List<MenuComponent>)celticMap.get("UNASSIGNED_TAB");
            foreach (MenuComponent MenuComponent in unAssignedmenuList)
            {
                unAssignMenuList.AddRange(MenuComponent.MenuList);
            }
            var assignedmenuList = (List<MenuComponent>)celticMap.get("ASSIGNED_TAB");
            List<string> chkList = new List<string>();
             foreach (MenuComponent MenuComponent in assignedmenuList)
            {
                assignMenuList.AddRange(MenuComponent.MenuList);
            }
            foreach (MenuListVo MenuListVo in assignMenuList)
            {
                // The ids of all assigned tabs become the check list. copyTabsForTree uses it to
                // drop them from the unassigned side, and keeps their parents on that side only
                // while unassigned children still need them.
                chkList.Add(MenuListVo.TabId.ToString());
            }
            copyTabsForTree(ref unAssignMenuList, ref assignMenuList, chkList, "<<");
            filterMenus(unAssignMenuList);
            filterMenus(assignMenuList);
            unAssignedmenuList = generateTree(unAssignedmenuList, unAssignMenuList);
            assignedmenuList = generateTree(assignedmenuList, assignMenuList);

            List<CdWidgetDto> widgetDtoList = _mvWidgetQueryService.getCdWidgetDto();

            //User Setting Widgets
            List<CdWidgetDto> cdWidgetDtoList = widgetDtoList.Where(a => a.VwLoc == "U").ToList();
            List<string> userWidgetExceptionList = new List<string>() { "ATT", "INV" };
            cdWidgetDtoList = cdWidgetDtoList.Where(a => (!userWidgetExceptionList.Contains(a.WidgetType))).ToList();

            //Client Setting Widgets
            var cdWidgetDtoClientList = widgetDtoList.Where(a => a.VwLoc == "C").ToList();
            List<string> clientWidgetExceptionList = new List<string>() { "ATL", "DLR", "FTX", "IFS", "IQL", "IRS", "TQL", "TRS" };
            cdWidgetDtoClientList = cdWidgetDtoClientList.Where(a => (!clientWidgetExceptionList.Contains(a.WidgetType))).ToList();

            // "W" widgets go to the CVIEW list without filtering.
            var cdWidgetDtoCVIEWList = widgetDtoList.Where(a => a.VwLoc == "W").ToList();

            List<WidgetComponent> widgetList = new List<WidgetComponent>();
            List<WidgetComponent> widgetClientList = new List<WidgetComponent>();
            List<WidgetComponent> widgetCVIEWList = new List<WidgetComponent>();

            // All widgets start unselected; only edit mode flags any.
            widgetList = cdWidgetDtoList.Select(a => new WidgetComponent() { AppType = a.WidgetType, AppTypeDesc = a.CdDesc, IsSelected = false }).ToList();
            widgetClientList = cdWidgetDtoClientList.Select(a => new WidgetComponent() { AppType = a.WidgetType, AppTypeDesc = a.CdDesc, IsSelected = false }).ToList();
            widgetCVIEWList = cdWidgetDtoCVIEWList.Select(a => new WidgetComponent() { AppType = a.WidgetType, AppTypeDesc = a.CdDesc, IsSelected = false }).ToList();

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EDIT_ROLE"))
            {
                List<MvRoleWidgetDto> mvRoleWidgetDtoList = _mvWidgetQueryService.getMvRoleWidgetDtoList(model.RoleId);

                // The DIS check sits inside the inner loop, so DIS is flagged only when the role
                // has at least one saved widget row. Example: saved rows [INF] flag DIS and INF;
                // no saved rows leave every widget unflagged.
                foreach (WidgetComponent widget in widgetList)
                {
                    foreach (MvRoleWidgetDto mvRoleWidgetDto in mvRoleWidgetDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(widget.AppType, "DIS")) { widget.IsSelected = true; }
                        if (StringUtil.equalsIgnoreCase(mvRoleWidgetDto.WidgetType, widget.AppType)) { widget.IsSelected = true; }
                    }
                }
                foreach (WidgetComponent widgetclient in widgetClientList)
                {
                    foreach (MvRoleWidgetDto mvRoleWidgetDto in mvRoleWidgetDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(mvRoleWidgetDto.WidgetType, widgetclient.AppType)) { widgetclient.IsSelected = true; }
                    }
                }
                foreach (WidgetComponent widgetCVIEW in widgetCVIEWList)
                {
                    foreach (MvRoleWidgetDto mvRoleWidgetDto in mvRoleWidgetDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(mvRoleWidgetDto.WidgetType, widgetCVIEW.AppType)) { widgetCVIEW.IsSelected = true; }
                    }
                }
            }

            model.assignedMenuListVO = assignMenuList;
            model.unAsssignedMenuListVo = unAssignMenuList;
            model.AssignMenuComponentList = assignedmenuList;
            model.UnAssignMenuComponentList = unAssignedmenuList;
            model.UserWidgetComponentsList = widgetList;
            model.CustomerWidgetComponentsList = widgetClientList;
            model.CVIEWWidgetComponentsList = widgetCVIEWList;
        }

        /// <summary>
        /// Moves the checked tabs from the source list to the destination list, keeping each tree
        /// connected. Both ref lists are replaced with tab records fetched again. The source keeps
        /// every unchecked tab and its ancestors. The destination gets its old tabs, the checked
        /// tabs, and their parents. With a null or empty check list, both lists are left unchanged.
        /// When srcList is null, it is first filled with the tabs not in the check list.
        /// </summary>
        private void copyTabsForTree(ref List<MenuListVo> srcList, ref List<MenuListVo> dstList, List<string> chkList, string btnName)
        {
            // unique tabs on both unassigned and assigned function trees, hashset to store unique value
            HashSet<int> unique = new HashSet<int>();
            HashSet<int> Srcset = new HashSet<int>();
            int[] chkTabIds = null;

            List<MenuListVo> unAssignList = new List<MenuListVo>();
            List<MenuListVo> assignList = new List<MenuListVo>();

            if (chkList != null && chkList.Count > 0)
            {
                foreach (string tabId in chkList)
                {
                    unique.Add(StringUtil.ConvertToInt(tabId));
                }
                if (srcList == null)
                {
                    chkTabIds = new int[chkList.Count];
                    for (int i = 0; i < chkList.Count; i++)
                    {
                        chkTabIds[i] = Convert.ToInt32(chkList[i]);
                    }
                    srcList = _CdTabQueryService.getTabNotInList(chkTabIds);
                    
                }

                // Adding parent Id for all children
                srcList = srcList.OrderByDescending(a => a.TabLevel).ThenByDescending(a => a.TabId).ToList();

                foreach (MenuListVo menuListVo in srcList)
                {
                    if (!unique.Contains(menuListVo.TabId))
                    {
                        Srcset.Add(menuListVo.TabId);
                        addAllParent(Srcset, srcList, menuListVo.TabId);
                    }
                    else if (menuListVo.TabParent != 0)
                    {
                        unique.Add(menuListVo.TabParent);
                        // A checked tab can already be in Srcset as the ancestor of an unchecked
                        // tab; its parent is then kept on the source side too.
                        if (!Srcset.Contains(menuListVo.TabParent) && (Srcset.Contains(menuListVo.TabId))) { Srcset.Add(menuListVo.TabParent); }
                    }
                }

                int[] arrIntSrc = Srcset.ToArray();
                int[] dataSrc = new int[Srcset.Count];

                for (int i = 0; i < arrIntSrc.Length; i++)
                {
                    dataSrc[i] = arrIntSrc[i];
                }

                // The source is rebuilt from the surviving ids, so the caller's list objects are
                // not modified, only replaced.
                srcList = _CdTabQueryService.getTabList(dataSrc);

                // Existing destination tabs and their parents are merged with the moved ids before
                // the destination is fetched again.
                foreach (MenuListVo menuListVo in dstList)
                {
                    unique.Add(menuListVo.TabId);
                    if (menuListVo.TabParent != 0) { unique.Add(menuListVo.TabParent); }
                }

                int[] arrInt = unique.ToArray();
                int[] data = new int[unique.Count];

                for (int i = 0; i < arrInt.Length; i++)
                {
                    data[i] = arrInt[i];
                }

                dstList = _CdTabQueryService.getTabList(data);

                if (StringUtil.equalsIgnoreCase(btnName, "<<")) 
                {
                    unAssignList = srcList;
                    assignList = dstList;
                } 
                else if (StringUtil.equalsIgnoreCase(btnName, ">>")) 
                {
                    assignList = srcList;
                    unAssignList = dstList;
                }
            }
        }

        /// <summary>
        /// Adds the parent, grandparent and so on of tabId to Srcset. Parents are looked up only
        /// within srcList; the walk stops at a parent of 0 or at a parent that srcList does not
        /// contain.
        /// </summary>
        private void addAllParent(HashSet<int> Srcset, List<MenuListVo> srcList, int tabId)
        {
            MenuListVo[] menuListVoArray = srcList.Where(a => a.TabId == tabId).ToArray();
            if (menuListVoArray.Length != 0 && menuListVoArray[0].TabParent != 0)
            {
                Srcset.Add(menuListVoArray[0].TabParent);
                addAllParent(Srcset, srcList, menuListVoArray[0].TabParent);
            }
        }

        /// <summary>
        /// Removes tab nodes that have no function (FunctionId 0) and no child in the list. "O/O"
        /// entries whose name matches Constants.DynamicMenus are kept. Removing a leaf can leave
        /// its parent childless, so the method repeats until a pass removes nothing. Example: 10
        /// has only child 11, and both have no function. Pass one removes 11, pass two removes 10,
        /// and pass three stops.
        /// </summary>
        private void filterMenus(List<MenuListVo> menuListVos)
        {
            List<MenuListVo> menuListVosToRemove = new List<MenuListVo>();
            foreach (var menuListVo in menuListVos)
            {
                if (menuListVo.FunctionId == 0
                        && !menuListVos.Any(a => a.TabParent == menuListVo.TabId)
                        && !(menuListVo.ApplicationType == "O/O" && StringUtil.equalsIgnoreCaseOr(menuListVo.TabName, Constants.DynamicMenus)))
                {
                    menuListVosToRemove.Add(menuListVo);
                }
            }
            // Removal happens after the scan because the list cannot be modified while it is being
            // enumerated.
            for (int i = 0; i < menuListVosToRemove.Count; i++)
            {
                menuListVos.Remove(menuListVosToRemove[i]);
            }

            if (menuListVosToRemove.Count > 0)
            {
                filterMenus(menuListVos);
            }
        }
        /// <summary>
        /// Turns a flat tab list into at most two root components: "ENT" with the lblePART label,
        /// and one for the CVW roots, named from the application record of the first CVW root. A
        /// non-null menuList is cleared and reused, so the caller's list object is emptied and
        /// refilled.
        /// </summary>
        private List<MenuComponent> generateTree(List<MenuComponent> menuList, List<MenuListVo> menuListVo)
        {
            List<MenuListVo> entRootMenuList = new List<MenuListVo>();
            List<MenuListVo> constRootMenuList = new List<MenuListVo>();
            CelticMap celticMap = new CelticHashMap();
            if (menuList != null)
            {
                menuList.Clear();
            }
            else
            {
                menuList = new List<MenuComponent>();
            }
            //get Hierarchical function list			
            celticMap = getMenuHierarchy(menuListVo);
            entRootMenuList = (List<MenuListVo>)celticMap.get("ENT");
            constRootMenuList = (List<MenuListVo>)celticMap.get("CVW");
            if (entRootMenuList.Count > 0)
            {
                MenuComponent menuComponent = new MenuComponent();
                menuComponent.AppType = "ENT";
                menuComponent.AppTypeDesc = AppResources.lblePART;
                menuComponent.MenuList = entRootMenuList;
                menuList.Add(menuComponent);
            }
            if (constRootMenuList.Count > 0)
            {
                MenuComponent menuComponent = new MenuComponent();
                menuComponent.AppType = constRootMenuList[0].ApplicationType;
                menuComponent.AppTypeDesc = _cdAppQueryService.getCdAppDto(constRootMenuList[0].ApplicationType.Trim()).AppDesc;
                menuComponent.MenuList = constRootMenuList;
                menuList.Add(menuComponent);
            }
            return menuList;
        }

        /// <summary>
        /// Nests the flat list in place. Each child is attached to the first list entry whose TabId
        /// equals its TabParent, through setMenuList. The method then returns the root entries:
        /// CVW-typed level-1 roots under "CVW", and other level-1 roots plus the sidebar tab under
        /// "ENT". The sidebar tab is looked up by name and used to decide which level-1 tabs nest
        /// under it and which become roots.
        /// </summary>
        private CelticMap getMenuHierarchy(List<MenuListVo> menuListVo)
        {
            CelticMap celticMap = new CelticHashMap();
            List<MenuListVo> constSideMenuList = new List<MenuListVo>();
            List<MenuListVo> entSideMenuList = new List<MenuListVo>();

            CdTabDto cdTabDto = _CdTabQueryService.getCdTabDtoByName("SIDEBAR_TABS", "ENT");

            foreach (MenuListVo menuListVoChild in menuListVo)
            {
                foreach (MenuListVo menuListVoParent in menuListVo)
                {
                    // Non-level-1 tabs attach to any parent present in the list, as do level-1
                    // tabs whose parent is 15. Other level-1 tabs attach only when their parent is
                    // the sidebar tab. The loop is quadratic in the list size.
                    if (((menuListVoChild.TabParent == menuListVoParent.TabId) && (!(menuListVoChild.TabLevel == 1) || (menuListVoChild.TabParent == 15))) || (menuListVoChild.TabParent == menuListVoParent.TabId && menuListVoChild.TabLevel == 1 && menuListVoChild.TabParent != 15 && menuListVoChild.TabParent == cdTabDto.TabId))
                    {
                        menuListVoParent.setMenuList(menuListVoChild);
                        break;
                    }
                }
            }
            foreach (MenuListVo menuListVoParent in menuListVo)
            {
                if ((menuListVoParent.TabLevel == 1) && menuListVoParent.TabParent != 15 && (StringUtil.equalsIgnoreCase(menuListVoParent.ApplicationType, "CVW")))
                {
                    constSideMenuList.Add(menuListVoParent);
                }
                else if ((menuListVoParent.TabLevel == 1) && (menuListVoParent.TabParent != 15) && (!(menuListVoParent.TabParent == cdTabDto.TabId)) || (menuListVoParent.TabId == cdTabDto.TabId))
                {
                    entSideMenuList.Add(menuListVoParent);
                }
            }
            celticMap.put("ENT", entSideMenuList);
            celticMap.put("CVW", constSideMenuList);

            return celticMap;
        }

        /// <summary>
        /// Nests an array by depth and returns its level-1 entries. The first element's TabLevel is
        /// taken as the maximum depth, so the input must be ordered by level, deepest first.
        /// </summary>
        private List<MenuListVo> manageTabs(List<MenuListVo> menuList)
        {
            MenuListVo[] menuListVos = menuList.ToArray();
            int maxdepth = (menuListVos != null && menuListVos.Length > 0) ? menuListVos[0].TabLevel : 0;

            setFunctionTab(maxdepth, menuListVos);
            List<MenuListVo> MenuListVoNew = new List<MenuListVo>();
            for (int i = 0; i < menuListVos.Length; i++)
            {
                if (menuListVos[i].TabLevel == 1)
                {
                    MenuListVoNew.Add(menuListVos[i]);
                }
            }

            return MenuListVoNew;
        }

        /// <summary>
        /// Attaches every entry at tabLevel to its parent, then recurses one level up until level 0
        /// has been handled. The scan stops at the first shallower entry and skips deeper ones,
        /// which relies on the deepest-first order. Example: [11 (level 2, parent 10), 10 (level
        /// 1)] puts 11 under 10 in the first pass; the later passes find no parents.
        /// </summary>
        private void setFunctionTab(int tabLevel, MenuListVo[] menuListVos)
        {
            int i = 0;

            for (i = 0; i < menuListVos.Length; i++)
            {
                if (tabLevel > menuListVos[i].TabLevel)
                {
                    break;
                }
                if (tabLevel < menuListVos[i].TabLevel)
                {
                    continue;
                }
                int menuTabId = menuListVos[i].TabParent;
                for (int j = 0; j < menuListVos.Length; j++)
                {
                    if (menuListVos[j].TabId == menuTabId)
                    {
                        menuListVos[j].setMenuList(menuListVos[i]);
                        break;
                    }
                }
            }
            --tabLevel;
            if (tabLevel == -1)
            {
                return;
            }

            setFunctionTab(tabLevel, menuListVos);
        }

        /// <summary>
        /// Fills a tree control with one expandable node per component: the description is the text
        /// and the application type is the value. Tab nodes are added below through makeTree. The
        /// control is hidden when there are no components.
        /// </summary>
        private void showTreeView(List<MenuComponent> MenuList, TreeView tree)
        {
            tree.Nodes.Clear();
            if (MenuList.Count > 0)
            {
                foreach (MenuComponent MenuComponentBean in MenuList)
                {
                    TreeNode node = new TreeNode();
                    node.Text = MenuComponentBean.AppTypeDesc;
                    node.Value = MenuComponentBean.AppType;
                    node.SelectAction = TreeNodeSelectAction.Expand;
                    makeTree(MenuComponentBean.MenuList, node);
                    tree.Nodes.Add(node);
                }

                tree.Visible = true;
            }

            else
            {
                tree.Visible = false;
            }
        }

        /// <summary>
        /// Adds a node for each tab (name as text, id as value) under root, and recurses into tabs
        /// that have children.
        /// </summary>
        private void makeTree(List<MenuListVo> mc, TreeNode root)
        {
            foreach (MenuListVo MenuListVo in mc)
            {
                // append all the nodes to the root node
                TreeNode node = new TreeNode();
                node.Text = MenuListVo.TabName;
                node.Value = MenuListVo.TabId.ToString();
                node.SelectAction = TreeNodeSelectAction.Expand;
                root.ChildNodes.Add(node);
                if (MenuListVo.MenuList != null && MenuListVo.MenuList.Count > 0)
                {
                    makeTree(MenuListVo.MenuList, node);
                }
            }
        }

        #region btnOutFunction for AssignMenuComponents

        /// <summary>
        /// Older move-out handler that walks the posted assigned tree by hand to at most four
        /// levels under each component. Nodes are split into selected and unselected lists, the tab
        /// records are fetched again, and both trees are rebuilt. If the assigned tree was not
        /// posted, the form is rebuilt from the assumed-role selection instead.
        /// </summary>
        [NonAction]
        public ActionResult btnOutFunction1(IFormCollection incommingFormCollection, RoleVM model)
        {
            ActionResult actionResult = View();

            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();

                List<MenuListVo> unAssignedmenuListVo = new List<MenuListVo>();
                List<MenuListVo> assignedmenuListVo = new List<MenuListVo>();
                List<MenuListVo> completemenuList = new List<MenuListVo>();

                List<string> assignedNodes = new List<string>();
                List<string> unAssignedNodes = new List<string>();

                List<int> unAssignedNodeIds = new List<int>();
                List<int> assignedNodeIds = new List<int>();

                if (model.AssignMenuComponentList == null)
                {
                    defaultTab(model);
                    List<int> selectedAssumedrole = getSelectedAssumedRoles(model);
                    loadTrees(selectedAssumedrole, model);
                    return View(ControllerConstants.DisplayPage.CreateRole.ToString(), model);
                }

                if (model.AssignMenuComponentList != null && model.AssignMenuComponentList.Count > 0)
                {
                    for (int i = 0; i < model.AssignMenuComponentList.Count; i++)
                    {
                        if (model.AssignMenuComponentList[i].MenuList != null)
                        {
                            for (int j = 0; j < model.AssignMenuComponentList[i].MenuList.Count; j++)
                            {
                                if (i == 0)
                                {
                                    // For the first component only, an entry is added for each
                                    // top-level tab that carries just the component description in
                                    // ApplicationType. Its TabId keeps the int default of 0, which
                                    // then enters the id lists below.
                                    if (model.AssignMenuComponentList[i].MenuList[j].Selected)
                                    {
                                        MenuListVo menuListVo = new MenuListVo();
                                        menuListVo.ApplicationType = model.AssignMenuComponentList[i].AppTypeDesc;
                                        assignedmenuListVo.Add(menuListVo);
                                        assignedNodeIds.Add(model.AssignMenuComponentList[i].MenuList[j].TabId);
                                    }
                                    else
                                    {
                                        MenuListVo menuListVo = new MenuListVo();
                                        menuListVo.ApplicationType = model.AssignMenuComponentList[i].AppTypeDesc;
                                        unAssignedmenuListVo.Add(menuListVo);
                                    }
                                }
                                if (model.AssignMenuComponentList[i].MenuList[j].MenuList != null)
                                {
                                    if (!model.AssignMenuComponentList[i].MenuList[j].Selected)
                                    {
                                        unAssignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j]);
                                    }
                                    else
                                    {
                                        assignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j]);
                                    }
                                    for (int k = 0; k < model.AssignMenuComponentList[i].MenuList[j].MenuList.Count; k++)
                                    {
                                        if (model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList != null && model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList.Count > 0)
                                        {
                                            if (!model.AssignMenuComponentList[i].MenuList[j].MenuList[k].Selected)
                                            {
                                                unAssignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k]);
                                            }
                                            else
                                            {
                                                assignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k]);
                                            }
                                            for (int l = 0; l < model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList.Count; l++)
                                            {
                                                if (!model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].Selected)
                                                {
                                                    unAssignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l]);
                                                }
                                                else
                                                {
                                                    // A selected grandchild records its parent's id in
                                                    // assignedNodeIds; the grandchild itself goes to the
                                                    // assigned list.
                                                    assignedNodeIds.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].TabId);
                                                    assignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l]);
                                                }
                                                if (model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].MenuList != null && model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].MenuList.Count > 0)
                                                {
                                                    for (int m = 0; m < model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].MenuList.Count; m++)
                                                    {
                                                        if (!model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].MenuList[m].Selected)
                                                        {
                                                            unAssignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].MenuList[m]);
                                                        }
                                                        else
                                                        {
                                                            assignedNodeIds.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].TabId);
                                                            assignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].MenuList[l].MenuList[m]);
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {
                                            if (!model.AssignMenuComponentList[i].MenuList[j].MenuList[k].Selected)
                                            {
                                                unAssignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k]);
                                            }
                                            else
                                            {
                                                assignedNodeIds.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k].TabId);
                                                assignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j].MenuList[k]);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (!model.AssignMenuComponentList[i].MenuList[j].Selected)
                                    {
                                        unAssignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j]);
                                    }
                                    else
                                    {
                                        assignedNodeIds.Add(model.AssignMenuComponentList[i].MenuList[j].TabId);
                                        assignedmenuListVo.Add(model.AssignMenuComponentList[i].MenuList[j]);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (MenuListVo assignedTabID in assignedmenuListVo)
                {
                    assignedNodes.Add(assignedTabID.TabId.ToString());
                }
                foreach (MenuListVo unAssignedTabID in unAssignedmenuListVo)
                {
                    unAssignedNodes.Add(unAssignedTabID.TabId.ToString());
                }
                List<int> arr = new List<int>();
                int[] chkTabIds = null;
                for (int i = 0; i < unAssignedNodes.Count; i++)
                {
                    int strInt = Convert.ToInt32(unAssignedNodes[i]);
                    arr.Add(strInt);
                }
                chkTabIds = arr.ToArray();

                List<MenuListVo> unAssignList = new List<MenuListVo>();

                // Fetches the tabs whose ids are not among the unselected ones, and below, the
                // unselected tabs themselves, as the two inputs to the move.
                if (assignedNodes.Count > 0 || model.AssignMenuComponentList != null) { unAssignList = _CdTabQueryService.getTabNotInList(chkTabIds); }

                assignedmenuListVo = _CdTabQueryService.getTabList(chkTabIds);

                copyTabsForTree(ref assignedmenuListVo, ref unAssignList, assignedNodes, AppResources.btnOut);

                List<MenuComponent> unAssignedmenuList = new List<MenuComponent>();
                List<MenuComponent> assignedmenuList = new List<MenuComponent>();

                unAssignedmenuList = generateTree(unAssignedmenuList, unAssignList);
                assignedmenuList = generateTree(assignedmenuList, assignedmenuListVo);

                // The flat lists are stored crosswise: assignedMenuListVO gets unAssignList, and
                // unAsssignedMenuListVo gets the assigned list.
                model.assignedMenuListVO = unAssignList;
                model.unAsssignedMenuListVo = assignedmenuListVo;

                model.AssignMenuComponentList = assignedmenuList;
                model.UnAssignMenuComponentList = unAssignedmenuList;

                defaultTab(model);

                actionResult = View(ControllerConstants.DisplayPage.CreateRole.ToString(), model);
            }

            return actionResult;
        }
        #endregion

        #region btnOutFunction
        /// <summary>
        /// "&gt;&gt;": moves the tabs checked in the assigned tree to the unassigned tree. The
        /// checked ids are collected, both trees are flattened through tab records fetched again,
        /// and copyTabsForTree moves the ids from the assigned side to the unassigned side. Both
        /// trees are then nested again. When model state is not valid, the bare default view is
        /// returned.
        /// </summary>
        [NonAction]
        public ActionResult btnOutFunction(IFormCollection incommingFormCollection, RoleVM model)
        {
            ActionResult actionResult = View();

            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();

                // Runs before the trees are rebuilt, so the dropdowns and required markers are in
                // place however the move turns out.
                defaultTab(model);

                List<string> chkList = new List<string>();
                List<int> unAssignedNodeIds = new List<int>();
                List<int> assignedNodeIds = new List<int>();

                // Only checked nodes of the assigned tree are collected, as tab records fetched
                // again.
                List<MenuListVo> templist = getCheckedFunctionList(model.AssignMenuComponentList);
                List<MenuListVo> unAssignedmenuListVo = convertTreeNodeToMenuListVo(model.UnAssignMenuComponentList);
                List<MenuListVo> assignedmenuListVo = convertTreeNodeToMenuListVo(model.AssignMenuComponentList);
                List<string> list = new List<string>();
                foreach (MenuListVo menuListVo in templist)
                {
                    list.Add(menuListVo.TabId.ToString());
                }

                // The assigned list is the source and the unassigned list the destination; a
                // parent with remaining assigned children stays on the assigned side.
                copyTabsForTree(ref assignedmenuListVo, ref unAssignedmenuListVo, list, AppResources.btnOut);

                List<MenuComponent> unAssignedmenuList = new List<MenuComponent>();
                List<MenuComponent> assignedmenuList = new List<MenuComponent>();

                unAssignedmenuList = generateTree(unAssignedmenuList, unAssignedmenuListVo);
                assignedmenuList = generateTree(assignedmenuList, assignedmenuListVo);

                model.AssignMenuComponentList = assignedmenuList;
                model.UnAssignMenuComponentList = unAssignedmenuList;
                model.assignedMenuListVO = assignedmenuListVo;
                model.unAsssignedMenuListVo = unAssignedmenuListVo;

                actionResult = View(ControllerConstants.DisplayPage.CreateRole.ToString(), model);
            }

            return actionResult;
        }
        #endregion

        #region btnInFunction
        /// <summary>
        /// "&lt;&lt;": the mirror of btnOutFunction. Tabs checked in the unassigned tree move to
        /// the assigned tree, with the parents needed to keep both trees connected.
        /// </summary>
        [NonAction]
        public ActionResult btnInFunction(IFormCollection incommingFormCollection, RoleVM model)
        {
            ActionResult actionResult = View();

            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                defaultTab(model);

                List<MenuListVo> templist = new List<MenuListVo>();
                List<MenuListVo> unAssignedmenuListVo = new List<MenuListVo>();
                List<MenuListVo> assignedmenuListVo = new List<MenuListVo>();

                List<string> chkList = new List<string>();
                List<int> unAssignedNodeIds = new List<int>();
                string InputUnAssignedName = string.Empty;

                templist = getCheckedFunctionList(model.UnAssignMenuComponentList);
                unAssignedmenuListVo = convertTreeNodeToMenuListVo(model.UnAssignMenuComponentList);
                assignedmenuListVo = convertTreeNodeToMenuListVo(model.AssignMenuComponentList);

                foreach (MenuListVo menuListVo in templist)
                {
                    chkList.Add(menuListVo.TabId.ToString());
                }
                // The unassigned list is the source and the assigned list the destination.
                copyTabsForTree(ref unAssignedmenuListVo, ref assignedmenuListVo, chkList, AppResources.btnIn);

                List<MenuComponent> unAssignedmenuList = new List<MenuComponent>();
                List<MenuComponent> assignedmenuList = new List<MenuComponent>();

                unAssignedmenuList = generateTree(unAssignedmenuList, unAssignedmenuListVo);
                assignedmenuList = generateTree(assignedmenuList, assignedmenuListVo);

                model.UnAssignMenuComponentList = unAssignedmenuList;
                model.AssignMenuComponentList = assignedmenuList;
                model.assignedMenuListVO = assignedmenuListVo;
                model.unAsssignedMenuListVo = unAssignedmenuListVo;

                actionResult = View(ControllerConstants.DisplayPage.CreateRole.ToString(), model);
            }

            return actionResult;
        }

        #endregion

        #region convertTreeNodeToMenuListVo

        /// <summary>
        /// Flattens a posted component tree to ids and fetches fresh flat tab records for them. A
        /// null or empty tree gives an empty list without calling the service.
        /// </summary>
        private List<MenuListVo> convertTreeNodeToMenuListVo(List<MenuComponent> unAssignedmenuList)
        {
            List<MenuListVo> unAssignedmenuListVo = new List<MenuListVo>();

            if (unAssignedmenuList != null && unAssignedmenuList.Count > 0)
            {
                List<int> nodeValues = new List<int>();
                loadAllTreeNodeValues(unAssignedmenuList, ref nodeValues);
                unAssignedmenuListVo = _CdTabQueryService.getTabList(nodeValues.ToArray());
            }

            return unAssignedmenuListVo;
        }

        /// <summary>
        /// Depth-first collection of every tab id under the given nodes, each node before its
        /// children.
        /// </summary>
        private void loadAllTreeNodeValues(List<MenuListVo> unAssignedmenuList, ref List<int> nodeValues)
        {
            foreach (MenuListVo MenuList in unAssignedmenuList)
            {
                nodeValues.Add(StringUtil.ConvertToInt(MenuList.TabId));
                loadAllTreeNodeValues(MenuList.MenuList, ref nodeValues);
            }
        }

        private void loadAllTreeNodeValues(List<MenuComponent> unAssignedmenuList, ref List<int> nodeValues)
        {
            foreach (MenuComponent MenuList in unAssignedmenuList)
            {
                // The component's AppType is converted with the same int conversion as tab ids and
                // added to the id list.
                nodeValues.Add(StringUtil.ConvertToInt(MenuList.AppType));
                loadAllTreeNodeValues(MenuList.MenuList, ref nodeValues);
            }
        }

        /// <summary>
        /// Returns fresh tab records for the ticked nodes only: components by IsSelected and tabs
        /// by Selected. A null or empty tree gives an empty list.
        /// </summary>
        private List<MenuListVo> getCheckedFunctionList(List<MenuComponent> RoleList)
        {
            List<MenuListVo> checkedMenuListVo = new List<MenuListVo>();
            List<int> checkedItems = new List<int>();

            if (RoleList != null && RoleList.Count > 0)
            {
                loadChecked(RoleList, ref checkedItems);
                checkedMenuListVo = _CdTabQueryService.getTabList(checkedItems.ToArray());
            }

            return checkedMenuListVo;
        }

        /// <summary>
        /// Collects the ticked tabs at every depth. The walk continues below an unticked node, so a
        /// ticked child under an unticked parent is still found.
        /// </summary>
        private void loadCheckedChildMenus(List<MenuListVo> childNodes, ref List<int> checkedItems)
        {
            foreach (MenuListVo childNode in childNodes)
            {
                if (childNode.Selected)
                {
                    checkedItems.Add(StringUtil.ConvertToInt(childNode.TabId));
                }
                loadCheckedChildMenus(childNode.MenuList, ref checkedItems);
            }
        }

        private void loadChecked(List<MenuComponent> RoleList, ref List<int> checkedItems)
        {
            foreach (MenuComponent menuComponent in RoleList)
            {
                if (menuComponent.IsSelected)
                {
                    checkedItems.Add(StringUtil.ConvertToInt(menuComponent.AppType));
                }
                loadCheckedChildMenus(menuComponent.MenuList, ref checkedItems);
            }
        }

        #endregion

        #region getRoletListForSearch
        /// <summary>
        /// Serves the search grid's data request. RoleName is read untrimmed unless it is blank,
        /// and RoleDesc is trimmed. Each row carries the name, the description and an encrypted
        /// "name#desc" token that GridSelect decrypts later.
        /// </summary>
        public ActionResult getRoletListForSearch(JQueryDataTableParamModel param)
        {
            string roleName = Request.Form["RoleName"].ToString().Trim() == string.Empty ? string.Empty : Request.Form["RoleName"].ToString();

            string roleDesc = Request.Form["RoleDesc"].ToString().Trim();

            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);

            var mvRoleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry(roleName, roleDesc);

            var data = from t in mvRoleDtoList
                       select new[]
                       {
                            t.RoleName.ToString(),
                            t.RoleDesc.ToString(),
                            _ServiceUtil.getCelticEncrypted(t.RoleName.ToString()+"#"+t.RoleDesc.ToString())
                       };

            // Both record totals report the configured block size, not the row count.
            // isClientSideData is true when that size exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = blockSize,
                iTotalDisplayRecords = blockSize,
                aaData = data,
                isClientSideData = (blockSize > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
        #endregion

        #region GridSelect

        /// <summary>
        /// Opens the role picked in the search grid in the role form. The token is HTML-decoded,
        /// decrypted and split on '#'. The role is loaded by the name before the first '#', and the
        /// form is filled with its stored values, its dropdowns and its function trees. With no
        /// grid_argument, the result is null.
        /// </summary>
        public ActionResult GridSelect(RoleVM model, IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            string id = Constants.AppUtil.getQueryStringValue("id");
            string search = Constants.AppUtil.getQueryStringValue("search");

            if (model.grid_argument != null)
            {
                this.ModelState.Clear();
                model.grid_argument = _ServiceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.HtmlDecode(model.grid_argument));
                string[] arguments = model.grid_argument.Split('#');
                if (arguments.Count() > 0)
                {
                    string selectedRoleName = arguments[0];
                    // Reading the second element requires the decrypted token to contain a '#', as
                    // the tokens built by getRoletListForSearch do.
                    string selectedRoleDesc = arguments[1];

                    MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDtoByName(selectedRoleName);
                    // RoleId is set before loadTrees so that the role's saved widgets can be
                    // flagged.
                    model.RoleId = mvRoleDto.RoleId;
                    model.RoleDesc = mvRoleDto.RoleDesc;
                    model.RoleName = mvRoleDto.RoleName;
                    model.RoleDisabledF = mvRoleDto.RoleDisabledF;

                    defaultTab(model);

                    List<int> selectedAssumedrole = new List<int>();
                    selectedAssumedrole.Add(mvRoleDto.RoleId);
                    loadTrees(selectedAssumedrole, model);
                    actionResult = View("CreateRole", model);
                }
            }
            return actionResult;
        }

        #endregion

        #region EditRoleSearch
        /// <summary>
        /// Re-renders the search page with isDisplayGrid set, so the view shows the result grid.
        /// The criteria stay in the bound model, which the view posts with its grid request.
        /// </summary>
        public ActionResult EditRoleSearch(IFormCollection incommingFormCollection)
        {
            RoleVM model = new RoleVM();

            ActionResult actionResult = null;

            TryUpdateModelAsync(model).Wait();

            this.ModelState.Clear();

            string roleName = model.RoleName;
            string roleDesc = model.RoleDesc;

            model.isDisplayGrid = true;
            actionResult = View("EditRoleSearch", model);
            
            return actionResult;
        }
        #endregion

        #region ModelToMvroleWidgetDto

        /// <summary>
        /// Builds one widget row for each ticked customer widget and each ticked user widget. Every
        /// row gets the model's role id and audit fields. Nothing is added for unticked widgets, so
        /// a role with none ticked gets an empty list.
        /// </summary>
        private List<MvRoleWidgetDto> ModelToMvroleWidgetDto(RoleVM model)
        {
            List<MvRoleWidgetDto> mvRoleWidgetDtoList = new List<MvRoleWidgetDto>();

            foreach (WidgetComponent widgetDto in model.CustomerWidgetComponentsList)
            {
                if (widgetDto.IsSelected)
                {
                    MvRoleWidgetDto mvRoleWidgetDto = new MvRoleWidgetDto();
                    mvRoleWidgetDto.WidgetType = widgetDto.AppType;
                    mvRoleWidgetDto.RoleId = model.RoleId;
                    mvRoleWidgetDto.WorkstationId = model.WorkstationId;
                    mvRoleWidgetDto.CreateTs = model.CreateTs;
                    mvRoleWidgetDto.CreateUserid = model.CreateUserid;
                    mvRoleWidgetDto.LastUpdTs = model.LastUpdTs;
                    mvRoleWidgetDto.LastUpdUserid = model.LastUpdUserid;
                    mvRoleWidgetDto.OfficeId = model.OfficeId;
                    mvRoleWidgetDtoList.Add(mvRoleWidgetDto);
                }
            }
            foreach (WidgetComponent widgetDto in model.UserWidgetComponentsList)
            {
                if (widgetDto.IsSelected)
                {
                    MvRoleWidgetDto mvRoleWidgetDto = new MvRoleWidgetDto();
                    mvRoleWidgetDto.WidgetType = widgetDto.AppType;
                    mvRoleWidgetDto.RoleId = model.RoleId;
                    mvRoleWidgetDto.WorkstationId = model.WorkstationId;
                    mvRoleWidgetDto.CreateTs = model.CreateTs;
                    mvRoleWidgetDto.CreateUserid = model.CreateUserid;
                    mvRoleWidgetDto.LastUpdTs = model.LastUpdTs;
                    mvRoleWidgetDto.LastUpdUserid = model.LastUpdUserid;
                    mvRoleWidgetDto.OfficeId = model.OfficeId;
                    mvRoleWidgetDtoList.Add(mvRoleWidgetDto);
                }
            }

            return mvRoleWidgetDtoList;
        }
        #endregion

        #region clearCache
        /// <summary>
        /// Removes the role's cached menus for each language code in the LANGPREF code table. The
        /// sidebar, header-right, ENT and web-processing keys are always removed; the
        /// per-application keys are removed only when that application is present. Each present
        /// application is then asked once to refresh its own menu cache for the role. Any messages
        /// from those calls are collected in the returned list.
        /// </summary>
        private AppErrors ClearCache(string role)
        {
            AppErrors appErrors = new AppErrors();
            //getting all the session codeTableDto objects and executing loop for each language.
            List<CodeTableDto> codeTableDtos = _CodeTableQueryService.getAllFromCodeTable("LANGPREF");
            foreach (CodeTableDto codeTableDto in codeTableDtos)
            {
                // Every key ends with the same suffix: Underscore, role, Underscore, language
                // code. Example: for role CLERK and code EN, the sidebar key is MenuPattern +
                // SideBarSuffix + Underscore + "CLERK" + Underscore + "EN".
                string suffix1 = Constants.Underscore + role + Constants.Underscore + codeTableDto.TableCode;
                
                string sidebarKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + suffix1;
                string headerRightKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.HeaderRightSuffix + suffix1;
                string entKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + suffix1;
                string IRPKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + suffix1;
                string IFTAKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IftaSuffix + suffix1;
                string fuelTaxKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.FuelTaxSuffix + suffix1;
                string permitKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.PermitSuffix + suffix1;
                string auditKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.AuditSuffix + suffix1;
                string licensingKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.LicenseSuffix + suffix1;
                string webProcessingKey = Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.WebprocessingSuffix + suffix1;

                _ICacheManager.RemoveCache(sidebarKey);
                _ICacheManager.RemoveCache(headerRightKey);
                _ICacheManager.RemoveCache(entKey);
                _ICacheManager.RemoveCache(webProcessingKey);
                if (Constants.IsIRPAppPresent)
                {
                    _ICacheManager.RemoveCache(IRPKey);
                }
                if (Constants.IsIFTAAppPresent)
                {
                    _ICacheManager.RemoveCache(IFTAKey);
                }
                if (Constants.IsFuelTaxAppPresent)
                {
                    _ICacheManager.RemoveCache(fuelTaxKey);
                }
                if (Constants.IsPermitAppPresent)
                {
                    _ICacheManager.RemoveCache(permitKey);
                }
                if (Constants.IsLicenseAppPresent)
                {
                    _ICacheManager.RemoveCache(licensingKey);
                }
            }
            //method call for refresh respective applications cache
            if (Constants.IsIRPAppPresent)
            {
                _IRefreshAppCachesCommandService.refreshAppCaches(Constants.CacheKey.CachePattern.MenuPattern, role, "I", appErrors);
            }
            if (Constants.IsIFTAAppPresent)
            {
                _IRefreshAppCachesCommandService.refreshAppCaches(Constants.CacheKey.CachePattern.MenuPattern, role, "F", appErrors);
            }
            if (Constants.IsFuelTaxAppPresent)
            {
                _IRefreshAppCachesCommandService.refreshAppCaches(Constants.CacheKey.CachePattern.MenuPattern, role, "T", appErrors);
            }
            if (Constants.IsPermitAppPresent)
            {
                _IRefreshAppCachesCommandService.refreshAppCaches(Constants.CacheKey.CachePattern.MenuPattern, role, "O", appErrors);
            }
            if (Constants.IsLicenseAppPresent)
            {
                _IRefreshAppCachesCommandService.refreshAppCaches(Constants.CacheKey.CachePattern.MenuPattern, role, "L", appErrors);
            }
            return appErrors;
        }
        #endregion

    }
}
