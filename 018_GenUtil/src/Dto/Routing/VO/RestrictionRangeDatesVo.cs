/*
 * Returns sets of restriction dates as two lists of date strings, one for starts and one for ends,
 * plus an error message, all as DataContract members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Routing.VO
{
    [Serializable()]
	[DataContractAttribute()]
    public class RestrictionRangeDatesVo
    {
        /// <summary>
        /// The field initializers give new instances empty lists and an empty message, but
        /// DataContract deserialization skips them, so members missing from the input arrive as
        /// null.
        /// </summary>
        List<String> _startDateList = new List<String>();
        List<String> _endDateList = new List<String>();
        String _errormsg =string.Empty;
        [DataMemberAttribute]
        public List<string> StartDateList
        {
            get { return _startDateList; }
            set { _startDateList = value; }
        }
        [DataMemberAttribute]
        public List<string> EndDateList
        {
            get { return _endDateList; }
            set { _endDateList = value; }
        }

        [DataMemberAttribute]
        public string Errormsg
        {
            get { return _errormsg; }
            set { _errormsg = value; }
        }
        
    }
}
