/*
 * Holds rule groups for XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable()]
    [XmlRootAttribute(Namespace = "", IsNullable = true)]
    public class XMLBussinessRuleVO
    {
        private XMLRuleGroupVO[] xMLRuleGroupField;

        /// <summary>
        /// XmlElement writes each group as an XMLRuleGroup element directly under the root, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("XMLRuleGroup")]
        public XMLRuleGroupVO[] XMLRuleGroups
        {
            get { return xMLRuleGroupField; }
            set {  xMLRuleGroupField = value; }
        }
    }
}
