/*
 * Holds one intersection record, with nine values stored in private fields behind public
 * properties. getString writes those nine values, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption, each followed by "##". setObject sends the string and the
 * count 9 to stringDecryption and reads the elements back by position. The two methods must keep
 * the same order and count.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// DataContract makes DataContractSerializer handle only the members marked DataMember, which
    /// here are all nine properties. Serializable covers formatters that work on fields instead.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class OnintersectionsDto
    {
        /// <summary>
        /// Each of these nine fields is read and written only through its matching property;
        /// getString, setObject and the copy constructor all go through the properties.
        /// </summary>
        private string altStreetName;
        private string directionTxt;
        private double junctionId;
        private string junctionType;
        private int objectid;
        private int objectid1;
        private double roadClassNbr;
        private int shape;
        private string streetName;
        //=============================================================
        public OnintersectionsDto()
        { }

       //=============================================================
        public OnintersectionsDto(OnintersectionsDto onintersections)
        {
            // Copies all nine values from the source. Passing null throws NullReferenceException
            // before any field is set.
            this.altStreetName = onintersections.AltStreetName;
            this.directionTxt = onintersections.DirectionTxt;
            this.junctionId = onintersections.JunctionId;
            this.junctionType = onintersections.JunctionType;
            this.objectid = onintersections.Objectid;
            this.objectid1 = onintersections.Objectid1;
            this.roadClassNbr = onintersections.RoadClassNbr;
            this.shape = onintersections.Shape;
            this.streetName = onintersections.StreetName;
        }

        //=============================================================
        [DataMember]
        public String AltStreetName
        {
            get { return this.altStreetName; }
            set { this.altStreetName = value; }
        }
        //=============================================================
        [DataMember]
        public String DirectionTxt
        {
            get { return this.directionTxt; }
            set { this.directionTxt = value; }
        }
        //=============================================================
        [DataMember]
        public double JunctionId
        {
            get { return this.junctionId; }
            set { this.junctionId = value; }
        }
        //=============================================================
        [DataMember]
        public String JunctionType
        {
            get { return this.junctionType; }
            set { this.junctionType = value; }
        }
        //=============================================================
        [DataMember]
        public int Objectid
        {
            get { return this.objectid; }
            set { this.objectid = value; }
        }
        //=============================================================
        [DataMember]
        public int Objectid1
        {
            get { return this.objectid1; }
            set { this.objectid1 = value; }
        }
        //=============================================================
        [DataMember]
        public double RoadClassNbr
        {
            get { return this.roadClassNbr; }
            set { this.roadClassNbr = value; }
        }
        //=============================================================
        [DataMember]
        public int Shape
        {
            get { return this.shape; }
            set { this.shape = value; }
        }
        //=============================================================
        [DataMember]
        public String StreetName
        {
            get { return this.streetName; }
            set { this.streetName = value; }
        }
        //=============================================================
        public String getString()
        {
            // Unlike the restriction class, Shape here is an int and is included in the string, at
            // index 7.
            string tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {

                // A null string is written as an empty value and surrounding whitespace is
                // trimmed, so a null and an empty name look the same in the string.
                tempString += encDec.stringEncryption((this.AltStreetName == null) ? "" :
                                this.AltStreetName.Trim()) + "##";
                tempString += encDec.stringEncryption((this.DirectionTxt == null) ? "" :
                                this.DirectionTxt.Trim()) + "##";
                // JunctionId and RoadClassNbr are doubles formatted with the current culture, so
                // they parse back correctly only under a culture that reads the same decimal mark.
                tempString += encDec.stringEncryption(Convert.ToString(this.JunctionId)) + "##";
                tempString += encDec.stringEncryption((this.JunctionType == null) ? "" :
                                this.JunctionType.Trim()) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Objectid)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Objectid1)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.RoadClassNbr)) + "##";
                tempString += encDec.stringEncryption(Convert.ToString(this.Shape)) + "##";
                tempString += encDec.stringEncryption((this.StreetName == null) ? "" :
                                this.StreetName.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }
        //=============================================================
        public void setObject(string tempString)
        {
            // Must equal the nine fields getString writes. If stringDecryption returns fewer
            // elements than that, an IndexOutOfRangeException is thrown partway through.
            int noOfFields = 9;
            string[] elements = new string[noOfFields];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int inc = 0;
                elements = encDec.stringDecryption(tempString, noOfFields);
                this.AltStreetName = elements[inc++];
                this.DirectionTxt = elements[inc++];
                this.JunctionId = Convert.ToDouble(elements[inc++]);
                this.JunctionType = elements[inc++];
                // Objectid, Objectid1 and Shape need integer text; an empty element throws a
                // FormatException.
                this.Objectid = Convert.ToInt32(elements[inc++]);
                this.Objectid1 = Convert.ToInt32(elements[inc++]);
                this.RoadClassNbr = Convert.ToDouble(elements[inc++]);
                this.Shape = Convert.ToInt32(elements[inc++]);
                this.StreetName = elements[inc++];
            }
            catch (Exception ex)
            {
                // Properties assigned before a failing conversion keep their new values, so after
                // an exception the object may be partly updated.
                throw ex;
            }
        }
    }
}
