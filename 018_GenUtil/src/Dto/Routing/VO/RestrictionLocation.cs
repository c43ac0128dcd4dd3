/*
 * Holds one restriction point on a route: location, reason and comment text, a start and end date,
 * decimal width, height, length and GVW values, a CompleteCloser string and an integer warning,
 * each a DataContract member. The two date string properties are read-only in effect: their
 * getters format the stored dates through StringUtil.DateToString, and their setters discard the
 * value. The serializer can write them out and call their setters on the way in without touching
 * the dates, so only Startdate and Enddate carry dates inward.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.Routing.VO
{
    [Serializable()]
	[DataContractAttribute()]
    public class RestrictionLocation
    {
        private string location;
        private string reason;
        private string comment;
        private DateTime startdate;
        private DateTime enddate;
        private decimal width;
        private decimal height;
        private decimal length;
        private decimal gVW;
        private string completeCloser;

        [DataMemberAttribute]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }


        /// <summary>
        /// Returns the same field as the Location getter.
        /// </summary>
        public String getLocation()
        {
            return location;
        }

        [DataMemberAttribute]
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }
        [DataMemberAttribute]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        [DataMemberAttribute]
        public DateTime Startdate
        {
            get { return startdate; }
            set { startdate = value; }
        }
        [DataMemberAttribute]
        public String StartdateString
        {
            get { return StringUtil.DateToString(startdate); }
            set {  }
        }
        [DataMemberAttribute]
        public DateTime Enddate
        {
            get { return enddate; }
            set { enddate = value; }
        }
        [DataMemberAttribute]
        public String EnddateString
        {
            get { return StringUtil.DateToString(enddate); }
            set { }
        }
        [DataMemberAttribute]
        public decimal Width
        {
            get { return width; }
            set { width = value; }
        }
        [DataMemberAttribute]
        public decimal Height
        {
            get { return height; }
            set { height = value; }
        }
        [DataMemberAttribute]
        public decimal Length
        {
            get { return length; }
            set { length = value; }
        }
        [DataMemberAttribute]
        public decimal GVW
        {
            get { return gVW; }
            set { gVW = value; }
        }
        [DataMemberAttribute]
        public string CompleteCloser
        {
            get { return completeCloser; }
            set { completeCloser = value; }
        }

        private int warning;

        [DataMemberAttribute]
        public int Warning
        {
            get { return warning; }
            set { warning = value; }
        }
        

        public RestrictionLocation() { }
    }
}
