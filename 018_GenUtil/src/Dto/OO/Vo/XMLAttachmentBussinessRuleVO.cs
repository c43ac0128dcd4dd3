/*
 * Pairs a common XML validation object and an XML business rule object with a code list, on top of
 * XmlValBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Resources;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable()]
    public class XMLAttachmentBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO;
        private XMLBussinessRuleVO xMLBussinessRuleVO;
        /// <summary>
        /// All three fields are null until set; nothing here creates the list, so callers must
        /// assign CodeList before adding to it.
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

        public List<String> CodeList
        {
            get { return codeList; }
            set { codeList = value; }
        }

    }
}
