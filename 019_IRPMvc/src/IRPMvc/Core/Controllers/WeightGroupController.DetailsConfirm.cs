/*
 * Builds and saves weight group data for a fleet, working from the session values held in
 * webContext. getMaxWeightAndWeightNo returns the gross weight choices and the next group number
 * as JSON. HandleWeightGroupDetailsConfirm binds the posted WeightGroupVM and sends it to proceed,
 * back, an immediate save followed by WeightGroupSelection, or the confirm page. The confirm
 * page's load step reads positional fields from an encrypted "id" query value. confirmProceed
 * turns the model into DTOs, picks insert, insertForAmendWgtGrpWgt or update from the session's
 * function code and async flag, then copies the session and transaction numbers back into
 * webContext and may write a notification or an event log.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.Controllers;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.WeightGroup;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Defines Weight Group Controller Class
    /// </summary> 
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// Returns the gross weight choices in two lists, one per code table, plus a weight group
        /// number; only type "P" (compared ignoring case) reads the code tables and asks the
        /// service for a number.
        /// </summary>
        public ActionResult getMaxWeightAndWeightNo(String wgtGroupType)
        {
            WeightGroupVM st = new WeightGroupVM();
            if (StringUtil.equalsIgnoreCase(wgtGroupType, "P"))
            {
                Dictionary<string, string> maxGrossWeights = _iCodeTableQueryService.getAllCodeTable("MAXGWT", webContext.UserLanguagePref);
                Dictionary<string, string> caMaxGrossWeights = _iCodeTableQueryService.getAllCodeTable("CAMAXGWT", webContext.UserLanguagePref);
                FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // Keys are ordered as integers, not as text, so "26000", "80000", "105500" stay in
                // that order where text order would put "105500" first; any key that is not an
                // integer makes Convert.ToInt32 throw.
                maxGrossWeights = maxGrossWeights.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                caMaxGrossWeights = caMaxGrossWeights.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);

                // The extra option is added after the sort because its key is label text, which
                // Convert.ToInt32 could not parse. It is added only when the setting is on, the
                // fleet was found and the fleet type is not trailer. Dictionary.Add throws if that
                // key is already present.
                if (Constants.IsShowOtherOptionInMaxGrossWgt)
                {
                    if (fleetDto != null)
                    {
                        if (!StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                        {
                            maxGrossWeights.Add(AppResources.lblOther, "O");
                            caMaxGrossWeights.Add(AppResources.lblOther, "O");
                        }
                    }
                }

                st.MaxGrossWeights = Constants.AppUtil.getSelectListItemsWithOutCode(maxGrossWeights, false, "").ToSelectListItems();
                st.MaxGrossWeightsCA = Constants.AppUtil.getSelectListItemsWithOutCode(caMaxGrossWeights, false, "").ToSelectListItems();
                // The account number is stored as a string in webContext, so it is converted to
                // int for the service call.
                st.WgtGroupNo = _iWeightGroupQueryService.getNextWeightGroupNbr(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber);
            }
            else
            {
                // For any other type, each list holds one configured entry whose text and value
                // are the same, and the group number is 0.
                st.MaxGrossWeights = new List<SelectListItem>();
                st.MaxGrossWeights.Add(new SelectListItem() { Text = Constants.UtilSettings.MaxGrossWeights, Value = Constants.UtilSettings.MaxGrossWeights });
                st.MaxGrossWeightsCA = new List<SelectListItem>();
                st.MaxGrossWeightsCA.Add(new SelectListItem() { Text = Constants.UtilSettings.MaxGrossWeights, Value = Constants.UtilSettings.MaxGrossWeights });
                st.WgtGroupNo = 0;
            }
            // Only these three properties go into the JSON, not the whole view model.
            var result = new { MaxGrossWeights = st.MaxGrossWeights, MaxGrossWeightsCA = st.MaxGrossWeightsCA, WgtGroupNo = st.WgtGroupNo };

            return Json(result);
        }

        
        /// <summary>
        /// NonAction keeps routing from exposing this dispatcher, so only code that calls it
        /// directly reaches it. Binding runs synchronously, and ModelState is cleared so errors
        /// from this loose binding do not show on the page that comes next.
        /// </summary>
        [NonAction]
        public ActionResult HandleWeightGroupDetailsConfirm(IFormCollection incommingFormCollection)
        {
            WeightGroupVM mdlWgtGroup = new WeightGroupVM();
            TryUpdateModelAsync(mdlWgtGroup).GetAwaiter().GetResult();
            ModelState.Clear();
            ActionResult result = null;
            if (IsPostBack)
            {
                // A button name that matches neither case leaves result null.
                switch (mdlWgtGroup.form_button_Name)
                {
                    case Buttons.BTNPROCEED:
                        result = this.WeightGroupDetailsConfirm_btnProceed(mdlWgtGroup, incommingFormCollection);
                        break;
                    case Buttons.BTNBACK:
                        result = this.WeightGroupDetailsConfirm_btnBack(mdlWgtGroup);
                        break;
                }
            }
            else
            {
                // On a first load with type "T" (compared ignoring case), the group is saved at
                // once and the user goes on to the selection screen, with no confirm page.
                if (StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                {
                    ModelState.Clear();
                    confirmProceed(mdlWgtGroup);
                    WgtGroupViewVM mdlwgtVM = new WgtGroupViewVM();
                    // The selection model is bound from the same request, then its fleet fields
                    // are overwritten from the session and padded, so fleet 7 becomes "007" and
                    // month 3 becomes "03".
                    TryUpdateModelAsync(mdlwgtVM).GetAwaiter().GetResult();
                    mdlwgtVM.AccountNo = webContext.AccountNumber;
                    mdlwgtVM.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
                    mdlwgtVM.FltExpMonth = webContext.FleetExpMm.ToString().PadLeft(2, '0');
                    mdlwgtVM.FltExpYear = webContext.FleetExpCcYy;
                    result = this.WeightGroupSelection(mdlwgtVM, incommingFormCollection);
                }
                else
                {
                    result = WeightGroupDetailsConfirm(mdlWgtGroup);
                }
            }

            return result;
        }

        #region weightgroup submission, confirmation and success screen methods

        public ActionResult WeightGroupDetailsConfirm(WeightGroupVM mdlWgtGroup)
        {
            WeightGroupDetailsConfirm_Load(mdlWgtGroup);
            return View(ControllerConstants.DisplayPage.WeightGroupDetailsConfirm.ToString(), mdlWgtGroup);
        }

        /// <summary>
        /// Fills the model only when an "id" query value is present. That value is decrypted and
        /// split on CmndStrSep into positional fields: page name, account, fleet, expiry year,
        /// expiry month, supplement and weight group number. Either branch reads indexes 1 through
        /// 6, so it needs at least seven fields.
        /// </summary>
        public void WeightGroupDetailsConfirm_Load(WeightGroupVM mdlWgtGroup)
        {
            string queryStringEncoded = Constants.AppUtil.getQueryStringValue("id");
            string queryStringSearch = Constants.AppUtil.getQueryStringValue("search");
            if (StringUtil.isNotBlank(queryStringEncoded))
            {

                string strQueryString = _serviceUtil.getCelticDecryptionForUrl(queryStringEncoded);
                String[] strArry = strQueryString.Split(Constants.CmndStrSep, StringSplitOptions.None);
                if (strArry != null && strArry.Length > 0)
                {
                    // The first field selects the inquiry kind. A name that matches neither page
                    // leaves the model as it was bound.
                    if (strArry[0].Trim().Equals(ControllerConstants.DisplayPage.WeightGroupInquiry.ToString()))
                    {
                        mdlWgtGroup.IrpFunction = ControllerConstants.DisplayPage.WeightGroupInquiry.ToString();
                        mdlWgtGroup.AccountNo = StringUtil.ConvertToInt(strArry[1]);
                        mdlWgtGroup.FleetNo = StringUtil.ConvertToInt(strArry[2]).ToString("000");
                        mdlWgtGroup.FleetExpYear = StringUtil.ConvertToShort(strArry[3]);
                        mdlWgtGroup.FleetExpMonth = StringUtil.ConvertToInt(strArry[4]).ToString("00");
                        // In the inquiry branch the supplement is kept as raw text, while the base
                        // inquiry branch pads it to three digits ("2" becomes "002").
                        mdlWgtGroup.SupplementNo = strArry[5];
                        // A blank weight group field becomes -1. Anything else is converted with
                        // StringUtil.ConvertToInt.
                        mdlWgtGroup.WgtGroupNo = StringUtil.isBlank(strArry[6]) ? -1 : StringUtil.ConvertToInt(strArry[6]);
                        fillWeigtGroupInqiry(mdlWgtGroup);
                    }
                    else if (strArry[0].Trim().Equals(ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry.ToString()))
                    {
                        mdlWgtGroup.IrpFunction = ControllerConstants.DisplayPage.WeightGroupSupplementBaseInquiry.ToString();
                        mdlWgtGroup.AccountNo = StringUtil.ConvertToInt(strArry[1]);
                        mdlWgtGroup.FleetNo = StringUtil.ConvertToInt(strArry[2]).ToString("000");
                        mdlWgtGroup.FleetExpYear = StringUtil.ConvertToShort(strArry[3]);
                        mdlWgtGroup.FleetExpMonth = StringUtil.ConvertToInt(strArry[4]).ToString("00");
                        mdlWgtGroup.SupplementNo = StringUtil.ConvertToInt(strArry[5]).ToString("000");
                        mdlWgtGroup.WgtGroupNo = StringUtil.isBlank(strArry[6]) ? -1 : StringUtil.ConvertToInt(strArry[6]);
                        if (StringUtil.equalsIgnoreCase(strArry[0],"History"))
                        {
                        }
                        else
                        {
                            fillWeightGroupSupplementBaseInquiry(mdlWgtGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves through confirmProceed and then redirects to the success page through
        /// ProcessRequest, so a refresh of the next page does not post the save again.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetailsConfirm_btnProceed(WeightGroupVM mdlWgtGroup, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            confirmProceed(mdlWgtGroup);
            return RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = ControllerConstants.DisplayPage.WeightGroupDetailsSuccess, mdlwgtgroup = mdlWgtGroup });
        }

        /// <summary>
        /// Works out the gross weight, then the CA weight when that setting is on, builds the DTOs
        /// and comments, and saves them. Each save path copies the session and transaction numbers
        /// back to webContext. Functions "AJU" and "CWT" also get an event log entry.
        /// </summary>
        private void confirmProceed(WeightGroupVM mdlWgtGroup)
        {
            int nseWeight = 0;
            int nseWeightCA = 0;
            SessionContext sessionContext = webContext.ToSessionContext();
            // The "Other" choice is found by comparing the posted value with the same resource
            // text that getMaxWeightAndWeightNo uses as that option's key. For example, "Other"
            // with WgtGroupTxt "80000" gives 80000. "Other" with empty text falls through and
            // converts the label itself.
            if (mdlWgtGroup.MaxGrossWeight == AppResources.lblOther && mdlWgtGroup.WgtGroupTxt != "")
            {
                nseWeight = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxt);
            }
            else
            {
                nseWeight = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeight);
            }
            // When checkWgtInKgs is off, nseWeightCA stays 0 for both DTO conversions.
            if (Constants.checkWgtInKgs)
            {
                if (mdlWgtGroup.MaxGrossWeightCA == AppResources.lblOther && mdlWgtGroup.WgtGroupTxtCA != "")
                {
                    nseWeightCA = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxtCA);
                }
                else
                {
                    nseWeightCA = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeightCA);
                }

            }
            // Only the first character of the type is kept, so WgtGroupType must be non-empty here
            // or Substring throws.
            mdlWgtGroup.WgtGroupType = mdlWgtGroup.WgtGroupType.Substring(0, 1);
            List<WeightDto> weights = new List<WeightDto>();
            WeightGroupDto wgtGrpDto = new WeightGroupDto();
            List<CommentDtoVO> commentDtoVOList = new List<CommentDtoVO>();

            // Comments are gathered only when the comments model exists and holds at least one
            // entry; otherwise an empty list goes to the command service.
            if (mdlWgtGroup.commentsVM1 != null && mdlWgtGroup.commentsVM1.CommentList.Count > 0)
                commentDtoVOList = mdlWgtGroup.commentsVM1.getCommentList();

            ConvertDatalistToWeightDtos(weights, nseWeight, nseWeightCA, 2, mdlWgtGroup);
            ConvertPaneltoWgtgroupdto(wgtGrpDto, nseWeight, nseWeightCA, mdlWgtGroup);
            // The supplement is loaded from the session keys, not from the posted model.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(sessionContext.AccountNumber,
                sessionContext.FleetNumber, sessionContext.FleetExpCcYy,
                sessionContext.FleetExpMm, sessionContext.SupplementNbr);


            // The IsUpdatable flag from the form decides whether the default path updates an
            // existing group or inserts a new one.
            bool IsWeightGroupNoEditable = mdlWgtGroup.IsUpdatable;
            // This branch applies to async sessions unless the function is "RWC". It matches the
            // other branch except that, on the default path, an update runs only if the weight
            // group is first found for the posted number; when it is not found, nothing is saved.
            if (sessionContext.IsAync && !StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "RWC"))
            {
                if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "CWT"))
                {
                    _iWeightGroupCommandService.insertForAmendWgtGrpWgt(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                    // The command received sessionContext, and the values it holds after the call
                    // are copied back so later requests see the same session and transaction
                    // numbers.
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "AJU"))
                {

                    _iWeightGroupCommandService.update(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
                else
                {
                    if (IsWeightGroupNoEditable)
                    {
                        // WgtGroupNo.Value throws if the posted model carries no group number.
                        WeightGroupDto dtoWgtGrp = _iWeightGroupQueryService.getWeightGroup(StringUtil.ConvertToInt(sessionContext.AccountNumber), sessionContext.FleetNumber, mdlWgtGroup.WgtGroupNo.Value, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm, sessionContext.SupplementNbr);
                        if (dtoWgtGrp != null)
                        {
                            _iWeightGroupCommandService.update(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                            webContext.SessionNbr = sessionContext.SessionNbr;
                            webContext.TransectionId = sessionContext.TransectionId;
                        }
                    }
                    else
                    {

                        _iWeightGroupCommandService.insert(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                    }
                }


            }
            else
            {
                if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "CWT"))
                {
                    _iWeightGroupCommandService.insertForAmendWgtGrpWgt(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "AJU"))
                {
                    _iWeightGroupCommandService.update(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
                else
                {
                    if (IsWeightGroupNoEditable)
                    {
                        _iWeightGroupCommandService.update(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                    }
                    else
                    {
                        _iWeightGroupCommandService.insert(wgtGrpDto, weights, supplementDto, sessionContext, sessionContext.IPAddress, commentDtoVOList);
                        // A notification row is written only when a non-internal session inserts a
                        // new group on the non-async path.
                        if (!sessionContext.IsInternal)
                        {
                            McsIrRwcNotificationDto dtoMCSIRRWCNotification = new McsIrRwcNotificationDto();
                            dtoMCSIRRWCNotification.AccountNbr = sessionContext.AccountNumber;
                            dtoMCSIRRWCNotification.CreateTs = DateTime.Now;
                            dtoMCSIRRWCNotification.CreateUserid = sessionContext.UserId;
                            dtoMCSIRRWCNotification.FlExpCcyy = sessionContext.FleetExpCcYy;
                            dtoMCSIRRWCNotification.FlExpMm = sessionContext.FleetExpMm;
                            dtoMCSIRRWCNotification.FlNbr = sessionContext.FleetNumber;
                            dtoMCSIRRWCNotification.Module = "WEIGHT_GROUP";
                            dtoMCSIRRWCNotification.SupNbr = sessionContext.SupplementNbr;
                            dtoMCSIRRWCNotification.WorkstationId = sessionContext.WorkstationId;
                            dtoMCSIRRWCNotification.NotificationTxt = "New Weight Group Added.";
                            _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(dtoMCSIRRWCNotification);
                        }
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;

                    }
                }
            }

            // An event log is written only for "AJU" or "CWT", after the save above. Its event
            // type follows the function code.
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, new string[] { "AJU", "CWT" }))
            {
                McsEventLogDto eventLog = new McsEventLogDto();
                eventLog.AccountNbr = StringUtil.ConvertToInt(sessionContext.AccountNumber);
                eventLog.EventTs = DateTime.Now;

                if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "CWT"))
                {
                    eventLog.EventType = Constants.EventLog.UPDATE_JUR_WEIGHT_GROUP;
                }

                if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "AJU"))
                {
                    eventLog.EventType = Constants.EventLog.UPDATE_WEIGHT_GROUP;
                }

                eventLog.FlNbr = sessionContext.FleetNumber;
                eventLog.FlExpCcyy = sessionContext.FleetExpCcYy;
                eventLog.FlExpMm = sessionContext.FleetExpMm;
                // SupplementNbr is cast to int for the log entry.
                eventLog.SupNbr = (int)sessionContext.SupplementNbr;
                eventLog.SupType = sessionContext.IrpFunction;
                // The group number comes from wgtGrpDto, which was filled from the panel values
                // before the save.
                eventLog.WgtGroupNbr = wgtGrpDto.WgtGroupNbr;
                eventLog.ApplicationType = sessionContext.ApplicationType;

                // A fresh session context is built from webContext here, so it includes the
                // session and transaction numbers copied back after the save.
                _iMcsEventLogCommandService.insertMcsEventLogDto(eventLog, webContext.ToSessionContext());

            }



            logger.debug("Exiting in WgtGroup.confirmProceed()");
        }

        #endregion

    }
}
