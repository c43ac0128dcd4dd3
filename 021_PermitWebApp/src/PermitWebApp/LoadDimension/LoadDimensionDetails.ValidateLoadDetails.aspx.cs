/*
 * Validates one load-details entry on the load dimension page and reports problems by adding
 * blocking errors to appErrors and non-blocking notices to appErrorsWarning. It reads the chosen
 * category, sub-category, load type and equipment type from hidden fields, loads the session's
 * permit, and looks those values up in code tables in the user's language. It then checks the
 * choices against the existing grid rows and the dimension, weight and free-text fields. Only if
 * no error has been collected by then does it run XML rule-set checks on height, length, width and
 * rear overhang. It then runs the annual-other checks, validateWithVCENo and
 * validateLoadDetailfields, and sets IsValid a second time.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using static PermitGenUtil.Util.SpecConditionConstants;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails :McsPage
    {

        /// <summary>
        /// Has no return value: the outcome is the two error lists plus the page's IsValid flag.
        /// isUpdate is used only to choose which grid rows GetRowsFromLoadDetailsGrid returns. Two
        /// early returns (farm category and empty category) skip every later check, including the
        /// final SetValidateMessage.
        /// </summary>
        private void validateLoadDetails(AppErrors appErrors, AppErrors appErrorsWarning, bool isUpdate)
        {
            // These four strings are compared against grid row values later and are also used as
            // lookup keys for the code tables below.
            string loadCategory = hdfLoadCategoryVal.Value;
            string subCategory = hdfSubCategoryVal.Value;
            string loadType = hdfLoadTypeVal.Value;
            string equipmentType = hdfEquipTypeVal.Value;
            SessionContext mySessionCtx = UtilSettings.SessionContext;

            // The permit is located by the session's account number, permit code, year, supplement
            // sequence and month. Only its FarmPltVehF flag is read in this method.
            ODPermitDto odPermit = odowServiceLocator.getPermitService().getPermitDto(
                 mySessionCtx.PermitAccountNo,
                 mySessionCtx.getPermitCd(),
                 (int)mySessionCtx.getPermitCcYy(),
                 mySessionCtx.PermitSupSeqNo,
                 mySessionCtx.PermitMm);

            GenServiceLayer.service.CodeTableService codeTableServ = GenServiceLayer.service.GenServiceFactory.getCodeTableService();
            CodeTableDto loadSubCategoryCodeDto = null;
            CodeTableDto equipmentTypeCodeDto = null;
            CodeTableDto loadTypePrCodeDto = null;
            CodeTableDto loadCategoryCodeDto = null;
            CodeTableDto loadTypeAnCodeDto = null;
            // getCodeTableCd is used when the preference equals the English constant, and
            // getCodeTableByTableF is used for any other value. Any of these DTOs can come back
            // null, so the farm, sub-category, equipment and project load-type checks test their
            // DTO before reading TableCode.
            if (mySessionCtx.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
            {
                loadCategoryCodeDto = codeTableServ.getCodeTableCd("ALOADCAT", loadCategory);
                loadSubCategoryCodeDto = codeTableServ.getCodeTableCd("ALOADSCT", subCategory);
                equipmentTypeCodeDto = codeTableServ.getCodeTableCd("ALOADETP", equipmentType);
                // The same load type value is looked up in two tables: the PLOADTYP entry feeds
                // the OPT-3 project check and the ALOADTYP entry feeds the annual-other check.
                loadTypePrCodeDto = codeTableServ.getCodeTableCd("PLOADTYP", loadType);
                loadTypeAnCodeDto = codeTableServ.getCodeTableCd("ALOADTYP", loadType);
            }
            else
            {
                loadCategoryCodeDto = codeTableServ.getCodeTableByTableF("ALOADCAT", loadCategory);
                loadSubCategoryCodeDto = codeTableServ.getCodeTableByTableF("ALOADSCT", subCategory);
                equipmentTypeCodeDto = codeTableServ.getCodeTableByTableF("ALOADETP", equipmentType);
                loadTypePrCodeDto = codeTableServ.getCodeTableByTableF("PLOADTYP", loadType);
                loadTypeAnCodeDto = codeTableServ.getCodeTableByTableF("ALOADTYP", loadType);
            }

            // On the OPT-2 panel, a permit whose trimmed FarmPltVehF equals Constants.YES may only
            // carry the FARM_PERMITS category. Any other category found in the table adds GEN4298
            // and ends validation at once, so no other error is reported on that submit.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2") && odPermit.FarmPltVehF.Trim().Equals(Constants.YES) && loadCategoryCodeDto != null && loadCategoryCodeDto.TableCode != ODOWConstants.LoadCategoryCodes.FARM_PERMITS)
            {
                // The FARM_PERMITS row is fetched so that the message can show that category's
                // English or French description, chosen by the session's language preference.
                CodeTableDto farmLtCodeTableDto = codeTableServ.getCodeTableDesc("ALOADCAT", ODOWConstants.LoadCategoryCodes.FARM_PERMITS);
                string farmPltLoadCategory = string.Empty;
                if (mySessionCtx.UserLanguagePref == "E")
                    farmPltLoadCategory = farmLtCodeTableDto.TableE;
                else
                    farmPltLoadCategory = farmLtCodeTableDto.TableF;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4298", new string[] { farmPltLoadCategory }));
                return;
            }

            // A typed VCE number must equal, after trimming, the number last returned by Find and
            // kept in hdfVCENoFromFind. Otherwise GEN4285 tells the user to press Find.
            if(txtVCENoAn.Text.Trim().Length > 0)
            {
                if (!hdfVCENoFromFind.Value.Trim().Equals(txtVCENoAn.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4285", new string[] { Resources.Text.lblVceNo, Resources.Text.btnFind }));
                }
            }
            else if (txtVCENoAn.Text.Trim().Length == 0)
            {
                // With no VCE number, every flag that marks a field as filled from a VCE lookup is
                // reset to NO, so no field stays marked as VCE-sourced.
                hdfIsMakeFromVCENbr.Value = Constants.NO;
                hdfIsModelNoFromVCENbr.Value = Constants.NO;
                hdfIsNoOfAxleBoomDollyFromVCENbr.Value = Constants.NO;
                hdfIsNoOfAxleFromVCENbr.Value = Constants.NO;
                hdfIsSerialFromVCENbr.Value = Constants.NO;
                hdfIsUnitNbrFromVCENbr.Value = Constants.NO;
            }

            // An empty category ends validation immediately, because the grid and duplicate checks
            // below compare against it. The label in the message depends on the panel type.
            if (loadCategory.Trim() == string.Empty)
            {
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4089", new string[] { lblLoadCategory.Text }));
                else
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4089", new string[] { Resources.Text.lblLoadDescription }));
                return;
            }
            else if (txtOther.Text.Trim() == string.Empty && StringUtil.equalsIgnoreCase(loadCategory.Trim(), codeTableServ.getCodeTableDescNew("LOADDESC", "O")))
            {
                // The Other text box is required only when the category equals the description
                // returned for LOADDESC code "O". This error does not stop validation.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { lblOther.Text }));
            }

            // The rows already in the load details grid. Every later grid comparison (same
            // category, duplicates, annual mixing, make/serial/model) works on this list.
            List<PermitLoadChartValDtoVo> loadChartGridList = GetRowsFromLoadDetailsGrid(isUpdate);

            if (loadChartGridList.Count > 0)
            {
                // All rows must share the category of the first grid row. The comparison is
                // case-insensitive and untrimmed, and only the first row is used as the reference.
                if (loadCategory.ToUpper() != loadChartGridList.First().LoadCategory.ToUpper())
                {
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { lblLoadCategory.Text, loadChartGridList.First().LoadCategory }));
                    else
                    {
                        // On panels other than OPT-2, a category mismatch is reported only when
                        // one side is the "O" description. If the grid holds "O", the message
                        // names only "O". If the new row is "O", the message lists the "T" and "C"
                        // descriptions joined by the OR label. Example: a grid starting with the
                        // "T" description and a new row with the "C" description adds no error
                        // here.
                        string prDesc = codeTableServ.getCodeTableDescNew("LOADDESC", "T");
                        string cyclDesc = codeTableServ.getCodeTableDescNew("LOADDESC", "C");
                        string otherDesc = codeTableServ.getCodeTableDescNew("LOADDESC", "O");

                        if (loadChartGridList.First().LoadCategory.ToUpper() == otherDesc.ToUpper())
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { Resources.Text.lblLoadDescription, otherDesc }));
                        }
                        else if (loadCategory.ToUpper() == otherDesc.ToUpper())
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { Resources.Text.lblLoadDescription, prDesc + " " + Resources.Text.lblOR + " " + cyclDesc }));
                        }
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2") && StringUtil.equalsIgnoreCase(mySessionCtx.getIrpFunction(), "CPR") && ViewState["loadcat"] != null && ViewState["loadcat"].ToString() != loadCategory)
            {
                // With an empty grid on the OPT-2 panel under the CPR IRP function, the category
                // must still equal the value saved in ViewState["loadcat"]. This comparison is
                // exact and case-sensitive.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { lblLoadCategory.Text, ViewState["loadcat"].ToString() }));
            }

            if (loadChartGridList.Count > 0 && StringUtil.equalsIgnoreCase(mySessionCtx.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                // For the SINGLE_TRIP_GENERAL_LOADS_ENHANCED permit code, any row in the list
                // returned above triggers GEN4340.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4340"));
            }

            // A row is a duplicate only when all four values match after trimming and
            // upper-casing. Whether the row being edited is in the list is decided by
            // GetRowsFromLoadDetailsGrid(isUpdate).
            if (loadChartGridList.Where(a =>
            {
                return a.LoadCategory.Trim().ToUpper() == loadCategory.Trim().ToUpper()
                    && a.LoadSubCategory.Trim().ToUpper() == subCategory.Trim().ToUpper()
                    && a.ALoadType.Trim().ToUpper() == loadType.Trim().ToUpper()
                    && a.EquipType.Trim().ToUpper() == equipmentType.Trim().ToUpper();
            }).Count() > 0)
            {
                // OPT-2 names four fields in the duplicate message. Other panels name three,
                // because there the category is shown as the load description and no sub-category
                // label is used.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", new string[] { lblLoadCategory.Text + "," + lblLoadSubCategory.Text + "," + lblLoadType.Text + "," + lblEquipmentType.Text }));
                else
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", new string[] { Resources.Text.lblLoadDescription + "," + Resources.Text.lblLoadType + "," + Resources.Text.lblEquipmentType }));

            }

            if (loadCategory != OdowUtil.getResource(OdowUtil.ResourceKeys.MANDATORY) && hdfLoadId.Value.Trim() == string.Empty)
            {
                // Raised whenever the category differs from the MANDATORY resource text and
                // hdfLoadId is blank after trimming.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4049", new string[] { lblLoadSubCategory.Text, lblLoadType.Text, lblEquipmentType.Text }));
            }

            // Width checks are skipped entirely when HTA width is ticked. On OPT-2, both two-lane
            // and multi-lane are required, and the message names the missing one when the other is
            // filled. On other panels only two-lane is required. Example: on OPT-2 with two-lane
            // "3.5" and multi-lane empty, two-lane goes through ValidateDecimal and GEN4074 names
            // the multi-lane field.
            if (chkHtaWidth.Checked == false)
            {
                if (txtTwoLane.Text.Trim() != string.Empty)
                {
                   // ValidateDecimal returns a set of errors that is merged into appErrors. The
                   // same arguments 5, 2, 1 are used for each dimension field in this method.
                   appErrors.addAppErrors(AppUtil.ValidateDecimal(txtTwoLane.Text.Trim(), lblTwoLane.Text, 5, 2, 1));
                }
                else
                {
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    {
                        if (txtMultiLane.Text.Trim() != string.Empty)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblTwoLane }));
                        }
                        else
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWidth }));
                    }
                    else
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWidth }));
                }

                if (txtMultiLane.Text != string.Empty)
                {
                    // Non-OPT-2 panels have no else branch for an empty multi-lane value, so
                    // multi-lane is optional there.
                    appErrors.addAppErrors(AppUtil.ValidateDecimal(txtMultiLane.Text.Trim(), lblMultiLane.Text, 5, 2, 1));
                }
                else
                {
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    {
                        if (txtTwoLane.Text.Trim() != string.Empty)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblMultiLane }));
                        }
                        else
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWidth }));
                    }
                }
            }

            if (chkHtaHeight.Checked == false)
            {
                // Height is required unless HTA height is ticked.
                if (txtMaxHeight.Text.Trim() != string.Empty)
                {
                   appErrors.addAppErrors(AppUtil.ValidateDecimal(txtMaxHeight.Text.Trim(), lblMaxHeight.Text, 5, 2, 1));
                }

                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallHight }));
                }
            }

            if (chkHtaLength.Checked == false)
            {
                // Length follows the same rule as height: it is required and checked as a decimal
                // unless HTA length is ticked.
                if (txtMaxLoadLength.Text != string.Empty)
                {
                   appErrors.addAppErrors(AppUtil.ValidateDecimal(txtMaxLoadLength.Text.Trim(), lblMaxLength.Text, 5, 2, 1));
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverLength }));
                }
            }

            if (chkHtaWeight.Checked == false && chkStdAnnual.Checked == false && chkSpecialWts.Checked == false && chkEnhancedWgt.Checked == false)
            {
                //Atleast one of the Overall weight check box should be checked .
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWeight }));

            }

            // Ticking HTA for all four of width, length, height and weight is rejected only while
            // hdfIsAllDimensionsAreHTAReadOnly holds NO. With any other value in that field,
            // all-HTA passes.
            if (chkHtaWidth.Checked == true && chkHtaLength.Checked == true && chkHtaHeight.Checked == true && chkHtaWeight.Checked == true && hdfIsAllDimensionsAreHTAReadOnly.Value == Constants.NO)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4284", new String[] { Resources.Text.lblLoadDetails }));
            }

            if (loadSubCategoryCodeDto != null)
            {
                // The free-text load type is required when the sub-category code is in
                // ANNUAL_OTHER_LOAD_SUB_CAT or the annual load type code is in
                // ANNUAL_OTHER_LOAD_TYPE. Both tests run only when the sub-category DTO was found.
                if (ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => a == loadSubCategoryCodeDto.TableCode) || (loadTypeAnCodeDto != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => a == loadTypeAnCodeDto.TableCode)))
                {
                    if (txtLoadType.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblLoadType }));
                    }
                }
            }
            if (equipmentTypeCodeDto != null && ODOWConstants.ANNUAL_OTHER_LOAD_EQUIPMENTS.Any(a => a == equipmentTypeCodeDto.TableCode))
            {
                //EQUIPMENT TYPE field is required. 
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    // The OPT-2 panel keeps its other-equipment text in txtOtherEquipmentType, and
                    // every other panel uses txtOtherEquipmentTypePr.
                    if (txtOtherEquipmentType.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEquipmentType }));
                    }
                }
                else
                {
                    if (txtOtherEquipmentTypePr.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEquipmentType }));
                    }
                }
            }

            if (loadTypePrCodeDto != null)
            {
                // A project load type listed in PROJECT_OTHER_LOAD_TYPE needs its free text only
                // on the OPT-3 panel. Other panels pass this check.
                if (ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == loadTypePrCodeDto.TableCode))
                {
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                    {
                        if (txtLoadTypePr.Text.Trim() == string.Empty)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblLoadType }));
                        }
                    }
                }
            }

            // The rule-set checks below run only when SetValidateMessage reports the errors
            // collected so far as valid. This avoids applying limits to values that failed the
            // basic checks.
            IsValid = SetValidateMessage(appErrors);

            if (IsValid)
            {
                // This parameter list is shared by every rule check below and is only appended to.
                // Each later rule therefore also receives the parameters of the earlier checks.
                // Example: on OPT-3 with height and length filled, the length rule receives both
                // MaxHeight and OVERALL LENGTH.
                List<PermitRuleParamVo> permitRuleParamDtoList = new List<PermitRuleParamVo>();
                SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
                // conditionElementId selects the rear overhang rule and conditionElementId2
                // selects the height rule. Both depend on the panel and, for OPT-2, on whether the
                // permit code is the enhanced general-loads subtype.
                int conditionElementId = 0;
                int conditionElementId2 = 0;
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    //GeneralOnly
                    if (StringUtil.equalsIgnoreCase(mySessionCtx.getPermitCd(), ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
                    {
                        conditionElementId = (int)XmlValidation.ConditionElementType.MAX_HEIGHT_ENH;
                    }
                    else
                    {
                        conditionElementId = (int)XmlValidation.ConditionElementType.MAX_HEIGHT;
                    }
                    conditionElementId2 = (int)XmlValidation.ConditionElementType.OVERALLHIEIGHT;
                }
                else
                {
                    conditionElementId = (int)XmlValidation.ConditionElementType.OVERLENGTH;
                    conditionElementId2 = (int)XmlValidation.ConditionElementType.OVERALL_HEIGHT_PR;
                }

                // isValidate is an out argument, so each ValidateXMLEditBusinessRuleVO call
                // overwrites it. Only the value from the latest call is tested after that call.
                bool isValidate = false;
                XMLEditBusinessRuleVO xmlEditBusinessRuleVO = new XMLEditBusinessRuleVO();
                //Validate Height
                if (txtMaxHeight.Text.Trim() != string.Empty && hdfFillableHeight.Value == "Y")
                {
                    // Takes the first ON_CLICK rule in the OVER_ALL_HEIGHT collection for the
                    // chosen element id. First() throws InvalidOperationException if the
                    // collection is empty. The height check runs only when hdfFillableHeight is
                    // "Y".
                    XElement xElement = specialConditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.OVER_ALL_HEIGHT, XmlValidation.ExecutionType.ON_CLICK, conditionElementId2).First();
                    xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, mySessionCtx);
                    //Create PermitRuleParamDto memberclass
                    decimal decMaxHeight;
                    // TryParse leaves 0 when the text is not a decimal, and the box is then
                    // rewritten with the parsed value. For example, "012.5" becomes "12.5", and
                    // unparseable text becomes "0".
                    decimal.TryParse(txtMaxHeight.Text.Trim(), out decMaxHeight);
                    txtMaxHeight.Text = decMaxHeight.ToString();
                    permitRuleParamDtoList.Add(new PermitRuleParamVo { ParamName = "MaxHeight", ParamValue = decMaxHeight.ToString(), DataType = "DECIMAL" });
                    // Errors returned by the service are merged first. When isValidate is true,
                    // the rule's ActionList decides the result: "HS" adds the rule message as an
                    // error, otherwise "WR" adds it as a warning. Because "HS" is tested first, it
                    // wins when both are present.
                    appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamDtoList, out isValidate));

                    if (isValidate)
                    {

                        if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                        {
                            appErrors.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message);
                        }
                        else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                        {
                            // The false argument marks this AppError for the warning list, which
                            // does not block the save the way appErrors does.
                            AppError vaerror = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message), false);
                            appErrorsWarning.addAppError(vaerror);
                        }
                    }
                }

                // Length and width rule checks run only on the OPT-3 panel and only when the
                // matching hdfFillable flag is "Y". Rear overhang, below, runs on every panel.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    //Validate Length
                    if (txtMaxLoadLength.Text.Trim() != string.Empty && hdfFillableLength.Value == "Y")
                    {
                        // The length rule is taken from the same OVER_ALL_HEIGHT collection,
                        // selected by OVERALL_LENGTH_PR.
                        XElement xElement = specialConditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.OVER_ALL_HEIGHT, XmlValidation.ExecutionType.ON_CLICK, (int)XmlValidation.ConditionElementType.OVERALL_LENGTH_PR).First();
                        xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, mySessionCtx);
                        //Create PermitRuleParamDto memberclass                       
                        decimal decOverallLength;
                        decimal.TryParse(txtMaxLoadLength.Text.Trim(), out decOverallLength);
                        txtMaxLoadLength.Text = decOverallLength.ToString();
                        permitRuleParamDtoList.Add(new PermitRuleParamVo { ParamName = "OVERALL LENGTH", ParamValue = decOverallLength.ToString(), DataType = "DECIMAL" });
                        appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamDtoList, out isValidate));

                        if (isValidate)
                        {

                            if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                            {
                                appErrors.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message);
                            }
                            else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                            {
                                AppError vaerror = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message), false);
                                appErrorsWarning.addAppError(vaerror);
                            }
                        }
                    }

                    //Validate Width
                    if (txtTwoLane.Text.Trim() != string.Empty && hdfFillableWidth.Value == "Y")
                    {
                        // Two-lane and multi-lane share the OVERALLWIDTH rule and the parameter
                        // name "OVERALL WIDTH". When both are filled, the multi-lane call receives
                        // two "OVERALL WIDTH" entries because the list accumulates.
                        XElement xElement = specialConditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.OVER_ALL_HEIGHT, XmlValidation.ExecutionType.ON_CLICK, (int)XmlValidation.ConditionElementType.OVERALLWIDTH).First();
                        xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, mySessionCtx);
                        //Create PermitRuleParamDto memberclass                       
                        decimal decOverallWidth;
                        decimal.TryParse(txtTwoLane.Text.Trim(), out decOverallWidth);
                        txtTwoLane.Text = decOverallWidth.ToString();
                        permitRuleParamDtoList.Add(new PermitRuleParamVo { ParamName = "OVERALL WIDTH", ParamValue = decOverallWidth.ToString(), DataType = "DECIMAL" });
                        appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamDtoList, out isValidate));

                        if (isValidate)
                        {
                            if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                            {
                                // The rule message is formatted with the width label, so one
                                // shared rule text can say which width field exceeded the limit.
                                appErrors.addAppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, Resources.Text.lblWidthM));
                            }
                            else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                            {
                                AppError vaerror = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, Resources.Text.lblWidthM), false);
                                appErrorsWarning.addAppError(vaerror);
                            }
                        }
                    }

                    if (txtMultiLane.Text.Trim() != string.Empty && hdfFillableWidth.Value == "Y")
                    {
                        XElement xElement = specialConditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.OVER_ALL_HEIGHT, XmlValidation.ExecutionType.ON_CLICK, (int)XmlValidation.ConditionElementType.OVERALLWIDTH).First();
                        xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, mySessionCtx);
                        //Create PermitRuleParamDto memberclass                       
                        decimal decOverallWidth;
                        decimal.TryParse(txtMultiLane.Text.Trim(), out decOverallWidth);
                        txtMultiLane.Text = decOverallWidth.ToString();
                        permitRuleParamDtoList.Add(new PermitRuleParamVo { ParamName = "OVERALL WIDTH", ParamValue = decOverallWidth.ToString(), DataType = "DECIMAL" });
                        appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamDtoList, out isValidate));

                        if (isValidate)
                        {
                            if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                            {
                                // Same handling as the two-lane check, but the message names the
                                // multi-lane field.
                                appErrors.addAppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, Resources.Text.lblMultiLane));
                            }
                            else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                            {
                                AppError vaerror = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, Resources.Text.lblMultiLane), false);
                                appErrorsWarning.addAppError(vaerror);
                            }
                        }
                    }
                }

                //Validate Rear Overhang
                if (txtRearOverhang.Text.Trim() != string.Empty && !txtRearOverhang.ReadOnly)
                {
                    // Rear overhang is checked only when the box is filled and not read-only. Its
                    // rule uses the panel-dependent conditionElementId chosen above.
                    XElement xElement = specialConditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.OVER_ALL_HEIGHT, XmlValidation.ExecutionType.ON_CLICK, conditionElementId).First();
                    xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, mySessionCtx);
                    //Create PermitRuleParamDto memberclass                       
                    decimal decRearOverHang;

                    decimal.TryParse(txtRearOverhang.Text.Trim(), out decRearOverHang);
                    // Unlike the other dimensions, a value that parses to zero (or fails to parse)
                    // clears the box. The parameter passed to the rule is still "0".
                    txtRearOverhang.Text = (decRearOverHang == 0) ? string.Empty : decRearOverHang.ToString();
                    permitRuleParamDtoList.Add(new PermitRuleParamVo { ParamName = "RearOverhang", ParamValue = decRearOverHang.ToString(), DataType = "DECIMAL" });
                    appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamDtoList, out isValidate));

                    if (isValidate)
                    {
                        if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                        {
                            appErrors.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message);
                        }
                        else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                        {
                            AppError vaerror = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message), false);
                            appErrorsWarning.addAppError(vaerror);
                        }
                    }

                }
            }

            // Annual Other scenarios
            if (StringUtil.equalsIgnoreCase(mySessionCtx.PermitCategory, ODOWConstants.PermitCategory.ANNUAL) &&
                mySessionCtx.PermitCd.Trim().Equals("AN10") &&
                StringUtil.isNotEmpty(subCategory))
            {
                // Annual-other checks apply only to annual permits with code AN10 and a chosen
                // sub-category. Answering No on the radio pair always adds GEN4336 here.
                if (rdoNo.Checked)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4336"));
                }
                // The DRILL_RIG and CONCRETE_PUMP sub-categories require the Yes radio button,
                // compared on the upper-cased table code.
                if (StringUtil.equalsIgnoreCaseOr(loadSubCategoryCodeDto.TableCode.ToUpper(), ODOWConstants.LoadSubCategoryCodes.DRILL_RIG, ODOWConstants.LoadSubCategoryCodes.CONCRETE_PUMP))
                {
                    if (!rdoYes.Checked)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4332", new string[] { subCategory, lblCommercialVehicleIndicator.Text }));
                    }
                }

                // All ALOADSCT rows are loaded to build localized description lists. Grid rows
                // store descriptions, not codes, so the mixing checks compare against descriptions
                // in the user's language.
                List<CodeTableDto> supList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                // spl wts
                if (chkSpecialWts.Checked && StringUtil.isEmpty(txtVCENoAn.Text))
                {
                    // Special weights need a VCE number, tested on the untrimmed text.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD29", new string[] { Resources.Text.lblVceNo }));
                }
                List<string> subcatList = new List<string>();
                // The mobile and non-mobile mixing rules and the make/serial/model rule apply only
                // when the grid already has at least one row.
                if (loadChartGridList.Count >= 1)
                {
                    // non-mobile Equipment
                    List<CodeTableDto> subcatOtherNonMblList = supList
                                                                .Where(t => ODOWConstants.ANNUAL_NON_MOBILE_LOAD_SUB_CAT.Any(a => a.ToUpper() == t.TableCode.ToUpper()))
                                                                .OrderBy(t => t.TableCode).ToList();

                    // The description column is chosen to match the language in which the grid
                    // rows were written.
                    if (StringUtil.equalsIgnoreCase(mySessionCtx.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                    {
                        subcatList = subcatOtherNonMblList.Select(t => t.TableE).ToList();
                    }
                    else
                    {
                        subcatList = subcatOtherNonMblList.Select(t => t.TableF).ToList();
                    }

                    // GEN4333 is raised when an existing row of the same category has a non-mobile
                    // sub-category description and the new sub-category code is also non-mobile.
                    if (loadChartGridList.Any(a => a.LoadCategory.Trim().ToUpper() == loadCategory.Trim().ToUpper() && subcatList.Any(t => t.ToUpper() == a.LoadSubCategory.Trim().ToUpper()))
                         && ODOWConstants.ANNUAL_NON_MOBILE_LOAD_SUB_CAT.Any(t => t.ToUpper() == loadSubCategoryCodeDto.TableCode.ToUpper()))
                    {
                        // Annual other/non-mobile/Equipment Type cannot be mixed with Annual other/mobile/Equipment Type on 
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4333"));
                    }
                    else
                    {
                        // mobile Equipment with 
                        List<CodeTableDto> subcatOtherMblList = supList
                                                                .Where(t => ODOWConstants.ANNUAL_MOBILE_LOAD_SUB_CAT.Any(a => a.ToUpper() == t.TableCode.ToUpper()))
                                                                .OrderBy(t => t.TableCode).ToList();
                        // The list is rebuilt from mobile sub-categories, ordered by code. Its
                        // first two entries are the values shown in GEN4331.
                        if (StringUtil.equalsIgnoreCase(mySessionCtx.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                        {
                            subcatList = subcatOtherMblList.Select(t => t.TableE).ToList();
                        }
                        else
                        {
                            subcatList = subcatOtherMblList.Select(t => t.TableF).ToList();
                        }
                        // Annual other/mobile Equipment Type cannot be mixed with Annual other/non-mobile Equiptment Type or any other Load Description/Type.
                        if ((!loadChartGridList.Any(a => StringUtil.equalsIgnoreCase(a.LoadCategory, loadCategory) && subcatList.Any(t => StringUtil.equalsIgnoreCase(t, a.LoadSubCategory))))
                            || !ODOWConstants.ANNUAL_MOBILE_LOAD_SUB_CAT.Any(t => StringUtil.equalsIgnoreCase(t, loadSubCategoryCodeDto.TableCode)))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4331", new string[] { subcatList[1], subcatList[0] }));
                        }
                    }
                    // Check Type, Serial Number and Model No are Mandatory
                    if (!(loadChartGridList.Any(a => StringUtil.equalsIgnoreCase(a.Make, txtMake.Text)
                    && StringUtil.equalsIgnoreCase(a.SerialNbr, txtSerialNo.Text)
                    && StringUtil.equalsIgnoreCase(a.ModelNbr, txtModelNo.Text))))
                    {
                        // GEN4334 is raised when no existing row matches the form's make, serial
                        // number and model number together, each compared case-insensitively.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4334"));
                    }
                }
            }
            // These two validators run whether or not earlier errors exist, since they sit outside
            // the IsValid block. They are skipped only by the two early returns.
            validateWithVCENo(appErrors);
            validateLoadDetailfields(appErrors);
            // IsValid is recomputed after every check, so it reflects the errors added by the rule
            // sets and by the last two validators.
            IsValid = SetValidateMessage(appErrors);

        }


    }
}
