/*
 * Pairs a common XML validation object with an XML business rule object on top of XmlValBase; both
 * stay null until set.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable()]
    public class XMLCondBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO;
        private XMLBussinessRuleVO xMLBussinessRuleVO;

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
