/*
 * Evaluates XML-defined business rules against one permit supplement. The outcomes are sorted into
 * four lists that the caller owns: evaluator errors, head-office forwards, issuer forwards and
 * work-queue reason rows. Data comes from the load dimension, axle weights, bridge calculations,
 * the load chart, the carrier record and the route, and becomes named PermitRuleParamVo inputs.
 * These inputs are appended to one shared parameter list and then overwritten in place. The
 * sections always run in this order: per-row axle rules for OPT-1 or OPT-3, load category rules,
 * common rules, then road weight rules, so each later section evaluates against every input added
 * before it. Each rule element is parsed by XEelementToXMLEditBusinessRuleVO and judged by
 * ValidateXMLEditBusinessRuleVO; for amendments, a previous list built the same way decides
 * whether a violation is routed or approved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using static PermitGenUtil.Util.SpecConditionConstants;
using GenUtil.dto;
using System.Data.SqlClient;
using System.Xml.Schema;
using Newtonsoft.Json;
using PermitServiceLayer.Service;
using System.Data;
using GenUtil.Dto.Routing;
using GenServiceLayer.service;
using PermitUICOutbound.Service;
using GenUtil.Dto.Enterprise;

namespace PermitServiceLayer.Service.Impl{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {

        /// <summary>
        /// Runs the configured business rules against a permit supplement and records one
        /// work-queue reason per rule evaluation in mcsWorkQueueReasonsDtos, marked YES when
        /// violated and NO otherwise. Violations are routed to head office ("FH") or to the issuer
        /// ("FI"). When the supplement is an amendment, a violated reason whose rule inputs match
        /// the previous supplement is marked approved instead of being routed. In that case
        /// prevPermitRuleParamVoList, prevSuppDto and odPermitDtoPrev must be supplied.
        /// </summary>
        public void validateForwardXML(AppErrors Errors, AppErrors apperrorsForwardToHO, AppErrors appErrorsForwardToIssuer, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoList, ODSupplementDto odSupplementDto, out bool superLoadAutoIssuance, List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, bool isfromUploadCer, List<PermitRuleParamVo> prevPermitRuleParamVoList = null, ODSupplementDto prevSuppDto = null, ODPermitDto odPermitDtoPrev = null)
        {
            // Entry log. The matching exit log at the end runs only when no exception escapes,
            // because the catch block always rethrows.
            logger.debug("Entering SpecialConditionServiceImpl.validateForward()");
            // All the work, from the first lookup to the last rule evaluation, runs inside this
            // try. A failed service call, a Convert.ToDecimal parse error or a Max over an empty
            // axle list all reach the caller as the wrapping Exception built in the catch block.
            try
            {
                // This one DAO serves every bridge lookup in the call: the current and previous
                // axle sets in the OPT-1 branch, and each current and previous chart configuration
                // in the OPT-3 branch. Its result can be null, and every use checks for null
                // before reading NAgvwr.
                McsPermitBridgeCalcDao mcsPermitBridgeCalcDao = odowDaoFactory.getMcsPermitBridgeCalcDao();
                // This service turns raw axle weight rows into bridge formula summary and group
                // rows, always with true as the second argument. The raw rows themselves are
                // fetched through a separate getMcsPermitAxleWgtService call each time.
                McsPermitAxleWgtService mcsPermitAxleWgtService = odowServiceLocator.getMcsPermitAxleWgtService();
                // Supplement type "CPR" (compared case-insensitively) marks an amendment. Every
                // "previous" lookup and every effectiveness comparison below depends on this flag,
                // and prevSuppDto is dereferenced only when it is true.
                bool isVariance = StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR");
                // The out parameter is assigned before any work so it has a value on every path.
                // It becomes true only in the OPT-1 branch, when the load dimension is a super
                // load.
                superLoadAutoIssuance = false;
                // For a new application this stays an empty instance. The amendment-only reads of
                // its fields further down therefore see default values.
                McsPermitOdowLoadDimDto prevMcsPermitOdowLoadDimDto = new McsPermitOdowLoadDimDto();
                
                // For an amendment, prevSuppDto must be non-null at this point, because its LdUid
                // is read at once.
                if (isVariance)
                {
                    // This record is the source of the previous-side values in the OPT-1, OPT-3
                    // and road weight sections: its AxleUid, its LoadChartUid, its GroupWeight,
                    // and its VCE file number and weight type. The load category section and the
                    // OPT-1 common step fetch the previous load dimension again instead of using
                    // it.
                    prevMcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSuppDto.LdUid);
                }

                // The permit definition's PropertyValue selects which rule families run: OPT-1
                // runs the single-vehicle axle rules, OPT-3 runs the per-load-chart axle rules,
                // and OPT-2 runs only the load sub-category rules. The common rules run for every
                // option.
                CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr);
                // cdPermitDefinitionDto must be non-null, because PropertyValue is read directly.
                // Only PropertyValue is used, and it is tested again at the start of each later
                // section rather than being kept in a flag.
                if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-1"))
                {
                    // Gives this branch the axle set id, the code type, and the overall and load
                    // heights. Later sections fetch the same record again with their own calls.
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                    // The flag is settled here, before the IsSuperload input is built further
                    // down. That input copies YES or NO into its ParamValue when it is constructed
                    // and is not updated afterwards, so setting the flag later would not reach the
                    // rules.
                    if (mcsPermitOdowLoadDimDto.CodeType == ODOWConstants.CodeTypes.SUPER_LOAD)
                    {
                        superLoadAutoIssuance = true;
                    }

                    // Each rule input is created as a current/previous pair with the same
                    // ParamName. The rule evaluator and the effectiveness check both find inputs
                    // by name, so the two lists must use identical names.
                    PermitRuleParamVo AxleGroupVehicleWeightRatio = new PermitRuleParamVo() { ParamName = "AGVWR", DataType = "DECIMAL", ParamValue = "0" };
                    // Previous-side objects start at "0" and keep that value for any amendment
                    // input that is not filled below, for example AGVWR when the previous axle set
                    // has no bridge calculation. Two "0" strings compare as equal, so an input
                    // that is unfilled on both sides never counts as a change.
                    PermitRuleParamVo previousAxleGroupVehicleWeightRatio = new PermitRuleParamVo() { ParamName = "AGVWR", DataType = "DECIMAL", ParamValue = "0" };

                    // The DataType string travels with the value to the evaluator. The
                    // effectiveness comparison further down reads only ParamName and ParamValue.
                    PermitRuleParamVo noOfAxle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNoOfAxle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE", DataType = "DECIMAL", ParamValue = "0" };

                    // HTA width and height come from settings and are the same on both sides. They
                    // can therefore never count as a changed input.
                    PermitRuleParamVo htaWidth = new PermitRuleParamVo() { ParamName = "HTA_WIDTH", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_WIDTH };
                    PermitRuleParamVo previousHtaWidth = new PermitRuleParamVo() { ParamName = "HTA_WIDTH", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_WIDTH };

                    PermitRuleParamVo htaHeight = new PermitRuleParamVo() { ParamName = "HTA_HEIGHT", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_HEIGHT };
                    PermitRuleParamVo PreviousHtaHeight = new PermitRuleParamVo() { ParamName = "HTA_HEIGHT", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_HEIGHT };

                    // The per-row inputs hold "0" until the summary loop writes a row's values
                    // into them. After the loops end, these objects keep the values of the last
                    // row they were given. The common rules and road weight rules later in the
                    // method evaluate against this same list, so they see those leftover values.
                    PermitRuleParamVo noOfAxlePerVehicle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_VEHICLE", DataType = "INT", ParamValue = "0" };
                    PermitRuleParamVo previoousNoOfAxlePerVehicle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_VEHICLE", DataType = "INT", ParamValue = "0" };

                    PermitRuleParamVo normalBridgeFactor = new PermitRuleParamVo() { ParamName = "NormalBridgeFactor", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNormalBridgeFactor = new PermitRuleParamVo() { ParamName = "NormalBridgeFactor", DataType = "DECIMAL", ParamValue = "0" };

                    PermitRuleParamVo normalPvmntFactor = new PermitRuleParamVo() { ParamName = "NormalPvmntFactor", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNormalPvmntFactor = new PermitRuleParamVo() { ParamName = "NormalPvmntFactor", DataType = "DECIMAL", ParamValue = "0" };

                    // Group inputs are written only in the group loop. Like the summary inputs,
                    // they still hold the last group row's values when the later sections run.
                    PermitRuleParamVo noOfAxlePerGroup = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_GROUP", DataType = "INT", ParamValue = "0" };
                    PermitRuleParamVo previousNoOfAxlePerGroup = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_GROUP", DataType = "INT", ParamValue = "0" };

                    PermitRuleParamVo normaalGroupRatio = new PermitRuleParamVo() { ParamName = "NormalGroupRatio", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNormalGroupRatio = new PermitRuleParamVo() { ParamName = "NormalGroupRatio", DataType = "DECIMAL", ParamValue = "0" };

                    // Parameter names must match exactly, including spaces and letter case,
                    // because the effectiveness lookup compares names with the == operator. If a
                    // rule spells a name differently, it finds no previous input and the violation
                    // counts as changed.
                    PermitRuleParamVo overAllHeightMinusLoadHeight = new PermitRuleParamVo() { ParamName = "OVER ALL HEIGHT MINUS LOAD HEIGHT", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousOverAllHeightMinusLoadHeight = new PermitRuleParamVo() { ParamName = "OVER ALL HEIGHT MINUS LOAD HEIGHT", DataType = "DECIMAL", ParamValue = "0" };

                    // IsSuperload is added only to the current list. A rule that references it
                    // will always be treated as changed on an amendment, because no previous value
                    // exists to compare against.
                    PermitRuleParamVo issuperLoadAutoIssuance = new PermitRuleParamVo() { ParamName = "IsSuperload", DataType = "TEXT", ParamValue = superLoadAutoIssuance ? Constants.YES : Constants.NO };

                    // Raw axle weight rows for the current axle set. Their count becomes
                    // NO_OF_AXLE, and the same list is converted into summary rows and group rows
                    // below.
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVosCurrent = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                    // Can be null when no bridge calculation is stored for the axle set; that is
                    // why the AGVWR assignment below is guarded.
                    McsPermitBridgeCalcDto mcsPermitBridgeCalcDtoCurrent = mcsPermitBridgeCalcDao.getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);
                    // These are replaced only for amendments. Otherwise they stay empty and are
                    // never used in a comparison, because every comparison requires isVariance.
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVosPrev = new List<PermitAxleWgtDtoVo>();
                    McsPermitBridgeCalcDto mcsPermitBridgeCalcDtoPrev = new McsPermitBridgeCalcDto();
                    if (isVariance)
                    {
                        // The previous axle set is identified by the previous load dimension
                        // fetched at the top of the method.
                        permitAxleWgtDtoVosPrev = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(prevMcsPermitOdowLoadDimDto.AxleUid);
                        mcsPermitBridgeCalcDtoPrev = mcsPermitBridgeCalcDao.getBridgeCalcResultDto(prevMcsPermitOdowLoadDimDto.AxleUid);
                    }

                    // AGVWR stays "0" when no bridge calculation exists for the axle set.
                    if (mcsPermitBridgeCalcDtoCurrent != null)
                    {
                        AxleGroupVehicleWeightRatio.ParamValue = mcsPermitBridgeCalcDtoCurrent.NAgvwr.ToString();
                    }
                    // NO_OF_AXLE is the number of axle weight rows. For example, five axle rows
                    // give "5".
                    noOfAxle.ParamValue = permitAxleWgtDtoVosCurrent.Count().ToString();
                    // Clearance above the load. For example, an overall height of 4.60 and a load
                    // height of 3.85 give "0.75". LoadHeight is converted with Convert.ToDecimal,
                    // so a string that does not parse throws.
                    overAllHeightMinusLoadHeight.ParamValue = (mcsPermitOdowLoadDimDto.OverAllHeight - Convert.ToDecimal(mcsPermitOdowLoadDimDto.LoadHeight)).ToString();
                    // Copies the three whole-vehicle values onto the previous side. The per-row
                    // previous values are written later, inside the loops, only when a comparison
                    // actually needs them.
                    if (isVariance)
                    {

                        if (mcsPermitBridgeCalcDtoPrev != null)
                        {
                            previousAxleGroupVehicleWeightRatio.ParamValue = mcsPermitBridgeCalcDtoPrev.NAgvwr.ToString();
                        }
                        previousNoOfAxle.ParamValue = permitAxleWgtDtoVosPrev.Count().ToString();
                        // Same derivation as the current clearance, applied to the previous load
                        // dimension. For example, a previous result of "0.50" against a current
                        // "0.75" counts as a change for any rule that reads this input.
                        previousOverAllHeightMinusLoadHeight.ParamValue = (prevMcsPermitOdowLoadDimDto.OverAllHeight - Convert.ToDecimal(prevMcsPermitOdowLoadDimDto.LoadHeight)).ToString();
                    }

                    // The lists hold references to these objects. The loops below overwrite
                    // ParamValue on the same objects before each evaluation, so the evaluator
                    // always reads the values set for the row in hand.
                    permitRuleParamVoList.Add(AxleGroupVehicleWeightRatio);
                    // The order of these Add calls decides which object a lookup by name returns
                    // first. The names in this batch differ from every name this method adds in
                    // later sections, so each lookup by one of these names finds the object added
                    // here.
                    permitRuleParamVoList.Add(noOfAxle);
                    permitRuleParamVoList.Add(htaWidth);
                    permitRuleParamVoList.Add(htaHeight);
                    permitRuleParamVoList.Add(normalPvmntFactor);
                    permitRuleParamVoList.Add(noOfAxlePerVehicle);
                    permitRuleParamVoList.Add(normalBridgeFactor);
                    permitRuleParamVoList.Add(noOfAxlePerGroup);
                    permitRuleParamVoList.Add(normaalGroupRatio);
                    permitRuleParamVoList.Add(overAllHeightMinusLoadHeight);
                    permitRuleParamVoList.Add(issuperLoadAutoIssuance);
                    
                    // For an amendment, prevPermitRuleParamVoList must be non-null, because Add is
                    // called on it here and in every later section.
                    if (isVariance)
                    {
                        prevPermitRuleParamVoList.Add(previousAxleGroupVehicleWeightRatio);
                        prevPermitRuleParamVoList.Add(previousNoOfAxle);
                        prevPermitRuleParamVoList.Add(previousHtaWidth);
                        prevPermitRuleParamVoList.Add(PreviousHtaHeight);
                        prevPermitRuleParamVoList.Add(previousNormalPvmntFactor);
                        prevPermitRuleParamVoList.Add(previoousNoOfAxlePerVehicle);
                        prevPermitRuleParamVoList.Add(previousNormalBridgeFactor);
                        prevPermitRuleParamVoList.Add(previousNoOfAxlePerGroup);
                        prevPermitRuleParamVoList.Add(previousNormalGroupRatio);
                        prevPermitRuleParamVoList.Add(previousOverAllHeightMinusLoadHeight);
                    }


                    // Axle summary rows feed rules 28–32, and axle group rows feed rules 33–35.
                    // Each rule is evaluated once per row, so a vehicle with three summary rows
                    // produces three reason rows per rule.
                    List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryVoCurrent = mcsPermitAxleWgtService.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVosCurrent, true);
                    // Stays empty unless the supplement is an amendment.
                    List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryVosPrev = new List<BridgeFormulaAxleSummaryVo>();
                    
                    if (isVariance)
                    {
                        bridgeFormulaAxleSummaryVosPrev = mcsPermitAxleWgtService.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVosPrev, true);
                    }
                    

                    List<XElement> xelements = new List<XElement>();
                    // Each GetRulsetCollection call can add any number of elements. Every element
                    // gathered here is evaluated against every summary row, in the order the ids
                    // are requested.
                    xelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 28));
                    xelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 29));
                    xelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 30));
                    xelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 31));
                    xelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 32));

                    // Group rows are derived from the same raw axle weight rows as the summary
                    // rows, so both row lists describe the same axle set.
                    List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVoCurrent = mcsPermitAxleWgtService.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVosCurrent, true);
                    List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVosPrev = new List<BridgeFormulaAxleGroupVo>();
                    if (isVariance)
                    {
                        bridgeFormulaAxleGroupVosPrev = mcsPermitAxleWgtService.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVosPrev, true);
                    }

                    // Group rule elements are evaluated against group rows only, never against
                    // summary rows.
                    List<XElement> xelementsGroup = new List<XElement>();
                    xelementsGroup.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 33));
                    xelementsGroup.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 34));
                    xelementsGroup.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 35));

                    // All rules of a family are parsed once per XElement. The per-row loop then
                    // only swaps the row-specific inputs in place.
                    foreach (XElement xElement in xelements)
                    {
                        // The initial value is never read. Every evaluation assigns it through the
                        // out argument before the code below looks at it.
                        bool violated = false;
                        XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);
                        // If the axle set yields no summary rows, rules 28–32 produce no
                        // evaluation, no reason row and no routing.
                        for (int i = 0; i < bridgeFormulaAxleSummaryVoCurrent.Count; i++)
                        {
                            {
                                // These three inputs change per summary row. The other inputs keep
                                // the values set above for the whole vehicle.
                                normalPvmntFactor.ParamValue = bridgeFormulaAxleSummaryVoCurrent[i].NormalPvmntFactor.ToString();
                                noOfAxlePerVehicle.ParamValue = bridgeFormulaAxleSummaryVoCurrent[i].NoOfAxlePerVehicle.ToString();
                                normalBridgeFactor.ParamValue = bridgeFormulaAxleSummaryVoCurrent[i].NormalBridgeFactor.ToString();
                                // Errors receives whatever the evaluator returns on every
                                // evaluation, whether or not the rule was violated. Errors and the
                                // two routing lists are therefore filled independently of each
                                // other.
                                Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                // A reason row is appended on every evaluation, not once per rule.
                                // Duplicate English texts in the list are therefore expected.
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });

                                // Amendment check: the reason is routed only if some input the
                                // rule reads has changed since the previous supplement.
                                if (violated && isVariance)
                                {
                                    bool violatedEffectiveness = false;
                                    // Rows are paired with the previous supplement by index. When
                                    // the previous supplement has no row at this index, no
                                    // comparison runs, violatedEffectiveness stays false and the
                                    // reason is marked approved.
                                    if (bridgeFormulaAxleSummaryVosPrev.Count() >= i + 1)
                                    {
                                        // These writes go into the same objects held by
                                        // prevPermitRuleParamVoList, so the name lookups below see
                                        // previous row i. For example, if current row i has
                                        // NormalBridgeFactor "1.2" and previous row i has "1.0", a
                                        // violated rule that reads NormalBridgeFactor counts as
                                        // changed and is routed.
                                        previousNormalPvmntFactor.ParamValue = bridgeFormulaAxleSummaryVosPrev[i].NormalPvmntFactor.ToString();
                                        previoousNoOfAxlePerVehicle.ParamValue = bridgeFormulaAxleSummaryVosPrev[i].NoOfAxlePerVehicle.ToString();
                                        previousNormalBridgeFactor.ParamValue = bridgeFormulaAxleSummaryVosPrev[i].NormalBridgeFactor.ToString();
                                        // Collects every distinct ParamName referenced by any rule
                                        // in any rule group of this business rule. These are the
                                        // only inputs whose change matters.
                                        List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                        // The loop stops at the first changed or missing input. If
                                        // the rule references no inputs at all, paramNames is
                                        // empty, no change is found and the violation is approved.
                                        foreach (string paramName in paramNames)
                                        {
                                            // Lookups take the first entry with the name. Entries
                                            // added later under an existing name are never
                                            // compared.
                                            PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                            // previousParam is null when the name is absent from
                                            // the previous list. That is the case for IsSuperload,
                                            // and for any name that neither this method nor the
                                            // caller put into the previous list.
                                            PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                            // An input that has no previous counterpart counts as
                                            // changed, so the violation is routed.
                                            if (previousParam != null)
                                            {
                                                // Values are compared as strings,
                                                // case-insensitively. A numeric value formatted
                                                // differently, such as "5" versus "5.0", counts as a
                                                // change.
                                                if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                                {
                                                    // For example, a current AGVWR of "1.15" against a
                                                    // previous "1.15" leaves the flag false. A current
                                                    // NO_OF_AXLE of "5" against a previous "6" sets it
                                                    // and ends the loop.
                                                    violatedEffectiveness = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                violatedEffectiveness = true;
                                                break;
                                            }
                                        }
                                    }
                                    // This branch is reached either because every referenced input
                                    // matched or because the previous supplement had no summary
                                    // row at index i.
                                    if (!violatedEffectiveness)
                                    {
                                        // The approval is written to the last reason row whose
                                        // English text matches, found by message rather than by
                                        // position. LastOrDefault returning null here would
                                        // throw, but a row with this text was appended just above.
                                        mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).LastOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                    }
                                    else
                                    {
                                        // "FH" takes precedence over "FI". A violation goes to
                                        // exactly one destination, or to neither when the action
                                        // list has no forward code.
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            // What gets forwarded is the rule's Message, not the
                                            // English or French text stored on the reason row.
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            // The head-office list takes the plain message string.
                                            // The issuer list takes an AppError built with false
                                            // as its second argument.
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }
                                else if (violated)
                                {
                                    // A new application has nothing to compare against, so every
                                    // violation is routed and its reason row keeps YES.
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        apperrorsForwardToHO.addAppError(validationMessage);
                                    }
                                    else
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                    }
                                }
                            }


                        }                        

                    }
                    // Group rules go through the same steps as the summary loop (evaluate, record,
                    // compare on amendment, route), but they use group rows.
                    foreach (XElement xElement in xelementsGroup)
                    {
                        bool violated = false;
                        XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);
                        // If the axle set yields no group rows, rules 33–35 leave nothing in any
                        // of the output lists.
                        for (int i = 0; i < bridgeFormulaAxleGroupVoCurrent.Count; i++)
                        {
                            {
                                // Group rules read the axle count and the normal group ratio of
                                // the current axle group.
                                noOfAxlePerGroup.ParamValue = bridgeFormulaAxleGroupVoCurrent[i].NoOfAxle.ToString();
                                // Both group inputs are rewritten before each evaluation, so no
                                // value from an earlier group row reaches this evaluation.
                                normaalGroupRatio.ParamValue = bridgeFormulaAxleGroupVoCurrent[i].NAxleGroupRatio.ToString();
                                Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });
                                if (violated && isVariance)
                                {
                                    bool violatedEffectiveness = false;
                                    // Group rows are paired with the previous supplement's group
                                    // rows by index. For example, if the current set has three
                                    // groups and the previous set has two, a violation on the
                                    // third group is approved without any comparison.
                                    if (bridgeFormulaAxleGroupVosPrev.Count() >= i + 1)
                                    {
                                        // Writing into the previous group objects makes these
                                        // values visible to the name lookups just below, through
                                        // prevPermitRuleParamVoList.
                                        previousNoOfAxlePerGroup.ParamValue = bridgeFormulaAxleGroupVosPrev[i].NoOfAxle.ToString();
                                        previousNormalGroupRatio.ParamValue = bridgeFormulaAxleGroupVosPrev[i].NAxleGroupRatio.ToString();
                                        // Names are gathered from every rule in every rule group
                                        // of this business rule, so a change in an input read by
                                        // any group makes the violation count as changed.
                                        List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                        foreach (string paramName in paramNames)
                                        {
                                            PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                            PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                            if (previousParam != null)
                                            {
                                                if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                                {
                                                    violatedEffectiveness = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                violatedEffectiveness = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (!violatedEffectiveness)
                                    {
                                        // The approval replaces YES on the last reason row with
                                        // this English text. Nothing is appended between the two
                                        // steps, so that row is the one added for this group row.
                                        mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).LastOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                    }
                                    else
                                    {
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }
                                else if (violated)
                                {
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        apperrorsForwardToHO.addAppError(validationMessage);
                                    }
                                    else
                                       if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                    }
                                }
                            }
                        }
                    }
                }

                // OPT-3 permits carry several axle configurations through the load chart. The axle
                // rules (85–92) run once per chart configuration.
                if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-3"))
                {
                    // OPT-3 builds its own parameter objects, separate from the OPT-1 ones. It
                    // adds no clearance input and no IsSuperload input, so rules 85–92 find
                    // neither name among the inputs this branch adds.
                    PermitRuleParamVo AxleGroupVehicleWeightRatio = new PermitRuleParamVo() { ParamName = "AGVWR", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousAxleGroupVehicleWeightRatio = new PermitRuleParamVo() { ParamName = "AGVWR", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo noOfAxle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNoOfAxle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE", DataType = "DECIMAL", ParamValue = "0" };

                    PermitRuleParamVo htaWidth = new PermitRuleParamVo() { ParamName = "HTA_WIDTH", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_WIDTH };
                    PermitRuleParamVo htaHeight = new PermitRuleParamVo() { ParamName = "HTA_HEIGHT", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_HEIGHT };

                    PermitRuleParamVo noOfAxlePerVehicle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_VEHICLE", DataType = "INT", ParamValue = "0" };
                    PermitRuleParamVo normalBridgeFactor = new PermitRuleParamVo() { ParamName = "NormalBridgeFactor", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo normalPvmntFactor = new PermitRuleParamVo() { ParamName = "NormalPvmntFactor", DataType = "DECIMAL", ParamValue = "0" };

                    PermitRuleParamVo noOfAxlePerGroup = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_GROUP", DataType = "INT", ParamValue = "0" };
                    PermitRuleParamVo normaalGroupRatio = new PermitRuleParamVo() { ParamName = "NormalGroupRatio", DataType = "DECIMAL", ParamValue = "0" };

                    PermitRuleParamVo previousHtaWidth = new PermitRuleParamVo() { ParamName = "HTA_WIDTH", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_WIDTH };
                    PermitRuleParamVo previousHtaHeight = new PermitRuleParamVo() { ParamName = "HTA_HEIGHT", DataType = "DECIMAL", ParamValue = ODOWSettings.HTA_HEIGHT };
                    PermitRuleParamVo previousNoOfAxlePerVehicle = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_VEHICLE", DataType = "INT", ParamValue = "0" };
                    PermitRuleParamVo previousNormalBridgeFactor = new PermitRuleParamVo() { ParamName = "NormalBridgeFactor", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNormalPvmntFactor = new PermitRuleParamVo() { ParamName = "NormalPvmntFactor", DataType = "DECIMAL", ParamValue = "0" };
                    PermitRuleParamVo previousNoOfAxlePerGroup = new PermitRuleParamVo() { ParamName = "NO_OF_AXLE_PER_GROUP", DataType = "INT", ParamValue = "0" };
                    PermitRuleParamVo previousNormalGroupRatio = new PermitRuleParamVo() { ParamName = "NormalGroupRatio", DataType = "DECIMAL", ParamValue = "0" };

                    // As in OPT-1, the list holds these objects by reference. The chart loop and
                    // the row loops below overwrite their values before each evaluation.
                    permitRuleParamVoList.Add(AxleGroupVehicleWeightRatio);
                    permitRuleParamVoList.Add(noOfAxle);
                    permitRuleParamVoList.Add(htaWidth);
                    permitRuleParamVoList.Add(htaHeight);
                    permitRuleParamVoList.Add(normalPvmntFactor);
                    permitRuleParamVoList.Add(noOfAxlePerVehicle);
                    permitRuleParamVoList.Add(normalBridgeFactor);
                    permitRuleParamVoList.Add(noOfAxlePerGroup);
                    permitRuleParamVoList.Add(normaalGroupRatio);

                    if (isVariance)
                    {
                        // In this branch the previous list receives its own objects holding the
                        // previous values.
                        prevPermitRuleParamVoList.Add(previousAxleGroupVehicleWeightRatio);
                        prevPermitRuleParamVoList.Add(previousNoOfAxle);
                        prevPermitRuleParamVoList.Add(previousHtaWidth);
                        prevPermitRuleParamVoList.Add(previousHtaHeight);
                        prevPermitRuleParamVoList.Add(previousNormalPvmntFactor);
                        prevPermitRuleParamVoList.Add(previousNoOfAxlePerVehicle);
                        prevPermitRuleParamVoList.Add(previousNormalBridgeFactor);
                        prevPermitRuleParamVoList.Add(previousNoOfAxlePerGroup);
                        prevPermitRuleParamVoList.Add(previousNormalGroupRatio);
                    }

                    // In this branch the load dimension supplies only the load chart id. The axle
                    // sets come from the chart rows, not from the load dimension's own axle id.
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                    // Chart rows are fetched for the base jurisdiction, the session's permit code
                    // and sequence number, and the user's language preference.
                    List<PermitLoadChartValDtoVo> permitLoadChartValDtoVo = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                    // Only load chart rows flagged weight-specific-only contribute axle sets.
                    // Distinct keeps the first occurrence order, and current and previous sets are
                    // paired by that order.
                    List<int> permitLoadChartVos = permitLoadChartValDtoVo.Where(a => a.WeightSpcOnly == Constants.YES).Select(a => a.AxleUid).ToList().Distinct().ToList();
                    List<int> prevPermitLoadChartVos = new List<int>();
                    if (isVariance)
                    {
                        // The previous chart is looked up with the previous supplement's own
                        // permit code and definition sequence number, not the session's.
                        prevPermitLoadChartVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSuppDto.PermitCode, prevSuppDto.PermitDefSeqNbr, prevMcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref).Where(a => a.WeightSpcOnly == Constants.YES).Select(a => a.AxleUid).ToList().Distinct().ToList();
                    }

                    // For example, chart rows flagged YES with axle ids 12, 12 and 40 give the
                    // list 12, 40, so this loop runs twice. For an amendment whose previous chart
                    // yields only one id, the second configuration has no previous partner.
                    for (int i = 0; i < permitLoadChartVos.Count; i++)
                    {
                        // Raw axle weight rows for configuration i. Their count becomes NO_OF_AXLE
                        // for every rule evaluated in this pass.
                        List<PermitAxleWgtDtoVo> permitAxleWgtDtoVo = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(permitLoadChartVos[i]);
                        McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = mcsPermitBridgeCalcDao.getBridgeCalcResultDto(permitLoadChartVos[i]);
                        if (mcsPermitBridgeCalcDto != null)
                        {
                            AxleGroupVehicleWeightRatio.ParamValue = mcsPermitBridgeCalcDto.NAgvwr.ToString();
                        }
                        noOfAxle.ParamValue = permitAxleWgtDtoVo.Count().ToString();

                        // Previous AGVWR and axle count are filled only when the previous chart
                        // has a configuration at the same position.
                        if (isVariance && prevPermitLoadChartVos.Count >= i + 1)
                        {
                            // The previous configuration at the same chart position supplies the
                            // previous AGVWR and axle count.
                            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoForPrev = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(prevPermitLoadChartVos[i]);

                            McsPermitBridgeCalcDto mcsPermitBridgeCalcDtoForPrev = mcsPermitBridgeCalcDao.getBridgeCalcResultDto(prevPermitLoadChartVos[i]);
                            if (mcsPermitBridgeCalcDtoForPrev != null)
                            {
                                previousAxleGroupVehicleWeightRatio.ParamValue = mcsPermitBridgeCalcDtoForPrev.NAgvwr.ToString();
                            }
                            previousNoOfAxle.ParamValue = permitAxleWgtDtoVoForPrev.Count().ToString();

                        }

                        // Rule sets are fetched again for each chart configuration, because the
                        // summary and group rows differ per axle set.
                        List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryVo = mcsPermitAxleWgtService.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVo, true);
                        List<XElement> xelementsAxleSummary = new List<XElement>();
                        xelementsAxleSummary.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 85));
                        xelementsAxleSummary.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 86));
                        xelementsAxleSummary.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 87));
                        xelementsAxleSummary.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 88));
                        xelementsAxleSummary.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 89));


                        // Group rows come from the same raw rows as this configuration's summary
                        // rows.
                        List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupVo = mcsPermitAxleWgtService.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVo, true);
                        List<XElement> xelementsAxleGroup = new List<XElement>();
                        xelementsAxleGroup.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 90));
                        xelementsAxleGroup.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 91));
                        xelementsAxleGroup.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 92));

                        List<BridgeFormulaAxleSummaryVo> bridgeFormulaAxleSummaryPrev = new List<BridgeFormulaAxleSummaryVo>();

                        List<BridgeFormulaAxleGroupVo> bridgeFormulaAxleGroupoVoPrev = new List<BridgeFormulaAxleGroupVo>();
                        // The previous configuration's raw rows are fetched again here to build
                        // its summary and group rows. When the previous chart has no configuration
                        // at index i, both previous lists stay empty.
                        if (isVariance && prevPermitLoadChartVos.Count >= i + 1)
                        {
                            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoPrevSet = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(prevPermitLoadChartVos[i]);
                            bridgeFormulaAxleSummaryPrev = mcsPermitAxleWgtService.getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVoPrevSet, true);
                            bridgeFormulaAxleGroupoVoPrev = mcsPermitAxleWgtService.getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(permitAxleWgtDtoVoPrevSet, true);
                        }
                        
                        // Each rule element is evaluated once per summary row of every
                        // configuration. For example, two configurations with two and three
                        // summary rows and five rule elements give five times five, that is
                        // twenty-five, reason rows.
                        foreach (XElement xElement in xelementsAxleSummary)
                        {
                            bool violated = false;
                            XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);
                            for (int j = 0; j < bridgeFormulaAxleSummaryVo.Count; j++)
                            {
                                {
                                    // Only these three inputs change per row. AGVWR and NO_OF_AXLE
                                    // keep configuration i's values for the whole pass.
                                    normalPvmntFactor.ParamValue = bridgeFormulaAxleSummaryVo[j].NormalPvmntFactor.ToString();
                                    noOfAxlePerVehicle.ParamValue = bridgeFormulaAxleSummaryVo[j].NoOfAxlePerVehicle.ToString();
                                    normalBridgeFactor.ParamValue = bridgeFormulaAxleSummaryVo[j].NormalBridgeFactor.ToString();
                                    Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                    mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });


                                    if (violated && isVariance)
                                    {
                                        bool violatedEffectiveness = false;
                                        
                                     // Comparison needs a previous configuration at chart index i
                                     // and a previous row at axle index j. Otherwise the reason is
                                     // marked approved.
                                     if (prevPermitLoadChartVos.Count >= i + 1 && bridgeFormulaAxleSummaryPrev.Count >= j + 1)
                                        {
                                            // These assignments write into the previous parameter
                                            // objects.
                                            previousNormalPvmntFactor.ParamValue = bridgeFormulaAxleSummaryPrev[j].NormalPvmntFactor.ToString();
                                            previousNoOfAxlePerVehicle.ParamValue = bridgeFormulaAxleSummaryPrev[j].NoOfAxlePerVehicle.ToString();
                                            previousNormalBridgeFactor.ParamValue = bridgeFormulaAxleSummaryPrev[j].NormalBridgeFactor.ToString();


                                            List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                            foreach (string paramName in paramNames)
                                            {
                                                PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                                PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                                if (previousParam != null)
                                                {
                                                    if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                                    {
                                                        violatedEffectiveness = true;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    violatedEffectiveness = true;
                                                    break;
                                                }
                                            }

                                        }

                                        if (!violatedEffectiveness)
                                        {
                                            // The last reason row with this English text is the
                                            // one appended for row j just above, because nothing
                                            // is appended between the two steps.
                                            mcsWorkQueueReasonsDtos.Where(b => b.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).LastOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                        }
                                        else
                                        {
                                            if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                            {
                                                string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                                apperrorsForwardToHO.addAppError(validationMessage);
                                            }
                                            else
                                            if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                            {
                                                string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                                appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                            }
                                        }
                                    }
                                    else if (violated)
                                    {
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }

                            }

                        }
                        // Rules 90–92 run once per group row of configuration i, after all the
                        // summary rules for that configuration have run.
                        foreach (XElement xElement in xelementsAxleGroup)
                        {
                            bool violated = false;
                            XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);
                            for (int j = 0; j < bridgeFormulaAxleGroupVo.Count; j++)
                            {
                                {
                                    // Per-group inputs for rules 90–92, set before each
                                    // evaluation.
                                    noOfAxlePerGroup.ParamValue = bridgeFormulaAxleGroupVo[j].NoOfAxle.ToString();
                                    normaalGroupRatio.ParamValue = bridgeFormulaAxleGroupVo[j].NAxleGroupRatio.ToString();
                                    Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                    mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });
                                    if (violated && isVariance)
                                    {
                                        bool violatedEffectiveness = false;
                                        
                                        if (prevPermitLoadChartVos.Count >= i + 1 && bridgeFormulaAxleGroupoVoPrev.Count >= j + 1)
                                        {
                                            // These writes make the previous group values visible
                                            // to the name lookups below.
                                            previousNoOfAxlePerGroup.ParamValue = bridgeFormulaAxleGroupoVoPrev[j].NoOfAxle.ToString();
                                            previousNormalGroupRatio.ParamValue = bridgeFormulaAxleGroupoVoPrev[j].NAxleGroupRatio.ToString();
                                            List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                            foreach (string paramName in paramNames)
                                            {
                                                PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                                PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                                if (previousParam != null)
                                                {
                                                    if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                                    {
                                                        violatedEffectiveness = true;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    violatedEffectiveness = true;
                                                    break;
                                                }
                                            }

                                        }
                                        if (!violatedEffectiveness)
                                        {
                                            mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).LastOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                        }
                                        else
                                        {
                                            if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                            {
                                                string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                                apperrorsForwardToHO.addAppError(validationMessage);
                                            }
                                            else
                                            if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                            {
                                                string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                                appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                            }
                                        }
                                    }
                                    else if (violated)
                                    {
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Load classification inputs are always present in the current list, empty until a
                // load chart row fills them. Rules that read them on other paths see empty
                // strings.
                PermitRuleParamVo OTHER_PROPERTY = new PermitRuleParamVo() { ParamName = "LoadSubCategory", DataType = "TEXT", ParamValue = string.Empty };
                // The previous load inputs also start empty. They are filled only inside a
                // violated amendment evaluation, from the previous chart row at the same index.
                PermitRuleParamVo previousOTHER_PROPERTY = new PermitRuleParamVo() { ParamName = "LoadSubCategory", DataType = "TEXT", ParamValue = string.Empty };

                PermitRuleParamVo EQUIPMENT_PROPERTY = new PermitRuleParamVo() { ParamName = "EquipmentType", DataType = "TEXT", ParamValue = string.Empty };
                PermitRuleParamVo previousEQUIPMENT_PROPERTY = new PermitRuleParamVo() { ParamName = "EquipmentType", DataType = "TEXT", ParamValue = string.Empty };

                PermitRuleParamVo LOAD_TYPE_PROPERTY = new PermitRuleParamVo() { ParamName = "LoadType", DataType = "TEXT", ParamValue = string.Empty };
                PermitRuleParamVo previousLOAD_TYPE_PROPERTY = new PermitRuleParamVo() { ParamName = "LoadType", DataType = "TEXT", ParamValue = string.Empty };

                // These are added after the axle inputs and before the carrier and road weight
                // inputs. The common rules later read these same objects, with whatever values the
                // load category loop or the OPT-1 common step left in them.
                permitRuleParamVoList.Add(OTHER_PROPERTY);
                permitRuleParamVoList.Add(EQUIPMENT_PROPERTY);
                permitRuleParamVoList.Add(LOAD_TYPE_PROPERTY);
                if (isVariance)
                {
                    prevPermitRuleParamVoList.Add(previousOTHER_PROPERTY);
                    prevPermitRuleParamVoList.Add(previousEQUIPMENT_PROPERTY);
                    prevPermitRuleParamVoList.Add(previousLOAD_TYPE_PROPERTY);
                }


                // Load category rules apply only to external users and only to annual, project,
                // single-trip or listed batch certificate permits.
                if (!context.IsInternal)
                {
                    // SingleTripBatchCertificates is a comma-separated list of permit codes. The
                    // match is exact, so spaces around commas prevent a match.
                    if (context.PermitCategory == ODOWConstants.PermitCategory.ANNUAL || context.PermitCategory == ODOWConstants.PermitCategory.PROJECT ||
                        context.PermitCategory == ODOWConstants.PermitCategory.SINGLE || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
                    {

                        // The load dimension is fetched again here, only for its load chart id.
                        McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDtotemp = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                        // Every chart row is used here, not only the rows flagged weight-specific
                        // that the OPT-3 axle section uses.
                        List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDtotemp.LoadChartUid, context.UserLanguagePref);

                        McsPermitOdowLoadDimDto prevMcsPermitOdowLoadDimDto1 = new McsPermitOdowLoadDimDto();
                        List<PermitLoadChartValDtoVo> permitLoadChartValDtoVosPrev = new List<PermitLoadChartValDtoVo>();
                        if (isVariance)
                        {
                            // For an amendment, the previous load dimension is fetched again to
                            // get the previous load chart id. The previous chart is then read with
                            // the previous supplement's permit code and sequence number.
                            prevMcsPermitOdowLoadDimDto1 = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSuppDto.LdUid);
                            permitLoadChartValDtoVosPrev = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSuppDto.PermitCode, prevSuppDto.PermitDefSeqNbr, prevMcsPermitOdowLoadDimDto1.LoadChartUid, context.UserLanguagePref);
                        }


                        // Rule 106 serves OPT-2, 107 serves OPT-1 and 108 serves OPT-3. A
                        // definition matching none of them leaves the list empty and the loop does
                        // nothing.
                        List<XElement> othercategoryxelements = new List<XElement>();
                        // The rule id is chosen by option: a PropertyValue that matches one option
                        // gets exactly one of 106, 107 or 108.
                        if (!context.IsInternal)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-2"))
                            {
                                othercategoryxelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 106));
                            }

                            if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-1"))
                            {
                                othercategoryxelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 107));
                            }
                            if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-3"))
                            {
                                othercategoryxelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 108));
                            }


                        }
                        // The chosen rules run once per chart row. An empty chart leaves them
                        // unevaluated, with no reason row.
                        foreach (XElement xElement in othercategoryxelements)
                        {
                            bool violated = false;
                            XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);
                            // Each rule is evaluated once per load chart row, with the load inputs
                            // replaced by that row's values.
                            for (int i = 0; i < permitLoadChartValDtoVos.Count; i++)
                            {
                                // Inputs are refreshed per row only for the matching option. The
                                // test uses equalsIgnoreCase here, not the equalsIgnoreCaseOr used
                                // to choose the rules.
                                if (!context.IsInternal)
                                {
                                    // OPT-2 rows feed LoadSubCategory and EquipmentType through
                                    // the ALOADSCT and ALOADETP code tables.
                                    if (StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, "OPT-2"))
                                    {
                                        // Code table values are resolved in the user's language.
                                        // English uses getCodeTableCd and other languages use
                                        // getCodeTableByTableF, and both are upper-cased so the
                                        // rules compare against one casing.
                                        if (context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                                        {
                                            // For example, a table code of " pipe " becomes
                                            // "PIPE", so the rules always compare against trimmed
                                            // upper-case text.
                                            OTHER_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("ALOADSCT", permitLoadChartValDtoVos[i].LoadSubCategory).getTableCode().Trim().ToUpper();
                                            // The equipment type is looked up only when present.
                                            // Otherwise it keeps the value from an earlier row, or
                                            // stays empty.
                                            if (permitLoadChartValDtoVos[i].EquipType != null && permitLoadChartValDtoVos[i].EquipType != string.Empty)
                                            {
                                                EQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("ALOADETP", permitLoadChartValDtoVos[i].EquipType).getTableCode().Trim().ToUpper();
                                            }
                                        }
                                        else
                                        {
                                            OTHER_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("ALOADSCT", permitLoadChartValDtoVos[i].LoadSubCategory).getTableCode().Trim().ToUpper();
                                            if (permitLoadChartValDtoVos[i].EquipType != null && permitLoadChartValDtoVos[i].EquipType != string.Empty)
                                            {
                                                EQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("ALOADETP", permitLoadChartValDtoVos[i].EquipType).getTableCode().Trim().ToUpper();
                                            }
                                        }

                                    }
                                    // OPT-1 rows feed only LoadType. LoadType must be non-null on
                                    // every row, because Trim is called on it.
                                    if (StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, "OPT-1"))
                                    {
                                        // For OPT-1 the load type is taken from the chart row
                                        // directly, without a code table lookup.
                                        LOAD_TYPE_PROPERTY.ParamValue = permitLoadChartValDtoVos[i].LoadType.Trim().ToUpper();
                                    }
                                    // OPT-3 rows feed LoadType and EquipmentType through the
                                    // PLOADTYP and PLOADETP code tables. The load type is read
                                    // from the row's ALoadType, not from LoadType.
                                    if (StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, "OPT-3"))
                                    {
                                        if (context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                                        {
                                            LOAD_TYPE_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("PLOADTYP", permitLoadChartValDtoVos[i].ALoadType).getTableCode().Trim().ToUpper();
                                            // EquipType.Trim() throws when EquipType is null, so
                                            // this path requires a non-null equipment type on
                                            // every row.
                                            if (permitLoadChartValDtoVos[i].EquipType.Trim() != null && permitLoadChartValDtoVos[i].EquipType.Trim() != string.Empty)
                                            {
                                                EQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("PLOADETP", permitLoadChartValDtoVos[i].EquipType).getTableCode().Trim().ToUpper();
                                            }
                                        }
                                        else
                                        {
                                            LOAD_TYPE_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("PLOADTYP", permitLoadChartValDtoVos[i].ALoadType).getTableCode().Trim().ToUpper();
                                            if (permitLoadChartValDtoVos[i].EquipType.Trim() != null && permitLoadChartValDtoVos[i].EquipType.Trim() != string.Empty)
                                            {
                                                EQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("PLOADETP", permitLoadChartValDtoVos[i].EquipType).getTableCode().Trim().ToUpper();
                                            }
                                        }
                                    }
                                }

                                // The evaluation sees the whole list, including the axle inputs
                                // that still hold the last row's values from the OPT-1 or OPT-3
                                // section.
                                Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });
                                if (violated && isVariance)
                                {
                                    bool violatedEffectiveness = false;
                                    // Previous load inputs are resolved only when the previous
                                    // chart has a row at the same index.
                                    if (permitLoadChartValDtoVosPrev.Count >= i + 1)
                                    {
                                        // The previous load inputs are derived with the same
                                        // option branches, code tables and language as the current
                                        // ones. Identical chart rows therefore produce identical
                                        // strings and do not count as a change.
                                        if (!context.IsInternal)
                                        {
                                            if (StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, "OPT-2"))
                                            {
                                                if (context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                                                {
                                                    previousOTHER_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("ALOADSCT", permitLoadChartValDtoVosPrev[i].LoadSubCategory).getTableCode().Trim().ToUpper();
                                                    if (permitLoadChartValDtoVosPrev[i].EquipType != null && permitLoadChartValDtoVosPrev[i].EquipType != string.Empty)
                                                    {
                                                        previousEQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("ALOADETP", permitLoadChartValDtoVosPrev[i].EquipType).getTableCode().Trim().ToUpper();
                                                    }
                                                }
                                                else
                                                {
                                                    previousOTHER_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("ALOADSCT", permitLoadChartValDtoVosPrev[i].LoadSubCategory).getTableCode().Trim().ToUpper();
                                                    if (permitLoadChartValDtoVosPrev[i].EquipType != null && permitLoadChartValDtoVosPrev[i].EquipType != string.Empty)
                                                    {
                                                        previousEQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("ALOADETP", permitLoadChartValDtoVosPrev[i].EquipType).getTableCode().Trim().ToUpper();
                                                    }
                                                }

                                            }
                                            if (StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, "OPT-1"))
                                            {
                                                // As on the current side, the previous row's
                                                // LoadType must be non-null.
                                                previousLOAD_TYPE_PROPERTY.ParamValue = permitLoadChartValDtoVosPrev[i].LoadType.Trim().ToUpper();
                                            }
                                            if (StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, "OPT-3"))
                                            {
                                                if (context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                                                {
                                                    previousLOAD_TYPE_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("PLOADTYP", permitLoadChartValDtoVosPrev[i].ALoadType).getTableCode().Trim().ToUpper();
                                                    if (permitLoadChartValDtoVosPrev[i].EquipType.Trim() != null && permitLoadChartValDtoVosPrev[i].EquipType.Trim() != string.Empty)
                                                    {
                                                        previousEQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableCd("PLOADETP", permitLoadChartValDtoVosPrev[i].EquipType).getTableCode().Trim().ToUpper();
                                                    }
                                                }
                                                else
                                                {
                                                    previousLOAD_TYPE_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("PLOADTYP", permitLoadChartValDtoVosPrev[i].ALoadType).getTableCode().Trim().ToUpper();
                                                    if (permitLoadChartValDtoVosPrev[i].EquipType.Trim() != null && permitLoadChartValDtoVosPrev[i].EquipType.Trim() != string.Empty)
                                                    {
                                                        previousEQUIPMENT_PROPERTY.ParamValue = GenServiceFactory.getCodeTableService().getCodeTableByTableF("PLOADETP", permitLoadChartValDtoVosPrev[i].EquipType).getTableCode().Trim().ToUpper();
                                                    }
                                                }
                                            }
                                        }

                                        // The comparison covers every name the rule reads,
                                        // including any non-load input. A change in such an input
                                        // also makes the violation count as changed.
                                        List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                        foreach (string paramName in paramNames)
                                        {
                                            PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                            PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                            if (previousParam != null)
                                            {
                                                if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                                {
                                                    violatedEffectiveness = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                violatedEffectiveness = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!violatedEffectiveness)
                                    {
                                        mcsWorkQueueReasonsDtos.Where(b => b.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).LastOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                    }
                                    else
                                    {
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }
                                else if (violated)
                                {
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        apperrorsForwardToHO.addAppError(validationMessage);
                                    }
                                    else
                               if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                    }
                                }
                            }
                        }
                    }
                }
                // The common rules collect the carrier exemption rule (105) for external users
                // plus all value rules configured for the permit code.
                List<XElement> commonXelements = new List<XElement>();

                // Carrier inputs are added only for external users. For internal users, a value
                // rule that references these names finds no input.
                if (!context.IsInternal)
                {
                    // The carrier is found by the session CAN. Its NSC exemption code and NSC
                    // number are trimmed and upper-cased, so both must be non-null.
                    EntClientDto enterprise = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
                    PermitRuleParamVo EXEMPTIONFLAG = new PermitRuleParamVo() { ParamName = "EXEMPTION FLAG", DataType = "TEXT", ParamValue = enterprise.NscExempCode.Trim().ToUpper() + string.Empty };
                    // The previous carrier inputs are built from the same current carrier record.
                    // They always equal the current values and never count as a change.
                    PermitRuleParamVo previousEXEMPTIONFLAG = new PermitRuleParamVo() { ParamName = "EXEMPTION FLAG", DataType = "TEXT", ParamValue = enterprise.NscExempCode.Trim().ToUpper() + string.Empty };

                    PermitRuleParamVo NSCNO = new PermitRuleParamVo() { ParamName = "NSC NO", DataType = "TEXT", ParamValue = enterprise.NscNo.Trim().ToUpper() + string.Empty };
                    PermitRuleParamVo previousNSCNO = new PermitRuleParamVo() { ParamName = "NSC NO", DataType = "TEXT", ParamValue = enterprise.NscNo.Trim().ToUpper() + string.Empty };

                    // Appending string.Empty turns a null indicator into an empty string instead
                    // of throwing. The exemption code and NSC number behave differently, because
                    // they are trimmed first.
                    PermitRuleParamVo PARENTRININD = new PermitRuleParamVo() { ParamName = "PARENT RIN IND", DataType = "TEXT", ParamValue = enterprise.RinCoveInd + string.Empty };
                    PermitRuleParamVo previousPARENTRININD = new PermitRuleParamVo() { ParamName = "PARENT RIN IND", DataType = "TEXT", ParamValue = enterprise.RinCoveInd + string.Empty };

                    // Inside this branch the value is always "TRUE", because the branch runs only
                    // for external users.
                    PermitRuleParamVo EXTERNALUSER = new PermitRuleParamVo() { ParamName = "EXTERNAL USER", DataType = "BOOLEAN", ParamValue = (!context.IsInternal).ToString().Trim().ToUpper() };
                    // bool.ToString gives "True", which becomes "TRUE" after upper-casing.
                    PermitRuleParamVo previousEXTERNALUSER = new PermitRuleParamVo() { ParamName = "EXTERNAL USER", DataType = "BOOLEAN", ParamValue = (!context.IsInternal).ToString().Trim().ToUpper() };

                    // Like every earlier batch, these inputs stay in the list for the road weight
                    // rules that follow.
                    permitRuleParamVoList.Add(EXEMPTIONFLAG);
                    permitRuleParamVoList.Add(NSCNO);
                    permitRuleParamVoList.Add(PARENTRININD);
                    permitRuleParamVoList.Add(EXTERNALUSER);
                    if (isVariance)
                    {
                        prevPermitRuleParamVoList.Add(previousEXEMPTIONFLAG);
                        prevPermitRuleParamVoList.Add(previousNSCNO);
                        prevPermitRuleParamVoList.Add(previousPARENTRININD);
                        prevPermitRuleParamVoList.Add(previousEXTERNALUSER);
                    }


                    // Rule 105 is requested only here, so internal users never evaluate it.
                    commonXelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 105));
                }
                // For OPT-1 the common rules see the load type of the first chart row. The chart
                // must have at least one row, or indexing [0] throws.
                if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-1"))
                {
                    // This load dimension and chart are fetched separately from the load category
                    // section. They are read even for internal users, who skip that section.
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                    List<PermitLoadChartValDtoVo> permitLoadChartValDtoVo = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                    // For example, chart rows with load types " rebar " and "pipe" set LoadType to
                    // "REBAR". This replaces whatever the load category loop left from its last
                    // row.
                    LOAD_TYPE_PROPERTY.ParamValue = permitLoadChartValDtoVo[0].LoadType.Trim().ToUpper();
                    if (isVariance)
                    {

                        McsPermitOdowLoadDimDto prevMcsPermitOdowLoadDimDto1 = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSuppDto.LdUid);
                        List<PermitLoadChartValDtoVo> prevPermitLoadChartValDtoVo = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSuppDto.PermitCode, prevSuppDto.PermitDefSeqNbr, prevMcsPermitOdowLoadDimDto1.LoadChartUid, context.UserLanguagePref);
                        // For an amendment, the previous chart must also have at least one row.
                        previousLOAD_TYPE_PROPERTY.ParamValue = prevPermitLoadChartValDtoVo[0].LoadType.Trim().ToUpper();
                    }
                }
                // Value rules are looked up by permit code rather than by rule id. Their number
                // and content depend on configuration.
                commonXelements.AddRange(GetRulsetCollectionByPermit(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Value, context.PermitCd, null, true));
                
                // Rule 113 runs only for certificate uploads and is removed from the list
                // otherwise.
                if (!isfromUploadCer)
                {
                    // Every element must carry an Id attribute, because .Value is read on the
                    // result of Attribute("Id") and a missing attribute gives null. For example,
                    // when isfromUploadCer is false, elements with Id "105" and "113" reduce to
                    // the one with "105".
                    commonXelements = commonXelements.Where(a => a.Attribute("Id").Value != "113").ToList();
                }

                // Each common rule is evaluated exactly once and so appends exactly one reason
                // row.
                foreach (XElement xElement in commonXelements)
                {
                    // The common rules are evaluated once each, with whatever parameter values are
                    // current at this point.
                    bool violated = false;
                    XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);

                    // At this point the list holds the axle, load and carrier inputs added above,
                    // each with its latest value.
                    Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                    mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });
                    // No row pairing applies here. The current and previous lists are compared as
                    // they stand, so each per-row input is compared using the value last written
                    // into it on each side.
                    if (violated && isVariance)
                    {
                        bool violatedEffectiveness = false;
                        List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                        foreach (string paramName in paramNames)
                        {
                            PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                            PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                            if (previousParam != null)
                            {
                                if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                {
                                    violatedEffectiveness = true;
                                    break;
                                }
                            }
                            else
                            {
                                violatedEffectiveness = true;
                                break;
                            }
                        }
                        if (!violatedEffectiveness)
                        {
                            // Here the approval goes to the first reason row with this English
                            // text, found by searching from the start of the list.
                            mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                        }
                        else
                        {
                            if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                            {
                                string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                apperrorsForwardToHO.addAppError(validationMessage);
                            }
                            else
                            if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                            {
                                string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                            }
                        }
                    }
                    else if (violated)
                    {
                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                        {
                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                            apperrorsForwardToHO.addAppError(validationMessage);
                        }
                        else
                       if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                        {
                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                        }
                    }
                }
                // Road weight rules apply to project, single-trip and listed batch certificate
                // permits. Annual permits are excluded here, unlike the load category rules above.
                if (context.PermitCategory == ODOWConstants.PermitCategory.PROJECT || context.PermitCategory == ODOWConstants.PermitCategory.SINGLE || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
                {
                    bool isBridgeExists = false;
                    // The latest route's Bridges flag drives IS REDUCED LOAD RESTRICTION. Only
                    // Constants.YES counts as true.
                    isBridgeExists = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid).Bridges == Constants.YES ? true : false;
                    // Fetched again for this section. It supplies the group weight, the load chart
                    // id for OPT-3, and the VCE and axle fields for the other options.
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                    bool isBridgePrevExits = false;

                    if (isVariance)
                    {
                        // For an amendment, the previous supplement's route is read the same way.
                        // If the route gains or loses the Bridges flag, IS REDUCED LOAD
                        // RESTRICTION differs between the two sides.
                        isBridgePrevExits = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(prevSuppDto.RouteUid).Bridges == Constants.YES ? true : false;
                    }

                    // The seasonal weight and the reduced restriction axle weight come from
                    // settings. They are identical on both sides and never count as a change.
                    PermitRuleParamVo SEASONALTOTALREQUESTEDWEIGHT = new PermitRuleParamVo { ParamName = "SEASONAL TOTAL REQUESTED WEIGHT", DataType = "DECIMAL", ParamValue = ODOWSettings.SeasonalTotalWeightRequested };
                    PermitRuleParamVo previousSEASONALTOTALREQUESTEDWEIGHT = new PermitRuleParamVo { ParamName = "SEASONAL TOTAL REQUESTED WEIGHT", DataType = "DECIMAL", ParamValue = ODOWSettings.SeasonalTotalWeightRequested };

                    // TOTAL REQUESTED WEIGHT is the load dimension's group weight. The previous
                    // value comes from the previous supplement's load dimension, which is fetched
                    // only for amendments.
                    PermitRuleParamVo TOTALREQUESTEDWEIGHT = new PermitRuleParamVo() { ParamName = "TOTAL REQUESTED WEIGHT", DataType = "DECIMAL", ParamValue = mcsPermitOdowLoadDimDto.GroupWeight.ToString() };
                    // For a new application this reads the empty load dimension created at the top
                    // of the method. The object is added to the previous list only for amendments.
                    PermitRuleParamVo previousTOTALREQUESTEDWEIGHT = new PermitRuleParamVo() { ParamName = "TOTAL REQUESTED WEIGHT", DataType = "DECIMAL", ParamValue = prevMcsPermitOdowLoadDimDto.GroupWeight.ToString() };

                    // AXLE WEIGHT stays empty when the option is not OPT-3 and the load dimension
                    // has neither a VCE file number nor an axle id.
                    PermitRuleParamVo AXLEWEIGHT = new PermitRuleParamVo() { ParamName = "AXLE WEIGHT", DataType = "INT", ParamValue = string.Empty };
                    PermitRuleParamVo previousAXLEWEIGHT = new PermitRuleParamVo() { ParamName = "AXLE WEIGHT", DataType = "INT", ParamValue = string.Empty };

                    PermitRuleParamVo REDUCEDLRAXLEWEIGHT = new PermitRuleParamVo() { ParamName = "REDUCED LOAD RESTRICTION AXLE WEIGHT", DataType = "INT", ParamValue = ODOWSettings.ReducedLoadRestrictionAxleWeight };
                    PermitRuleParamVo previousREDUCEDLRAXLEWEIGHT = new PermitRuleParamVo() { ParamName = "REDUCED LOAD RESTRICTION AXLE WEIGHT", DataType = "INT", ParamValue = ODOWSettings.ReducedLoadRestrictionAxleWeight };

                    PermitRuleParamVo ISREDUCEDLR = new PermitRuleParamVo() { ParamName = "IS REDUCED LOAD RESTRICTION", DataType = "TEXT", ParamValue = isBridgeExists ? Constants.YES : Constants.NO };
                    PermitRuleParamVo previousISREDUCEDLR = new PermitRuleParamVo() { ParamName = "IS REDUCED LOAD RESTRICTION", DataType = "TEXT", ParamValue = isBridgePrevExits ? Constants.YES : Constants.NO };

                    // IS VCE USED and IS EXCEPTIONAL LOAD SELECTED start empty and are set to YES
                    // or NO after the axle data is examined below.
                    PermitRuleParamVo ISVCEUSED = new PermitRuleParamVo { ParamName = "IS VCE USED", DataType = "TEXT", ParamValue = string.Empty };
                    PermitRuleParamVo previousISVCEUSED = new PermitRuleParamVo { ParamName = "IS VCE USED", DataType = "TEXT", ParamValue = string.Empty };

                    PermitRuleParamVo ISEXCEPTIONALLOAD = new PermitRuleParamVo() { ParamName = "IS EXCEPTIONAL LOAD SELECTED", DataType = "TEXT", ParamValue = string.Empty };
                    PermitRuleParamVo previousISEXCEPTIONALLOAD = new PermitRuleParamVo() { ParamName = "IS EXCEPTIONAL LOAD SELECTED", DataType = "TEXT", ParamValue = string.Empty };

                    permitRuleParamVoList.Add(SEASONALTOTALREQUESTEDWEIGHT);
                    permitRuleParamVoList.Add(TOTALREQUESTEDWEIGHT);
                    permitRuleParamVoList.Add(AXLEWEIGHT);
                    permitRuleParamVoList.Add(REDUCEDLRAXLEWEIGHT);
                    permitRuleParamVoList.Add(ISREDUCEDLR);
                    permitRuleParamVoList.Add(ISVCEUSED);
                    permitRuleParamVoList.Add(ISEXCEPTIONALLOAD);
                    if (isVariance)
                    {
                        prevPermitRuleParamVoList.Add(previousSEASONALTOTALREQUESTEDWEIGHT);
                        prevPermitRuleParamVoList.Add(previousTOTALREQUESTEDWEIGHT);
                        prevPermitRuleParamVoList.Add(previousAXLEWEIGHT);
                        prevPermitRuleParamVoList.Add(previousREDUCEDLRAXLEWEIGHT);
                        prevPermitRuleParamVoList.Add(previousISREDUCEDLR);
                        prevPermitRuleParamVoList.Add(previousISVCEUSED);
                        prevPermitRuleParamVoList.Add(previousISEXCEPTIONALLOAD);
                    }


                    // These values are set by at most one of three branches, tested in this order:
                    // the OPT-3 chart scan, a VCE file number on the load dimension, or an axle id
                    // on the load dimension.
                    bool VCEValue = false;
                    bool isExceptionalLoad = false;
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoCurrent = new List<PermitAxleWgtDtoVo>();
                    // For OPT-3 each chart row is either a VCE entry, which contributes no axle
                    // weights, or an axle set, whose weights are pooled across all rows. Rows with
                    // neither a VCE file number nor an axle id are ignored.
                    if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-3"))
                    {
                        // The chart is read through the load dimension fetched in this section.
                        // Every row is scanned, without the weight-specific filter used by the
                        // OPT-3 axle rules.
                        List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                        foreach (PermitLoadChartValDtoVo permitLoadChartValDtoVo in permitLoadChartValDtoVos)
                        {
                            // A row counts as VCE when its file number is non-null and not blank.
                            // This check comes before the axle id check, so a row that has both is
                            // treated as VCE only.
                            if (permitLoadChartValDtoVo.VceFileNbr != null && StringUtil.isNotBlank(permitLoadChartValDtoVo.VceFileNbr))
                            {
                                // A single exceptional VCE row marks the whole load as
                                // exceptional.
                                if (permitLoadChartValDtoVo.VceWeightType == ODOWConstants.VceWeightType.Exceptional)
                                {
                                    isExceptionalLoad = true;
                                }

                            }
                            else if (permitLoadChartValDtoVo.AxleUid != 0)
                            {
                                // The weight rows of every axle-set row are pooled into one list,
                                // so the maximum below spans all configurations on the chart.
                                List<PermitAxleWgtDtoVo> permitAxleWgtDtoVo = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(permitLoadChartValDtoVo.AxleUid);
                                permitAxleWgtDtoVoCurrent.AddRange(permitAxleWgtDtoVo);
                            }
                        }
                        // When no row supplies axle weights, the load is treated as VCE-only and
                        // AXLE WEIGHT is "0".
                        if (permitAxleWgtDtoVoCurrent.Count == 0)
                        {
                            // In OPT-3, an exceptional VCE row can set isExceptionalLoad even
                            // while other rows supply axle weights and VCEValue stays false.
                            VCEValue = true;
                            AXLEWEIGHT.ParamValue = "0";
                        }
                        else
                        {
                            // AXLE WEIGHT is the larger of the highest normal load and the highest
                            // reduced load across all pooled axles. For example, a normal maximum
                            // of 9100 and a reduced maximum of 9500 give "9500".
                            int maxNormalLoad = permitAxleWgtDtoVoCurrent.Max(a => a.NormalLoad);
                            int maxReducedLoad = permitAxleWgtDtoVoCurrent.Max(a => a.ReducedLoad);
                            AXLEWEIGHT.ParamValue = maxReducedLoad > maxNormalLoad ? maxReducedLoad.ToString() : maxNormalLoad.ToString();
                        }

                    }

                    else if (mcsPermitOdowLoadDimDto.VceFileNbr != null && StringUtil.isNotBlank(mcsPermitOdowLoadDimDto.VceFileNbr))
                    {
                        // Outside OPT-3, a VCE file number on the load dimension takes precedence
                        // over an axle id on the same record.
                        VCEValue = true;
                        AXLEWEIGHT.ParamValue = "0";
                        if (mcsPermitOdowLoadDimDto.VceWeightType == ODOWConstants.VceWeightType.Exceptional)
                        {
                            isExceptionalLoad = true;
                        }

                    }
                    else if (mcsPermitOdowLoadDimDto.AxleUid != 0)
                    {
                        permitAxleWgtDtoVoCurrent = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                        // Outside OPT-3 only normal loads are considered. Max throws on an empty
                        // axle list, so an axle id must have at least one weight row.
                        AXLEWEIGHT.ParamValue = permitAxleWgtDtoVoCurrent.Max(a => a.NormalLoad).ToString();
                    }
                    // For example, an OPT-3 chart made only of VCE rows, one of them exceptional,
                    // gives IS VCE USED YES, IS EXCEPTIONAL LOAD SELECTED YES and AXLE WEIGHT "0".
                    ISVCEUSED.ParamValue = VCEValue ? Constants.YES : Constants.NO;
                    ISEXCEPTIONALLOAD.ParamValue = isExceptionalLoad ? Constants.YES : Constants.NO;

                    // The previous side mirrors the current derivation on the previous supplement,
                    // so the two sets of values can be compared like for like.
                    if (isVariance)
                    {

                        bool VCEValueEffective = false;
                        bool isExceptionalLoadEffective = false;
                        List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoPre = new List<PermitAxleWgtDtoVo>();
                        if (StringUtil.equalsIgnoreCaseOr(cdPermitDefinitionDto.PropertyValue, "OPT-3"))
                        {
                            // The previous chart is read through the previous load dimension
                            // fetched at the top of the method, with the previous supplement's
                            // permit code and sequence number.
                            foreach (PermitLoadChartValDtoVo permitLoadChartValDtoVo in odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSuppDto.PermitCode, prevSuppDto.PermitDefSeqNbr, prevMcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref))
                            {
                                if (permitLoadChartValDtoVo.VceFileNbr != null && StringUtil.isNotBlank(permitLoadChartValDtoVo.VceFileNbr))
                                {
                                    if (permitLoadChartValDtoVo.VceWeightType == ODOWConstants.VceWeightType.Exceptional)
                                    {
                                        isExceptionalLoadEffective = true;
                                    }

                                }
                                else if (permitLoadChartValDtoVo.AxleUid != 0)
                                {
                                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVo = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(permitLoadChartValDtoVo.AxleUid);
                                    permitAxleWgtDtoVoPre.AddRange(permitAxleWgtDtoVo);
                                }
                            }
                            if (permitAxleWgtDtoVoPre.Count == 0)
                            {
                                VCEValueEffective = true;
                                previousAXLEWEIGHT.ParamValue = "0";
                            }
                            else
                            {
                                int maxNormalLoad = permitAxleWgtDtoVoPre.Max(a => a.NormalLoad);
                                int maxReducedLoad = permitAxleWgtDtoVoPre.Max(a => a.ReducedLoad);
                                previousAXLEWEIGHT.ParamValue = maxReducedLoad > maxNormalLoad ? maxReducedLoad.ToString() : maxNormalLoad.ToString();
                            }

                        }
                        else if (prevMcsPermitOdowLoadDimDto.VceFileNbr != null && StringUtil.isNotBlank(prevMcsPermitOdowLoadDimDto.VceFileNbr))
                        {
                            VCEValueEffective = true;
                            previousAXLEWEIGHT.ParamValue = "0";
                            if (prevMcsPermitOdowLoadDimDto.VceWeightType == ODOWConstants.VceWeightType.Exceptional)
                            {
                                isExceptionalLoadEffective = true;
                            }
                        }
                        else if (prevMcsPermitOdowLoadDimDto.AxleUid != 0)
                        {
                            // As on the current side, the previous axle set must have at least one
                            // weight row, or Max throws.
                            permitAxleWgtDtoVoPre = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(prevMcsPermitOdowLoadDimDto.AxleUid);
                            previousAXLEWEIGHT.ParamValue = permitAxleWgtDtoVoPre.Max(a => a.NormalLoad).ToString();
                        }

                        previousISVCEUSED.ParamValue = VCEValueEffective ? Constants.YES : Constants.NO;
                        previousISEXCEPTIONALLOAD.ParamValue = isExceptionalLoadEffective ? Constants.YES : Constants.NO;
                    }


                    //Road weight import
                    List<XElement> roadweightImportxelements = new List<XElement>();

                    // The three rules are fetched and then evaluated in this order.
                    roadweightImportxelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 109));
                    roadweightImportxelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 110));
                    roadweightImportxelements.AddRange(GetRulsetCollection(XmlValidation.XmlCollectionElement.BusRulevalidation, XmlValidation.ExecutionType.Rule, 112));



                    foreach (XElement xElement in roadweightImportxelements)
                    {
                        bool violated = false;
                        XMLEditBusinessRuleVO xMLEditBusinessRuleVO = XEelementToXMLEditBusinessRuleVO(xElement, context);

                        // Rules 109 and 110 evaluate axle weights and run only when VCE is not
                        // used. Rule 112 runs only when VCE is used. A rule that is skipped still
                        // gets a reason row marked NO, so every rule in this family always appears
                        // once.
                        if (xMLEditBusinessRuleVO.Id == 109 || xMLEditBusinessRuleVO.Id == 110)
                        {
                            // For example, an OPT-3 chart whose rows all carry VCE file numbers
                            // sets VCEValue. Rules 109 and 110 are then recorded as NO without
                            // evaluation, and only rule 112 is evaluated.
                            if (!VCEValue)
                            {
                                Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });
                                if (violated && isVariance)
                                {
                                    // As with the common rules, the whole current and previous
                                    // lists are compared, with no row pairing.
                                    bool violatedEffectiveness = false;
                                    List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                    foreach (string paramName in paramNames)
                                    {
                                        PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                        PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                        if (previousParam != null)
                                        {
                                            if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                            {
                                                violatedEffectiveness = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            violatedEffectiveness = true;
                                            break;
                                        }
                                    }
                                    if (!violatedEffectiveness)
                                    {
                                        // As in the common rules, the approval goes to the first
                                        // reason row with this English text.
                                        mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                    }
                                    else
                                    {
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }
                                else if (violated)
                                {
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        apperrorsForwardToHO.addAppError(validationMessage);
                                    }
                                    else
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                    }
                                }
                            }

                            else
                            {
                                // A skipped rule is recorded as not violated, without calling the
                                // evaluator.
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = Constants.NO });
                            }
                        }
                        else if (xMLEditBusinessRuleVO.Id == 112)
                        {
                            if (VCEValue)
                            {
                                Errors.addAppErrors(ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, permitRuleParamVoList, out violated));
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = violated.Equals(true) ? Constants.YES : Constants.NO });
                                if (violated && isVariance)
                                {
                                    bool violatedEffectiveness = false;
                                    List<string> paramNames = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.SelectMany(a => a.XMLRules).ToArray().Select(a => a.ParamName).Distinct().ToList();
                                    foreach (string paramName in paramNames)
                                    {
                                        PermitRuleParamVo currentParam = permitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                        PermitRuleParamVo previousParam = prevPermitRuleParamVoList.Where(a => a.ParamName == paramName).FirstOrDefault();
                                        if (previousParam != null)
                                        {
                                            if (!StringUtil.equalsIgnoreCase(currentParam.ParamValue, previousParam.ParamValue))
                                            {
                                                violatedEffectiveness = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            violatedEffectiveness = true;
                                            break;
                                        }
                                    }
                                    if (!violatedEffectiveness)
                                    {
                                        mcsWorkQueueReasonsDtos.Where(a => a.ReasonEnText == xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage).FirstOrDefault().ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
                                    }
                                    else
                                    {
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            apperrorsForwardToHO.addAppError(validationMessage);
                                        }
                                        else
                                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                        {
                                            string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                            appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                        }
                                    }
                                }
                                else if (violated)
                                {
                                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        apperrorsForwardToHO.addAppError(validationMessage);
                                    }
                                    else
                                     if (xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                                    {
                                        string validationMessage = xMLEditBusinessRuleVO.XMLValCommonVOObj.Message;
                                        appErrorsForwardToIssuer.addAppError(new AppError(validationMessage, false));
                                    }
                                }
                            }
                            else
                            {
                                // When VCE is not used, rule 112 is recorded as NO without being
                                // evaluated.
                                mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto() { ReasonEnText = xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, ReasonFrText = xMLEditBusinessRuleVO.XMLValCommonVOObj.FrMessage, ReasonValue = Constants.NO });
                            }
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown with the original as the inner exception.
                // Reasons and errors added before the failure stay in the caller's collections.
                logger.fatal("Exception in SpecialConditionServiceImpl.validateForward():" + ex);
                // The wrapper is a plain Exception whose message is a fixed prefix followed by the
                // original message. A caller that needs the original exception type must inspect
                // InnerException.
                throw new Exception("Exception in SpecialConditionServiceImpl.validateForward():" + ex.Message, ex);

            }
            logger.debug("Exiting SpecialConditionServiceImpl.validateForward()");
        }
    }
}
