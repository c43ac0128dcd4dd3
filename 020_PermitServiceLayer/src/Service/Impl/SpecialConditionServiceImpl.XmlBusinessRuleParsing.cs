/*
 * Converts XML business-rule nodes into value objects. Each of the four public methods reads the
 * shared ExecutionType, Id and RefCode attributes, passes the XMLValCommonVO child to a common
 * parser and the XMLBussinessRuleVO child to a rule-group parser, and then fills one code list
 * whose source element differs by rule kind. The common parser uses the session's language
 * preference to pick the message to show, so a context must be supplied. The rule-group parser
 * builds an array of groups, each holding its own array of rules, both in document order.
 */
using PermitGenUtil.Util;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using GenServiceLayer.service.Impl;
using GenUtil.Dto.OO.Vo;




namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl : SpecialConditionService
    {
        /// <summary>
        /// Builds the document variant. Its codes come from every Code under every DocumentCodeList
        /// child, flattened into one list, and an absent DocumentCodeList gives an empty list
        /// rather than null.
        /// </summary>
        public XMLDocBussinessRuleVO XEelementToXMLDocBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context)
        {
            XMLDocBussinessRuleVO xmlDocBusinessRuleVO = new XMLDocBussinessRuleVO();
            // Attribute(...).Value is read without a null check, so a node missing ExecutionType,
            // Id or RefCode throws. Id must also parse as an Int32, or Convert throws.
            xmlDocBusinessRuleVO.ExecutionType = xMLBusinessRuleVONode.Attribute("ExecutionType").Value;
            xmlDocBusinessRuleVO.Id = Convert.ToInt32(xMLBusinessRuleVONode.Attribute("Id").Value);
            xmlDocBusinessRuleVO.RefCode = xMLBusinessRuleVONode.Attribute("RefCode").Value;
            // Element returns null when the child is absent, and both helpers dereference their
            // argument, so both the XMLValCommonVO and XMLBussinessRuleVO children are required.
            xmlDocBusinessRuleVO.XMLValCommonVOObj = XEelementToXMLValCommonVO(xMLBusinessRuleVONode.Element("XMLValCommonVO"), context);
            xmlDocBusinessRuleVO.XMLBussinessRuleVOObj = XEelementToXMLBussinessRuleVO(xMLBusinessRuleVONode.Element("XMLBussinessRuleVO"));
            xmlDocBusinessRuleVO.DocumentCodeList = xMLBusinessRuleVONode.Elements("DocumentCodeList").Elements("Code").Select(a => a.Value).ToList<string>();
            return xmlDocBusinessRuleVO;
        }


        /// <summary>
        /// Follows the same steps as the document variant, with the codes taken from HolidayList.
        /// </summary>
        public XMLHolyBussinessRuleVO XEelementToXMLHolyBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context)
        {
            XMLHolyBussinessRuleVO xMLHolyBussinessRuleVO = new XMLHolyBussinessRuleVO();
            xMLHolyBussinessRuleVO.ExecutionType = xMLBusinessRuleVONode.Attribute("ExecutionType").Value;
            xMLHolyBussinessRuleVO.Id = Convert.ToInt32(xMLBusinessRuleVONode.Attribute("Id").Value);
            xMLHolyBussinessRuleVO.RefCode = xMLBusinessRuleVONode.Attribute("RefCode").Value;
            xMLHolyBussinessRuleVO.XMLValCommonVOObj = XEelementToXMLValCommonVO(xMLBusinessRuleVONode.Element("XMLValCommonVO"), context);
            xMLHolyBussinessRuleVO.XMLBussinessRuleVOObj = XEelementToXMLBussinessRuleVO(xMLBusinessRuleVONode.Element("XMLBussinessRuleVO"));
            xMLHolyBussinessRuleVO.HolidayList = xMLBusinessRuleVONode.Elements("HolidayList").Elements("Code").Select(a => a.Value).ToList<string>();
            return xMLHolyBussinessRuleVO;
        }

        /// <summary>
        /// Follows the same steps, with the codes taken from CodeList.
        /// </summary>
        public XMLGenericBussinessRuleVO XEelementToXMLGenericBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context)
        {
            XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = new XMLGenericBussinessRuleVO();
            xMLGenericBussinessRuleVO.ExecutionType = xMLBusinessRuleVONode.Attribute("ExecutionType").Value;
            xMLGenericBussinessRuleVO.Id = Convert.ToInt32(xMLBusinessRuleVONode.Attribute("Id").Value);
            xMLGenericBussinessRuleVO.RefCode = xMLBusinessRuleVONode.Attribute("RefCode").Value;
            xMLGenericBussinessRuleVO.XMLValCommonVOObj = XEelementToXMLValCommonVO(xMLBusinessRuleVONode.Element("XMLValCommonVO"), context);
            xMLGenericBussinessRuleVO.XMLBussinessRuleVOObj = XEelementToXMLBussinessRuleVO(xMLBusinessRuleVONode.Element("XMLBussinessRuleVO"));
            xMLGenericBussinessRuleVO.CodeList = xMLBusinessRuleVONode.Elements("CodeList").Elements("Code").Select(a => a.Value).ToList<string>();
            return xMLGenericBussinessRuleVO;
        }

        /// <summary>
        /// Follows the same steps, but the codes are read from the Code children of AttachmentPath
        /// and stored in CodeList.
        /// </summary>
        public XMLAttachmentBussinessRuleVO XEelementToXMLAttachmentBussinessRuleVO(XElement xMLBusinessRuleVONode, SessionContext context)
        {
            XMLAttachmentBussinessRuleVO xMLAttachmentBussinessRuleVO = new XMLAttachmentBussinessRuleVO();
            xMLAttachmentBussinessRuleVO.ExecutionType = xMLBusinessRuleVONode.Attribute("ExecutionType").Value;
            xMLAttachmentBussinessRuleVO.Id = Convert.ToInt32(xMLBusinessRuleVONode.Attribute("Id").Value);
            xMLAttachmentBussinessRuleVO.RefCode = xMLBusinessRuleVONode.Attribute("RefCode").Value;
            xMLAttachmentBussinessRuleVO.XMLValCommonVOObj = XEelementToXMLValCommonVO(xMLBusinessRuleVONode.Element("XMLValCommonVO"), context);
            xMLAttachmentBussinessRuleVO.XMLBussinessRuleVOObj = XEelementToXMLBussinessRuleVO(xMLBusinessRuleVONode.Element("XMLBussinessRuleVO"));
            xMLAttachmentBussinessRuleVO.CodeList = xMLBusinessRuleVONode.Elements("AttachmentPath").Elements("Code").Select(a => a.Value).ToList<string>();
            return xMLAttachmentBussinessRuleVO;
        }

        /// <summary>
        /// Fills the shared validation fields. Action and permit code lists are flattened from
        /// their wrapper elements and are empty when those wrappers are absent.
        /// </summary>
        private XMLValCommonVO XEelementToXMLValCommonVO(XElement xMLValCommonVONode, SessionContext context)
        {
            XMLValCommonVO xMLValCommonVO = new XMLValCommonVO();
            xMLValCommonVO.ActionList = xMLValCommonVONode.Elements("ActionList").Elements("Action").Select(a => a.Value).ToList<String>();
            // The explicit string cast gives null for an absent element instead of throwing, so
            // either message may be null.
            xMLValCommonVO.EnMessage =(string) xMLValCommonVONode.Element("ENMessage");
            xMLValCommonVO.FrMessage = (string)xMLValCommonVONode.Element("FrMessage");
            xMLValCommonVO.PermitCodeList = xMLValCommonVONode.Elements("PermitCodeList").Elements("Code").Select(a => a.Value).ToList<String>();
            // First throws when there is no TransType child, so TransType is mandatory, unlike
            // SCREENID below.
            xMLValCommonVO.TransType = xMLValCommonVONode.Elements("TransType").First().Value;
            // When SCREENID is absent, ScreenId keeps the value the new object starts with.
            var SCREENDID = xMLValCommonVONode.Elements("SCREENID").FirstOrDefault();
            if (SCREENDID != null) {
                xMLValCommonVO.ScreenId = SCREENDID.Value;
            }

            // Any preference other than ENGLISH selects the French text. For example, a preference
            // of ENGLISH with an empty ENMessage element gives an empty Message, with no fallback
            // to French.
            xMLValCommonVO.Message = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? xMLValCommonVO.EnMessage : xMLValCommonVO.FrMessage;
            return xMLValCommonVO;
        }


        /// <summary>
        /// Wraps the parsed groups in a new rule object. A node with no RuleGroup children gives an
        /// empty array, not null.
        /// </summary>
        private XMLBussinessRuleVO XEelementToXMLBussinessRuleVO(XElement xMLBussinessRuleVONode)
        {
            // Each RuleGroup child becomes one group in document order. GroupJoin and ParamJoin
            // may be null, but the int cast on Order throws when Order is missing and raises a
            // format error when it is not an integer.
            XMLRuleGroupVO[] XMLRuleGroups = xMLBussinessRuleVONode.Elements("RuleGroup").Select(a => new XMLRuleGroupVO()
            {
                GroupJoin = (string)a.Element("GroupJoin"),
                ParamJoin = (string)a.Element("ParamJoin"),
                Order = (int)a.Element("Order"),
                XMLRules = XEelementToXMLRuleVO(a)
            }).ToArray<XMLRuleGroupVO>();
            return new XMLBussinessRuleVO() {  XMLRuleGroups = XMLRuleGroups };
        }

        /// <summary>
        /// Reads only the direct Rule children of the given group node, so a group with no Rule
        /// children gets an empty array.
        /// </summary>
        private XMLRuleVO[] XEelementToXMLRuleVO(XElement RuleGroupnode)
        {
            // Operator uses an int cast, so every Rule needs a numeric Operator element, while
            // ParamName, type and value become null when absent.
            XMLRuleVO[] XMLRules = RuleGroupnode.Elements("Rule").Select(a => new XMLRuleVO()
            {
                Operator = (int)a.Element("Operator"),
                ParamName = (string)a.Element("ParamName"),
                type = (string)a.Element("type"),
                value = (string)a.Element("value")

            }).ToArray<XMLRuleVO>();
            return XMLRules;
        }
    }
}
