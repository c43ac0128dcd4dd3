/*
 * Pairs a common XML validation object and an XML business rule object with a list of document
 * codes, on top of XmlValBase.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable()]
    public class XMLDocBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO;
        private XMLBussinessRuleVO xMLBussinessRuleVO;
        /// <summary>
        /// documentCodeList has no initializer, so DocumentCodeList returns null until assigned.
        /// </summary>
        private List<string> documentCodeList;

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

        public List<string> DocumentCodeList
        {
            get { return documentCodeList; }
            set { documentCodeList = value; }
        }
        
    }
}
