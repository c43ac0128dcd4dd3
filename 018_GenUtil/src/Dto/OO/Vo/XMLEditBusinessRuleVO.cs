using System;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// XMLEditBusinessRuleVO is a class which has the properties needed to Process XML File value check
    /// </summary>
    [Serializable]
    public class XMLEditBusinessRuleVO : XmlValBase
    {
        /// <summary>
        /// Both parts start as null, so readers must check each before use; the base class carries
        /// the execution type, id and reference code.
        /// </summary>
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
