/*
 * Filters stored validation rule sets by permit, screen and action, and evaluates a rule set's
 * groups against named parameter values to get a true/false verdict. It also converts rule-set
 * objects to and from XElement trees and looks up permit conditions by their text. A rule set
 * holds ordered groups of rules. Each rule compares one named parameter with a literal or with
 * another parameter. The rule results in a group are combined with the group's ParamJoin, and the
 * group results are combined with their GroupJoin values. The three Validate methods share
 * ValidateXMLRule and ComparePermitParamXML, and only their input type differs.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitGenUtil.Util;
using static PermitGenUtil.Util.SpecConditionConstants;
using System;
using System.Linq;
namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {

        /// <summary>
        /// Returns the rule sets of the given collection and execution type that list PermitCode,
        /// narrowed further by collection type. Edit and Conditional sets are filtered by screen
        /// and by action, and Report sets by screen only; any other collection type gets only the
        /// permit filter.
        /// </summary>
        public List<XElement> GetRulsetCollectionByPermit(
            XmlValidation.XmlCollectionElement collectiontype, XmlValidation.ExecutionType executionType, string PermitCode, string screenid, Boolean isForwarding)
        {
            logger.debug("Entering SpecialConditionServiceImpl.GetRulsetCollection()");

            IEnumerable<XElement> Permits = null;

            try
            {
                var EditActionList = new List<string> { "HS", "WR" };
                var forwordingActionList = new List<string> { "FI", "FO" };
                var TG = new List<String>();
                TG.Add("TG");

                // The Where calls below are lazy, so their predicates run only when ToList builds
                // the result on the return line.
                Permits = GetRulsetCollection(collectiontype, executionType, 0, false);

                // A rule set matches when any Code under its PermitCodeList equals PermitCode
                // exactly. The comparison is ordinal and case-sensitive.
                Permits = Permits.Where(a => a.Element("XMLValCommonVO").Element("PermitCodeList").Elements("Code").Any(b => b.Value == PermitCode));

                if (collectiontype == XmlValidation.XmlCollectionElement.Edit)
                {
                    // A null or all-blank screenid skips the screen filter, so a value of " "
                    // keeps every screen. A non-blank value is compared untrimmed and
                    // case-sensitively, so " S1" does not match "S1".
                    if (screenid != null && screenid.Trim() != string.Empty)
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Element("SCREENID").Value == screenid);
                    }


                    // Forwarding keeps sets with at least one FI or FO action. Otherwise sets need
                    // at least one HS or WR action. A set listing both kinds passes either way.
                    if (isForwarding)
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Elements("ActionList").Elements("Action").Any(b => forwordingActionList.Contains(b.Value)));
                    }
                    else
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Elements("ActionList").Elements("Action").Any(b => EditActionList.Contains(b.Value)));
                    }
                }



                if (collectiontype == XmlValidation.XmlCollectionElement.Conditional)
                {
                    // The screen and action filtering here is the same as in the Edit branch.
                    if (screenid != null && screenid.Trim() != string.Empty)
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Element("SCREENID").Value == screenid);
                    }


                    if (isForwarding)
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Elements("ActionList").Elements("Action").Any(b => forwordingActionList.Contains(b.Value)));
                    }
                    else
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Elements("ActionList").Elements("Action").Any(b => EditActionList.Contains(b.Value)));
                    }


                }

                // Report rule sets are never filtered by action, whatever isForwarding is.
                if (collectiontype == XmlValidation.XmlCollectionElement.Report)
                {
                    if (screenid != null && screenid.Trim() != string.Empty)
                    {
                        Permits = Permits.Where(a => a.Element("XMLValCommonVO").Element("SCREENID").Value == screenid);
                    }
                }
            }
            catch (Exception appException)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.GetRulsetCollection():" + appException);
                throw new Exception("Exception in SpecialConditionServiceImpl.GetRulsetCollection():" + appException.Message, appException);
            }
            logger.debug("Exiting SpecialConditionServiceImpl.GetRulsetCollection()");
            return Permits == null ? new List<XElement>() : Permits.ToList();

        }


        /// <summary>
        /// Sets isValid to the combined verdict of every rule group. Nothing in this method adds to
        /// the returned AppErrors, so callers must read isValid. When there are no groups, isValid
        /// stays false. Any failure, including a parameter that a rule names but the list lacks, is
        /// rethrown wrapped in a plain Exception.
        /// </summary>
        public AppErrors ValidateXMLEditBusinessRuleVO(XMLEditBusinessRuleVO xMLEditBusinessRuleVO, List<PermitRuleParamVo> permitRuleParamVoList, out Boolean isValid)
        {
            logger.debug("Entering PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            isValid = false;
            AppErrors appErrorsList = new AppErrors();
            try
            {
                // Groups are sorted by Order before evaluation, because CheckGroupJoin combines
                // them in list sequence and each group carries its own GroupJoin. The rule XML can
                // list groups in any order.
                var grouprules = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.OrderBy(a => a.Order).ToArray<XMLRuleGroupVO>();
                if (grouprules.Length > 0 && appErrorsList.size() == 0)
                {
                    List<Tuple<bool, string>> itemlist = new List<Tuple<bool, string>>();
                    foreach (XMLRuleGroupVO xMLRuleGroupVO in grouprules)
                    {
                        var rules = xMLRuleGroupVO.XMLRules;
                        List<Boolean> boolList = new List<bool>();
                        // Every rule in the group is evaluated, with no early exit. A rule naming
                        // an absent parameter therefore throws even when the other rules would
                        // already decide the group.
                        foreach (XMLRuleVO XMLRule in xMLRuleGroupVO.XMLRules)
                        {
                            boolList.Add(ValidateXMLRule(XMLRule, permitRuleParamVoList));

                        }
                        // The group's rule results are folded together with the group's ParamJoin.
                        Boolean added = CheckGroup(boolList, 0, xMLRuleGroupVO.ParamJoin, false);
                        // Each group's result is paired with that group's GroupJoin, which
                        // CheckGroupJoin uses to link it to the neighbouring groups.
                        itemlist.Add(new Tuple<bool, string>(added, xMLRuleGroupVO.GroupJoin));
                    }
                    isValid = CheckGroupJoin(itemlist, 0, false);





                }

            }
            catch (Exception appException)
            {
                logger.fatal("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + appException);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + appException.Message, appException);
            }

            logger.debug("Exiting PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            return appErrorsList;
        }


        /// <summary>
        /// Evaluates a conditional rule set exactly as the edit validator does. The verdict goes to
        /// isValid, and the returned AppErrors gets nothing added here.
        /// </summary>
        public AppErrors ValidateXMLCondBussinessRuleVO(XMLCondBussinessRuleVO xMLEditBusinessRuleVO, List<PermitRuleParamVo> permitRuleParamVoList, out Boolean isValid)
        {
            logger.debug("Entering PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            isValid = false;
            AppErrors appErrorsList = new AppErrors();
            try
            {
                var grouprules = xMLEditBusinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.OrderBy(a => a.Order).ToArray<XMLRuleGroupVO>();
                if (grouprules.Length > 0 && appErrorsList.size() == 0)
                {
                    List<Tuple<bool, string>> itemlist = new List<Tuple<bool, string>>();
                    foreach (XMLRuleGroupVO xMLRuleGroupVO in grouprules)
                    {
                        var rules = xMLRuleGroupVO.XMLRules;
                        List<Boolean> boolList = new List<bool>();
                        foreach (XMLRuleVO XMLRule in xMLRuleGroupVO.XMLRules)
                        {
                            boolList.Add(ValidateXMLRule(XMLRule, permitRuleParamVoList));

                        }
                        Boolean added = CheckGroup(boolList, 0, xMLRuleGroupVO.ParamJoin, false);
                        itemlist.Add(new Tuple<bool, string>(added, xMLRuleGroupVO.GroupJoin));
                    }
                    isValid = CheckGroupJoin(itemlist, 0, false);





                }

            }
            catch (Exception appException)
            {
                logger.fatal("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + appException);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + appException.Message, appException);
            }

            logger.debug("Exiting PermitRulesetServiceImpl.ValidatePermitRuleSet()");
            return appErrorsList;
        }

        /// <summary>
        /// Evaluates a generic rule set exactly as the edit validator does. The verdict goes to
        /// isValid, and the returned AppErrors gets nothing added here.
        /// </summary>
        public AppErrors ValidateXMLGenericBussinessRuleVO(XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO, List<PermitRuleParamVo> permitRuleParamVoList, out Boolean isValid)
        {
            logger.debug("Entering PermitRulesetServiceImpl.ValidateXMLGenericBussinessRuleVO()");
            isValid = false;
            AppErrors appErrorsList = new AppErrors();
            try
            {
                var grouprules = xMLGenericBussinessRuleVO.XMLBussinessRuleVOObj.XMLRuleGroups.OrderBy(a => a.Order).ToArray<XMLRuleGroupVO>();
                if (grouprules.Length > 0 && appErrorsList.size() == 0)
                {
                    List<Tuple<bool, string>> itemlist = new List<Tuple<bool, string>>();
                    foreach (XMLRuleGroupVO xMLRuleGroupVO in grouprules)
                    {
                        var rules = xMLRuleGroupVO.XMLRules;
                        List<Boolean> boolList = new List<bool>();
                        foreach (XMLRuleVO XMLRule in xMLRuleGroupVO.XMLRules)
                        {
                            boolList.Add(ValidateXMLRule(XMLRule, permitRuleParamVoList));

                        }
                        Boolean added = CheckGroup(boolList, 0, xMLRuleGroupVO.ParamJoin, false);
                        itemlist.Add(new Tuple<bool, string>(added, xMLRuleGroupVO.GroupJoin));
                    }
                    isValid = CheckGroupJoin(itemlist, 0, false);

                }

            }
            catch (Exception appException)
            {
                logger.fatal("Exception in PermitRulesetServiceImpl.ValidateXMLGenericBussinessRuleVO():" + appException);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidateXMLGenericBussinessRuleVO():" + appException.Message, appException);
            }

            logger.debug("Exiting PermitRulesetServiceImpl.ValidateXMLGenericBussinessRuleVO()");
            return appErrorsList;
        }


        /// <summary>
        /// Evaluates one rule against the parameter list. Parameter names are matched exactly and
        /// case-sensitively, and the first match wins when a name appears twice.
        /// </summary>
        private bool ValidateXMLRule(XMLRuleVO XMLRule, List<PermitRuleParamVo> permitRuleParamVoList)
        {
            bool isValid = false;
            var currentParam = permitRuleParamVoList.Where(a => a.ParamName == XMLRule.ParamName).FirstOrDefault();
            if (currentParam == null)
            {
                throw new ArgumentException("parameter missing (" + XMLRule.ParamName + ")");
            }
            // For type PARAMETER the rule's value is the trimmed name of a second parameter. That
            // parameter's DataType is copied onto the left parameter before comparing. This
            // changes the shared list item, so later rules on the same parameter see the new
            // DataType.
            if (XMLRule.type == "PARAMETER")
            {
                PermitRuleParamVo permitRuleParamVo = permitRuleParamVoList.Where(a => a.ParamName == XMLRule.value.Trim()).FirstOrDefault();
                currentParam.DataType = permitRuleParamVo.DataType;
                isValid = ComparePermitParamXML(currentParam, permitRuleParamVo.ParamValue, XMLRule.Operator);
            }
            else
            {
                // A literal rule value is trimmed, but the parameter's own value is left untrimmed
                // here.
                isValid = ComparePermitParamXML(currentParam, XMLRule.value.Trim(), XMLRule.Operator);
            }
            return isValid;


        }

        /// <summary>
        /// Compares a parameter value with a rule value by operator code. Codes 7 to 12 are text
        /// tests that ignore DataType. Every other code goes to a typed Compare chosen by DataType,
        /// and an unlisted DataType gives false. ignoreCaseValue is fixed at true, so every
        /// case-sensitive else branch below is unreachable.
        /// </summary>
        private static bool ComparePermitParamXML(PermitRuleParamVo param, string rulevalue, int ParameterOperator)
        {
            bool isVaild = false;
            bool ignoreCaseValue = true;
            if (ParameterOperator.ToString() == "7")
            {
                // Codes 7 and 8 trim the parameter value before calling In; 8 negates the result.
                isVaild = In(param.ParamValue.Trim(), rulevalue, ignoreCaseValue);
            }
            else if (ParameterOperator.ToString() == "8")
            {
                isVaild = !In(param.ParamValue.Trim(), rulevalue, ignoreCaseValue);
            }
            else if (ParameterOperator.ToString() == "9")
            {
                // Codes 9 and 10 pass the parameter value untrimmed to Contains; 10 negates the
                // result.
                isVaild = Contains(param.ParamValue, rulevalue, ignoreCaseValue);
            }
            else if (ParameterOperator.ToString() == "10")
            {
                isVaild = !Contains(param.ParamValue, rulevalue, ignoreCaseValue);
            }
            else if (ParameterOperator.ToString() == "11")
            {
                // Code 11 is an ordinal, case-insensitive prefix test. For example, ParamValue
                // "ABC123" with rule value "abc" gives true.
                if (ignoreCaseValue)
                { isVaild = param.ParamValue.StartsWith(rulevalue, StringComparison.OrdinalIgnoreCase); }
                else
                { isVaild = param.ParamValue.StartsWith(rulevalue); }


            }
            else if (ParameterOperator.ToString() == "12")
            {
                // Code 12 is the matching suffix test: "report.PDF" ends with "pdf" gives true.
                if (ignoreCaseValue)
                { isVaild = param.ParamValue.EndsWith(rulevalue, StringComparison.OrdinalIgnoreCase); }
                else
                { isVaild = param.ParamValue.EndsWith(rulevalue); }

            }
            else
            {
                // DataType is upper-cased, so "int" and "Int" both select INT.
                switch (param.DataType.ToUpper())
                {
                    case "BOOLEAN":
                        {
                            // Convert.ToBoolean accepts only "true" or "false" in any letter case,
                            // with surrounding white space allowed, and throws FormatException on
                            // other text. The operator is ignored, so BOOLEAN rules test equality
                            // only.
                            Boolean ParamValueBooleanType = Convert.ToBoolean(param.ParamValue);
                            Boolean rulevalueBooleanType = Convert.ToBoolean(rulevalue);
                            isVaild = ParamValueBooleanType == rulevalueBooleanType;
                            break;
                        }
                    case "DECIMAL":
                    case "DOUBLE":
                        {
                            // DOUBLE values are also parsed as decimal, using the current
                            // culture's number format. A value such as "1e5" throws
                            // FormatException.
                            decimal ParamValueDecimalType = Convert.ToDecimal(param.ParamValue);
                            decimal ruleValueDecimalType = Convert.ToDecimal(rulevalue);
                            isVaild = Compare(ParamValueDecimalType, ruleValueDecimalType, ParameterOperator);
                            break;
                        }
                    case "INT":
                        {
                            // Convert.ToInt32 returns 0 for a null string and throws
                            // FormatException or OverflowException on bad or out-of-range text.
                            Int32 ParamValueInt32Type = Convert.ToInt32(param.ParamValue);
                            Int32 ruleValueInt32Type = Convert.ToInt32(rulevalue);
                            isVaild = Compare(ParamValueInt32Type, ruleValueInt32Type, ParameterOperator);
                            break;
                        }
                    case "LONG":
                        {
                            long ParamValueLongType = Convert.ToInt64(param.ParamValue);
                            long ruleValueLongType = Convert.ToInt64(rulevalue);
                            isVaild = Compare(ParamValueLongType, ruleValueLongType, ParameterOperator);
                            break;
                        }
                    case "SHORT":
                        {
                            // Int16 holds only -32768 to 32767, so a value such as "40000" throws
                            // OverflowException and the whole validation fails.
                            Int16 ParamValueInt16Type = Convert.ToInt16(param.ParamValue);
                            Int16 ruleValueInt16Type = Convert.ToInt16(rulevalue);
                            isVaild = Compare(ParamValueInt16Type, ruleValueInt16Type, ParameterOperator);
                            break;
                        }
                    case "TEXT":
                        {
                            // TEXT is the only typed case that passes the ignore-case flag to
                            // Compare.
                            isVaild = Compare(param.ParamValue, rulevalue, ParameterOperator, ignoreCaseValue);
                            break;
                        }
                }

            }
            return isVaild;
        }

        /// <summary>
        /// Delegates the lookup of a permit condition by its English and French text, category,
        /// notes and condition category to the DAO. It returns whatever the DAO returns, which may
        /// be null. The DAO is obtained before the try block, so a failure in the factory is not
        /// wrapped.
        /// </summary>
        public McsPermitConditionsDto GetMcsPermitConditionsDtosByText(string EnText, string FrText, string Category, string Notes, string condCategory)
        {
            logger.debug("Entering SpecialConditionServiceImpl.GetMcsPermitConditionsDtosByText()");
            McsPermitConditionsDao mCSCondDao = odowDaoFactory.GetMcsPermitConditionsDao();
            McsPermitConditionsDto condDto = null;

            try
            {
                condDto = mCSCondDao.GetMcsPermitConditionsDtosByText(EnText, FrText, Category, Notes, condCategory);
            }
            catch (Exception appException)
            {
                logger.fatal("Exception in SpecialConditionServiceImpl.ValidatePermitRuleSet():" + appException);
                throw new Exception("Exception in PermitRulesetServiceImpl.ValidatePermitRuleSet():" + appException.Message, appException);
            }

            logger.debug("Exiting SpecialConditionServiceImpl.GetMcsPermitConditionsDtosByText()");
            return condDto;
        }


        /// <summary>
        /// Builds an edit rule-set object from its XML node. The ExecutionType, Id and RefCode
        /// attributes must all be present, because Attribute returns null for a missing one and
        /// reading Value then throws. Id must parse as an Int32.
        /// </summary>
        public XMLEditBusinessRuleVO XEelementToXMLEditBusinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context)
        {
            XMLEditBusinessRuleVO xMLBusinessRuleVO = new XMLEditBusinessRuleVO();
            xMLBusinessRuleVO.ExecutionType = xMLBusinessRuleVONode.Attribute("ExecutionType").Value;
            xMLBusinessRuleVO.Id = Convert.ToInt32(xMLBusinessRuleVONode.Attribute("Id").Value);
            xMLBusinessRuleVO.RefCode = xMLBusinessRuleVONode.Attribute("RefCode").Value;
            // The child element names must match the names written by
            // XMLEditBusinessRuleVOToXEelement, so that a save followed by a load gives back the
            // same structure.
            xMLBusinessRuleVO.XMLValCommonVOObj = XEelementToXMLValCommonVO(xMLBusinessRuleVONode.Element("XMLValCommonVO"), context);
            xMLBusinessRuleVO.XMLBussinessRuleVOObj = XEelementToXMLBussinessRuleVO(xMLBusinessRuleVONode.Element("XMLBussinessRuleVO"));
            return xMLBusinessRuleVO;


        }


        /// <summary>
        /// Writes an edit rule set as an XMLEditBusinessRuleVO element with three attributes and
        /// the XMLValCommonVO and XMLBussinessRuleVO children. GetRulsetCollectionByPermit filters
        /// on these element names. XAttribute throws ArgumentNullException when ExecutionType or
        /// RefCode is null.
        /// </summary>
        public XElement XMLEditBusinessRuleVOToXEelement(XMLEditBusinessRuleVO xMLBusinessRuleVONode)
        {
            XElement MainResult = new XElement("XMLEditBusinessRuleVO");
            XAttribute ExecutionType = new XAttribute("ExecutionType", xMLBusinessRuleVONode.ExecutionType);
            XAttribute Id = new XAttribute("Id", xMLBusinessRuleVONode.Id);
            XAttribute RefCode = new XAttribute("RefCode", xMLBusinessRuleVONode.RefCode);
            MainResult.Add(ExecutionType);
            MainResult.Add(Id);
            MainResult.Add(RefCode);
            var XMLValCommonVO = XMLValCommonVOToXEelement(xMLBusinessRuleVONode.XMLValCommonVOObj);
            var XMLBussinessRuleVO = XMLBussinessRuleVOToXEelement(xMLBusinessRuleVONode.XMLBussinessRuleVOObj);
            MainResult.Add(XMLValCommonVO);
            MainResult.Add(XMLBussinessRuleVO);
            var xmlString = MainResult.ToString();

            return MainResult;


        }
        /// <summary>
        /// Writes the common part of a rule set. ActionList, PermitCodeList and SCREENID are the
        /// elements GetRulsetCollectionByPermit filters on. An empty action or permit list gives an
        /// empty container element, and the permit and action filters can never match it.
        /// </summary>
        public XElement XMLValCommonVOToXEelement(XMLValCommonVO XMLValCommonVOObj)
        {
            var TempResult = new XElement("XMLValCommonVO");
            var TempResultA = new XElement("ActionList");
            // ActionList and PermitCodeList must be non-null, because foreach over null throws.
            // Each entry becomes its own child element, in list order.
            foreach (string action in XMLValCommonVOObj.ActionList)
            {
                XElement ActionList = new XElement("Action");
                ActionList.Value = action;
                TempResultA.Add(ActionList);
            }

            // The English element is spelled ENMessage and the French one FrMessage. A reader must
            // use exactly these casings, since XML names are case-sensitive.
            var TempResultEn = new XElement("ENMessage");
            // Assigning null to XElement.Value throws ArgumentNullException, so every message,
            // TransType and ScreenId must be non-null.
            TempResultEn.Value = XMLValCommonVOObj.EnMessage;

            var TempResultFr = new XElement("FrMessage");
            TempResultFr.Value = XMLValCommonVOObj.FrMessage;

            var TempResultPc = new XElement("PermitCodeList");
            foreach (string PermitCode in XMLValCommonVOObj.PermitCodeList)
            {
                XElement Code = new XElement("Code");
                Code.Value = PermitCode;
                TempResultPc.Add(Code);
            }

            var TempResultTt = new XElement("TransType");
            TempResultTt.Value = XMLValCommonVOObj.TransType;

            var TempResultSID = new XElement("SCREENID");
            TempResultSID.Value = XMLValCommonVOObj.ScreenId;

            TempResult.Add(TempResultA);
            TempResult.Add(TempResultEn);
            TempResult.Add(TempResultFr);
            TempResult.Add(TempResultPc);
            TempResult.Add(TempResultTt);
            TempResult.Add(TempResultSID);
            return TempResult;
        }

        /// <summary>
        /// Writes each rule group as a RuleGroup element holding Order, GroupJoin and ParamJoin,
        /// followed by one Rule element per rule. Groups are written in array order rather than
        /// sorted; the validators sort them by Order at evaluation time.
        /// </summary>
        public XElement XMLBussinessRuleVOToXEelement(XMLBussinessRuleVO XMLBussinessRuleVOObj)
        {
            XElement XMLBussinessRuleVORESULT = new XElement("XMLBussinessRuleVO");
            for (int i = 0; i < XMLBussinessRuleVOObj.XMLRuleGroups.Length; i++)
            {
                XMLRuleGroupVO XMLRuleGroupVO = XMLBussinessRuleVOObj.XMLRuleGroups[i];
                var RuleGroupResult = new XElement("RuleGroup");
                var OrderResult = new XElement("Order");
                OrderResult.Value = XMLRuleGroupVO.Order.ToString();

                var GroupJoinResult = new XElement("GroupJoin");
                GroupJoinResult.Value = XMLRuleGroupVO.GroupJoin.ToString();

                var ParamJoinResult = new XElement("ParamJoin");
                ParamJoinResult.Value = XMLRuleGroupVO.ParamJoin.ToString();

                RuleGroupResult.Add(OrderResult);
                RuleGroupResult.Add(GroupJoinResult);
                RuleGroupResult.Add(ParamJoinResult);


                for (int j = 0; j < XMLRuleGroupVO.XMLRules.Length; j++)
                {
                    XMLRuleVO XMLRule = XMLRuleGroupVO.XMLRules[j];
                    var RuleResult = new XElement("Rule");

                    var ParamNameResult = new XElement("ParamName");
                    ParamNameResult.Value = XMLRule.ParamName;

                    var OperatorResult = new XElement("Operator");
                    // The operator is stored as its decimal text, for example "11" for the prefix
                    // test, which is the form ComparePermitParamXML reads.
                    OperatorResult.Value = XMLRule.Operator.ToString();

                    var valueResult = new XElement("value");
                    valueResult.Value = XMLRule.value;

                    var typeResult = new XElement("type");
                    // type holds "PARAMETER" when value names another parameter; any other type
                    // makes value a literal.
                    typeResult.Value = XMLRule.type;

                    RuleResult.Add(ParamNameResult);
                    RuleResult.Add(OperatorResult);
                    RuleResult.Add(valueResult);
                    RuleResult.Add(typeResult);
                    RuleGroupResult.Add(RuleResult);

                }


                XMLBussinessRuleVORESULT.Add(RuleGroupResult);
            }

            return XMLBussinessRuleVORESULT;
        }

        /// <summary>
        /// Builds a conditional rule-set object from XML with the same attribute and child rules as
        /// the edit reader. Only the result type differs.
        /// </summary>
        public XMLCondBussinessRuleVO XEelementToXMLCondBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context)
        {
            XMLCondBussinessRuleVO xMLBusinessRuleVO = new XMLCondBussinessRuleVO();
            xMLBusinessRuleVO.ExecutionType = xMLBusinessRuleVONode.Attribute("ExecutionType").Value;
            xMLBusinessRuleVO.Id = Convert.ToInt32(xMLBusinessRuleVONode.Attribute("Id").Value);
            xMLBusinessRuleVO.RefCode = xMLBusinessRuleVONode.Attribute("RefCode").Value;
            xMLBusinessRuleVO.XMLValCommonVOObj = XEelementToXMLValCommonVO(xMLBusinessRuleVONode.Element("XMLValCommonVO"), context);
            xMLBusinessRuleVO.XMLBussinessRuleVOObj = XEelementToXMLBussinessRuleVO(xMLBusinessRuleVONode.Element("XMLBussinessRuleVO"));
            return xMLBusinessRuleVO;


        }

    }
}
