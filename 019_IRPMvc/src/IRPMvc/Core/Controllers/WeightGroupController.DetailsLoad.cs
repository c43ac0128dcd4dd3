/*
 * Prepares the weight-group details page for the current fleet and IRP function. It builds a list
 * of control ids to disable and changes the bound WeightGroupVM in place. Query-service lookups of
 * the fleet, supplement and weight groups, along with the function code held in webContext, decide
 * which fields and buttons stay active. When webContext marks a trailer fleet whose CMV type is C
 * and the request is not async, it instead inserts one weight group per code-table entry and
 * redirects to the vehicle query page. Messages held in webContext are moved into ModelState and
 * then cleared from the context, and the disable list is applied to the model last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.WeightGroup;
using Utility.Core.MVC;
using IRPMvc.Core.Util;
using Utility.Core.Util;
using IRPServiceLayer.Standard.Service;
using GenOutbound.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.Comments;
using System.Collections;
using Utility.Core.Models.Location;
using Utility.Standard.Vo.Enterprise;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// Works on mdlWgtGroup in place. fetchFromDb is passed to fillPanel and editViewFunction,
        /// and it also decides whether comments are loaded. The normal path returns result, which
        /// is never assigned, so only the redirect path returns a non-null ActionResult.
        /// </summary>
        public ActionResult WeightGroupDetails_Load(WeightGroupVM mdlWgtGroup, bool fetchFromDb)
        {
            ActionResult result = null;
            // Clears binding errors first, so the only errors on the page are the ones this method
            // copies from appErrors near the end.
            ModelState.Clear();
            logger.debug("Entering in WgtGroup.WeightGroupDetails_Load");
            AppErrors appErrors = new AppErrors();
            // Used only by the trailer insert loop, which copies its session and transaction
            // numbers back into webContext after each insert.
            SessionContext sessionContext = webContext.ToSessionContext();

            // Control ids gathered here are applied together by setDisableProp at the end. It is a
            // plain List, so the same id added twice does no harm.
            List<string> disableList = new List<string>();
            // Starts empty and this method only removes from it, so it reaches setRequiredProps
            // empty.
            List<string> requiredList = new List<string>();
            // The account, fleet, supplement and name header fields are disabled on every path.
            // Ids come from the cIdForController helper, so later Contains checks must build their
            // ids the same way.
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.AccountNo).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.FleetNo).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.SupplementNo).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.LegalName).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.DBA).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.FleetExpYear).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.FleetExpMonth).ToString());
            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.SupplementDesc).ToString());
            // Demo mode, or a base jurisdiction in this list, locks the group type field.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "WV", "ID", "DC", "CT", "AB", "BC"))
            {
                disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupType).ToString());
            }
            // Only internal users may edit the group number.
            if (!webContext.IsInternal)
            {
                disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString());
            }

            // viewModel and mdlWgtGroup are the same object, so setting IsAddWeightGroup here also
            // changes mdlWgtGroup.
            WeightGroupVM viewModel = mdlWgtGroup;
            // A non-empty IsAddWeightGroup query value sets the flag to true only when it equals
            // Y, ignoring case. For example "y" gives true and "N" gives false. An empty value
            // keeps the posted flag.
            viewModel.IsAddWeightGroup = (!StringUtil.equalsIgnoreCase(Constants.AppUtil.getQueryStringValue("IsAddWeightGroup"), string.Empty)) ? (StringUtil.equalsIgnoreCase(Constants.AppUtil.getQueryStringValue("IsAddWeightGroup"), "Y") ? true : false) : mdlWgtGroup.IsAddWeightGroup;
            // Fills the drop-down lists, including MaxGrossWeights, before the type-based
            // filtering below removes options.
            FillDropDownList(mdlWgtGroup);

            // Looks up the fleet by the keys in webContext. A null result skips both the trailer
            // setup and the Cvor copy.
            FleetDto fleet = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            if (null != fleet)
            {
                // A trailer fleet forces the group type and both gross weights from settings,
                // disables the weight, copy and delete controls, and locks the grid. The same
                // setup runs again near the end so these values win over later branches.
                if (fleet.FltType.Equals(Constants.FleetTypes.Trailer))
                {
                    webContext.IsTrailerFleet = true;
                    mdlWgtGroup.WgtGroupType = Constants.VehicleType.Trailor;
                    mdlWgtGroup.MaxGrossWeight = Constants.UtilSettings.MaxGrossWeights;
                    mdlWgtGroup.MaxGrossWeightCA = Constants.UtilSettings.MaxGrossWeights;
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString());
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeightCA).ToString());
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.OldWgtGroupNo).ToString());
                    disableList.Add("btnCopyFrom");
                    disableList.Add("btnDeleteWeightGroup");
                    mdlWgtGroup.disableGrid = true;
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupType).ToString());
                }
                mdlWgtGroup.Cvor = StringUtil.ConvertToInt(fleet.FlCvor);
            }



            // A null group type skips the option filtering and the locking below.
            if (null != mdlWgtGroup.WgtGroupType)
            {


                // For type P on a non-trailer fleet, the option whose value is 12000 is removed
                // from MaxGrossWeights unless the base jurisdiction is MO.
                if (!webContext.IsTrailerFleet && mdlWgtGroup.WgtGroupType.Equals("P"))
                {
                    if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "MO"))
                        mdlWgtGroup.MaxGrossWeights = mdlWgtGroup.MaxGrossWeights.Where(m => m.Value != "12000").ToList();
                }
                else
                {
                    // Any other type, or any type on a trailer fleet, locks the group number and
                    // both weight fields.
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString());
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString());
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeightCA).ToString());
                }
            }
            // When the CA list has an option valued 37000 and MaxGrossWeight is unset,
            // MaxGrossWeightCA gets its default from settings. Find returns null when the option
            // is absent, and the ?. then makes the comparison false.
            if (null != mdlWgtGroup.MaxGrossWeightsCA && mdlWgtGroup.MaxGrossWeightsCA.Count() > 0 && mdlWgtGroup.MaxGrossWeightsCA.Find(b => b.Value == "37000")?.Value == "37000")
            {
                if (null == mdlWgtGroup.MaxGrossWeight)
                {
                    mdlWgtGroup.MaxGrossWeightCA = Constants.UtilSettings.MaxGrossWeightsCA;
                }
            }
            // Fills the panel before the function-specific branches, which change the same model.
            fillPanel(mdlWgtGroup, fetchFromDb);
            // CWT forces MaxGrossWeight disabled before editViewFunction sees the list. The
            // old-number field and the copy button are disabled after it returns.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CWT"))
            {
                if (!disableList.Contains(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString()))
                {
                    requiredList.Remove(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString());
                }
                if (!disableList.Contains(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString()))
                {
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString());
                }


                editViewFunction(mdlWgtGroup, disableList, fetchFromDb);
                disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNoOld).ToString());
                disableList.Add("btnCopyFrom");
            }

            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC"))
            {
                editViewFunction(mdlWgtGroup, disableList, fetchFromDb);
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "AVE", "AXV", "CVF", "CVN", "XFF", "CMB"))
            {
                editViewFunction(mdlWgtGroup, disableList, fetchFromDb);
                // HasValue is checked before .Value, so a null number reaches only the -1 test,
                // which is false for null.
                if ((mdlWgtGroup.WgtGroupNo.HasValue && _iWeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, mdlWgtGroup.WgtGroupNo.Value)) || mdlWgtGroup.WgtGroupNo == -1)
                {
                    if (!StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                    {
                        if (disableList.Contains("Juris"))
                        {
                            disableList.Remove("Juris");
                        }

                        if (mdlWgtGroup.disableGrid)
                        {
                            mdlWgtGroup.disableGrid = false;
                        }
                    }
                }
                else
                {
                    // Convert.ToInt32 on a null WgtGroupNo resolves to the object overload and
                    // returns 0, so the lookup then uses group number 0.
                    WeightGroupDto wgtGrpDto = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (null != wgtGrpDto)
                    {
                        mdlWgtGroup.disableGrid = true;
                    }                    
                    else
                    {
                        mdlWgtGroup.disableGrid = false;
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU"))
            {
                editViewFunction(mdlWgtGroup, disableList, fetchFromDb);
            }
            // Web users get further restrictions after the function branches have set their own.
            if (!webContext.IsInternal)
            {
                disableForWebUser();
            }

            // The WeightGroupNo query value is decrypted, and the text before the first # is the
            // group number. For example "12#x" gives 12. A non-numeric prefix makes
            // Convert.ToInt32 throw FormatException.
            string decryptedWgtGroupNo = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("WeightGroupNo"));
            if (null != decryptedWgtGroupNo && decryptedWgtGroupNo != string.Empty)
            {
                string[] parts = decryptedWgtGroupNo.ToString().Split('#');
                mdlWgtGroup.WgtGroupNo = Convert.ToInt32(parts[0]);
                // TempData is cleared first, so WeightGroupNo is the only entry left after this
                // request.
                TempData.Clear();
                TempData.Add("WeightGroupNo", Convert.ToInt32(parts[0]));

                // A Refresh post always hides and disables delete. Otherwise the buttons are shown
                // when the group is stored or the function is RWC.
                if (!mdlWgtGroup.form_button_Name.Equals("Refresh"))
                {
                    var weightGroup = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));

                    if (null != weightGroup)
                    {
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;
                    }
                    else if (null == weightGroup && webContext.IrpFunction == "RWC")
                    {
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;
                    }
                    else
                    {
                        disableList.Add("btnDeleteWeightGroup");
                        mdlWgtGroup.ShowBtnSelectionNDelete = false;
                    }
                }
                else
                {
                    disableList.Add("btnDeleteWeightGroup");
                    mdlWgtGroup.ShowBtnSelectionNDelete = false;
                }
            }
            else
            {
                // With no encrypted number, the saved group decides the buttons. RWC without a
                // saved group shows them but checks the registrant details and renewal groups
                // before allowing delete.
                WeightGroupDto existingWgtGroup = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                if (null != existingWgtGroup)
                {
                    mdlWgtGroup.ShowBtnSelectionNDelete = true;
                }
                else if (webContext.IrpFunction == "RWC" && null == existingWgtGroup)
                {
                    mdlWgtGroup.ShowBtnSelectionNDelete = true;

                    RegistrantDto[] regDetails = _iVehicleQueryService.fetchRegDetails(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (null != regDetails && regDetails.Length > 0)
                    {
                        // Delete stays active only when the first registrant's WeightGroupNo
                        // equals the model's number.
                        if (!(regDetails[0].WeightGroupNo == mdlWgtGroup.WgtGroupNo))
                        {
                            disableList.Add("btnDeleteWeightGroup");
                        }
                    }
                    else if (null == regDetails || regDetails.Length == 0)
                    {
                        // With no registrants, any renewal weight group for the context keys
                        // disables delete.
                        WeightGroupDto[] wgtRen = _iWeightGroupQueryService.getWeightGroupRen(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                        if (wgtRen.Length > 0)
                        {
                            disableList.Add("btnDeleteWeightGroup");
                        }
                    }

                    else
                    {
                        disableList.Add("btnDeleteWeightGroup");
                        disableList.Add("btnGoToWeightGroupSelection");
                    }
                }

                else
                {
                    // Any other function without a saved group keeps the buttons visible but
                    // disables delete.
                    disableList.Add("btnDeleteWeightGroup");
                    mdlWgtGroup.ShowBtnSelectionNDelete = true;
                }
            }

            // Reads every weight group of the fleet and expiry. An empty result disables selection
            // unless the function is RWC, and it always disables copying.
            IList<WeightGroupDto> fleetWgtGroups = _iWeightGroupQueryService.fetchWeightGroupdtosOfFleet(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth));
            if (fleetWgtGroups.Count() == 0 && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
            {
                disableList.Add("btnGoToWeightGroupSelection");
            }
            if (fleetWgtGroups.Count() == 0)
            {
                disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNoOld).ToString());
                disableList.Add("btnCopyFrom");
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "CWT"))
            {
                disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNoOld).ToString());
                disableList.Add("btnCopyFrom");
            }
            else
            {
                // Copying is enabled by default. It is disabled again only when the current group
                // is stored, the function is not AAC or AFL, and the group number is already
                // locked.
                mdlWgtGroup.CopyFromWgtGroupNoDisable = false;
                WeightGroupDto currentWgtGroup = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                if (null != currentWgtGroup)
                {
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
                    {

                        if (disableList.Contains(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString()))
                        {
                            disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNoOld).ToString());
                            disableList.Add("btnCopyFrom");
                        }
                    }
                }
            }


            // These are the comment and fleet lookup keys from webContext. Padding the fleet
            // number then parsing it back leaves its value unchanged, for example 7 becomes "007"
            // and then 7.
            var accountNo = Convert.ToInt32(webContext.AccountNumber);
            var fleetNo = Convert.ToInt32(webContext.FleetNumber.ToString().PadLeft(3, '0'));
            var expYear = Convert.ToInt32(webContext.FleetExpCcYy);
            var expMonth = Convert.ToInt32(webContext.FleetExpMm);
            // Stays 0 unless a saved group is found, and is passed to the comment query.
            var wgtGroupNbr = 0;

            WeightGroupDto savedWgtGroup = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
            if (null != savedWgtGroup)
            {
                wgtGroupNbr = savedWgtGroup.WgtGroupNbr;
            }
            // Comments load only on a database fetch and not when adding. commentsVM1 is replaced
            // only when at least one comment is returned, otherwise the bound value remains.
            if (fetchFromDb && !mdlWgtGroup.IsAddWeightGroup)
            {
                List<CommentDtoVO> comments = new List<CommentDtoVO>();
                comments = _iCommentQueryService.getCommentDtosForIRP(-1, accountNo, fleetNo, expYear, expMonth, -1, -1, "WGT", string.Empty, wgtGroupNbr);
                if (comments.Count > 0)
                {
                    mdlWgtGroup.commentsVM1 = new CommentsVM();
                    mdlWgtGroup.commentsVM1.CommentList = getCommentsModelList(comments);
                }
            }

            // The fleet is fetched again by the padded keys. Its CMVFleetType is read only when
            // IsTrailerFleet is true, because && short-circuits.
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountNo, Convert.ToInt16(fleetNo), Convert.ToInt16(expYear), Convert.ToInt16(expMonth));

            if (webContext.IsTrailerFleet && fleetDto.CMVFleetType.Equals("C"))
            {
                // Each code-table entry becomes a group numbered from 1 in dictionary order. A
                // value of 0 gives type T, anything else gives type P. For example, values 0 then
                // 5000 give group 1 as T with weight 0 and group 2 as P with weight 5000.
                if (webContext.IsAync == false)
                {
                    mdlWgtGroup.WeightList = new List<WeightVM>();
                    Dictionary<string, string> maxGrossWeights = _iCodeTableQueryService.getAllCodeTable("MAXGWT", webContext.UserLanguagePref);
                    int wgtGroupNo = 1;
                    foreach (KeyValuePair<string, string> kvp in maxGrossWeights)
                    {
                        mdlWgtGroup.WgtGroupNo = wgtGroupNo;
                        var gwt = 0;
                        var fweight = 0;
                        // A non-numeric code-table value makes Convert.ToInt32 throw
                        // FormatException before any insert for that entry.
                        gwt = Convert.ToInt32(kvp.Value);
                        if (gwt == 0)
                        {
                            mdlWgtGroup.WgtGroupType = "T";
                        }
                        else
                        {
                            mdlWgtGroup.WgtGroupType = "P";
                        }
                        List<WeightDto> weights = new List<WeightDto>();
                        WeightGroupDto newWgtGroup = new WeightGroupDto();
                        List<CommentDtoVO> newComments = new List<CommentDtoVO>();
                        // The weight rows and the group DTO are both built from the model, whose
                        // number and type were set just above for this entry.
                        ConvertDatalistToWeightDtos(weights, gwt, fweight, 2, mdlWgtGroup);
                        ConvertPaneltoWgtgroupdto(newWgtGroup, gwt, fweight, mdlWgtGroup);
                        // The supplement is fetched on each pass and passed to the insert together
                        // with the session context.
                        SupplementDto supplement = _iSupplementQueryService.getSupplement(StringUtil.ConvertToInt(webContext.AccountNumber),
                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                        _iWeightGroupCommandService.insert(newWgtGroup, weights, supplement, sessionContext, webContext.IPAddress, newComments);
                        // The numbers that the insert assigned to sessionContext are copied into
                        // webContext, so later requests carry them.
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                        wgtGroupNo++;
                    }
                    // Ends the request here, so the disable list and message handling below never
                    // run on this path.
                    return RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VEHICLEQUERY });
                }
                // Async requests skip the inserts and lock the weight grid and the group type
                // instead.
                disableList.Add("WeightQ");
                disableList.Add("WgtGroupType");
            }

            // Type T groups can never be deleted from this page.
            if (mdlWgtGroup.WgtGroupType == "T")
            {
                disableList.Add("btnDeleteWeightGroup");
            }
            // Sets the tab navigation state in webContext for this page's location.
            TabAction tabAction = _tabAction;
            var location = "WEIGHT_GROUP_DETAILS";
            tabAction.GetNextLocation(webContext, location);
            tabAction.setTabAction(webContext);

            // IrpMessage is added to the context errors, all of them are copied into appErrors,
            // and then both are cleared so each message shows only once.
            if (StringUtil.isNotBlank(webContext.IrpMessage) || null != Constants.AppUtil.extractMessages(webContext.AppErrors.Get()))
            {
                if (StringUtil.isNotBlank(webContext.IrpMessage))
                {
                    webContext.AppErrors.AddAppError(webContext.IrpMessage);
                }

                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.IrpMessage = null;
                webContext.AppErrors.Clear();
            }
            // Numbers above 9999 are rejected. For example, 10000 adds the message and clears the
            // field.
            if (mdlWgtGroup.WgtGroupNo != null && mdlWgtGroup.WgtGroupNo > 9999)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWGTGRP33));
                mdlWgtGroup.WgtGroupNo = null;
            }

            // Copies the collected errors into the ModelState that was cleared at the start.
            if ((null != Constants.AppUtil.extractErrors(appErrors) || null != Constants.AppUtil.extractMessages(appErrors)))
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            // On this non-redirect path WeightList comes from the bound model, and a non-null list
            // locks the grid.
            if (webContext.IsTrailerFleet && fleetDto.CMVFleetType.Equals("C"))
            {
                if (mdlWgtGroup.WeightList != null)
                {
                    mdlWgtGroup.disableGrid = true;
                }
            }

            // Runs the trailer setup again so its type and weights override anything the branches
            // or fillPanel changed. This pass does not add the type field or the delete button to
            // the disable list.
            if (null != fleet)
            {
                if (fleet.FltType.Equals(Constants.FleetTypes.Trailer))
                {
                    webContext.IsTrailerFleet = true;
                    mdlWgtGroup.WgtGroupType = Constants.VehicleType.Trailor;
                    mdlWgtGroup.MaxGrossWeight = Constants.UtilSettings.MaxGrossWeights;
                    mdlWgtGroup.MaxGrossWeightCA = Constants.UtilSettings.MaxGrossWeights;
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString());
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeightCA).ToString());
                    disableList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.OldWgtGroupNo).ToString());
                    disableList.Add("btnCopyFrom");
                    mdlWgtGroup.disableGrid = true;
                }
            }
            {
                logger.debug("Exiting in Irp_WeightGroup_WgtGroup.WeightGroupDetails_Load");
                // Applies every collected control id to the model in one call.
                mdlWgtGroup.setDisableProp(disableList);

                // This compares the plain string WgtGroupNo, not a cIdForController id, and drops
                // that entry from the required list when it is disabled.
                if (disableList.Contains("WgtGroupNo"))
                {
                    if (requiredList.Contains("WgtGroupNo"))
                    {
                        requiredList.Remove("WgtGroupNo");
                    }
                }

                mdlWgtGroup.setRequiredProps(requiredList);
                return result;
            }
        }
    }
}
