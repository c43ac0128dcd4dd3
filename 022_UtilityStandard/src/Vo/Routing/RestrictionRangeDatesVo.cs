/*
 * Returns a restriction's date ranges as two lists, one of start dates and one of end dates, with
 * an error message in the same object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Routing
{
    [Serializable]
    [DataContract]
    public class RestrictionRangeDatesVo
    {
        #region CLASS PROPERTIES

        /// <summary>
        /// Both lists start out empty rather than null, so a reader can iterate them right away.
        /// Only a setter call with null changes that.
        /// </summary>
        private List<DateTime> _startDateList = new List<DateTime>();
        /// <summary>
        /// Gets or sets start dates list.
        /// </summary>
        [DataMember]
        public List<DateTime> StartDateList
        {
            get
            {
                return this._startDateList;
            }
            set
            {
                this._startDateList = value;
            }
        }

        private List<DateTime> _endDateList = new List<DateTime>();
        /// <summary>
        /// Gets or sets end dates list.
        /// </summary>
        [DataMember]
        public List<DateTime> EndDateList
        {
            get
            {
                return this._endDateList;
            }
            set
            {
                this._endDateList = value;
            }

        }
        /// <summary>
        /// Starts as an empty string, and it has no DataMember attribute, so DataContract
        /// serialization leaves it out.
        /// </summary>
        private string _errormsg = string.Empty;
        /// <summary>
        /// Gets or sets ErrorMsg.
        /// </summary>
        public string Errormsg
        {
            get
            {
                return this._errormsg;
            }
            set
            {
                this._errormsg = value;
            }
        }

        #endregion
    }
}
