/*
 * Handles the button actions of the weight group selection and weight group detail pages, and
 * converts weight group view-model data into weight group and per-jurisdiction weight DTOs. The
 * selection handlers read the current account, fleet, expiration and supplement keys from the
 * shared webContext. They then route on its IrpFunction code to an edit forward, to a VEHICLE
 * page, or back to the selection view with model errors. HandleWeightGroupDetails binds a fresh
 * WeightGroupVM from the request, loads it and fills its lists, then dispatches on the posted
 * button name, or renders the detail page on a first load. The conversion methods fill
 * caller-supplied DTOs and lists in place, and fillPanel fills the page header and comments from
 * fleet, supplement and comment queries and writes the names back into webContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.WeightGroup;
using Utility.Core.Models.Comments;
using IRPMvc.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        #region "Weight Group Selection"

        /// <summary>
        /// Chooses where the Done button leads from webContext.IrpFunction; only the CWT branch can
        /// keep the user on the selection page, and every other branch forwards or redirects.
        /// </summary>
        [NonAction]
        public ActionResult WgtGroupSelection_btnDone(WgtGroupViewVM mdlWgtGroupView, IFormCollection formCollection)
        {
            ActionResult actionMode = null;
            SessionContext oSession = webContext.ToSessionContext();
            McsIrWebProcessDto mcs_Ir_Web_ProcessDto = null;
            // Looks up the web processing record for the current account, fleet, expiration year
            // and supplement, passing the status code array {"I","R"} as it stands.
            mcs_Ir_Web_ProcessDto = _iWebProcessingQueryService.fetchRecordForUpdate(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.SupplementNbr, new string[] { "I", "R" });

            AppErrors appErrors = new AppErrors();
            bool bfleetInProcessing = false;
            List<int> intList = new List<int>();
            if (mcs_Ir_Web_ProcessDto != null)
            {
                if (mcs_Ir_Web_ProcessDto.StatusInd == "PEN")
                {
                }
            }
            if (bfleetInProcessing)
            {
                // The message argument is the contents of intList joined with commas, and the
                // selection page is redisplayed with the same model.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP23,
                  new string[] { StringUtil.join(intList.Select(a => (object)a).ToArray(), ',') }).getMessage());
                actionMode = View(DisplayPage.wgtgrp_s.ToString(), mdlWgtGroupView);
            }
            else
            {
                // AJU, the AAC/AFL pair, and CWT with vehicles present all end in the predictor's
                // edit forward for the current context; these comparisons ignore case.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.IRP_FUNCTION_AJU))
                {
                    actionMode = _programPredictor.getEditForward(webContext);
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CWT"))
                {
                    int accountNo = webContext.AccountNumber;
                    short fleetNo = webContext.FleetNumber;
                    short fleetMonth = webContext.FleetExpMm;
                    short fleetYear = webContext.FleetExpCcYy;
                    short suppNo = webContext.SupplementNbr;
                    // fetchVehicleSuppDetails takes the year before the month, which is the
                    // reverse of the order the locals are declared in.
                    VehicleSupplementDto[] vehicleSupplementDtoArray = _iVehicleQueryService.fetchVehicleSuppDetails(accountNo, fleetNo, fleetYear, fleetMonth, suppNo);
                    // No vehicle supplement rows means IRPWGTGRP34 is pushed into ModelState, and
                    // the add-weight-group control is made visible on the redisplayed selection
                    // page.
                    if ((vehicleSupplementDtoArray == null) || (vehicleSupplementDtoArray.Length == 0) || (vehicleSupplementDtoArray == null))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWGTGRP34));
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        mdlWgtGroupView.VisibleAddWeightGroup = true;
                        actionMode = View(DisplayPage.wgtgrp_s.ToString(), mdlWgtGroupView);
                    }
                    else
                    {
                        actionMode = _programPredictor.getEditForward(webContext);
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
                {
                    actionMode = _programPredictor.getEditForward(webContext);
                }
                else if (webContext.IrpFunction == "XFF")
                {
                    // XFF is compared with == and so must match exactly, case included; the old
                    // fleet number is encrypted with getCelticEncrypted before it is placed in the
                    // redirect route values.
                    actionMode = RedirectToAction("ProcessRequest", "VEHICLE", new
                    {
                        displayPage = DisplayPage.vehfleetedit2_s,
                        strfleetnbr = _serviceUtil.getCelticEncrypted(webContext.OldFleetNumber.ToString())
                    });
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "CMB"))

                {
                    actionMode = RedirectToAction("ProcessRequest", "VEHICLE", new
                    {
                        displayPage = DisplayPage.vehfleetedit_s
                    });
                }
                else
                {
                    // Any function code not matched above falls through to the VEHICLE inquiry
                    // page.
                    actionMode = RedirectToAction("ProcessRequest", "VEHICLE", new
                    {
                        displayPage = DisplayPage.inquiry.ToString()
                    });
                }

            }

            return actionMode;
        }

        [NonAction]
        public ActionResult WgtGroupSelection_btnAddWgtGrp(WgtGroupViewVM mdlWgtGroupView)
        {
            ModelState.Clear();
            // The add path passes IsAddWeightGroup = "Y" in the route values, and the detail page
            // reads it to start a new group.
            return RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = DisplayPage.WeightGroupDetails, IsAddWeightGroup = "Y" });
        }

        [NonAction]
        public ActionResult WeightGroupSelection_btnCancel(WgtGroupViewVM mdlWgtGroupView)
        {
            SessionContext oSession = webContext.ToSessionContext();
            Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            Utility.Standard.Util.AppErrors appErrorsTemp = new Utility.Standard.Util.AppErrors();
            // The posted button name is read with ToString(), so form_button_Name must be set on
            // the bound model.
            if (!StringUtil.equalsIgnoreCase(mdlWgtGroupView.form_button_Name.ToString(), Buttons.Click_Btn43.ToString()))
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.IRP_FUNCTION_RWC))
                {
                }
            }
            bool cancelBtn = false;
            // cancelBtn tells checkCountVehicle whether the post came from Click_Btn43.
            if (StringUtil.equalsIgnoreCase(mdlWgtGroupView.form_button_Name.ToString(), Buttons.Click_Btn43.ToString()))
            {
                cancelBtn = true;
            }
            // The setting is a comma-separated list of function codes. The vehicle count check
            // runs only when the current function matches one of them, ignoring case.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.UtilSettings.AllowedSuppCancel4LargeVehicles.Split(',').ToArray()))
            {
                // The check results are kept in appErrorsTemp as well as merged into appErrors, so
                // that the size test further down can tell whether this check produced any
                // messages.
                appErrorsTemp.addAppErrors(_iIrpTransLogQueryService.checkCountVehicle(oSession, cancelBtn));
                appErrors.addAppErrors(appErrorsTemp);
            }
            bool bBackout = true;
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
            }
            if (bBackout)
            {
                // When appErrors holds errors, the model errors are set and control drops to the
                // confirmation redirect at the end of the method.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);

                }
                else if (Constants.AppUtil.extractMessagesNonOverridable(appErrors) != null)
                {
                    // Non-overridable messages redisplay the selection page. If the count check
                    // added messages, the button name is set to Click_Btn43 on the redisplayed
                    // model.
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    if (appErrorsTemp.size() > 0)
                    {
                        mdlWgtGroupView.form_button_Name = Buttons.Click_Btn43;
                    }
                    return View(DisplayPage.wgtgrp_s.ToString(), mdlWgtGroupView);
                }
                else
                {
                    // Otherwise the session's old service transaction is backed out. The id is
                    // narrowed from long to int with Convert.ToInt32, which throws
                    // OverflowException outside the int range.
                    long iSessonTransId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
                    appErrors = _iIrpTransLogCommandService.backOut(Convert.ToInt32(iSessonTransId), "", oSession, "", Constants.UtilSettings.BaseJuris, null);
                    // After a clean back-out, its messages go to webContext.AppErrors before Quit
                    // so they stay in the shared context. A failed back-out is shown on the
                    // selection page instead.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        webContext.AppErrors.AddAppErrors(appErrors);
                        return Quit();
                    }
                    else
                    {
                        errors.addAppErrors(appErrors);
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        return View(DisplayPage.wgtgrp_s.ToString(), mdlWgtGroupView);
                    }
                }
            }
            return RedirectToAction("ProcessRequest", "General", new
            {
                displayPage = DisplayPage.gencnfm
            });
        }

        [NonAction]
        public ActionResult WeightGroupSelection_btnQuit()
        {
            return Quit();
        }

        #endregion

        #region "Weight Group Detail"

        /// <summary>
        /// Clears ModelState before binding so only this request's binding errors remain, and binds
        /// synchronously by blocking on TryUpdateModelAsync. The model is then loaded, its
        /// dropdowns filled and CancelBtn set before any button handler sees it.
        /// </summary>
        [NonAction]
        public ActionResult HandleWeightGroupDetails(IFormCollection incommingFormCollection)
        {
            WeightGroupVM mdlWeightGroup = new WeightGroupVM();
            ModelState.Clear();
            TryUpdateModelAsync(mdlWeightGroup).GetAwaiter().GetResult();
            mdlWeightGroup.DisableProp = string.Empty;

            WeightGroupDetails_Load(mdlWeightGroup, false);
            mdlWeightGroup.disableGrid = false;
            ActionResult actionMode = null;
            FillDropDownList(mdlWeightGroup);
            mdlWeightGroup.CancelBtn = true;
            if (IsPostBack)
            {
                // Several legacy and named buttons share a handler. Click_Btn56 and any unknown
                // name leave actionMode null, and that null is returned as it stands.
                switch (mdlWeightGroup.form_button_Name)
                {
                    case Buttons.Click_Btn48:
                    case Buttons.APPLY_BUTTON:
                        actionMode = WeightGroupDertails_btnProceed(mdlWeightGroup, incommingFormCollection);
                        bool barea = false;
                        break;
                    case Buttons.Click_Btn75:
                        actionMode = WeightGroupDetails_btnGoToWeightGroupSelection();
                        break;
                    case Buttons.Click_Btn82:
                    case Buttons.DELETE_BUTTON:
                        actionMode = WeightGroupDetails_btnDeleteWeightGroup(mdlWeightGroup);
                        break;
                    case Buttons.Click_Btn68:
                    case Buttons.Click_Btn43:
                    case Buttons.CANCEL_BUTTON:
                        actionMode = WeightGroupDetails_btnCancel(mdlWeightGroup);
                        break;
                    case Buttons.Click_Btn51:
                        actionMode = WeightGroupDetails_btnRefresh(mdlWeightGroup, incommingFormCollection);
                        break;
                    case Buttons.Click_Btn97:
                    case Buttons.COPY_BUTTON:
                        actionMode = WeightGroupDetails_CopyFrom(mdlWeightGroup);
                        break;
                    case Buttons.Click_Btn54:
                    case Buttons.QUIT_BUTTON:
                        actionMode = WeightGroupDetails_btnQuit();
                        break;
                    case Buttons.Click_Btn56:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // A first, non-postback request renders the detail page through WeightGroupDetails
                // with the freshly bound model.
                actionMode = WeightGroupDetails(mdlWeightGroup, incommingFormCollection);
            }
            return actionMode;
        }

        /// <summary>
        /// Copies the identifying keys from the view model into the DTO, parsing padded text with
        /// Convert ("007" becomes 7); non-numeric text throws FormatException. The DTO is stamped
        /// with local DateTime.Now and the user and workstation ids from webContext.
        /// </summary>
        protected void ConvertPaneltoWgtgroupdto(WeightGroupDto wgtDto, int maxgrosswgt, int maxGrossWgtCa, WeightGroupVM mdlWgtGroup)
        {
            wgtDto.CarrierAcNbr = Convert.ToInt32(mdlWgtGroup.AccountNo);
            wgtDto.CarrierAcNbr = Convert.ToInt32(mdlWgtGroup.AccountNo);
            wgtDto.FltNbr = Convert.ToInt16(mdlWgtGroup.FleetNo);
            wgtDto.FltExpCcYy = Convert.ToInt16(mdlWgtGroup.FleetExpYear);
            wgtDto.FltExpMm = Convert.ToInt16(mdlWgtGroup.FleetExpMonth);
            wgtDto.WgtGrpTypeInd = mdlWgtGroup.WgtGroupType;
            wgtDto.WgtGroupNbr = Convert.ToInt32(mdlWgtGroup.WgtGroupNo);
            wgtDto.MaxGrossWgtQ = maxgrosswgt;
            wgtDto.MaxGrossWgtKgs = maxGrossWgtCa;
            wgtDto.SupNbr = Convert.ToInt16(mdlWgtGroup.SupplementNo);
            wgtDto.LastUpdTs = DateTime.Now;
            wgtDto.LastUpdUserId = webContext.UserId;
            wgtDto.WorkStationId = webContext.WorkstationId;
        }

        private void disableForWebUser()
        {
        }

        /// <summary>
        /// opt 1 caps each entered weight at the jurisdiction maximum or falls back to the gross
        /// maximum, and writes that fallback back into the row. opt 2 copies the entered values
        /// unchanged. Any other opt adds nothing to WeightDtos.
        /// </summary>
        protected void ConvertDatalistToWeightDtos(List<WeightDto> WeightDtos, int maxgrosswgtUs, int maxGrossWgtCa, int opt, WeightGroupVM mdlWeightGroup)
        {
            string cntryCode = "";
            if (opt == 1)
            {
                foreach (WeightVM vo in mdlWeightGroup.WeightList)
                {
                    WeightDto wDto = new WeightDto();
                    wDto.Juris = vo.Juris;
                    // The country code of the trimmed jurisdiction decides whether WgtQ (US) or
                    // WgtKgs (CA) is set. For any other code neither weight is set, but the row is
                    // still added.
                    cntryCode = Constants.AppUtil.getCountryCode(vo.Juris.Trim());
                    var cdJurDto = _iCdJurQueryService.getJurisDtoByJurisCode(vo.Juris.Trim());
                    int maxwtJuris = StringUtil.ConvertToInt(cdJurDto.MaxWeight);

                    if (Constants.checkWgtInKgs)
                    {
                        if (cntryCode == "US")
                        {
                            // Example: jurisdiction maximum 80000 and entered 90000 gives 80000,
                            // while entered 70000 stays 70000. A null or zero entry falls back to
                            // maxgrosswgtUs.
                            if (vo.WeightQ != null && StringUtil.ConvertToInt(vo.WeightQ) > 0)
                                wDto.WgtQ = maxwtJuris < StringUtil.ConvertToInt(vo.WeightQ) ? maxwtJuris : StringUtil.ConvertToInt(vo.WeightQ);
                            else
                            {
                                wDto.WgtQ = maxgrosswgtUs;
                                // The fallback is written back to the row so the page shows it on
                                // redisplay. A fallback of 0 is shown as an empty field rather
                                // than "0".
                                vo.WeightQ = maxgrosswgtUs == 0 ? string.Empty : Convert.ToString(maxgrosswgtUs);
                            }
                        }
                        else if (cntryCode == "CA")
                        {
                            if (vo.WeightKgs != null && StringUtil.ConvertToInt(vo.WeightKgs) > 0)
                                if (maxwtJuris < StringUtil.ConvertToInt(vo.WeightKgs))
                                    wDto.WgtKgs = maxwtJuris;
                                else
                                    wDto.WgtKgs = StringUtil.ConvertToInt(vo.WeightKgs);
                            else
                            {
                                wDto.WgtKgs = Convert.ToInt32(maxGrossWgtCa);
                                // Same write-back rule for the Canadian kilogram field: a
                                // maxGrossWgtCa of 0 leaves the field empty.
                                vo.WeightKgs = maxGrossWgtCa == 0 ? string.Empty : maxGrossWgtCa.ToString();
                            }
                        }
                    }
                    else
                    {
                        // The fleet is fetched again for every row, and only its CMVFleetType is
                        // used.
                        FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));

                        // Without the kilogram check an entered weight is used uncapped. The
                        // exception is a trailer fleet whose CMVFleetType is "C": there the gross
                        // maximum replaces even a positive entry, for example 50000 entered
                        // becomes maxgrosswgtUs.
                        if ((vo.WeightQ != null && StringUtil.ConvertToInt(vo.WeightQ) > 0) && (!webContext.IsTrailerFleet || !fleetDto.CMVFleetType.Equals("C")))
                            wDto.WgtQ = StringUtil.ConvertToInt(vo.WeightQ);
                        else
                        {
                            wDto.WgtQ = maxgrosswgtUs;
                            // Power unit groups show a 0 fallback as blank, and other group types
                            // write "0" into the field.
                            if (StringUtil.equalsIgnoreCase(mdlWeightGroup.WgtGroupType, Constants.WgtGrpType.PowerUnit))
                                vo.WeightQ = maxgrosswgtUs == 0 ? string.Empty : maxgrosswgtUs.ToString();
                            else
                                vo.WeightQ = (maxgrosswgtUs).ToString();
                        }
                    }
                    WeightDtos.Add(wDto);
                }
            }
            else if (opt == 2)
            {
                foreach (WeightVM vo in mdlWeightGroup.WeightList)
                {
                    WeightDto wDto = new WeightDto();
                    // opt 2 trims the jurisdiction code and converts with Convert.ToInt32, so a
                    // null weight becomes 0 and non-numeric text throws FormatException.
                    wDto.Juris = vo.Juris.Trim();
                    cntryCode = Constants.AppUtil.getCountryCode(vo.Juris.Trim());
                    {
                        if (Constants.checkWgtInKgs)
                        {
                            if (cntryCode == "US")
                            {
                                wDto.WgtQ = Convert.ToInt32(vo.WeightQ);

                            }
                            else if (cntryCode == "CA")
                            {
                                wDto.WgtKgs = Convert.ToInt32(vo.WeightKgs);

                            }
                        }
                        else
                        {
                            wDto.WgtQ = Convert.ToInt32(vo.WeightQ);
                        }
                    }
                    WeightDtos.Add(wDto);
                }
            }
        }

        /// <summary>
        /// Applies the same capping and fallback rules as opt 1, but looks up the jurisdiction
        /// maximum as of the supplement's effective date and never writes fallbacks back into the
        /// view model.
        /// </summary>
        protected void ConvertDatalistToWeightDtos(List<WeightDto> WeightDtos, int maxgrosswgtUs, int maxGrossWgtCa, WeightGroupVM mdlWeightGroup)
        {
            string cntryCode = "";
            foreach (WeightVM vo in mdlWeightGroup.WeightList)
            {
                WeightDto wDto = new WeightDto();
                wDto.Juris = vo.Juris;
                cntryCode = Constants.AppUtil.getCountryCode(vo.Juris.Trim());
                // The supplement is fetched once per row, and only its SuppEffDate is used for the
                // dated jurisdiction lookup.
                var supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber,
                    Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), StringUtil.ConvertToShort(webContext.SupplementNbr));
                CdJurDto cdJurDto = _iCdJurQueryService.getJurisDtoByJurisCodeAndEffDate(vo.Juris.Trim(), supplementDto.SuppEffDate);
                int maxwtJuris = StringUtil.ConvertToInt(cdJurDto.MaxWeight);


                if (Constants.checkWgtInKgs)
                {
                    if (cntryCode == "US")
                    {
                        if (vo.WeightQ != null && StringUtil.ConvertToInt(vo.WeightQ) > 0)
                            wDto.WgtQ = maxwtJuris < StringUtil.ConvertToInt(vo.WeightQ) ? maxwtJuris : StringUtil.ConvertToInt(vo.WeightQ);
                        else
                        {
                            wDto.WgtQ = maxgrosswgtUs;
                        }
                    }
                    else if (cntryCode == "CA")
                    {
                        if (vo.WeightKgs != null && StringUtil.ConvertToInt(vo.WeightKgs) > 0)
                            if (maxwtJuris < StringUtil.ConvertToInt(vo.WeightKgs))
                                wDto.WgtKgs = maxwtJuris;
                            else
                                wDto.WgtKgs = StringUtil.ConvertToInt(vo.WeightKgs);
                        else
                            wDto.WgtKgs = Convert.ToInt32(maxGrossWgtCa);
                    }
                }
                else
                {
                    FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));

                    // Same trailer-fleet rule as the opt 1 path: a trailer fleet whose
                    // CMVFleetType is "C" always gets maxgrosswgtUs.
                    if ((vo.WeightQ != null && StringUtil.ConvertToInt(vo.WeightQ) > 0) && (!webContext.IsTrailerFleet || !fleetDto.CMVFleetType.Equals("C")))
                        wDto.WgtQ = StringUtil.ConvertToInt(vo.WeightQ);
                    else
                    {
                        wDto.WgtQ = maxgrosswgtUs;
                    }
                }
                WeightDtos.Add(wDto);
            }
        }

        public void fillPanel(WeightGroupVM mdlWeightGroup, bool fetchFromDb)
        {
            SessionContext oSession = webContext.ToSessionContext();

            // The WeightGroupNo query value is decrypted. The text before the first '#' becomes
            // the group number, and the model is marked updatable.
            string encGrpNo = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("WeightGroupNo"));
            if (encGrpNo != null && encGrpNo != string.Empty)
            {
                string[] webIdWgtGroupNo = encGrpNo.ToString().Split('#');
                mdlWeightGroup.WgtGroupNo = Convert.ToInt32(webIdWgtGroupNo[0]);
                mdlWeightGroup.IsUpdatable = true;
            }

            int paramAccountNo = StringUtil.ConvertToInt(webContext.AccountNumber);
            short fleetNo = webContext.FleetNumber;
            short fleetMonth = webContext.FleetExpMm;
            short fleetYear = webContext.FleetExpCcYy;

            FleetDto fltDto = _iFleetQueryService.getFleet(paramAccountNo, fleetNo, fleetYear, fleetMonth);

            string fleetType = string.Empty;

            mdlWeightGroup.AccountNo = paramAccountNo;
            // Header keys are padded for display, so fleet 7 becomes "007", supplement 2 becomes
            // "002" and month 3 becomes "03".
            mdlWeightGroup.FleetNo = fleetNo.ToString().PadLeft(3, '0');
            mdlWeightGroup.SupplementNo = webContext.SupplementNbr.ToString().PadLeft(3, '0');
            mdlWeightGroup.FleetExpYear = webContext.FleetExpCcYy;
            mdlWeightGroup.FleetExpMonth = webContext.FleetExpMm.ToString().PadLeft(2, '0');
            mdlWeightGroup.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
            if (mdlWeightGroup.SupplementDesc == "COMBINED")
            {
            }
            var supplementDto = _iSupplementQueryService.getSupplement(oSession.AccountNumber, Convert.ToInt16(oSession.FleetNumber), Convert.ToInt16(oSession.FleetExpCcYy), Convert.ToInt16(oSession.FleetExpMm),
                                          StringUtil.ConvertToShort(oSession.SupplementNbr));
            // The effective date is set only when a supplement row is found, and otherwise keeps
            // whatever value the model already had.
            if (supplementDto != null)
            {
                mdlWeightGroup.SupplementEffDate = supplementDto.SuppEffDate;
            }

            mdlWeightGroup.Tin = fltDto.TinNbr;

            // The fleet type is shown as its code-table description with a hyphen, in the user's
            // preferred language.
            mdlWeightGroup.fleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(Constants.CodeTableColumns.FLTTYPE, fltDto.FltType, webContext.UserLanguagePref);

            if (fltDto != null)
            {
                mdlWeightGroup.LegalName = fltDto.RegistrantName.ToString().Trim();
                mdlWeightGroup.DBA = fltDto.DBA.ToString().Trim();
                // A USDOT number of zero or less shows as blank, and 1234567 shows as "001234567".
                mdlWeightGroup.UsdotNbr = fltDto.UsdotNbr > 0 ? fltDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
                mdlWeightGroup.Tin = fltDto.TinNbr;
            }
            else
            {
                mdlWeightGroup.LegalName = string.Empty;
                mdlWeightGroup.DBA = string.Empty;
            }
            // The registrant and DBA names are stored in webContext, which other handlers share,
            // so later pages can read them.
            webContext.RegistrantName = mdlWeightGroup.LegalName;
            webContext.DbaName = mdlWeightGroup.DBA;
            int iGrpNo = -1;

            // Comments are read only when fetchFromDb is set and the group is not being added. The
            // group-number argument passes -1 together with the "WGT" type and the parsed weight
            // group number.
            if (fetchFromDb && !mdlWeightGroup.IsAddWeightGroup)
            {
                List<CommentDtoVO> commentDtoVOList = _iCommentQueryService.getCommentDtosForIRP(oSession, iGrpNo, "WGT", StringUtil.ConvertToInt(mdlWeightGroup.WgtGroupNo.ToString()));
                if (commentDtoVOList.Count() > 0)
                {
                    // The comments view model is built only when at least one comment exists;
                    // otherwise commentsVM1 keeps its previous value.
                    mdlWeightGroup.commentsVM1 = new CommentsVM()
                    {
                        editComment = new CommentsModel() { commentType = "WGT" },
                        CommentList = new List<CommentsModel>()
                    };
                    mdlWeightGroup.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentDtoVOList).ToVMs();
                }
            }
        }
        public void LoadWeightListByFunction(WeightGroupVM mdlWeightGroup)
        {
        }

        #endregion
    }
}
