/*
 * Validates the axle weight rows of one axle set on a load-dimension request. It reports problems
 * by adding messages to the three AppErrors collections passed in (errors, overridable errors and
 * warnings) and returns nothing. It first runs fixed checks: the row count against NoOfRows, the
 * power-unit axle count and equipment types under OPT-1 or an unlisted VCE permit, the boom or
 * dolly axle count under OPT-2, blank equipment types, single-axle sets, the normal-load sum and
 * the tire ratings of neighbouring axles. It then gathers XML business rule sets and evaluates
 * every gathered rule against each axle's values. The sets are chosen by permit category, by the
 * option value of permit definition 153, by load category or load type, and by whether any axle
 * carries reduced or exceptional load. Finally it appends the static special-condition parameters
 * to the caller's PermitRuleParamVoListForSpcField, overwrites some of them with each axle's
 * values in turn, and calls validateEdits once per axle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using static PermitGenUtil.Util.SpecConditionConstants;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
    {
        /// <summary>
        /// This method is to validate Axcle Details 
        /// </summary>
        /// <param name="appErrors"></param>
        /// <param name="axleNbr"></param>
        /// <param name="PermitLoadChartValDtoVos"></param>
        public void ValidateAxleDetails(AppErrors appErrors, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, bool fromProceed,
            string AxleDescriptionLabel, int NoOfAxlesPowerUnit, int axleNbr, List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos,
            string GrossWeightHtaF, string VCENo, string SLoadType, List<PermitRuleParamVo> PermitRuleParamVoListForSpcField, int NoOfRows,
            List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, ODSupplementDto odSupplementDto)
        {
            // Permit code, permit category, language preference, function and permit sequence
            // number are all read from this context below. The branching in every later section
            // depends on it being populated for the current request.
            SessionContext sessionContext = ODOWSettings.SessionContext;

            sessionContext.getSupplementNbr();

            // Field labels placed into messages are looked up by key in the "Resources.Text"
            // resources of the App_GlobalResources assembly. ResourceManager.GetString returns
            // null for a key that is not present, so a missing key gives an empty slot in the
            // message rather than an exception.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Resources.Text", Assembly.Load("App_GlobalResources"));

            // This flag is set only by the row-count check just below. It is read twice later: by
            // the power-unit block and by the single-axle GEN4080 check.
            Boolean isAxleCountMismatchErrorThere = false;

            #region Check whether no.of axles in json mismatching with PermitAxleWgtVo

            // A mismatch between the declared row count and the axle list is recorded once. The
            // flag then suppresses the power-unit and single-axle checks, which depend on that
            // count.
            if (NoOfRows != PermitAxleWgtDtoVos.Count)
            {
                // Nothing later in the method resets the flag, so one mismatch affects every check
                // that reads it.
                isAxleCountMismatchErrorThere = true;
                // GEN4294 receives two arguments, the axle description label and the equipment
                // type label. It does not include either of the two counts that were compared.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4294", new string[] { AxleDescriptionLabel, rm.GetString("lblEquipmentType") }));
            }

            #endregion

            // One list is reused. Here it holds the PWRUNT or BOOM_DOLLY rule used for the
            // equipment-type checks. It is replaced by a new list before the business rule sets
            // are gathered, so those lookup rules are never evaluated per axle.
            List<XElement> rules = new List<XElement>();
            // The same service is fetched again before the business rule sets are gathered. Both
            // references are used only within this call.
            SpecialConditionService conditionService = odowServiceLocator.GetSpecialConditionService();

            // Permit definition 153's PropertyValue (OPT-1, OPT-2 or OPT-3) selects which axle
            // checks and rule sets apply below.
            var dualDimensionDef = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefDto(Constants.BASEJURIS, sessionContext.PermitCd, 153);

            #region If there is axle weight information then validate the power  units
            // With an empty axle list neither the power-unit nor the boom/dolly checks run. An
            // empty list on a VCE permit is reported instead by the second GEN4080 check further
            // down.
            if (PermitAxleWgtDtoVos.Count > 0)
            {
                #region Validation based on the option flag
                // Power-unit checks apply under OPT-1. They also apply to a VCE permit whose code
                // is in neither the road-building nor the mobile-crane list. Split(',') matches
                // entries exactly, so list entries must not contain spaces.
                if (dualDimensionDef.PropertyValue.equalsIgnoreCaseOr("OPT-1")
                    || (sessionContext.PermitCategory.Trim().ToUpper() == (ODOWConstants.PermitCategory.VCE.ToUpper()) && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd) && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd)))
                {
                    // After a row-count mismatch the power-unit checks would compare against an
                    // inconsistent list, so they are skipped.
                    if (!isAxleCountMismatchErrorThere)
                    {
                        #region If number of powerttis is populated
                        // A value of zero means the number of power-unit axles was not filled in.
                        if (NoOfAxlesPowerUnit == 0)
                        {
                            // GEN4152 is formatted with the axle description label and the
                            // power-unit axle count label.
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4152", new string[] { AxleDescriptionLabel, rm.GetString("lblNoOfAxlePowerUnit") }));
                        }
                        else if (NoOfAxlesPowerUnit > PermitAxleWgtDtoVos.Count)
                        {
                            // For example, NoOfAxlesPowerUnit = 5 with only 4 axle rows raises
                            // GEN4153, because the power unit cannot have more axles than the set
                            // lists. The message names the axle label, the power-unit label and
                            // the number-of-axles label.
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4153", new string[] { AxleDescriptionLabel, rm.GetString("lblNoOfAxlePowerUnit"), rm.GetString("lblNoofAxles") }));
                        }
                        else
                        {
                            // Loads the validation rule collection selected by element 4 and id 0.
                            // The next line narrows it by reference code.
                            rules.AddRange(conditionService.GetRulsetCollection((XmlValidation.XmlCollectionElement)4, XmlValidation.ExecutionType.validations, 0, false));
                            // Keeps only the rules whose reference code is PWRUNT. Only the first
                            // of them is converted on the next line, so any later PWRUNT entries
                            // have no effect here.
                            rules = conditionService.GetRulsetCollectionByRefCode(rules, "PWRUNT", null).ToList<XElement>();
                            // The CodeList of the converted rule holds the equipment type codes
                            // that are allowed on a power-unit axle.
                            XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = conditionService.XEelementToXMLGenericBussinessRuleVO(rules.FirstOrDefault(), sessionContext);
                            // The full OEQUPTYP code table is fetched and then narrowed to rows
                            // whose TableCode appears in the rule's CodeList. A code must be in
                            // both to count as allowed.
                            List<CodeTableDto> equipmentTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                            // The where clause keeps the code table's own order. The allowed types
                            // in the GEN4154 message therefore appear in code table order, not
                            // CodeList order.
                            equipmentTypes = (
                                from a in equipmentTypes
                                where xMLGenericBussinessRuleVO.CodeList.Contains(a.TableCode)
                                select a).ToList<CodeTableDto>();

                            // tableValues holds the descriptions of the allowed types in the
                            // user's language. It is used only to build the GEN4154 message, never
                            // for matching.
                            List<String> tableValues = null;
                            // Any language preference other than "E" gets the French descriptions.
                            if (sessionContext.UserLanguagePref == "E")
                            {
                                // English preference takes the TableE description of each allowed
                                // type.
                                tableValues = (
                                    from a in equipmentTypes
                                    select a.TableE).ToList<String>();
                            }
                            else
                            {
                                tableValues = (
                                    from a in equipmentTypes
                                    select a.TableF).ToList<String>();
                            }
                            // Power-unit axles are those whose AxleNbr is at most
                            // NoOfAxlesPowerUnit, so axle numbers are expected to start at 1.
                            foreach (PermitAxleWgtDtoVo permitAxleWgtDtoVo in (
                                from a in PermitAxleWgtDtoVos
                                where a.AxleNbr <= NoOfAxlesPowerUnit
                                select a).ToList<PermitAxleWgtDtoVo>())
                            {
                                // Allowed codes come from the PWRUNT rule's CodeList, intersected
                                // with the OEQUPTYP code table.
                                if (!(
                                    from a in equipmentTypes
                                    select a.TableCode).ToList<string>().Contains(permitAxleWgtDtoVo.EquipType))
                                {
                                    // The joined list names every allowed type. For example,
                                    // allowed descriptions "A" and "B" produce "A, B".
                                    string message = String.Empty;
                                    message = string.Join(", ", tableValues.ToArray());

                                    // GEN4154 takes only the joined list of allowed types. It does
                                    // not say which axle held the disallowed type.
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4154", new string[] { message }));
                                    // One message listing all allowed equipment types is enough,
                                    // so the loop stops at the first axle with a disallowed type.
                                    break;
                                }
                            }
                            // Checks that the axle right after the power unit does not share the
                            // last power-unit axle's equipment type. For example, with
                            // NoOfAxlesPowerUnit = 2 and 4 axles, indexes 1 and 2 are compared,
                            // and the message names axle 3. The indexes are in range because this
                            // branch requires 1 <= NoOfAxlesPowerUnit <= Count, and the comparison
                            // needs NoOfAxlesPowerUnit < Count.
                            if (SetValidateMessage(appErrors) && ((NoOfAxlesPowerUnit < PermitAxleWgtDtoVos.Count)
                                && (((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[NoOfAxlesPowerUnit - 1]).EquipType.Equals(
                                (((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[NoOfAxlesPowerUnit]).EquipType)))))
                            {
                                // equipType holds the description of the equipment type repeated
                                // across the power-unit boundary, in the user's language. It fills
                                // the second slot of GEN4155.
                                string equipType = String.Empty;
                                // Equals("E") gives the same exact comparison as the == test used
                                // for the description lists above.
                                if (sessionContext.UserLanguagePref.Equals("E"))
                                {
                                    // FirstOrDefault() returns null if the code is not in equipmentTypes,
                                    // and .TableE then throws.
                                    equipType = equipmentTypes.Where(a => a.TableCode == ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[NoOfAxlesPowerUnit - 1]).EquipType).FirstOrDefault().TableE;
                                }
                                else
                                {
                                    // A non-English preference takes the TableF description of the
                                    // same code.
                                    equipType = equipmentTypes.Where(a => a.TableCode == ((McsPermitAxleWgtDto)PermitAxleWgtDtoVos[NoOfAxlesPowerUnit - 1]).EquipType).FirstOrDefault().TableF;
                                }

                                // The condition that leads here is evaluated left to right.
                                // SetValidateMessage(appErrors) is called first, and the index
                                // comparisons run only when it returns true. The first argument is
                                // the 1-based number of the first axle after the power unit. The
                                // last argument is the power-unit label.
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4155",
                                    new string[] { (NoOfAxlesPowerUnit + 1).ToString(), equipType, rm.GetString("lblNoOfAxlePowerUnit") }));
                            }
                        }
                        #endregion
                    }
                }
                else if (dualDimensionDef.PropertyValue.equalsIgnoreCaseOr("OPT-2")) // We should add Booms as well if they are selected as it will have Axle Count
                {
                    // Under OPT-2, only load-chart rows marked WeightSpcOnly = "Y" carry a boom or
                    // dolly axle count. The cast assumes McsPermitLoadChartValDto items.
                    List<PermitLoadChartValDtoVo> listWithCalCD = (
                        from a in PermitLoadChartValDtoVos
                        where ((McsPermitLoadChartValDto)a).WeightSpcOnly == "Y"
                        select a).ToList<PermitLoadChartValDtoVo>();
                    // With no marked row there is no boom or dolly count to compare against, so
                    // OPT-2 adds no message for this set.
                    if (listWithCalCD.Count > 0)
                    {
                        // This is the same rule collection as in the power-unit path. It is
                        // narrowed on the next line to the BOOM_DOLLY reference code instead.
                        rules.AddRange(conditionService.GetRulsetCollection((XmlValidation.XmlCollectionElement)4, XmlValidation.ExecutionType.validations, 0, false));
                        rules = conditionService.GetRulsetCollectionByRefCode(rules, "BOOM_DOLLY", null).ToList<XElement>();
                        // Only the first BOOM_DOLLY rule is converted. Its CodeList names the
                        // equipment types that count as boom or dolly axles.
                        XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = conditionService.XEelementToXMLGenericBussinessRuleVO(rules.FirstOrDefault(), sessionContext);
                        // As in the power-unit path, a code counts only if it is both in the
                        // OEQUPTYP code table and in the rule's CodeList.
                        List<CodeTableDto> equipmentTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
                        equipmentTypes = (
                            from a in equipmentTypes
                            where xMLGenericBussinessRuleVO.CodeList.Contains(a.TableCode)
                            select a).ToList<CodeTableDto>();

                        List<String> tableValues = null;
                        // Both branches select TableCode, so tableValues holds codes, not
                        // descriptions. This lets them be compared with EquipType below.
                        if (sessionContext.UserLanguagePref == "E")
                        {
                            tableValues = (
                                from a in equipmentTypes
                                select a.TableCode).ToList<String>();
                        }
                        else
                        {
                            tableValues = (
                                from a in equipmentTypes
                                select a.TableCode).ToList<String>();
                        }
                        // A value of 0 means no count was supplied, and the comparison below is
                        // then skipped.
                        Int32 boomDollAxles = 0;
                        // Axle set 1 takes its count from the first marked row; any other set
                        // takes it from the last marked row.
                        if (axleNbr == 1)
                        {
                            // For example, if the marked rows carry counts 2 and 3, axle set 1
                            // uses 2 and any other axleNbr uses 3.
                            boomDollAxles = Convert.ToInt32(((McsPermitLoadChartValDto)listWithCalCD[0]).NbrOfAxleBoomDly);
                        }
                        else
                        {
                            // Count - 1 is the last marked row. With only one marked row, both
                            // branches read the same row and give the same count.
                            boomDollAxles = Convert.ToInt32(((McsPermitLoadChartValDto)listWithCalCD[listWithCalCD.Count - 1]).NbrOfAxleBoomDly);
                        }
                        // A count of 0 disables the check. Otherwise the number of axles with a
                        // boom or dolly equipment type must equal the count exactly; for example,
                        // a count of 2 with 3 such axles raises GEN4156.
                        if (boomDollAxles > 0 && (
                            from a in PermitAxleWgtDtoVos
                            where tableValues.Contains(a.EquipType)
                            select a).ToList<PermitAxleWgtDtoVo>().Count != boomDollAxles)
                        {
                            // GEN4156 receives the axle label and the expected count, not the
                            // number of boom or dolly axles actually found.
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4156", new string[] { AxleDescriptionLabel, boomDollAxles.ToString() }));
                        }

                    }
                }
                #endregion
            }
            #endregion

            #region Power Unit Equipment Type shouldn't be null/empty

            // Every row is checked and the loop does not stop early, so several rows can each add
            // their own GEN4060.
            for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
            {
                // Rows are read by index in list order, the same order used by the neighbour
                // checks below.
                PermitAxleWgtDtoVo AxleWgrObj = PermitAxleWgtDtoVos[i];
                // A blank equipment type is reported only when OtherEquipmentType_F is set. Trim()
                // throws if EquipType is null.
                if (((AxleWgrObj.EquipType.Trim() == "") && (AxleWgrObj.OtherEquipmentType_F)))
                {
                    // The message names the axle label and the row's own AxleNbr, not its list
                    // index.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4060", new string[] { AxleDescriptionLabel, AxleWgrObj.AxleNbr.ToString() }));
                }
            }
            #endregion

            #region Greater than zero axles validation

            // Exactly one axle row raises GEN4080. This is suppressed when the row-count mismatch
            // has already been reported, so the user does not get two messages about the same
            // count.
            if ((PermitAxleWgtDtoVos.Count > 0) && (PermitAxleWgtDtoVos.Count < 2))
            {
                if (!isAxleCountMismatchErrorThere)
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080", new string[] { AxleDescriptionLabel }));
            }

            // By precedence this reads (not ANNUAL or axleNbr != 1) and VCE and no axles. It asks
            // for axle details when a VCE application has none.
            if ((!(sessionContext.PermitCategory == ODOWConstants.PermitCategory.ANNUAL) || (!(axleNbr == 1)))
                && sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE && PermitAxleWgtDtoVos.Count == 0)
            {
                // Unlike the other GEN4080 call, this message is built from the lblAxleDescription
                // resource followed by " : " rather than from AxleDescriptionLabel.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080",
                    new string[] { rm.GetString("lblAxleDescription") + " : " }));
            }

            #endregion

            #region if gross weigh crek box is checked then validate the axle weight is not a null or equalls to 0

            // By C# precedence, && binds tighter than ||. This check is therefore skipped when the
            // definition is OPT-1. It is also skipped for a VCE permit outside the crane and
            // road-building lists when gross weight is "YES" and the call comes from proceed.
            // Otherwise it runs whenever axles exist.
            if ((!((dualDimensionDef.PropertyValue.equalsIgnoreCase("OPT-1")
                                || sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE)
                                        && (!ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd)
                                                && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd)))
                                && GrossWeightHtaF == (Constants.YES) && fromProceed)) && (PermitAxleWgtDtoVos.Count > 0))
            {
                // An axle NormalLoad of -1 counts as 0 in the sum. For loads 5000, -1 and 0 the
                // sum is 5000 and the check passes; for loads -1 and -1 the sum is 0, so GEN4151
                // is raised.
                if (Convert.ToDecimal(PermitAxleWgtDtoVos.Sum(n => (n.NormalLoad.Equals(-1)) ? 0 : n.NormalLoad)) <= 0)
                {
                    // GEN4151 takes only the axle description label.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4151",
                        new string[] { AxleDescriptionLabel }));
                }
            }
            #endregion

            #region Tire Rating shouldn't be same for similar equipment type
            // Neighbouring axles with the same equipment type must carry the same MfgRating. Only
            // the first mismatch is reported, because of the break.
            for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
            {
                PermitAxleWgtDtoVo permitAxleWgtDtoVo = PermitAxleWgtDtoVos[i];
                if (i > 0)
                {
                    // Only directly adjacent rows are compared.
                    PermitAxleWgtDtoVo permitAxleWgtDtoVoPrev = PermitAxleWgtDtoVos[i - 1];

                    // For example, types X, X, Y with ratings 10, 12, 12: index 1 matches index 0
                    // in type but differs in rating, so GEN4095 is raised. Types X, Y, X are never
                    // compared with each other because the X axles are not adjacent.
                    if ((permitAxleWgtDtoVo.EquipType == permitAxleWgtDtoVoPrev.EquipType)
                        && (permitAxleWgtDtoVo.MfgRating != permitAxleWgtDtoVoPrev.MfgRating))
                    {
                        // The message names the axle label and the manufacturer-rating label, not
                        // the axle where the mismatch was found.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4095",
                            new string[] { AxleDescriptionLabel, rm.GetString("lblUCMfgRate") }));
                        break;
                    }
                }
            }
            #endregion

            #region To Get Edits Counting
            // These counts decide whether the reduced-load and exceptional-load rule sets are
            // loaded at all. They also gate the matching rule ids during evaluation.
            Int32 countReqWgtPerAxle = (from a in PermitAxleWgtDtoVos where a.ReqWgtPerAxle != 0 select a).Count();
            // Each count is the number of rows with a non-zero value. For example, ReducedLoad
            // values 0, 0 and 1200 give countReducedLoad = 1, which is enough to add the
            // reduced-load rule sets below.
            Int32 countReducedLoad = (from a in PermitAxleWgtDtoVos where a.ReducedLoad != 0 select a).Count();
            Int32 countExceptionalLoad = (from a in PermitAxleWgtDtoVos where a.ExceptionalLoad != 0 select a).Count();
            #endregion

            #region Call XML Rule
            // The service is fetched again and the rule list is reset. This ensures the PWRUNT or
            // BOOM_DOLLY rule gathered earlier is not evaluated as a business rule.
            conditionService = odowServiceLocator.GetSpecialConditionService();
            rules = new List<XElement>();

            // These three descriptions are filled only on the ANNUAL path. The OPT-1 path reuses
            // the first two variables to hold load type codes.
            String Mobil_Cranes_LoadCategory = String.Empty;
            String Road_Building_Machines_LoadCategory = String.Empty;
            String Annual_Self_LoadCategory = String.Empty;

            // The ANNUAL branch is checked before the OPT-3, OPT-1 and VCE branches, so an annual
            // permit never reaches them.
            if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.ANNUAL)
            {
                // Descriptions, not codes, are read from the ALOADCAT table. They are compared
                // with the load chart's LoadCategory text after Trim and ToUpper on both sides.
                Mobil_Cranes_LoadCategory = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                Road_Building_Machines_LoadCategory = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.ROAD_BUILDING_MACHINES);
                Annual_Self_LoadCategory = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);

                // loadCategory stays empty when there are no load chart rows.
                String loadCategory = string.Empty;
                if (PermitLoadChartValDtoVos.Count > 0)
                {
                    // The load category comes from the first load-chart row only. With no rows it
                    // stays empty and the general annual rule set is used.
                    loadCategory = (from a in PermitLoadChartValDtoVos select a.LoadCategory).First();
                }

                // Road building machines and annual self-propelled vehicles share one rule path:
                // rule sets 73 to 78 plus 83.
                if (loadCategory.Trim().ToUpper().equalsIgnoreCaseOr(Road_Building_Machines_LoadCategory.Trim().ToUpper(), Annual_Self_LoadCategory.Trim().ToUpper()))
                {
                    // Annual self propelled and road building machine
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 73, false));
                    // Rule sets are appended in this order, and the evaluation loop runs them in
                    // list order, so their messages appear in the same order.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 74, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 75, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 76, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 77, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 78, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                    // Reduced load adds sets 79 and 81, and exceptional load adds 80 and 82. Sets
                    // 81 and 82 are shared by the crane, road-building and VCE general paths; only
                    // the first id of each pair differs between paths.
                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 79, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                    if (countExceptionalLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 80, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                    }
                }
                else if (loadCategory.Trim().ToUpper() == Mobil_Cranes_LoadCategory.Trim().ToUpper())
                {
                    // Mobile cranes
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 65, false));
                    // The mobile crane path has the same shape as the road-building path, using
                    // sets 65 to 70 plus 83, with 71/81 for reduced load and 72/82 for exceptional
                    // load.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 66, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 67, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 68, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 69, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 70, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 71, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                    if (countExceptionalLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 72, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                    }
                }
                else
                {
                    // Any other annual category, including an empty one, uses sets 1 to 7. Reduced
                    // load adds 124 and 81. No exceptional-load sets are added on this path, so
                    // countExceptionalLoad has no effect here.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 1, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 2, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 3, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 4, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 5, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 6, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 7, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 124, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                }
            }
            else if (dualDimensionDef.PropertyValue.equalsIgnoreCase("OPT-3"))
            {
                // OPT-3 looks up the supplement by VCE number. Both a non-empty VCENo and a found
                // supplement are needed for the VCE rule sets; otherwise the set starting at rule
                // 45 applies.
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(VCENo);

                // As on the annual path, only the first load chart row's LoadCategory is used, and
                // it stays empty when there are no rows.
                String loadCategory = string.Empty;
                // The oversize description is the LOADDESC code table entry for code "O". It is
                // compared after Trim and ToUpper.
                String Oversize_loadtableDesc = GenServiceFactory.getCodeTableService().getCodeTableDescNew("LOADDESC", "O");

                if (PermitLoadChartValDtoVos.Count > 0)
                {
                    // First() is safe here because the Count check just above guarantees at least
                    // one row.
                    loadCategory = (from a in PermitLoadChartValDtoVos select a.LoadCategory).First();
                }
                // All three conditions must hold. For example, an oversize load with an empty
                // VCENo falls through both VCE branches to the set starting at rule 45.
                if ((loadCategory.Trim().ToUpper() == Oversize_loadtableDesc.Trim().ToUpper())
                            && VCENo != string.Empty && supplementDto != null)
                {
                    // Crane and road-building membership is tested on the supplement's permit code
                    // here, not on the session's permit code.
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(supplementDto.PermitCode))
                    {
                        // VCE Mobile Cranes
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 65, false));
                        // These are the same sets as the annual mobile crane path: 65 to 70 and
                        // 83, with 71/81 for reduced load and 72/82 for exceptional load.
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 66, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 67, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 68, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 69, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 70, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                        if (countReducedLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 71, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                        }
                        if (countExceptionalLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 72, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                        }
                    }
                    else if (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(supplementDto.PermitCode))
                    {
                        // VCE Road Building Machines
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 73, false));
                        // These are the same sets as the annual road-building path: 73 to 78 and
                        // 83, with 79/81 for reduced load and 80/82 for exceptional load.
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 74, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 75, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 76, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 77, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 78, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                        if (countReducedLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 79, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                        }
                        if (countExceptionalLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 80, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                        }
                    }
                    else
                    {
                        // VCE General
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 57, false));
                        // The VCE general path uses sets 57 to 62 and 83, with 63/81 for reduced
                        // load and 64/82 for exceptional load.
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 58, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 59, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 60, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 61, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 62, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                        if (countReducedLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 63, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                        }
                        if (countExceptionalLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 64, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                        }
                    }
                }
                else if (VCENo != string.Empty && supplementDto != null)
                {
                    // A non-oversize load with a found supplement gets the VCE general sets,
                    // whatever the supplement's permit code is.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 57, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 58, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 59, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 60, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 61, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 62, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 63, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                    if (countExceptionalLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 64, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                    }
                }
                else
                {
                    // Without a VCE number or supplement, sets 45 to 50 plus 7 apply. Reduced load
                    // adds 125 and 81. No exceptional-load sets are added on this path.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 45, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 46, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 47, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 48, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 49, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 50, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 7, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 125, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                }
            }
            else if (dualDimensionDef.PropertyValue.equalsIgnoreCase("OPT-1") ||
                        StringUtil.equalsIgnoreCase(sessionContext.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                // The two variables named for load categories are reused here to hold the
                // single-trip load type codes. They are compared against SLoadType, not the load
                // chart.
                Mobil_Cranes_LoadCategory = ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE;
                Road_Building_Machines_LoadCategory = ODOWConstants.LoadTypeCodes.ROAD_BUILDING_MACHINES_SINGLE;
                // Crane and road-building loads are recognised from SLoadType, not from the load
                // chart.
                String loadType = SLoadType.Trim();
                // Both sides are trimmed and upper-cased before the comparison. For example, an
                // SLoadType of " x " matches a code "X".
                if (loadType.Trim().ToUpper() == Mobil_Cranes_LoadCategory.Trim().ToUpper() || loadType.Trim().ToUpper() == Road_Building_Machines_LoadCategory.Trim().ToUpper())
                {
                    Boolean isValidationRequired = false;
                    // isValidationRequired is true only when the gross-weight flag equals
                    // Constants.YES. Together with fromProceed, it decides whether the tire rules
                    // below depend on the axle values.
                    if (GrossWeightHtaF == (Constants.YES))
                    {
                        isValidationRequired = true;
                    }
                    // The crane branch is tested first. A load type matching both codes would take
                    // the crane rules only.
                    if (loadType.Trim().ToUpper() == Mobil_Cranes_LoadCategory.Trim().ToUpper())
                    {
                        // Max() is only evaluated on a non-empty axle list. Each tire rule is
                        // added when the maximum is at least 0, or when gross weight is not
                        // "YES", or when not coming from proceed.
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.NbrOfTires).Max() >= 0))
                        {
                            // When gross weight is "YES" and the call comes from proceed, each
                            // field's rule is added only if at least one axle has a non-negative
                            // value. For example, NbrOfTires values -1 and 4 give a maximum of 4
                            // and rule 65 is added, while all -1 values leave it out.
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 65, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.MfgRating).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 66, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.TireWidth).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 67, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.TireRating).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 68, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 69, false));
                        }
                        // Sets 70 and 83 are added on the crane path whatever the gross-weight
                        // flag, fromProceed or axle values are.
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 70, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                        if (countReducedLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 71, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                        }
                        if (countExceptionalLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 72, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                        }
                    }
                    else if (loadType.Trim().ToUpper() == Road_Building_Machines_LoadCategory.Trim().ToUpper())
                    {
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.NbrOfTires).Max() >= 0))
                        {
                            // The road-building gating matches the crane path, field by field,
                            // with ids 73 to 77.
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 73, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.MfgRating).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 74, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.TireWidth).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 75, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.TireRating).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 76, false));
                        }
                        if (!isValidationRequired || !fromProceed || (PermitAxleWgtDtoVos.Count > 0 && PermitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle).Max() >= 0))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 77, false));
                        }

                        // Sets 78 and 83 are added on the road-building path unconditionally.
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 78, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                        if (countReducedLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 79, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                        }
                        if (countExceptionalLoad > 0)
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 80, false));
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                        }
                    }
                }
                else
                {
                    // Depending on the gross-weight flag, exactly one of this block and the next
                    // one adds rules 51 to 55.
                    if (GrossWeightHtaF != (Constants.YES))
                    {
                        // When gross weight is not "YES", rule sets 51 to 55 are added without
                        // looking at the axle values.
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 51, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 52, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 53, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 54, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 55, false));

                        // Rule 111 applies only when gross weight is not "YES".
                        if (GrossWeightHtaF != (Constants.YES))
                        {
                            rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 111, false));
                        }
                    }
                    // When gross weight is "YES", each of 51 to 55 depends on its field's maximum
                    // being at least 0. Unlike the crane and road-building paths, fromProceed is
                    // not consulted. For example, all TireWidth values of -1 leave out rule 53.
                    if (GrossWeightHtaF == (Constants.YES))
                    {
                        // This guard keeps the Max() calls below off an empty list.
                        if (PermitAxleWgtDtoVos.Count > 0)
                        {
                            // The five fields are checked independently, so any subset of rules 51
                            // to 55 can be added.
                            if (PermitAxleWgtDtoVos.Select(a => a.NbrOfTires).Max() >= 0)
                            {
                                rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 51, false));
                            }
                            if (PermitAxleWgtDtoVos.Select(a => a.MfgRating).Max() >= 0)
                            {
                                rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 52, false));
                            }
                            if (PermitAxleWgtDtoVos.Select(a => a.TireWidth).Max() >= 0)
                            {
                                rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 53, false));
                            }
                            if (PermitAxleWgtDtoVos.Select(a => a.TireRating).Max() >= 0)
                            {
                                rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 54, false));
                            }
                            if (PermitAxleWgtDtoVos.Select(a => a.ReqWgtPerAxle).Max() >= 0)
                            {
                                rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 55, false));
                            }
                            // Rule 56 applies only when gross weight is "YES".
                            if (GrossWeightHtaF == (Constants.YES))
                            {
                                rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 56, false));
                            }
                        }
                    }
                    // Rule 7 is always added on this general path, regardless of the gross-weight
                    // flag.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 7, false));
                }
            }
            else if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                // Self-propelled VCE codes share the road-building rule set.
                if (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd) || ODOWSettings.SelfPropelledVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                {
                    // This branch is reached only for a VCE category that is not ANNUAL, whose
                    // option is neither OPT-3 nor OPT-1, and whose permit code is not the enhanced
                    // single-trip subtype. Membership is tested on the session's permit code.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 73, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 74, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 75, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 76, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 77, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 78, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 79, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                    if (countExceptionalLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 80, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                    }
                }
                else if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                {
                    // A code in both the crane list and one of the road-building or self-propelled
                    // lists takes the road-building sets, because that test comes first.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 65, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 66, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 67, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 68, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 69, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 70, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 71, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                    if (countExceptionalLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 72, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                    }
                }
                else
                {
                    // A VCE permit code in none of the three lists gets the VCE general sets. A
                    // category matching none of the outer branches leaves the rule list empty, and
                    // the loop below then does nothing.
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 57, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 58, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 59, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 60, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 61, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 62, false));
                    rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 83, false));

                    if (countReducedLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 63, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 81, false));
                    }
                    if (countExceptionalLoad > 0)
                    {
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 64, false));
                        rules.AddRange(conditionService.GetRulsetCollection(XmlValidation.XmlCollectionElement.Business, XmlValidation.ExecutionType.validations, 82, false));
                    }
                }
            }
            #endregion

            #region Validate XML Rule
            // Every rule is evaluated once per axle, with a fresh parameter list built from that
            // axle's values.
            foreach (XElement xElement in rules)
            {
                // result is declared per rule but is reset again for each axle before it is passed
                // as the out argument.
                Boolean result = false;
                // Each rule is converted once and the same converted object is used for all axles.
                XMLEditBusinessRuleVO xMLEditBusinessRuleVO = conditionService.XEelementToXMLEditBusinessRuleVO(xElement, sessionContext);


                // Rules form the outer loop and axles the inner loop, so messages are grouped by
                // rule. For example, rules R1 and R2 with axles 1 and 2 report in the order R1/1,
                // R1/2, R2/1, R2/2.
                for (int i = 0; i < PermitAxleWgtDtoVos.Count; i++)
                {
                    result = false;
                    // The axle is read by index, so the index i is also what the last-axle test
                    // below compares against.
                    PermitAxleWgtDtoVo AxleWgtObj = PermitAxleWgtDtoVos[i];
                    // A new parameter list is built for each axle, so one axle's values never
                    // reach the evaluation of another.
                    List<PermitRuleParamVo> permitRuleParamVos = new List<PermitRuleParamVo>();

                    // Eight parameters are passed per axle. ReducedLoad and ExceptionalLoad go
                    // under names ending in PerAxle, and the others keep their property names.
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "NbrOfTires", ParamValue = AxleWgtObj.NbrOfTires.ToString(), DataType = "INT" });
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "MfgRating", ParamValue = AxleWgtObj.MfgRating.ToString(), DataType = "INT" });
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "TireWidth", ParamValue = AxleWgtObj.TireWidth.ToString(), DataType = "INT" });
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "TireRating", ParamValue = AxleWgtObj.TireRating.ToString(), DataType = "INT" });
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "ReqWgtPerAxle", ParamValue = AxleWgtObj.ReqWgtPerAxle.ToString(), DataType = "INT" });
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "ReducedLoadPerAxle", ParamValue = AxleWgtObj.ReducedLoad.ToString(), DataType = "INT" });
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "ExceptionalLoadPerAxle", ParamValue = AxleWgtObj.ExceptionalLoad.ToString(), DataType = "INT" });
                    // Inter-axle spacing is the only parameter passed as DECIMAL; all others are
                    // INT.
                    permitRuleParamVos.Add(new PermitRuleParamVo { ParamName = "InterAxleSpacing", ParamValue = AxleWgtObj.InterAxleSpacing.ToString(), DataType = "DECIMAL" });

                    // Rule ids 6, 50, 56, 62, 70, 78 and 111 are evaluated for every axle except
                    // the last one. With 5 axles, for example, they run for indexes 0 to 3 and
                    // never for index 4.
                    if (xMLEditBusinessRuleVO.Id.ToString().equalsIgnoreCaseOr("6", "50", "56", "62", "70", "78", "111"))
                    {
                        if (i != PermitAxleWgtDtoVos.Count - 1)
                        {
                            // Whatever ValidateXMLEditBusinessRuleVO returns is added to appErrors
                            // directly. The result flag it sets separately drives the formatted
                            // messages further down.
                            appErrors.addAppErrors(conditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVos, out result));
                        }
                    }
                    else if (xMLEditBusinessRuleVO.Id.ToString().equalsIgnoreCaseOr("5", "49", "55", "61", "69", "77") && countReqWgtPerAxle > 0)
                    {
                        appErrors.addAppErrors(conditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVos, out result));
                    }
                    else if (xMLEditBusinessRuleVO.Id.ToString().equalsIgnoreCaseOr("63", "71", "79") && countReducedLoad > 0)
                    {
                        appErrors.addAppErrors(conditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVos, out result));
                    }
                    else if (xMLEditBusinessRuleVO.Id.ToString().equalsIgnoreCaseOr("64", "72", "80") && countExceptionalLoad > 0)
                    {
                        appErrors.addAppErrors(conditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVos, out result));
                    }
                    else
                    {
                        appErrors.addAppErrors(conditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVos, out result));
                    }
                    // result is set by ValidateXMLEditBusinessRuleVO for this rule and this axle.
                    // The rule's ActionList then decides the outcome: "HS" adds a message to
                    // appErrors, and "WR" adds a warning to appErrorsWarning. The error branch is
                    // checked first.
                    if (result)
                    {
                        // If the ActionList holds both "HS" and "WR", only the "HS" path runs,
                        // because the warning branch is an else-if.
                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                        {
                            // Rules 83, 69 and 77 fill a third placeholder with a field label: the
                            // requested-weight label under OPT-1, and the normal-load label for
                            // VCE or ANNUAL permits. If both conditions hold, both messages are
                            // added for the same axle.
                            if (xMLEditBusinessRuleVO.Id.ToString().equalsIgnoreCaseOr("83", "69", "77"))
                            {
                                // Under OPT-1 the third slot names the requested-weight field.
                                if (dualDimensionDef.PropertyValue.equalsIgnoreCase("OPT-1"))
                                {
                                    // Format slots are {0} for the axle label, {1} for the axle
                                    // number and {2} for the field label.
                                    appErrors.addAppError(new AppError(String.Format(xMLEditBusinessRuleVO.XMLValCommonVOObj.Message,
                                        AxleDescriptionLabel, AxleWgtObj.AxleNbr, rm.GetString("lblUCRequestedWeight"))));
                                }
                                // For VCE or ANNUAL permits the third slot names the normal-load
                                // field in kilograms.
                                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE || sessionContext.PermitCategory == ODOWConstants.PermitCategory.ANNUAL)
                                {
                                    appErrors.addAppError(new AppError(String.Format(xMLEditBusinessRuleVO.XMLValCommonVOObj.Message,
                                        AxleDescriptionLabel, AxleWgtObj.AxleNbr, rm.GetString("lblNormalLoadAxleKgs"))));
                                }
                            }
                            // All other "HS" rules format their message with only the axle label
                            // and the axle number.
                            if (!xMLEditBusinessRuleVO.Id.ToString().equalsIgnoreCaseOr("83", "69", "77"))
                            {
                                // Rules 83, 69 and 77 never reach this line. If neither label
                                // condition above holds for them, they add no formatted message
                                // even when the result is true.
                                appErrors.addAppError(String.Format(xMLEditBusinessRuleVO.XMLValCommonVOObj.Message, AxleDescriptionLabel, AxleWgtObj.AxleNbr));
                            }
                        }
                        else if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                        {
                            // Warning messages receive only the axle number as their first format
                            // argument, so warning templates must use {0} for the axle number.
                            AppError appError = new AppError(String.Format(xMLEditBusinessRuleVO.XMLValCommonVOObj.Message, AxleWgtObj.AxleNbr), false);
                            // Warnings go only to appErrorsWarning, so they never appear in
                            // appErrors.
                            appErrorsWarning.addAppError(appError);
                        }
                    }
                }
            }
            #endregion

            #region Parameter passed to the Special Condition field templateString
            // The static parameters are built from the session and the supplement passed in. Each
            // call appends them to the caller's list again, so a list reused across calls gains
            // another copy every time.
            List<PermitRuleParamVo> permitRuleParams_forRetriveFields = conditionService.getStaticParameters(sessionContext, odSupplementDto);

            // Add static Params to list
            PermitRuleParamVoListForSpcField.AddRange(permitRuleParams_forRetriveFields);

            // First() throws InvalidOperationException if getStaticParameters returns no entry
            // with this exact name. All six names below must be present in the static parameters.
            PermitRuleParamVo permitRuleParamVo_NbrAxels = (from a in permitRuleParams_forRetriveFields where a.ParamName == "NO. OF TIRES PER AXLE" select a).First();
            // The lookups use == on exact names. Names with spaces ("TIRE RATING", "NORMAL LOAD",
            // "EXCEPTIONAL LOAD") and with underscores ("TIRE_WIDTH", "PER_AXLE_WEIGHT") must
            // match character for character, including case.
            PermitRuleParamVo permitRuleParamVo_MFgRate = (from a in permitRuleParams_forRetriveFields where a.ParamName == "TIRE RATING" select a).First();
            PermitRuleParamVo permitRuleParamVo_Normal = (from a in permitRuleParams_forRetriveFields where a.ParamName == "NORMAL LOAD" select a).First();
            PermitRuleParamVo permitRuleParamVo_Exceletional = (from a in permitRuleParams_forRetriveFields where a.ParamName == "EXCEPTIONAL LOAD" select a).First();
            PermitRuleParamVo permitRuleParamVo_TireWidth = (from a in permitRuleParams_forRetriveFields where a.ParamName == "TIRE_WIDTH" select a).First();
            PermitRuleParamVo permitRuleParamVo_RequestedNormalLoad = (from a in permitRuleParams_forRetriveFields where a.ParamName == "PER_AXLE_WEIGHT" select a).First();

            // For each axle, the current values are written into the static entries picked above,
            // and then validateEdits runs once per axle. Those same entries were added to
            // PermitRuleParamVoListForSpcField, which is the list passed to validateEdits.
            foreach (PermitAxleWgtDtoVo itemAxle in PermitAxleWgtDtoVos)
            {
                // The tire count goes to "NO. OF TIRES PER AXLE".
                permitRuleParamVo_NbrAxels.ParamValue = itemAxle.NbrOfTires.ToString();
                // The "TIRE RATING" parameter takes TireRating, not MfgRating, despite the
                // variable name.
                permitRuleParamVo_MFgRate.ParamValue = itemAxle.TireRating.ToString();
                // The cast assumes every axle item is an McsPermitAxleWgtDto; any other item
                // throws InvalidCastException.
                permitRuleParamVo_Normal.ParamValue = ((McsPermitAxleWgtDto)itemAxle).NormalLoad.ToString();
                // Exceptional load has a static parameter, but reduced load does not, so
                // ReducedLoad never reaches validateEdits.
                permitRuleParamVo_Exceletional.ParamValue = itemAxle.ExceptionalLoad.ToString();
                // Tire width goes to "TIRE_WIDTH".
                permitRuleParamVo_TireWidth.ParamValue = itemAxle.TireWidth.ToString();
                // The requested per-axle weight goes to "PER_AXLE_WEIGHT".
                permitRuleParamVo_RequestedNormalLoad.ParamValue = itemAxle.ReqWgtPerAxle.ToString();
                // By default the sequence number comes from the supplement passed in, and it is
                // the same for every axle.
                Int32 permitDefSeqNbr = odSupplementDto.PermitDefSeqNbr;

                // For the "RWC" function, the permit sequence number from the session replaces the
                // supplement's PermitDefSeqNbr.
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, "RWC"))
                {
                    // This replacement is made inside the axle loop, so every axle uses the
                    // session's PermitSeqNbr while the function is "RWC".
                    permitDefSeqNbr = sessionContext.PermitSeqNbr;
                }

                // Edit 307 is checked together with 301 and 302, and each message is tagged with
                // the axle label and axle number.
                conditionService.validateEdits(appErrors, appErrorsOverridable, appErrorsWarning, sessionContext, PermitRuleParamVoListForSpcField, permitDefSeqNbr, 307,
                    new List<Int32>() { 301, 302 }, null, AxleDescriptionLabel, itemAxle.AxleNbr.ToString());
            }
            #endregion
        }
    }
}
