/*
 * For an amend-permit supplement, this compares the current supplement of a permit with the
 * previous one and turns each difference into a bilingual amendment condition row. Conditions
 * applied on earlier supplements are read first and used to switch off the same selections on the
 * form. The standard, non-standard and ad hoc grids are then bound from the adjusted form list.
 * Both versions of the load chart, load dimensions, route, validity dates and special field values
 * are loaded, and each AMND_LISTING rule for the permit code runs the comparison its Id selects.
 * Each changed rule becomes a category "M" row numbered after the fixed report conditions, and the
 * rows are bound to the amendment grid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using AjaxControlToolkit;

using GenServiceLayer.service;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using GenUtil.Dto.Routing;

using Stream = System.IO.Stream;
using File = System.IO.File;

using PermitUICOutbound;
using PermitServiceLayer.Service;
using PermitGenUtil.Util;
using static PermitGenUtil.Util.SpecConditionConstants;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;


namespace PermitWebApp.Permit
{
    public partial class PermitConditions : McsPage
    {
        /// <summary>
        /// context supplies the current permit and supplement keys, the permit category, the
        /// function and the language. odSupplementDto supplies the new supplement's number, its
        /// load-dimension and route ids, and its authorized-movement text. rowSeqNbr is the row
        /// number the amendment rows continue from. The method returns nothing. Its whole result is
        /// what it binds to gvCondition, gvConditonNonStandard, gvConditonAdHoc and gvAmendment,
        /// and nothing in it saves the rows it builds.
        /// </summary>
        public void doForAmendment(SessionContext context, ODSupplementDto odSupplementDto, int rowSeqNbr)
        {
            // Runs only for supplements of the amend-permit type and never for the VCE permit
            // category. For any other permit, nothing on the page is bound here.
            if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.VCE) &&
                StringUtil.equalsIgnoreCase(context.IrpFunction, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                // These context values key every lookup of the current supplement. They are read
                // once, so the previous-supplement fetch and the current permit, load chart and
                // special-field lookups below all use the same keys.
                int permitAccountNo = context.PermitAccountNo;
                // permitCode keys the rule lookup, both load charts and the special field
                // definitions. The previous load chart is therefore read under the current permit
                // code as well.
                string permitCode = context.PermitCd;
                Int16 permitCcYy = context.PermitCcYy;
                // supplementNbr keys the previous-supplement fetch and the current special field
                // values. The condition history call below is bounded by odSupplementDto.SuppNbr
                // instead.
                Int16 supplementNbr = context.getSupplementNbr();
                var permitSupSeqNo = context.PermitSupSeqNo;
                var permitNo = context.PermitNo;
                // oldPermitMm holds the current context's PermitMm. It is passed to
                // getPrevsupplement and also to the lookups of the current permit and of its
                // special field values.
                Int16 oldPermitMm = context.PermitMm;
                // permitSeqNbr keys both load-chart reads and the special field definitions, so
                // old and new charts are read under the same sequence number.
                int permitSeqNbr = context.PermitSeqNbr;
                // The previous supplement is the baseline. Every "old" value below (conditions,
                // permit history, load chart, route, special fields) is keyed on odOutput, while
                // every "new" value is keyed on the current context and odSupplementDto.
                var odOutput = odowServiceLocator.getODSupplementService().getPrevsupplement(
                permitAccountNo, permitCode, permitCcYy, permitSupSeqNo,
                oldPermitMm, supplementNbr);
                // This collects conditions recorded against the supplements of the previous
                // permit, up to the current supplement number. Category "M" rows go first,
                // followed by all other categories. Only rows with CondApplyF = YES are kept, so
                // searchFilter holds what has already been applied.
                var allSupConditions = odowServiceLocator.getMcsPermitOdowCondService()
                                                    .getMcsPermitOdowCondDtoVosForAllSup(
                                                           odOutput.AccountNbr, odOutput.PermitYear, odOutput.PermitCode, odOutput.SupplimentSeqNbr, odOutput.PermitMm, odSupplementDto.SuppNbr);
                // Where keeps source order, so within each group rows stay in the order the
                // service returned them. For example, N1 applied, M1 not applied, M2 applied and
                // S1 applied give M2, N1, S1, with M1 dropped.
                var cond1AList = new List<McsPermitOdowCondDtoVo>();
                cond1AList = allSupConditions
                                                    .Where(a => a.Category == "M" && a.CondApplyF == Constants.YES).ToList();

                // The non-"M" rows are appended after the "M" rows in one pass. That pass keeps
                // the same CondApplyF test, so unapplied rows of every category are left out.
                cond1AList.AddRange(allSupConditions
                                                   .Where(a => a.Category != "M" && a.CondApplyF == Constants.YES).ToList());
                // searchFilter refers to the same list object as cond1AList. Nothing below changes
                // it, and only the matching loop reads it.
                var searchFilter = cond1AList;


                // shipmentType is read from the permit definition property and drives the
                // branching below. "OPT-1" takes the single-load path that uses overall
                // dimensions. "OPT-2" and "OPT-3" take the per-load path over the load chart. Any
                // other value skips those dimension branches.
                string shipmentType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                      ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
                // The current conditions come from GetMcsPermitOdowCondDto. The three grids below
                // show this list only after the filtering and the CondApplyF adjustment that
                // follow.
                List<McsPermitOdowCondDtoVo> formMcsPermitOdowCondDtoList = GetMcsPermitOdowCondDto();
                // Category "M" rows are removed here because amendment conditions are rebuilt from
                // the rule set below rather than taken from the form.
                formMcsPermitOdowCondDtoList = formMcsPermitOdowCondDtoList.Where(a => a.Category != "M").ToList();

                // A form condition that was already applied on an earlier supplement is shown as
                // not applied now, which keeps it from being applied a second time. The match is
                // on PrismCondId after trimming both sides, so padding differences do not hide a
                // match. Conditions that were not selected on the form are left untouched.
                foreach (var item in formMcsPermitOdowCondDtoList)
                {
                    // FirstOrDefault takes the first earlier condition with the same trimmed id,
                    // so duplicates in searchFilter do not change the result. Trim is called on
                    // every PrismCondId here, so every condition in both lists carries an id at
                    // this point. For example, a form item "C12 " marked YES matches an earlier
                    // row "C12", and the form item becomes NO.
                    var matchCond = searchFilter.Where(a => a.PrismCondId.Trim() == item.PrismCondId.Trim()).FirstOrDefault();
                    // The lookup runs for every form item, but only items currently marked YES can
                    // be changed. An item already at NO stays NO whether or not it matched.
                    if (item.CondApplyF == Constants.YES && matchCond != null)
                    {
                        item.CondApplyF = Constants.NO;
                    }
                }
                // This indexer lookup throws if the permit category has no entry in
                // NbrOfFixCondOnReport. The value offsets amendment row numbers so they follow the
                // fixed conditions on the report.
                int nbrOfFixCondOnReport = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];
                // The standard ("S"), non-standard ("N") and ad hoc ("A") grids are bound before
                // the amendment loop runs, so they reflect the CondApplyF adjustment made just
                // above.
                gvCondition.DataSource = formMcsPermitOdowCondDtoList.Where(a => a.Category == "S").ToList();
                // Each grid gets only its own category. Rows whose category is not S, N or A
                // appear in none of the three grids, and the "M" rows were already removed above.
                gvCondition.DataBind();
                gvConditonNonStandard.DataSource = formMcsPermitOdowCondDtoList.Where(a => a.Category == "N").ToList();
                gvConditonNonStandard.DataBind();
                gvConditonAdHoc.DataSource = formMcsPermitOdowCondDtoList.Where(a => a.Category == "A").ToList();
                gvConditonAdHoc.DataBind();

                // permit is the current permit record. Only its PermitEffDT and PermitExpDT are
                // used, by rule 31.
                var permit = odowServiceLocator.getPermitService().getPermitDto(permitAccountNo, permitCode, permitCcYy, permitSupSeqNo, oldPermitMm);
                // permitHistOld is the previous supplement's history record, keyed entirely on
                // odOutput. Rule 31 compares its validity dates with those of permit.
                var permitHistOld = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(odOutput.AccountNbr, odOutput.PermitCode, odOutput.PermitYear, odOutput.SupplimentSeqNbr, odOutput.PermitMm, odOutput.SuppNbr);
                // loadDimVo is the new supplement's load-dimension record. Its LoadChartUid
                // selects the new chart. Its AxleUid, LdDesc and overall length, width and height
                // feed the OPT-1 branches of rules 32 to 35.
                McsPermitOdowLoadDimDto loadDimVo = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                List<PermitLoadChartValDtoVo> loadChartListNew = new List<PermitLoadChartValDtoVo>();
                // A missing load-dimension record leaves the chart list empty, so the per-load
                // loops add nothing. The OPT-1 branches, however, read loadDimVo fields directly.
                if (loadDimVo != null)
                {
                    // These chart rows hold the per-load values of the new supplement, in the
                    // user's language. Rows are paired with the previous chart by LoadId only. Row
                    // order therefore matters only for lettering and for the first row, which
                    // rules 32 and 36 read directly.
                    loadChartListNew = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris,
                      permitCode, permitSeqNbr, loadDimVo.LoadChartUid, context.UserLanguagePref);
                }

                // The previous load chart is fetched with the current permitCode and permitSeqNbr,
                // but with the previous supplement's LoadChartUid.
                McsPermitOdowLoadDimDto loadDimVoOldDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odOutput.LdUid);
                // When there is no previous dimension record, this list stays empty. Every new
                // load then finds no LoadId match and counts as added in the multi-load
                // comparisons.
                List<PermitLoadChartValDtoVo> loadChartListOld = new List<PermitLoadChartValDtoVo>();
                if (loadDimVoOldDto != null)
                {
                    loadChartListOld = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris,
                          permitCode, permitSeqNbr, loadDimVoOldDto.LoadChartUid, context.UserLanguagePref);
                }

                // getMaxMcsPermitRouteDto is called once for each version with that version's
                // RouteUid. Either result may be null, and rule 36 compares route records only
                // when both are present.
                McsPermitRouteDto routeDtoNew = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);
                McsPermitRouteDto routeDtoOld = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odOutput.RouteUid);

                var permitSpecialFieldValueService = odowServiceLocator.getPermitSpecialFieldValueService();
                // permitSpecialFieldDtoList holds the active special field definitions for this
                // permit code and sequence. It is used only in rule 36, to turn a field name such
                // as "Origin City" into a SpecialFieldId for the value lookups.
                var permitSpecialFieldDtoList = odowServiceLocator.getPermitSpecialFieldService().getPermitSpecialFieldsDtosBySequenceNo(permitCode, permitSeqNbr, 306, 412, ODOWSettings.BaseJuris, ODOWConstants.Status.ACTIVATE);
                // The current values use the current keys and supplementNbr, and the previous
                // values below use odOutput's keys. Both calls pass the same 306 and 412
                // arguments, so the two value lists are read over the same selection of fields.
                var formSpecialFieldValueList = permitSpecialFieldValueService.getPermitSpecialFieldValueList(permitAccountNo, permitCode, permitCcYy, permitSupSeqNo, supplementNbr, 306, 412, oldPermitMm);
                // Getting form are from copied permit             
                var oldFormSpecialFieldValueList = permitSpecialFieldValueService.getPermitSpecialFieldValueList(odOutput.AccountNbr, odOutput.PermitCode, odOutput.PermitYear, odOutput.SupplimentSeqNbr, odOutput.SuppNbr, 306, 412, odOutput.PermitMm);

                List<XElement> rulsetCollectionElements = new List<XElement>();
                // xmlValidationService serves the AMND_LISTING rules here and, inside rule 32, the
                // NON_TRAILER rule as well.
                var xmlValidationService = odowServiceLocator.GetSpecialConditionService();
                // Issuance data-validation rules for this permit code are narrowed to those with
                // reference code AMND_LISTING. Only these rules can produce amendment rows.
                rulsetCollectionElements.AddRange(xmlValidationService.GetRulsetCollectionByPermit(XmlCollectionElement.Issuance, ExecutionType.DataValidation, permitCode));

                // The order of the filtered rules is the order in which amendment rows are built,
                // numbered and shown in the amendment grid.
                rulsetCollectionElements = xmlValidationService.GetRulsetCollectionByRefCode(rulsetCollectionElements, "AMND_LISTING", null).ToList();
                // Rows built by the rule loop collect here and become the amendment grid's data
                // source. The list starts empty on each call.
                var formMcsPermitOdowCondDtoListAfterValidation = new List<McsPermitOdowCondDtoVo>();
                // oMcsPermitOdowCondDtoVo is given a new object for each emitted row, so no two
                // rows in the list share an instance.
                McsPermitOdowCondDtoVo oMcsPermitOdowCondDtoVo = null;
                bool isConditionChanged = false, isConditionEmpty = false;

                // Each AMND_LISTING rule yields at most one amendment row. Rule Id selects which
                // comparison runs: 29 is always emitted, 30 covers authorizing loads or authorized
                // movement, 31 validity dates, 32 length, 33 width, 34 height, 35 weight and 36
                // origin, destination and route. Any other Id is emitted only if an earlier step
                // left isConditionChanged true, which in this loop only the reset below prevents.
                foreach (var xElement in rulsetCollectionElements)
                {
                    // Both flags are reset for every rule so one rule's outcome never carries into
                    // the next rule's row.
                    isConditionEmpty = false;
                    isConditionChanged = false;
                    // The rule's Id selects the comparison below, and CodeList[0] and CodeList[1]
                    // hold the English and French templates. The Replace calls write back into
                    // these entries. Once a token has been replaced it is gone, so later Replace
                    // calls for it change nothing.
                    XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = xmlValidationService.XEelementToXMLGenericBussinessRuleVO(xElement, context);

                    // This pattern tests only whether the template text contains some <<#...#>>
                    // placeholder, optionally with extra leading #. It does not capture a name.
                    // Only the literal tokens <<#VAR#>>, <<#VAR1#>>, <<#VAR2#>> and <<#VAR3#>>
                    // below are actually replaced. The test is made on the English text
                    // (CodeList[0]), and the French text (CodeList[1]) is replaced on the
                    // assumption that it holds the same tokens.
                    string liconencepattern = "<<#*[\\s\\w\\d\\(\\)\\#\\-\\/]*#>>";
                    // Replace matches the whole token exactly and case-sensitively. A template
                    // holding <<#var#>> or <<# VAR #>> passes the placeholder test but stays
                    // unfilled.
                    string varString = "VAR";
                    string varString1 = "VAR1";
                    string varString2 = "VAR2";
                    string varString3 = "VAR3";

                    // Rule 29 is flagged as changed unconditionally. It is therefore listed on
                    // every amendment, but it is stored unapplied further down.
                    if (xMLGenericBussinessRuleVO.Id == 29)
                    {
                        // Rule 29 has no comparison of its own, and no branch below replaces
                        // anything in its text, so its templates are used as they stand.
                        isConditionChanged = true;
                    }

                    // For multi-load shipments, this pre-scan sets isConditionEmpty when any load
                    // is new or differs from its previous version in description, length, width,
                    // height or weight flags. When it is set, the per-load blocks for rules 30 and
                    // 32 to 35 list every load, not only the ones that changed in their own
                    // dimension. The scan stops at the first difference, because one is enough to
                    // set the flag.
                    if (StringUtil.equalsIgnoreCaseOr(shipmentType, "OPT-2", "OPT-3"))
                    {

                        // The pre-scan is repeated for every rule rather than run once, but it
                        // works on the same two charts each time. Only OPT-2 and OPT-3 shipments
                        // run it, so for every other type isConditionEmpty stays false.
                        foreach (var item in loadChartListNew)
                        {
                            // When the previous chart holds several rows with the same LoadId,
                            // only the first is compared.
                            var oldItem = loadChartListOld.Where(a => a.LoadId == item.LoadId).FirstOrDefault();
                            if (oldItem != null)
                            {
                                if (item.AuthorizingLoadDescE != oldItem.AuthorizingLoadDescE || item.AuthorizingLoadDescF != oldItem.AuthorizingLoadDescF)
                                {
                                    isConditionEmpty = true;
                                    break;
                                }

                                if (item.AllwdLength != oldItem.AllwdLength || item.LengthHtaOnly != oldItem.LengthHtaOnly)
                                {
                                    isConditionEmpty = true;
                                    break;
                                }

                                // Width counts as changed when either lane width or the HTA-only
                                // width flag differs, even if the larger width, which rule 33
                                // tests, stays the same. For example, two-lane 3.5 becoming 3.6
                                // with multi-lane 4.0 unchanged still sets the flag.
                                if (item.AllwdWidthTwoLane != oldItem.AllwdWidthTwoLane || item.AllwdWidthMultiLane != oldItem.AllwdWidthMultiLane || item.WidthHtaOnly != oldItem.WidthHtaOnly)
                                {
                                    isConditionEmpty = true;
                                    break;
                                }


                                if (item.AllwdHeight != oldItem.AllwdHeight || item.HeightHtaOnly != oldItem.HeightHtaOnly)
                                {
                                    isConditionEmpty = true;
                                    break;
                                }

                                // The four weight flags are compared as values here. Weight
                                // figures are compared only through their rendered texts in the
                                // else branch below.
                                if (item.WeightStdOnly != oldItem.WeightStdOnly || item.WeightHtaOnly != oldItem.WeightHtaOnly ||
                                    item.WeightSpcOnly != oldItem.WeightSpcOnly || item.WeightEnhOnly != oldItem.WeightEnhOnly)
                                {
                                    isConditionEmpty = true;
                                    break;
                                }
                                else
                                {
                                    string annualOutStd = string.Empty, annualOutStdF = string.Empty, annualOutHta = string.Empty, annualOutHtaF = string.Empty;
                                    // The new load's four texts are rendered for every load whose
                                    // flags all match. They are compared only when both versions
                                    // carry the special-weight flag.
                                    getWeightDescForAnnualProject(item, ref annualOutStd, ref annualOutStdF, ref annualOutHta, ref annualOutHtaF, context);

                                    // When the weight flags all match and both versions carry the
                                    // special-weight flag, the rendered weight texts are compared
                                    // as well. Identical texts move on to the next load without
                                    // setting the flag. Any textual difference counts as a change.
                                    if (oldItem != null && oldItem.WeightSpcOnly == Constants.YES && item.WeightSpcOnly == Constants.YES)
                                    {

                                        string annualOutStdSpc = string.Empty, annualOutStdFSpc = string.Empty, annualOutHtaSpc = string.Empty, annualOutHtaFSpc = string.Empty;
                                        getWeightDescForAnnualProject(oldItem, ref annualOutStdSpc, ref annualOutStdFSpc, ref annualOutHtaSpc, ref annualOutHtaFSpc, context);

                                        if (annualOutStd == annualOutStdSpc && annualOutStdF == annualOutStdFSpc && annualOutHta == annualOutHtaSpc && annualOutHtaF == annualOutHtaFSpc)
                                        {
                                            // continue moves on to the next load without setting
                                            // the flag. A load whose flags match but that lacks
                                            // the special-weight flag in either version also moves
                                            // on without setting it.
                                            continue;
                                        }
                                        else
                                        {
                                            isConditionEmpty = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A load with no LoadId match in the previous chart is treated as
                                // added, which always counts as a change.
                                isConditionEmpty = true;
                                break;
                            }
                        }
                    }

                    if (xMLGenericBussinessRuleVO.Id == 30)
                    {
                        // This Equals is case-sensitive, unlike the StringUtil checks used
                        // elsewhere, so only an exact match of the SVC category string takes this
                        // path.
                        if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC))
                        {
                            // For SVC permits, the authorized-movement text is split on the
                            // separator with empty entries dropped, and only the second piece is
                            // compared. A null or single-piece value compares as an empty string.
                            // For example, "X|Y" yields "Y", assuming the separator is '|'.
                            var odsOriginalAuthMvmt = odSupplementDto.AuthMvmtE != null ? odSupplementDto.AuthMvmtE.Split(new char[] { ODOWConstants.Seperator }, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
                            // The French text is split the same way, and each language is compared
                            // on its own.
                            var odsOriginalAuthMvmtF = odSupplementDto.AuthMvmtF != null ? odSupplementDto.AuthMvmtF.Split(new char[] { ODOWConstants.Seperator }, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };

                            // RemoveEmptyEntries also drops empty pieces before the second one, so
                            // a value that starts with the separator has one piece fewer. With
                            // separator s, for example, "AsBsC" gives B, but "sB" gives a single
                            // piece and compares as an empty string.
                            var odsOriginalAuthMvmtVal = odsOriginalAuthMvmt.Count() > 1 ? odsOriginalAuthMvmt[1] : string.Empty;
                            var odsOriginalAuthMvmtValF = odsOriginalAuthMvmtF.Count() > 1 ? odsOriginalAuthMvmtF[1] : string.Empty;

                            // The same arrays are reused for the previous supplement's text, read
                            // from odOutput instead of odSupplementDto.
                            odsOriginalAuthMvmt = odOutput.AuthMvmtE != null ? odOutput.AuthMvmtE.Split(new char[] { ODOWConstants.Seperator }, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
                            odsOriginalAuthMvmtF = odOutput.AuthMvmtF != null ? odOutput.AuthMvmtF.Split(new char[] { ODOWConstants.Seperator }, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };

                            var odoOriginalAuthMvmtVal = odsOriginalAuthMvmt.Count() > 1 ? odsOriginalAuthMvmt[1] : string.Empty;
                            var odoOriginalAuthMvmtFVal = odsOriginalAuthMvmtF.Count() > 1 ? odsOriginalAuthMvmtF[1] : string.Empty;


                            // A change in either language is enough to go on to the placeholder
                            // test.
                            if (odsOriginalAuthMvmtVal != odoOriginalAuthMvmtVal ||
                                odsOriginalAuthMvmtValF != odoOriginalAuthMvmtFVal)
                            {
                                // The new movement values are substituted only when the template
                                // contains a placeholder. Otherwise the rule is not flagged by
                                // this check.
                                if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    // Only the new supplement's second piece is substituted. The
                                    // previous value is used only for the comparison.
                                    xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", odsOriginalAuthMvmtVal);
                                    xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", odsOriginalAuthMvmtValF);
                                    isConditionChanged = true;
                                }
                            }
                        }

                        // The load-chart check runs after the SVC check, so for an SVC permit with
                        // a multi-load shipment both checks run on the same templates.
                        if (StringUtil.equalsIgnoreCaseOr(shipmentType, "OPT-2", "OPT-3"))
                        {
                            string allAuthLoadDescE = string.Empty, allAuthLoadDescF = string.Empty;
                            // Character code 65 is 'A'. Each listed load gets the next letter, so
                            // the output reads "A) desc B) desc". Letters are only consumed by
                            // loads that are actually listed, so the lettering has no gaps.
                            int ascii = 65;
                            foreach (var item in loadChartListNew)
                            {
                                // isConditionChanged is reset for each load so that each load is
                                // judged on its own difference. Whether the rule is finally
                                // emitted is decided after the loop, by whether any text was
                                // gathered.
                                isConditionChanged = false;
                                // Each rule repeats the LoadId pairing itself, because the
                                // pre-scan keeps only a yes-or-no result and not which loads
                                // differed.
                                var oldItem = loadChartListOld.Where(a => a.LoadId == item.LoadId).FirstOrDefault();
                                if (oldItem != null)
                                {
                                    if (item.AuthorizingLoadDescE != oldItem.AuthorizingLoadDescE || item.AuthorizingLoadDescF != oldItem.AuthorizingLoadDescF)
                                    {
                                        isConditionChanged = true;
                                    }
                                }
                                else
                                {
                                    isConditionChanged = true;
                                }

                                // An added load or a changed description also sets
                                // isConditionEmpty in the pre-scan. So for this rule, in practice,
                                // either every load in the new chart is listed or none is. The
                                // same holds for the length, width and height checks of rules 32
                                // to 34, whose per-load tests are also covered by the pre-scan.
                                if ((isConditionChanged || isConditionEmpty) && Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    // ascii++ appears only on the French line, so a load gets the
                                    // same letter in both languages, and the next listed load gets
                                    // the next letter. With more than 26 listed loads the codes
                                    // run past Z into '[' and the characters after it.
                                    allAuthLoadDescE += Convert.ToChar(ascii).ToString() + ") " + item.AuthorizingLoadDescE + " ";
                                    allAuthLoadDescF += Convert.ToChar(ascii++).ToString() + ") " + item.AuthorizingLoadDescF + " ";
                                }
                            }

                            // The text is trimmed before checking, so a list made only of blank
                            // descriptions does not count as a change.
                            if (allAuthLoadDescE.Trim().Length > 0)
                            {
                                // Replace fills every occurrence of <<#VAR#>>. The list's trailing
                                // space stays in the text, because only spaces at the two ends of
                                // the whole template are trimmed when the row is built.
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthLoadDescE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthLoadDescF);
                                isConditionChanged = true;
                            }

                        }
                        else if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-1"))
                        {
                            string loadDetail = string.Empty;
                            string loadDetailF = string.Empty;
                            // For a single load, the full load descriptions of both versions are
                            // built and compared. The template is filled only when the text
                            // differs. Any "<br>" markup from the helper becomes a newline for the
                            // condition text.
                            if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                            {
                                string loadDescE = string.Empty;
                                string loadDescF = string.Empty;

                                // getLoadDescForSingle fills the two descriptions through its ref
                                // arguments, from a chart together with a dimension record. Here
                                // each version is paired with its own chart and its own record.
                                getLoadDescForSingle(loadChartListNew, loadDimVo, ref loadDescE, ref loadDescF, context);

                                string loadDescEOld = string.Empty;
                                string loadDescFOld = string.Empty;

                                getLoadDescForSingle(loadChartListOld, loadDimVoOldDto, ref loadDescEOld, ref loadDescFOld, context);

                                if (loadDescE != loadDescEOld || loadDescF != loadDescFOld)
                                {
                                    // The "<br>" conversion happens after the comparison, so the
                                    // comparison uses the helper's raw output.
                                    loadDetail = loadDescE.Replace("<br>", "\n");
                                    loadDetailF = loadDescF.Replace("<br>", "\n");
                                    xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", loadDetail);
                                    xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", loadDetailF);
                                    // When the descriptions match, or the template has no
                                    // placeholder, the rule stays unflagged for OPT-1 and no row
                                    // is emitted.
                                    isConditionChanged = true;
                                }
                            }
                        }

                    }

                    // Rule 31 reads only permit and permitHistOld, so neither the load charts nor
                    // the dimension records affect it.
                    if (xMLGenericBussinessRuleVO.Id == 31)
                    {
                        if (!StringUtil.equalsIgnoreCase(shipmentType, "OPT-1"))
                        {
                            // Validity dates are compared by calendar date only, so a change in
                            // time of day alone is not an amendment. This is done for every
                            // shipment type except OPT-1.
                            if (permit.PermitEffDT.Date != permitHistOld.PermitEffDT.Date
                                || permit.PermitExpDT.Date != permitHistOld.PermitExpDT.Date)
                            {
                                if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    // The English text joins the dates with "to" and the French
                                    // text with "à". For example, an effective date and an expiry
                                    // date format as "<eff> to <exp>".
                                    string loadDetail = StringUtil.DateToString(permit.PermitEffDT) + " to " + StringUtil.DateToString(permit.PermitExpDT);
                                    string loadDetailF = StringUtil.DateToString(permit.PermitEffDT) + " à " + StringUtil.DateToString(permit.PermitExpDT);
                                    // The substituted text always shows the new permit's dates.
                                    // The previous dates are used only to detect the change.
                                    xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", loadDetail);
                                    xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", loadDetailF);
                                }
                                // The rule is flagged on any date change, even when the template
                                // has no placeholder to fill.
                                isConditionChanged = true;
                            }
                        }
                    }

                    // Rule 32 reads the allowed length of each load for OPT-2 and OPT-3, and the
                    // overall length on the dimension record for OPT-1. It is dropped for any
                    // other shipment type.
                    if (xMLGenericBussinessRuleVO.Id == 32)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(shipmentType, "OPT-2", "OPT-3"))
                        {

                            string allAuthLoadDescE = string.Empty, allAuthLoadDescF = string.Empty;
                            int ascii = 65;
                            foreach (var item in loadChartListNew)
                            {
                                isConditionChanged = false;
                                // As in rule 30, a load is marked when it is added or when its
                                // allowed length or HTA-only length flag changed. The pre-scan
                                // flag can list it anyway.
                                var oldItem = loadChartListOld.Where(a => a.LoadId == item.LoadId).FirstOrDefault();
                                if (oldItem != null)
                                {
                                    if (item.AllwdLength != oldItem.AllwdLength || item.LengthHtaOnly != oldItem.LengthHtaOnly)
                                    {
                                        isConditionChanged = true;
                                    }
                                }
                                else
                                {
                                    isConditionChanged = true;
                                }

                                if ((isConditionChanged || isConditionEmpty) && Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    string allLengthE = string.Empty, allLengthF = string.Empty;

                                    // The allowed length is shown as the HTA marker when the load
                                    // is HTA-only or within the threshold. Otherwise it is shown
                                    // in metres.
                                    decimal htaLength = item.AllwdLength;
                                    // htaLengthSingle starts at 0.00, but one of the two branches
                                    // below always overwrites it before it is used.
                                    decimal htaLengthSingle = 0.00M;
                                    // The LOADDESC "O" description is fetched again for every
                                    // listed load. Only its TableE text is used, compared with the
                                    // load's English category.
                                    var vehicleCategory = GenServiceFactory.getCodeTableService().getCodeTableDesc("LOADDESC", "O");

                                    // Mobile cranes, road-building machines, self-propelled
                                    // vehicles, empty boom trucks and "OTHER" loads on annual
                                    // permits use the single-operate length threshold. So do
                                    // project-permit loads whose category matches the LOADDESC "O"
                                    // description. All other loads use HTA_LENGTH.
                                    if ((StringUtil.equalsIgnoreCaseOr(item.LoadCategoryEn, "MOBILE CRANES", "ROAD BUILDING MACHINES", "SELF-PROPELLED VEHICLE") ||
                                       StringUtil.equalsIgnoreCaseOr(item.ALoadType, "EMPTY BOOM TRUCK", "OTHER")) && StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL)
                                       || (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.PROJECT) && StringUtil.equalsIgnoreCase(item.LoadCategoryEn, vehicleCategory.TableE)))
                                    {
                                        // && binds tighter than ||, so the annual test applies
                                        // only to the group of categories and load types before
                                        // it, and the project test stands alone. For example, a
                                        // mobile crane on a project permit whose category does not
                                        // match the LOADDESC text uses HTA_LENGTH.
                                        htaLengthSingle = Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE);
                                    }
                                    else
                                    {
                                        htaLengthSingle = Convert.ToDecimal(ODOWSettings.HTA_LENGTH);
                                    }

                                    // Lengths equal to the threshold count as within HTA. For
                                    // example, with a threshold of 25 a length of 25 shows the HTA
                                    // marker, while 25.5 shows "25.5 m".
                                    if (item.LengthHtaOnly == Constants.YES || htaLength <= htaLengthSingle)
                                    {
                                        allLengthE = ODOWConstants.AnnualPermitValue.PER_HTA;
                                        allLengthF = ODOWConstants.AnnualPermitValue.PER_HTA_F;
                                    }
                                    else
                                    {
                                        // decimal.ToString uses the current culture and keeps the
                                        // value's scale. For example, 30.50 is shown as "30.50 m
                                        // ", or as "30,50 m " under a comma-decimal culture. The
                                        // English and French texts use the same formatting.
                                        allLengthE = item.AllwdLength.ToString() + " m ";
                                        allLengthF = item.AllwdLength.ToString() + " m ";
                                    }

                                    allAuthLoadDescE += Convert.ToChar(ascii).ToString() + ") " + allLengthE + " ";
                                    allAuthLoadDescF += Convert.ToChar(ascii++).ToString() + ") " + allLengthF + " ";
                                }
                            }

                            // Each listed load adds at least its letter and ") ", so the text is
                            // non-empty exactly when at least one load was listed.
                            if (allAuthLoadDescE.Length > 0)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthLoadDescE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthLoadDescF);
                                isConditionChanged = true;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-1"))
                        {
                            string allAuthLenE = string.Empty;
                            string allAuthLenF = string.Empty;
                            // This branch reads fields of both loadDimVo and loadDimVoOldDto
                            // directly, so both dimension records are needed for an OPT-1
                            // shipment. Here the new record's axles are read.
                            List<PermitAxleWgtDtoVo> axleDto = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDimVo.AxleUid);

                            List<XElement> rulesetElemenst = new List<XElement>();
                            rulesetElemenst.AddRange(xmlValidationService.GetRulsetCollection(XmlCollectionElement.Issuance, ExecutionType.DataValidation, 0));
                            rulesetElemenst = xmlValidationService.GetRulsetCollectionByRefCode(rulesetElemenst, "NON_TRAILER", null).ToList();
                            // Only the first NON_TRAILER rule found is used. Its CodeList is the
                            // set of equipment types that leave nonTrailer false.
                            XMLGenericBussinessRuleVO xmlGenericBusinessRuleNonTrailervo = xmlValidationService.XEelementToXMLGenericBussinessRuleVO(rulesetElemenst.FirstOrDefault(), context);

                            bool nonTrailer = false;
                            // Axles after the power unit's axles are checked against the
                            // NON_TRAILER rule's code list. Any equipment type that is not in that
                            // list sets nonTrailer. The scan starts at the first load's
                            // NbrOfAxlePwrUnit, so a power unit that has all the axles leaves
                            // nonTrailer false.
                            for (int i = loadChartListNew[0].NbrOfAxlePwrUnit; i < axleDto.Count(); i++)
                            {
                                if (!xmlGenericBusinessRuleNonTrailervo.CodeList.Contains(axleDto[i].EquipType))
                                {
                                    nonTrailer = true;
                                    break;
                                }
                            }

                            // An "O" load description with no non-trailer axle uses the
                            // single-operate length threshold. Every other case uses HTA_LENGTH
                            // converted to an integer.
                            if (loadDimVo.LdDesc == "O" && !nonTrailer)
                            {
                                // With a single-operate threshold of 25, for example, an overall
                                // length of 24 gives the HTA marker and 27.5 gives "27.5 m".
                                // Unlike the per-load texts, this text has no trailing space.
                                allAuthLenE = loadDimVo.OverAllLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVo.OverAllLength + " m";
                                allAuthLenF = loadDimVo.OverAllLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVo.OverAllLength + " m";
                            }
                            else
                            {
                                // Here HTA_LENGTH goes through Convert.ToInt32 rather than
                                // Convert.ToDecimal, and the int is widened to decimal for the
                                // comparison with the overall length.
                                allAuthLenE = loadDimVo.OverAllLength <= Convert.ToInt32(ODOWSettings.HTA_LENGTH) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVo.OverAllLength + " m";
                                allAuthLenF = loadDimVo.OverAllLength <= Convert.ToInt32(ODOWSettings.HTA_LENGTH) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVo.OverAllLength + " m";
                            }

                            string allAuthLenEOld = string.Empty;
                            string allAuthLenFOld = string.Empty;
                            // The previous length text is built the same way from the previous
                            // axle record, but it reuses the new chart's power-unit axle count and
                            // the new LdDesc. Only the overall length and the axle list vary
                            // between the two passes.
                            axleDto = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDimVoOldDto.AxleUid);
                            rulesetElemenst = new List<XElement>();
                            rulesetElemenst.AddRange(xmlValidationService.GetRulsetCollection(XmlCollectionElement.Issuance, ExecutionType.DataValidation, 0));
                            rulesetElemenst = xmlValidationService.GetRulsetCollectionByRefCode(rulesetElemenst, "NON_TRAILER", null).ToList();
                            xmlGenericBusinessRuleNonTrailervo = xmlValidationService.XEelementToXMLGenericBussinessRuleVO(rulesetElemenst.FirstOrDefault(), context);

                            nonTrailer = false;
                            for (int i = loadChartListNew[0].NbrOfAxlePwrUnit; i < axleDto.Count(); i++)
                            {
                                if (!xmlGenericBusinessRuleNonTrailervo.CodeList.Contains(axleDto[i].EquipType))
                                {
                                    nonTrailer = true;
                                    break;
                                }
                            }

                            if (loadDimVo.LdDesc == "O" && !nonTrailer)
                            {
                                allAuthLenEOld = loadDimVoOldDto.OverAllLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVoOldDto.OverAllLength + " m";
                                allAuthLenFOld = loadDimVoOldDto.OverAllLength <= Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVoOldDto.OverAllLength + " m";
                            }
                            else
                            {
                                allAuthLenEOld = loadDimVoOldDto.OverAllLength <= Convert.ToInt32(ODOWSettings.HTA_LENGTH) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVoOldDto.OverAllLength + " m";
                                allAuthLenFOld = loadDimVoOldDto.OverAllLength <= Convert.ToInt32(ODOWSettings.HTA_LENGTH) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVoOldDto.OverAllLength + " m";

                            }
                            // The rule is emitted only when the English length text differs. The
                            // French text follows the same thresholds, so it is never compared on
                            // its own.
                            if (allAuthLenE != allAuthLenEOld)
                            {
                                // Both templates take the new length texts. The previous texts are
                                // used only for the comparison.
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthLenE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthLenF);
                                isConditionChanged = true;
                            }
                        }
                        else
                        {
                            // For other shipment types the flag is cleared, so rule 32 is never
                            // emitted for them.
                            isConditionChanged = false;
                        }
                    }

                    // Rule 33 has the same structure as rule 32, with the lane widths and the
                    // HTA-only width flag in place of length.
                    if (xMLGenericBussinessRuleVO.Id == 33)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(shipmentType, "OPT-2", "OPT-3"))
                        {

                            string allAuthLoadDescE = string.Empty, allAuthLoadDescF = string.Empty;
                            int ascii = 65;
                            foreach (var item in loadChartListNew)
                            {
                                isConditionChanged = false;
                                var oldItem = loadChartListOld.Where(a => a.LoadId == item.LoadId).FirstOrDefault();
                                if (oldItem != null)
                                {
                                    if (item.AllwdWidthTwoLane != oldItem.AllwdWidthTwoLane || item.AllwdWidthMultiLane != oldItem.AllwdWidthMultiLane || item.WidthHtaOnly != oldItem.WidthHtaOnly)
                                    {
                                        isConditionChanged = true;
                                    }
                                }
                                else
                                {
                                    isConditionChanged = true;
                                }
                                if ((isConditionChanged || isConditionEmpty) && Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    // maxAllWidth only chooses between the HTA marker and the
                                    // figures. The figures printed below are the lane widths
                                    // themselves, not the maximum.
                                    string allWidthE = string.Empty, allWidthF = string.Empty;
                                    decimal maxAllWidth;
                                    maxAllWidth = 0;

                                    // The larger of the two-lane and multi-lane widths is tested
                                    // against the HTA width. For example, with 3.5 two-lane and
                                    // 4.0 multi-lane, 4.0 is tested.
                                    if (item.AllwdWidthMultiLane > item.AllwdWidthTwoLane)
                                    {
                                        maxAllWidth = item.AllwdWidthMultiLane;
                                    }
                                    else
                                    {
                                        // When the two widths are equal, the two-lane value is
                                        // taken, which is the same number.
                                        maxAllWidth = item.AllwdWidthTwoLane;

                                    }


                                    // With a threshold of 2.6, for example, a load with 2.6
                                    // two-lane and 2.5 multi-lane shows the HTA marker, while 3.0
                                    // and 2.5 goes on to the figures.
                                    if (item.WidthHtaOnly == Constants.YES || maxAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH))
                                    {
                                        allWidthE = ODOWConstants.AnnualPermitValue.PER_HTA;
                                        allWidthF = ODOWConstants.AnnualPermitValue.PER_HTA_F;
                                    }
                                    else if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-2"))
                                    {
                                        // OPT-2 prints both lane widths after their labels, with
                                        // "&nbsp;" in the labels turned into plain spaces. This
                                        // gives, for example, two-lane label, "3.5 m ", multi-lane
                                        // label, "4.0 m ".
                                        allWidthE = ODOWConstants.AnnualPermitValue.TWO_LANE.Replace("&nbsp;", " ")
                                            + item.AllwdWidthTwoLane.ToString() + " m " +
                                            ODOWConstants.AnnualPermitValue.MULTI_LANE.Replace("&nbsp;", " ")
                                            + item.AllwdWidthMultiLane.ToString() + " m ";
                                        allWidthF =
                                            ODOWConstants.AnnualPermitValue.TWO_LANE_F.Replace("&nbsp;", " ")
                                             + item.AllwdWidthTwoLane.ToString() + " m " +
                                            ODOWConstants.AnnualPermitValue.MULTI_LANE_F.Replace("&nbsp;", " ")
                                            + item.AllwdWidthMultiLane.ToString() + " m ";
                                    }
                                    else
                                    {
                                        // OPT-3 prints only the two-lane width, even when the
                                        // multi-lane width is larger and was the one tested above.
                                        allWidthE = item.AllwdWidthTwoLane.ToString() + " m ";
                                        allWidthF = item.AllwdWidthTwoLane.ToString() + " m ";
                                    }

                                    allAuthLoadDescE += Convert.ToChar(ascii).ToString() + ") " + allWidthE + " ";
                                    allAuthLoadDescF += Convert.ToChar(ascii++).ToString() + ") " + allWidthF + " ";
                                }
                            }

                            if (allAuthLoadDescE.Length > 0)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthLoadDescE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthLoadDescF);
                                isConditionChanged = true;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-1"))
                        {
                            string allWidthE = string.Empty, allWidthF = string.Empty;
                            // For single loads the overall width is compared against the HTA
                            // width, in both versions, using the same rendering. Only a change in
                            // the rendered text counts, so two widths that are both within HTA are
                            // treated as unchanged.
                            allWidthE = loadDimVo.OverAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVo.OverAllWidth + " m";
                            allWidthF = loadDimVo.OverAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVo.OverAllWidth + " m";

                            string allWidthEOld = loadDimVoOldDto.OverAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVoOldDto.OverAllWidth + " m";
                            string allWidthFOld = loadDimVoOldDto.OverAllWidth <= Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVoOldDto.OverAllWidth + " m";

                            // Only the English text decides, as with length. Old and new widths of
                            // 3.0 and 3.2, both above the threshold, give different texts and flag
                            // the rule. Widths of 2.0 and 2.4, both within it, give the same
                            // marker and do not.
                            if (allWidthE != allWidthEOld)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allWidthE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allWidthF);
                                isConditionChanged = true;
                            }
                        }
                        else
                        {
                            isConditionChanged = false;
                        }
                    }


                    // Rule 34 has the same structure as rule 32, with allowed height and the
                    // HTA-only height flag, and HTA_HEIGHT as the threshold.
                    if (xMLGenericBussinessRuleVO.Id == 34)
                    {

                        if (StringUtil.equalsIgnoreCaseOr(shipmentType, "OPT-2", "OPT-3"))
                        {

                            string allAuthLoadDescE = string.Empty, allAuthLoadDescF = string.Empty;
                            int ascii = 65;
                            foreach (var item in loadChartListNew)
                            {
                                isConditionChanged = false;
                                var oldItem = loadChartListOld.Where(a => a.LoadId == item.LoadId).FirstOrDefault();
                                if (oldItem != null)
                                {
                                    if (item.AllwdHeight != oldItem.AllwdHeight || item.HeightHtaOnly != oldItem.HeightHtaOnly)
                                    {
                                        isConditionChanged = true;
                                    }
                                }
                                else
                                {
                                    isConditionChanged = true;
                                }

                                if ((isConditionChanged || isConditionEmpty) && Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    string allHeightE = string.Empty, allHeightF = string.Empty;

                                    decimal htaHeight = item.AllwdHeight;

                                    // Height uses the same rule as length: HTA-only or at or below
                                    // HTA_HEIGHT shows the HTA marker, otherwise the value in
                                    // metres.
                                    if (item.HeightHtaOnly == Constants.YES || htaHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT))
                                    {
                                        allHeightE = ODOWConstants.AnnualPermitValue.PER_HTA;
                                        allHeightF = ODOWConstants.AnnualPermitValue.PER_HTA_F;
                                    }
                                    else
                                    {
                                        // The formatting depends on culture, as it does for
                                        // length. For example, 4.80 gives "4.80 m ".
                                        allHeightE = item.AllwdHeight.ToString() + " m ";
                                        allHeightF = item.AllwdHeight.ToString() + " m ";
                                    }
                                    allAuthLoadDescE += Convert.ToChar(ascii).ToString() + ") " + allHeightE + " ";
                                    allAuthLoadDescF += Convert.ToChar(ascii++).ToString() + ") " + allHeightF + " ";
                                }
                            }

                            if (allAuthLoadDescE.Length > 0)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthLoadDescE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthLoadDescF);
                                isConditionChanged = true;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-1"))
                        {
                            string allAuthHeightE = string.Empty, allAuthHeightF = string.Empty;

                            // The overall height of each version is rendered against HTA_HEIGHT.
                            // Only a change that alters the rendered text flags the rule, not
                            // every change in height.
                            allAuthHeightE = loadDimVo.OverAllHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVo.OverAllHeight + " m";
                            allAuthHeightF = loadDimVo.OverAllHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVo.OverAllHeight + " m";

                            string allAuthHeightEOld = loadDimVoOldDto.OverAllHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? ODOWConstants.AnnualPermitValue.PER_HTA : loadDimVoOldDto.OverAllHeight + " m";
                            string allAuthHeightFOld = loadDimVoOldDto.OverAllHeight <= Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? ODOWConstants.AnnualPermitValue.PER_HTA_F : loadDimVoOldDto.OverAllHeight + " m";

                            // Only the English text is compared, and both templates receive the
                            // new texts.
                            if (allAuthHeightE != allAuthHeightEOld)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthHeightE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthHeightF);
                                isConditionChanged = true;
                            }
                        }
                        else
                        {
                            // For other shipment types the flag is cleared, so rule 34 is never
                            // emitted for them.
                            isConditionChanged = false;
                        }
                    }

                    // Rule 35 lists weight texts. For OPT-2 and OPT-3 it uses the pre-scan flag
                    // and the four weight flags. For OPT-1 it compares weight texts built from
                    // each dimension record.
                    if (xMLGenericBussinessRuleVO.Id == 35)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(shipmentType, "OPT-2", "OPT-3"))
                        {

                            string allAuthLoadDescE = string.Empty, allAuthLoadDescF = string.Empty;
                            int ascii = 65;
                            foreach (var item in loadChartListNew)
                            {
                                isConditionChanged = false;

                                var oldItem = loadChartListOld.Where(a => a.LoadId == item.LoadId).FirstOrDefault();
                                if (oldItem != null)
                                {
                                    if (item.WeightStdOnly != oldItem.WeightStdOnly || item.WeightHtaOnly != oldItem.WeightHtaOnly ||
                                   item.WeightSpcOnly != oldItem.WeightSpcOnly || item.WeightEnhOnly != oldItem.WeightEnhOnly)
                                    {
                                        isConditionChanged = true;
                                    }
                                }
                                else
                                {
                                    isConditionChanged = true;
                                }
                                // A load is listed only if it has a reason (added, changed weight
                                // flags, or the pre-scan flag) and the English template has a
                                // placeholder.
                                if ((isConditionChanged || isConditionEmpty) && Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {

                                    string annualOutputStraight = string.Empty,
                                        annualoutputStraightF = string.Empty,
                                        annualOutputHta = string.Empty,
                                        annualOutputHtaF = string.Empty;

                                    // When the pre-scan found any difference, the weight text is
                                    // always listed. Otherwise, a load that carries the
                                    // special-weight flag in both versions and renders identical
                                    // weight texts is skipped, and it takes no letter.
                                    if (isConditionEmpty)
                                    {
                                        // With the pre-scan flag set, the new load's texts are
                                        // rendered and listed with no further check.
                                        getWeightDescForAnnualProject(item, ref annualOutputStraight, ref annualoutputStraightF, ref annualOutputHta, ref annualOutputHtaF, context);
                                    }
                                    else
                                    {
                                        getWeightDescForAnnualProject(item, ref annualOutputStraight, ref annualoutputStraightF, ref annualOutputHta, ref annualOutputHtaF, context);
                                        if (oldItem != null && oldItem.WeightSpcOnly == Constants.YES && item.WeightSpcOnly == Constants.YES)
                                        {
                                            string annualOutputStraightSpc = string.Empty, annualoutputStraightFSpc = string.Empty, annualOutputHtaSpc = string.Empty, annualOutputHtaFSpc = string.Empty;

                                            getWeightDescForAnnualProject(oldItem, ref annualOutputStraightSpc, ref annualoutputStraightFSpc, ref annualOutputHtaSpc, ref annualOutputHtaFSpc, context);

                                            if (annualOutputStraight == annualOutputStraightSpc && annualoutputStraightF == annualoutputStraightFSpc && annualOutputHta == annualOutputHtaSpc && annualOutputHtaF == annualOutputHtaFSpc)
                                            {
                                                continue;
                                            }
                                        }
                                    }

                                    // The straight and HTA weight texts are joined for each
                                    // letter, with "<br>" turned into newlines.
                                    allAuthLoadDescE += Convert.ToChar(ascii).ToString() + ") " + annualOutputStraight.Replace("<br>", "\n") + " " + annualOutputHta.Replace("<br>", "\n");
                                    allAuthLoadDescF += Convert.ToChar(ascii++).ToString() + ") " + annualoutputStraightF.Replace("<br>", "\n") + " " + annualOutputHtaF.Replace("<br>", "\n");
                                }
                            }

                            // As in the other per-load rules, the text is non-empty exactly when a
                            // load was listed, because each listed load adds its letter.
                            if (allAuthLoadDescE.Length > 0)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", allAuthLoadDescE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", allAuthLoadDescF);
                                isConditionChanged = true;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-1"))
                        {
                            // These two strings stay empty unless the template has a placeholder
                            // and the straight weight texts differ. Only then is the rule emitted
                            // for OPT-1.
                            string loadDescEng = string.Empty;
                            string loadDescFren = string.Empty;

                            if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                            {

                                string annualOutputStraight = string.Empty,
                                    annualoutputStraightF = string.Empty,
                                    annualOutputHta = string.Empty,
                                    annualOutputHtaF = string.Empty;

                                // getWeightDescForSingle fills the straight and HTA texts for both
                                // languages through its ref arguments, from a dimension record and
                                // a chart.
                                getWeightDescForSingle(loadDimVo, loadChartListNew, ref annualOutputStraight, ref annualoutputStraightF, ref annualOutputHta, ref annualOutputHtaF, context);

                                string annualOutputStraightOld = string.Empty,
                                    annualoutputStraightFOld = string.Empty,
                                    annualOutputHtaOld = string.Empty,
                                    annualOutputHtaFOld = string.Empty;

                                // The previous weight text is built from the previous
                                // load-dimension record together with the new load chart. Only the
                                // straight weight texts decide whether the rule is emitted.
                                getWeightDescForSingle(loadDimVoOldDto, loadChartListNew, ref annualOutputStraightOld, ref annualoutputStraightFOld, ref annualOutputHtaOld, ref annualOutputHtaFOld, context);

                                if (annualOutputStraight != annualOutputStraightOld || annualoutputStraightF != annualoutputStraightFOld)
                                {
                                    // The HTA texts are appended after the straight texts, even
                                    // though they played no part in the comparison.
                                    loadDescEng += annualOutputStraight.Replace("<br>", "\n") + " " + annualOutputHta.Replace("<br>", "\n");
                                    loadDescFren += annualoutputStraightF.Replace("<br>", "\n") + " " + annualOutputHtaF.Replace("<br>", "\n");
                                }
                            }
                            if (loadDescEng.Length > 0)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString + "#>>", loadDescEng);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString + "#>>", loadDescFren);
                                isConditionChanged = true;
                            }
                        }
                        else
                        {
                            // For other shipment types the flag is cleared, so rule 35 is never
                            // emitted for them.
                            isConditionChanged = false;
                        }
                    }

                    // Rule 36 checks three sources in turn: the route records, the first load's
                    // category for OPT-2, and the special fields for SVC permits. Each of them can
                    // fill VAR1 to VAR3.
                    if (xMLGenericBussinessRuleVO.Id == 36)
                    {

                        // Names ending in E and F are the English and French texts for the new
                        // supplement, and names with a 1 hold the previous supplement's values.
                        // All twelve start empty. For permits outside the SVC and OPT-2 paths they
                        // stay empty.
                        string originE = string.Empty, originF = string.Empty, destE = string.Empty,
                        destF = string.Empty, routeE = string.Empty, routeF = string.Empty,
                        origin1E = string.Empty, origin1F = string.Empty, dest1E = string.Empty,
                        dest1F = string.Empty, route1E = string.Empty, route1F = string.Empty;



                        // The route comparison runs only when both versions have a route record.
                        // Origin, destination and via stops are each compared exactly. When they
                        // differ, the new values go into VAR1, VAR2 and VAR3 in both languages
                        // unchanged.
                        if (routeDtoNew != null && routeDtoOld != null)
                        {
                            // The via stops are compared as whole strings, so any difference in
                            // their text counts, including a change in order or spacing. In C#, !=
                            // on strings accepts null, so a null on either side is compared like
                            // any other value.
                            string viaRouteStops = routeDtoNew.ViaRouteStops;
                            string viaRouteStops1 = routeDtoOld.ViaRouteStops;
                            if (routeDtoNew.Origin != routeDtoOld.Origin || routeDtoNew.Destination != routeDtoOld.Destination || viaRouteStops != viaRouteStops1)
                            {
                                if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {
                                    // Origin, destination and via stops go into both templates
                                    // unchanged, with no separate French text.
                                    xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString1 + "#>>", routeDtoNew.Origin);
                                    xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString1 + "#>>", routeDtoNew.Origin);

                                    xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString2 + "#>>", routeDtoNew.Destination);
                                    xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString2 + "#>>", routeDtoNew.Destination);

                                    xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString3 + "#>>", viaRouteStops);
                                    xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString3 + "#>>", viaRouteStops);
                                    isConditionChanged = true;
                                }
                            }
                        }

                        // Each Replace removes the token it fills. So the first block in this rule
                        // that fills VAR1 to VAR3 fixes their text, and a later block can still
                        // flag the rule but no longer changes those parts.
                        if (StringUtil.equalsIgnoreCase(shipmentType, "OPT-2"))
                        {
                            // For OPT-2, the destination wording follows the first load's category
                            // in each version. originE and origin1E are still empty at this point,
                            // so only the destination wording can trigger the replacement. These
                            // branches assume both charts have at least one row.
                            if (loadChartListNew[0].LoadCategory != loadChartListOld[0].LoadCategory)
                            {
                                if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                                {

                                    // The category is compared exactly and case-sensitively
                                    // against the two listed values. Any other category gets the
                                    // general destination wording.
                                    if (loadChartListNew[0].LoadCategory == "TOW TRUCKS")
                                    {
                                        destE = "The First Suitable Location Off The Highway";
                                        destF = "Le premier emplacement approprié de l'autoroute";
                                    }
                                    else if (loadChartListNew[0].LoadCategory == "RAIL EMERGENCY")
                                    {
                                        destE = "Derailment site & Return to Points in Elreria";
                                        destF = "Lieu du déraillement et de retour aux points de l'Elreria";
                                    }
                                    else
                                    {
                                        destE = "Points in Elreria";
                                        destF = "Points en Elreria";
                                    }


                                    // The previous chart's first row goes through the same
                                    // three-way choice. Two different categories that both map to
                                    // the general wording therefore give equal texts and do not
                                    // flag the rule.
                                    if (loadChartListOld[0].LoadCategory == "TOW TRUCKS")
                                    {
                                        dest1E = "The First Suitable Location Off The Highway";
                                        dest1F = "Le premier emplacement approprié de l'autoroute";
                                    }
                                    else if (loadChartListOld[0].LoadCategory == "RAIL EMERGENCY")
                                    {
                                        dest1E = "Derailment site & Return to Points in Elreria";
                                        dest1F = "Lieu du déraillement et de retour aux points de l'Elreria";
                                    }
                                    else
                                    {
                                        dest1E = "Points in Elreria";
                                        dest1F = "Points en Elreria";
                                    }


                                    if (originE != origin1E || destE != dest1E)
                                    {
                                        // The origin and via text come from fixed constants, and
                                        // only the destination varies with the load category.
                                        xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString1 + "#>>", ODOWConstants.AnnualPermitValue.ORIGIN_VALUE_E);
                                        xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString1 + "#>>", ODOWConstants.AnnualPermitValue.ORIGIN_VALUE_F);

                                        xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString2 + "#>>", destE);
                                        xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString2 + "#>>", destF);

                                        xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString3 + "#>>", ODOWConstants.AnnualPermitValue.VAI_KINGS_HIGHWAY_VALUE_E);
                                        xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString3 + "#>>", ODOWConstants.AnnualPermitValue.VAI_KINGS_HIGHWAY_VALUE_F);
                                        isConditionChanged = true;
                                    }


                                }
                            }
                        }

                        // The SVC lookups below only fill the twelve strings. The comparison after
                        // this block decides whether the rule is flagged and the tokens filled.
                        if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC))
                        {
                            // These three variables are shared by every field lookup in the branch
                            // that follows.
                            PermitSpecialFieldDto permitSpecialFieldDtoFilterd = null;
                            McsPermitSpecialFieldValueDto formSpecialFieldValueListFilterd = null;
                            McsPermitSpecialFieldValueDto oldFormSpecialFieldValueListFilterd = null;

                            // For SVC permits, origin, destination and route are assembled from
                            // the permit's special fields for the new and the previous supplement.
                            // The field names looked up depend on which configured comma-separated
                            // permit-code list contains the permit code. A permit code in none of
                            // the lists leaves all of these values empty.
                            if ((ODOWSettings.BusMountedBikeRacksSVC.Split(',').Contains(permitCode)) ||
                              (ODOWSettings.DoubleDeckerBusSVC.Split(',').Contains(permitCode)))

                            {
                                //Setting Origin Value                             
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Origin City")
                                                                                .FirstOrDefault();
                                // Each configured list in the test above is split on commas with
                                // no trimming. Contains on the resulting array is exact and
                                // case-sensitive, so a list "P1, P2" matches P1 but not P2. The
                                // groups are tested in order, and the first that contains the code
                                // is used.
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    // The current and previous values are both found by the same
                                    // SpecialFieldId, taken from a definition whose FieldName
                                    // matched exactly. FirstOrDefault takes the first such
                                    // definition and the first matching value.
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                                .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                                      .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    // English and French receive the same field value.
                                    originE = formSpecialFieldValueListFilterd.FieldValue;
                                    originF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    origin1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    origin1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                // Province or state has its own definition, and its values are
                                // looked up in the same pair of lists as the city.
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Origin Province/State")
                                                                                        .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                      .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                                      .FirstOrDefault();
                                }

                                // Province or state is appended after a comma only when it is
                                // non-blank. For example, "Toronto" with "ON" gives "Toronto, ON",
                                // and with a blank province stays "Toronto".
                                if (formSpecialFieldValueListFilterd != null && formSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    originE += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                    originF += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null && oldFormSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    origin1E += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                    origin1F += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                //Setting Destination Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Destination City")
                                                                                .FirstOrDefault();
                                // Destination is built the same way as origin: the city first,
                                // then the province or state after a comma when that part is
                                // non-blank.
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                              .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                              .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    destE = formSpecialFieldValueListFilterd.FieldValue;
                                    destF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    dest1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    dest1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Destination Province/State")
                                                                                 .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                     .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                     .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null && formSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    destE += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                    destF += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null && oldFormSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    dest1E += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                    dest1F += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                //Setting Route detail Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Route Details")
                                                                                .FirstOrDefault();
                                // Route details come from a single field, with nothing appended.
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    routeE = formSpecialFieldValueListFilterd.FieldValue;
                                    routeF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    route1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    route1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }
                            }
                            else if ((ODOWSettings.CarCarrierSVC.Split(',').Contains(permitCode)) ||
                                    (ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(permitCode)) ||
                                    (ODOWSettings.HamiltonSteelSVC.Split(',').Contains(permitCode)) ||
                                    (ODOWSettings.LongCombinationVehicleSVC.Split(',').Contains(permitCode)) ||
                                    (ODOWSettings.NoltaSVC.Split(',').Contains(permitCode)) ||
                                    (ODOWSettings.TpcsSVC.Split(',').Contains(permitCode)) ||
                                    (StringUtil.equalsIgnoreCase(permitCode, ODOWConstants.SVCPermitTypes.HIGH_PRODUCTIVITY_SAFE_9_AXLE)))
                            {
                                //Setting Origin Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Origin")
                                                                                .FirstOrDefault();
                                // In this group, origin, destination and route are each one field
                                // with no city or province parts joined.
                                // HIGH_PRODUCTIVITY_SAFE_9_AXLE also selects this group, matched
                                // case-insensitively, unlike the exact list checks before it.
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    originE = formSpecialFieldValueListFilterd.FieldValue;
                                    originF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    origin1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    origin1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                //Setting Destination Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Destination")
                                                                                 .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                   .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                   .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    destE = formSpecialFieldValueListFilterd.FieldValue;
                                    destF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    dest1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    dest1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                //Setting Route detail Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Route Details")
                                                                                 .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                              .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                              .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    routeE = formSpecialFieldValueListFilterd.FieldValue;
                                    routeF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    route1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    route1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                            }
                            else if (ODOWSettings.GenericSVC.Split(',').Contains(permitCode))
                            {
                                //Setting Origin Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Origin Street")
                                                                                .FirstOrDefault();
                                // The generic lists build origin and destination each from street,
                                // city and province or state. With non-blank parts S, C and P, the
                                // result is "S, C, P".
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    // The street value is the base text. City and province are
                                    // appended after it only when they are non-blank.
                                    originE = formSpecialFieldValueListFilterd.FieldValue;
                                    originF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    origin1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    origin1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Origin City")
                                                                                .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                                .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                                      .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null && formSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    originE += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                    originF += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null && oldFormSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    origin1E += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                    origin1F += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                }


                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Origin Province/State")
                                                                                        .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                      .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                                      .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null && formSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    originE += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                    originF += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null && oldFormSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    origin1E += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                    origin1F += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                //Setting Destination Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Destination Street")
                                                                                .FirstOrDefault();
                                // Destination street is the base text for the destination, and
                                // destination city and province are appended after it in the same
                                // way.
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                              .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                              .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    destE = formSpecialFieldValueListFilterd.FieldValue;
                                    destF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    dest1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    dest1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }


                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Destination City")
                                                                                .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                              .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                              .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null && formSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    destE += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                    destF += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null && oldFormSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    dest1E += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                    dest1F += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Destination Province/State")
                                                                                 .FirstOrDefault();
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                     .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                                                     .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null && formSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    destE += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                    destF += ", " + formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null && oldFormSpecialFieldValueListFilterd.FieldValue.Trim().Length > 0)
                                {
                                    dest1E += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                    dest1F += ", " + oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                                //Setting Route detail Value
                                permitSpecialFieldDtoFilterd = permitSpecialFieldDtoList.Where(a => a.FieldName == "Route Details")
                                                                                .FirstOrDefault();
                                // Route details are again a single field, read for both versions.
                                if (permitSpecialFieldDtoFilterd != null)
                                {
                                    formSpecialFieldValueListFilterd = formSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();

                                    oldFormSpecialFieldValueListFilterd = oldFormSpecialFieldValueList.Where(a => a.SpecialFieldId == permitSpecialFieldDtoFilterd.SpecialFieldId)
                                                             .FirstOrDefault();
                                }

                                if (formSpecialFieldValueListFilterd != null)
                                {
                                    routeE = formSpecialFieldValueListFilterd.FieldValue;
                                    routeF = formSpecialFieldValueListFilterd.FieldValue;
                                }

                                if (oldFormSpecialFieldValueListFilterd != null)
                                {
                                    route1E = oldFormSpecialFieldValueListFilterd.FieldValue;
                                    route1F = oldFormSpecialFieldValueListFilterd.FieldValue;
                                }

                            }

                        }

                        // to display From Origin-> Destination
                        if (originE.Trim() != origin1E.Trim()
                            || destE.Trim() != dest1E.Trim()
                            || routeE.Trim() != route1E.Trim()
                            )
                        {
                            // Trimmed texts decide whether anything changed, but the untrimmed new
                            // texts are substituted. When all six texts stay empty this check
                            // never flags the rule, and only the route records decide. For OPT-2
                            // the destination texts also reach this check, and if that block
                            // already filled the tokens these Replace calls change nothing.
                            if (Regex.Matches(xMLGenericBussinessRuleVO.CodeList[0], liconencepattern, RegexOptions.Multiline).Count > 0)
                            {
                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString1 + "#>>", originE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString1 + "#>>", originF);

                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString2 + "#>>", destE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString2 + "#>>", destF);

                                xMLGenericBussinessRuleVO.CodeList[0] = xMLGenericBussinessRuleVO.CodeList[0].Replace("<<#" + varString3 + "#>>", routeE);
                                xMLGenericBussinessRuleVO.CodeList[1] = xMLGenericBussinessRuleVO.CodeList[1].Replace("<<#" + varString3 + "#>>", routeF);
                                // The flag is set only when the English template still has a
                                // placeholder at this point.
                                isConditionChanged = true;
                            }
                        }
                    }

                    // The final text is trimmed in both languages. A rule whose placeholders were
                    // never filled keeps its raw <<#...#>> tokens if it was flagged.
                    if (isConditionChanged)
                    {
                        oMcsPermitOdowCondDtoVo = new McsPermitOdowCondDtoVo();
                        // The texts are taken after every branch has run, so they contain whatever
                        // this rule's checks substituted.
                        oMcsPermitOdowCondDtoVo.EnText = xMLGenericBussinessRuleVO.CodeList[0].Trim();
                        oMcsPermitOdowCondDtoVo.FrText = xMLGenericBussinessRuleVO.CodeList[1].Trim();

                        // Only rule 29 is stored with CondApplyF = NO. Every other emitted
                        // amendment condition is marked as applied.
                        if (xMLGenericBussinessRuleVO.Id == 29)
                        {
                            oMcsPermitOdowCondDtoVo.CondApplyF = Constants.NO;
                        }
                        else
                        {
                            oMcsPermitOdowCondDtoVo.CondApplyF = Constants.YES;
                        }

                        // Amendment conditions are stored under category "M". This is the same
                        // category that is split out of the earlier-supplement conditions at the
                        // top of the method, and that is excluded from the standard, non-standard
                        // and ad hoc grids.
                        oMcsPermitOdowCondDtoVo.Category = "M";
                        // RowSeqNbr is incremented before it is offset by the fixed-condition
                        // count, so numbering starts one past rowSeqNbr plus that count. For
                        // example, with rowSeqNbr 5 and nbrOfFixCondOnReport 3, the first
                        // amendment row gets 9, the next 10, and so on. rowSeqNbr is a by-value
                        // parameter, so the caller's counter is not advanced.
                        oMcsPermitOdowCondDtoVo.RowSeqNbr = ++rowSeqNbr + nbrOfFixCondOnReport;
                        // Rows are appended in rule order, so the row numbers rise in the order of
                        // the AMND_LISTING rules.
                        formMcsPermitOdowCondDtoListAfterValidation.Add(oMcsPermitOdowCondDtoVo);

                    }
                }
                // The amendment grid is rebound on every call, so it shows only the rows built in
                // this pass.
                gvAmendment.DataSource = formMcsPermitOdowCondDtoListAfterValidation;
                gvAmendment.DataBind();

            }
        }

    }
}
