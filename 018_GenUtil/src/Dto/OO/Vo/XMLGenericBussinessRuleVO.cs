using System;
using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// XMLGenericBussinessRuleVO is a class which has the properties needed to Process XML File value check
    /// </summary>
    [Serializable]
    public class XMLGenericBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO;
        private XMLBussinessRuleVO xMLBussinessRuleVO;
        /// <summary>
        /// Starts as null, so a rule with no codes set returns null rather than an empty list;
        /// callers must check before iterating.
        /// </summary>
        private List<String> codeList;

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
