/*
 * Serves as an XML root holding an array of rule groups, with an empty namespace and null allowed
 * for the root.
 */
using System;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
    [XmlRootAttribute(Namespace = "", IsNullable = true)]
    [Serializable]
    public class XMLBussinessRuleVO
    {
        private XMLRuleGroupVO[] xMLRuleGroupField;

        /// <summary>
        /// Each group is written as a repeated XMLRuleGroup element with no wrapper element around
        /// them.
        /// </summary>
        [XmlElement("XMLRuleGroup")]
        public XMLRuleGroupVO[] XMLRuleGroups
        {
            get
            {
                return this.xMLRuleGroupField;
            }
            set
            {
                this.xMLRuleGroupField = value;
            }
        }
    }
}
