/*
 * Validates the dimensions and weights entered on the load dimension page against XML rule
 * definitions fetched from the special condition service. The validation method gathers a fixed
 * set of in-progress rules by id, builds one list of named decimal parameters from the page DTO
 * plus a configured width setting, and evaluates each rule against that list. Rules that run and
 * carry an "HS" action add a formatted message to the error collection, while those with a "WR"
 * action add a formatted warning to a separate collection. A small helper reduces a collection to
 * a pass or fail flag.
 */
using GenDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Xml.Linq;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
    {
        /// <summary>
        /// Returns true only when AppUtil extracts neither errors nor messages from the given
        /// collection, so any recorded entry of either kind yields false.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValidated = true;
            // if error or warning exist then return false
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            { isValidated = false; }
            return isValidated;
        }
        /// <summary>
        /// Writes evaluation results and blocking messages into appErrors and warning messages into
        /// appErrorsWarning; nothing is returned, so callers inspect both collections afterwards,
        /// which SetValidateMessage can reduce to a flag.
        /// </summary>
        public void ValidateXmlValidationForLoadDimensionPage(AppErrors appErrors, AppErrors appErrorsWarning, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // The session context is read once and passed to every rule conversion in the loop.
            SessionContext sessionContext = UtilSettings.SessionContext;
            // Label text inside the messages comes from the "Resources.Text" resource set in the
            // App_GlobalResources assembly; GetString returns null for a missing key, and
            // String.Format renders a null argument as an empty string.
            System.Resources.ResourceManager resxManager = new System.Resources.ResourceManager("Resources.Text", System.Reflection.Assembly.Load("App_GlobalResources"));
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            // Rules are appended in fetch order and evaluated in that order, so messages appear as
            // 96, 97, 98, 100, 101, 102, 103, 104, then 123; each fetch asks for
            // XML_VALIDATION_RULE entries of IN_PROGRESS execution type, and a rule added here
            // also needs a branch below to get formatted text.
            List<XElement> ruleSet = new List<XElement>();
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
            96, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           97, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           98, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           100, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           101, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           102, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           103, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           104, false));
            ruleSet.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XML_VALIDATION_RULE, SpecConditionConstants.XmlValidation.ExecutionType.IN_PROGRESS,
           123, false));

            // Every value is the ToString() form of a DTO property tagged DECIMAL, and this single
            // list is handed to every rule, so each rule receives all parameters whether or not it
            // uses them.
            List<PermitRuleParamVo> xmlValidationFinalParamVos = new List<PermitRuleParamVo>();
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "LoadWidth", ParamValue = mcsPermitOdowLoadDimDto.LoadWidth.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "OverallWidth", ParamValue = mcsPermitOdowLoadDimDto.OverAllWidth.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "LoadHeight", ParamValue = mcsPermitOdowLoadDimDto.LoadHeight.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "OverallHeight", ParamValue = mcsPermitOdowLoadDimDto.OverAllHeight.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "LoadLength", ParamValue = mcsPermitOdowLoadDimDto.LoadLength.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "OverallCombLength", ParamValue = mcsPermitOdowLoadDimDto.OverAllLength.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "MfgRatedCapacity", ParamValue = mcsPermitOdowLoadDimDto.MfgRating.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "LoadWeigth", ParamValue = mcsPermitOdowLoadDimDto.LdWeigth.ToString(), DataType = "DECIMAL" });
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "TrailerWidth", ParamValue = mcsPermitOdowLoadDimDto.TrailerWidth.ToString(), DataType = "DECIMAL" });
            // HTA_WIDTH comes from ODOWSettings rather than the DTO, giving the rules a configured
            // value alongside the entered ones; the same setting is reused in the message text for
            // rules 101 to 104.
            xmlValidationFinalParamVos.Add(new PermitRuleParamVo { ParamName = "HTA_WIDTH", ParamValue = ODOWSettings.HTA_WIDTH.ToString(), DataType = "DECIMAL" });
            foreach (var item in ruleSet)
            {
                // Reset for each rule; ValidateXMLEditBusinessRuleVO reports through this out flag
                // whether the rule ran, and messages are built only when it did.
                bool ruleExectued = false;
                // Each XElement is converted into a rule object whose Id, Message and ActionList
                // drive the branches below.
                var xmlRule = specialConditionService.XEelementToXMLEditBusinessRuleVO(item, sessionContext);
                // Whatever the evaluation returns is merged into appErrors before the execution
                // flag is checked, so those results are kept even when no message branch follows.
                appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlRule, xmlValidationFinalParamVos, out ruleExectued));
                if (ruleExectued)
                {
                    // "HS" is tested before "WR", so a rule whose action list matches both
                    // produces only the error and never the warning.
                    if (xmlRule.XMLValCommonVOObj.ActionList.Contains("HS"))
                    {
                        AppError error = new AppError();

                        // The rule's Message is the format string and each id supplies its own
                        // argument list; if the message has more placeholders than arguments given
                        // here, String.Format throws a FormatException.
                        if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "96"))
                        {
                            // Rules 96, 97 and 98 each pass a load label as {0} and the matching
                            // overall label as {1}, the same pairs the warning branch uses.
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadWidth"), resxManager.GetString("lblOverallWidth")));
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "97"))
                        {
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadHeigth"), resxManager.GetString("lblOverallHight")));
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "98"))
                        {
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadLength"), resxManager.GetString("lblOverallLength")));
                            }
                            else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "100"))
                        {
                            // Rule 100 pairs the load weight label with the manufacturer rated
                            // capacity label.
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadWeigth"), resxManager.GetString("lblMfgRatedCapacity")));
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "101"))
                        {
                            // Rules 101 to 104 share one four-argument list: trailer width label,
                            // the HTA_WIDTH value with a " m" suffix, then the load and overall
                            // width labels as {2} and {3}; a setting of 2.6 becomes "2.6 m".
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblTrailerWidth"),
                                ODOWSettings.HTA_WIDTH + " m", resxManager.GetString("lblLoadWidth"), resxManager.GetString("lblOverallWidth")));
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "102"))
                        {
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblTrailerWidth"),
                                ODOWSettings.HTA_WIDTH + " m", resxManager.GetString("lblLoadWidth"), resxManager.GetString("lblOverallWidth")));
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "103"))
                        {
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblTrailerWidth"),
                                        ODOWSettings.HTA_WIDTH + " m", resxManager.GetString("lblLoadWidth"), resxManager.GetString("lblOverallWidth")));
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "104"))
                        {
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblTrailerWidth"),
                                        ODOWSettings.HTA_WIDTH + " m", resxManager.GetString("lblLoadWidth"), resxManager.GetString("lblOverallWidth")));

                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "123"))
                        {
                            // Rule 123 orders its labels differently from the 101 to 104 group:
                            // overall width first, then trailer width, then load width, with no
                            // HTA_WIDTH value.
                            error = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblOverallWidth"),
                                resxManager.GetString("lblTrailerWidth"), resxManager.GetString("lblLoadWidth")));
                        }
                        // Errors land in appErrors, the same collection that already holds the
                        // evaluation results merged above.
                        appErrors.addAppError(error);
                    }
                    else if (xmlRule.XMLValCommonVOObj.ActionList.Contains("WR"))
                    {

                        // Formatted text here is built for ids 96, 97 and 98, and each warning
                        // passes false as the second AppError argument, unlike the error branch.
                        AppError warning = new AppError();
                        if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "96"))
                        {
                            warning = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadWidth"), resxManager.GetString("lblOverallWidth")), false);
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "97"))
                        {
                            warning = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadHeigth"), resxManager.GetString("lblOverallHight")), false);
                        }
                        else if (StringUtil.equalsIgnoreCase(xmlRule.Id.ToString(), "98"))
                        {
                            warning = new AppError(string.Format(xmlRule.XMLValCommonVOObj.Message, resxManager.GetString("lblLoadLength"), resxManager.GetString("lblOverallLength")), false);
                        }
                        // Warnings go to the separate appErrorsWarning collection, keeping them
                        // apart from the entries in appErrors.
                        appErrorsWarning.addAppError(warning);
                    }
                }
            }
        }

    }
}
