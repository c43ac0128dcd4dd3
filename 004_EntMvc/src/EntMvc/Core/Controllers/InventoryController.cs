/*
 * Runs the inventory screens. Staff enter, assign or update ranges of numbered items, search their
 * status, view them per application type and request reports on them. ProcessRequest routes each
 * DisplayPage to a Handle method, which binds an InventoryVM from the posted form and, on
 * postback, branches on form_button_Name. Most pages rebuild their select lists through
 * bindDropdowns, which reads webContext.IrpFunction, so one model renders differently per
 * function. An entry runs from the Inventory page through ValidateInventoryPage to the
 * InventoryView page, whose Proceed validates again, writes through the command service and
 * returns a blank entry page. Messages reach the next render through webContext.AppErrors. Grid
 * endpoints read named form fields and return sEcho, iTotalRecords and aaData JSON.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Inventory;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Applied at class level, so every action here, including the public JSON endpoints, carries
    /// the two page names given in the attribute.
    /// </summary>
    [SecurityURlCopyValidateAttribute("StatusInquiry,InventoryInquiry")]
    public class InventoryController : BaseController
    {
        /// <summary>
        /// Report generator for the report search page. ElectronicDeliveryType and
        /// ElectronicDeliveryDetails are set on it before each generate call, and its Message is
        /// read after a printer delivery run.
        /// </summary>
        private readonly EntServiceLayer.Standard.Util.EntGenerateReport _EntGenerateReport;

        /// <summary>
        /// Used only by InventoryView_Proceed, to record saves of customer inventory that carry a
        /// positive group id.
        /// </summary>
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// Shared helper that copies AppErrors into ModelState, reads data table sort settings from
        /// the request and shows or prints generated report files.
        /// </summary>
        private readonly CoreUtil _CoreUtil;
        /// <summary>
        /// Its DefaultPrinters result for the current location decides whether the printer delivery
        /// option "P" stays in the delivery list.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        /// <summary>
        /// Supplies the "F" location list, single location lookups and the locations tied to a user
        /// id.
        /// </summary>
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntClientQueryService _entClientQueryService;
        /// <summary>
        /// Account lookups used to check the self-issuance and return-notice flags during entry
        /// validation.
        /// </summary>
        private readonly IIRPQueryService _irpQueryService;
        private readonly IMcsInventoryCommandService _McsInventoryCommandService;
        /// <summary>
        /// Provides the range check run at the end of ValidateInventoryPage, the rows behind every
        /// inquiry grid, the user lists and the existing record read for updates.
        /// </summary>
        private readonly IMcsInventoryQueryService _McsInventoryQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvUserQueryService _MvUserQueryService;
        /// <summary>
        /// Static, so one logger serves every controller instance.
        /// </summary>
        private static AppLogger logger = new(typeof(InventoryController));

        /// <summary>
        /// Static, so it can be read without creating a controller.
        /// </summary>
        public static string ControllerName => "Inventory";

        /// <summary>
        /// Most parameters go straight to the base constructor. The body keeps only the services
        /// this controller calls itself, and the session activity service is both passed to the
        /// base and stored here.
        /// </summary>
        public InventoryController(IEntClientQueryService iEntClientQueryService, ActivityLog activityLog,
            GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            EntServiceLayer.Standard.Util.EntGenerateReport entGenerateReport,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            ICodeTableQueryService codeTableQueryService, ICdLocationQueryService cdLocationQueryService,
            IMvUserQueryService mvUserQueryService, IMcsInventoryQueryService mcsInventoryQueryService,
            CoreUtil coreUtil,
            IMcsInventoryCommandService mcsInventoryCommandService, IIRPQueryService irpQueryService,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options, Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine,
                modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment,
                mcsSessionActivityCommandService)
        {
            _CoreUtil = coreUtil;
            _McsInventoryCommandService = mcsInventoryCommandService;
            _McsInventoryQueryService = mcsInventoryQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _MvUserQueryService = mvUserQueryService;
            _entClientQueryService = iEntClientQueryService;
            _ActivityLog = activityLog;
            _ServiceUtil = serviceUtil;
            _EntGenerateReport = entGenerateReport;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CodeTableQueryService = codeTableQueryService;
            _irpQueryService = irpQueryService;
        }

        /// <summary>
        /// Entry point for page requests: each DisplayPage value maps to one handler, and any other
        /// page yields a null result.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection,
            ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.Inventory:
                    actionResult = HandleInventoryPage(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.InventoryView:
                    actionResult = HandleInventoryViewPage(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.StatusInquiry:
                    actionResult = HandleStatusInquiryPage(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.InventoryInquiry:
                    actionResult = HandleInventoryInquiryPage(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.InventoryReportSearch:
                    actionResult = HandleInventoryReportSearchPage(incommingFormCollection);
                    break;
                // Unknown pages get no result from this controller.
                default:
                    actionResult = null;
                    break;
            }

            return actionResult;
        }

        #region Inventory Methods

        /// <summary>
        /// NonAction keeps this helper from being reached as an action even though it returns
        /// ActionResult.
        /// </summary>
        [NonAction]
        private ActionResult HandleInventoryPage(IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            InventoryVM model = new InventoryVM();
            // Binding is waited on synchronously so form_button_Name and all fields are filled
            // before the switch reads them.
            TryUpdateModelAsync(model).Wait();
            // A first visit shows a cleared entry page. A postback runs the action for the pressed
            // button.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed_OnClick:
                        actionResult = Inventory_Proceed(model);
                        break;
                    case Buttons.InventoryType_Index_Changed:
                        actionResult = HandleDorpDownListForInventory(model);
                        break;
                    case Buttons.Clear_OnClick:
                        actionResult = Inventory(model);
                        break;
                    case Buttons.Quit_Onclick:
                        actionResult = Quit();
                        break;
                    // Back has no handling here, so the method returns null for it.
                    case Buttons.Back_Onclick:
                        break;
                }

                return actionResult;
            }

            // First load goes through the same reset path as Clear.
            actionResult = Inventory(model);
            return actionResult;
        }

        /// <summary>
        /// Discards everything posted: ModelState is cleared and the model replaced, so only
        /// defaults and pending session messages reach the page.
        /// </summary>
        [NonAction]
        private ActionResult Inventory(InventoryVM model)
        {
            // Clearing ModelState stops the view from showing stale posted values in place of the
            // fresh model's.
            ModelState.Clear();
            model = new InventoryVM();
            return returnInventory(model);
        }

        /// <summary>
        /// Single render path for the entry page, used on first load, after validation errors,
        /// after a save and on Back from the view page. It applies defaults, moves pending session
        /// messages into ModelState, then builds the lists and field flags.
        /// </summary>
        private ActionResult returnInventory(InventoryVM model)
        {
            // A blank self-issue flag becomes "N". ValidateInventoryPage sets "Y" only for a
            // qualifying user, and the save code compares against "Y".
            if (model.slfIssueAccountTypeUserId.trimToEmpty() == "") model.slfIssueAccountTypeUserId = "N";
            model.IrpFunction = webContext.IrpFunction;
            // Messages left in webContext by an earlier request, such as the save confirmation
            // from InventoryView_Proceed, are shown once and then cleared so they do not repeat on
            // the next render.
            if (Constants.AppUtil.extractString(webContext.AppErrors.Get()) != string.Empty)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();
            }

            // Defaults to today because ValidateInventoryPage rejects any status effective date
            // before today.
            if (model.StatusEffDate == null) model.StatusEffDate = StringUtil.DateToString(DateTime.Today);

            // Lists are bound before the required and disabled flags, which read the selected
            // application and inventory types that bindDropdowns may default.
            bindDropdowns(model);
            setRequiredAndDisableProperties(model);
            return View(ControllerConstants.DisplayPage.Inventory.ToString(), model);
        }

        /// <summary>
        /// Fills every select list on the model from code tables and services, branching on
        /// webContext.IrpFunction for the header, statuses and delivery types. It also fills in
        /// blank selections. It is called from the entry, view, status inquiry, inventory inquiry
        /// and report pages, so a change here affects all of them.
        /// </summary>
        private void bindDropdowns(InventoryVM model)
        {
            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
            BindIssueLocDdl(model, cdLocationDto);

            // Application types are the distinct AppType values of the inventory code table rows.
            // An empty table leaves the list empty, and then no application types are offered.
            var distAppTypes = _CodeTableQueryService.getCdInventoryDtoList();
            List<string> list = new();

            if (distAppTypes.Count > 0)
                list = distAppTypes.Select(x => x.AppType).Distinct().ToList();

            model.ApplicationTypes = new List<SelectListItem>();
            Dictionary<string, string> invTypes, dicOfFilteredInvSubTypes, deliveryTypes;

            foreach (var apptype in list)
            {
                // The CMV code keeps its value but is shown with the text "INTRASTATE".
                if (CMV_FLEET_TYPES.CMV.equalsIgnoreCase(apptype))
                {
                    model.ApplicationTypes.Add(new SelectListItem { Text = "INTRASTATE", Value = apptype });
                }
                else
                {
                    model.ApplicationTypes.Add(new SelectListItem { Text = apptype, Value = apptype });
                }
            }

            // The type is dropped from both the dropdown and the local list, so the "ALL" union of
            // inventory types below skips it as well.
            if (!Constants.IsIFTAAppPresent)
            {
                if (model.ApplicationTypes.Find(x => x.Value == "IFTA") != null)
                {
                    model.ApplicationTypes.Remove(model.ApplicationTypes.First(x => x.Value == "IFTA")); //Remove IFTA
                    list.Remove("IFTA");
                }
            }

            // Same removal as above, for "O/O" when the permit application is not present.
            if (!Constants.IsPermitAppPresent)
            {
                if (model.ApplicationTypes.Find(x => x.Value == "O/O") != null)
                {
                    model.ApplicationTypes.Remove(model.ApplicationTypes.First(x => x.Value == "O/O"));
                    list.Remove("O/O");
                }
            }

            // With no inventory type chosen, IssuffFix is guessed from the table. Rows with only a
            // suffix pattern set it true, rows with only a prefix pattern set it false. The prefix
            // check runs second, so it wins when both kinds of row exist, and with neither kind
            // the bound value stays.
            if (model.SelectedInventoryType.isBlank())
            {
                var distSubAppTypes = distAppTypes.Where(x => x.SuffixRegex.Length > 0 && x.PrefixRegex.Length == 0)
                    .ToList();
                var distAppTypesForPrefix = distAppTypes.Where(x => x.SuffixRegex.Length == 0 && x.PrefixRegex.Length > 0)
                    .ToList();
                if (distSubAppTypes.Count > 0)
                {
                    model.IssuffFix = true;
                }

                if (distAppTypesForPrefix.Count > 0)
                {
                    model.IssuffFix = false;
                }
            }


            // On first load the application type defaults to "IRP" with no inventory type. The
            // issued inventory report with BaseJuris "WY" starts at "ALL" instead.
            if (model.SelectedApplicationType == null)
            {
                model.SelectedApplicationType = "IRP";
                model.SelectedInventoryType = string.Empty;
                if (webContext.IrpFunction == "ISSUED_INVENTORY_REPORT" &&
                    Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WY"))
                    model.SelectedApplicationType = "ALL";
            }

            deliveryTypes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

            // Only the "D" entry is kept in this default delivery list. The report branches below
            // reload the table with "D" and "P" before the final assignment.
            deliveryTypes = deliveryTypes.Where(a => a.Key == "D")
                .ToDictionary(a => a.Key, a => a.Value); //bind Electronic delivery dropdown to only Disk Id as per new req

            if (_ServiceUtil.DefaultPrinters(webContext.LocId).isBlank())
            {
                deliveryTypes.Remove("P");
            }


            // Inventory types are rebuilt on each call from the selected application type.
            invTypes = new Dictionary<string, string>();
            dicOfFilteredInvSubTypes = new Dictionary<string, string>();
            // For "ALL", types are merged across every remaining application type, and the first
            // type to supply a key keeps its text. For example, if "IRP" and a later type both
            // define "PWR", the "IRP" description is shown.
            if (model.SelectedApplicationType == "ALL")
            {
                //Get all app types
                foreach (var apptype in list)
                {
                    var tempInvType = getInventoryTypes(apptype);
                    foreach (var k in tempInvType.Keys)
                    {
                        if (!invTypes.Keys.Contains(k)) invTypes.Add(k, tempInvType[k]);
                    }
                }
            }
            else
            {
                // A single application type uses its own code table. Subtypes are loaded only when
                // BaseJuris is "MO", and they depend on the selected inventory type.
                invTypes = getInventoryTypes(model.SelectedApplicationType);
                if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO"))
                {
                    dicOfFilteredInvSubTypes = getInventorySubTypes(model.SelectedInventoryType);
                }
            }

            // The empty-valued Select entry at the top makes the required check fail until a real
            // type is chosen.
            model.InventoryTypes =
                Constants.AppUtil.getSelectListItemsWithCode(invTypes, false, "").ToSelectListItems();
            model.InventoryTypes.Insert(0, new SelectListItem { Text = AppResources.btnSelect, Value = "" });

            if (model.SelectedInventoryType == null)
                model.SelectedInventoryType = "";


            // Outside "MO", or for the "ALL" branch, the subtype dictionary stays empty, so the
            // subtype list has no entries.
            model.InventorySubTypes =
                Constants.AppUtil.getSelectListItemsWithOutCode(dicOfFilteredInvSubTypes, false, "").ToSelectListItems();

            // Status texts come from the "INVSTAT" table in the user's language. Each function
            // below narrows this list differently.
            Dictionary<string, string> dicInventoryStatus = _CodeTableQueryService.getAllCodeTable("INVSTAT",
                webContext.UserLanguagePref);


            // New and update show every status with INSTOCK preselected, and the void status
            // appears only for the "PMT" application type.
            if (webContext.IrpFunction.Equals("NEW INVENTORY") ||
                webContext.IrpFunction.Equals("UPDATE INVENTORY"))
            {
                model.RightSideHeaderName = AppResources.lblNewInventory;
                model.InventoryStatuses =
                    Constants.AppUtil.getSelectListItemsWithCode(dicInventoryStatus, false, InventoryStatus.INSTOCK)
                        .ToSelectListItems();

                if (!model.SelectedApplicationType.equalsIgnoreCase("PMT"))
                {
                    model.InventoryStatuses.RemoveAll(a => a.Value == InventoryStatus.VOI); //remove void
                }
            }


            // Assign offers only the "RDY" status.
            if (webContext.IrpFunction.Equals("ASSIGN INVENTORY"))
            {
                model.RightSideHeaderName = AppResources.hdrAssignInv;


                dicInventoryStatus = dicInventoryStatus.Where(a => a.Key == "RDY")
                    .ToDictionary(a => a.Key, a => a.Value);
                model.InventoryStatuses =
                    Constants.AppUtil.getSelectListItemsWithCode(dicInventoryStatus, false, "").ToSelectListItems();

                if (!model.SelectedApplicationType.equalsIgnoreCase("PMT"))
                {
                    model.InventoryStatuses.RemoveAll(a => a.Value == InventoryStatus.VOI); //remove void
                }
            }

            // Issued report: "ALL" is added to the application types. IsSetDefaultValue is set
            // true by InventoryReportSearchProceedBtn_Click, so a report postback keeps the user's
            // application type instead of resetting it.
            if (webContext.IrpFunction.Equals("ISSUED_INVENTORY_REPORT"))
            {
                model.RightSideHeaderName = AppResources.hderissuedinventory;
                model.ElectronicDeliveryType =
                    Constants.AppUtil.getSelectListItemsWithCode(deliveryTypes, false, "D").ToSelectListItems();
                model.ApplicationTypes.Add(new SelectListItem { Text = "ALL", Value = "ALL" });
                if (!model.IsSetDefaultValue)
                {
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WY"))
                        model.SelectedApplicationType = "ALL";
                    else
                        model.SelectedApplicationType = "IRP";
                }

                // The delivery list is rebuilt with both "D" and "P", and "P" is removed when the
                // location has no default printer. The last assignment decides what the page
                // shows, with "D" preselected.
                deliveryTypes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

                deliveryTypes = deliveryTypes
                    .Where(a => a.Key.equalsIgnoreCaseOr("D", "P"))
                    .ToDictionary(a => a.Key, a => a.Value);

                if (_ServiceUtil.DefaultPrinters(webContext.LocId).isBlank())
                {
                    deliveryTypes.Remove("P");
                }

                model.ElectronicDeliveryType =
                    Constants.AppUtil.getSelectListItemsWithCode(deliveryTypes, false, "D").ToSelectListItems();
            }


            // Count report: adds the user list and "ALL" application type, and on first load
            // defaults to "IRP" and the upper-cased all-users label.
            if (webContext.IrpFunction.Equals("INVENTORY_COUNT_REPORT"))
            {
                BindUserForInventory(model);
                model.RightSideHeaderName = AppResources.hdrinventorycount;
                model.ElectronicDeliveryType =
                    Constants.AppUtil.getSelectListItemsWithCode(deliveryTypes, false, "D").ToSelectListItems();
                model.ApplicationTypes.Add(new SelectListItem
                {
                    Text = "ALL",
                    Value = "ALL"
                });
                // Defaults apply only before the first Proceed on the report page. After that the
                // posted choices are kept.
                if (!model.IsSetDefaultValue)
                {
                    model.SelectedApplicationType = "IRP";
                    model.UserId = AppResources.lblalluser.ToUpper();
                }

                deliveryTypes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

                deliveryTypes = deliveryTypes
                    .Where(a => a.Key.equalsIgnoreCaseOr("D", "P"))
                    .ToDictionary(a => a.Key, a => a.Value);
                if (_ServiceUtil.DefaultPrinters(webContext.LocId).isBlank())
                {
                    deliveryTypes.Remove("P");
                }

                model.ElectronicDeliveryType =
                    Constants.AppUtil.getSelectListItemsWithCode(deliveryTypes, false, "D").ToSelectListItems();
            }

            // Daily usage report: header plus the "D"/"P" delivery list, with "P" removed when no
            // default printer is configured.
            if (webContext.IrpFunction.Equals("DAILY_USAGE_REPORT"))
            {
                model.RightSideHeaderName = AppResources.hdrdailyusage;

                deliveryTypes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

                deliveryTypes = deliveryTypes
                    .Where(a => a.Key.equalsIgnoreCaseOr("D", "P"))
                    .ToDictionary(a => a.Key, a => a.Value);
                if (_ServiceUtil.DefaultPrinters(webContext.LocId).isBlank())
                {
                    deliveryTypes.Remove("P");
                }

                model.ElectronicDeliveryType =
                    Constants.AppUtil.getSelectListItemsWithCode(deliveryTypes, false, "D").ToSelectListItems();
            }
        }

        /// <summary>
        /// Issue locations are every "F" location except the web user and batch office locations.
        /// For the issued and daily usage reports an "ALL" entry is added when two or more
        /// locations remain. An unset selection falls back to the user's office.
        /// </summary>
        private void BindIssueLocDdl(InventoryVM model, CdLocationDto cdLocationDto)
        {
            List<CdLocationDto> locations = _CdLocationQueryService.getCdLocationDtoList("F");
            // Removing these two settings' locations keeps them out of every issue location choice
            // on these pages.
            locations.RemoveAll(a =>
                a.LocId.equalsIgnoreCaseOr(Constants.UtilSettings.WebUserLocation,
                    Constants.UtilSettings.BatchOfficeLocation));
            Dictionary<string, string> locationList = new();
            for (int i = 0; i < locations.Count; i++)
            {
                // Dictionary.Add throws on a repeated key, so each LocId in the "F" list must be
                // unique.
                locationList.Add(locations[i].LocId, locations[i].LocName);
            }

            model.IssueLocations =
                Constants.AppUtil.getSelectListItemsWithCode(locationList, false, "").ToSelectListItems();
            // Example: with locations A, B and C left after filtering, the list has three entries
            // and gains "ALL". With only A left, no "ALL" entry is added.
            if ((webContext.IrpFunction.Equals("ISSUED_INVENTORY_REPORT") ||
                 webContext.IrpFunction.Equals(
                     "DAILY_USAGE_REPORT")) && model.IssueLocations.Count >= 2)
            {
                model.IssueLocations.Add(new SelectListItem
                {
                    Text = AppResources.txtAllOffice,
                    Value = "ALL"
                });
            }

            // Only a null selection is replaced, so a deliberately posted value, including "ALL",
            // is kept.
            if (model.SelectedIssueLocation == null) model.SelectedIssueLocation = webContext.OfficeId;
        }

        /// <summary>
        /// Status inquiry version of the issue location list. It applies the same filtering, but
        /// adds "ALL" whenever two or more locations remain, whatever the current function.
        /// </summary>
        private void BindIssueLocDdlForStatusInquiry(InventoryVM model, CdLocationDto cdLocationDto)
        {
            List<CdLocationDto> locations = _CdLocationQueryService.getCdLocationDtoList("F");
            locations.RemoveAll(a =>
                a.LocId.equalsIgnoreCaseOr(Constants.UtilSettings.WebUserLocation,
                    Constants.UtilSettings.BatchOfficeLocation));
            Dictionary<string, string> locationList = new();
            for (int i = 0; i < locations.Count; i++)
            {
                locationList.Add(locations[i].LocId, locations[i].LocName);
            }

            model.IssueLocations =
                Constants.AppUtil.getSelectListItemsWithCode(locationList, false, "").ToSelectListItems();
            // Unlike BindIssueLocDdl, this does not check IrpFunction, because status inquiry
            // always allows searching across offices.
            if (model.IssueLocations.Count >= 2)
            {
                model.IssueLocations.Add(new SelectListItem
                {
                    Text = AppResources.txtAllOffice,
                    Value = "ALL"
                });
            }

            if (model.SelectedIssueLocation == null) model.SelectedIssueLocation = webContext.OfficeId;
        }

        private void BindUser(InventoryVM model, CdLocationDto cdLocationDto)
        {
            int cntyCode = -1;
            if (!webContext.LocId.equalsIgnoreCaseOr(Constants.HQOfficeLocation) ||
                !webContext.Role.equalsIgnoreCaseOr("ADMINISTRATOR"))
            {
                if (cdLocationDto != null)
                {
                    cntyCode = cdLocationDto.CntyCd;
                }
            }

            List<CdLocationDto> locations = _CdLocationQueryService.getCdLocationDtoList("F");
            locations.RemoveAll(a => a.OffType.Equals("D"));
            locations.RemoveAll(a => a.LocId.Equals(Constants.UtilSettings.WebUserLocation));
            Dictionary<string, string> locationList = new();
            for (int i = 0; i < locations.Count; i++)
            {
                if (cntyCode == -1 || locations[i].CntyCd == cntyCode)
                {
                    locationList.Add(locations[i].LocId, locations[i].LocName);
                }
            }

            model.IssueLocations =
                Constants.AppUtil.getSelectListItemsWithCode(locationList, false, "").ToSelectListItems();
            model.IssueLocations.Insert(0, new SelectListItem { Text = AppResources.btnSelect, Value = "" });
            if (webContext.IrpFunction.Equals("ISSUED_INVENTORY_REPORT"))
            {
                model.IssueLocations.Add(new SelectListItem
                {
                    Text = AppResources.txtAllOffice,
                    Value = "ALL"
                });
            }

            if (model.SelectedIssueLocation == null) model.SelectedIssueLocation = "";
        }

        /// <summary>
        /// Builds the user dropdown for the count report. The current user's id, upper-cased, is
        /// preselected and an "ALL" entry with value "ALL" goes first. ValidateInventory skips its
        /// user checks for "ALL".
        /// </summary>
        private void BindUserForInventory(InventoryVM model)
        {
            Dictionary<string, string> userList = new();

            // Each user id is both key and text. Dictionary.Add throws if the service returns the
            // same id twice.
            var users = _McsInventoryQueryService.getMcsUserForInventory();

            foreach (var user in users)
            {
                userList.Add(user.UserId, user.UserId);
            }

            // Preselection passes the upper-cased id, so the selected entry is found only if ids
            // are stored in upper case.
            model.UserIdList =
                Constants.AppUtil.getSelectListItemsWithOutCode(userList, false, webContext.UserId.ToUpper())
                    .ToSelectListItems();
            model.UserIdList.Insert(0,
                new SelectListItem { Text = AppResources.lblalluser, Value = "ALL" });
        }

        /// <summary>
        /// JSON endpoint the page calls when the application type changes. It returns the inventory
        /// types for that type, with the Select entry first. "ALL" merges the types of every
        /// application type present, skipping "IFTA" and "O/O" under the same configuration rules
        /// as bindDropdowns. An unmapped type returns only the Select entry.
        /// </summary>
        public ActionResult ApplicationTypes_onchange(string selectedAppType)
        {
            Dictionary<string, string> invTypes = new();
            Dictionary<string, string> invTypesForAll = new();
            //Get inv Types
            if (selectedAppType.equalsIgnoreCase("ALL"))
            {
                // Read again on every call, so the merged list always reflects the current code
                // table.
                var distAppTypes = _CodeTableQueryService.getCdInventoryDtoList();
                var list = new List<string>();
                if (distAppTypes.Count > 0)
                    list = distAppTypes.Select(x => x.AppType).Distinct().ToList();
                if (!Constants.IsIFTAAppPresent)
                {
                    list.Remove("IFTA");
                }

                if (!Constants.IsPermitAppPresent)
                {
                    list.Remove("O/O");
                }

                foreach (var apptype in list)
                {
                    var tempInvType = getInventoryTypes(apptype);
                    foreach (var k in tempInvType.Keys)
                    {
                        if (!invTypes.Keys.Contains(k)) invTypes.Add(k, tempInvType[k]);
                    }
                }
            }
            else
            {
                invTypes = getInventoryTypes(selectedAppType);
            }

            // Returns the shared SelectListItemVo list, not MVC SelectListItems, so the JSON
            // carries only the fields that type defines.
            var selectListItemTypes = Constants.AppUtil.getSelectListItemsWithCode(invTypes, false, "");
            selectListItemTypes.Insert(0, new SelectListItemVo { Text = AppResources.btnSelect, Value = "" });

            return Json(selectListItemTypes);
        }

        /// <summary>
        /// JSON endpoint that returns the status list for an application type. The void status is
        /// removed unless the type is "PMT", and "IST" comes back selected.
        /// </summary>
        public ActionResult ApplicationTypes_Permits(string selectedAppType)
        {
            var dicInventoryStatus = _CodeTableQueryService.getAllCodeTable("INVSTAT",
                webContext.UserLanguagePref);
            // The dictionary comes back from the service for this call and is changed in place
            // before conversion.
            if (!selectedAppType.equalsIgnoreCase("PMT"))
            {
                dicInventoryStatus.Remove(InventoryStatus.VOI); //remove void
            }

            var selectListItemStatus =
                Constants.AppUtil.getSelectListItemsWithCode(dicInventoryStatus, false, "");
            // Exactly the entries whose value equals "IST" are marked selected, and every other
            // entry is cleared.
            selectListItemStatus.ForEach(a => a.Selected = a.Value == "IST");
            return Json(selectListItemStatus);
        }


        /// <summary>
        /// Maps an application type to the name of its inventory type code table and loads that
        /// table in the user's language. For example "PMT" reads "TRIPINVTYPE". Any other value,
        /// including "ALL", returns an empty dictionary without calling the service.
        /// </summary>
        private Dictionary<string, string> getInventoryTypes(string selectedAppType)
        {
            Dictionary<string, string> invTypes = new();
            string codeTableVal = string.Empty;

            if (selectedAppType.Equals("IRP"))
            {
                codeTableVal = "IRPINVTYPE";
            }
            else if (selectedAppType.Equals("IFTA"))
            {
                codeTableVal = "IFTINVTYPE";
            }
            else if (selectedAppType.Equals("PERMITS"))
            {
                codeTableVal = "PRMTINVTYPE";
            }
            else if (selectedAppType.Equals(CMV_FLEET_TYPES.INTRASTATE))
            {
                codeTableVal = "CMVINVTYPE";
            }
            else if (selectedAppType.Equals("PMT"))
            {
                codeTableVal = "TRIPINVTYPE";
            }
            else if (selectedAppType.Equals("OPA"))
            {
                //opa inventory
                codeTableVal = "OPAINVTYPE";
            }

            // Nothing is queried when no mapping matched.
            if (codeTableVal.isNotBlank())
            {
                invTypes = _CodeTableQueryService.getAllCodeTable(codeTableVal, webContext.UserLanguagePref);
            }

            return invTypes;
        }

        /// <summary>
        /// Maps an inventory type to its subtype code table: "PWR" reads "MAXGWT" and "BUS" reads
        /// "INVSUBTYPE". A blank or other type returns an empty dictionary. Only bindDropdowns
        /// calls it, and only for "MO".
        /// </summary>
        private Dictionary<string, string> getInventorySubTypes(string selectedInvType)
        {
            Dictionary<string, string> invTypes = new();
            string codeTableVal = string.Empty;

            if (selectedInvType.isNotBlank())
            {
                if (selectedInvType.Equals("PWR"))
                {
                    codeTableVal = "MAXGWT";
                }
                else if (selectedInvType.Equals("BUS"))
                {
                    codeTableVal = "INVSUBTYPE";
                }
            }


            if (codeTableVal.isNotBlank())
            {
                invTypes = _CodeTableQueryService.getAllCodeTable(codeTableVal, webContext.UserLanguagePref);
            }

            return invTypes;
        }

        /// <summary>
        /// Proceed on the entry page. It validates, then shows the view page, where a second
        /// Proceed commits the change. A validation failure re-renders the entry page with the
        /// posted values.
        /// </summary>
        [NonAction]
        private ActionResult Inventory_Proceed(InventoryVM model)
        {
            logger.debug("Entering in InventoryController.Inventory_Proceed()");
            // Page validation runs only when binding left no ModelState errors.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                AppErrors appErrors = ValidateInventoryPage(model);
                if (appErrors.extractErrors() != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return returnInventory(model);
                }
            }

            // A user without an issue location and not marked self-issue gets the first location
            // returned for that user, with ENTINV27 naming the user. Clearing webContext.AppErrors
            // drops any pending session messages so they do not appear on the view page.
            if (model.UserId.trimToEmpty() != "" && model.SelectedIssueLocation.trimToEmpty() == string.Empty)
            {
                if (model.slfIssueAccountTypeUserId == "N")
                {
                    List<CdLocationDto> cdLocs =
                        _CdLocationQueryService.getCdLocationGivenUserId(model.UserId);
                    model.SelectedIssueLocation = cdLocs[0].LocId;

                    AppErrors appError = new();
                    appError.addAppError(new AppError(
                        Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV27, [model.UserId])
                            .getMessage(), false));
                    _CoreUtil.setModelErrors(appError, ModelState);
                    webContext.AppErrors.Clear();
                }
            }

            logger.debug("Exit in InventoryController.Inventory_Proceed()");
            // The model carries on to the view page, where the posted values are shown for
            // confirmation before saving.
            return returnInventoryView(model);
        }

        /// <summary>
        /// Returns every problem found, in stages that stop early. Missing mandatory fields end it
        /// at once. Code table rules and the status date each run only while no errors exist.
        /// Account and user checks add to the list. The number parse and the service range check
        /// run last, and only on a clean list. InventoryView_Proceed calls it again before saving.
        /// </summary>
        private AppErrors ValidateInventoryPage(InventoryVM model)
        {
            logger.debug("Entering in InventoryController.ValidateInventoryPage()");
            AppErrors appErrors = new();
            string invstatus = model.SelectedInventoryStatus.trimToEmpty();
            string invtype = model.SelectedInventoryType.trimToEmpty();
            string userid = model.UserId.trimToEmpty();
            string issuelocation = model.SelectedIssueLocation.trimToEmpty();

            // Only GEN1220 is returned when any of these four values is missing, and none of the
            // later checks run.
            if (invstatus == "" || invtype == "" || model.FromNbr == null || model.ToNbr == null)
            {
                appErrors.addAppError(Constants.UtilSettings
                    .ApplicationMessages(ErrorMessages.GEN1220)
                    .getMessage()); // mandatory field are missing
            }
            else
            {
                if (invstatus == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                        ErrorMessages.ENTINV01, [AppResources.lblInventoryType]).getMessage());
                }

                if (invtype == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                        ErrorMessages.ENTINV01, [AppResources.lblInventoryStatus]).getMessage());
                }

                // Code table rules run only on a clean list. The row is found by application type
                // and inventory type, and with no row every pattern, year and range check is
                // skipped.
                if (appErrors.extractErrors() == null)
                {
                    //validate inventory year 
                    CdInventoryDto cdInventoryData =
                        _CodeTableQueryService.getCdInventoryDto(model.SelectedApplicationType,
                            model.SelectedInventoryType);
                    if (cdInventoryData != null)
                    {
                        // A positive BaseYear makes the year mandatory.
                        if (cdInventoryData.BaseYear > 0 && (model.ProdExpYYYY == null ||
                                                             model.ProdExpYYYY == string.Empty))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                ErrorMessages.ENTINV01,
                                [AppResources.lblInventoryYear]));
                        }

                        // Accepted years come from a repeating cycle. Example: BaseYear 2020,
                        // YearInterval 3, current year 2025. nextYear starts at 2023, steps to
                        // 2026 because 2023 is before 2025, and nextYear2 is 2029. The years
                        // accepted are 2020, 2026 and 2029. An interval of 1 or less skips the
                        // check.
                        if (model.ProdExpYYYY.isNotBlank() && cdInventoryData.YearInterval > 1)
                        {
                            int baseYear = cdInventoryData.BaseYear;
                            int yearInterval = cdInventoryData.YearInterval;
                            // The cycle is always measured from BaseYear, and prevYear stays
                            // BaseYear however many cycles have passed.
                            var nextYear = baseYear + yearInterval;
                            while (nextYear < DateTime.Now.Year)
                            {
                                nextYear = nextYear + yearInterval;
                            }

                            int nextYear2 = nextYear + yearInterval;
                            int prevYear = baseYear;
                            int enteredYear = StringUtil.ConvertToInt(model.ProdExpYYYY);

                            // The message lists the three accepted years, for example
                            // "2020/2026/2029".
                            if (nextYear != enteredYear && nextYear2 != enteredYear && prevYear != enteredYear)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.ENTINV43,
                                    [prevYear + "/" + nextYear + "/" + nextYear2]));
                            }
                        }

                        // Pattern placeholders become character classes: "@" is A to Z, "#" is 0
                        // to 9, "*" is A to Y. Every other character stays in the regular
                        // expression as written. Example: "@#" becomes "[A-Z][0-9]".
                        if (cdInventoryData.PrefixRegex.isNotBlank())
                        {
                            string prefixRegex = cdInventoryData.PrefixRegex.Replace("@", "[A-Z]").Replace("#", "[0-9]")
                                .Replace("*", "[A-Y]");
                            // The expression has no anchors, so it may match anywhere in the
                            // input, and the length check against the raw pattern enforces the
                            // exact size. Example: with "@#", "A1" passes, but "XA1" fails on
                            // length 3 against 2 even though it contains a match.
                            if (!Regex.IsMatch(model.PreFix.ToUpper(), prefixRegex) ||
                                model.PreFix.ToUpper().Length != cdInventoryData.PrefixRegex.Length)
                            {
                                string messageStr = string.Empty;
                                // The explanation is added only when the pattern has a
                                // placeholder. "@#" yields "@# where @ is alphabetic character and
                                // # is numeric." A fixed pattern such as "TRK" is shown alone.
                                if (!cdInventoryData.PrefixRegex.ToUpper().containsNone('@', '#', '*'))
                                {
                                    messageStr = " where";
                                    string tempmess = string.Empty;
                                    if (cdInventoryData.PrefixRegex.contains('@'))
                                    {
                                        tempmess = " @ is alphabetic character";
                                    }

                                    if (cdInventoryData.PrefixRegex.contains('#'))
                                    {
                                        if (tempmess.isNotBlank()) tempmess = tempmess + " and";
                                        tempmess = tempmess + " # is numeric";
                                    }

                                    if (cdInventoryData.PrefixRegex.contains('*'))
                                    {
                                        if (tempmess.isNotBlank()) tempmess = tempmess + " and";
                                        tempmess = tempmess + " * is alphabetic character from A to Y";
                                    }

                                    messageStr = messageStr + tempmess + ".";
                                }

                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.ENTINV45,
                                    [cdInventoryData.PrefixRegex + messageStr
                                    ]));
                            }
                        }
                        else
                        {
                            // With no prefix pattern, any prefix typed in is rejected.
                            if (model.PreFix.isNotBlank())
                            {
                                appErrors.addAppError(Constants.UtilSettings
                                    .ApplicationMessages(ErrorMessages.IRPFLT82, [AppResources.lblPrefix])
                                );
                            }
                        }

                        // Suffix patterns use only the "@" and "#" placeholders. The same length
                        // check enforces exact size.
                        if (cdInventoryData.SuffixRegex.isNotBlank())
                        {
                            string suffixRegex = cdInventoryData.SuffixRegex.Replace("@", "[A-Z]").Replace("#", "[0-9]");

                            if (!Regex.IsMatch(model.suffFix.ToUpper(), suffixRegex) ||
                                model.suffFix.ToUpper().Length != cdInventoryData.SuffixRegex.Length)
                            {
                                string messageStr = string.Empty;
                                if (!cdInventoryData.SuffixRegex.ToUpper().containsNone('@', '#'))
                                {
                                    messageStr = " where";
                                    string tempmess = string.Empty;
                                    if (cdInventoryData.SuffixRegex.contains('@'))
                                    {
                                        tempmess = " @ is alphabetic character";
                                    }

                                    if (cdInventoryData.SuffixRegex.contains('#'))
                                    {
                                        if (tempmess.isNotBlank()) tempmess = tempmess + " and";
                                        tempmess = tempmess + " # is numeric";
                                    }

                                    messageStr = messageStr + tempmess + ".";
                                }

                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.ENTINV52,
                                    [cdInventoryData.SuffixRegex + messageStr
                                    ]));
                            }
                        }
                        else
                        {
                            if (model.suffFix.isNotBlank())
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.IRPFLT82,
                                    [AppResources.lblSuffix]));
                            }
                        }

                        // Range checks. Numbers must lie between StartRange and EndRange when both
                        // are read as integers, and a length check stops digit-count tricks.
                        // Several of these checks can each add a GEN6009 for the same field.
                        if (model.FromNbr != null && model.ToNbr != null)
                        {
                            if (StringUtil.ConvertToInt(cdInventoryData.StartRange) >
                                StringUtil.ConvertToInt(model.FromNbr))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.GEN6009,
                                    [AppResources.lblFromNo, cdInventoryData.StartRange, cdInventoryData.EndRange]));
                            }

                            if (StringUtil.ConvertToInt(cdInventoryData.EndRange) <
                                StringUtil.ConvertToInt(model.ToNbr))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.GEN6009,
                                    [AppResources.lblToNo, cdInventoryData.StartRange, cdInventoryData.EndRange]));
                            }

                            // Lengths must lie between the two bounds' lengths. Example:
                            // StartRange "0001" and EndRange "9999" require exactly four
                            // characters, so "12" fails even though 12 is within range.
                            if (cdInventoryData.StartRange.Length > model.FromNbr.Length ||
                                model.FromNbr.Length > cdInventoryData.EndRange.Length)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.GEN6009,
                                    [AppResources.lblFromNo, cdInventoryData.StartRange, cdInventoryData.EndRange]));
                            }

                            if (cdInventoryData.StartRange.Length > model.ToNbr.Length ||
                                model.ToNbr.Length > cdInventoryData.EndRange.Length)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.GEN6009,
                                    [AppResources.lblToNo, cdInventoryData.StartRange, cdInventoryData.EndRange]));
                            }

                            // When StartRange has no leading zero, such as "100", entered numbers
                            // must also start with 1 to 9 and hold only digits, so "0100" is
                            // rejected.
                            if (Regex.IsMatch(cdInventoryData.StartRange, "^[1-9][0-9]*$") &&
                                !Regex.IsMatch(model.FromNbr, "^[1-9][0-9]*$"))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.GEN6009,
                                    [AppResources.lblFromNo, cdInventoryData.StartRange, cdInventoryData.EndRange]));
                            }

                            if (Regex.IsMatch(cdInventoryData.StartRange, "^[1-9][0-9]*$") &&
                                !Regex.IsMatch(model.ToNbr, "^[1-9][0-9]*$"))
                            {
                                appErrors.addAppError(
                                    Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6009,
                                        [
                                            AppResources.lblToNo, cdInventoryData.StartRange,
                                            cdInventoryData.EndRange
                                        ]));
                            }
                        }
                    }
                }

                // The status effective date is required, must pass ValidateDate and must not be
                // before today. This runs only while no earlier error exists.
                if (appErrors.extractErrors() == null)
                {
                    //validate state effect date
                    if (model.StatusEffDate.trimToEmpty() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                            ErrorMessages.ENTINV01, [AppResources.lblStatusEffDate]).getMessage());
                    }
                    else
                    {
                        // A format error stops the comparison, so an unparsable date is reported
                        // once.
                        var temp = Constants.AppUtil.ValidateDate(AppResources.lblStatusEffDate, model.StatusEffDate);
                        if (temp.extractErrors() != null)
                        {
                            appErrors.addAppErrors(temp);
                        }
                        else
                        {
                            if (model.StatusEffDate.ConvertToDateTime().Date < DateTime.Now.Date)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.ENTINV03, [AppResources.lblStatusEffDate]).getMessage());
                            }
                        }
                    }
                }

                //Check for account no
                if (model.GROUP_ID != null && model.GROUP_ID.ToString().isNotBlank())
                {
                    // An entered group id must belong to an existing client. For INTRASTATE logo
                    // trailer plates it must also be one of the comma-separated
                    // LogoPlateAssignmentAccount ids. For "IRP" an account must exist and allow
                    // self-issuance.
                    EntClientDto entClientDto = _entClientQueryService.getEntClientDto(StringUtil.ConvertToInt(model.GROUP_ID));
                    if (entClientDto == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64",
                            [AppResources.lblAccountNo]));
                    }
                    else if (model.SelectedApplicationType.equalsIgnoreCase(CMV_FLEET_TYPES.INTRASTATE) &&
                             model.SelectedInventoryType.equalsIgnoreCase(PlateType.LOGO_TRAILER_PLATES) &&
                             !model.GROUP_ID.ToString()
                                 .equalsIgnoreCaseOr(Constants.UtilSettings.LogoPlateAssignmentAccount.Split(',')
                                     .ToArray()))
                    {
                        // The message lists the allowed accounts, built from the same
                        // comma-separated setting used in the test.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV50,
                            [
                                StringUtil.getCommaSeparatedStringFromArray(Constants.UtilSettings
                                    .LogoPlateAssignmentAccount
                                    .Split(',')
                                    .ToArray())
                            ]).getMessage());
                    }

                    AccountDto accountDetail = null;
                    // The IRP account lookup runs only after the client was found, so a missing
                    // client gives one error, not two.
                    if (entClientDto != null && model.SelectedApplicationType.equalsIgnoreCase("IRP"))
                    {
                        accountDetail = _irpQueryService.getAccountDto(StringUtil.ConvertToInt(model.GROUP_ID));
                        if (accountDetail == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV53,
                                [model.SelectedApplicationType, model.GROUP_ID]));
                        }
                        else if (accountDetail != null && (accountDetail.SelfIssuanceInventory.equalsIgnoreCase("N") ||
                                                           accountDetail.SelfIssuanceInventory.isEmpty()))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.ENTINV51));
                        }
                    }
                }


                //Check Plate issue location
                if (userid != "")
                {
                    // A user id must exist. For a user of type "E", the linked account decides the
                    // self-issue flag. ReturnNoticeF "N" adds ENTINV29, and a self-issuance flag
                    // of "N" or empty adds ENTINV51. Any other account, or no account at all, sets
                    // "Y", which the save uses to leave the issue location and date blank.
                    MvUserDto mvUSerDto = _MvUserQueryService.getMvUserDto(userid);
                    if (mvUSerDto == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT23",
                            [userid]));
                    }
                    else if (mvUSerDto.UserType == "E")
                    {
                        AccountDto accountDto = _irpQueryService.getAccountDto(mvUSerDto.AccountNo);
                        if (accountDto != null && accountDto.ReturnNoticeF == "N")
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.ENTINV29));
                            model.slfIssueAccountTypeUserId = "N";
                        }
                        else if (accountDto != null &&
                                 (accountDto.SelfIssuanceInventory.equalsIgnoreCase("N") ||
                                  accountDto.SelfIssuanceInventory.isEmpty()))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.ENTINV51));
                        }
                        else
                        {
                            model.slfIssueAccountTypeUserId = "Y";
                        }

                        // With ReturnNoticeF "Y", only the ADMINISTRATOR role may continue. This
                        // can add an error even after the flag became "Y".
                        if (webContext.Role != "ADMINISTRATOR" && accountDto != null && accountDto.ReturnNoticeF == "Y")
                            appErrors.addAppError(string.Format(
                                Constants.UtilSettings.ErrorMessages(ErrorMessages.ENTINV30),
                                "ADMINISTRATOR"));
                    }

                    // Location rules run only on a clean list. A user linked to anything other
                    // than exactly one location needs an explicit issue location, except on
                    // update, where the field is disabled. A chosen location must be one of the
                    // user's.
                    if (appErrors.extractErrors() == null)
                    {
                        List<CdLocationDto> cdLocs =
                            _CdLocationQueryService.getCdLocationGivenUserId(userid);

                        if (cdLocs.Count != 1 &&
                            webContext.IrpFunction != "UPDATE INVENTORY" &&
                            issuelocation == "")
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                ErrorMessages.ENTINV22));
                        }

                        // The user's locations must include the chosen one, so a user can only be
                        // given stock at an office they belong to.
                        if (issuelocation != "" && mvUSerDto != null)
                        {
                            if (!cdLocs.Any(x => x.LocId == issuelocation))
                            {
                                appErrors.addAppError(
                                    Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV23));
                            }
                        }
                    }
                }
                else
                {
                    // Without a user id an issue location is still required, except on update.
                    if (webContext.IrpFunction != "UPDATE INVENTORY" && issuelocation == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                            ErrorMessages.ENTINV22));
                    }
                }

                // The earlier null check lets these values reach here, so these checks catch
                // values that are present but blank.
                if (model.FromNbr.ToString().isBlank())
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV01,
                        [AppResources.lblFromNo]).getMessage());
                }

                if (model.ToNbr.ToString().isBlank())
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV01,
                        [AppResources.lblToNo]).getMessage());
                }

                // From and To must be whole numbers before they are converted below.
                if (appErrors.extractErrors() == null && !int.TryParse(model.FromNbr, out _))
                {
                    // int.TryParse also rejects values outside the int range, such as
                    // "99999999999", so the Convert.ToInt32 calls below do not overflow on From or
                    // To.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV01,
                        [AppResources.lblFromNo]).getMessage());
                }

                if (appErrors.extractErrors() == null && !int.TryParse(model.ToNbr, out _))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV01,
                        [AppResources.lblToNo]).getMessage());
                }

                // The service range check runs last, and only when nothing else failed.
                // Convert.ToInt32 gives 0 for a null year and throws on a non-numeric year.
                if (appErrors.extractErrors() == null)
                {
                    // Service errors are merged into the list, which the callers treat like any
                    // other validation error. Blank prefix and suffix are passed trimmed.
                    appErrors.addAppErrors(_McsInventoryQueryService.ValidateFromNbrToNbr(
                        Convert.ToInt32(model.FromNbr),
                        Convert.ToInt32(model.ToNbr), invtype,
                        model.PreFix.trimToEmpty(),
                        Convert.ToInt32(model.ProdExpYYYY),
                        model.suffFix.trimToEmpty(), model.SelectedApplicationType, webContext.ToSessionContext()));
                }
            }

            logger.debug("Exit from InventoryController.ValidateInventoryPage()");
            return appErrors;
        }

        /// <summary>
        /// Validation for the report search page. Dates are checked only for the issued inventory
        /// report, and user and location checks apply to all reports. The values "ALL" for user or
        /// location skip the lookups.
        /// </summary>
        private AppErrors ValidateInventory(InventoryVM inventorymodel)
        {
            logger.debug("Entering in InventoryController.ValidateInventory()");
            AppErrors appErrors = new();
            string invtype = inventorymodel.SelectedInventoryType.trimToEmpty();
            string userid = inventorymodel.UserId.trimToEmpty();
            string issuelocation = inventorymodel.SelectedIssueLocation.trimToEmpty();
            AppErrors fromDateError = new();
            AppErrors toDateError = new();
            DateTime fromDate = inventorymodel.FromDate.ConvertToDateTime();
            DateTime toDate = inventorymodel.ToDate.ConvertToDateTime();
            // Dates are checked only for the issued inventory report. The count and daily usage
            // reports skip straight to the user checks.
            if (webContext.IrpFunction.equalsIgnoreCase("ISSUED_INVENTORY_REPORT"))
            {
                // Only the case where a date is missing and no inventory type is chosen gets
                // ENTINV15. A type alone is enough to run the report without dates.
                if ((fromDate == DateTime.MinValue ||
                     toDate == DateTime.MinValue) && invtype == string.Empty)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV15)
                        .getMessage()); // mandatory field are missing
                }
                else
                {
                    //Check from date and to date
                    if (inventorymodel.FromDate != null)
                    {
                        // Each date is validated twice. One copy goes to its own list to decide
                        // whether the future check runs, the other goes to the returned list.
                        fromDateError.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate,
                            inventorymodel.FromDate));
                        appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate,
                            inventorymodel.FromDate));
                        if (fromDateError.extractErrors() == null)
                        {
                            if (fromDate.ConvertToDateTime() > DateTime.Now)
                            {
                                appErrors.addAppError(Constants.UtilSettings
                                    .ApplicationMessages(ErrorMessages.IRPVEH289,
                                        [AppResources.lblFromDate]));
                            }
                        }
                    }

                    if (inventorymodel.ToDate != null)
                    {
                        toDateError.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate,
                            inventorymodel.ToDate));
                        appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate,
                            inventorymodel.ToDate));
                        if (toDateError.extractErrors() == null)
                        {
                            if (toDate.ConvertToDateTime() > DateTime.Now)
                            {
                                appErrors.addAppError(Constants.UtilSettings
                                    .ApplicationMessages(ErrorMessages.IRPVEH289,
                                        [AppResources.lblToDate]));
                            }
                        }
                    }

                    if (fromDateError.extractErrors() == null || toDateError.extractErrors() == null)
                    {
                        // Example: a From date later than the To date adds IRPREP19 naming both
                        // fields.
                        if (inventorymodel.FromDate.ConvertToDateTime() >
                            inventorymodel.ToDate.ConvertToDateTime())
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                ErrorMessages.IRPREP19,
                                [AppResources.lblFromDate,
                                    AppResources.lblToDate
                                ]));
                        }

                        // A single date given alone is reported as needing its partner.
                        if (inventorymodel.FromDate != null && inventorymodel.ToDate == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101",
                                [AppResources.lblToDate]));
                        }
                        else if (inventorymodel.FromDate == null && inventorymodel.ToDate != null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101",
                                [AppResources.lblFromDate]));
                        }
                    }
                }
            }


            //Check Plate issue location and user login name
            if (userid != "")
            {
                // "ALL" is the value of the all-users entry, so it is never looked up as a user.
                if (!userid.equalsIgnoreCase("ALL"))
                {
                    MvUserDto mvUSerDto = _MvUserQueryService.getMvUserDto(userid);
                    if (mvUSerDto == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT23",
                            [userid]));
                    }

                    // The count report checks only that the user exists, and skips the location
                    // match.
                    if (!webContext.IrpFunction.Equals("INVENTORY_COUNT_REPORT"))
                    {
                        if (appErrors.extractErrors() == null)
                        {
                            List<CdLocationDto> cdLocs =
                                _CdLocationQueryService.getCdLocationGivenUserId(userid);

                            if (issuelocation != "" && mvUSerDto != null)
                            {
                                if (!issuelocation.equalsIgnoreCase("ALL"))
                                {
                                    if (!cdLocs.Any(x => x.LocId == issuelocation))
                                    {
                                        appErrors.addAppError(
                                            Constants.UtilSettings.ApplicationMessages(
                                                ErrorMessages.ENTINV23));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            logger.debug("Exit from InventoryController.ValidateInventory()");
            return appErrors;
        }

        #endregion

        #region Inventory View Methods

        /// <summary>
        /// The view page offers only Proceed, which saves, and Back, which returns to the entry
        /// page with the values kept.
        /// </summary>
        [NonAction]
        private ActionResult HandleInventoryViewPage(IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            InventoryVM model = new();
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed_OnClick:
                        actionResult = InventoryView_Proceed(model);
                        break;
                    // This is the Back_OnClick constant, while the other pages use Back_Onclick.
                    case Buttons.Back_OnClick:
                        actionResult = InventoryView_Back(model);
                        break;
                }

                return actionResult;
            }

            actionResult = InventoryView(model);
            return actionResult;
        }

        /// <summary>
        /// ModelState is cleared only when valid, so binding errors stay visible on the re-rendered
        /// view.
        /// </summary>
        [NonAction]
        private ActionResult InventoryView(InventoryVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }

            return returnInventoryView(model);
        }

        /// <summary>
        /// Renders the view page. For update it loads the record for the prefix plus the first
        /// number, so the locked location and user show their current values.
        /// </summary>
        private ActionResult returnInventoryView(InventoryVM model)
        {
            logger.debug("Enterring InventoryControll.returnInventoryView()");
            bindDropdowns(model);
            if (webContext.IrpFunction.Equals("UPDATE INVENTORY"))
            {
                string invCntlNbr = string.Empty, invType = string.Empty;
                invCntlNbr = model.FromNbr.ToString();
                invCntlNbr = model.PreFix + invCntlNbr;
                invType = model.SelectedInventoryType;
                // Convert.ToInt32 turns a null year into 0 and throws FormatException on
                // non-numeric text.
                int prodExpCcyy = Convert.ToInt32(model.ProdExpYYYY);

                // Example: prefix "AB" and FromNbr "0100" look up control number "AB0100".
                var inventoryDto = _McsInventoryQueryService.getMcsInventoryDto(invCntlNbr, invType, prodExpCcyy,
                    model.SelectedApplicationType);
                if (inventoryDto != null)
                {
                    model.SelectedIssueLocation = inventoryDto.PlateIssueLocInd;
                    // For INSTOCK the user is shown blank, matching the save, which clears the
                    // user for that status.
                    if (model.SelectedInventoryStatus.equalsIgnoreCase(InventoryStatus.INSTOCK))
                        model.UserId = string.Empty;
                    else
                        model.UserId = inventoryDto.UserIdInv;
                }
            }

            logger.debug("Exist from InventoryControll.returnInventoryView()");
            return View(ControllerConstants.DisplayPage.InventoryView.ToString(), model);
        }

        /// <summary>
        /// Commits the change. Validation runs again first, then new ranges are inserted, or
        /// assigned and updated ranges are bulk-updated. Logo customer saves are logged. The page
        /// always ends on a blank entry page that shows the success message from
        /// webContext.AppErrors. When binding errors exist, nothing is saved.
        /// </summary>
        [NonAction]
        private ActionResult InventoryView_Proceed(InventoryVM model)
        {
            logger.debug("Entering in InventoryControll.InventoryView_Proceed()");
            // With binding errors the whole save is skipped, but the user still lands on a blank
            // entry page.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                AppErrors appErrors = new();
                McsInventoryDto inventoryDto = new();
                AppErrors fromNbrsError = new();
                string postfix = "", prefix = "";
                int from = 0, to = 0, howmanyissue = 0;

                // The posted values are checked again with the entry-page rules before saving.
                // Update locks the user and location on the entry page, so they are checked there
                // as the entry page checked them: blank.
                model.slfIssueAccountTypeUserId = "N";
                // The self-issue flag was reset to "N" just above, so only a qualifying user in
                // ValidateInventoryPage sets "Y" again. User and location are saved and restored
                // around validation so the write uses the posted values.
                string userId = model.UserId, issueLocation = model.SelectedIssueLocation;
                if (webContext.IrpFunction.Equals("UPDATE INVENTORY"))
                    model.UserId = model.SelectedIssueLocation = string.Empty;
                appErrors = ValidateInventoryPage(model);
                model.UserId = userId;
                model.SelectedIssueLocation = issueLocation;
                // Failures go back to the entry page with the posted values, not to the view page.
                if (appErrors.extractErrors() != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return returnInventory(model);
                }

                // These conversions follow ValidateInventoryPage's parse checks, so From and To
                // are valid ints here.
                from = Convert.ToInt32(model.FromNbr);
                to = Convert.ToInt32(model.ToNbr);
                prefix = model.PreFix.trimToEmpty();
                postfix = model.suffFix.trimToEmpty();
                // New inventory: one record template is filled, and the service creates the range
                // from it.
                if (webContext.IrpFunction.Equals("NEW INVENTORY"))
                {
                    //Add inventory
                    howmanyissue = to - from + 1;
                    // Zeros mark fields a new item does not yet have: account, supplement and
                    // vehicle.
                    inventoryDto.AccountNbr = 0;
                    inventoryDto.WorkStationId = webContext.WorkstationId;
                    inventoryDto.LastUpdTs = DateTime.Now;
                    inventoryDto.ProdIssueDt = DateTime.Now;
                    inventoryDto.ProdStatusInd = model.SelectedInventoryStatus;
                    inventoryDto.ProdType = model.SelectedInventoryType;
                    inventoryDto.StatusEffDt = model.StatusEffDate.ConvertToDateTime();
                    inventoryDto.SupNbr = 0;
                    // Self-issued stock gets no issue location and DateTime.MinValue as issue
                    // date.
                    if (model.slfIssueAccountTypeUserId == "Y")
                    {
                        inventoryDto.PlateIssueLocInd = string.Empty;
                        inventoryDto.ProdIssueDt = DateTime.MinValue;
                    }
                    else
                    {
                        inventoryDto.PlateIssueLocInd = model.SelectedIssueLocation.trimToEmpty();
                    }


                    inventoryDto.UnitNbrInd = "";
                    inventoryDto.UserIdInv = model.UserId.trimToEmpty();
                    inventoryDto.VehId = 0;
                    inventoryDto.LastUpdUserid = webContext.UserId;
                    inventoryDto.AppType = model.SelectedApplicationType;
                    inventoryDto.OfficeId = webContext.OfficeId;
                    inventoryDto.ProdExpCcyy = StringUtil.ConvertToShort(model.ProdExpYYYY);
                    inventoryDto.GroupId = StringUtil.ConvertToInt(model.GROUP_ID);
                    CdInventoryDto cdInventoryData =
                        _CodeTableQueryService.getCdInventoryDto(model.SelectedApplicationType,
                            model.SelectedInventoryType);

                    // Number width is passed as text. It is the EndRange length when both bounds
                    // have the same length, for example "0001" and "9999" give "4". Otherwise, or
                    // with no code table row, it is "0".
                    string appendZerosNo = "0";
                    if (cdInventoryData != null && cdInventoryData.StartRange.Length.Equals(
                        cdInventoryData.EndRange.Length))
                    {
                        appendZerosNo = cdInventoryData.EndRange.Length.ToString();
                    }

                    inventoryDto.prodSubType = model.SelectedInventorySubType;
                    // The service receives the template plus the raw range, prefix, suffix and
                    // width.
                    _McsInventoryCommandService.insertMcsInventoryDto(inventoryDto, from, to, prefix, postfix,
                        appendZerosNo);
                    webContext.AppErrors.AddAppError(
                        Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV06));
                }

                // Assign and update share one bulk update over the From to To range, matched by
                // type, year, prefix, suffix and application type.
                if (webContext.IrpFunction.Equals("ASSIGN INVENTORY") ||
                    webContext.IrpFunction.Equals("UPDATE INVENTORY"))
                {
                    howmanyissue = to - from + 1;
                    string plateIssueLocInd = "";
                    DateTime PlateIssueDt = DateTime.MinValue;

                    // Only non-self-issued stock gets a location and the current time as issue
                    // date.
                    if (model.slfIssueAccountTypeUserId == "Y")
                    {
                        plateIssueLocInd = string.Empty;
                        PlateIssueDt = DateTime.MinValue;
                    }
                    else
                    {
                        plateIssueLocInd = model.SelectedIssueLocation.trimToEmpty();
                        PlateIssueDt = DateTime.Now;
                    }

                    string inventoryStatus = model.SelectedInventoryStatus.trimToEmpty();
                    // Stock put back in INSTOCK is stored without a user.
                    if (model.SelectedInventoryStatus.equalsIgnoreCase(InventoryStatus.INSTOCK))
                    {
                        model.UserId = string.Empty;
                    }

                    // The user passed here is already blank for INSTOCK, so records and the next
                    // view page agree.
                    _McsInventoryCommandService.updateBulkMcsInventoryDto(model.SelectedInventoryType,
                        Convert.ToInt32(model.ProdExpYYYY),
                        prefix, postfix, from, to,
                        inventoryStatus, model.UserId.trimToEmpty(), plateIssueLocInd, PlateIssueDt,
                        model.StatusEffDate.ConvertToDateTime(), DateTime.Now, webContext.UserId,
                        webContext.WorkstationId, model.SelectedApplicationType, model.GROUP_ID.ConvertToInt());
                    // Success messages are stored in the session context. returnInventory copies
                    // them into ModelState on the next render.
                    if (webContext.IrpFunction.Equals("ASSIGN INVENTORY"))
                    {
                        webContext.AppErrors.AddAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV40)
                        );
                    }
                    else if (webContext.IrpFunction.Equals("UPDATE INVENTORY"))
                        webContext.AppErrors.AddAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV09));
                }

                // Only customer inventory with a positive group id is logged, under the activity
                // name "LOGO PLATE INVENTORY".
                if (model.IsCustomerInventory && StringUtil.ConvertToInt(model.GROUP_ID) > 0)
                {
                    // Example statement:
                    // "AppType#IRP;InventoryType#X;InventoryStatus#RDY;GroupId#12;InventoryRange#100To150".
                    string activityStatement = "AppType#" + model.SelectedApplicationType + ";InventoryType#" +
                                               model.SelectedInventoryType +
                                               ";InventoryStatus#" +
                                               model.SelectedInventoryStatus
                                               + ";GroupId#" + model.GROUP_ID + ";InventoryRange#" +
                                               model.FromNbr + "To" + model.ToNbr;
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE),
                        webContext.UserId,
                        webContext.OfficeId,
                        webContext.WorkstationId,
                        webContext.IPAddress,
                        "LOGO PLATE INVENTORY",
                        StringUtil.ConvertToInt(model.GROUP_ID), 0, 0, 0, 0, 0,
                        activityStatement, webContext.ToSessionContext());
                }
            }

            logger.debug("Existing InventoryControll.InventoryView_Proceed()");

            // A new model makes the entry page blank after the save.
            model = new InventoryVM();
            return returnInventory(model);
        }

        /// <summary>
        /// Back from the view page. It returns to the entry page with the posted values, except
        /// that update blanks the user, because the view filled it from the stored record.
        /// </summary>
        [NonAction]
        private ActionResult InventoryView_Back(InventoryVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }

            // The entry page expects update to carry no user, since its user field is disabled.
            if (webContext.IrpFunction.equalsIgnoreCase("UPDATE INVENTORY")) model.UserId = "";

            return returnInventory(model);
        }

        #endregion

        #region Status Inquiry Methods

        /// <summary>
        /// Proceed shows the grid. Clear and inventory type change both rebuild the page, keeping
        /// only the application and inventory types.
        /// </summary>
        [NonAction]
        private ActionResult HandleStatusInquiryPage(IFormCollection incommingFormCollection)
        {
            InventoryVM model = new();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed_OnClick:
                        actionResult = StatusInquiry_Proceed(model);
                        break;
                    case Buttons.Clear_OnClick:
                        actionResult = StatusInquiry(model);
                        break;
                    case Buttons.Quit_Onclick:
                        actionResult = Quit();
                        break;
                    case Buttons.Back_Onclick:
                        break;
                    // A type change goes through the same reset as Clear. StatusInquiry keeps the
                    // selected types so the lists can follow them.
                    case Buttons.InventoryType_Index_Changed:
                        actionResult = StatusInquiry(model);
                        break;
                }

                return actionResult;
            }

            actionResult = StatusInquiry(model);
            return actionResult;
        }

        /// <summary>
        /// Resets the status inquiry page but carries over the application type, defaulting to
        /// "IRP", and the inventory type, so the dependent lists are rebuilt for them.
        /// </summary>
        [NonAction]
        private ActionResult StatusInquiry(InventoryVM model)
        {
            // These values are read before the model is replaced, since the new model has none of
            // the posted values.
            string selectedAppType = model.SelectedApplicationType == null ? "IRP" : model.SelectedApplicationType;
            string selectedInvType = model.SelectedInventoryType;
            ModelState.Clear();
            model = new InventoryVM();

            if (model.SelectedApplicationType == null)
            {
                model.SelectedApplicationType = selectedAppType;
                model.SelectedInventoryType = selectedInvType;
            }

            return returnStatusInquiry(model);
        }

        /// <summary>
        /// JSON endpoint that returns the users for the value passed, with a Select entry first.
        /// The returned list is wrapped as "result". FillStatusInquiryGrid treats a posted UserId
        /// of "Select" as no user filter.
        /// </summary>
        public ActionResult Location_onchange(string selectedAppType)
        {
            var users = _McsInventoryQueryService.getAllUserFromTable(selectedAppType);
            var selectListItems =
                Constants.AppUtil.getSelectListItemsWithOutCode(users, false, "");
            // Here the Select entry uses the Select text as its value too, unlike the empty value
            // used by the page lists.
            selectListItems.Insert(0,
                new SelectListItemVo { Text = AppResources.btnSelect, Value = AppResources.btnSelect });
            var items = from p in selectListItems select p;
            return Json(new { result = items });
        }

        /// <summary>
        /// Renders status inquiry. The lists are built for the carried-over application type,
        /// statuses start with an empty-valued "All" entry, and users follow the selected issue
        /// location.
        /// </summary>
        private ActionResult returnStatusInquiry(InventoryVM model)
        {
            model.ApplicationTypes = new List<SelectListItem>();
            // Types are read before bindDropdowns runs, and the list bindDropdowns builds is then
            // replaced by this one.
            var invTypes = getInventoryTypes(model
                .SelectedApplicationType);
            // bindDropdowns supplies the remaining lists and defaults. Issue locations and
            // statuses are rebuilt after it with status inquiry rules.
            bindDropdowns(model);
            model.InventoryTypes =
                Constants.AppUtil.getSelectListItemsWithCode(invTypes, false, "").ToSelectListItems();
            model.InventoryTypes.Insert(0, new SelectListItem { Text = AppResources.btnSelect, Value = "" });

            if (model.SelectedInventoryType == null)
                model.SelectedInventoryType = "";

            var dicInventoryStatus = _CodeTableQueryService.getAllCodeTable("INVSTAT",
                webContext.UserLanguagePref);
            if (!model.SelectedApplicationType.equalsIgnoreCase("PMT"))
            {
                dicInventoryStatus.Remove(InventoryStatus.VOI); //remove void
            }

            model.InventoryStatuses =
                Constants.AppUtil.getSelectListItemsWithOutCode(dicInventoryStatus, false, "").ToSelectListItems();
            // The empty value means no status filter, matching FillStatusInquiryGrid, which passes
            // blank filters through as "".
            model.InventoryStatuses.Insert(0, new SelectListItem { Text = AppResources.lblAll, Value = "" });

            if (model.SelectedInventoryStatus == null)
                model.SelectedInventoryStatus = "";


            var cdLocationDto =
                _CdLocationQueryService.getCdLocationDto(webContext.LocId);
            BindIssueLocDdlForStatusInquiry(model, cdLocationDto);

            // The user list depends on the selected location. A null location is passed as "".
            var user =
                _McsInventoryQueryService.getAllUserFromTable(model.SelectedIssueLocation != null
                    ? model.SelectedIssueLocation
                    : "");
            model.UserIdList =
                Constants.AppUtil.getSelectListItemsWithOutCode(user, false, "").ToSelectListItems();
            model.UserIdList.Insert(0,
                new SelectListItem { Text = AppResources.btnSelect, Value = "" });
            if (model.SelectedUserId == null) model.SelectedUserId = "";

            return View(ControllerConstants.DisplayPage.StatusInquiry.ToString(), model);
        }

        /// <summary>
        /// Proceed on status inquiry. A group id must belong to a client, and at least one of five
        /// filters must be set. IsDisplayInquiryGrid then tells the view whether to show the grid,
        /// whose rows come from FillStatusInquiryGrid.
        /// </summary>
        [NonAction]
        private ActionResult StatusInquiry_Proceed(InventoryVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                AppErrors appErrors = new();

                string invstatus = model.SelectedInventoryStatus.trimToEmpty();
                string invtype = model.SelectedInventoryType.trimToEmpty();
                string selectedUserId = model.SelectedUserId.trimToEmpty();
                string issuelocation = model.SelectedIssueLocation.trimToEmpty();
                string prodYear = model.ProdExpYYYY.trimToEmpty();

                // A posted group id is checked only when present. Blank leaves this step out.
                if (model.GROUP_ID != null)
                {
                    EntClientDto entClientDto = _entClientQueryService.getEntClientDto(StringUtil.ConvertToInt(model.GROUP_ID));
                    if (entClientDto == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64",
                            [AppResources.lblAccountNo]));
                    }
                }


                //One field is required
                if (invstatus.Equals("") && invtype.Equals("") && issuelocation.Equals("") &&
                    selectedUserId.Equals("") && prodYear.Equals(""))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105")
                        .getMessage()); // mandatory field are missing
                }

                // On error the grid is hidden, so no query runs for invalid criteria.
                if (appErrors.extractErrors() != null)
                {
                    model.IsDisplayInquiryGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else
                {
                    model.IsDisplayInquiryGrid = true;
                }
            }

            return returnStatusInquiry(model);
        }

        /// <summary>
        /// Data table endpoint for status inquiry. It reads the filters from the form, fetches
        /// every matching record, groups consecutive numbers into ranges through
        /// getinventoryforinquiry and returns one page of ranges as JSON.
        /// </summary>
        public ActionResult FillStatusInquiryGrid(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = 0;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string[] columnSortExpressions =
            [
                "User_id", "FROM", "TO", "PROD_TYPE",
                "PROD_SUB_TYPE", "PROD_STATUS_IND",
                "PLATE_ISSUE_LOC_IND", "PROD_EXP_CCYY", "GROUP_ID", "TOTAL", "APP_TYPE"
            ];

            // The sort column index from the request maps to the names in columnSortExpressions.
            // User_id is used when none is given.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnSortExpressions, out sortExpression,
                out sortDirection);

            if (sortExpression.isBlank())
            {
                sortExpression = "User_id";
            }

            // Every filter becomes "" when missing or blank, because a missing form key yields
            // empty StringValues.
            var invType = Request.Form["inventoryType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["inventoryType"])
                    .Trim();
            var prodSubType = Request.Form["inventorySubType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["inventorySubType"])
                    .Trim();

            var invStatus = Request.Form["inventoryStatus"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["inventoryStatus"])
                    .Trim();

            var issuePlateLocation = Request.Form["issueLocation"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["issueLocation"])
                    .Trim();

            // The literal "Select" posted from the user list counts as no user filter.
            var userId = Request.Form["UserId"].ToString().Trim() == string.Empty
                ? ""
                : Request.Form["UserId"].ToString().Trim() == "Select"
                    ? ""
                    : Convert.ToString(Request.Form["UserId"]).Trim();

            var year = Request.Form["invYear"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["invYear"]).Trim();

            var appType = Request.Form["appType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["appType"]).Trim();

            // A blank group id becomes 0.
            var GROUP_ID = Request.Form["groupID"].ToString().Trim() == string.Empty
                ? 0
                : Request.Form["groupID"].ToString().Trim().ConvertToInt();

            DataSet ds = null;

            // This single-argument lookup by inventory type supplies the length passed to the
            // query. It is the prefix pattern length plus the EndRange length, or the EndRange
            // length alone. Example: "@#" and "9999" give 6. With no row it stays 0.
            CdInventoryDto cdInventoryData =
                _CodeTableQueryService.getCdInventoryDto(invType);
            int regexLength = 0;
            if (cdInventoryData != null && cdInventoryData.PrefixRegex.isNotBlank())
            {
                regexLength =
                    cdInventoryData.PrefixRegex.Length + cdInventoryData.EndRange.Length;
            }
            else if (cdInventoryData != null)
            {
                regexLength = cdInventoryData.EndRange.Length;
            }

            // The service returns every matching record. Grouping and paging happen in this
            // controller.
            var tempInventoryDto = _McsInventoryQueryService.getMcsInventoryDtoForStatus(appType, invType,
                invStatus, issuePlateLocation,
                userId,
                year, regexLength, GROUP_ID, prodSubType);


            // Page number from the data table offset. Example: start 50 with a block size of 25
            // gives page 3.
            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            ds = getinventoryforinquiry(tempInventoryDto, pageNumber, sortExpression, sortDirection,
                ref totalRecordsCount);
            // Row order sent to the client: user, from, to, type, subtype, year, status, location,
            // group, total, application type. A year of "0" is sent blank.
            var result = ds.Tables[0].AsEnumerable().Select(t => new[]
            {
                t.Field<string>("User_id").ToString(),
                t.Field<string>("FROM").ToString(),
                t.Field<string>("TO").ToString(),
                t.Field<string>("PROD_TYPE").ToString(),
                t.Field<string>("PROD_SUB_TYPE").ToString(),
                t.Field<string>("ProdExpCcyy").ToString() == "0" ? string.Empty : t.Field<string>("ProdExpCcyy").ToString(),
                t.Field<string>("PROD_STATUS_IND").ToString(),
                t.Field<string>("PLATE_ISSUE_LOC_IND").ToString(), t.Field<string>("GROUP_ID").ToString(),
                t.Field<string>("TOTAL").ToString(), t.Field<string>("APP_TYPE").ToString()
            });
            // IsMandatoryToClear tells the client the total exceeded CLIENT_SIDE_MAX_RECORDS,
            // which is also the point where paging moves to the server.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                IsMandatoryToClear =
                    (totalRecordsCount >
                     Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Collapses individual records into ranges. A new range starts when status, user, type or
        /// location changes, or when the next number does not follow the previous one. Example:
        /// A100, A101, A102 and A105 with equal attributes give A100 to A102 with total 3, and A105
        /// to A105 with total 1. The ranges are then sorted, paged and written to a one-table
        /// DataSet. This relies on the service returning records in number order.
        /// </summary>
        private DataSet getinventoryforinquiry(List<McsInventoryDto> invDto,
            int pageNbr, string sortExpression, SortDirection sortDirection,
            ref int totalCount)
        {
            DataSet ds = new();
            DataTable tblSchedule = new();
            int rowCount = 0;
            McsInventoryDto tempInvDto = new();
            List<McsInventoryDto> tempinvDto = new();

            // Column names must match those read by FillStatusInquiryGrid. "AVL" is filled but not
            // sent to the client.
            tblSchedule.Columns.Add("FROM");
            tblSchedule.Columns.Add("TO");
            tblSchedule.Columns.Add("PROD_TYPE");
            tblSchedule.Columns.Add("PROD_SUB_TYPE");
            tblSchedule.Columns.Add("PROD_STATUS_IND");
            tblSchedule.Columns.Add("AVL");
            tblSchedule.Columns.Add("User_id");
            tblSchedule.Columns.Add("PLATE_ISSUE_LOC_IND");
            tblSchedule.Columns.Add("ProdExpCcyy");
            tblSchedule.Columns.Add("TOTAL");
            tblSchedule.Columns.Add("APP_TYPE");
            tblSchedule.Columns.Add("GROUP_ID");


            // No records yields an empty table and leaves totalCount as the caller set it.
            if (invDto.Count > 0)
            {
                foreach (var dto in invDto)
                {
                    // The first record opens the run. It is then compared with itself, and
                    // checkInvNo accepts equal numbers, so the run starts with ToInvID set to its
                    // own number and a count of 1.
                    if (rowCount == 0)
                        tempInvDto = dto; //if it is first time then orinigal dto is the tempdto
                    // All four attributes must match and the number must follow the run's current
                    // end, ToInvID.
                    if (tempInvDto.ProdStatusInd.Equals(dto.ProdStatusInd)
                        && tempInvDto.UserIdInv.Equals(dto.UserIdInv)
                        && tempInvDto.ProdType.Equals(dto.ProdType)
                        && tempInvDto.PlateIssueLocInd.Equals(dto.PlateIssueLocInd)
                        && checkInvNo(tempInvDto, dto)
                       )
                    {
                        tempInvDto.ToInvID = dto.ProdCntlNbr;
                        rowCount++;
                    }
                    else
                    {
                        // Closes the current run with its count. A "RDY" run also gets its next
                        // available number. The new record then opens a run of one.
                        tempInvDto.Total = rowCount;
                        if (tempInvDto.ProdStatusInd.Equals("RDY"))
                            tempInvDto.NxtAvlId =
                                getnxtAvlInv(tempInvDto, tempinvDto);
                        tempinvDto.Add(tempInvDto);
                        tempInvDto = dto;
                        tempInvDto.ToInvID = tempInvDto.ProdCntlNbr;
                        rowCount = 1;
                    }
                }

                // The last run is closed after the loop, since no following record triggers it.
                tempInvDto.Total = rowCount;
                if (tempInvDto.ProdStatusInd.Equals("RDY"))
                    tempInvDto.NxtAvlId = getnxtAvlInv(tempInvDto, tempinvDto);
                tempinvDto.Add(tempInvDto);

                // Only user, type and status are sorted here. Any other column keeps the service
                // order.
                if (sortExpression.Equals("User_id")) tempinvDto.Sort((a, b) => string.Compare(a.UserIdInv, b.UserIdInv));
                else if (sortExpression.Equals("PROD_TYPE")) tempinvDto.Sort((a, b) => string.Compare(a.ProdType, b.ProdType));
                else if (sortExpression.Equals("PROD_STATUS_IND"))
                    tempinvDto.Sort((a, b) => string.Compare(a.ProdStatusInd, b.ProdStatusInd));

                // DESCENDING reverses the list even when no sort was applied.
                if (sortDirection.Equals(SortDirection.DESCENDING))
                    tempinvDto.Reverse();
                totalCount = tempinvDto.Count;

                // Ranges are paged here only when there are more than CLIENT_SIDE_MAX_RECORDS of
                // them. Otherwise all are returned for the client to page. Example: 60 ranges with
                // BlockSize 25: page 2 takes 25 from index 25, and page 3, since 75 exceeds 60,
                // takes 60 % 25 = 10 from index 50.
                if (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                    if (!((pageNbr * Constants.UtilSettings.BlockSize) > totalCount))
                        tempinvDto = tempinvDto.GetRange(
                            (pageNbr - 1) * Constants.UtilSettings.BlockSize,
                            Constants.UtilSettings.BlockSize);
                    else
                        tempinvDto = tempinvDto.GetRange((pageNbr - 1) * Constants.UtilSettings.BlockSize,
                            totalCount % Constants.UtilSettings.BlockSize);

                foreach (var dto in tempinvDto)
                {
                    var newRow = tblSchedule.NewRow();
                    newRow["FROM"] = dto.ProdCntlNbr;
                    newRow["TO"] = dto.ToInvID;
                    newRow["PROD_TYPE"] = dto.ProdType;
                    newRow["PROD_SUB_TYPE"] = dto.prodSubType;
                    // Status is shown as its "INVSTAT" description in the user's language.
                    newRow["PROD_STATUS_IND"] = _CodeTableQueryService.getCodeTableDesc("INVSTAT",
                        dto.ProdStatusInd, webContext.UserLanguagePref);
                    newRow["User_id"] = dto.UserIdInv;
                    // Location is shown as "id - name". The name comes from the "F" list, fetched
                    // once per row, and First throws if the id is not in that list.
                    newRow["PLATE_ISSUE_LOC_IND"] = dto.PlateIssueLocInd.isNotBlank()
                        ? dto.PlateIssueLocInd + " - " + _CdLocationQueryService
                            .getCdLocationDtoList("F")
                            .First(a => a.LocId ==
                                        dto.PlateIssueLocInd).LocName
                        : string.Empty;
                    newRow["ProdExpCcyy"] = dto.ProdExpCcyy;
                    newRow["TOTAL"] = dto.Total;
                    newRow["AVL"] = dto.NxtAvlId;
                    newRow["GROUP_ID"] = dto.GroupId;
                    // Application type "C" is shown as "INTRASTATE", matching the other grids.
                    newRow["APP_TYPE"] = dto.AppType.equalsIgnoreCase("C")
                        ? "INTRASTATE"
                        : dto.AppType;
                    tblSchedule.Rows.Add(newRow);
                }
            }

            ds.Tables.Add(tblSchedule);
            return ds;
        }

        /// <summary>
        /// Gives a "RDY" run its next available number. An earlier closed run with the same type,
        /// status, user and location passes on its number, otherwise the run's own first number is
        /// used. So every later run with the same key repeats the first run's value.
        /// </summary>
        private string getnxtAvlInv(McsInventoryDto dto, List<McsInventoryDto> tempinvDto)
        {
            string nxtAvl = "";
            List<McsInventoryDto> tmp = tempinvDto.Where(a =>
                    a.ProdType.Equals(dto.ProdType) && a.ProdStatusInd.Equals(dto.ProdStatusInd)
                                                    && a.UserIdInv.Equals(dto.UserIdInv) &&
                                                    a.PlateIssueLocInd.Equals(dto.PlateIssueLocInd))
                .ToList();
            // The first matching earlier run decides, so the oldest run's number is used.
            nxtAvl = tmp.Count > 0 ? tmp[0].NxtAvlId : dto.ProdCntlNbr;
            return nxtAvl;
        }

        /// <summary>
        /// True when dto's number directly follows the run's current end. The code table row
        /// decides how much of the number is fixed text: prefix length from the start, or suffix
        /// length from the end. The fixed parts must match and the numeric parts must differ by
        /// one. Example: "@#" and end "AB0099" against "AB0100": "AB" equals "AB" and 99 + 1 = 100,
        /// so true.
        /// </summary>
        private bool checkInvNo(McsInventoryDto mcsInventoryDto, McsInventoryDto dto)
        {
            // Equal numbers count as adjacent, which is how the first record joins its own run.
            if (mcsInventoryDto.ProdCntlNbr.Equals(dto.ProdCntlNbr)) return true;

            string toRegex = "", frRegex = "", toSlNo = "", frSlNo = "";
            int toSlInt = 0, frSlInt = 0;
            int prelen = 0, fromlen = 0;

            // Looked up per comparison by the record's application type and inventory type.
            CdInventoryDto cdInventoryData =
                _CodeTableQueryService.getCdInventoryDto(dto.AppType, dto.ProdType);
            if (cdInventoryData != null)
            {
                // A prefix pattern takes priority. The suffix branch applies only when there is no
                // prefix pattern.
                if (cdInventoryData.PrefixRegex.Length > 0)
                {
                    string temp = cdInventoryData.PrefixRegex;
                    toRegex = mcsInventoryDto.ToInvID.Substring(0, temp.Length);
                    frRegex = dto.ProdCntlNbr.Substring(0, temp.Length);
                    toSlNo = mcsInventoryDto.ToInvID.Substring(temp.Length);
                    frSlNo = dto.ProdCntlNbr.Substring(temp.Length);
                    prelen = temp.Length;
                    fromlen = temp.Length;
                }
                else if (cdInventoryData.SuffixRegex.Length > 0)
                {
                    // The suffix is taken from the end and the number from the part before it, so
                    // "0099XY" splits into "0099" and "XY".
                    string temp = cdInventoryData.SuffixRegex;
                    toRegex = mcsInventoryDto.ToInvID.Substring(mcsInventoryDto.ToInvID.Length - temp.Length,
                        temp.Length);
                    toSlNo = mcsInventoryDto.ToInvID.Substring(0, mcsInventoryDto.ToInvID.Length - temp.Length);
                    frRegex = dto.ProdCntlNbr.Substring(dto.ProdCntlNbr.Length - temp.Length, temp.Length);
                    frSlNo = dto.ProdCntlNbr.Substring(0, dto.ProdCntlNbr.Length - temp.Length);
                    prelen = temp.Length;
                    fromlen = temp.Length;
                }
            }


            // With no row or no pattern, the whole strings are converted, so "100" followed by
            // "101" still counts as adjacent.
            toSlInt = toSlNo.ConvertToInt();
            frSlInt = frSlNo.ConvertToInt();

            // Both lengths come from the same pattern, so the length comparison always holds and
            // the decision rests on the fixed text and the step of one.
            if (toRegex.Equals(frRegex) && toSlInt + 1 == frSlInt && prelen == fromlen) return true;

            return false;
        }

        #endregion

        #region Inventory Inquiry Methods

        /// <summary>
        /// Accepts both sets of button names. Submit and Proceed show a grid. Refresh, Clear and a
        /// type change rebuild the page, keeping only the application type.
        /// </summary>
        [NonAction]
        private ActionResult HandleInventoryInquiryPage(IFormCollection incommingFormCollection)
        {
            InventoryVM model = new();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // Both button names lead to the same action.
                    case Buttons.Proceed_OnClick:
                    case Buttons.btnSubmit:                 // the page's (InventoryInquiry) names for its buttons
                        actionResult = InventoryInquiry_Proceed(model);
                        break;
                    // Refresh and type change both rebuild the page through InventoryInquiry,
                    // keeping the application type.
                    case Buttons.InventoryType_Index_Changed:
                    case Buttons.btnRefresh:
                        actionResult = InventoryInquiry(model);
                        break;
                    case Buttons.Clear_OnClick:
                    case Buttons.btnClear:
                        actionResult = InventoryInquiry(model);
                        break;
                    case Buttons.Back_Onclick:
                        break;
                }

                return actionResult;
            }

            actionResult = InventoryInquiry(model);
            return actionResult;
        }

        /// <summary>
        /// Resets the inventory inquiry page, keeping only the application type, which defaults to
        /// "IRP".
        /// </summary>
        [NonAction]
        private ActionResult InventoryInquiry(InventoryVM model)
        {
            // Read before the model is replaced, which discards the other posted fields.
            string selectedAppType = model.SelectedApplicationType == null ? "IRP" : model.SelectedApplicationType;
            ModelState.Clear();
            model = new InventoryVM();

            if (model.SelectedApplicationType == null)
            {
                model.SelectedApplicationType = selectedAppType;
            }

            return returnInventoryInquiry(model);
        }

        private ActionResult returnInventoryInquiry(InventoryVM model)
        {
            bindDropdowns(model);
            return View(ControllerConstants.DisplayPage.InventoryInquiry.ToString(), model);
        }


        /// <summary>
        /// Chooses which grid the view shows for the application type, and so which Fill endpoint
        /// supplies its rows. "IRP" and INTRASTATE share the main grid.
        /// </summary>
        [NonAction]
        private ActionResult InventoryInquiry_Proceed(InventoryVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();

                string invtype = model.SelectedInventoryType.trimToEmpty();

                #region

                // Every flag is reset first, so at most one grid is shown, and an unmatched type
                // shows none.
                model.IsDisplayInquiryGrid = false;
                model.IsDisplayInquiryGridIFTA = false;
                model.IsDisplayInquiryGridPRMT = false;
                model.IsDisplayInquiryTripPermit = false;
                model.IsDisplayInquiryGridOPA = false;
                // The string equality is case-sensitive, so the application type must match these
                // codes exactly.
                if (model.SelectedApplicationType.Equals("IRP"))
                {
                    model.IsDisplayInquiryGrid = true;
                }
                else if (model.SelectedApplicationType.Equals("IFTA"))
                {
                    model.IsDisplayInquiryGridIFTA = true;
                }
                else if (model.SelectedApplicationType.Equals("PRMT"))
                {
                    model.IsDisplayInquiryGridPRMT = true;
                }
                else if (model.SelectedApplicationType.Equals(CMV_FLEET_TYPES.INTRASTATE))
                {
                    model.IsDisplayInquiryGrid = true;
                }
                else if (model.SelectedApplicationType.Equals("PMT"))
                {
                    model.IsDisplayInquiryTripPermit = true;
                }
                else if (model.SelectedApplicationType.Equals("OPA"))
                {
                    model.IsDisplayInquiryGridOPA = true;
                }

                #endregion
            }

            return returnInventoryInquiry(model);
        }


        /// <summary>
        /// Main inventory inquiry grid. Blank numeric filters are sent as -1 and blank text filters
        /// as "". Paging and sorting are done by the service, which also returns the total count.
        /// The rows are shaped by GetResult.
        /// </summary>
        public ActionResult FillInventoryInquiryGrid(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string[] columnSortExpressions =
            [
                "PROD_CNTL_NBR", "PROD_TYPE",
                "USER_ID_INV", "FL_EXP_CCYY", "FL_EXP_MM", "VIN_ID", "ACCOUNT_NBR", "FL_NBR",
                "SUP_NBR", "PROD_STATUS_IND", "APP_TYPE"
            ];

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnSortExpressions, out sortExpression,
                out sortDirection);

            if (sortExpression.isBlank())
            {
                sortExpression = "PROD_CNTL_NBR";
            }

            // Convert.ToInt32 and Convert.ToInt16 throw on non-numeric text. Convert.ToInt16 also
            // throws outside -32768 to 32767, so a fleet number such as "40000" fails.
            int accNo = Request.Form["AccountNbr"].ToString().Trim() == string.Empty
                ? -1
                : Convert.ToInt32(
                    Request.Form["AccountNbr"].ToString().Trim());
            short vehFlNbr = Request.Form["FleetNbr"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["FleetNbr"].ToString().Trim());
            short vehFlExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["FleetExpYear"].ToString().Trim());
            short vehFlSupNbr = Request.Form["SupNbr"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["SupNbr"].ToString().Trim());

            var vinId = Request.Form["Vin"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["Vin"])
                    .Trim();

            var invType = Request.Form["SelectedInvetoryType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["SelectedInvetoryType"])
                    .Trim();

            var prodCtrlNbr = Request.Form["ProdCntrlNbr"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["ProdCntrlNbr"])
                    .Trim();

            var flExpMM = Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["FleetExpMonth"])
                    .Trim();

            var appType = Request.Form["AppType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["AppType"])
                    .Trim();

            var userId = Request.Form["UserId"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["UserId"])
                    .Trim();

            bool isMatchVin = false;
            List<int> vehIdList = new();
            // A VIN filter becomes the distinct vehicle ids the service finds for it.
            if (vinId.Trim() != "")
            {
                VehicleDto[] vehicleDto = null;
                vehicleDto = _McsInventoryQueryService.fetchVehicleDetailsArray(vinId);
                foreach (var dto in vehicleDto)
                {
                    if (!vehIdList.Contains(dto.VehicleID))
                    {
                        vehIdList.Add(dto.VehicleID);
                    }
                }

                // With no vehicle found the list holds only 0, so the query still gets a non-empty
                // id array.
                if (vehIdList.Count == 0)
                {
                    isMatchVin = false;
                    vehIdList.Add(StringUtil.ConvertToInt(0));
                }
            }

            // Same page formula as the status grid: offset divided by BLOCK_SIZE, plus one.
            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            // The service pages and sorts, and fills totalRecordsCount through the ref parameter,
            // which starts at -1.
            DataSet ds =
                _McsInventoryQueryService.getMcsInventoryDtoForInq(accNo, vehFlNbr, vehFlExpYear, vehFlSupNbr,
                    vehIdList.ToArray(), invType,
                    prodCtrlNbr, flExpMM,
                    sortExpression, sortDirection, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                    ref totalRecordsCount, pageNumber, isMatchVin, appType, userId);
            // GetResult shapes each row, so these columns must stay in the order the client
            // expects.
            var result = GetResult(ds);

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                IsMandatoryToClear =
                    (totalRecordsCount >
                     Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// OPA grid. It takes the same account, fleet, year and supplement filters as the main
        /// grid, with no VIN or month, and shapes rows through GetResultOPA.
        /// </summary>
        public ActionResult FillInventoryInquiryGridOPA(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string[] columnSortExpressions =
            [
                "PROD_CNTL_NBR", "PROD_TYPE",
                "USER_ID_INV", "FL_EXP_CCYY", "ACCOUNT_NBR", "FL_NBR",
                "SUP_NBR", "PROD_STATUS_IND", "APP_TYPE"
            ];

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnSortExpressions, out sortExpression,
                out sortDirection);

            if (sortExpression.isBlank())
            {
                sortExpression = "PROD_CNTL_NBR";
            }

            int accNo = Request.Form["AccountNbr"].ToString().Trim() == string.Empty
                ? -1
                : Convert.ToInt32(
                    Request.Form["AccountNbr"].ToString().Trim());
            short vehFlNbr = Request.Form["FleetNbr"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["FleetNbr"].ToString().Trim());
            short vehFlExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["FleetExpYear"].ToString().Trim());
            short vehFlSupNbr = Request.Form["SupNbr"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["SupNbr"].ToString().Trim());

            var invType = Request.Form["SelectedInvetoryType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["SelectedInvetoryType"])
                    .Trim();
            var prodCtrlNbr = Request.Form["ProdCntrlNbr"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["ProdCntrlNbr"])
                    .Trim();

            var appType = Request.Form["AppType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["AppType"])
                    .Trim();

            var userId = Request.Form["UserId"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["UserId"])
                    .Trim();


            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            // The OPA query takes no vehicle ids and no month.
            DataSet ds =
                _McsInventoryQueryService.getMcsInventoryDtoForOPAInq(accNo, vehFlNbr, vehFlExpYear,
                    vehFlSupNbr, invType,
                    prodCtrlNbr,
                    sortExpression, sortDirection, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                    ref totalRecordsCount, pageNumber, appType, userId);
            var result = GetResultOPA(ds);

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                IsMandatoryToClear =
                    (totalRecordsCount >
                     Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// IFTA grid. It takes a license year instead of a fleet year, has no application type
        /// filter, and reads the user from the "userId" field. Rows are shaped by GetResultIFTA.
        /// </summary>
        public ActionResult FillInventoryInquiryGridforIFTA(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string[] columnSortExpressions =
            [
                "PROD_CNTL_NBR", "PROD_TYPE",
                "USER_ID_INV", "FL_EXP_CCYY", "ACCOUNT_NBR", "FL_NBR",
                "SUP_NBR", "PROD_STATUS_IND", "SUP_TYPE_IND"
            ];

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnSortExpressions, out sortExpression,
                out sortDirection);

            if (sortExpression.isBlank())
            {
                sortExpression = "PROD_CNTL_NBR";
            }

            int accNo = Request.Form["AccountNbr"].ToString().Trim() == string.Empty
                ? -1
                : Convert.ToInt32(
                    Request.Form["AccountNbr"].ToString().Trim());
            // Same numeric rules as the other grids: blank becomes -1, and a value outside the
            // short range throws.
            short licYear = Request.Form["LicenseYear"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["LicenseYear"].ToString().Trim());
            short vehFlSupNbr = Request.Form["SupNbr"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["SupNbr"].ToString().Trim());

            var invType = Request.Form["SelectedInvetoryType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["SelectedInvetoryType"])
                    .ToString().Trim();
            var prodCtrlNbr = Request.Form["ProdCntrlNbr"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["ProdCntrlNbr"])
                    .ToString().Trim();

            var vehFlNbr = Request.Form["FleetNbr"].ToString().Trim() == string.Empty
                ? Convert.ToInt16(-1)
                : Convert.ToInt16(
                    Request.Form["FleetNbr"].ToString().Trim());

            var userId = Request.Form["userId"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(
                        Request.Form["userId"])
                    .ToString().Trim();
            bool isMatchVin = false;

            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            DataSet ds =
                _McsInventoryQueryService.getMcsInventoryDtoForInqforIFTA(accNo, vehFlNbr, licYear, vehFlSupNbr,
                    invType,
                    prodCtrlNbr,
                    sortExpression, sortDirection, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                    ref totalRecordsCount, pageNumber, isMatchVin, userId);
            var result = GetResultIFTA(ds);

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                IsMandatoryToClear =
                    (totalRecordsCount >
                     Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Permit grid, filtered only by inventory type and control number, with rows shaped by
        /// GetResultPRMT.
        /// </summary>
        public ActionResult FillInventoryInquiryGridforPRMT(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string[] columnSortExpressions =
            [
                "PROD_CNTL_NBR", "PROD_TYPE",
                "USER_ID_INV",
                "PROD_STATUS_IND", "STATUS_EFF_DT"
            ];

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnSortExpressions, out sortExpression,
                out sortDirection);

            if (sortExpression.isBlank())
            {
                sortExpression = "PROD_CNTL_NBR";
            }

            var invType = Request.Form["SelectedInvetoryType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["SelectedInvetoryType"])
                    .Trim();
            var prodCtrlNbr = Request.Form["ProdCntrlNbr"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["ProdCntrlNbr"])
                    .Trim();


            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            DataSet ds =
                _McsInventoryQueryService.getMcsInventoryDtoInqforPRMT(invType, prodCtrlNbr,
                    sortExpression, sortDirection, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                    ref totalRecordsCount, pageNumber);
            var result = GetResultPRMT(ds);

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                IsMandatoryToClear =
                    (totalRecordsCount >
                     Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Trip permit grid. It adds user and account filters to the permit grid and shares
        /// GetResultPRMT for its rows.
        /// </summary>
        public ActionResult FillInventoryInquiryGridforTRIPPermit(JQueryDataTableParamModel param)
        {
            int totalRecordsCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string[] columnSortExpressions =
            [
                "PROD_CNTL_NBR", "PROD_TYPE",
                "USER_ID_INV",
                "PROD_STATUS_IND", "STATUS_EFF_DT", "APP_TYPE", "ACCOUNT_NBR"
            ];

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnSortExpressions, out sortExpression,
                out sortDirection);

            if (sortExpression.isBlank())
            {
                sortExpression = "PROD_CNTL_NBR";
            }

            var invType = Request.Form["SelectedInvetoryType"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["SelectedInvetoryType"])
                    .Trim();
            var prodCtrlNbr = Request.Form["ProdCntrlNbr"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["ProdCntrlNbr"])
                    .Trim();

            var userId = Request.Form["UserId"].ToString().Trim() == string.Empty
                ? ""
                : Convert.ToString(Request.Form["UserId"])
                    .Trim();
            var accNo = Request.Form["AccountNbr"].ToString().Trim() == string.Empty
                ? -1
                : Convert.ToInt32(Request.Form["AccountNbr"].ToString().Trim());


            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            DataSet ds =
                _McsInventoryQueryService.getMcsInventoryDtoInqforTripPermit(invType, prodCtrlNbr,
                    sortExpression, sortDirection, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                    ref totalRecordsCount, pageNumber, userId, accNo);
            // Shares the permit row layout, so both queries must return the same column names.
            var result = GetResultPRMT(ds);

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                IsMandatoryToClear =
                    (totalRecordsCount >
                     Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }


        /// <summary>
        /// Turns the first table into string rows: number, type, user, status, status date and
        /// application type. Each named column must exist in the table, or the row indexer throws.
        /// </summary>
        public List<string[]> GetResultPRMT(DataSet dt)
        {
            var tblResult = new List<string[]>();
            //Get column count 
            int columnCount = dt.Tables[0].Columns.Count;
            //Get row count
            int rowCount = dt.Tables[0].Rows.Count;
            for (int count = 0; count < rowCount; count++)
            {
                List<string> fields = new();
                // A DBNull value turns into an empty string here.
                fields.Add(dt.Tables[0].Rows[count]["PROD_CNTL_NBR"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["PROD_TYPE"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["USER_ID_INV"]?.ToString() + string.Empty);
                string status = dt.Tables[0].Rows[count]["PROD_STATUS_IND"]?.ToString() + string.Empty;
                // Known status codes get a "CODE - TEXT" label. Any other code is shown as it is.
                if (status == "ALO")
                {
                    status = "ALO - ALLOCATED";
                }
                else if (status == "AVL")
                {
                    status = "AVL - AVAILABLE";
                }
                else if (status == "RDY")
                {
                    status = "RDY - READY TO ISSUE";
                }
                else if (status == "DEL")
                {
                    status = "DEL - DELETED";
                }
                else if (status == "LOS")
                {
                    status = "LOS - LOST";
                }
                else if (status == InventoryStatus.INSTOCK)
                {
                    status = InventoryStatus.INSTOCK + " - " + InventoryStatus.IST;
                }

                else if (status == InventoryStatus.BACK_TO_INVENTORY)
                {
                    status = InventoryStatus.BACK_TO_INVENTORY + " - " + InventoryStatus.BAK;
                }

                else if (status == InventoryStatus.STO)
                {
                    status = InventoryStatus.STO + " - " + InventoryStatus.STOLEN;
                }

                else if (status == InventoryStatus.DAM)
                {
                    status = InventoryStatus.DAM + " - " + InventoryStatus.DAMAGED;
                }

                else if (status == InventoryStatus.VOI)
                {
                    status = InventoryStatus.VOI + " - " + InventoryStatus.VOID;
                }
                fields.Add(status);
                // The status date is parsed and written back out in the application's date format.
                fields.Add(((dt.Tables[0].Rows[count]["STATUS_EFF_DT"]?.ToString() + string.Empty).ToString())
                    .stringToDateTime().DateToString());
                // A "C" application type is shown as INTRASTATE.
                fields.Add(dt.Tables[0].Rows[count]["APP_TYPE"].ToString().equalsIgnoreCase("C")
                    ? "INTRASTATE"
                    : dt.Tables[0].Rows[count]["APP_TYPE"].ToString() + string.Empty);
                tblResult.Add(fields.ToArray());
            }

            return tblResult;
        }

        /// <summary>
        /// Row shaping for the main inventory grid. Month and fleet numbers are zero-padded, for
        /// example month 3 becomes "03", fleet 7 becomes "007" and supplement "5" becomes "005".
        /// </summary>
        public List<string[]> GetResult(DataSet dt)
        {
            var tblResult = new List<string[]>();
            //Get column count 
            int columnCount = dt.Tables[0].Columns.Count;
            //Get row count
            int rowCount = dt.Tables[0].Rows.Count;
            for (int count = 0; count < rowCount; count++)
            {
                List<string> fields = new();
                fields.Add(dt.Tables[0].Rows[count]["PROD_CNTL_NBR"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["PROD_TYPE"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["USER_ID_INV"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["FL_EXP_CCYY"]?.ToString() + string.Empty);
                // Month and fleet go through Convert.ToInt16, so these columns must hold numbers
                // in every row.
                var flExpMm = Convert.ToInt16(dt.Tables[0].Rows[count]["FL_EXP_MM"]?.ToString() + string.Empty);
                fields.Add(flExpMm.ToString("00"));
                fields.Add(dt.Tables[0].Rows[count]["VIN_ID"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                // The "000" format pads to at least three digits, and wider numbers are kept
                // whole.
                short flNo = Convert.ToInt16(dt.Tables[0].Rows[count]["FL_NBR"]?.ToString() + string.Empty);
                fields.Add(flNo.ToString("000"));
                // Padding works on text, so a supplement number that is already three or more
                // characters is left as is.
                fields.Add(dt.Tables[0].Rows[count]["SUP_NBR"].ToString().PadLeft(3, '0') + string.Empty);
                string status = dt.Tables[0].Rows[count]["PROD_STATUS_IND"]?.ToString() + string.Empty;
                if (status == "ALO")
                {
                    status = "ALO - ALLOCATED";
                }
                else if (status == "AVL")
                {
                    status = "AVL - AVAILABLE";
                }
                else if (status == "RDY")
                {
                    status = "RDY - READY TO ISSUE";
                }
                else if (status == "DEL")
                {
                    status = "DEL - DELETED";
                }
                else if (status == "LOS")
                {
                    status = "LOS - LOST";
                }
                else if (status == InventoryStatus.BACK_TO_INVENTORY)
                {
                    status = InventoryStatus.BACK_TO_INVENTORY + " - " + InventoryStatus.BAK;
                }

                else if (status == InventoryStatus.STO)
                {
                    status = InventoryStatus.STO + " - " + InventoryStatus.STOLEN;
                }

                else if (status == InventoryStatus.DAM)
                {
                    status = InventoryStatus.DAM + " - " + InventoryStatus.DAMAGED;
                }

                else if (status == InventoryStatus.VOI)
                {
                    status = InventoryStatus.VOI + " - " + InventoryStatus.VOID;
                }
                fields.Add(status);
                fields.Add(dt.Tables[0].Rows[count]["APP_TYPE"].ToString().equalsIgnoreCase("C")
                    ? "INTRASTATE"
                    : dt.Tables[0].Rows[count]["APP_TYPE"].ToString() + string.Empty);
                tblResult.Add(fields.ToArray());
            }

            return tblResult;
        }

        /// <summary>
        /// Row shaping for the OPA grid. It matches GetResult without the month and VIN columns,
        /// and pads fleet and supplement numbers the same way.
        /// </summary>
        public List<string[]> GetResultOPA(DataSet dt)
        {
            var tblResult = new List<string[]>();
            //Get column count 
            int columnCount = dt.Tables[0].Columns.Count;
            //Get row count
            int rowCount = dt.Tables[0].Rows.Count;
            for (int count = 0; count < rowCount; count++)
            {
                List<string> fields = new();
                fields.Add(dt.Tables[0].Rows[count]["PROD_CNTL_NBR"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["PROD_TYPE"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["USER_ID_INV"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["FL_EXP_CCYY"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                short flNo = Convert.ToInt16(dt.Tables[0].Rows[count]["FL_NBR"]?.ToString() + string.Empty);
                fields.Add(flNo.ToString("000"));
                fields.Add(dt.Tables[0].Rows[count]["SUP_NBR"].ToString().PadLeft(3, '0') + string.Empty);
                string status = dt.Tables[0].Rows[count]["PROD_STATUS_IND"]?.ToString() + string.Empty;
                if (status == "ALO")
                {
                    status = "ALO - ALLOCATED";
                }
                else if (status == "AVL")
                {
                    status = "AVL - AVAILABLE";
                }
                else if (status == "RDY")
                {
                    status = "RDY - READY TO ISSUE";
                }
                else if (status == "DEL")
                {
                    status = "DEL - DELETED";
                }
                else if (status == "LOS")
                {
                    status = "LOS - LOST";
                }
                else if (status == InventoryStatus.BACK_TO_INVENTORY)
                {
                    status = InventoryStatus.BACK_TO_INVENTORY + " - " + InventoryStatus.BAK;
                }

                else if (status == InventoryStatus.STO)
                {
                    status = InventoryStatus.STO + " - " + InventoryStatus.STOLEN;
                }

                else if (status == InventoryStatus.DAM)
                {
                    status = InventoryStatus.DAM + " - " + InventoryStatus.DAMAGED;
                }

                else if (status == InventoryStatus.VOI)
                {
                    status = InventoryStatus.VOI + " - " + InventoryStatus.VOID;
                }
                fields.Add(status);
                fields.Add(dt.Tables[0].Rows[count]["APP_TYPE"].ToString().equalsIgnoreCase("C")
                    ? "INTRASTATE"
                    : dt.Tables[0].Rows[count]["APP_TYPE"].ToString() + string.Empty);
                tblResult.Add(fields.ToArray());
            }

            return tblResult;
        }

        /// <summary>
        /// Row shaping for the IFTA grid. It adds a "code - description" supplement type column and
        /// has no application type column.
        /// </summary>
        public List<string[]> GetResultIFTA(DataSet dt)
        {
            // Loaded once per call, not once per row.
            var dicSupType = _CodeTableQueryService.getAllCodeTable("IFSUPPTYPE", webContext.UserLanguagePref);
            var tblResult = new List<string[]>();
            //Get column count 
            int columnCount = dt.Tables[0].Columns.Count;
            //Get row count
            int rowCount = dt.Tables[0].Rows.Count;
            for (int count = 0; count < rowCount; count++)
            {
                List<string> fields = new();
                fields.Add(dt.Tables[0].Rows[count]["PROD_CNTL_NBR"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["PROD_TYPE"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["USER_ID_INV"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["FL_EXP_CCYY"]?.ToString() + string.Empty);
                fields.Add(dt.Tables[0].Rows[count]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                short flNo = Convert.ToInt16(dt.Tables[0].Rows[count]["FL_NBR"]?.ToString() + string.Empty);
                fields.Add(flNo.ToString("000"));
                fields.Add(dt.Tables[0].Rows[count]["SUP_NBR"].ToString().PadLeft(3, '0') + string.Empty);
                // The dictionary indexer throws KeyNotFoundException, so every SUP_TYPE_IND in the
                // data must exist in the "IFSUPPTYPE" table.
                fields.Add(dt.Tables[0].Rows[count]["SUP_TYPE_IND"].ToString() + " - " +
                           dicSupType[dt.Tables[0].Rows[count]["SUP_TYPE_IND"].ToString()] + string.Empty);
                string status = dt.Tables[0].Rows[count]["PROD_STATUS_IND"]?.ToString() + string.Empty;
                if (status == "ALO")
                {
                    status = "ALO - ALLOCATED";
                }
                else if (status == "AVL")
                {
                    status = "AVL - AVAILABLE";
                }
                else if (status == "RDY")
                {
                    status = "RDY - READY TO ISSUE";
                }
                else if (status == "DEL")
                {
                    status = "DEL - DELETED";
                }
                else if (status == "LOS")
                {
                    status = "LOS - LOST";
                }
                else if (status == InventoryStatus.BACK_TO_INVENTORY)
                {
                    status = InventoryStatus.BACK_TO_INVENTORY + " - " + InventoryStatus.BAK;
                }

                else if (status == InventoryStatus.STO)
                {
                    status = InventoryStatus.STO + " - " + InventoryStatus.STOLEN;
                }

                else if (status == InventoryStatus.DAM)
                {
                    status = InventoryStatus.DAM + " - " + InventoryStatus.DAMAGED;
                }

                else if (status == InventoryStatus.VOI)
                {
                    status = InventoryStatus.VOI + " - " + InventoryStatus.VOID;
                }
                fields.Add(status);
                tblResult.Add(fields.ToArray());
            }

            return tblResult;
        }

        #endregion

        #region Inventory Report Search Methods

        /// <summary>
        /// Report search page. The model is bound only on postback. Proceed runs the report, Quit
        /// leaves at once, and Clear and first load render the defaults.
        /// </summary>
        private ActionResult HandleInventoryReportSearchPage(IFormCollection incommingFormCollection)
        {
            InventoryVM inventorymodel = new();
            ActionResult actionResult = null;
            // Binding waits for a postback, so first load starts from a fresh model.
            if (IsPostBack)
            {
                TryUpdateModelAsync(inventorymodel).Wait();
                switch (inventorymodel.form_button_Name)
                {
                    case Buttons.Proceed_OnClick:
                        actionResult = InventoryReportSearchProceedBtn_Click(inventorymodel);
                        break;
                    case Buttons.Quit_Onclick:
                        return Quit();
                    case Buttons.Clear_OnClick:
                        inventorymodel = new InventoryVM();
                        actionResult = InventoryReportSearchLoad(incommingFormCollection, inventorymodel);
                        break;
                    case Buttons.Back_Onclick:
                        break;
                }

                return actionResult;
            }

            actionResult = InventoryReportSearchLoad(incommingFormCollection, inventorymodel);
            return actionResult;
        }

        /// <summary>
        /// Renders a fresh report search page for the current function and ignores the model passed
        /// in. Daily usage defaults the date to today and the location to the user's office, and
        /// marks the date required. Any other function renders with no lists bound.
        /// </summary>
        private ActionResult InventoryReportSearchLoad(IFormCollection incommingFormCollection,
            InventoryVM inventorymodel)
        {
            inventorymodel = new InventoryVM();
            ActionResult actionResult = null;
            ModelState.Clear();
            // All three report functions bind lists the same way. Only daily usage adds defaults.
            switch (webContext.IrpFunction)
            {
                case "ISSUED_INVENTORY_REPORT":
                    inventorymodel = new InventoryVM();
                    ModelState.Clear();
                    bindDropdowns(inventorymodel);
                    break;
                case "INVENTORY_COUNT_REPORT":
                    inventorymodel = new InventoryVM();
                    ModelState.Clear();
                    bindDropdowns(inventorymodel);
                    break;
                case "DAILY_USAGE_REPORT":
                    inventorymodel = new InventoryVM();
                    ModelState.Clear();
                    bindDropdowns(inventorymodel);
                    var reqFields = new List<string>();
                    // A fresh model always starts without IsSetDefaultValue, so the daily usage
                    // defaults are applied.
                    if (!inventorymodel.IsSetDefaultValue)
                    {
                        inventorymodel.InventoryDate = StringUtil.DateToString(DateTime.Today);
                        inventorymodel.SelectedIssueLocation = webContext.OfficeId;
                    }

                    // Property names given to setRequiredProps must match InventoryVM property
                    // names.
                    reqFields.Add("InventoryDate");
                    inventorymodel.setRequiredProps(reqFields);
                    AppErrors appErrors = new();
                    appErrors.addAppError(new AppError(
                        Constants.UtilSettings.LcsErrorMessages(
                            ErrorMessages
                                .GEN1126, true)));

                    break;
            }

            actionResult = View(ControllerConstants.DisplayPage.InventoryReportSearch.ToString(), inventorymodel);
            return actionResult;
        }

        /// <summary>
        /// Runs the selected report. The chosen delivery decides the route. "D" generates a file
        /// and shows it through ShowOrPrintReport, whose script text goes to ViewBag.JavaScript.
        /// "P" reports the generator's Message. The session context captured at the start is
        /// restored after each display call. Errors are copied into ModelState, and the same page
        /// is shown again.
        /// </summary>
        private ActionResult InventoryReportSearchProceedBtn_Click(InventoryVM inventorymodel)
        {
            var sessionContext = webContext.ToSessionContext();
            // Setting this before bindDropdowns stops it from resetting the user's application
            // type and user on this postback.
            inventorymodel.IsSetDefaultValue = true;
            string errorMsg = string.Empty;
            bool isSuccess = false;

            string message = null;
            AppErrors appErrors = new();
            // Lists are bound before validation, so the page can render with or without errors.
            bindDropdowns(inventorymodel);
            appErrors = ValidateInventory(inventorymodel);
            // Printer settings are set before validation, and each case below sets them again
            // before generating.
            if (inventorymodel.ElecDevType.equalsIgnoreCase("P"))
            {
                _EntGenerateReport.ElectronicDeliveryDetails = inventorymodel.Printer;
                _EntGenerateReport.ElectronicDeliveryType = inventorymodel.ElecDevType;
            }

            if (appErrors.extractErrors() == null)
            {
                // Reports run only after ValidateInventory returns no errors.
                switch (webContext.IrpFunction)
                {
                    case "ISSUED_INVENTORY_REPORT":
                        _EntGenerateReport.ElectronicDeliveryType = inventorymodel.ElecDevType;
                        _EntGenerateReport.ElectronicDeliveryDetails = inventorymodel.Printer;
                        // Disk delivery generates the file, then shows it. On failure
                        // ShowOrPrintReport is still called for its message, and GEN1355 is added.
                        if (inventorymodel.ElecDevType.Equals("D"))
                        {
                            var reportFileName = _EntGenerateReport.generateIssuedInventoryReport(
                                inventorymodel.SelectedInventoryType,
                                inventorymodel.FromDate.ConvertToDateTime(),
                                inventorymodel.ToDate.ConvertToDateTime(), inventorymodel.UserId,
                                inventorymodel.SelectedApplicationType, inventorymodel.SelectedIssueLocation,
                                inventorymodel.ElecDevType, inventorymodel.Printer, ref isSuccess,
                                webContext.ToSessionContext());
                            // On success the display call's own errors are merged into the result.
                            if (isSuccess)
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportFileName,
                                    AppResources.hderissuedinventory, "D",
                                    Constants.UtilSettings.AppUrl, out message,
                                    webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                // The failure path discards the display call's errors and relies
                                // on GEN1355.
                                _CoreUtil.ShowOrPrintReport(reportFileName, AppResources.hderissuedinventory,
                                    "D",
                                    Constants.UtilSettings.AppUrl, out message, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(
                                    Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }

                        // Any script text from the display call reaches the view here. It stays
                        // null when no display call ran.
                        ViewBag.JavaScript = message;

                        // Printer delivery generates the report and surfaces the generator's
                        // Message as an error entry.
                        if (inventorymodel.ElecDevType.Equals("P"))
                        {
                            var reportFileName1 = _EntGenerateReport.generateIssuedInventoryReport(
                                inventorymodel.SelectedInventoryType,
                                inventorymodel.FromDate.ConvertToDateTime(),
                                inventorymodel.ToDate.ConvertToDateTime(), inventorymodel.UserId,
                                inventorymodel.SelectedApplicationType, inventorymodel.SelectedIssueLocation,
                                inventorymodel.ElecDevType, inventorymodel.Printer, ref isSuccess, webContext.ToSessionContext());
                            if (_EntGenerateReport.Message != null)
                                appErrors.addAppError(new AppError(_EntGenerateReport.Message, false));
                        }

                        break;
                    case "INVENTORY_COUNT_REPORT":
                        _EntGenerateReport.ElectronicDeliveryType = inventorymodel.ElecDevType;
                        _EntGenerateReport.ElectronicDeliveryDetails = inventorymodel.Printer;
                        if (inventorymodel.ElecDevType.Equals("D"))
                        {
                            var reportFileName = _EntGenerateReport.generateIssuedInventoryCountReport(
                                inventorymodel.SelectedApplicationType,
                                inventorymodel.FromDate.ConvertToDateTime(),
                                inventorymodel.ToDate.ConvertToDateTime(),
                                inventorymodel.UserId, inventorymodel.ElecDevType, inventorymodel.Printer,
                                ref isSuccess, webContext.ToSessionContext());

                            if (isSuccess)
                            {
                                appErrors.addAppErrors(
                                    _CoreUtil.ShowOrPrintReport(reportFileName,
                                        AppResources.hdrinventorycount, "D",
                                        Constants.UtilSettings.AppUrl, out message,
                                        webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(reportFileName,
                                    AppResources.hdrinventorycount,
                                    "D",
                                    Constants.UtilSettings.AppUrl, out message, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(
                                    Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }

                        ViewBag.JavaScript = message;

                        if (inventorymodel.ElecDevType.Equals("P"))
                        {
                            var reportFileName1 = _EntGenerateReport.generateIssuedInventoryCountReport(
                                inventorymodel.SelectedApplicationType,
                                inventorymodel.FromDate.ConvertToDateTime(),
                                inventorymodel.ToDate.ConvertToDateTime(),
                                inventorymodel.UserId, inventorymodel.ElecDevType, inventorymodel.Printer,
                                ref isSuccess, webContext.ToSessionContext());
                            if (_EntGenerateReport.Message != null)
                                appErrors.addAppError(new AppError(_EntGenerateReport.Message, false));
                        }

                        break;
                    // Daily usage generates once, whatever the delivery type. A specific location
                    // passes that location's name, while blank or "ALL" passes the raw value.
                    case "DAILY_USAGE_REPORT":
                        _EntGenerateReport.ElectronicDeliveryType = inventorymodel.ElecDevType;
                        _EntGenerateReport.ElectronicDeliveryDetails = inventorymodel.Printer;
                        CdLocationDto cdLocationDto = null;
                        string folderName
                            = string.Empty;
                        // A single location is looked up so the report receives its name rather
                        // than its id.
                        if (inventorymodel.SelectedIssueLocation.isNotBlank() &&
                            !inventorymodel.SelectedIssueLocation.equalsIgnoreCase("ALL"))
                        {
                            cdLocationDto = _CdLocationQueryService.getCdLocationDto(inventorymodel
                                .SelectedIssueLocation.ToString());
                            folderName = _EntGenerateReport.generateDailyUserReport(
                                inventorymodel.InventoryDate.ConvertToDateTime(),
                                inventorymodel.UserId, cdLocationDto.LocName,
                                inventorymodel.InventoryYear, inventorymodel.Printer, ref isSuccess, webContext.ToSessionContext());
                        }
                        else
                        {
                            folderName = _EntGenerateReport.generateDailyUserReport(
                                inventorymodel.InventoryDate.ConvertToDateTime(),
                                inventorymodel.UserId, inventorymodel.SelectedIssueLocation,
                                inventorymodel.InventoryYear, inventorymodel.Printer, ref isSuccess, webContext.ToSessionContext());
                        }

                        // Disk delivery uses the result of the single generate call above.
                        if (inventorymodel.ElecDevType.Equals("D"))
                        {
                            if (isSuccess)
                            {
                                appErrors.addAppErrors(
                                    _CoreUtil.ShowOrPrintReport(folderName, AppResources.hdrdailyusage,
                                        "D",
                                        Constants.UtilSettings.AppUrl, out message,
                                        webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(folderName, AppResources.hdrdailyusage, "D",
                                    Constants.UtilSettings.AppUrl, out message, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(
                                    Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }

                        ViewBag.JavaScript = message;

                        if (inventorymodel.ElecDevType.Equals("P"))
                        {
                            if (_EntGenerateReport.Message != null)
                                appErrors.addAppError(new AppError(_EntGenerateReport.Message, false));
                        }

                        break;
                }

                if (errorMsg != "")
                {
                    ModelState.AddModelError("", errorMsg);
                }

                // Any collected message, including generator and display errors, is copied into
                // ModelState for the re-rendered page.
                if (appErrors.extractString() != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(ControllerConstants.DisplayPage.InventoryReportSearch.ToString(),
                inventorymodel);
        }

        /// <summary>
        /// Handles an inventory type change on the entry page. It presets the prefix or suffix from
        /// the code table, shows the number-length hints as messages, and renders the entry page
        /// directly. That skips returnInventory, so pending session messages and the date default
        /// are not applied.
        /// </summary>
        [NonAction]
        private ActionResult HandleDorpDownListForInventory(InventoryVM model)
        {
            AppErrors appErrors = new();
            if (ModelState.IsValid) ModelState.Clear();
            // The hints are informational, but they are placed in ModelState alongside the errors.
            appErrors = returnMessageOnInventoryType(model);
            if (appErrors.extractErrors() != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            // Lists and field flags are rebuilt for the new type.
            bindDropdowns(model);
            setRequiredAndDisableProperties(model);
            return View(ControllerConstants.DisplayPage.Inventory.ToString(), model);
        }

        /// <summary>
        /// Reads the code table row for the selected types. It presets the prefix or suffix, sets
        /// IssuffFix, and returns the From and To length hints. With no type or no row it returns
        /// an empty list and leaves the model unchanged.
        /// </summary>
        [NonAction]
        private AppErrors returnMessageOnInventoryType(InventoryVM model)
        {
            AppErrors appErrors = new();
            if (model.SelectedInventoryType != null)
            {
                CdInventoryDto cdInventoryData =
                    _CodeTableQueryService.getCdInventoryDto(model.SelectedApplicationType,
                        model.SelectedInventoryType);
                if (cdInventoryData != null)
                {
                    // A fixed prefix pattern with no placeholders and a disable flag of "Y" is
                    // copied into PreFix, so "TRK" becomes the prefix.
                    // setRequiredAndDisableProperties then locks the field.
                    if (cdInventoryData.PrefixRegex.isNotBlank() &&
                        cdInventoryData.PrefixRegex.containsNone('#', '@', '*') &&
                        cdInventoryData.PrefixDisableF.equalsIgnoreCase("Y"))
                    {
                        model.PreFix = cdInventoryData.PrefixRegex;
                    }
                    else if (cdInventoryData.SuffixRegex.containsNone('#', '@') &&
                             cdInventoryData.PrefixDisableF.equalsIgnoreCase("Y"))
                    {
                        // A fixed suffix with disable flag "Y" is copied into suffFix, and the
                        // suffix field is used.
                        model.suffFix = cdInventoryData.SuffixRegex;
                        model.IssuffFix = true;
                    }
                    else if (cdInventoryData.PrefixDisableF.equalsIgnoreCase("N"))
                    {
                        // An editable pattern clears the field the user must fill. A suffix
                        // pattern, if present, decides which field that is.
                        if (cdInventoryData.SuffixRegex.isNotBlank())
                        {
                            model.suffFix = string.Empty;
                            model.IssuffFix = true;
                        }
                        else
                        {
                            model.PreFix = string.Empty;
                            model.IssuffFix = false;
                        }
                    }


                    // Example: StartRange "0001" and EndRange "9999" give ENTINV41 with length 4
                    // for both fields. "1" and "9999" give ENTINV44 with lengths 1 and 4.
                    if (cdInventoryData.StartRange.Length.Equals(
                        cdInventoryData.EndRange.Length))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                            ErrorMessages.ENTINV41,
                            [AppResources.lblFromNo, cdInventoryData.StartRange.Length.ToString()]).getMessage());
                        appErrors.addAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV41,
                                [AppResources.lblToNo, cdInventoryData.EndRange.Length.ToString()])
                                .getMessage());
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(
                            ErrorMessages.ENTINV44,
                            [AppResources.lblFromNo, cdInventoryData.StartRange.Length.ToString(),
                                cdInventoryData.EndRange.Length.ToString()
                            ]).getMessage());
                        appErrors.addAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTINV44,
                                [AppResources.lblToNo, cdInventoryData.StartRange.Length.ToString(),
                                    cdInventoryData.EndRange.Length.ToString()
                                ]).getMessage());
                    }
                }
            }

            return appErrors;
        }

        /// <summary>
        /// Builds the lists of required and disabled property names the entry view reads. They
        /// depend on the code table row for the selected types, on the "MO" and "IRP" pairing, and
        /// on the current function. Requirements follow the validation rules, so the page marks the
        /// fields ValidateInventoryPage will check.
        /// </summary>
        private void setRequiredAndDisableProperties(InventoryVM model)
        {
            var requiredFieldsList = new List<string>();
            var disableFieldsList = new List<string>();
            requiredFieldsList.Add("SelectedApplicationType");
            requiredFieldsList.Add("SelectedInventoryType");
            requiredFieldsList.Add("SelectedInventorySubType");
            requiredFieldsList.Add("SelectedInventoryStatus");
            requiredFieldsList.Add("FromNbr");
            requiredFieldsList.Add("ToNbr");
            requiredFieldsList.Add("StatusEffDate");
            disableFieldsList.Add("IsCustomerInventory");
            disableFieldsList.Add("GROUP_ID");
            // With no row only the base lists apply, apart from the "MO" and "IRP" rule below.
            CdInventoryDto cdInventoryDto =
                _CodeTableQueryService.getCdInventoryDto(model.SelectedApplicationType,
                    model.SelectedInventoryType);

            if (cdInventoryDto != null)
            {
                // A disable flag of "Y" locks the prefix, which returnMessageOnInventoryType
                // presets. A flag of "N" requires whichever of suffix or prefix IssuffFix selects.
                if (cdInventoryDto.PrefixDisableF.equalsIgnoreCase("Y"))
                {
                    disableFieldsList.Add("PreFix");
                }
                else if (cdInventoryDto.PrefixDisableF.equalsIgnoreCase("N"))
                {
                    if (model.IssuffFix)
                        requiredFieldsList.Add("suffFix");
                    else
                        requiredFieldsList.Add("PreFix");
                }

                // Customer inventory can be chosen only for logo trailer plates or for "MO" with
                // "IRP". Once it is ticked, GROUP_ID becomes editable and required.
                if (model.SelectedInventoryType.equalsIgnoreCase(PlateType.LOGO_TRAILER_PLATES) ||
                    (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO") &&
                     model.SelectedApplicationType.equalsIgnoreCase("IRP")))
                {
                    disableFieldsList.Remove("IsCustomerInventory");

                    if (model.IsCustomerInventory)
                    {
                        disableFieldsList.Remove("GROUP_ID");
                        requiredFieldsList.Add("GROUP_ID");
                    }
                }
                else
                {
                    // Clearing these fields stops a group id left from another type from reaching
                    // the account checks in ValidateInventoryPage.
                    model.IsCustomerInventory = false;
                    model.GROUP_ID = "";
                }

                // Years are required only for types with a base year and an interval, matching the
                // year cycle rule in ValidateInventoryPage.
                if (cdInventoryDto.BaseYear > 0 && cdInventoryDto.YearInterval > 0)
                {
                    requiredFieldsList.Add("ProdExpYYYY");
                }
            }

            // For "MO" with "IRP" the checkbox is also enabled when no code table row exists.
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO") &&
                model.SelectedApplicationType.equalsIgnoreCase("IRP"))
            {
                disableFieldsList.Remove("IsCustomerInventory");
            }

            model.setRequiredProps(requiredFieldsList);

            // Assign keeps the status locked at the single "RDY" option bindDropdowns offers.
            if (webContext.IrpFunction.Equals("ASSIGN INVENTORY"))
            {
                disableFieldsList.Add("SelectedInventoryStatus");
            }

            // Update locks location and user. InventoryView_Proceed blanks them during validation
            // to match, and returnInventoryView fills them from the stored record.
            if (webContext.IrpFunction.Equals("UPDATE INVENTORY"))
            {
                disableFieldsList.Add("SelectedIssueLocation");
                disableFieldsList.Add("UserId");
            }

            model.setDisableProp(disableFieldsList);
        }

        #endregion
    }
}
