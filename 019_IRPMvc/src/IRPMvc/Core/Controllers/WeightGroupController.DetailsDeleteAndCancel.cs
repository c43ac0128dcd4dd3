/*
 * Handles three button actions on the weight group details page: returning to weight group
 * selection, deleting a weight group, and cancelling the current work by backing out its
 * transaction. Delete loads the group, checks whether it is still used and whether weights exist
 * for it in other years, and checks the supplement state. It deletes only when all of these checks
 * pass, then redirects; otherwise it re-renders the details view with the errors and recalculated
 * button and grid flags. Cancel runs an optional vehicle-count check, sets grid flags, and then
 * either shows the blocking errors or messages or calls backOut and quits. The actions share
 * webContext (session number, transaction id, function code, AppErrors), ModelState and TempData,
 * and all are marked NonAction, so they run only when other controller code calls them.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WeightGroup;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// Clears ModelState and then redirects to ProcessRequest with the WeightGroup display
        /// page, which leaves the details page for the selection page.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails_btnGoToWeightGroupSelection()
        {
            ModelState.Clear();

            return RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroup });
        }

        /// <summary>
        /// Deletes the weight group only when the supplement check adds nothing and no other
        /// records or other-year weights refer to it. After a delete it redirects with a success
        /// message; otherwise it returns the details view with errors and with recalculated
        /// ShowBtnSelectionNDelete and disableGrid flags.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails_btnDeleteWeightGroup(WeightGroupVM mdlWgtGroup)
        {
            // appErrors collects only this request's errors and messages. Whether it is empty
            // decides both whether the delete runs and which view is returned.
            AppErrors appErrors = new AppErrors();
            List<string> disableStates = new List<string>();

            // sessionCtx is passed to deleteWeightGroup, and its SessionNbr and TransectionId are
            // copied back into webContext after the delete.
            SessionContext sessionCtx = webContext.ToSessionContext();
            WeightGroupDto wgtGrpVal = new WeightGroupDto();

            //#7013 added method implementation to process delete programmatically
            wgtGrpVal = _iWeightGroupQueryService.fetchWeightGroup(webContext.AccountNumber, webContext.FleetNumber, (int)mdlWgtGroup.WgtGroupNo, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            // wgrdto (records from checkWeightGroupused) and weightDto (weights for this group in
            // years other than the fleet's expiry year) are both keyed from wgtGrpVal, the group
            // fetched with webContext keys. A non-empty list in either blocks the delete.
            List<WeightGroupDto> wgrdto = new List<WeightGroupDto>();
            List<WeightDto> weightDto = new List<WeightDto>();
            wgrdto = _iWeightGroupQueryService.checkWeightGroupused(wgtGrpVal.CarrierAcNbr, wgtGrpVal.FltNbr, wgtGrpVal.WgtGroupNbr);
            weightDto = _iWeightGroupQueryService.getWeightDtosInOtherYear(wgtGrpVal.CarrierAcNbr, wgtGrpVal.FltNbr, wgtGrpVal.WgtGroupNbr, wgtGrpVal.FltExpCcYy);

            // In the original state ("O"), a supplement number or expiry year that differs from
            // the current context adds IRPWGTGRP28. That error suppresses the delete branch below.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(wgtGrpVal.CarrierAcNbr, wgtGrpVal.FltNbr, wgtGrpVal.FltExpCcYy, wgtGrpVal.FltExpMm, wgtGrpVal.SupNbr);
            if(supplementDto != null)
            {
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "O"))            // Comparing the state of the supplement in views to see if its on Original state
                {
                    if (supplementDto.SuppNbr != webContext.SupplementNbr || supplementDto.FltExpCcYy != webContext.FleetExpCcYy)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP28));
                    }
                }
            }
            

            //CP-14298
           string encryptedWeightgroupId   = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("WeightGroupNo"));
            // Unlike wgtGrpVal, this fetch uses the keys posted in the view model. Whether it
            // returns a group decides whether the Selection and Delete buttons are shown.
            WeightGroupDto wgtGrpcheckVal = _iWeightGroupQueryService.fetchWeightGroup((Convert.ToInt32(mdlWgtGroup.AccountNo)), (Convert.ToInt16(mdlWgtGroup.FleetNo)),  (Convert.ToInt32(mdlWgtGroup.WgtGroupNo)), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
            
            //CP-15156 - Weight Group grid count is incorrect
            if (encryptedWeightgroupId != null && encryptedWeightgroupId != string.Empty)
            {
                // The decrypted query value is split on '#', and the first segment becomes the
                // weight group number. For "12#x", WgtGroupNo becomes 12. TempData is cleared
                // first so that it holds only this key.
                var split = encryptedWeightgroupId.ToString().Split('#');
                mdlWgtGroup.WgtGroupNo = Convert.ToInt32(split[0]);
                TempData.Clear();
                TempData.Add("WeightGroupNo", Convert.ToInt32(split[0]));

                //CP-16928 start
                if (mdlWgtGroup.form_button_Name.Equals("Refresh"))
                {
                    // A Refresh post always hides the Selection and Delete buttons, whatever the
                    // fetch returned.
                    mdlWgtGroup.ShowBtnSelectionNDelete = false;
                    disableStates.Add("btnDeleteWeightGroup");
                }
                else
                {
                    // A group found with the model keys shows the buttons. The RWC function shows
                    // them even when no group is found. In every other case they are hidden.
                    if (wgtGrpcheckVal != null)
                    {
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;
                    }
                    else if (wgtGrpcheckVal == null && webContext.IrpFunction == "RWC")// CP-14051 -for RWC scenario the Selection button is enabled irespective checks
                    {
                        mdlWgtGroup.ShowBtnSelectionNDelete = true;
                    }
                    else
                    {
                        disableStates.Add("btnDeleteWeightGroup");
                        mdlWgtGroup.ShowBtnSelectionNDelete = false;
                    }
                }

                //CP-16928 end
            }
            else
            {
                // With no query value, the same checks apply, but the last else still sets
                // ShowBtnSelectionNDelete to true and only records the delete button in
                // disableStates.
                if (wgtGrpcheckVal != null)
                {
                    mdlWgtGroup.ShowBtnSelectionNDelete = true;
                }
                //CP-14051 -for RWC scenario the Selection button is enabled irespective checks
                else if (wgtGrpcheckVal == null && webContext.IrpFunction == "RWC")
                {
                    mdlWgtGroup.ShowBtnSelectionNDelete = true;
                }
                else
                {
                    disableStates.Add("btnDeleteWeightGroup");
                    mdlWgtGroup.ShowBtnSelectionNDelete = true;
                }
            }

            // Runs only when the supplement check added nothing. Tracing the counts: wgrdto 0 and
            // weightDto 0 deletes and redirects; wgrdto 2 adds IRPWGTGRP25; wgrdto 0 and weightDto
            // 3 adds IRPWGTGRP29 listing the years.
            if ((Constants.AppUtil.extractErrors(appErrors) == null) && ((Constants.AppUtil.extractMessages(appErrors) == null)))
            {
                int count = wgrdto.Count;
                if (count.Equals(0))
                {
                    count = weightDto.Count;
                    if (count.Equals(0))
                    {
                        // Deletes with the keys of the group fetched from webContext, so the
                        // session numbers that the service writes into sessionCtx are carried back
                        // into webContext.
                        _iWeightGroupCommandService.deleteWeightGroup(wgtGrpVal.CarrierAcNbr, wgtGrpVal.FltNbr, wgtGrpVal.WgtGroupNbr, wgtGrpVal.FltExpCcYy, wgtGrpVal.FltExpMm, wgtGrpVal.SupNbr, sessionCtx);
                        webContext.SessionNbr = sessionCtx.SessionNbr;
                        webContext.TransectionId = sessionCtx.TransectionId;

                        //To delete the rules, from the temp RWC notification table that will show up in the Rules dispalyed during the RWC closeout
                        int[] rwc_Uids = _mcsIrRwcNotificationDao.getMcsIrRwcNotificationUid(wgtGrpVal.CarrierAcNbr, wgtGrpVal.FltNbr, wgtGrpVal.FltExpCcYy, wgtGrpVal.FltExpMm, wgtGrpVal.SupNbr, "WEIGHT_GROUP");

                        // Only the first notification uid returned is removed. Its child rows are
                        // deleted before the parent row.
                        if (rwc_Uids.Count() != 0)
                        {
                            _mcsIrRwcNotificationChildDao.deleteMcsIrRwcNotificationChildDtoByUid(rwc_Uids[0]);
                            _mcsIrRwcNotificationDao.deleteMcsIrRwcNotificationDto(rwc_Uids[0]);
                        }

                        // The success message goes on webContext.AppErrors rather than the local
                        // appErrors, because the local list does not reach the redirected request.
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP26));
                        return RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = ControllerConstants.DisplayPage.WeightGroup});//CP-7087
                    }
                }

                // Reached only when the delete was skipped. Usage by other records is reported in
                // preference to weights in other years, so at most one of the two messages is
                // added.
                count = wgrdto.Count;
                if (!count.Equals(0))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP25));
                }
                else
                {
                    count = weightDto.Count;
                    if (!count.Equals(0))
                    {
                        // Builds a list of distinct expiry years with a trailing comma and then
                        // trims it. For years A and B, "A,B," becomes "A,B". The count check
                        // guarantees that years is not null here.
                        string years = null;
                        foreach (Int16 single_year in weightDto.Select(a => a.FltExpCcYy).Distinct())
                        {
                            int curr_year = single_year;
                            years += curr_year.ToString() + ",";
                        }
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWGTGRP29), years.Substring(0, years.Length - 1)));

                    }
                }
            }
            
            #region CP_3346 Retain WgtGroup on Weight Group Details           

            // Sets grid editability. If the group exists outside the current supplements and is
            // not -1, the grid is disabled when the group is found and the function is not AJU,
            // CWT or RWC. Otherwise, a group whose type is not "T" has its grid re-enabled.
            if (mdlWgtGroup.WgtGroupNo != default(int))
            {
                if (!_iWeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, (int)mdlWgtGroup.WgtGroupNo) &&
                    mdlWgtGroup.WgtGroupNo != (-1))
                {
                    WeightGroupDto wtgdto1 = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (wtgdto1 != null && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU", "CWT", "RWC" }))
                    {
                        mdlWgtGroup.disableGrid = true;
                    }
                    else
                    {
                        mdlWgtGroup.disableGrid = false;
                    }
                }
                else
                {
                    if (!StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                    {

                        if (disableStates.Contains("Juris"))
                        {
                            disableStates.Remove("Juris");
                        }
                        // #7020 Enable the grid based on the Void State of other jurispriction
                        if (mdlWgtGroup.disableGrid)
                        {
                            mdlWgtGroup.disableGrid = false;
                        }
                    }
                }
                #endregion
            }
            // DOEnableJUR is applied on every path that renders a view here; the redirect after a
            // successful delete skips it.
            DOEnableJUR(mdlWgtGroup);
            // Errors or messages are copied into ModelState and the view is named
            // WeightGroupDetails explicitly, so the details page shows them.
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
            {
               _CoreUtil.setModelErrors(appErrors,ModelState);

                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroupDetails.ToString(), mdlWgtGroup);  //CP-18705

            }
            
            return View(mdlWgtGroup);
        }

        /// <summary>
        /// Cancels the current work by backing out the transaction that the trans log records for
        /// this session. The backout is blocked when errors or non-overridable messages were
        /// raised, including those from the large-vehicle count check.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails_btnCancel(WeightGroupVM mdlWgtGroup)
        {
            // Clearing ModelState makes the re-rendered view take values from mdlWgtGroup rather
            // than from the posted form values.
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();
            // appErrors2 holds only the vehicle-count check result, so size() can later tell
            // whether the blocking messages came from that check.
            AppErrors appErrors2 = new AppErrors();
            List<string> disableStates = new List<string>();
            SessionContext sessionCtx = webContext.ToSessionContext();
            // The old service transaction id for the current session number is the transaction
            // that backOut reverses.
            int oldtransactionId = Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
            Hashtable allUids = new Hashtable();
            Boolean backChecks = true;

            // allUids is null when no weight group number is posted. Otherwise it maps "WGT" to
            // the group number so that backOut receives that uid.
            if (mdlWgtGroup.WgtGroupNo == 0)
            {
                allUids = null;
            }else{
                allUids.Add("WGT", mdlWgtGroup.WgtGroupNo);
            }

            #region CP-5565 Allow to perform back-outs for Large Vehicles
            //CP-13622
            bool deleteTrigger = false;
            // A cancel raised from the Delete Weight Group button sets deleteTrigger, which
            // changes how checkCountVehicle counts vehicles.
            if (StringUtil.equalsIgnoreCase(mdlWgtGroup.form_button_Name.ToString(), Utility.Core.Util.Buttons.DeleteWeightGroup.ToString()))
            {
                deleteTrigger = true;
            }
            //CP - 6987 Constructor changes updated to include no of vehicles check for backout 
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.UtilSettings.AllowedSuppCancel4LargeVehicles.Split(',')))         // CP-5565 large vehicle nine strategy
            {
                // Runs only for functions named in the comma-separated
                // AllowedSuppCancel4LargeVehicles setting. The result is kept separately and also
                // merged into appErrors.
                appErrors2.addAppErrors(_iIrpTransLogQueryService.checkCountVehicle(sessionCtx, deleteTrigger));
                appErrors.addAppErrors(appErrors2);
            }
            #endregion
            #region CP_3346 Retain WgtGroup on Weight Group Details
            // Mirrors the grid rules in the delete action with the condition inverted: a group
            // found only in current supplements, or numbered -1, re-enables the grid unless its
            // type is "T", in which case the grid is disabled.
            if (mdlWgtGroup.WgtGroupNo != null && mdlWgtGroup.WgtGroupNo != default(int))
            {
                if (_iWeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, (int)mdlWgtGroup.WgtGroupNo) ||
                    mdlWgtGroup.WgtGroupNo == (-1))
                {
                    
                    if (!StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                    {

                        if (disableStates.Contains("Juris"))
                        {
                            disableStates.Remove("Juris");
                        }
                        // #7020 Enable the grid based on the Void State of other jurispriction
                        if (mdlWgtGroup.disableGrid)
                        {
                            mdlWgtGroup.disableGrid = false;
                        }
                    }
                    else
                    {
                        mdlWgtGroup.disableGrid = true;
                    }
                }
                else
                {
                    WeightGroupDto wtgDto2 = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                    if (wtgDto2 != null && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU", "CWT", "RWC" }))
                    {
                        mdlWgtGroup.disableGrid = true;
                    }
                    else
                    {
                        mdlWgtGroup.disableGrid = false;
                    }
                }
            }
            #endregion

            if (backChecks)
            {
                // Any error stops the cancel, and the details view is returned with the errors in
                // ModelState.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    //#19591
                   _CoreUtil.setModelErrors(appErrors,ModelState);

                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroupDetails.ToString(), mdlWgtGroup);
                   
                }
                else if (Constants.AppUtil.extractMessagesNonOverridable(appErrors) != null)
                {
                   // Non-overridable messages also stop the cancel. When they came from the
                   // vehicle-count check, the Cancel button is hidden, and Selection and Delete
                   // are shown if the group exists or the function is RWC.
                   _CoreUtil.setModelErrors(appErrors,ModelState);
                    if (appErrors2.size() > 0)
                    {
                        mdlWgtGroup.CancelBtn = false;
                        WeightGroupDto wgtnumVal = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                        //CP-16928 start
                        if (wgtnumVal != null)
                        {
                            mdlWgtGroup.ShowBtnSelectionNDelete = true;
                        }
                        else if (wgtnumVal == null && webContext.IrpFunction == "RWC")
                        {
                            mdlWgtGroup.ShowBtnSelectionNDelete = true;
                        }
                        //CP-16928 end
                    }
                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroupDetails.ToString(), mdlWgtGroup);
                    
                }
                else
                {
                    // backOut reverses oldtransactionId for the base jurisdiction and the uids in
                    // allUids. With no errors, any messages move to webContext.AppErrors before
                    // Quit.
                    appErrors = _iIrpTransLogCommandService.backOut(oldtransactionId, "", sessionCtx, "", Constants.UtilSettings.BaseJuris, allUids);
                    if ((Constants.AppUtil.extractErrors(appErrors) == null))
                    {
                        // if nothing can be wrong go and do.
                        webContext.AppErrors.AddAppErrors(appErrors);
                        return Quit();
                    }
                    else
                    {
                        //#19591
                        _CoreUtil.setModelErrors(appErrors,ModelState);

                        #region retain weight group in gr
                        //CP-14298
                       string encryptedWeightgroupId  = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("WeightGroupNo"));
                        //CP-15156 - Weight Group grid count is incorrect
                        if (encryptedWeightgroupId != null && encryptedWeightgroupId != string.Empty)
                        {
                            // Same decryption and '#' split as in the delete action. The group
                            // number from the query string replaces the posted one, and it is
                            // stored as the only TempData entry.
                            var split = encryptedWeightgroupId.ToString().Split('#');
                            mdlWgtGroup.WgtGroupNo = Convert.ToInt32(split[0]);
                            TempData.Clear();
                            TempData.Add("WeightGroupNo", Convert.ToInt32(split[0]));
                            // Unlike the delete action, this branch has no RWC exception: the
                            // buttons are shown only when a group is found, and Refresh always
                            // hides them.
                            if (!mdlWgtGroup.form_button_Name.Equals("Refresh"))
                            {
                                WeightGroupDto wgtnumVal2 = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                                if (wgtnumVal2 != null)
                                {
                                    mdlWgtGroup.ShowBtnSelectionNDelete = true;
                                }
                                else
                                {
                                    disableStates.Add("btnDeleteWeightGroup");
                                    mdlWgtGroup.ShowBtnSelectionNDelete = false;
                                }
                            }
                            else
                            {
                                disableStates.Add("btnDeleteWeightGroup");
                                mdlWgtGroup.ShowBtnSelectionNDelete = false;
                            }
                        }
                        else
                        {
                            // Without a query value, RWC still shows the buttons, and the last
                            // else shows them while recording the delete button in disableStates.
                            WeightGroupDto wgtnumVal3 = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo), Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth), Convert.ToInt16(mdlWgtGroup.SupplementNo));
                            if (wgtnumVal3 != null)
                            {
                                mdlWgtGroup.ShowBtnSelectionNDelete = true;
                            }
                            else if (webContext.IrpFunction == "RWC")
                            {
                                mdlWgtGroup.ShowBtnSelectionNDelete = true;
                            }
                            else
                            {
                                disableStates.Add("btnDeleteWeightGroup");
                                mdlWgtGroup.ShowBtnSelectionNDelete = true;
                            }
                        }
                        #endregion

                        #region CP-7087

                        // For a trailer fleet, the grid is disabled after a failed backout,
                        // regardless of the grid flags set earlier in this method.
                        FleetDto fleet = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        if (fleet != null)
                        {
                            if (fleet.FltType.Equals(FleetTypes.Trailer))
                            {
                                mdlWgtGroup.disableGrid = true;
                            }
                        }
                        #endregion
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WeightGroupDetails.ToString(), mdlWgtGroup);
                } 
                }
            }
            else
            {
                return View(mdlWgtGroup);
            }
        
        }

    }
}
