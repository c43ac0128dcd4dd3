using System;
using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// XMLHolyBussinessRuleVO is a class which has the properties needed to Process XML File value check
    /// </summary>
    [Serializable]
    public class XMLHolyBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO;
        private XMLBussinessRuleVO xMLBussinessRuleVO;
        /// <summary>
        /// Starts as null, unlike the lists in XMLValCommonVO, so a rule with no holidays set
        /// returns null rather than an empty list.
        /// </summary>
        private List<String> holidayList;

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

        public List<string> HolidayList
        {
            get { return holidayList; }
            set { holidayList = value; }
        }

    }
}
