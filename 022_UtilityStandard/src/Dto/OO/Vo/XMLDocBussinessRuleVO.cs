/*
 * Holds an XMLValCommonVO, an XMLBussinessRuleVO and a list of document code strings alongside the
 * XmlValBase members.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public class XMLDocBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO = null;
        private XMLBussinessRuleVO xMLBussinessRuleVO = null;
        /// <summary>
        /// All three start null; the list is not created here, so callers must assign it before
        /// adding codes.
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
