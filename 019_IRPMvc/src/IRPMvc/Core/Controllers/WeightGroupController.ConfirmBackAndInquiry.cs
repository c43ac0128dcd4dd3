/*
 * Handles the weight group details page and the weight group inquiry page for the weight group
 * controller. When the user goes back from confirmation, the details page is rebuilt: one list of
 * property and control names to disable is filled in from the session (webContext), the posted
 * model, and lookups through the weight group and vehicle query services, then passed to the model
 * with setDisableProp before the view renders. Inquiry posts are bound to a fresh view model and
 * dispatched by the pressed button name. A proceed turns the criteria into -1 sentinels, validates
 * them, and searches one page of groups through getWeightGroupList. That method adds display
 * columns to each result row, including the newest base-jurisdiction weight.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

using Microsoft.AspNetCore.Http;
using System.Security.Cryptography;

using Utility.Core.Interface;

using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Serilog;
using Serilog.Core;

using Microsoft.Extensions.Primitives;
using IRPMvc.Core.Models;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Http.Features;

using Microsoft.AspNetCore.Html;
using Utility.Standard.Vo.Enterprise;

using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using System.Diagnostics.Metrics;

using IRPServiceLayer.Standard.Service;
using IRPMvc.Core.Util;

using Microsoft.Extensions.DependencyInjection;



using Utility.Core.Models.Account;
using Utility.Core.Models.WeightGroup;
using Constants = Utility.Standard.Util.Constants;



namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {

        /// <summary>
        /// Rebuilds the details view after a back from confirmation. It fills
        /// lstPropertyToDisableFilter and adjusts disableGrid, ShowBtnSelectionNDelete and
        /// CancelBtn on mdlWgtGroup, and setDisableProp receives the finished list. If ModelState
        /// is invalid, the error page is rendered with the same model.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetailsConfirm_btnBack(WeightGroupVM mdlWgtGroup)
        {
            if (ModelState.IsValid)
            {
                // HTML helpers prefer values held in ModelState over model values, so clearing it
                // makes the view show the values set on mdlWgtGroup below.
                ModelState.Clear();
                List<String> lstExclude = new List<String>();
                List<String> lstPropertyToDisableFilter = new List<String>();

                FillDropDownList(mdlWgtGroup);

                // Account, fleet, supplement and name fields are read-only on this page whatever
                // the function.
                lstPropertyToDisableFilter.Add("AccountNo");
                lstPropertyToDisableFilter.Add("FleetNo");
                lstPropertyToDisableFilter.Add("SupplementNo");
                lstPropertyToDisableFilter.Add("LegalName");
                lstPropertyToDisableFilter.Add("DBA");
                lstPropertyToDisableFilter.Add("FleetExpYear");
                lstPropertyToDisableFilter.Add("FleetExpMonth");
                lstPropertyToDisableFilter.Add("SupplementDesc");
                // WgtGroupType stays editable only when the base jurisdiction is "WY" or "MO"
                // (compared ignoring case); any other base jurisdiction disables it here.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "WY", "MO"))
                { }
                else
                {
                    lstPropertyToDisableFilter.Add("WgtGroupType");
                }
                // Substring(0, 1) needs WgtGroupType to be non-null and non-empty, or it throws.
                // This comparison is case-sensitive, unlike the equalsIgnoreCase checks on the
                // same field further down.
                if (mdlWgtGroup.WgtGroupType.Substring(0, 1) == "T")
                {
                    lstPropertyToDisableFilter.Add("btnDeleteWeightGroup");
                }

                // Keys come from the session, not from the posted model, and WgtGroupNo.Value
                // throws if the number is null. The result (currentWgtGrpDto) is reused below as
                // the test for whether the group already exists, both for the key fields and for
                // the selection and delete buttons.
                WeightGroupDto currentWgtGrpDto = _iWeightGroupQueryService.getWeightGroup(System.Convert.ToInt32(webContext.AccountNumber),
                    webContext.FleetNumber,
                    mdlWgtGroup.WgtGroupNo.Value,
                    webContext.FleetExpCcYy,
                    webContext.FleetExpMm,
                    webContext.SupplementNbr);
                // An existing group gets its type, number and both maximum weights locked. For a
                // new group, only external users (IsInternal false) are kept from editing the
                // number.
                if (currentWgtGrpDto != null)
                {
                    lstPropertyToDisableFilter.Add("WgtGroupType");
                    lstPropertyToDisableFilter.Add("WgtGroupNo");
                    lstPropertyToDisableFilter.Add("MaxGrossWeight");
                    lstPropertyToDisableFilter.Add("MaxGrossWeightCA");
                }
                else if (!webContext.IsInternal)
                {
                    lstPropertyToDisableFilter.Add("WgtGroupNo");
                }

                FillDropDownList(mdlWgtGroup);
                lstExclude.Add("WgtGroupNo");
                // For function "CWT", the number, type and maximum weight become read-only. The
                // Contains checks keep each name from being added twice. MaxGrossWeightCA is added
                // only when weights are checked in kilograms.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CWT"))
                {
                    if (!lstPropertyToDisableFilter.Contains("WgtGroupNo"))
                    {
                        lstPropertyToDisableFilter.Add("WgtGroupNo");
                        lstExclude.Remove("WgtGroupNo");
                    }
                    if (!lstPropertyToDisableFilter.Contains("MaxGrossWeight"))
                    {
                        lstPropertyToDisableFilter.Add("MaxGrossWeight");
                    }
                    if (Constants.checkWgtInKgs)
                        if (!lstPropertyToDisableFilter.Contains("MaxGrossWeightCA"))
                        {
                            lstPropertyToDisableFilter.Add("MaxGrossWeightCA");
                        }
                    if (!lstPropertyToDisableFilter.Contains("WgtGroupType"))
                    {
                        lstPropertyToDisableFilter.Add("WgtGroupType");
                    }
                }

                //*** populating the weight and jurisdiction details into the disabled text boxes

                if (mdlWgtGroup.MaxGrossWeight == "O")
                {
                    WeightGroupDto workingWgtGroup = _iWeightGroupQueryService.fetchWeightGroup(System.Convert.ToInt32(mdlWgtGroup.AccountNo),
                    System.Convert.ToInt16(mdlWgtGroup.FleetNo),
                    System.Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                    System.Convert.ToInt16(mdlWgtGroup.FleetExpYear),
                        System.Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                        System.Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (workingWgtGroup != null)
                    {
                        lstPropertyToDisableFilter.Add(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, String>(_HtmlHelperWeightGroupVM, m => m.WgtGroupTxt).ToString());
                    }
                }


                // Same rule for the kilogram field, applied only when checkWgtInKgs is on.
                if (Constants.checkWgtInKgs && mdlWgtGroup.MaxGrossWeightCA == "O")
                {
                    WeightGroupDto workingWgtGroup = _iWeightGroupQueryService.fetchWeightGroup(System.Convert.ToInt32(mdlWgtGroup.AccountNo),
                    System.Convert.ToInt16(mdlWgtGroup.FleetNo),
                    System.Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                    System.Convert.ToInt16(mdlWgtGroup.FleetExpYear),
                    System.Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                        System.Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (workingWgtGroup != null)
                    {
                        lstPropertyToDisableFilter.Add(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, String>(_HtmlHelperWeightGroupVM, m => m.WgtGroupTxtCA).ToString());
                    }
                }

                // Decides whether the jurisdiction grid is editable. A group found only in the
                // current supplement, or the number -1, unlocks Juris and the grid unless the type
                // is "T". Otherwise, a stored group outside functions "AJU", "RWC" and "CWT" locks
                // the grid and any "O" weight text boxes. In the remaining cases the grid is
                // unlocked and the text boxes follow the incoming DisableProp.
                if (_iWeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements(System.Convert.ToInt32(webContext.AccountNumber),
                    webContext.FleetNumber,
                    webContext.FleetExpCcYy,
                    webContext.FleetExpMm,
                    webContext.SupplementNbr,
                    mdlWgtGroup.WgtGroupNo.Value)
                    ||
                    mdlWgtGroup.WgtGroupNo == -1)
                {
                    // Type "T" (any case) leaves Juris and disableGrid exactly as they arrived.
                    if (!StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                    {
                        if (lstPropertyToDisableFilter.Contains("Juris"))
                        {
                            lstPropertyToDisableFilter.Remove("Juris");
                        }

                        if (mdlWgtGroup.disableGrid)
                        {
                            mdlWgtGroup.disableGrid = false;
                        }
                    }
                }
                else
                {
                    WeightGroupDto workingWgtGroup = _iWeightGroupQueryService.fetchWeightGroup(System.Convert.ToInt32(mdlWgtGroup.AccountNo),
                        System.Convert.ToInt16(mdlWgtGroup.FleetNo),
                        System.Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                        System.Convert.ToInt16(mdlWgtGroup.FleetExpYear),
                        System.Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                        System.Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (workingWgtGroup != null && !(StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "RWC", "CWT")))
                    {
                        mdlWgtGroup.disableGrid = true;

                        if (mdlWgtGroup.MaxGrossWeight.Equals("O"))
                        {
                            lstPropertyToDisableFilter.Add("WgtGroupTxt");

                        }
                        if (Constants.checkWgtInKgs && mdlWgtGroup.MaxGrossWeightCA.Equals("O"))
                        {
                            lstPropertyToDisableFilter.Add("WgtGroupTxtCA");
                        }

                    }
                    else
                    {
                        mdlWgtGroup.disableGrid = false;
                        // DisableProp here is the list carried on the incoming model, so a weight
                        // field disabled there keeps its matching text box disabled.
                        if (mdlWgtGroup.DisableProp.Contains("MaxGrossWeight"))
                        {
                            lstPropertyToDisableFilter.Add("WgtGroupTxt");
                        }
                        if (mdlWgtGroup.DisableProp.Contains("MaxGrossWeightCA"))
                        {
                            lstPropertyToDisableFilter.Add("WgtGroupTxtCA");
                        }
                    }
                }
                // Runs after disableGrid has been settled for this request, so DOEnableJUR sees
                // the final grid state.
                DOEnableJUR(mdlWgtGroup);

                //tempData and title.... 
                String UniqueKey;

                // The decrypted "WeightGroupNo" query value is '#'-separated with the group number
                // first. For example, "12#…" sets WgtGroupNo to 12 and stores 12 in TempData.
                UniqueKey = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("WeightGroupNo"));

                if (UniqueKey.Trim() == "")
                {
                }
                if (UniqueKey != null && UniqueKey != String.Empty)
                {
                    String[] vSplitValues = UniqueKey.ToString().Split('#');
                    mdlWgtGroup.WgtGroupNo = System.Convert.ToInt32(vSplitValues[0]);
                    // TempData is emptied first, so WeightGroupNo is the only entry carried to the
                    // next request.
                    TempData.Clear();
                    TempData.Add("WeightGroupNo", System.Convert.ToInt32(vSplitValues[0]));

                    // A "Refresh" post always hides selection and delete. Otherwise an existing
                    // group, or function "RWC", shows them, and everything else disables delete.
                    if (!(mdlWgtGroup.form_button_Name.Equals("Refresh")))
                    {
                        if (currentWgtGrpDto != null)
                        {
                            mdlWgtGroup.ShowBtnSelectionNDelete = true;
                        }
                        else
                        {
                            if (currentWgtGrpDto == null && webContext.IrpFunction == "RWC")//R1C1-2008-FM2: webProLogic
                            {
                                mdlWgtGroup.ShowBtnSelectionNDelete = true;
                            }
                            else
                            {
                                lstPropertyToDisableFilter.Add("btnDeleteWeightGroup");
                                mdlWgtGroup.ShowBtnSelectionNDelete = false;
                            }
                        }
                    }
                    else
                    {
                        lstPropertyToDisableFilter.Add("btnDeleteWeightGroup");
                        mdlWgtGroup.ShowBtnSelectionNDelete = false;
                    }
                }
                else
                {
                    // Without a query key, an existing group shows both buttons. Under "RWC"
                    // without a stored group, the buttons show but delete is disabled unless the
                    // first registrant's WeightGroupNo equals the model's number. Any other case
                    // shows the buttons with delete disabled.
                    if (currentWgtGrpDto != null)
                    {
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;

                    }
                    else if (webContext.IrpFunction == "RWC" && currentWgtGrpDto == null)//R1C1-2008-FM2: webProLogic
                    {
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;

                        RegistrantDto[] registrantsList = _iVehicleQueryService.fetchRegDetails
                        (System.Convert.ToInt32(mdlWgtGroup.AccountNo),
                            System.Convert.ToInt16(mdlWgtGroup.FleetNo),
                            System.Convert.ToInt16(mdlWgtGroup.FleetExpYear),
                            System.Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                            System.Convert.ToInt16(mdlWgtGroup.SupplementNo));

                        // A null or empty registrant list is treated like a mismatch, so delete is
                        // disabled.
                        if (registrantsList != null && registrantsList.Length > 0)
                        {
                            if (registrantsList[0].WeightGroupNo != mdlWgtGroup.WgtGroupNo)
                            {
                                lstPropertyToDisableFilter.Add("btnDeleteWeightGroup");
                            }
                        }
                        else
                        {
                            lstPropertyToDisableFilter.Add("btnDeleteWeightGroup");
                        }
                    }
                    else
                    {
                        lstPropertyToDisableFilter.Add("btnDeleteWeightGroup");
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;
                    }
                }


                // The fleet's groups are looked up without the supplement. An empty list disables
                // the Select button and both Copy From controls.
                List<WeightGroupDto> wgtGroupsList = _iWeightGroupQueryService.fetchWeightGroupdtosOfFleet
                    (Convert.ToInt32(mdlWgtGroup.AccountNo),
                    Convert.ToInt16(mdlWgtGroup.FleetNo),
                    Convert.ToInt16(mdlWgtGroup.FleetExpYear),
                    Convert.ToInt16(mdlWgtGroup.FleetExpMonth));
                if (wgtGroupsList.Count() == 0)
                {
                    //If there are no (registered) Weight Groups, then hide "...Select..." button
                    lstPropertyToDisableFilter.Add("btnGoToWeightGroupSelection");
                }
                if (wgtGroupsList.Count() == 0)
                {
                    //If there are no (registered) Weight Groups, then hide "Copy From" drop-down and "Copy From" button
                    lstPropertyToDisableFilter.Add(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, Nullable<int>>(_HtmlHelperWeightGroupVM, m => m.WgtGroupNoOld).ToString());
                    lstPropertyToDisableFilter.Add("btnCopyFrom");

                }
                // Functions "AJU" and "CWT" never offer copying, whatever the list size.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "CWT"))
                {
                    lstPropertyToDisableFilter.Add(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, Nullable<int>>(_HtmlHelperWeightGroupVM, m => m.WgtGroupNoOld).ToString());
                    lstPropertyToDisableFilter.Add("btnCopyFrom");
                }

                //R1C1-2008-C28:
                if (wgtGroupsList.Count() > 0 && webContext.IsAync)
                {
                    // For async contexts that have groups, copying is disabled when the control id
                    // produced for WgtGroupNo is already in the list, except for the listed
                    // functions.
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AFL", "AAC", "AVE", "CVF", "CVN", "AXV", "CMB", "XFF"))
                        if (lstPropertyToDisableFilter.Contains(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, Nullable<int>>(_HtmlHelperWeightGroupVM, m => m.WgtGroupNo).ToString()))
                        {
                            lstPropertyToDisableFilter.Add(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, Nullable<int>>(_HtmlHelperWeightGroupVM, m => m.WgtGroupNoOld).ToString());
                            lstPropertyToDisableFilter.Add("btnCopyFrom");
                        }
                }

                // For any type other than "T", CopyFromWgtGroupNoDisable is reset. A stored group
                // then disables copying except under "AAC" and "AFL". The expiry year here comes
                // from the session while the other keys come from the model.
                if (StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                {
                }
                else
                {
                    mdlWgtGroup.CopyFromWgtGroupNoDisable = false;
                    WeightGroupDto wgtObj = _iWeightGroupQueryService.fetchWeightGroup(System.Convert.ToInt32(mdlWgtGroup.AccountNo),
                        System.Convert.ToInt16(mdlWgtGroup.FleetNo),
                        System.Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                        System.Convert.ToInt16(webContext.FleetExpCcYy),
                        System.Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                        System.Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (wgtObj != null)
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
                        {
                            lstPropertyToDisableFilter.Add(WelvidexGenericHtmlHelper.cIdForController<WeightGroupVM, Nullable<int>>(_HtmlHelperWeightGroupVM, m => m.WgtGroupNoOld).ToString()); ;
                            lstPropertyToDisableFilter.Add("btnCopyFrom");
                        }
                    }
                }
                // setDisableProp receives the complete list, so every disable rule must be added
                // before this call.
                mdlWgtGroup.setDisableProp(lstPropertyToDisableFilter);
                mdlWgtGroup.CancelBtn = true;
                return View(ControllerConstants.DisplayPage.ViewWeightGroupDetails.ToString(), mdlWgtGroup);
            }

            else
                return View(ControllerConstants.DisplayPage.ErrorFound.ToString(), mdlWgtGroup);
        }


        /// <summary>
        /// Binds a fresh WeightGroupInquiryVM from the request, blocking on TryUpdateModelAsync. On
        /// a postback it dispatches by form_button_Name. Locate, or any name not listed, leaves
        /// retVal null, and that null is what DoWebProLogicForIrpOO and the caller receive.
        /// Non-postback requests render the empty inquiry page.
        /// </summary>
        public ActionResult HandleWeightGroupInquiry(IFormCollection incommingFormCollection)
        {
            WeightGroupInquiryVM mdlWgtGroupInquiry = new WeightGroupInquiryVM();
            ActionResult retVal = null;

            TryUpdateModelAsync(mdlWgtGroupInquiry).GetAwaiter().GetResult();

            if (IsPostBack)
            {
                switch (mdlWgtGroupInquiry.form_button_Name)
                {
                    case Buttons.Continue:
                        retVal = WeightGroupInquiry_btnProceed(mdlWgtGroupInquiry, incommingFormCollection);
                        break;
                    case Buttons.Refresh:
                        retVal = WeightGroupInquiry_btnRefresh();
                        break;
                    case Buttons.Quit:
                        retVal = WeightGroupInquiry_btnQuit();
                        break;
                    case Buttons.Locate:
                        break;
                }
            }
            else
            {
                retVal = WeightGroupInquiry(mdlWgtGroupInquiry);
            }

            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(retVal), webContext);

            return retVal;
        }


        /// <summary>
        /// Runs the inquiry search. Missing criteria become -1 sentinels, errors are gathered in
        /// appErrors, and one page of results is searched only when no error exists. Errors are
        /// copied into ModelState, and the same inquiry view is returned either way.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupInquiry_btnProceed(WeightGroupInquiryVM mdlWgtGroupInquiry, IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();

            int incommingBN = -1, incommingAccountNo = -1, incommingCvorNo = -1, incommingCvor = -1;
            int weightGrpNbr = -1, totalCount = -1;
            short incommingFleetNo = -1, incommingFleetExpCcYy = -1;
            int prevPageNo = 1;
            string orderBy = "ACCOUNT_NBR";
            SortDirection ordering = SortDirection.Ascending;
            int BlockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);

            DataSet dsWghtGrpList = null;

            incommingAccountNo = mdlWgtGroupInquiry.AccountNo ?? -1;
            incommingFleetNo = mdlWgtGroupInquiry.FleetNo ?? -1;
            incommingFleetExpCcYy = mdlWgtGroupInquiry.FleetExpYear ?? -1;
            weightGrpNbr = mdlWgtGroupInquiry.WgtGroupNo ?? -1;
            if (!String.IsNullOrEmpty(mdlWgtGroupInquiry.BN))
            {
                // TryParse sets the out value to 0 when it fails, so a non-numeric BN is sent as 0
                // rather than -1. For example, "abc" becomes 0, while an empty BN stays -1.
                Int32.TryParse(mdlWgtGroupInquiry.BN, out incommingBN);
            }
            // The parsed BN is what reaches the search as its TinNo argument.
            incommingCvorNo = incommingBN;
            incommingCvor = mdlWgtGroupInquiry.CVOR ?? -1;

            SessionContext sessionContext = webContext.ToSessionContext();
            // With every criterion blank (all -1 and BN null or empty), GEN1001 is raised and the
            // detailed validation below is skipped.
            if (incommingAccountNo == -1 && incommingFleetNo == -1 && incommingFleetExpCcYy == -1 && weightGrpNbr == -1 && (mdlWgtGroupInquiry.BN == string.Empty || mdlWgtGroupInquiry.BN == null) && incommingCvor == -1) { appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1001)); }

            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // The validator's result replaces appErrors rather than adding to it.
                appErrors = this.ValidateWeightGroupInquiry(mdlWgtGroupInquiry);
            }

            if (!webContext.IsInternal)
            {
                // For external users, the service-provider check adds its errors, with 0 passed
                // for a missing account or fleet. Its outcome also sets whether the grid is shown.
                appErrors.addAppErrors(this._webUserUtilityIRP.checkForServiceProvider(
                    mdlWgtGroupInquiry.AccountNo.HasValue ? Convert.ToInt32(mdlWgtGroupInquiry.AccountNo) : 0,
                    mdlWgtGroupInquiry.FleetNo.HasValue ? Convert.ToInt16(mdlWgtGroupInquiry.FleetNo) : (short)0,
                    -1,
                    sessionContext));

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    mdlWgtGroupInquiry.isDisplayWgtGroupGrid = false;
                }
                else
                {
                    mdlWgtGroupInquiry.isDisplayWgtGroupGrid = true;
                }
            }



            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // Searches the first page (prevPageNo 1), sorted by ACCOUNT_NBR ascending.
                // totalCount is filled in by the search through ref.
                dsWghtGrpList = this.getWeightGroupList(incommingAccountNo, incommingFleetNo, incommingFleetExpCcYy, weightGrpNbr, incommingCvorNo, incommingCvor, prevPageNo, orderBy, ordering, ref totalCount);


                if (dsWghtGrpList.Tables[0].Rows.Count == 0)
                {
                }
                else
                {
                    if (dsWghtGrpList.Tables[0].Rows.Count == 1)
                    {
                        string accountNo = dsWghtGrpList.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString().Trim();
                        string fleetNbr = dsWghtGrpList.Tables[0].Rows[0]["FL_NBR"].ToString().Trim();
                        string fleetExpMonth = dsWghtGrpList.Tables[0].Rows[0]["FL_EXP_MM"].ToString().Trim();
                        string fleetExpCcYy = dsWghtGrpList.Tables[0].Rows[0]["FL_EXP_CCYY"].ToString().Trim();
                        string wgtGroupNo = dsWghtGrpList.Tables[0].Rows[0]["WGT_GROUP_NBR"].ToString().Trim();
                        string[] row = new string[10];
                        row[0] = accountNo;
                        row[1] = fleetNbr;
                        row[2] = fleetExpMonth;
                        row[3] = fleetExpCcYy;
                        row[4] = wgtGroupNo;
                    }
                }

                // The grid is shown whenever the search ran, even when it found no rows.
                mdlWgtGroupInquiry.isDisplayWgtGroupGrid = true;
            }



            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(ControllerConstants.DisplayPage.WeightGroupInquiry.ToString(), mdlWgtGroupInquiry);
        }


        /// <summary>
        /// Clears ModelState and redirects to ProcessRequest with the inquiry page, so the page is
        /// rebuilt by a fresh GET instead of from the posted form.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupInquiry_btnRefresh()
        {
            ModelState.Clear();
            return this.RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = ControllerConstants.DisplayPage.WeightGroupInquiry });
        }

        [NonAction]
        public ActionResult WeightGroupInquiry_btnQuit()
        {
            return Quit();
        }

        /// <summary>
        /// Renders the inquiry page with the given model. HandleWeightGroupInquiry uses it for
        /// non-postback requests.
        /// </summary>
        public ActionResult WeightGroupInquiry(WeightGroupInquiryVM mdlWgtGroupInquiry)
        {
            return View(ControllerConstants.DisplayPage.WeightGroupInquiry.ToString(), mdlWgtGroupInquiry);
        }



        /// <summary>
        /// Reads the '#'-separated "grid_argument" form field. Parts 0 to 3 and part 7 are
        /// converted to numbers and part 5 is kept as text, so fewer than eight parts throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void WeightGroupInquiry_GridSelect(WeightGroupInquiryVM mdlWgtGroupInquiry)
        {
            int accountNo = 0;
            short fleetNo = 0;
            short irp = 0;
            short fleet = 0;
            short fleetExpCcYy = 0;
            String strGridArg = string.Empty;

            if (this.Request.Form["grid_argument"].ToString() != null)
            {
                string[] strGridArgArray = this.Request.Form["grid_argument"].ToString().Split('#');
                if (strGridArgArray.Count() != 0)
                {
                    accountNo = Utility.Standard.Util.StringUtil.ConvertToInt(strGridArgArray[0]);
                    fleetNo = Utility.Standard.Util.StringUtil.ConvertToShort(strGridArgArray[1]);
                    irp = Utility.Standard.Util.StringUtil.ConvertToShort(strGridArgArray[2]);
                    fleet = Utility.Standard.Util.StringUtil.ConvertToShort(strGridArgArray[3]);
                    fleetExpCcYy = Utility.Standard.Util.StringUtil.ConvertToShort(strGridArgArray[7]);
                    strGridArg = strGridArgArray[5];
                }
            }
        }


        /// <summary>
        /// Gets one block of matching groups from commonSearchWeightGroupDS, using currentIndex as
        /// the page and UtilSettings.BlockSize as its size, with totalCount passed by ref. It then
        /// adds four display columns to the first table and fills them row by row.
        /// </summary>
        protected DataSet getWeightGroupList(int AccountNo, short FleetNo, short FleetExpYear, int WgtGroupNo, int TinNo, int cvor, int currentIndex, string sortingText, SortDirection sortDirection, ref int totalCount)
        {
            AppErrors appErrors = new AppErrors();
            DataSet dstWghtGrpList = null;
            int BlockSize = Constants.UtilSettings.BlockSize;

            dstWghtGrpList = _iWeightGroupQueryService.commonSearchWeightGroupDS(AccountNo, FleetNo, FleetExpYear, WgtGroupNo, TinNo, cvor, currentIndex, sortingText, sortDirection, BlockSize, ref totalCount);

            // DataColumn created with only a name has type string, so the values assigned to these
            // columns are stored as strings.
            dstWghtGrpList.Tables[0].Columns.Add(new DataColumn("NoOfActiveVehiclesw"));
            dstWghtGrpList.Tables[0].Columns.Add(new DataColumn("BaseJurWgt"));
            dstWghtGrpList.Tables[0].Columns.Add(new DataColumn("MaxGrossWeight"));
            dstWghtGrpList.Tables[0].Columns.Add(new DataColumn("MaxGrossWeightCA"));

            for (Int32 i = 0; i < dstWghtGrpList.Tables[0].Rows.Count; i++)
            {
                int intNoOfActiveVLFVeh = 0;

                // Each row must have non-null numeric ACCOUNT_NBR, FL_NBR, WGT_GROUP_NBR and
                // NO_OF_VEH values, or Convert throws.
                int accountNumber = Convert.ToInt32(dstWghtGrpList.Tables[0].Rows[i]["ACCOUNT_NBR"]);
                Int16 fleetNumber = System.Convert.ToInt16(dstWghtGrpList.Tables[0].Rows[i]["FL_NBR"]);
                Int32 wgtGrpNumber = Convert.ToInt32(dstWghtGrpList.Tables[0].Rows[i]["WGT_GROUP_NBR"]);

                intNoOfActiveVLFVeh = Convert.ToInt32(dstWghtGrpList.Tables[0].Rows[i]["NO_OF_VEH"]);

                dstWghtGrpList.Tables[0].Rows[i]["NoOfActiveVehiclesw"] = intNoOfActiveVLFVeh;
                // Makes one service call per row, so the number of lookups grows with the block
                // size.
                Utility.Standard.Dto.IRP.WeightDto[] weights = _iWeightGroupQueryService.fetchWeightInquiry(accountNumber, fleetNumber, wgtGrpNumber); //Get the weights for that wgtGrpNumber

                // Keeps only the weights for the base jurisdiction, newest LastUpdTs first, so
                // weights[0] is the latest. For example, with base-jurisdiction entries from two
                // updates, the later one supplies BaseJurWgt.
                weights = weights.ToList().Where(a => a.Juris == Constants.UtilSettings.BaseJuris)
    .OrderByDescending(a => a.LastUpdTs).ToArray();

                // Canadian jurisdictions checked in kilograms use WgtKgs, falling back to
                // MAX_GROSS_WGT_KGS. Every other setup uses WgtQ, falling back to
                // MAX_GROSS_WGT_LBS. The fallback applies when no base-jurisdiction weight exists.
                if (Constants.IsCanadianJurisdiction && Constants.checkWgtInKgs)
                {
                    dstWghtGrpList.Tables[0].Rows[i]["BaseJurWgt"] = weights.Length != 0 ? weights[0].WgtKgs : dstWghtGrpList.Tables[0].Rows[i]["MAX_GROSS_WGT_KGS"];
                }
                else
                {
                    dstWghtGrpList.Tables[0].Rows[i]["BaseJurWgt"] = weights.Length != 0 ? weights[0].WgtQ : dstWghtGrpList.Tables[0].Rows[i]["MAX_GROSS_WGT_LBS"];
                }

                // The two maximum-weight display columns copy the raw pound and kilogram values
                // whatever the jurisdiction settings.
                dstWghtGrpList.Tables[0].Rows[i]["MaxGrossWeight"] = dstWghtGrpList.Tables[0].Rows[i]["MAX_GROSS_WGT_LBS"];
                dstWghtGrpList.Tables[0].Rows[i]["MaxGrossWeightCA"] = dstWghtGrpList.Tables[0].Rows[i]["MAX_GROSS_WGT_KGS"];
            } //end for

            return dstWghtGrpList;
        }
    }
}
