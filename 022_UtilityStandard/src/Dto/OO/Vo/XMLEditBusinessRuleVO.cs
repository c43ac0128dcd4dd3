/*
 * Adds an XMLValCommonVO and an XMLBussinessRuleVO to the XmlValBase members, both null until a
 * caller sets them.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public class XMLEditBusinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO = null;
        private XMLBussinessRuleVO xMLBussinessRuleVO = null;

        public XMLValCommonVO XMLValCommonVOObj
        {
            get { return xMLValCommonVO; }
            set { xMLValCommonVO = value; }
        }
        public XMLBussinessRuleVO XMLBussinessRuleVOObj
        {
            get { return xMLBussinessRuleVO; }
            set { xMLBussinessRuleVO = value; }
        }
    }
}
