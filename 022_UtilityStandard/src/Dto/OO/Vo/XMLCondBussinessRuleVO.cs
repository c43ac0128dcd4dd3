/*
 * Pairs an XMLValCommonVO with an XMLBussinessRuleVO on top of the XmlValBase members; both start
 * null and have plain get and set.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public class XMLCondBussinessRuleVO : XmlValBase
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
