/*
 * Describes one group of rules for XmlSerializer: an Order number, GroupJoin and ParamJoin
 * strings, and an array of XMLRuleVO. The XmlElement mapping writes each rule as a repeated
 * XMLRule element directly inside the group, with no wrapping array element.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// XMLRuleGroupVO is a class which has the properties needed to Process XML File for Rule Group 
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class XMLRuleGroupVO
    {
        /// <summary>
        /// A plain int; nothing here sorts groups by it.
        /// </summary>
        private int orderField;

        private XMLRuleVO[] xMLRuleField;

        private string groupJoinField;

        private string paramJoinField;

        public int Order
        {
            get { return orderField; }
            set { orderField = value; }
        }

        public string GroupJoin
        {
            get { return groupJoinField; }
            set { groupJoinField = value; }
        }

        public string ParamJoin
        {
            get { return paramJoinField; }
            set { paramJoinField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("XMLRule")]
        public XMLRuleVO[] XMLRules
        {
            get { return xMLRuleField; }
            set { xMLRuleField = value; }
        }

      
    }
}
