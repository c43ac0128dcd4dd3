/*
 * Validates a permit's seasonal reduced-load restrictions against XML business rules kept in a
 * cached XML document, and reads rule sets from that cache. ValidateSeasonalxml uses the permit
 * definition's option value (OPT-1, OPT-2 or OPT-3) to choose a path. It either checks each
 * weight-specific load chart row on its own or checks the load dimension once. For each check it
 * fills the rule parameters and axle weights, then calls ValidateSeasonalxmlPerAxle, which
 * compares axle and group weights with configured limits and runs rules 117 and 118 through the
 * special condition service. GetRulsetCollection and GetRulsetCollectionByRefCode select rule
 * elements from the cache by collection, execution type, Id, transaction type and RefCode.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PermitGenUtil.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using GenServiceLayer.service;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Web;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;


namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        #region ValidateSpecialCondition

        /// <summary>
        /// Returns a list of string lists. Each message entry is a severity code ("WR" or "HS")
        /// followed by its text, and one ["RestrictionBczOfManualAxleDesc", YES or NO] entry always
        /// comes last. If the option value is not one of OPT-1, OPT-2 or OPT-3, no rule runs and
        /// only that last entry is returned.
        /// </summary>
        public List<List<string>> ValidateSeasonalxml(SessionContext context, ODSupplementDto oDSupplementDto, McsPermitOdowLoadDimDto odLoadDimensionDto, List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos, bool ReducedLoadRestriction, bool LoadRestrictedHighway)
        {
            // Passed by ref to ValidateSeasonalxmlPerAxle and never set back to false here, so one
            // chart row that sets it makes the final flag YES.
            bool RestrictionBczofManualAxleDes = false;
            bool isVCEUsed = false;
            List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();
            // Both AppErrors objects are shared by every per-axle call, so errors pile up across
            // chart rows; callers only see the string lists returned.
            AppErrors appErrorsHardStop = new AppErrors();
            AppErrors appErrorsWarning = new AppErrors();
            var appErrorMessages = new List<List<string>>();

            // The list holds the same object as vceWeightTypeParam, so writes through pms in the
            // loops below and the per-row reset of vceWeightTypeParam.ParamValue act on the same
            // value the rules read.
            var permitRuleParamVoList = new List<PermitRuleParamVo>();
            var vceWeightTypeParam = new PermitRuleParamVo();
            vceWeightTypeParam.ParamName = "VCE WEIGHT TYPE";
            vceWeightTypeParam.DataType = "TEXT";
            vceWeightTypeParam.ParamValue = string.Empty;

            // This parameter keeps its empty value, because the loops below only act on the "VCE
            // WEIGHT TYPE" entry.
            var axleWeightName = new PermitRuleParamVo();
            axleWeightName.ParamName = "AXLE WEIGHT";
            axleWeightName.DataType = "INT";
            axleWeightName.ParamValue = "";
            permitRuleParamVoList.Add(vceWeightTypeParam);
            permitRuleParamVoList.Add(axleWeightName);


            // The PropertyValue of this definition chooses between per-row validation (OPT-2,
            // OPT-3) and single load-dimension validation (OPT-1).
            var oCdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                                       .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, oDSupplementDto.PermitCode, 153, oDSupplementDto.PermitDefSeqNbr);

            //Based on the option parameter for Augmented loading, the validation of XML will be changed. 
            if (StringUtil.equalsIgnoreCaseOr(oCdPermitDefinitionDto.PropertyValue, new string[] { "OPT-2", "OPT-3" }))
            {
                // Only rows marked weight-special are checked. If none are marked, no per-axle
                // call runs and the result holds only the final flag entry.
                permitLoadChartValDtoVos = permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == Constants.YES).ToList();
                foreach (var permitLoadChartValDtoVo in permitLoadChartValDtoVos)
                {
                   
                    PermitAxleWgtDtoVos.Clear();
                    isVCEUsed = false;
                    vceWeightTypeParam.ParamValue = string.Empty;
                    // Both parameters are visited, but only the VCE WEIGHT TYPE entry does work,
                    // and only when ReducedLoadRestriction is true. When it is false, no axles are
                    // gathered and the per-axle call gets an empty list.
                    foreach (var pms in permitRuleParamVoList)
                    {
                        if (ReducedLoadRestriction && pms.ParamName == "VCE WEIGHT TYPE")
                        {
                            // A row with a VCE file number counts as VCE-used. Its axles are not
                            // added, so the per-axle method skips its maximum-load and
                            // group-weight checks for that row.
                            if (permitLoadChartValDtoVo.VceFileNbr != null && permitLoadChartValDtoVo.VceFileNbr != "")
                            {
                                isVCEUsed = true;
                                if (permitLoadChartValDtoVo.VceWeightType == ODOWConstants.VceWeightType.Normal)
                                {
                                    if (permitLoadChartValDtoVo.AxleUid != 0)
                                    {
                                        // Totals over the row's axles count -1 loads as 0. For
                                        // example, normal loads 5000, 6000 and -1 sum to 11000,
                                        // and reduced loads 5000, 4000 and -1 sum to 9000.
                                        var NetNormalWgt = 0;
                                        var NetReducedWgt = 0;
                                        var xPermitAxlwgtDtoVo = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(permitLoadChartValDtoVo.AxleUid);
                                        NetNormalWgt = xPermitAxlwgtDtoVo.Sum(a => (!a.NormalLoad.Equals(-1) ? a.NormalLoad : 0));
                                        NetReducedWgt = xPermitAxlwgtDtoVo.Sum(a => (!a.ReducedLoad.Equals(-1) ? a.ReducedLoad : 0));
                                        // The Normal weight type is written only when the totals
                                        // differ, as in 11000 against 9000. When they are equal
                                        // the parameter stays empty.
                                        if (NetNormalWgt != NetReducedWgt)
                                        {
                                            pms.ParamValue = permitLoadChartValDtoVo.VceWeightType;
                                        }
                                    }
                                }
                                else if (permitLoadChartValDtoVo.VceWeightType == ODOWConstants.VceWeightType.Exceptional)
                                {
                                    // An Exceptional weight type is always written, with no weight
                                    // comparison.
                                    pms.ParamValue = permitLoadChartValDtoVo.VceWeightType;
                                }
                            }
                            else
                            {
                                // Without a VCE file, the row's axles go to the maximum-load
                                // check. An AxleUid of 0 adds nothing, so that row's check sees an
                                // empty list.
                                if (permitLoadChartValDtoVo.AxleUid != 0)
                                {
                                    var permitAxlwgtDtoVoList = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(permitLoadChartValDtoVo.AxleUid);
                                    // Axle weights, isVCEUsed and the param value are reset at
                                    // the start of each chart row, so each row is checked only
                                    // against its own axles and state.
                                    PermitAxleWgtDtoVos.AddRange(permitAxlwgtDtoVoList);
                                    isVCEUsed = false;
                                }
                            }
                        }
                    }
                    // Runs once per row with the shared error collections and ref flag, so each
                    // row's messages are appended in row order.
                    var appErrLst = ValidateSeasonalxmlPerAxle(context,odLoadDimensionDto, isVCEUsed, ReducedLoadRestriction, PermitAxleWgtDtoVos, appErrorsWarning, appErrorsHardStop, ref RestrictionBczofManualAxleDes, permitRuleParamVoList);
                    appErrorMessages.AddRange(appErrLst);
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(oCdPermitDefinitionDto.PropertyValue, new string[] { "OPT-1" }))
            {
                // Used only for the normal-load total below. The no-VCE path fetches the same
                // AxleUid again.
                var PermitAxleWgtDtoVoList = odowServiceLocator.getMcsPermitAxleWgtService()
                    .getMcsPermitAxleWgtDtos(odLoadDimensionDto.AxleUid);
                foreach (var pms in permitRuleParamVoList)
                {
                    if (ReducedLoadRestriction && pms.ParamName == "VCE WEIGHT TYPE")
                    {
                        // OPT-1 follows the same rules as the per-row path, but reads the VCE
                        // number, weight type and axles from the load dimension itself.
                        if (odLoadDimensionDto.VceFileNbr != null && StringUtil.isNotBlank(odLoadDimensionDto.VceFileNbr))
                        {
                            isVCEUsed = true;
                            if (odLoadDimensionDto.VceWeightType == ODOWConstants.VceWeightType.Normal)
                            {
                                // The trimmed VCE file number finds a supplement, and that
                                // supplement's load dimension supplies the axles for the reduced
                                // total.
                                string vceFileNbr = odLoadDimensionDto.VceFileNbr.Trim();
                                var supplement = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(vceFileNbr);
                                var vcedimensionTable = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(supplement.LdUid);
                                var vcePermitAxleWgtDtoVoList = odowServiceLocator.getMcsPermitAxleWgtService()
                                    .getMcsPermitAxleWgtDtos(vcedimensionTable.AxleUid);
                                int NetNormalWgt = 0;
                                int NetReducedWgt = 0;
                                // The normal total comes from this permit's own axles, while the
                                // reduced total comes from the VCE's axles. In both, -1 counts as
                                // 0.
                                NetNormalWgt =
                                    PermitAxleWgtDtoVoList.Sum(a => (!a.NormalLoad.Equals(-1) ? a.NormalLoad : 0));
                                NetReducedWgt =
                                    vcePermitAxleWgtDtoVoList.Sum(a =>
                                        (!a.ReducedLoad.Equals(-1) ? a.ReducedLoad : 0));
                                if (NetNormalWgt != NetReducedWgt)
                                {
                                    // Set only when the VCE's reduced total differs from this
                                    // permit's normal total.
                                    pms.ParamValue = odLoadDimensionDto.VceWeightType;
                                }
                            }
                            else if (odLoadDimensionDto.VceWeightType == ODOWConstants.VceWeightType.Exceptional)
                            {
                                pms.ParamValue = odLoadDimensionDto.VceWeightType;
                            }
                        }
                        else
                        {
                            // As in the per-row path, an AxleUid of 0 leaves the axle list empty
                            // for the maximum-load check.
                            if (odLoadDimensionDto.AxleUid != 0)
                            {
                                var PermitAxleWgtDtoVoLisyt = odowServiceLocator.getMcsPermitAxleWgtService()
                                    .getMcsPermitAxleWgtDtos(odLoadDimensionDto.AxleUid);
                                PermitAxleWgtDtoVos.AddRange(PermitAxleWgtDtoVoLisyt);
                                isVCEUsed = false;
                            }
                        }
                    }
                }

                // OPT-1 makes exactly one per-axle call, using the load dimension and whatever
                // axles were gathered.
                var appErrLst = ValidateSeasonalxmlPerAxle(context, odLoadDimensionDto, isVCEUsed, ReducedLoadRestriction, PermitAxleWgtDtoVos, appErrorsWarning, appErrorsHardStop, ref RestrictionBczofManualAxleDes, permitRuleParamVoList);
                appErrorMessages.AddRange(appErrLst);
            }
            // Added after all severity entries, so callers can expect the flag entry last. Its
            // first item is the key and its second item is YES or NO.
            var lstmsg = new List<string>();
            lstmsg.Add("RestrictionBczOfManualAxleDesc");

            if (RestrictionBczofManualAxleDes)
            {
                lstmsg.Add(Constants.YES);
            }
            else
            {
                lstmsg.Add(Constants.NO);
            }

            appErrorMessages.Add(lstmsg);


            return appErrorMessages;
        }

        /// <summary>
        /// Works in two stages. First, when no VCE is used and reduced-load restriction applies, it
        /// checks the heaviest axle load and the group weight against settings. Then it evaluates
        /// rules 117 and 118 against the given parameters. It returns only the message entries
        /// built here, and reports the manual-axle restriction through the ref flag.
        /// </summary>
        private List<List<string>> ValidateSeasonalxmlPerAxle(SessionContext context, McsPermitOdowLoadDimDto odLoadDimensionDto, bool isVCEUsed, bool ReducedLoadRestriction, List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, AppErrors appErrorsWarning, AppErrors appErrorsHardStop, ref bool RestrictionBczofManualAxleDes, List<PermitRuleParamVo> permitRuleParamVoList)
        {
            List<List<string>> appErrorMessages = new List<List<string>>();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            // The non-short-circuit & evaluates both operands. The result is the same as a logical
            // and.
            if (!isVCEUsed & ReducedLoadRestriction)
            {
                if (PermitAxleWgtDtoVos.Count > 0)
                {
                    // The larger of the two maxima is compared with the limit. For example, normal
                    // loads 8000 and 9000 with reduced loads 7000 and 9500 give 9500. A -1 entry
                    // can only be the maximum when every entry is -1.
                    int Max_NormalLoad = PermitAxleWgtDtoVos.Max(a => a.NormalLoad);
                    int Max_ReducedLoad = PermitAxleWgtDtoVos.Max(a => a.ReducedLoad);
                    var Max_ReducedLoadUsed = (Max_ReducedLoad > Max_NormalLoad ? Max_ReducedLoad : Max_NormalLoad);
                    if (Max_ReducedLoadUsed > Convert.ToInt32(ODOWSettings.ReducedLoadRestrictionAxleWeight))
                    {
                        // Rule 110 is looked up by Id for the PrintOO execution type. First()
                        // throws InvalidOperationException if the cache holds no such rule.
                        IEnumerable<XElement> rulesetColl_OO110 = GetRulsetCollection(XmlCollectionElement.XMLEditBusinessRuleVOElementCollection, ExecutionType.PrintOO, 110, false);

                        XMLEditBusinessRuleVO rule = specialConditionService.XEelementToXMLEditBusinessRuleVO((rulesetColl_OO110.First()), context);
                        // The warning is added only for annual, project, single and certificate
                        // categories, but the flag below is set for every category once the limit
                        // is exceeded.
                        if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.CERTIFICATE }))
                        {
                            var appmessages = new List<string>();
                            AppError appError = new AppError(rule.XMLValCommonVOObj.Message, false);
                            appErrorsWarning.addAppError(appError);
                            appmessages.Add("WR");
                            appmessages.Add(appError.Message);
                            appErrorMessages.Add(appmessages);
                        }
                        RestrictionBczofManualAxleDes = true;
                    }
                }
                // This group-weight check is separate from the axle result, so it can set the flag
                // even when the axle list is empty.
                if (odLoadDimensionDto.GroupWeight > Convert.ToDouble(ODOWSettings.SeasonalTotalWeightRequested))
                {
                    RestrictionBczofManualAxleDes = true;
                }
            }
            // When ReducedLoadRestriction is false, this list stays empty and no rule runs. Stage
            // one also needs that flag, so the result is then empty.
            List<XElement> rulesetCollMaster = new List<XElement>();
            if (ReducedLoadRestriction)
            {
                // AddRange enumerates the filtered cache query here. Rules with Id 117 and then
                // 118 are added in that order.
                rulesetCollMaster.AddRange(GetRulsetCollection(XmlCollectionElement.XMLEditBusinessRuleVOElementCollection, ExecutionType.PrintOO, 117));
                rulesetCollMaster.AddRange(GetRulsetCollection(XmlCollectionElement.XMLEditBusinessRuleVOElementCollection, ExecutionType.PrintOO, 118));
            }

            foreach (XElement rulesetElementItem in rulesetCollMaster)
            {
                // The out value tells whether the rule fired. The errors returned by
                // ValidateXMLEditBusinessRuleVO go to the hard-stop collection whether it fired or
                // not.
                bool XappErrorMessages = false;
                XMLEditBusinessRuleVO rule = specialConditionService.XEelementToXMLEditBusinessRuleVO(rulesetElementItem, context);
                appErrorsHardStop.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(rule, permitRuleParamVoList, out XappErrorMessages));

                if (XappErrorMessages)
                {
                    // Because of the else-if, a rule whose action list holds "HS" is handled as a
                    // hard stop even if it also holds "WR".
                    if (rule.XMLValCommonVOObj.ActionList.Contains("HS"))
                    {
                        var appmessages = new List<string>();
                        // Rule 117's message gets the parameter name "VCE WEIGHT TYPE" as its
                        // first format argument.
                        if (StringUtil.equalsIgnoreCaseOr(rule.Id.ToString(), new string[] { "117" }))
                        {
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.CERTIFICATE }))
                            {
                                AppError appError = new AppError((string.Format(rule.XMLValCommonVOObj.Message, "VCE WEIGHT TYPE", false)));
                                appErrorsHardStop.addAppError(appError);
                                appmessages.Add("HS");
                                appmessages.Add(appError.Message);
                                appErrorMessages.Add(appmessages);

                            }
                        }

                        // Rule 119's message gets "AXLE WEIGHT" as its first format argument.
                        if (StringUtil.equalsIgnoreCaseOr(rule.Id.ToString(), new string[] { "119" }))
                        {
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.CERTIFICATE }))
                            {
                                AppError appError = new AppError((string.Format(rule.XMLValCommonVOObj.Message, "AXLE WEIGHT", false)));
                                appErrorsHardStop.addAppError(appError);
                                appmessages.Add("HS");
                                appmessages.Add(appError.Message);
                                appErrorMessages.Add(appmessages);

                            }
                        }
                    }
                    else if (rule.XMLValCommonVOObj.ActionList.Contains("WR"))
                    {
                        var appmessages = new List<string>();
                        // The rule 118 warning uses EnMessage unchanged, not the formatted Message
                        // used by the hard-stop rules.
                        if (StringUtil.equalsIgnoreCaseOr(rule.Id.ToString(), new string[] { "118" }))
                        {
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.CERTIFICATE }))
                            {
                                AppError appError = new AppError(rule.XMLValCommonVOObj.EnMessage, false);
                                appErrorsWarning.addAppError(appError);
                                appmessages.Add("WR");
                                appmessages.Add(appError.Message);
                                appErrorMessages.Add(appmessages);

                            }
                        }
                    }
                }
            }
            return appErrorMessages;
        }

        /// <summary>
        /// Narrows a given rule collection by the TransType text under XMLValCommonVO and by the
        /// RefCode attribute. Both comparisons are upper-cased and trimmed, and a null argument
        /// skips its filter. The Where filters are deferred, so elements are read only when the
        /// caller enumerates the result.
        /// </summary>
        public IEnumerable<XElement> GetRulsetCollectionByRefCode(IEnumerable<XElement> rulsetCollection, string refcode, string transectioncode)
        {
            logger.debug("Entering SpecialConditionServiceImpl.GetRulsetCollectionByRefCode()");
            try
            {
                if (transectioncode != null)
                {
                    // The argument is normalized once before the lambda captures it, so every
                    // element is compared with the upper-cased, trimmed value.
                    transectioncode = transectioncode.ToUpper().Trim();
                    rulsetCollection = rulsetCollection.Where(a => a.Element("XMLValCommonVO").Element("TransType").Value.ToUpper().Trim() == transectioncode);
                }

                if (refcode != null)
                {
                    refcode = refcode.ToUpper().Trim();
                    // Applied after the transaction filter, so an element must match both when
                    // both arguments are given.
                    rulsetCollection = rulsetCollection.Where(a => (a.Attribute("RefCode").Value).ToUpper().Trim() == refcode);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.GetRulsetCollection():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.GetRulsetCollection():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.GetRulsetCollection()");
            return rulsetCollection;
        }

        /// <summary>
        /// Reads the child of the cached root named after the collection enum value, then the
        /// matching rule elements inside it. It keeps rules whose comma-separated ExecutionType
        /// attribute lists the execution type name, and, when id &gt; 0, whose trimmed
        /// XMLValCommonVO Id equals id. It returns null for a collection type not handled below.
        /// </summary>
        public IEnumerable<XElement> GetRulsetCollection(XmlCollectionElement collectiontype, ExecutionType executionType, int id, bool isConfugurability = false)
        {
            logger.debug("Entering SpecialConditionServiceImpl.GetRulsetCollection()");
            IEnumerable<XElement> rulsetCollection = null;
            try
            {
                // All lookups read this cached root element. The returned sequences are lazy
                // queries over it.
                XElement cbr = ODOWSettings.getCacheXMLFile;
                // Split entries are not trimmed. For example, "PrintOO,Other" matches PrintOO, but
                // "Other, PrintOO" gives " PrintOO", which does not match.
                char[] executionTypearry = new char[] { ',' };

                if (collectiontype == XmlCollectionElement.XMLEditBusinessRuleVOElementCollection)
                {
                    if (id > 0)
                    {
                        string strid = id.ToString();
                        // The Id match is exact after trimming the attribute. For example, id 117
                        // becomes "117" and matches an Id of " 117 ".
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLEditBusinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()) & a.Element("XMLValCommonVO").Attribute("Id").Value.Trim() == strid);
                    }
                    else if (isConfugurability)
                    {
                        // isConfugurability applies only to edit rules and only when id <= 0. It
                        // returns every edit rule without the execution-type filter.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLEditBusinessRuleVO");
                    }
                    else
                    {
                        // Default for edit rules: only the execution-type filter.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLEditBusinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()));
                    }
                }
                else if (collectiontype == XmlCollectionElement.XMLDocBussinessRuleVOElementCollection)
                {
                    if (id > 0)
                    {
                        string strid = id.ToString();
                        // Document rules follow the same id and execution-type pattern, with
                        // element name XMLDocBussinessRuleVO and no configurability option.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLDocBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()) & a.Element("XMLValCommonVO").Attribute("Id").Value.Trim() == strid);
                    }
                    else
                    {
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLDocBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()));
                    }
                }
                else if (collectiontype == XmlCollectionElement.XMLCondBussinessRuleVOElementCollection)
                {
                    if (id > 0)
                    {
                        string strid = id.ToString();
                        // Condition rules use the same pattern with element name
                        // XMLCondBussinessRuleVO.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLCondBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()) & a.Element("XMLValCommonVO").Attribute("Id").Value.Trim() == strid);
                    }
                    else
                    {
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLCondBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()));
                    }
                }
                else if (collectiontype == XmlCollectionElement.XMLHolyBussinessRuleVOElementCollection)
                {
                    if (id > 0)
                    {
                        string strid = id.ToString();
                        // The same pattern applies to XMLHolyBussinessRuleVO elements.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLHolyBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()) & a.Element("XMLValCommonVO").Attribute("Id").Value.Trim() == strid);
                    }
                    else
                    {
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLHolyBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()));
                    }
                }
                else if (collectiontype == XmlCollectionElement.XMLAttachmentBussinessRuleVOElementCollection)
                {
                    if (id > 0)
                    {
                        string strid = id.ToString();
                        // The same pattern applies to XMLAttachmentBussinessRuleVO elements.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLAttachmentBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()) & a.Element("XMLValCommonVO").Attribute("Id").Value.Trim() == strid);
                    }
                    else
                    {
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLAttachmentBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()));
                    }

                }
                else if (collectiontype == XmlCollectionElement.XMLGenericBussinessRuleVOElementCollection)
                {
                    if (id > 0)
                    {
                        string strid = id.ToString();
                        // The same pattern applies to XMLGenericBussinessRuleVO elements, which is
                        // the last collection type handled.
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLGenericBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()) & a.Element("XMLValCommonVO").Attribute("Id").Value.Trim() == strid);
                    }
                    else
                    {
                        rulsetCollection = cbr.Elements(collectiontype.ToString()).Elements("XMLGenericBussinessRuleVO").Where(a => a.Attribute("ExecutionType").Value.Split(executionTypearry).Select(xet => xet.ToString()).Contains(executionType.ToString()));
                    }
                  

                }
            }
            catch (Exception e)
            {
                // Only errors raised while the query is built reach this handler. Errors from
                // missing attributes surface later, when the caller enumerates the result.
                logger.fatal("Exception in SpecialConditionServiceImpl.GetRulsetCollection():" + e);
                throw new Exception("Exception in SpecialConditionServiceImpl.GetRulsetCollection():" + e.Message, e);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.GetRulsetCollection()");
            // Can be null, as noted above, and is otherwise a deferred query that callers such as
            // ValidateSeasonalxmlPerAxle enumerate.
            return rulsetCollection;
        }
    }
    #endregion

}
