/*
 * Validates a posted weight group and prepares the lists and values that the weight group details
 * screen shows. validateWeightGroup runs the form-level checks first and returns early with
 * ModelState errors if any fail. Only when they pass does it build DTOs, run the vehicle service's
 * validate with the current supplement and comments, and merge those results. FillDropDownList
 * loads code tables into select lists and settles the selected weights and the group type, and the
 * refresh handler calls it when it rebuilds a group from TempData. The comment helpers map between
 * CommentsModel and CommentDtoVO in both directions, and validateWeightGroup uses getCommentList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.IIS.Core;
using Unity.Injection;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Core.Models.WeightGroup.WeightGroupVM;
using Microsoft.AspNetCore.Mvc.Filters;
using Utility.Core.MVC;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service;
using Utility.Core.Models.WeightGroup;
using Utility.Standard.Util;
using FormMethod = Microsoft.AspNetCore.Mvc.Rendering.FormMethod;
using Utility.Core.Models.Comments;
using GenOutbound.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Routing.Matching;
using Microsoft.AspNetCore.WebUtilities;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Extensions;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// Returns true when errors were found and writes them into ModelState. It can also change
        /// mdlWeightGroup: a clashing new group number is replaced by the next free one, and
        /// WeightList is rebuilt from WeightDtos after the service check.
        /// </summary>
        private bool validateWeightGroup(List<WeightDto> WeightDtos, WeightGroupVM mdlWeightGroup)
        {
            // The session context is built here but only used by the vehicle service's validate
            // call further down.
            SessionContext sCtx = webContext.ToSessionContext();
            bool hasErrors = false;
            AppErrors appErrors = new AppErrors();
            int weight = 0;
            int weightKgs = 0;
            // A null group number becomes 0, so a permanent group without a number fails the range
            // check below.
            int wgtGrpNo = mdlWeightGroup.WgtGroupNo.GetValueOrDefault();

            #region weightGroupValidation
            // Trailer fleets and types other than "P" skip this check. The accepted range is 1 to
            // 9999, so 0 and 10000 both add IRPWGTGRP24.
            if (!webContext.IsTrailerFleet && StringUtil.equalsIgnoreCase(mdlWeightGroup.WgtGroupType, "P"))
            {
                if (StringUtil.ConvertToInt(wgtGrpNo) <= 0 || StringUtil.ConvertToInt(wgtGrpNo) > 9999)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP24));
                }
            }
            #endregion

            #region add with existing
            #region fetch weight group and get next weight group number available, inform user
            // Runs only for a new group. Either lookup finding a match, the group in the current
            // supplement or the added-group check by account, fleet and year, counts as a clash.
            if (!mdlWeightGroup.IsUpdatable)
            {
                WeightGroupDto wgtGrp = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, wgtGrpNo, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                var obj = _iWeightGroupQueryService.validateAddedWgtGrp(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, wgtGrpNo);
                if (wgtGrp != null || obj != null)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP16));
                    int nextWgtGrpNbr = _iWeightGroupQueryService.getNextWeightGroupNbr(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber);
                    // The rejected number is kept in OldWgtGroupNo, and WgtGroupNo becomes the
                    // proposed next number, so the redisplayed form offers it. The error added
                    // above makes the method return true at the early exit.
                    mdlWeightGroup.OldWgtGroupNo = mdlWeightGroup.WgtGroupNo;
                    mdlWeightGroup.WgtGroupNo = nextWgtGrpNbr;
                }
            }

            #endregion
            #endregion
            #region MaxGwtGoss

            // "O" is the Other option value that FillDropDownList appends, and choosing it makes
            // the free-text weight required.
            if (mdlWeightGroup.MaxGrossWeight == "O" && StringUtil.isBlank(mdlWeightGroup.WgtGroupTxt))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP01, new string[] { AppResources.lblMaxGrossWeight }));
            }
            else if (mdlWeightGroup.MaxGrossWeight == "O" && !StringUtil.isEmptyTrim(mdlWeightGroup.WgtGroupTxt ?? string.Empty))
            {
                // Accepted values are 1 to 999999. For example, "abc" fails the parse, "1000000"
                // fails the range test and "0" fails the last test, and each adds IRPWGTGRP02.
                if (!int.TryParse(mdlWeightGroup.WgtGroupTxt, out int weightGrp))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP02, new string[] { AppResources.lblMaxGrossWeight }));
                }
                else if (weightGrp < 0 || weightGrp > 999999)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP02, new string[] { AppResources.lblMaxGrossWeight }));
                }
                else if (weightGrp <= 0)
                {
                    // Only 0 reaches this branch, because negative values are caught by the range
                    // test above.
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP02, new string[] { AppResources.lblMaxGrossWeight }));
                }
            }
            #endregion

            #region MaxGrosKgs
            // The CA fields follow the same rules as the fields above, but only when kilogram
            // checking is on.
            if (Constants.checkWgtInKgs)
            {
                if (mdlWeightGroup.MaxGrossWeightCA == "O" && StringUtil.isBlank(mdlWeightGroup.WgtGroupTxtCA))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP01, new string[] { AppResources.lblCAMaxGrossWeight }));
                }
                else if (mdlWeightGroup.MaxGrossWeightCA == "O" && !StringUtil.isEmptyTrim(mdlWeightGroup.WgtGroupTxtCA ?? string.Empty))
                {
                    if (!int.TryParse(mdlWeightGroup.WgtGroupTxtCA, out int weightGrpKgs))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP02, new string[] { AppResources.lblCAMaxGrossWeight }));
                    }
                    else
                    {
                        if (weightGrpKgs < 0 || weightGrpKgs > 999999)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP02, new string[] { AppResources.lblCAMaxGrossWeight }));
                        }
                        else if (weightGrpKgs <= 0)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP02, new string[] { AppResources.lblCAMaxGrossWeight }));
                        }
                    }
                }
            }
            #endregion

            #region WeightListTextValue

            if (Constants.checkWgtInKgs)
            {
                if (mdlWeightGroup.WeightList != null && mdlWeightGroup.WeightList.Count > 0)
                {
                    foreach (var item in mdlWeightGroup.WeightList)
                    {
                        // CA rows are read from WeightKgs and all other rows from WeightQ. A null
                        // value falls back to the MaxGrossWeights setting and a blank value
                        // passes. Each non-numeric row adds its own IRPWGTGRP03, so several bad
                        // rows repeat the error.
                        string Wgt = ((AppUtil.getCountryCode(item.Juris) == "CA") ? item.WeightKgs : item.WeightQ) ?? UtilSettings.MaxGrossWeights;
                        if (!StringUtil.isEmptyTrim(Wgt) && !int.TryParse(Wgt, out int Weight))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP03));
                        }
                    }
                }
            }
            else
            {
                if (mdlWeightGroup.WeightList != null && mdlWeightGroup.WeightList.Count > 0)
                {
                    foreach (var item in mdlWeightGroup.WeightList)
                    {
                        string WgtQ = item.WeightQ ?? UtilSettings.MaxGrossWeights;
                        if (!StringUtil.isEmptyTrim(WgtQ) && !int.TryParse(WgtQ, out int Weight))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP03));
                        }

                        // Only applies when the base jurisdiction is MO. An MO row with a positive
                        // weight must equal one of the option values, and the error lists those
                        // values separated by commas.
                        if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { "MO" }))
                        {
                            if (StringUtil.equalsIgnoreCase(item.Juris, "MO") && !mdlWeightGroup.MaxGrossWeights.Any(x => StringUtil.equalsIgnoreCase(x.Value, WgtQ))
                                && StringUtil.ConvertToInt(item.WeightQ) > 0)
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP39, new string[] { StringUtil.getCommaSeparatedStringFromArray(mdlWeightGroup.MaxGrossWeights.Select(x => StringUtil.ConvertToInt(x.Value)).ToList().ToArray()) }));
                            }
                        }


                    }
                }
            }

            #endregion


            // Any error from the checks above ends the method here, so comments, DTO building and
            // the service validation run only for input that is well-formed.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                hasErrors = true;
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                return hasErrors;
            }

            #region DB FIle
            #region CommentValidation
            List<CommentDtoVO> comments1 = new List<CommentDtoVO>();
            #region TestDataRemove
            // The list that reaches the service check is the one from getCommentList, which leaves
            // out comments marked deleted.
            if (mdlWeightGroup.commentsVM1 != null && mdlWeightGroup.commentsVM1.CommentList.Count > 0)
            {
                comments1 = getCommentListFromModel(mdlWeightGroup.commentsVM1.CommentList);
            }
            if (mdlWeightGroup.commentsVM1 != null)
            {
                comments1 = getCommentList(mdlWeightGroup.commentsVM1.CommentList);
            }
            #endregion
            #endregion
            #region MaxGwtGoss

            // By this point "O" means WgtGroupTxt passed the 1 to 999999 checks, so weight is that
            // number. Otherwise the selected option value is converted, so "80000" gives 80000.
            if (mdlWeightGroup.MaxGrossWeight == "O" && mdlWeightGroup.WgtGroupTxt != "")
            {

                weight = StringUtil.ConvertToInt(mdlWeightGroup.WgtGroupTxt);
            }
            else
            {
                weight = StringUtil.ConvertToInt(mdlWeightGroup.MaxGrossWeight);
            }
            #endregion

            #region MaxGrosKgs
            if (Constants.checkWgtInKgs)
            {
                // weightKgs stays 0 when kilogram checking is off.
                if (mdlWeightGroup.MaxGrossWeightCA == "O" && mdlWeightGroup.WgtGroupTxtCA != "")
                {

                    weightKgs = StringUtil.ConvertToInt(mdlWeightGroup.WgtGroupTxtCA);
                }
                else
                {
                    weightKgs = StringUtil.ConvertToInt(mdlWeightGroup.MaxGrossWeightCA);
                }
            }
            #endregion

            // Both conversions take weight and weightKgs, which is why those values are worked out
            // first.
            var wgtGrpDto = new WeightGroupDto();
            ConvertDatalistToWeightDtos(WeightDtos, weight, weightKgs, mdlWeightGroup);
            ConvertPaneltoWgtgroupdto(wgtGrpDto, weight, weightKgs, mdlWeightGroup);
            // The current supplement is passed to the vehicle service's validate together with the
            // group, the weight rows, the session context, the base jurisdiction and the comments,
            // and its results are merged into appErrors.
            SupplementDto supp = _iSupplementQueryService.getSupplement(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            appErrors.addAppErrors(_iVehicleQueryService.validate(wgtGrpDto, WeightDtos, supp, sCtx, UtilSettings.BaseJuris, comments1));
            // WeightList is rebuilt from WeightDtos, with the flag false for "P" and true for
            // every other type. The unladen-weight loop below reads this rebuilt list.
            mdlWeightGroup.WeightList = mdlWeightGroup.getWeightsModelFromDtos(WeightDtos, StringUtil.equalsIgnoreCase(mdlWeightGroup.WgtGroupType, "P") ? false : true);
            // Rejects a typed weight that equals an existing option, whatever option is selected.
            // For example, with an 80000 option and WgtGroupTxt "80000", the IRPWGTGRP04 text is
            // added under code "IRP:00010".
            if (int.TryParse(mdlWeightGroup.WgtGroupTxt, out int weightGrp1))
            {
                if (weightGrp1 > 0)
                {
                    var x = mdlWeightGroup.MaxGrossWeights;
                    foreach (var item in x)
                    {
                        if (item.Value != "O")
                        {
                            if (StringUtil.ConvertToInt(mdlWeightGroup.WgtGroupTxt) == StringUtil.ConvertToInt(item.Value))
                            {
                                AppError appWgt = new AppError("maxWgtGrpWgt", "global.error.msg", UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP04).Message, "IRP:00010", false);
                                appErrors.addAppError(appWgt);
                            }
                        }
                    }
                }
            }

            // Errors and messages are split here. Only errors set the returned flag.
            var errors = AppUtil.extractErrors(appErrors);
            var messages = AppUtil.extractMessages(appErrors);
            string validateStr = " ";
            if (errors != null)
            {
                hasErrors = true;
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }

            // Messages are also shown through ModelState but leave hasErrors as it was.
            if (messages != null)
            {
                _CoreUtil.setModelErrors(messages, this.ModelState);

                if (!hasErrors)
                    hasErrors = false;
            }

            #region --- Unladen Wgt ---

            // The string starts with a single space and has the extracted text appended to it.
            validateStr += AppUtil.extractString(appErrors);
            appErrors.addAppError(validateStr);

            IList<VehicleDto> lstVehicleDto = new List<VehicleDto>();
            // Fetches vehicle unladen weights for the current fleet and expiration, keyed by
            // WgtGroupTxt converted to a number.
            lstVehicleDto = _iVehicleQueryService.fetchUnladenWgt(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, StringUtil.ConvertToInt(mdlWeightGroup.WgtGroupTxt));

            Dictionary<string, string> VINs = new Dictionary<string, string>();
            // For each row in the base jurisdiction, every vehicle whose unladen weight is at
            // least the row weight is collected, and the dictionary keeps each VIN once. For
            // example, a row of 26000 against vehicles of 24000 and 30000 collects only the second
            // vehicle.
            foreach (var item in mdlWeightGroup.WeightList)
            {
                if (item.Juris == UtilSettings.BaseJuris)
                {
                    foreach (var vehicle in lstVehicleDto)
                    {
                        if (StringUtil.ConvertToInt(item.WeightQ) > StringUtil.ConvertToInt(vehicle.UnladenWeight))
                        { continue; }
                        if (!VINs.ContainsKey(vehicle.VIN))
                        {
                            VINs.Add(vehicle.VIN, vehicle.VIN);
                        }
                    }
                }
            }
            if (VINs.Count > 0)
            {
                var vins = "";
                int countV = VINs.Keys.Count;
                int count = 0;
                // count is 1 on the first pass, so the zero test never matches. Only the last VIN
                // gets no trailing separator, so three VINs give "A , B , C".
                foreach (var item in VINs.Keys)
                {
                    count += 1;
                    if (countV == count || count == 0)
                    {
                        vins += item;
                    }
                    else
                    {
                        vins = vins + item + " , ";
                    }
                }
                // IRPWGTGRP30 receives the unladen weight label and the VIN list.
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP30, new string[] { AppResources.lblUnladenWgt, vins }));
            }
            #endregion
            // True only when errors were extracted above. Messages alone leave it false.
            return hasErrors;
            #endregion
        }



        /// <summary>
        /// Not routable as an action and is called from other controller code. It reloads the group
        /// number kept in TempData or redirects back to the details page.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails_btnRefresh(WeightGroupVM mdlWgtGroup, IFormCollection incommingFormCollection)
        {
            // Clears ModelState so that posted values and old errors do not override the reloaded
            // group.
            this.ModelState.Clear();
            var Obj = TempData["WeightGroupNo"] != null ? TempData["WeightGroupNo"].ToString() : "";
            // Keep preserves the entry for the next request even though it was read here.
            TempData.Keep("WeightGroupNo");
            if (TempData["WeightGroupNo"] != null)
            {
                // If the stored value does not equal the posted number, TempData is cleared. Obj
                // was read earlier and stays non-empty, but the empty key count then sends control
                // to the redirect.
                if (!TempData["WeightGroupNo"].Equals(mdlWgtGroup.WgtGroupNo))
                {
                    TempData.Clear();
                }
            }
            // The group is reloaded only when a stored value exists and TempData still holds keys.
            // Otherwise the user is redirected to the details page with isBack "Y".
            if (Obj != null && Obj != string.Empty && TempData != null && TempData.Keys.Count != 0)
            {
                mdlWgtGroup = new WeightGroupVM();
                // The stored value is separated by '#' and its first part is the group number, so
                // "12#..." gives 12. Convert.ToInt32 throws if that part is not numeric.
                var ObjArr = Obj.ToString().Split('#');
                mdlWgtGroup.WgtGroupNo = Convert.ToInt32(ObjArr[0]);
                // Marking the group as updatable makes FillDropDownList and the later validation
                // treat it as an existing group.
                mdlWgtGroup.IsUpdatable = true;
                FillDropDownList(mdlWgtGroup);
                mdlWgtGroup.CancelBtn = true;
                return WeightGroupDetails(mdlWgtGroup, incommingFormCollection);
            }
            else
                return RedirectToAction(nameof(ProcessRequest), "WeightGroup", new { pageName = DisplayPage.WeightGroupDetail, isBack = "Y" });
        }

        /// <summary>
        /// Not routable as an action and hands straight off to Quit.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails_btnQuit()
        {
            return Quit();
        }
        /// <summary>
        /// Fills the gross-weight select lists, normalises the selected weights and settles
        /// WgtGroupType. The result depends on the group type, the fleet type, the jurisdiction
        /// settings and the async flag.
        /// </summary>
        private void FillDropDownList(WeightGroupVM mdlWeightGroup)
        {
            //Fetch MaxGrossWeights
            Dictionary<string, string> lstMaxGrossWeights = new Dictionary<string, string>();
            Dictionary<string, string> lstCAMaxGrossWeights = new Dictionary<string, string>();
            // The variable names are crossed with the tables they hold, and they are crossed again
            // when the select lists are built. As a result, MaxGrossWeights comes from MAXGWT and
            // MaxGrossWeightsCA from CAMAXGWT.
            lstMaxGrossWeights = _iCodeTableQueryService.getAllCodeTable("CAMAXGWT", webContext.UserLanguagePref);
            lstCAMaxGrossWeights = _iCodeTableQueryService.getAllCodeTable("MAXGWT", webContext.UserLanguagePref);
            string maxGrossWeight;
            string maxGrossWeightCA;
            FleetDto flt;
            if(mdlWeightGroup.WgtGroupType == null || StringUtil.equalsIgnoreCase(mdlWeightGroup.WgtGroupType, "P"))
            {
                flt = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // Keys must be numeric strings, because the ordering is by their integer value, so
                // "9000" comes before "10000". The Other entry is added after sorting, so it is
                // always last.
                lstMaxGrossWeights= lstMaxGrossWeights.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                lstCAMaxGrossWeights = lstCAMaxGrossWeights.OrderBy(a => Convert.ToInt32(a.Key)).ToDictionary(a => a.Key, a => a.Value);
                if (Constants.IsShowOtherOptionInMaxGrossWgt && flt != null && !StringUtil.equalsIgnoreCase(flt.FltType, FleetTypes.Trailer))
                {
                    lstMaxGrossWeights.Add("O", AppResources.lblOther);
                    lstCAMaxGrossWeights.Add("O", AppResources.lblOther);
                }
                // The lists are crossed back here, so each one ends up with the code table that
                // matches it.
                mdlWeightGroup.MaxGrossWeights = AppUtil.getSelectListItemsWithOutCode(lstCAMaxGrossWeights, false).ToSelectListItems();
                mdlWeightGroup.MaxGrossWeightsCA = AppUtil.getSelectListItemsWithOutCode(lstMaxGrossWeights, false).ToSelectListItems();
                if (Constants.IsCanadianJurisdiction)
                {
                    // For a Canadian jurisdiction, the option with value "80000" is preselected.
                    mdlWeightGroup.MaxGrossWeights.ForEach(x => x.Selected = x.Value == "80000");
                }   
                    
            }
           
            else
            {
                // For types other than "P", both lists hold a single option, the MaxGrossWeights
                // setting, used as both text and value.
                mdlWeightGroup.MaxGrossWeights = new List<SelectListItem>();
                mdlWeightGroup.MaxGrossWeights.Add(new SelectListItem() { Text = Constants.UtilSettings.MaxGrossWeights, Value = Constants.UtilSettings.MaxGrossWeights });
                mdlWeightGroup.MaxGrossWeightsCA = new List<SelectListItem>();
                mdlWeightGroup.MaxGrossWeightsCA.Add(new SelectListItem() { Text = Constants.UtilSettings.MaxGrossWeights, Value = Constants.UtilSettings.MaxGrossWeights });
                
            }
                
           
            #region override drop-down selected value
            maxGrossWeight = string.Empty;
            maxGrossWeightCA = string.Empty;

            // For a new, non-async group that is not being added, with base jurisdiction WY, the
            // group type is forced to "T" and both weights are set to the setting value.
            if (!webContext.IsAync && !mdlWeightGroup.IsUpdatable && !(mdlWeightGroup.IsAddWeightGroup) && UtilSettings.BaseJuris == "WY")
            {
                maxGrossWeight = Constants.UtilSettings.MaxGrossWeights;
                maxGrossWeightCA = Constants.UtilSettings.MaxGrossWeights;
                mdlWeightGroup.WgtGroupType = "T";
            }
            else
            {
                // When the posted value is the Other label text instead of its code, only its
                // first character is kept. A null value stays null.
                maxGrossWeight = mdlWeightGroup.MaxGrossWeight != null ? mdlWeightGroup.MaxGrossWeight == AppResources.lblOther ?
                                mdlWeightGroup.MaxGrossWeight.Substring(0, 1) : mdlWeightGroup.MaxGrossWeight : mdlWeightGroup.MaxGrossWeight;
                // With kilogram checking off, MaxGrossWeightCA ends up as an empty string.
                if (Constants.checkWgtInKgs)
                {
                    maxGrossWeightCA = mdlWeightGroup.MaxGrossWeightCA != null ? mdlWeightGroup.MaxGrossWeightCA == AppResources.lblOther ?
                                    mdlWeightGroup.MaxGrossWeightCA.Substring(0, 1) : mdlWeightGroup.MaxGrossWeightCA : mdlWeightGroup.MaxGrossWeightCA;
                }
            }
            mdlWeightGroup.MaxGrossWeight = maxGrossWeight;
            mdlWeightGroup.MaxGrossWeightCA = maxGrossWeightCA;            
            #endregion

            #region Weight Group Types
            Dictionary<string, string> lstWeightGroupTypes = new Dictionary<string, string>();
            // Group types are listed with their codes shown.
            lstWeightGroupTypes = _iCodeTableQueryService.getAllCodeTable("WGTTYPE", webContext.UserLanguagePref);
            mdlWeightGroup.WgtGroupTypes = AppUtil.getSelectListItemsWithCode(lstWeightGroupTypes, false).ToSelectListItems();

            #region check weight group type has to be updated with value or when screen is ready for update
            // A blank type, or none (the details page draws it disabled: a browser posts none), is derived here. An
            // async add gives "P". Otherwise a weight equal to the MaxGrossWeights setting gives "T" and any other weight gives "P".
            if (mdlWeightGroup.MaxGrossWeight != null)
            {
                if(webContext.IsAync && !mdlWeightGroup.IsUpdatable)
                {
                    mdlWeightGroup.WgtGroupType = StringUtil.isBlank(mdlWeightGroup.WgtGroupType) ? "P" : mdlWeightGroup.WgtGroupType;
                }
                else
                {
                    mdlWeightGroup.WgtGroupType = StringUtil.isBlank(mdlWeightGroup.WgtGroupType) ? StringUtil.equalsIgnoreCase(mdlWeightGroup.MaxGrossWeight, UtilSettings.MaxGrossWeights) ? "T" : "P" : mdlWeightGroup.WgtGroupType;
                }
            }
            else
            {
                // With no weight selected, a blank type becomes "P", and an add forces "P" even
                // when a type was posted.
                mdlWeightGroup.WgtGroupType = StringUtil.isBlank(mdlWeightGroup.WgtGroupType) ? "P" : mdlWeightGroup.IsAddWeightGroup ? "P" : mdlWeightGroup.WgtGroupType;
            }
            // A trailer fleet overrides everything above: the type becomes "T" and MaxGrossWeights
            // holds only the setting value. MaxGrossWeightsCA is left as it was built.
            if(webContext.IsTrailerFleet)
            {
                mdlWeightGroup.WgtGroupType = "T";
                mdlWeightGroup.MaxGrossWeights.Clear();
                mdlWeightGroup.MaxGrossWeights.Add(new SelectListItem() { Text = Constants.UtilSettings.MaxGrossWeights, Value = Constants.UtilSettings.MaxGrossWeights });
            }
            #endregion
            #endregion



        }

        /// <summary>
        /// Copies a stored comment into the screen model. DelAllowed is true only for "Y" in any
        /// case, the timestamp is formatted as a string, and the user id is truncated for display.
        /// </summary>
        public Utility.Core.Models.Comments.CommentsModel ConvertToCommentModel(Utility.Standard.Vo.Enterprise.CommentDtoVO commentVo)
        {
            Utility.Core.Models.Comments.CommentsModel mdlComment = new Utility.Core.Models.Comments.CommentsModel();
            mdlComment.AccessLevel = commentVo.AccessLevel;
            mdlComment.ApplicationType = commentVo.ApplicationType;
            mdlComment.commentType = commentVo.CommentType;
            mdlComment.CommentNbr = commentVo.CommentNbr;
            mdlComment.CommentTxt = commentVo.CommentTxt;
            mdlComment.DelAllowed = StringUtil.equalsIgnoreCase(commentVo.DelAllowed, FlagEnum.Y.ToString());
            mdlComment.LastUpdTs = StringUtil.DateTimeToString(commentVo.LastUpdTs);
            mdlComment.LastUpdUserid = AppUtil.TruncatedUserId(commentVo.LastUpdUserid);
            mdlComment.OfficeId = commentVo.OfficeId;
            mdlComment.WorkstationId = commentVo.WorkstationId;

            return mdlComment;
        }

        /// <summary>
        /// Produces one model for each VO, in the same order.
        /// </summary>
        public List<Utility.Core.Models.Comments.CommentsModel> getCommentsModelList(List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentVos)
        {
            List<Utility.Core.Models.Comments.CommentsModel> mdlComments = new List<Utility.Core.Models.Comments.CommentsModel>();
            foreach (var comment in commentVos)
            {
                mdlComments.Add(ConvertToCommentModel(comment));
            }
            return mdlComments;
        }

        /// <summary>
        /// A deleted comment yields an empty VO rather than null, so the caller's list keeps one
        /// entry for each input item.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.CommentDtoVO getComment(CommentsModel comment)
        {
            Utility.Standard.Vo.Enterprise.CommentDtoVO cmnt = new Utility.Standard.Vo.Enterprise.CommentDtoVO();
            if (!comment.CmntDeleted)
            {
                cmnt.TempRowIndex = 0;
                cmnt.CommentTxt = comment.CommentTxt;
                cmnt.CommentType = comment.commentType;
                cmnt.AccessLevel = comment.AccessLevel;
                // This is the reverse of the formatting in ConvertToCommentModel. The user id is
                // copied as posted, truncated or not.
                cmnt.LastUpdTs = StringUtil.ConvertToDateTime(comment.LastUpdTs);
                cmnt.LastUpdUserid = comment.LastUpdUserid;
                cmnt.CommentNbr = Convert.ToInt32(comment.CommentNbr);
                cmnt.setDelAllowed(comment.DelAllowed ? FlagEnum.Y.ToString() : FlagEnum.N.ToString());
            }
            return cmnt;
        }

        /// <summary>
        /// The output has the same length as the input, with a blank VO in place of each deleted
        /// comment.
        /// </summary>
        public List<Utility.Standard.Vo.Enterprise.CommentDtoVO> getCommentListFromModel(List<CommentsModel> commentList)
        {
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> cmntsForDto = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
            foreach (var item in commentList)
            {
                cmntsForDto.Add(getComment(item));
            }
            return cmntsForDto;
        }

        /// <summary>
        /// Uses the same field mapping as getComment but leaves deleted comments out entirely. A
        /// new VO is created on each pass, so no two entries share an instance.
        /// </summary>
        public List<Utility.Standard.Vo.Enterprise.CommentDtoVO> getCommentList(IEnumerable<CommentsModel> commentList)
        {
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> cmntsForDto = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
            Utility.Standard.Vo.Enterprise.CommentDtoVO cmnt = null;
            foreach (var comment in commentList)
            {
                cmnt = new Utility.Standard.Vo.Enterprise.CommentDtoVO();
                if (!comment.CmntDeleted)
                {
                    cmnt.TempRowIndex = 0;
                    cmnt.CommentTxt = comment.CommentTxt;
                    cmnt.CommentType = comment.commentType;
                    cmnt.AccessLevel = comment.AccessLevel;
                    cmnt.LastUpdTs = StringUtil.ConvertToDateTime(comment.LastUpdTs);
                    cmnt.LastUpdUserid = comment.LastUpdUserid;
                    cmnt.CommentNbr = Convert.ToInt32(comment.CommentNbr);
                    cmnt.setDelAllowed(comment.DelAllowed ? FlagEnum.Y.ToString() : FlagEnum.N.ToString());
                    cmntsForDto.Add(cmnt);
                }
            }
            return cmntsForDto;
        }



    }
}
