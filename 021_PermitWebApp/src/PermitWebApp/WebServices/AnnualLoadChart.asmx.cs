/*
 * Serves the cascading load-selection dropdowns of a permit page as a script-callable web method.
 * It returns one LoadchartTest holding the option lists, visibility flags, read-only flags and
 * allowed dimensions for the current selections. FillLoadDropdowns starts at the stage named by
 * startindex. FillLoadCategory always passes control to the next stage, and the other Fill helpers
 * pass it on only when their list comes back empty, clearing the lower selections as they go. Once
 * the chain reaches its last stage, the chart row matching all four selections supplies
 * dimensions, weight options and the authorizing description. Later steps map the displayed
 * English or French descriptions back to code-table rows and, depending on LoadPanelType, rewrite
 * which fields are editable, so later sections override flags set by earlier ones.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace PermitWebApp.WebServices
{
    /// <summary>
    /// Summary description for AnnualLoadChart
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class AnnualLoadChart : System.Web.Services.WebService
    {
        /// <summary>
        /// Indicator values compared with the chart row's Y/N columns; a column holding anything
        /// else matches neither.
        /// </summary>
        private static readonly string yesFlag = "Y";
        private static readonly string noFlag = "N";
        /// <summary>
        /// Cached panel setting; the empty default makes the first read of LoadPanelType fetch it.
        /// </summary>
        private string _loadPanelType=string.Empty;
        /// <summary>
        /// Permit-definition property 153 for the session's permit, fetched on first read and
        /// reused on later reads of this instance. The code branches only on OPT-2 and OPT-3, and
        /// any other value skips every panel-specific section. If the stored value is empty, each
        /// read queries the service again.
        /// </summary>
        public string LoadPanelType 
        {
            get 
            {
                if (StringUtil.isEmpty(_loadPanelType))
                {
                    CdPermitDefinitionDto cdPermitDefinitionDtoLoadPanel = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ODOWSettings.SessionContext.PermitCd, 153, ODOWSettings.SessionContext.PermitSeqNbr);
                    // The returned definition is read without a check, so the permit must have
                    // this property defined.
                    _loadPanelType = cdPermitDefinitionDtoLoadPanel.PropertyValue;
                }
                return _loadPanelType; 
            }
        }

        public AnnualLoadChart()
        {
        }
        /// <summary>
        /// Session state is enabled for the call, and the permit being edited is read from
        /// ODOWSettings.SessionContext. startindex picks the first stage to refill: 1 category, 2
        /// subcategory, 3 load type, 4 equipment type, 5 only the chart lookup. The string
        /// arguments are the currently selected descriptions in the user's language.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public LoadchartTest FillLoadDropdowns(int startindex, string catgory, string subcategory, string loadtype, string equipmenttype, string commercialVehicle, bool isChangeEvent)
        {
            LoadchartTest loadchartTest = new LoadchartTest();
            SessionContext context = ODOWSettings.SessionContext;
            loadchartTest.PermitCd = context.PermitCd;
            #region other Load Category,sub cateogry missing in cdlookup table


            // Subcategory code table, reused further down for the subcategory lookup and the
            // rear-overhang rules; here the selected subcategory is matched case-insensitively
            // against the description in the user's language to find its code.
            List<CodeTableDto> subcatIsOtherAnnual = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
            CodeTableDto subCatName = null;
            if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
            {
                subCatName = subcatIsOtherAnnual.Where(a => StringUtil.equalsIgnoreCase(a.TableE, subcategory)).FirstOrDefault();
            }
            else
            {
                subCatName = subcatIsOtherAnnual.Where(a => StringUtil.equalsIgnoreCase(a.TableF, subcategory)).FirstOrDefault();
            }
            if (subCatName != null)
            {
                // OtherEnableF marks an "other" subcategory; on annual panels it later stops the
                // load type from being substituted into the authorizing description.
                if (ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => a == subCatName.TableCode))
                {
                    loadchartTest.OtherEnableF = true;
                }
            }
            #endregion
            #region PROJECT OTHER Load Type missing in Annual and lookup table

            // Set only by the rear-overhang rules for the enhanced single-trip permit.
            bool flagLoadType = false;
            // Project panels (OPT-3) check load types against PLOADTYP, annual panels (OPT-2)
            // against ALOADTYP. The other-load text box shows when the load type equals the
            // localized description of the OTHER row, or matches no English or French description
            // at all, as a typed value would. The table must hold an OTHER row, since Find returns
            // null otherwise and reading its description throws.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
            {
                if (StringUtil.isNotBlank(loadtype))
                {
                    List<CodeTableDto> projectLoadType = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                    CodeTableDto projectOtherLoadTypeCodeTable = projectLoadType.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.OTHER);
                    string projectOtherLoadType = "";
                    if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                    {
                        projectOtherLoadType = projectOtherLoadTypeCodeTable.TableE;
                    }
                    else
                    {
                        projectOtherLoadType = projectOtherLoadTypeCodeTable.TableF;
                    }

                    // A load type that matches an ordinary description leaves the flag at its
                    // default.
                    if (loadtype == projectOtherLoadType
                        || (projectLoadType.Where(a => a.TableE == loadtype).ToList().Count == 0 && projectLoadType.Where(a => a.TableF == loadtype).ToList().Count == 0))
                    {
                        loadchartTest.otherLoadTextVisible = true;
                    }
                }
                else
                {
                    // A blank load type hides the text box; with any other panel type the flag
                    // keeps its default.
                    loadchartTest.otherLoadTextVisible = false;
                }
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                if (StringUtil.isNotBlank(loadtype))
                {
                    List<CodeTableDto> annualLoadType = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
                    CodeTableDto annualOtherLoadTypeCodeTable = annualLoadType.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.OTHER);
                    string annualOtherLoadType = "";
                    if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                    {
                        annualOtherLoadType = annualOtherLoadTypeCodeTable.TableE;
                    }
                    else
                    {
                        annualOtherLoadType = annualOtherLoadTypeCodeTable.TableF;
                    }

                    // Same rule as the project branch, applied to the annual load type table.
                    if (loadtype == annualOtherLoadType
                        || (annualLoadType.Where(a => a.TableE == loadtype).ToList().Count == 0 && annualLoadType.Where(a => a.TableF == loadtype).ToList().Count == 0))
                    {
                        loadchartTest.otherLoadTextVisible = true;
                    }
                }
                else
                {
                    loadchartTest.otherLoadTextVisible = false;
                }
            }

            #endregion

            // Start with every dimension field and the VCE field read-only, with no load id and no
            // commercial-vehicle answer; the chart lookup and the panel rules below may unlock
            // them.
            loadchartTest.TwoLaneReadOnlyF = true;
            loadchartTest.MultiLaneReadOnlyF = true;
            loadchartTest.MaxHeightReadOnlyF = true;
            loadchartTest.MaxLoadLengthReadOnlyF = true;
            loadchartTest.Loadid = string.Empty;
            loadchartTest.RearOverhangReadOnlyF = true;
            loadchartTest.NoOfAxleOfBoomDollyReadOnlyF = true;
            loadchartTest.VCENbrANReadOnlyF = true;
            loadchartTest.CommercialVehicleF = null;
            bool flag = false;
            String permitAccountnumber = context.getPermitAccountNo().ToString();

            String permitCode = context.PermitCd;
            String permitYear = context.PermitCcYy.ToString();
            String permitSupNbr = context.PermitSupSeqNo.ToString();
            String supplementNbr = context.getSupplementNbr().ToString();
            // Stage 1 refills categories and clears the lower selections. FillLoadCategory reports
            // true in every case, so control always continues to stage 2 with the incoming
            // category.
            if (startindex == 1)
            {
                flag = FillLoadCategory(context, loadchartTest);
                subcategory = string.Empty;
                loadtype = string.Empty;
                equipmenttype = string.Empty;
                if (flag)
                {
                    startindex = 2;
                }
            }


            // Each later stage refills its list for the selections above it and clears the
            // selections below. Its helper returns true only when the list is empty, so the
            // cascade moves to the next level. For example, startindex 2 with a category that has
            // no subcategories refills the load types for that category with an empty subcategory.
            if (startindex == 2)
            {
                flag = FillSubCategory(context, loadchartTest, catgory);
                subcategory = string.Empty;
                loadtype = string.Empty;
                equipmenttype = string.Empty;
                if (flag)
                {
                    startindex = 3;
                }
            }
            if (startindex == 3)
            {
                flag = FillLoadType(context, loadchartTest, catgory, subcategory);
                loadtype = string.Empty;
                equipmenttype = string.Empty;
                if (flag)
                {
                    startindex = 4;
                }
            }

            if (startindex == 4)
            {
                flag = FillEquipmentType(context, loadchartTest, catgory, subcategory, loadtype);
                equipmenttype = string.Empty;
                if (flag)
                {
                    startindex = 5;
                }
            }

            // running the Weight,Hight,Height,Width

            if (flag || startindex == 5)
            {
                // Reached when stage 4 found no equipment types or the caller asked for stage 5
                // directly. A stage that filled a non-empty list stops the chain, so the chart
                // values stay at the defaults above.
                FillWeightHieghtLengthWidth(context, loadchartTest, catgory, subcategory, loadtype, equipmenttype);
            }

            // Map the selections back to code rows for the panel rules below: the category by
            // exact description, the subcategory and load type case-insensitively.
            List<CodeTableDto> loadCategoryCodeTables = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADCAT");
            List<CodeTableDto> loadTypeCodeTables = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
            CodeTableDto Annualcatcodetable = null;
            CodeTableDto codetabletype = null;
            CodeTableDto codetabletype2 = null;

            if (context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
            {
                Annualcatcodetable = loadCategoryCodeTables.Where(a => a.TableE == catgory).FirstOrDefault();
                codetabletype = subcatIsOtherAnnual.Where(a => StringUtil.equalsIgnoreCase(a.TableE, subcategory)).FirstOrDefault();
                codetabletype2 = loadTypeCodeTables.Where(a => StringUtil.equalsIgnoreCase(a.TableE, loadtype)).FirstOrDefault();
            }
            else
            {
                Annualcatcodetable = loadCategoryCodeTables.Where(a => a.TableF == catgory).FirstOrDefault();
                codetabletype = subcatIsOtherAnnual.Where(a => StringUtil.equalsIgnoreCase(a.TableF, subcategory)).FirstOrDefault();
                codetabletype2 = loadTypeCodeTables.Where(a => StringUtil.equalsIgnoreCase(a.TableF, loadtype)).FirstOrDefault();
            }

            // Annual panel: the identification fields unlock only for these cases: the
            // self-propelled, road-building and crane categories; General loads with an
            // other-carried-on or other-drawn-by subcategory; a generic commercial motor vehicle
            // with an empty boom truck or other load type; or the enhanced single-trip permit when
            // special weights are offered. SpecialWtsEnableF is set only by
            // FillWeightHieghtLengthWidth, so this test depends on that call having run above.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                if (Annualcatcodetable != null
                        && (StringUtil.equalsIgnoreCaseOr(Annualcatcodetable.TableCode, new string[]{ODOWConstants.CodeTableCodes.SELF_PROPELLED_VEHICLE, ODOWConstants.CodeTableCodes.ROAD_BUILDING_MACHINES, ODOWConstants.CodeTableCodes.MOBILE_CRANES})
                        || (StringUtil.equalsIgnoreCase(Annualcatcodetable.TableCode, ODOWConstants.LoadCategoryCodes.GENERAL)
                        && codetabletype != null && StringUtil.equalsIgnoreCaseOr(codetabletype.TableCode, new string[]{ODOWConstants.LoadSubCategoryCodes.OTHER_CARRIED_ON, ODOWConstants.LoadSubCategoryCodes.OTHER_DRAWN_BY}))
                        || (StringUtil.equalsIgnoreCase(Annualcatcodetable.TableCode, ODOWConstants.LoadCategoryCodes.GENERAL) && (codetabletype != null && StringUtil.equalsIgnoreCase(codetabletype.TableCode, ODOWConstants.LoadSubCategoryCodes.GENERIC_COMMERCIAL_MOTOR_VEHICLE))
                        && (codetabletype2 != null && StringUtil.equalsIgnoreCase(codetabletype2.TableCode, ODOWConstants.LoadTypeCodes.EMPTY_BOOM_TRUCK)))
                        || (StringUtil.equalsIgnoreCase(Annualcatcodetable.TableCode, ODOWConstants.LoadCategoryCodes.GENERAL) && (codetabletype != null && StringUtil.equalsIgnoreCase(codetabletype.TableCode, ODOWConstants.LoadSubCategoryCodes.GENERIC_COMMERCIAL_MOTOR_VEHICLE))
                        && (codetabletype2 != null && StringUtil.equalsIgnoreCase(codetabletype2.TableCode, ODOWConstants.LoadTypeCodes.OTHER)))
                        || (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED) && loadchartTest.SpecialWtsEnableF)))
                {
                    // Even when the combination qualifies, the single-trip permit category keeps
                    // the fields read-only.
                    if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
                    {
                        makeReadOnlyFields(true, loadchartTest);
                    }
                    else
                    {
                        makeReadOnlyFields(false, loadchartTest);
                    }
                    
                    if (flag || startindex == 5)
                    {
                        // The VCE field unlocks only after the cascade reached the chart lookup.
                        // For permit AN10 a change event sets the commercial-vehicle answer to
                        // yes; otherwise the caller's yes or no is echoed back, and any other
                        // value leaves it null.
                        loadchartTest.VCENbrANReadOnlyF = false;

                        if (StringUtil.equalsIgnoreCase(context.PermitCd, "AN10"))
                        {
                            if (isChangeEvent)
                            {
                                loadchartTest.CommercialVehicleF = Constants.YES;
                            }
                            else
                            {
                                if (StringUtil.equalsIgnoreCase(commercialVehicle, Constants.YES))
                                {
                                    loadchartTest.CommercialVehicleF= Constants.YES;
                                }
                                else if (StringUtil.equalsIgnoreCase(commercialVehicle, Constants.NO))
                                {
                                    loadchartTest.CommercialVehicleF = Constants.NO;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A non-qualifying combination locks the same fields, including VCE.
                    makeReadOnlyFields(true, loadchartTest);
                    loadchartTest.VCENbrANReadOnlyF = true;
                }

                #region ComercialVehicle Motor

                if (codetabletype != null)
                {
                    string equipmentCode = string.Empty;
                    if (!StringUtil.isEmptyTrim(equipmenttype))
                    {
                        equipmentCode = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP").Where(a => a.TableE == equipmenttype).Select(b => b.TableCode).FirstOrDefault();
                    }

                    // The towed-device rear overhang is filled in two cases: annual or enhanced
                    // general-load permits with a towed-device subcategory, and the enhanced
                    // single-trip permit with a stacker, conveyor or crusher load type or a
                    // lower-profile, flatbed or towed-device subcategory. Otherwise it is not set.
                    if (((StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.AnnualSubtypes.ANNUAL_GENERAL_LOADS) || StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.AnnualSubtypes.ENHANCED_GENERAL_LOADS))
                        && StringUtil.equalsIgnoreCase(codetabletype.TableCode, ODOWConstants.LoadSubCategoryCodes.TOWED_DEVICE_OR_APPARATUS))
                        || (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED) &&
                        ((codetabletype2 != null && StringUtil.equalsIgnoreCaseOr(codetabletype2.TableCode, new string[]{ODOWConstants.LoadTypeCodes.STACKER,ODOWConstants.LoadTypeCodes.CONVEYOR,ODOWConstants.LoadTypeCodes.CRUSHER}))
                        || (codetabletype != null && StringUtil.equalsIgnoreCaseOr(codetabletype.TableCode, new string[]{ODOWConstants.LoadSubCategoryCodes.LOADS_ON_A_LOWER_PROFILE_SEMI_TRAILER,ODOWConstants.LoadSubCategoryCodes.LOADS_ON_A_FLATBED_SEMI_TRAILER,ODOWConstants.LoadSubCategoryCodes.TOWED_DEVICE_OR_APPARATUS})))))
                    {
                        loadchartTest.RearOverHangForTowedDevice ="7.5";
                    }
                }
                #endregion

            }

            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
            {
                // Project panel: only the category whose description matches LOADDESC code O gets
                // editable identification fields; every other category is locked. The selection is
                // trimmed and upper-cased, then compared case-insensitively with the trimmed
                // description.
                CodeTableDto cdCatTable = GenServiceFactory.getCodeTableService().getCodeTableDesc("LOADDESC", "O");
                string otherLoadCategory = "";
                if (cdCatTable != null)
                {
                    if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                    {
                        otherLoadCategory = cdCatTable.TableE.Trim();
                    }
                    else
                    {
                        otherLoadCategory = cdCatTable.TableF.Trim();
                    }
                }
                if (StringUtil.equalsIgnoreCase(catgory.Trim().ToUpper(), otherLoadCategory))
                {
                    makeReadOnlyFields(false, loadchartTest);
                    // As on annual panels, the VCE field unlocks only once the cascade reached the
                    // chart lookup.
                    if (flag || startindex == 5)
                    {
                        loadchartTest.VCENbrANReadOnlyF = false;
                    }
                }
                else
                {
                    makeReadOnlyFields(true, loadchartTest);
                    loadchartTest.VCENbrANReadOnlyF = true;
                }
                // Rear overhang is always editable on project panels, overriding the value
                // makeReadOnlyFields set just above.
                loadchartTest.RearOverhangReadOnlyF = false;
            }

            #region Rear overhang change
            // Annual panel: rear overhang is decided again here, replacing what makeReadOnlyFields
            // set above. The General, towed-load-equipment, other-carried-on and other-drawn-by
            // rows are resolved to descriptions in the user's language for comparison with the raw
            // selections.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                CodeTableDto cdLoadCat = loadCategoryCodeTables.Where(a => ODOWConstants.LoadCategoryCodes.GENERAL == a.TableCode).FirstOrDefault();
                CodeTableDto cdTowedCode = subcatIsOtherAnnual.Where(a => a.TableCode == ODOWConstants.LoadSubCategoryCodes.TOWED_LOAD_EQUIPMENT).FirstOrDefault();
                CodeTableDto codeCarriedOn = subcatIsOtherAnnual.Where(a => a.TableCode == ODOWConstants.LoadSubCategoryCodes.OTHER_CARRIED_ON).FirstOrDefault();
                CodeTableDto codeDrawnBy = subcatIsOtherAnnual.Where(a => a.TableCode == ODOWConstants.LoadSubCategoryCodes.OTHER_DRAWN_BY).FirstOrDefault();
                string general = string.Empty;
                string towedLoad = string.Empty;
                string carriedOn = string.Empty;
                string drawnBy = string.Empty;
                // For the enhanced single-trip permit, flagLoadType unlocks rear overhang as a
                // fallback for stacker, conveyor or crusher load types, the listed trailer
                // subcategories, or the listed equipment types. Because && binds tighter than ||,
                // each null check guards only its own test. The equipment type is compared as the
                // raw selection against the constants, not through a code-table lookup.
                if (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
                {
                    if (codetabletype2 != null && StringUtil.equalsIgnoreCaseOr(codetabletype2.TableCode,new string[]{ODOWConstants.LoadTypeCodes.STACKER,ODOWConstants.LoadTypeCodes.CONVEYOR,ODOWConstants.LoadTypeCodes.CRUSHER})
                            || codetabletype != null && StringUtil.equalsIgnoreCaseOr(codetabletype.TableCode, new string[]{ ODOWConstants.LoadSubCategoryCodes.LOADS_ON_A_LOWER_PROFILE_SEMI_TRAILER,ODOWConstants.LoadSubCategoryCodes.LOADS_ON_A_FLATBED_SEMI_TRAILER,ODOWConstants.LoadSubCategoryCodes.TOWED_DEVICE_OR_APPARATUS})
                            || equipmenttype != null && StringUtil.equalsIgnoreCaseOr(equipmenttype, new string[]{ODOWConstants.EquipmentTypes.LOW_BED_TRAILER,ODOWConstants.EquipmentTypes.STEERING_DOLLY,ODOWConstants.EquipmentTypes.EXTENDABLE_TRAILER,
                                ODOWConstants.EquipmentTypes.FLOAT_TRAILER,ODOWConstants.EquipmentTypes.HYDRAULIC_TRAILER,ODOWConstants.EquipmentTypes.DOUBLE_DROPDECK_TRAILER,ODOWConstants.EquipmentTypes.DROP_DECK_TRAILER}))
                    {
                        flagLoadType = true;
                    }
                }
                // Without a General or towed-load row the field stays locked. The carried-on and
                // drawn-by rows are read without a check inside, so they must also exist.
                if (cdLoadCat != null && cdTowedCode != null)
                {
                    if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                    {
                        general = cdLoadCat.TableE;
                        towedLoad = cdTowedCode.TableE;
                        carriedOn = codeCarriedOn.TableE;
                        drawnBy = codeDrawnBy.TableE;
                    }
                    else
                    {
                        general = cdLoadCat.TableF;
                        towedLoad = cdTowedCode.TableF;
                        carriedOn = codeCarriedOn.TableF;
                        drawnBy = codeDrawnBy.TableF;
                    }

                    // General plus towed load equipment with a load type chosen: editable only
                    // when the load type equals the conveyor or stacker description, or the
                    // device-or-apparatus description held in OTHER. For example, a stacker load
                    // type unlocks it and any other load type locks it.
                    if (catgory == general && subcategory == towedLoad && StringUtil.isNotBlank(loadtype))
                    {
                        string CONVEYOR = string.Empty;
                        string STACKER = string.Empty;
                        string OTHER = string.Empty;
                        if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                        {
                            CONVEYOR = loadTypeCodeTables.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.CONVEYOR).TableE;
                            STACKER = loadTypeCodeTables.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.STACKER).TableE;
                            OTHER = loadTypeCodeTables.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.DEVICE_OR_APPARATUS).TableE;
                        }
                        else
                        {
                            CONVEYOR = loadTypeCodeTables.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.CONVEYOR).TableF;
                            STACKER = loadTypeCodeTables.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.STACKER).TableF;
                            OTHER = loadTypeCodeTables.Find(a => a.TableCode == ODOWConstants.LoadTypeCodes.DEVICE_OR_APPARATUS).TableF;
                        }
                        if (loadtype == CONVEYOR || loadtype == STACKER || loadtype == OTHER)
                        {
                            loadchartTest.RearOverhangReadOnlyF = false;
                        }
                        else
                        {
                            loadchartTest.RearOverhangReadOnlyF = true;
                        }

                    }
                    else
                    {
                        // Other General subcategories carried on or drawn by unlock it; remaining
                        // combinations fall back to flagLoadType.
                        if (catgory == general && (subcategory == carriedOn || subcategory == drawnBy))
                        {
                            loadchartTest.RearOverhangReadOnlyF = false;
                        }
                        else
                        {
                            if (flagLoadType)
                                loadchartTest.RearOverhangReadOnlyF = false;
                            else
                                loadchartTest.RearOverhangReadOnlyF = true;
                        }
                    }
                }
                else
                {
                    loadchartTest.RearOverhangReadOnlyF = true;
                }
                #region NoOfAxle of boom & dolly


                // The boom-and-dolly axle count unlocks only when category, subcategory and load
                // type all equal the mobile-crane and crane-and-boom-dolly descriptions. All three
                // rows are read without checks, so they must exist. This branch tests the language
                // preference against the literal "E" rather than the constant used elsewhere.
                CodeTableDto cdLoadCat1 = loadCategoryCodeTables.Where(a => ODOWConstants.LoadCategoryCodes.MOBILE_CRANES == a.TableCode).FirstOrDefault();
                CodeTableDto SubCatBoomAndDolly = subcatIsOtherAnnual.Where(a => a.TableCode == ODOWConstants.LoadSubCategoryCodes.MOBILE_CRANES).FirstOrDefault();
                CodeTableDto LoadTpeBoomAndDolly = loadTypeCodeTables.Where(a => a.TableCode == ODOWConstants.LoadTypeCodes.CRANE_AND_BOOM_DOLLY).FirstOrDefault();
                string mobileCranes = string.Empty;
                string subCatBoomAndDolly = string.Empty;
                string loadTypeBoomAndDolly = string.Empty;

                if (context.UserLanguagePref.Equals("E"))
                {
                    mobileCranes = cdLoadCat1.TableE;
                    subCatBoomAndDolly = SubCatBoomAndDolly.TableE;
                    loadTypeBoomAndDolly = LoadTpeBoomAndDolly.TableE;
                }
                else
                {
                    mobileCranes = cdLoadCat1.TableF;
                    subCatBoomAndDolly = SubCatBoomAndDolly.TableF;
                    loadTypeBoomAndDolly = LoadTpeBoomAndDolly.TableF;
                }

                if (catgory == mobileCranes && subcategory == subCatBoomAndDolly && loadtype == loadTypeBoomAndDolly)
                {
                    loadchartTest.NoOfAxleOfBoomDollyReadOnlyF = false;
                }
                else
                {
                    loadchartTest.NoOfAxleOfBoomDollyReadOnlyF = true;
                }
                #endregion
            } 

            #endregion

            #region Other Equipment Codetable
            // The other-equipment text box shows when the equipment selection equals the localized
            // description of the OTHER row in OEQUPTYP. A blank selection hides it, and a
            // non-matching one leaves the default.
            if (StringUtil.isNotBlank(equipmenttype))
            {
                CodeTableDto cdCatTable = GenServiceFactory.getCodeTableService().getCodeTableDesc("OEQUPTYP", ODOWConstants.EquipmentTypeCodes.OTHER);
                string otherEquipType = "";
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    otherEquipType = cdCatTable.TableE;
                }
                else
                {
                    otherEquipType = cdCatTable.TableF;
                }
                if (equipmenttype == otherEquipType)
                {
                    loadchartTest.otherEquipmentTextVisible = true;
                }
            }
            else
            {
                loadchartTest.otherEquipmentTextVisible = false;
            }
            #endregion
            return loadchartTest;
        }
        /// <summary>
        /// Makes the read only fields.
        /// </summary>
        /// <param name="readOnly">The read only.</param>
        /// <param name="loadchartTest">The loadchart test.</param>
        private void makeReadOnlyFields(bool readOnly, LoadchartTest loadchartTest)
        {
            // Applies one value to all eight identification flags; NoOfAxleF is included even
            // though its name lacks ReadOnly. Callers later override RearOverhangReadOnlyF and
            // NoOfAxleOfBoomDollyReadOnlyF where their own rules apply.
            loadchartTest.MakeReadOnlyF = readOnly;
            loadchartTest.ModelNoReadOnlyF = readOnly;
            loadchartTest.SerialNoReadOnlyF = readOnly;
            loadchartTest.UnitNoReadOnlyF = readOnly;
            loadchartTest.VinReadOnlyF = readOnly;
            loadchartTest.NoOfAxleF = readOnly;
            loadchartTest.RearOverhangReadOnlyF = readOnly;
            loadchartTest.NoOfAxleOfBoomDollyReadOnlyF = readOnly;
        }

        /// <summary>
        /// Fetches the permit's load categories in the user's language and moves those whose code
        /// is in ANNUAL_OTHER_LOAD_CAT to the end, keeping the service order inside each group,
        /// then adds a blank first entry. For example, [A, Other, B] with Other in the set becomes
        /// ["", A, B, Other]. frenchLoadCategories holds the ordinary entries and
        /// englishLoadCategories the other ones. An empty result leaves LoadCatetories unassigned,
        /// and both branches of the final test set flag, so the method returns true in every case.
        /// </summary>
        private bool FillLoadCategory(SessionContext context, LoadchartTest loadchartTest)
        {
            bool flag = false;
            List<string> allLoadCategories = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().getLoadCategoryByPermit(ODOWSettings.BaseJuris,
                context.PermitCd,
                context.PermitSeqNbr,
                context.UserLanguagePref
                );
            if (allLoadCategories.Count > 0)
            {
                List<CodeTableDto> loadCategoryCodeTables = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADCAT");

                List<CodeTableDto> otherLoadCategory = loadCategoryCodeTables.Where(a => ODOWConstants.ANNUAL_OTHER_LOAD_CAT.Any(b => b == a.TableCode)).ToList();


                List<string> englishLoadCategories;
                List<string> frenchLoadCategories;
                if (context.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
                {
                    englishLoadCategories = allLoadCategories.Where(a => otherLoadCategory.Any(b => b.TableF == a)).ToList();
                    frenchLoadCategories = allLoadCategories.Where(a => !otherLoadCategory.Any(b => b.TableF == a)).ToList();
                }
                else
                {
                    englishLoadCategories = allLoadCategories.Where(a => otherLoadCategory.Any(b => b.TableE == a)).ToList();
                    frenchLoadCategories = allLoadCategories.Where(a => !otherLoadCategory.Any(b => b.TableE == a)).ToList();
                }
                allLoadCategories = frenchLoadCategories;
                allLoadCategories.AddRange(englishLoadCategories);
                allLoadCategories.Insert(0, string.Empty);
                loadchartTest.LoadCatetories = allLoadCategories;
            }
            if (allLoadCategories.Count == 0)
            {
                flag = true;
            }
            else
            {
                flag = true;
            }


            return flag;
        }

        /// <summary>
        /// Applies the same reordering as FillLoadCategory to the subcategories of the given
        /// category, using ALOADSCT and ANNUAL_OTHER_LOAD_SUB_CAT. The blank first entry is
        /// inserted after the list is stored in subcategry, and subcategry still shows it because
        /// both refer to the same List object. Returns true only when the category has no
        /// subcategories, which sends FillLoadDropdowns on to the load-type stage.
        /// </summary>
        internal bool FillSubCategory(SessionContext context, LoadchartTest loadchartTest, string catgory)
        {
            bool flag = false;
            List<string> allSubCategory = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().getSubCategoryByCategory(ODOWSettings.BaseJuris,
                context.PermitCd,
                context.PermitSeqNbr,
                context.UserLanguagePref,
                catgory
                );
            if (allSubCategory.Count > 0)
            {
                List<CodeTableDto> subCategoryCodeTables = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                List<CodeTableDto> otherLoadSubType = subCategoryCodeTables.Where(a => ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(b => b == a.TableCode)).ToList();
                List<string> englishSubCategory;
                List<string> frenchSubCategory;
                if (context.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
                {
                    englishSubCategory = allSubCategory.Where(a => otherLoadSubType.Any(b => b.TableF == a)).ToList();
                    frenchSubCategory = allSubCategory.Where(a => !otherLoadSubType.Any(b => b.TableF == a)).ToList();
                }
                else
                {
                    englishSubCategory = allSubCategory.Where(a => otherLoadSubType.Any(b => b.TableE == a)).ToList();
                    frenchSubCategory = allSubCategory.Where(a => !otherLoadSubType.Any(b => b.TableE == a)).ToList();
                }
                allSubCategory = frenchSubCategory;
                allSubCategory.AddRange(englishSubCategory);
                loadchartTest.subcategry = allSubCategory;
            }
            if (allSubCategory.Count == 0)
            {
                flag = true;
            }
            else
            {
                allSubCategory.Insert(0, string.Empty);
            }
            return flag;
        }


        /// <summary>
        /// Loads the load types for the category and subcategory. Only project panels (OPT-3)
        /// reorder them, moving PROJECT_OTHER_LOAD_TYPE entries from PLOADTYP to the end; annual
        /// panels keep the service order. As in the other helpers, the blank first entry reaches
        /// Loadtypes through the shared list, and true is returned only for an empty result.
        /// </summary>
        internal bool FillLoadType(SessionContext context, LoadchartTest loadchartTest, string catgory, string subcategory)
        {
            bool flag = false;
            List<string> allLoadType = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().getLoadTypeBySubCategory(ODOWSettings.BaseJuris,
                context.PermitCd,
                context.PermitSeqNbr,
                context.UserLanguagePref,
                catgory,
                subcategory
                );
            if (allLoadType.Count > 0)
            {
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    List<CodeTableDto> loadTypeCodeTables = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                    List<CodeTableDto> otherLoadType = loadTypeCodeTables.Where(a => ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(b => b == a.TableCode)).ToList();


                    List<string> englishSubCategory;
                    List<string> frenchSubCategory;
                    if (context.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
                    {
                        englishSubCategory = allLoadType.Where(a => otherLoadType.Any(b => b.TableF == a)).ToList();
                        frenchSubCategory = allLoadType.Where(a => !otherLoadType.Any(b => b.TableF == a)).ToList();
                    }
                    else
                    {
                        englishSubCategory = allLoadType.Where(a => otherLoadType.Any(b => b.TableE == a)).ToList();
                        frenchSubCategory = allLoadType.Where(a => !otherLoadType.Any(b => b.TableE == a)).ToList();
                    }
                    allLoadType = frenchSubCategory;
                    allLoadType.AddRange(englishSubCategory);
                }

                loadchartTest.Loadtypes = allLoadType;
            }
            if (allLoadType.Count == 0)
            {
                flag = true;
            }
            else
            {
                allLoadType.Insert(0, string.Empty);
            }
            return flag;
        }
        /// <summary>
        /// Loads equipment types for the three selections and moves ANNUAL_OTHER_LOAD_EQUIPMENTS
        /// entries from ALOADETP to the end, then adds a blank first entry. It returns true only
        /// when none exist, which lets FillLoadDropdowns proceed to the chart lookup.
        /// </summary>
        internal bool FillEquipmentType(SessionContext context, LoadchartTest loadchartTest, string catgory, string subcategory, string loadtype)
        {
            bool flag = false;
            List<string> allEquipmentType = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().getEquipmentTypeByLoadType(ODOWSettings.BaseJuris,
                context.PermitCd,
                context.PermitSeqNbr,
                context.UserLanguagePref,
                catgory,
                subcategory,
                 loadtype
                );
            if (allEquipmentType.Count > 0)
            {
                List<CodeTableDto> generalEquipmentCodeTables = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
                List<CodeTableDto> otherEquipmentType = generalEquipmentCodeTables.Where(a => ODOWConstants.ANNUAL_OTHER_LOAD_EQUIPMENTS.Any(b => b == a.TableCode)).ToList();

                List<string> englishSubCategory;
                List<string> frenchSubCategory;
                if (context.UserLanguagePref == Constants.LanguagePreferences.FRENCH)
                {
                    englishSubCategory = allEquipmentType.Where(a => otherEquipmentType.Any(b => b.TableF == a)).ToList();
                    frenchSubCategory = allEquipmentType.Where(a => !otherEquipmentType.Any(b => b.TableF == a)).ToList();
                }
                else
                {
                    englishSubCategory = allEquipmentType.Where(a => otherEquipmentType.Any(b => b.TableE == a)).ToList();
                    frenchSubCategory = allEquipmentType.Where(a => !otherEquipmentType.Any(b => b.TableE == a)).ToList();
                }
                allEquipmentType = frenchSubCategory;
                allEquipmentType.AddRange(englishSubCategory);
                loadchartTest.EquipmentTypes = allEquipmentType;
            }
            if (allEquipmentType.Count == 0)
            {
                flag = true;
            }
            else
            {
                allEquipmentType.Insert(0, string.Empty);
            }
            return flag;
        }

        /// <summary>
        /// Looks up the single chart row for the full combination; with no row, every default set
        /// by FillLoadDropdowns stays. Each dimension follows one pattern: the HTA box is checked
        /// when its flag is Y, the allowed value is shown unless it is zero, Y in the fillable
        /// column enables editing, and only an exact N locks the field.
        /// </summary>
        private void FillWeightHieghtLengthWidth(SessionContext context, LoadchartTest loadchartTest, string catgory, string subcategory, string loadtype, string equipmenttype)
        {
            string valueToReturn = string.Empty;
            McsPermitLoadChartDto combinationItem = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().GetMcwPermiLoadChartDtoByCombination(ODOWSettings.BaseJuris,
                context.PermitCd,
                context.PermitSeqNbr,
                context.UserLanguagePref,
                catgory,
                subcategory,
                 loadtype,
                 equipmenttype
                );
            if (combinationItem != null)
            {
                #region width

                loadchartTest.HtaWidthCheckedF = combinationItem.WidthHtaOnly == yesFlag;
                // A zero allowance becomes an empty string, so the box shows blank rather than 0;
                // a nonzero value is shown as its ToString text.
                loadchartTest.TwoLane = combinationItem.AllwdWidthTwoLane != 0 ? combinationItem.AllwdWidthTwoLane.ToString() : "";
                loadchartTest.MultiLane = combinationItem.AllwdWidthMultiLane != 0 ? combinationItem.AllwdWidthMultiLane.ToString() : "";
                loadchartTest.HtaWidthEnableF = combinationItem.WidthFillableF == yesFlag;
                // A fillable value other than Y or N leaves the fields neither enabled for HTA nor
                // read-only.
                loadchartTest.TwoLaneReadOnlyF = combinationItem.WidthFillableF == noFlag;
                loadchartTest.MultiLaneReadOnlyF = combinationItem.WidthFillableF == noFlag;
                loadchartTest.WidthFillableF = combinationItem.WidthFillableF == yesFlag;

                #endregion

                #region height

                loadchartTest.HtaHeightCheckedF = combinationItem.HeightHtaOnly == yesFlag;
                loadchartTest.MaxHeight = combinationItem.AllwdHeight != 0 ? combinationItem.AllwdHeight.ToString() : "";
                loadchartTest.HtaHeightEnableF = combinationItem.HeightFillableF == yesFlag;
                loadchartTest.MaxHeightReadOnlyF = combinationItem.HeightFillableF == noFlag;
                loadchartTest.HeightFillableF = combinationItem.HeightFillableF == yesFlag;

                #endregion

                #region length

                loadchartTest.HtaLengthCheckedF = combinationItem.LengthHtaOnly == yesFlag;
                loadchartTest.MaxLoadLength = combinationItem.AllwdLength != 0 ? combinationItem.AllwdLength.ToString() : "";
                loadchartTest.HtaLengthEnableF = combinationItem.LengthFillableF == yesFlag;
                loadchartTest.MaxLoadLengthReadOnlyF = combinationItem.LengthFillableF == noFlag;
                loadchartTest.LengthFillableF = combinationItem.LengthFillableF == yesFlag;

                #endregion
                #region weight set radio btn , readonly number fields

                // Counts the weight options marked Y among HTA, standard, special and enhanced,
                // and sets IsOnlyOneWeigth only when exactly one is marked. For example, HTA Y and
                // standard Y give 2 and false, and no Y at all gives 0 and false.
                int totalWeightTypes = 0;
                if (combinationItem.WeightHtaOnly == yesFlag)
                {
                    totalWeightTypes++;
                }

                if (combinationItem.WeightStdOnly == yesFlag)
                {
                    totalWeightTypes++;
                }

                if (combinationItem.WeightSpcOnly == yesFlag)
                {
                    totalWeightTypes++;
                }

                if (combinationItem.WeightEnhOnly == yesFlag)
                {
                    totalWeightTypes++;
                }
                if (totalWeightTypes == 1)
                {
                    loadchartTest.IsOnlyOneWeigth = true;
                }
                else
                {
                    loadchartTest.IsOnlyOneWeigth = false;
                }



                //set the Weight fields based on the value

                loadchartTest.HtaWeightEnableF = combinationItem.WeightHtaOnly == yesFlag;
                loadchartTest.StdAnnualEnableF = combinationItem.WeightStdOnly == yesFlag;
                // SpecialWtsEnableF set here feeds the annual-panel unlock rule in
                // FillLoadDropdowns.
                loadchartTest.SpecialWtsEnableF = combinationItem.WeightSpcOnly == yesFlag;
                loadchartTest.EnhanceWtsEnableF = combinationItem.WeightEnhOnly == yesFlag;
                #endregion
                loadchartTest.Loadid = combinationItem.LoadId.ToString();
                #region Authorizing Load
                // The plain description is taken as stored for the user's language, while the E
                // and F variants get placeholder substitution. The substitution reads OtherEnableF
                // and otherLoadTextVisible, which FillLoadDropdowns sets before calling this
                // method.
                loadchartTest.AuthorizingLoadDesc = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ?
                    combinationItem.AuthorizingLoadDescE : combinationItem.AuthorizingLoadDescF;
                loadchartTest.AuthorizingLoadDescE = substitudeLoadDetailsE(combinationItem, loadchartTest, LoadPanelType);
                loadchartTest.AuthorizingLoadDescF = substitudeLoadDetailsF(combinationItem, loadchartTest, LoadPanelType); 
                #endregion


            }
        }
        /// <summary>
        /// Substitudes the load details (E).
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="loadchartTest">The loadchart test.</param>
        /// <param name="loadPanelType">Type of the load panel.</param>
        /// <returns></returns>
        private string substitudeLoadDetailsE(McsPermitLoadChartDto item, LoadchartTest loadchartTest, string loadPanelType)
        {
            // Upper-casing the template first lets the upper-case placeholder tokens match however
            // they were stored. Replacement values are inserted as they come, so "carry <<#load
            // type#>>" with load type Crane becomes "CARRY <<#LOAD TYPE#>>" and then "CARRY
            // Crane". A skipped placeholder stays in the text, and panel types other than OPT-2
            // and OPT-3 get the upper-cased template unchanged.
            string value = item.AuthorizingLoadDescE.ToUpper();
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-2"))
            {
                // On annual panels the load type is substituted only when neither the subcategory
                // nor the load type was flagged as other. The equipment check is an exact,
                // case-sensitive test of EquipTypeE, while the subcategory check ignores case, and
                // only annual panels substitute the subcategory.
                if (!loadchartTest.OtherEnableF && !loadchartTest.otherLoadTextVisible)
                {
                    value = value.Replace("<<#LOAD TYPE#>>", item.LoadTypeE.ToString());
                }
                if (item.EquipTypeE != "OTHER")
                {
                    value = value.Replace("<<#EQUIPMENT TYPE#>>", item.EquipTypeE.ToString());
                }
                if (!StringUtil.equalsIgnoreCase(item.LoadSubCategoryE, "OTHER"))
                {
                    value = value.Replace("<<#SUB CATEGORY#>>", item.LoadSubCategoryE.ToString());
                }
               
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-3"))
            {
                // Project panels never touch the subcategory placeholder and test only the
                // other-load-type flag.
                if (!loadchartTest.otherLoadTextVisible)
                {
                    value = value.Replace("<<#LOAD TYPE#>>", item.LoadTypeE.ToString());
                }
                if (item.EquipTypeE != "OTHER")
                {
                    value = value.Replace("<<#EQUIPMENT TYPE#>>", item.EquipTypeE.ToString());
                }
               
            }
            return value;
        }

        /// <summary>
        /// Substitudes the load details (F).
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="loadchartTest">The loadchart test.</param>
        /// <param name="loadPanelType">Type of the load panel.</param>
        /// <returns></returns>
        private string substitudeLoadDetailsF(McsPermitLoadChartDto item, LoadchartTest loadchartTest, string loadPanelType)
        {
            // Builds the French variant by the same rules, but decides equipment and subcategory
            // substitution from the English fields EquipTypeE and LoadSubCategoryE before
            // inserting the French values.
            string value = item.AuthorizingLoadDescF.ToUpper();
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-2"))
            {
                if (!loadchartTest.OtherEnableF && !loadchartTest.otherLoadTextVisible)
                {
                    value = value.Replace("<<#LOAD TYPE#>>", item.LoadTypeF.ToString());
                }
                if (item.EquipTypeE != "OTHER")
                {
                    value = value.Replace("<<#EQUIPMENT TYPE#>>", item.EquipTypeF.ToString());
                }
                
                if (!StringUtil.equalsIgnoreCase(item.LoadSubCategoryE, "OTHER"))
                {
                    value = value.Replace("<<#SUB CATEGORY#>>", item.LoadSubCategoryF.ToString());
                }
                
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-3"))
            {
                if (!loadchartTest.otherLoadTextVisible)
                {
                    value = value.Replace("<<#LOAD TYPE#>>", item.LoadTypeF.ToString());
                }
                if (item.EquipTypeE != "OTHER")
                {
                    value = value.Replace("<<#EQUIPMENT TYPE#>>", item.EquipTypeF.ToString());
                }
                
            }
            return value;
        }

        
    }



}
