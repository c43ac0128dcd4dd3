/*
 * Prepares the weight group details screen by building one weight row per mileage jurisdiction,
 * taking values from the stored group, from values already posted on the form, or from zero for a
 * new group. editViewFunction reads the session context in webContext and calls FillMainPanel only
 * when no posted weights exist, then DOEnableJUR and FillDropDownList. DOEnableJUR locks weight
 * entry for some jurisdictions during an "AJU" function, so it must run after WeightList has been
 * filled. WeightGroupDetails_CopyFrom validates a source group before loading and copying it, and
 * WeightGroupDetails either shows the details view or proceeds straight to the selection screen
 * for some non-editable cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GenServiceLayer.Standard.Util;

using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.MVC;


using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;


using Utility.Core;
using Utility.Core.Models.WeightGroup;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

using System.Data;
using System.Net.Http;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        /// <summary>
        /// Sets up mdlWgtGroup for edit or add: with a stored group and update or detail mode it
        /// locks the key fields and builds per-jurisdiction weights, otherwise it builds zero
        /// weights and may assign the next group number; disablePropList is the caller's list and
        /// receives the ids of controls to disable.
        /// </summary>
        public void editViewFunction(WeightGroupVM mdlWgtGroup, List<string> disablePropList, bool fetchFromDb)
        {
            logger.debug("Entering WeightGroupStartAction.editViewFunction()");
            List<WeightDto> weightDtos = new List<WeightDto>();
            // A missing group number becomes 0, so the .Value read in the getWeightGroup call
            // below cannot fail on null.
            if (!mdlWgtGroup.WgtGroupNo.HasValue)
            {
                mdlWgtGroup.WgtGroupNo = 0;
            }
            int tempWgtNo = 0;
            bool IsUpdatable = false;
            MileageDto[] mileageDtos = _iWeightGroupQueryService.searchMileage(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                     webContext.FleetExpCcYy, webContext.FleetExpMm);
            // The sorted order fixes the order of weightDtos and also the position used to index
            // the posted WeightList in the edit loop below.
            List<MileageDto> lstMileageDtos = _iMileageQueryService.sortMileageDto(mileageDtos, true).ToList();
            WeightGroupDto dto = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                        mdlWgtGroup.WgtGroupNo.Value, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            bool isDetail = false;
            if (TempData["isUpdate"] != null)
            {
                // Takes the fifth '#'-separated field of the decrypted TempData value; "Y" in any
                // case turns on detail mode, and anything else leaves it off.
                isDetail = StringUtil.equalsIgnoreCase(_serviceUtil.getCelticDecrypted(TempData["isUpdate"].ToString()).Split('#')[4], "Y") ? true : false;
            }

            // Edit path runs only when the group exists and either detail mode or the model's
            // update flag is set; a missing group always falls to the add path.
            if (dto != null && (isDetail || mdlWgtGroup.IsUpdatable))
            {
                if (!webContext.IsTrailerFleet && StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                {
                    // For a non-trailer fleet editing a "T" group, drops the dropdown entries
                    // whose text is the configured max-gross setting or "12000".
                    mdlWgtGroup.MaxGrossWeights = mdlWgtGroup.MaxGrossWeights.
                        Where(m => m.Text != Constants.UtilSettings.MaxGrossWeights && m.Text != "12000").ToList();
                }
                // For "P" groups the stored weight is matched to a numeric dropdown value,
                // skipping the "O" entry; e.g. stored 80000 with values 26000, 80000 and "O"
                // selects "80000", while stored 77000 matches nothing, so "O" is selected and
                // "77000" goes into the text box.
                if (StringUtil.equalsIgnoreCase(dto.WgtGrpTypeInd, "P"))
                {
                    bool isMaxGrossWeightFound = false;
                    foreach (SelectListItem item in mdlWgtGroup.MaxGrossWeights)
                    {
                        if (item.Value != "O")
                        {
                            if (Convert.ToInt32(dto.MaxGrossWgtQ) == Convert.ToInt32(item.Value))
                            {
                                isMaxGrossWeightFound = true;
                                mdlWgtGroup.MaxGrossWeight = Convert.ToString(dto.MaxGrossWgtQ);
                                break;
                            }
                        }
                    }
                    if (!isMaxGrossWeightFound)
                    {
                        mdlWgtGroup.MaxGrossWeight = "O";
                        mdlWgtGroup.WgtGroupTxt = Convert.ToString(dto.MaxGrossWgtQ);
                    }

                    isMaxGrossWeightFound = false;
                }
                else
                {
                    mdlWgtGroup.MaxGrossWeight = dto.MaxGrossWgtQ.ToString();
                }

                // Repeats the same dropdown matching in kilograms against the CA list, only when
                // kilogram checking is configured.
                if (Constants.checkWgtInKgs)
                {
                    if (StringUtil.equalsIgnoreCase(dto.WgtGrpTypeInd, "P"))
                    {
                        bool isMaxGrossWeightFound = false;
                        foreach (SelectListItem item in mdlWgtGroup.MaxGrossWeightsCA)
                        {
                            if (item.Value != "O")
                            {
                                if (Convert.ToInt32(dto.MaxGrossWgtKgs) == Convert.ToInt32(item.Value))
                                {
                                    isMaxGrossWeightFound = true;
                                    mdlWgtGroup.MaxGrossWeightCA = Convert.ToString(dto.MaxGrossWgtKgs);
                                    break;
                                }
                            }
                        }
                        if (!isMaxGrossWeightFound)
                        {
                            mdlWgtGroup.MaxGrossWeightCA = "O";
                            mdlWgtGroup.WgtGroupTxtCA = Convert.ToString(dto.MaxGrossWgtKgs);
                        }

                        isMaxGrossWeightFound = false;
                    }
                    else
                    {
                        mdlWgtGroup.MaxGrossWeightCA = dto.MaxGrossWgtKgs.ToString();
                    }
                }

                // Locks type, weight, text and number controls so an existing group's identity and
                // gross weight can't be changed on this screen.
                mdlWgtGroup.WgtGroupType = dto.WgtGrpTypeInd.Trim();
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupType).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeight).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupTxt).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.MaxGrossWeightCA).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupTxtCA).ToString());
                disablePropList.Add(_HtmlHelperWeightGroupVM.cIdForController(m => m.WgtGroupNo).ToString());
                mdlWgtGroup.FleetExpYear = dto.FltExpCcYy;
                tempWgtNo = dto.WgtGroupNbr;
                mdlWgtGroup.WgtGroupNo = dto.WgtGroupNbr;
                int count = 0;
                // Builds one WeightDto per mileage record, fetching the stored selection for that
                // jurisdiction; count tracks the position so it lines up with WeightList entries.
                foreach (MileageDto item in lstMileageDtos)
                {
                    WeightDto weightGroupDto = _iWeightGroupQueryService.fetchWeightGroupSelection(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, mdlWgtGroup.WgtGroupNo.Value, item.Jur, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    WeightDto dtoX = new WeightDto();
                    dtoX.Juris = item.Jur;
                    // A mileage record from another supplement or expiry takes the stored weight
                    // for its jurisdiction, or the group's max gross weight when none is stored,
                    // and ignores posted values.
                    if (!(webContext.SupplementNbr == item.SuppNumber &&
                        webContext.FleetExpMm == item.FltExpMonth &&
                        webContext.FleetExpCcYy == item.FltExpYear))
                    {
                        // In pounds mode both CA and US jurisdictions fill WgtQ; in kilogram mode
                        // CA fills WgtKgs and US still fills WgtQ; a jurisdiction with any other
                        // country code keeps only Juris set.
                        if (!Constants.checkWgtInKgs)
                        {
                            if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "CA")
                            {
                                dtoX.WgtQ = weightGroupDto != null ? weightGroupDto.WgtQ : dto.MaxGrossWgtQ;
                            }
                            else if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "US")
                            {
                                dtoX.WgtQ = weightGroupDto != null ? weightGroupDto.WgtQ : dto.MaxGrossWgtQ;
                            }
                        }
                        else
                        {
                            if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "CA")
                            {
                                dtoX.WgtKgs = weightGroupDto != null ? weightGroupDto.WgtKgs : dto.MaxGrossWgtKgs;
                            }
                            else if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "US")
                            {
                                dtoX.WgtQ = weightGroupDto != null ? weightGroupDto.WgtQ : dto.MaxGrossWgtQ;
                            }
                        }
                    }
                    else
                    {
                        // For the current supplement and expiry, a posted WeightList wins over
                        // stored values, read at index count, so a non-null WeightList needs at
                        // least as many entries as there are mileage records.
                        if (weightGroupDto != null)
                        {
                            if (!Constants.checkWgtInKgs)
                            {
                                if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "CA")
                                {
                                    dtoX.WgtQ = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightQ) : weightGroupDto.WgtQ;
                                }
                                else if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "US")
                                {
                                    dtoX.WgtQ = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightQ) : weightGroupDto.WgtQ;
                                }
                            }
                            else
                            {
                                if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "CA")
                                {
                                    dtoX.WgtKgs = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightKgs) : weightGroupDto.WgtKgs;
                                }
                                else if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "US")
                                {
                                    dtoX.WgtQ = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightQ) : weightGroupDto.WgtQ;
                                }
                            }
                        }
                        else
                        {
                            if (!Constants.checkWgtInKgs)
                            {
                                if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "CA")
                                {
                                    dtoX.WgtQ = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightQ) : dto.MaxGrossWgtQ;
                                }
                                else if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "US")
                                {
                                    dtoX.WgtQ = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightQ) : dto.MaxGrossWgtQ;
                                }
                            }
                            else
                            {
                                if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "CA")
                                {
                                    dtoX.WgtKgs = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightKgs) : dto.MaxGrossWgtKgs;
                                }
                                else if (Constants.AppUtil.getCountryCode(dtoX.Juris) == "US")
                                {
                                    dtoX.WgtQ = mdlWgtGroup.WeightList != null ? StringUtil.ConvertToInt(mdlWgtGroup.WeightList[count].WeightQ) : dto.MaxGrossWgtQ;
                                }
                            }
                        }
                    }

                    weightDtos.Add(dtoX);
                    count++;
                }
                IsUpdatable = true;
            }
            else
            {
                // Add path: every jurisdiction starts with weight 0.
                if (lstMileageDtos != null && lstMileageDtos.Count > 0)
                {
                    foreach (MileageDto item in lstMileageDtos)
                    {
                        WeightDto dtoX = new WeightDto();
                        dtoX.Juris = item.Jur;
                        dtoX.WgtQ = 0;
                        weightDtos.Add(dtoX);
                    }
                }
                if (fetchFromDb)
                {
                    // Only "P" groups get a generated number. If the next number exceeds 9999 and
                    // a number was already entered, the next number replaces it only when
                    // validateAddedWgtGrp returns a group; e.g. next 10000 with entered 5 and a
                    // null result keeps 5.
                    if (StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "P"))
                    {
                        tempWgtNo = _iWeightGroupQueryService.getNextWeightGroupNbr(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber);
                        if (tempWgtNo > 9999 && mdlWgtGroup.WgtGroupNo > 0)
                        {
                            WeightGroupDto dto0 = _iWeightGroupQueryService.validateAddedWgtGrp(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                                webContext.FleetExpCcYy, mdlWgtGroup.WgtGroupNo.Value);
                            if (dto0 != null)
                            {
                                mdlWgtGroup.WgtGroupNo = tempWgtNo;
                            }
                        }
                        else
                        {
                            mdlWgtGroup.WgtGroupNo = tempWgtNo;
                        }
                    }
                }
            }
            // The flag is true only when the edit path ran, so a stored group that is neither in
            // update nor detail mode is reported as not updatable.
            mdlWgtGroup.IsUpdatable = IsUpdatable;
            // Rebuilds the rows only when none are posted or every posted row has no positive
            // pound and kilogram value, so weights the user entered are kept on redisplay.
            if (mdlWgtGroup.WeightList == null || (mdlWgtGroup.WeightList != null && mdlWgtGroup.WeightList.Where(a => StringUtil.ConvertToInt(a.WeightQ) > 0).ToList().Count == 0 && mdlWgtGroup.WeightList.Where(a => StringUtil.ConvertToInt(a.WeightKgs) > 0).ToList().Count == 0))
            {
                FillMainPanel(weightDtos, mdlWgtGroup);
            }
            // Jurisdiction locking needs WeightList filled first; dropdowns are filled last.
            DOEnableJUR(mdlWgtGroup);
            FillDropDownList(mdlWgtGroup);
            logger.debug("Exiting WeightGroupStartAction.editViewFunction()");
        }

        /// <summary>
        /// Replaces WeightList with view models built from weightDtos; the second argument is false
        /// for "P" groups and true for all others.
        /// </summary>
        protected void FillMainPanel(List<WeightDto> weightDtos, WeightGroupVM mdlWgtGroup)
        {
            mdlWgtGroup.WeightList = mdlWgtGroup.getWeightsModelFromDtos(weightDtos, StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "P") ? false : true);

            // For a trailer fleet outside the async flag, choosing the configured max-gross
            // setting blanks every pound weight so no per-jurisdiction value is shown.
            if (webContext.IsTrailerFleet)
            {
                if (!webContext.IsAync)
                {
                    if (mdlWgtGroup.MaxGrossWeight == Constants.UtilSettings.MaxGrossWeights)
                    {
                        foreach (WeightVM item in mdlWgtGroup.WeightList)
                        {
                            item.WeightQ = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-queries mileage for the session's fleet and, only when the IRP function is "AJU",
        /// disables pound entry for each jurisdiction whose mileage record belongs to another
        /// supplement, or to the current one with mileage type "N".
        /// </summary>
        protected void DOEnableJUR(WeightGroupVM mdlWgtGroup)
        {
            List<string> disablePropList = new List<string>();
            int accountNumber = 0;
            string RegistrantName = "";
            short fleetNumber = 0;
            short fleetExpMm = 0;
            short fleetExpCcYy = 0;
            short supNo = 0;
            accountNumber = webContext.AccountNumber;
            RegistrantName = (webContext.RegistrantName == null) ? "" : webContext.RegistrantName;
            fleetNumber = webContext.FleetNumber;
            fleetExpMm = webContext.FleetExpMm;
            fleetExpCcYy = webContext.FleetExpCcYy;
            supNo = webContext.SupplementNbr;
            MileageDto[] mileageDtos = _iWeightGroupQueryService.searchMileage(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);

            // Other IRP functions leave every row enabled.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU"))
            {
                foreach (MileageDto item in mileageDtos)
                {
                    if (item.SuppNumber != supNo || (item.SuppNumber == supNo && item.MileageTypeString == "N"))
                    {
                        foreach (WeightVM item2 in mdlWgtGroup.WeightList)
                        {
                            // The row's jurisdiction is trimmed before comparing while the mileage
                            // value is not, and only the first matching row is disabled.
                            if (item2.Juris.Trim().Equals(item.Jur))
                            {
                                item2.DisableWeightQ = true;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not routable; other actions call it to copy weights from the group in WgtGroupNoOld into
        /// the group numbered WgtGroupNo, returning the details view in every case, with errors
        /// when validation fails.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails_CopyFrom(WeightGroupVM model)
        {
            List<string> disablePropList = new List<string>();
            AppErrors appErrors = new AppErrors();
            int newWgtNo = Convert.ToInt32(model.WgtGroupNo);
            int acctNbr = model.AccountNo.Value;
            short fleetNumber = Convert.ToInt16(model.FleetNo);
            short fleetExpCcYy = Convert.ToInt16(model.FleetExpYear);
            short fleetExpMm = Convert.ToInt16(model.FleetExpMonth);
            short supNbr = Convert.ToInt16(model.SupplementNo);
            // Checks whether the target group number already exists, keyed by the account, fleet,
            // expiry and supplement taken from the posted model rather than from webContext.
            WeightGroupDto newDto = _iWeightGroupQueryService.getWeightGroup(acctNbr, fleetNumber, newWgtNo, fleetExpCcYy, fleetExpMm, supNbr);
            // No source group chosen adds an error, which later sends the view back before
            // WgtGroupNoOld.Value is read.
            if (!model.WgtGroupNoOld.HasValue)
            {
                model.WgtGroupNo = 0;
                model.WgtGroupNo = newWgtNo;
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP35));
            }

            // Copying onto an existing group is refused when not in update mode; the page is
            // reloaded as number 0 and then the target number is put back so the user sees what
            // was entered.
            if (!model.IsUpdatable && newDto != null)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP16));
                model.WgtGroupNo = 0;
                WeightGroupDetails_Load(model, true);
                model.WgtGroupNo = newWgtNo;
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(nameof(DisplayPage.WeightGroupDetails), model);
            }
            int oldWgtGrpNo = model.WgtGroupNoOld.Value;

            WeightGroupDto oldDto = _iWeightGroupQueryService.getWeightGroup(acctNbr, fleetNumber, oldWgtGrpNo, fleetExpCcYy, fleetExpMm, supNbr);
            // A missing source group is reported after reloading the page; an existing one is
            // rejected when its type is "T", else loaded and copied through
            // editViewFunctionForCopyFrom.
            if (oldDto != null)
            {
                if (StringUtil.equalsIgnoreCase(oldDto.WgtGrpTypeInd, "T"))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP31));
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(nameof(DisplayPage.WeightGroupDetails), model);
                }
                WeightGroupDetails_Load(model, true);
                editViewFunctionForCopyFrom(model, disablePropList);
                return View(nameof(DisplayPage.WeightGroupDetails), model);
            }
            else
            {
                WeightGroupDetails_Load(model, true);
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP36));
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(nameof(DisplayPage.WeightGroupDetails), model);
            }
        }

        /// <summary>
        /// Not routable; loads the details page, and any result from the load, such as an error
        /// view, is returned unchanged.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDetails(WeightGroupVM mdlWgtGroup, IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = WeightGroupDetails_Load(mdlWgtGroup, true);
            if (actionResult != null)
            {
                return actionResult;
            }
            // && binds tighter than ||, so this reads: not async, not updatable and not adding,
            // and either base jurisdiction "WY" or a trailer fleet; such cases skip the details
            // page and go straight on to selection.
            if (!webContext.IsAync && !mdlWgtGroup.IsUpdatable && !mdlWgtGroup.IsAddWeightGroup && Constants.UtilSettings.BaseJuris == "WY"
              || !webContext.IsAync && !mdlWgtGroup.IsUpdatable && !mdlWgtGroup.IsAddWeightGroup && webContext.FleetType == FleetTypes.Trailer)
            {
                //To clear the Error displayed
                this.ModelState.Clear();
                // The proceed handler and confirmation run before the selection model is bound, so
                // any state they change is in place when selection runs.
                WeightGroupDertails_btnProceed(mdlWgtGroup, incommingFormCollection);
                confirmProceed(mdlWgtGroup);
                WgtGroupViewVM modelWgtGroup = new WgtGroupViewVM();
                // Binds the selection model from the current request synchronously, then
                // overwrites its keys from the session context.
                this.TryUpdateModelAsync(modelWgtGroup).GetAwaiter().GetResult();
                modelWgtGroup.AccountNo = webContext.AccountNumber;
                // Fleet and month are zero-padded, e.g. fleet 7 becomes "007" and month 3 becomes
                // "03".
                modelWgtGroup.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
                modelWgtGroup.FltExpMonth = webContext.FleetExpMm.ToString().PadLeft(2, '0');
                modelWgtGroup.FltExpYear = webContext.FleetExpCcYy;
                return WeightGroupSelection(modelWgtGroup, incommingFormCollection);
            }
            return View(nameof(DisplayPage.WeightGroupDetails), mdlWgtGroup);
        }
    }
}
