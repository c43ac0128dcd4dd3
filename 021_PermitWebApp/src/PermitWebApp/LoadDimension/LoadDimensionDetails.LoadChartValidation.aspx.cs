/*
 * Validates and prefills the load details of a permit load dimension page, working on its controls
 * and a hidden-field state that survives postbacks. fillDetailsFromVCENbr looks up a supplement by
 * the VCE number and copies its load dimension record into the form. It stores the number it found
 * in hdfVCENoFromFind and sets Y/N flags for each field it fills. validateWithVCENo later checks
 * widths and lengths only when the typed number still equals that stored value.
 * ValidateLoadDetails picks checks by LoadPanelType: the load chart grid and its axle tables for
 * OPT-2/OPT-3, the single-load user controls for OPT-1, or the VCE fields for crane and
 * road-building permit codes. btnQuitSave_Click runs the proceed handler, then the confirm
 * handler, then redirects to the main menu.
 */
using System.Collections.Generic;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GenUtil.Util.OO;
using AjaxControlToolkit;
using GenUtil.Util;
using GenUtil.Dto.OO;
using PermitServiceLayer.Service;
using PermitWebApp.UserControl;
using GenUtil.Dto;
using PermitGenUtil.Util;
using System.Xml.Linq;

using GenUtil.Dto.OO.Vo;
using GenServiceLayer.service;
using GenServiceLayer.Util;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Adds errors to appErrors and returns nothing. It only does work when a VCE number is
        /// present and matches, after trimming, the value that fillDetailsFromVCENbr stored on a
        /// successful lookup. A number typed but never looked up, or edited after the lookup, skips
        /// every dimension check.
        /// </summary>
        private void validateWithVCENo(AppErrors appErrors)
        {
            
            SessionContext sessionContext = UtilSettings.SessionContext;
            if (txtVCENoAn.Text.Trim().Length > 0 && hdfVCENoFromFind.Value.Trim().Equals(txtVCENoAn.Text.Trim()))
            {
                // A null result means no supplement exists for this number, and no width or length
                // check runs.
                ODSupplementDto ODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(txtVCENoAn.Text);
                if (ODSupplementDto != null)
                {
                    McsPermitOdowLoadDimDto loadDimension = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(ODSupplementDto.LdUid);
                    // Both HTA values come from settings, so the checkbox branches below validate
                    // a configured figure rather than anything the user typed.
                    decimal vceHTAWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                    decimal vceHTALength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE);
                    // The record must carry both a positive length and a positive width; if either
                    // is zero, no width or length checks run at all.
                    if ((Double)loadDimension.LoadLength > 0 && ((Double)loadDimension.LoadWidth > 0))
                    {
                        // With HTA width checked, the configured HTA width stands in for both lane
                        // widths and is checked against the range 1 to the record's load width. A
                        // record width of 3.0 and an HTA width of 3.8 therefore produce one error
                        // for each lane label.
                        if (chkHtaWidth.Checked)
                        {
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(String.Format("{0}", vceHTAWidth), this.lblTwoLane.Text,   1, Convert.ToDecimal(loadDimension.LoadWidth)));
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(String.Format("{0}", vceHTAWidth), this.lblMultiLane.Text,   1, Convert.ToDecimal(loadDimension.LoadWidth)));
                           
                        }
                        else
                        {
                            // A blank lane field is not an error here; only values that were typed
                            // in are range-checked against the record's width.
                            if (txtTwoLane.Text.Trim() != String.Empty)
                            {
                                appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(txtTwoLane.Text.Trim(), this.lblTwoLane.Text,   1, Convert.ToDecimal(loadDimension.LoadWidth)));

                            }
                            if (txtMultiLane.Text.Trim() != String.Empty)
                            {
                                appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(txtMultiLane.Text.Trim(), this.lblMultiLane.Text,   1, Convert.ToDecimal(loadDimension.LoadWidth)));

                            }
                        }
                        // Length follows the same pattern as width, using the single-operate HTA
                        // length or the typed maximum load length against the record's load
                        // length.
                        if (chkHtaLength.Checked)
                        {
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(String.Format("{0}", vceHTALength), this.lblMaxLength.Text,   1, Convert.ToDecimal(loadDimension.LoadLength)));
                        }
                        else
                        {
                            if (txtMaxLoadLength.Text.Trim() != String.Empty)
                            {
                                appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(txtMaxLoadLength.Text.Trim(), this.lblMaxLength.Text,   1, Convert.ToDecimal(loadDimension.LoadLength)));
                            }

                        }
                        
                    }

                }
            }
        }

        #region validateLoadDetailfields
        /// <summary>
        /// A required field only raises an error when its control is enabled and not read-only, so
        /// locked fields pass even when blank. Each error uses message GEN4223 filled with the
        /// field's label text.
        /// </summary>
        private void validateLoadDetailfields(AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            if (txtMake.Enabled && !txtMake.ReadOnly && txtMake.Text.Trim() == String.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { this.lblMake.Text }));
            }
            if (txtModelNo.Enabled && !txtModelNo.ReadOnly && txtModelNo.Text.Trim() == String.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { this.lblModelNo.Text }));
            }
            if (txtSerialNo.Enabled && !txtSerialNo.ReadOnly && txtSerialNo.Text.Trim() == String.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { this.lblSerialNo.Text }));
            }
            if (txtNoOfAxle.Enabled && !txtNoOfAxle.ReadOnly && txtNoOfAxle.Text.Trim() == String.Empty)
            {
                // The axle-count label can contain an HTML line break, which is replaced by a
                // space so the message reads as one line.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { this.lblNoOfAxles.Text.Contains("<br />") ? this.lblNoOfAxles.Text.Replace("<br />", " ") : this.lblNoOfAxles.Text }));
            }
            // The boom-dolly axle count is never required on the OPT-3 panel.
            if (!StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3") && txtNoOfAxleOfBoomDolly.Enabled && !txtNoOfAxleOfBoomDolly.ReadOnly && txtNoOfAxleOfBoomDolly.Text.Trim() == String.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblNoOfAxleOfBoomDolly.Contains("<br />") ? Resources.Text.lblNoOfAxleOfBoomDolly.Replace("<br />", " ") : Resources.Text.lblNoOfAxleOfBoomDolly }));
            }
            // The unit number is required only on OPT-3. In every other case its trimmed text,
            // blank or not, is copied into txtUnitNbrGroup. With a non-OPT-3 panel and a blank
            // field, that means txtUnitNbrGroup is set to an empty string.
            if (txtUnitNo.Enabled && !txtUnitNo.ReadOnly)
            {
                if (txtUnitNo.Text.Trim() == String.Empty && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { this.lblUnitNo.Text }));
                }
                else
                {
                    txtUnitNbrGroup.Text = txtUnitNo.Text.Trim();
                }
            }
            // The two checks below apply only when the session's permit code is the enhanced
            // general loads single-trip subtype.
            if (StringUtil.equalsIgnoreCase(sessionContext.getPermitCd(), ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                // Text that is not a number is reported with the same message as an out-of-range
                // value.
                decimal maxLoadLength, rearOverhang;
                // The maximum load length is optional. When filled in, it must parse and be at
                // most 36.05: 36.05 passes, while 36.06 or "abc" add GEN4495.
                if (!StringUtil.isEmpty(txtMaxLoadLength.Text) && (!decimal.TryParse(txtMaxLoadLength.Text, out maxLoadLength) || maxLoadLength > 36.05M))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4495"));
                }
                // The rear overhang is required for this subtype. Blank, unparseable or below 4.66
                // adds GEN4496: 4.66 passes and 4.65 fails.
                if (StringUtil.isEmptyTrim(txtRearOverhang.Text) || !decimal.TryParse(txtRearOverhang.Text, out rearOverhang) || rearOverhang < 4.66M)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4496"));
                }
            }
        }

        #endregion

        #region fillDetailsFromVCENbr
        /// <summary>
        /// When the supplement lookup fails, nothing on the page changes, including
        /// hdfVCENoFromFind. When it succeeds, each text field is filled only if the record's value
        /// is not blank. The matching hidden flag becomes Y or N so later postbacks know which
        /// values came from the record.
        /// </summary>
        private void fillDetailsFromVCENbr()
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            ODSupplementDto ODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(txtVCENoAn.Text);
            if (ODSupplementDto != null)
            {
                // Storing the trimmed number here is what enables validateWithVCENo on later
                // postbacks.
                hdfVCENoFromFind.Value = txtVCENoAn.Text.Trim();
                McsPermitOdowLoadDimDto loadDimensionDto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(ODSupplementDto.LdUid);
                if (StringUtil.isNotBlank(loadDimensionDto.Make))
                {
                    txtMake.Text = loadDimensionDto.Make;
                    hdfIsMakeFromVCENbr.Value = "Y";
                }
                else
                {
                    hdfIsMakeFromVCENbr.Value = "N";
                }
                if (StringUtil.isNotBlank(loadDimensionDto.ModelNbr))
                {
                    txtModelNo.Text = loadDimensionDto.ModelNbr;
                    hdfIsModelNoFromVCENbr.Value = "Y";
                }
                else
                {
                    hdfIsModelNoFromVCENbr.Value = "N";
                }
                if (StringUtil.isNotBlank(loadDimensionDto.SerialNo))
                {
                    txtSerialNo.Text = loadDimensionDto.SerialNo;
                    hdfIsSerialFromVCENbr.Value = "Y";
                    
                }
                else
                {
                    hdfIsSerialFromVCENbr.Value = "N";
                }

                // Height is forced to the HTA option: the typed height is cleared and the box is
                // made read-only through an HTML attribute on the client side.
                chkHtaHeight.Checked = true;
                if (chkHtaHeight.Checked)
                {
                    txtMaxHeight.Text = "";
                    txtMaxHeight.Attributes.Add("readonly", "readonly");
                }

                // Special weights is selected and the other three weight options are cleared,
                // leaving exactly one weight choice checked.
                chkSpecialWts.Checked = true;
                chkHtaWeight.Checked = false;
                chkStdAnnual.Checked = false;
                chkEnhancedWgt.Checked = false;
                // The settings hold comma-separated permit codes split without trimming. The
                // supplement's code must therefore match an entry exactly, including any
                // surrounding spaces.
                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(ODSupplementDto.PermitCode) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(ODSupplementDto.PermitCode))
                {

                    if (hdfFillableWidth.Value == "Y")
                    {//VCE232 project code. If user selecte + or - more than 0.01 width then it is refered as fillable width. If user choose normal widht when application going to validate with 0.01. So story case 232 user input won't get accetped. when its coming for load dim to get width related details, if it is fillable width we need to autofill the fillable width to load dim page.
                        // Unchecking both HTA boxes sends validateWithVCENo down the typed-value
                        // branches, so the copied record width and length are the values it
                        // checks.
                        chkHtaWidth.Checked = false;
                        txtTwoLane.Text = loadDimensionDto.LoadWidth.ToString();
                        txtMultiLane.Text = loadDimensionDto.LoadWidth.ToString();
                        chkHtaLength.Checked = false;
                        txtMaxLoadLength.Text = loadDimensionDto.LoadLength.ToString();
                    }
                }

                // A blank carrier identification clears any unit number already on the page
                // instead of leaving it in place.
                if (StringUtil.isNotBlank(loadDimensionDto.CarrriersIdentification))
                {
                    txtUnitNo.Text = loadDimensionDto.CarrriersIdentification;
                    hdfIsUnitNbrFromVCENbr.Value = Constants.YES;
                }
                else
                {
                    txtUnitNo.Text = string.Empty;
                    hdfIsUnitNbrFromVCENbr.Value = Constants.NO;
                }
                // Axle counts are only filled when the record references an axle set, meaning
                // AxleUid is greater than zero.
                if (loadDimensionDto.AxleUid > 0)
                {
                    List<PermitAxleWgtDtoVo> mcspermitaxklewgtdtos = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDimensionDto.AxleUid);


                    #region Get Boom Equipment Details
                    // Load-chart-driven rule sets for load dimensions are narrowed to the
                    // BOOM_DOLLY reference code. The first one is converted to a rule object whose
                    // CodeList names the equipment types that count as boom-dolly axles.
                    List<XElement> xElement = new List<XElement>();
                    var specialConditionService = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService();
                    xElement.AddRange(specialConditionService.GetRulsetCollection(PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement.LD_Dim, PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.LoadChartDriven, 0));
                    xElement = specialConditionService.GetRulsetCollectionByRefCode(xElement, "BOOM_DOLLY").ToList();
                    XMLGenericBussinessRuleVO loadDimensionBussinessRuleObject = specialConditionService.XEelementToXMLGenericBussinessRuleVO(xElement.FirstOrDefault(), sessionContext);

                    // Only equipment-type code table entries listed in that rule's CodeList are
                    // kept.
                    List<CodeTableDto> equipmentBool = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                    equipmentBool = equipmentBool.Where(a => loadDimensionBussinessRuleObject.CodeList.Contains(a.TableCode)).ToList();

                    List<string> AxleBoomEquipmentDescription = null;
                    // Both language branches collect TableCode, so the list always holds codes,
                    // which are then matched against each axle's EquipType.
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        AxleBoomEquipmentDescription = equipmentBool.Select(a => a.TableCode).ToList();
                    }
                    else
                    {
                        AxleBoomEquipmentDescription = equipmentBool.Select(a => a.TableCode).ToList();
                    }
                    // Example: five axle rows, two of them with a boom equipment type, give a
                    // boom-dolly count of 2 and an axle count of 3.
                    List<PermitAxleWgtDtoVo> mcspermitaxleWgtDtosBoom = mcspermitaxklewgtdtos.Where(a => AxleBoomEquipmentDescription.Any(b => a.EquipType == b)).ToList();
                    #endregion

                    // The boom-dolly count is written only when its box is editable.
                    if (!txtNoOfAxleOfBoomDolly.ReadOnly)
                    {
                        txtNoOfAxleOfBoomDolly.Text = mcspermitaxleWgtDtosBoom.Count.ToString();
                        hdfIsNoOfAxleBoomDollyFromVCENbr.Value = "Y";
                    }
                    // When every axle is a boom-dolly axle, the difference is 0, so the axle count
                    // and its flag keep their previous values.
                    if (mcspermitaxklewgtdtos.Count - mcspermitaxleWgtDtosBoom.Count > 0)
                    {
                        txtNoOfAxle.Text = (mcspermitaxklewgtdtos.Count - mcspermitaxleWgtDtosBoom.Count).ToString();
                        hdfIsNoOfAxleFromVCENbr.Value = "Y";
                    }
                    
                }
            }
        }
        #endregion


        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
        }

        #region validateLoadDetails

        /// <summary>
        /// Blocking errors go to appErrors. The warning list is only passed on to the XML rule
        /// validation in the OPT-1 branch.
        /// </summary>
        private void ValidateLoadDetails(AppErrors appErrors, AppErrors appErrorsWarning)
        {

            SessionContext sessionContext = ODOWSettings.SessionContext;
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
            {
                ValidateLoadChart(appErrors);
            }
            else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-1"))
            {
                UCSingleDimensionDetailsEdit.validateDecimalFeilds(appErrors);
                // A new DTO is filled from the single-load control. When its LdDesc is "O", make,
                // model and serial number become required.
                McsPermitOdowLoadDimDto loadDimensionDto = new McsPermitOdowLoadDimDto();
                UCSingleLoadDetailsEdit.FillProceedConfirm(loadDimensionDto);

                if (loadDimensionDto != null && loadDimensionDto.LdDesc == "O")
                {
                    if (StringUtil.isBlank(loadDimensionDto.Make))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblMake }));
                    }
                    if (StringUtil.isBlank(loadDimensionDto.ModelNbr))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblModelNO }));
                    }
                    if (StringUtil.isBlank(loadDimensionDto.SerialNo))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblSerialNo }));
                    }
                }



                // A load type listed in SINGLE_OTHER_LOAD_TYPE requires the free-text "other"
                // description.
                if (ODOWConstants.SINGLE_OTHER_LOAD_TYPE.Any(a => a == UCSingleLoadDetailsEdit.SLoadType) && UCSingleLoadDetailsEdit.SOther.Trim() == String.Empty)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOtherDisplay }));
                }
            }

            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                // The DTO is filled from the dimension control only when no errors exist so far.
                // If errors already exist, the XML rule validation still runs, but on a DTO
                // holding only default values.
                McsPermitOdowLoadDimDto loadDimensionDto = new McsPermitOdowLoadDimDto();
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    UCSingleDimensionDetailsEdit.FillProceedConfirm(loadDimensionDto);
                }
                if (loadDimensionDto != null)
                {
                    PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateXmlValidationForLoadDimensionPage(appErrors, appErrorsWarning, loadDimensionDto);
                }
            }
            else if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd))
            {
                // This branch is reached for non-OPT-1 panels whose session permit code is in
                // either VCE settings list. It requires the VCE make, model and serial fields.
                if (txtMakeVCE.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblMake }));
                }
                if (txtModel.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblModel }));
                }
                if (txtSerialNoVCE.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblSerialNo }));
                }
                // Width and length are checked as decimals, with 5,2 and 6,2 passed to
                // ValidateDecimal respectively.
                appErrors.addAppErrors(AppUtil.ValidateDecimal(txtWidth.Text.Trim(), lblWidth.Text, 5, 2));
                appErrors.addAppErrors(AppUtil.ValidateDecimal(txtLength.Text.Trim(), lblLength.Text, 6, 2));
                // The existing annual permit number is optional. When entered, the supplement
                // service must recognise it, or GEN4251 is added.
                if (txtExstAPmtNo.Text.Trim() != "" && !PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().checkExistingAnnualPermitNbr(txtExstAPmtNo.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new string[] { Resources.Text.lblExstAPmtNo }));
                }
            }
        }


        #endregion

        #region ValidateProjectLoadChart

        public void ValidateProjectLoadChart(AppErrors appErrors)
        {
            
        }
        #endregion

        #region ValidateLoadChart

        /// <summary>
        /// When the grid returns no rows, only GEN4061 is added and the later checks are skipped.
        /// Otherwise the special-weight axle check runs, followed by the farm category check.
        /// </summary>
        private void ValidateLoadChart(AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos = GetRowsFromLoadDetailsGrid(false);

            if (PermitLoadChartValDtoVos.Count == 0)
            {
                // atleast one commodity should be selected
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4061"));
            }
            else
            {
                validateSpecialWeight(PermitLoadChartValDtoVos, appErrors);
                //To check for farm commodity type
                var permitiDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(), (int)sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
                CodeTableDto t = GenServiceFactory.getCodeTableService().getCodeTableDesc("ALOADCAT", ODOWConstants.LoadCategoryCodes.FARM_PERMITS);
                // The farm check needs the OPT-2 panel, a permit marked as farm-plated, and an
                // existing farm entry in the load category code table. The category is compared by
                // its description in the user's language: TableE when the preference is "E",
                // otherwise TableF.
                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, ("OPT-2"))  && permitiDto.FarmPltVehF.Trim().Equals(Constants.YES) && t != null)
                {
                    string farmPlatedLoadCate = string.Empty;
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        farmPlatedLoadCate = t.TableE;
                    }
                    else
                    {
                        farmPlatedLoadCate = t.TableF;
                    }
                    // However many rows differ, a single GEN4298 error is added. For example,
                    // three rows with one non-farm category still produce one message.
                    if (PermitLoadChartValDtoVos.Where(a => a.LoadCategory != farmPlatedLoadCate).Count() > 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4298", new string[] { farmPlatedLoadCate }));
                    }

                }
            }
        }

        /// <summary>
        /// Returns the same AppErrors instance it was given, after any additions. If at least one
        /// chart row has WeightSpcOnly set to YES, each enabled axle panel must return at least one
        /// axle row. Otherwise PERMITLD29 is added, naming that axle table.
        /// </summary>
        public AppErrors validateSpecialWeight(List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos, AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            string tabletype = string.Empty;
            List<bool> SpecialWeight = PermitLoadChartValDtoVos.Select(a =>
            {
                if (a.WeightSpcOnly.Equals(Constants.YES))
                    return true;
                return false;
            }).ToList();
            // After this filter, the list's count is the number of special-weight rows, so an
            // empty list means none exist.
            SpecialWeight = SpecialWeight.Where(a => a.Equals(true)).ToList();
            if (pnlAxleDtlGroup.Enabled)
            {
                // The first table's label depends on whether the second axle panel is visible, so
                // the message can tell the two tables apart.
                tabletype = pnlAxleDtlGroup2.Visible ? Resources.Text.lblAxleDescription1 : Resources.Text.lblAxleDescription;
                List<PermitAxleWgtDtoVo> load1permitAxleWgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                if (SpecialWeight != null && SpecialWeight.Count > 0 && load1permitAxleWgtDtoVos != null && load1permitAxleWgtDtoVos.Count == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD29", new string[] { tabletype }));
                }
            }
            if (pnlAxleDtlGroup2.Enabled)
            {
                List<PermitAxleWgtDtoVo> load2permitAxleWgtDtoVos = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                if (SpecialWeight != null && SpecialWeight.Count > 0 && load2permitAxleWgtDtoVos != null && load2permitAxleWgtDtoVos.Count == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD29", new string[] { Resources.Text.lblAxleDescription2 }));
                }
            }
            return appErrors;
        }
        #endregion
        /// <summary>
        /// The proceed handler runs first, and its validation decides Page.IsValid. The confirm
        /// handler runs only when the page is valid, after CustomValidator1 is reset so it cannot
        /// block the save. If validation fails, the page simply re-renders with its errors and no
        /// redirect happens.
        /// </summary>
        protected void btnQuitSave_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            btnProceed_Click(sender, e);
            if (Page.IsValid)
            {
                CustomValidator1.ErrorMessage = string.Empty;
                CustomValidator1.IsValid = true;
                btnConProceed_Click(sender, e);

                // The saved message is placed in the session so it can be shown on the main menu
                // after the redirect.
                sessionContext.IrpMessage = UtilSettings.ApplicationMessages("GEN4092").getMessage();
                sessionContext.CurrentAction = "";
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);

            }
        }
    }
}
