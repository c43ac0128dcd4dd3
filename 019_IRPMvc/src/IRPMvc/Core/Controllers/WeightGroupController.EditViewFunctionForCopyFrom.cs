/*
 * Fills a weight-group edit model from an existing weight group picked as a copy source, and
 * builds supplement view models from the two weight-group view models. The copy method reads the
 * fleet's mileage jurisdictions and the old group through the injected query services. It sets the
 * max gross weight selections and builds one WeightDto per jurisdiction, then passes that list to
 * FillMainPanel and then DOEnableJUR. When the old group is not found it seeds zero weights and
 * assigns the next group number instead. Every service call identifies the fleet through the
 * shared webContext: account, fleet number, expiry year and month, and, for the group lookups, the
 * supplement number.
 */
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Utility.Standard.Dto.IRP;
using Utility.Core.Util;
using Utility.Core.Models.WeightGroup;
using Utility.Core.Models;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using System.Transactions;
using Utility.Core.MVC;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// One logger shared by all instances of the controller; the debug lines below use it to
        /// mark entry and exit of the copy method.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WeightGroupController));
        /*This code is used as Copy From Function. Where We need to Copy the Old Value to Browser.
        This code is relared to WeightGroupStartAction */
        public void editViewFunctionForCopyFrom(WeightGroupVM mdlWgtGroup,
            List<string> disablePropList)
        {
            logger.debug("Entering WeightGroupStartAction.editViewFunctionForCopyFrom()");

            // Receives one entry per mileage jurisdiction in both branches below, in the order of
            // the sorted mileage list, and is what FillMainPanel gets.
            List<WeightDto> ltWeightDto = new List<WeightDto>();
            WeightGroupDto objWgt = null;
            // WeightList is cleared on entry, so every WeightList != null test in the jurisdiction
            // loop is false and each ternary takes its second value, either the stored selection
            // or the group maximum.
            mdlWgtGroup.WeightList = null;
            // A missing old group number becomes -1 so that the .Value reads below do not throw on
            // a null Nullable.
            if (!mdlWgtGroup.WgtGroupNoOld.HasValue)
            {
                mdlWgtGroup.WgtGroupNoOld = -1;
            }
            int nextNbr = 0;
            bool isWgGrpUpdatable = false;
            // The jurisdictions come from the fleet's mileage records; sorting them fixes the
            // order of ltWeightDto and of the index into WeightList.
            MileageDto[] jurList = _iWeightGroupQueryService.searchMileage(Convert.ToInt32(webContext.AccountNumber),
                webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            List<MileageDto> arrMilgDto = _iMileageQueryService.sortMileageDto(jurList, true).ToList();
            // The source group is looked up by the old number under the current supplement; a null
            // result sends control to the else branch, which starts a new group.
            WeightGroupDto weightGroupDto = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                    mdlWgtGroup.WgtGroupNoOld.Value, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (weightGroupDto != null)
            {
                // Trimmed because the stored indicator is compared below against the single letter
                // "T".
                mdlWgtGroup.WgtGroupType = weightGroupDto.WgtGrpTypeInd.Trim();
                // For a group of type T on a fleet that is not a trailer fleet, entries whose text
                // is the configured maximum or "12000" are removed from the choices before
                // matching.
                if (!webContext.IsTrailerFleet && StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                {
                    mdlWgtGroup.MaxGrossWeights = mdlWgtGroup.MaxGrossWeights
                               .Where(m => m.Text != Utility.Standard.Util.Constants.UtilSettings.MaxGrossWeights && m.Text != "12000").ToList();
                }
                int counter = 0;
                // Picks the first list entry whose numeric value equals the stored maximum; for
                // example, a stored 80000 against values "26000", "80000", "O" matches "80000".
                // Any value other than "O" must parse as an int, or Convert.ToInt32 throws.
                foreach (SelectListItem weight in mdlWgtGroup.MaxGrossWeights)
                {
                    if (weight.Value != "O")
                    {
                        if (Convert.ToInt32(weightGroupDto.MaxGrossWgtQ) == Convert.ToInt32(weight.Value))
                        {
                            counter++;
                            // A match still counts when MaxGrossWeight is in DisableProp; only the
                            // assignment is skipped, so the "O" fallback below does not run.
                            if (!((BaseViewModel)mdlWgtGroup).DisableProp.Contains("MaxGrossWeight"))
                            {
                                mdlWgtGroup.MaxGrossWeight = Convert.ToString(weightGroupDto.MaxGrossWgtQ);
                            }
                            break;
                        }
                    }
                }
                // No entry matched, for example a stored 77000, so the selection becomes "O" and
                // the raw weight "77000" goes into the free-text field.
                if (counter == 0)
                {
                    mdlWgtGroup.MaxGrossWeight = "O";
                    mdlWgtGroup.WgtGroupTxt = Convert.ToString(weightGroupDto.MaxGrossWgtQ);
                }
                counter = 0;
                // The same matching runs on the kilogram list and fields, only when checkWgtInKgs
                // is set; counter is reset before and after so each pass starts from zero.
                if (Utility.Standard.Util.Constants.checkWgtInKgs)
                {
                    foreach (SelectListItem weight in mdlWgtGroup.MaxGrossWeightsCA)
                    {
                        if (weight.Value != "O")
                        {
                            if (Convert.ToInt32(weightGroupDto.MaxGrossWgtKgs) == Convert.ToInt32(weight.Value))
                            {
                                counter++;
                                if (!((BaseViewModel)mdlWgtGroup).DisableProp.Contains("MaxGrossWeightCA"))
                                {
                                    mdlWgtGroup.MaxGrossWeightCA = Convert.ToString(weightGroupDto.MaxGrossWgtKgs);
                                }
                                break;
                            }
                        }
                    }
                    if (counter == 0)
                    {
                        mdlWgtGroup.MaxGrossWeightCA = "O";
                        mdlWgtGroup.WgtGroupTxtCA = Convert.ToString(weightGroupDto.MaxGrossWgtKgs);
                    }
                    counter = 0;
                }

                mdlWgtGroup.WgtGroupType = weightGroupDto.WgtGrpTypeInd.Trim();
                // Appends the generated ids of the weight, text and group number controls to the
                // caller's list; this happens only when the source group exists.
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupTxt).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeightCA).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupTxtCA).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString());

                int internalCounter = 0;
                // Builds one WeightDto per jurisdiction; internalCounter is the position in
                // arrMilgDto and would index WeightList in the same order.
                foreach (MileageDto milg in arrMilgDto)
                {
                    // The stored per-jurisdiction weight for the old group, which may be null when
                    // that jurisdiction has no saved selection.
                    WeightDto weightStoredDto = _iWeightGroupQueryService.fetchWeightGroupSelection(
                        Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, mdlWgtGroup.WgtGroupNoOld.Value, milg.Jur,
                            webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                    WeightDto weightDto = new WeightDto();
                    weightDto.Juris = milg.Jur;
                    // True only for mileage rows whose supplement number, expiry month and expiry
                    // year all equal the current context.
                    if (webContext.SupplementNbr == milg.SuppNumber && webContext.FleetExpMm == milg.FltExpMonth
                        && webContext.FleetExpCcYy == milg.FltExpYear)
                    {
                        if (weightStoredDto != null)
                        {
                            // In pound mode both CA and US jurisdictions fill WgtQ; in kilogram
                            // mode CA fills WgtKgs and US fills WgtQ. Any other country code
                            // leaves both unset.
                            if (!Utility.Standard.Util.Constants.checkWgtInKgs)
                            {
                                if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                                {
                                    // With WeightList null this copies the stored WgtQ, so a CA
                                    // row with a saved 60000 gets 60000.
                                    weightDto.WgtQ = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightQ)
                                        : weightStoredDto.WgtQ;
                                }
                                else if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "US")
                                {
                                    weightDto.WgtQ = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightQ)
                                        : weightStoredDto.WgtQ;
                                }
                            }
                            else
                            {
                                if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                                {
                                    // Kilogram mode for CA copies the stored WgtKgs instead of the
                                    // pound value.
                                    weightDto.WgtKgs = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightKgs)
                                        : weightStoredDto.WgtKgs;
                                }
                                else if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "US")
                                {
                                    weightDto.WgtQ = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightQ)
                                        : weightStoredDto.WgtQ;
                                }
                            }
                        }
                        else
                        {
                            // No saved selection for this jurisdiction, so the group's maximum
                            // gross weight (or its kilogram maximum for CA in kilogram mode)
                            // becomes the jurisdiction weight.
                            if (!Utility.Standard.Util.Constants.checkWgtInKgs)
                            {
                                if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                                {
                                    weightDto.WgtQ = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightQ)
                                        : weightGroupDto.MaxGrossWgtQ;
                                }
                                else if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "US")
                                {
                                    weightDto.WgtQ = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightQ)
                                        : weightGroupDto.MaxGrossWgtQ;
                                }
                            }
                            else
                            {
                                if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                                {
                                    weightDto.WgtKgs = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightKgs)
                                        : weightGroupDto.MaxGrossWgtKgs;
                                }
                                else if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "US")
                                {
                                    weightDto.WgtQ = (mdlWgtGroup.WeightList != null)
                                        ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[internalCounter].WeightQ)
                                        : weightGroupDto.MaxGrossWgtQ;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows from another supplement or expiry take the stored value when
                        // present, else the group maximum, with the same unit split by country as
                        // above.
                        if (!Utility.Standard.Util.Constants.checkWgtInKgs)
                        {
                            if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                            {
                                weightDto.WgtQ = (weightStoredDto != null) ? weightStoredDto.WgtQ : weightGroupDto.MaxGrossWgtQ;
                            }
                            else if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "US")
                            {
                                weightDto.WgtQ = (weightStoredDto != null) ? weightStoredDto.WgtQ : weightGroupDto.MaxGrossWgtQ;
                            }
                        }
                        else
                        {
                            if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                            {
                                weightDto.WgtKgs = (weightStoredDto != null) ? weightStoredDto.WgtKgs : weightGroupDto.MaxGrossWgtKgs;
                            }
                            else if (Utility.Standard.Util.Constants.AppUtil.getCountryCode(weightDto.Juris) == "US")
                            {
                                weightDto.WgtQ = (weightStoredDto != null) ? weightStoredDto.WgtQ : weightGroupDto.MaxGrossWgtQ;
                            }
                        }
                    }
                    ltWeightDto.Add(weightDto);
                    // Advanced once per jurisdiction, including those whose country code is
                    // neither CA nor US, to keep the position aligned with arrMilgDto.
                    internalCounter++;
                }
                // objWgt starts as a non-null instance, so with no WgtGroupNo the group is marked
                // updatable; only a WgtGroupNo whose lookup returns null leaves it false.
                objWgt = new WeightGroupDto();
                if (mdlWgtGroup.WgtGroupNo.HasValue)
                {
                    objWgt = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                        mdlWgtGroup.WgtGroupNo.Value, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                }
                if (objWgt != null)
                {
                    isWgGrpUpdatable = true;
                }
            }
            else
            {
                // Source group not found: each jurisdiction gets WgtQ 0 and IsUpdatable stays
                // false.
                if (arrMilgDto != null && arrMilgDto.Count > 0)
                {
                    foreach (MileageDto milg in arrMilgDto)
                    {
                        WeightDto weightDto = new WeightDto();
                        weightDto.Juris = milg.Jur;
                        weightDto.WgtQ = 0;
                        ltWeightDto.Add(weightDto);
                    }
                }
                // The new group takes the next number the service issues for this account and
                // fleet.
                nextNbr = _iWeightGroupQueryService.getNextWeightGroupNbr(Convert.ToInt32(webContext.AccountNumber),
                    webContext.FleetNumber);
                mdlWgtGroup.WgtGroupNo = nextNbr;
            }
            // Set before FillMainPanel and DOEnableJUR run, so both receive the final flag along
            // with the jurisdiction list.
            mdlWgtGroup.IsUpdatable = isWgGrpUpdatable;
            FillMainPanel(ltWeightDto, mdlWgtGroup);
            DOEnableJUR(mdlWgtGroup);
            logger.debug("Exiting WeightGroupStartAction.editViewFunctionForCopyFrom()");
        }
        /// <summary>
        /// Returns the model's existing supplementVM instance itself when present; otherwise builds
        /// a new one from the weight-group fields.
        /// </summary>
        public static SupplementVM CopySupplementVMData(WeightGroupVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM suppVM = new SupplementVM();
            // String fields are converted through StringUtil into the numeric types SupplementVM
            // uses; Cvor maps to Tin and LegalName to RegistrantName.
            suppVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            suppVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            suppVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FleetExpMonth);
            suppVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FleetExpYear);
            suppVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            suppVM.Tin = model.Cvor;
            suppVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            suppVM.DBA = model.DBA;
            suppVM.FleetType = model.fleetType;
            suppVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            suppVM.SupplementDesc = model.SupplementDesc;
            suppVM.RegistrantName = model.LegalName;
            // Both overloads tag the result with the same module name, so supplements built from
            // either view model carry an identical ModulesName.
            suppVM.ModulesName = "WEIGHT_GROUP_DETAILS";

            return suppVM;
        }
        /// <summary>
        /// Same mapping for the view-screen model, whose fleet, expiry, supplement number,
        /// effective date and description come from differently named properties.
        /// </summary>
        public static SupplementVM CopySupplementVMData(WgtGroupViewVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM suppVM = new SupplementVM();
            suppVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            suppVM.FleetNo = StringUtil.ConvertToShort(model.FleetNbr);
            suppVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
            suppVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
            suppVM.SupplementNo = StringUtil.ConvertToShort(model.SupNbr);
            suppVM.Tin = model.Cvor;
            suppVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            suppVM.DBA = model.DBA;
            suppVM.FleetType = model.fleetType;
            suppVM.SupplementEffDate = StringUtil.DateToString(model.suppEffectiveDate);
            suppVM.SupplementDesc = model.SuppDesc;
            suppVM.RegistrantName = model.LegalName;
            suppVM.ModulesName = "WEIGHT_GROUP_DETAILS";

            return suppVM;
        }
    }
}
