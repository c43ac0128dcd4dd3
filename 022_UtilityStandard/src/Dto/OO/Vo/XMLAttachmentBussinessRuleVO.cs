/*
 * Adds to the XmlValBase members an XMLValCommonVO, an XMLBussinessRuleVO and a list of code
 * strings, all null until set.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public class XMLAttachmentBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO = null;
        private XMLBussinessRuleVO xMLBussinessRuleVO = null;

        /// <summary>
        /// codeList has no initialiser, so readers must handle null.
        /// </summary>
        private List<string> codeList;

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

        public List<string> CodeList
        {
            get { return codeList; }
            set { codeList = value; }
        }
    }
}
