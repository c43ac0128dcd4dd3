/*
 * Holds an XMLValCommonVO, an XMLBussinessRuleVO and a list of holiday strings alongside the
 * XmlValBase members.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public class XMLHolyBussinessRuleVO : XmlValBase
    {
        private XMLValCommonVO xMLValCommonVO = null;
        private XMLBussinessRuleVO xMLBussinessRuleVO = null;
        /// <summary>
        /// holidayList starts null and holds plain strings, with no date parsing here.
        /// </summary>
        private List<string> holidayList;
        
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
