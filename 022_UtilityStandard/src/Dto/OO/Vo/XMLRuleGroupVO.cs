/*
 * Describes one rule group inside a business rule document: its order, group and parameter join
 * strings, condition ids and its array of rules.
 */
using System;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
    /// <summary>
    /// AnonymousType = true keeps the type from being emitted as a named XML schema type, and
    /// DebuggerStepThrough makes the debugger step over these accessors.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class XMLRuleGroupVO
    {
        private int orderField;
        private XMLRuleVO[] xMLRuleField;
        private string groupJoinField;
        private string paramJoinField;
        private string CondIdsField;

        /// <summary>
        /// Order, GroupJoin, ParamJoin and CondIds carry no XML attributes, so XmlSerializer writes
        /// each as a child element; Order is written even when 0.
        /// </summary>
        public int Order
        {
            get
            {
                return this.orderField;
            }
            set
            {
                this.orderField = value;
            }
        }
        public string GroupJoin
        {
            get
            {
                return this.groupJoinField;
            }
            set
            {
                this.groupJoinField = value;
            }
        }
        public string ParamJoin
        {
            get
            {
                return this.paramJoinField;
            }
            set
            {
                this.paramJoinField = value;
            }
        }

        /// <summary>
        /// Rules appear as repeated XMLRule elements directly inside the group, with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("XMLRule")]
        public XMLRuleVO[] XMLRules
        {
            get
            {
                return this.xMLRuleField;
            }
            set
            {
                this.xMLRuleField = value;
            }
        }

        public string CondIds
        {
            set
            {
                this.CondIdsField = value;
            }
            get
            {
                return this.CondIdsField;
            }
        }
    }
}
