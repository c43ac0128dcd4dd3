/*
 * Carries a record of street-name strings, junction data and numeric values between processes in
 * the same text form as the other records. getString encrypts the nine values in declaration
 * order, each followed by "##", and setObject asks stringDecryption for nine entries and assigns
 * them back by position. The copy constructor, field list, getString, setObject and the
 * columnCount of 9 must all list the values in one order.
 */
using GenUtil.Util;
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// Intersection record, turned into text and back as nine delimited fields. Like the route
    /// record, its properties carry DataMember attributes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OnintersectionsDto
    {


        string altStreetName;
        string directionTxt;
        /// <summary>
        /// JunctionId and RoadClassNbr are doubles, so their text form follows the current
        /// culture's decimal separator on both ends.
        /// </summary>
        double junctionId;
        string junctionType;
        int objectid;
        int objectid1;
        double roadClassNbr;
        int shape;
        string streetName;

        public OnintersectionsDto()
        {

        }

        /// <summary>
        /// Copies all nine values from another instance; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public OnintersectionsDto(OnintersectionsDto onintersections)
        {
            altStreetName = onintersections.AltStreetName;
            directionTxt = onintersections.DirectionTxt;
            junctionId = onintersections.JunctionId;
            junctionType = onintersections.JunctionType;
            objectid = onintersections.Objectid;
            objectid1 = onintersections.Objectid1;
            roadClassNbr = onintersections.RoadClassNbr;
            shape = onintersections.Shape;
            streetName = onintersections.StreetName;
        }

        [DataMember]
        public string AltStreetName
        {
            get { return altStreetName; }
            set { altStreetName = value; }
        }
        [DataMember]
        public string DirectionTxt
        {
            get { return directionTxt; }
            set { directionTxt = value; }
        }
        [DataMember]
        public double JunctionId
        {
            get { return junctionId; }
            set { junctionId = value; }
        }
        [DataMember]
        public string JunctionType
        {
            get { return junctionType; }
            set { junctionType = value; }
        }
        [DataMember]
        public int Objectid
        {
            get { return objectid; }
            set { objectid = value; }
        }
        [DataMember]
        public int Objectid1
        {
            get { return objectid1; }
            set { objectid1 = value; }
        }
        [DataMember]
        public double RoadClassNbr
        {
            get { return roadClassNbr; }
            set { roadClassNbr = value; }
        }
        [DataMember]
        public int Shape
        {
            get { return shape; }
            set { shape = value; }
        }
        [DataMember]
        public string StreetName
        {
            get { return streetName; }
            set { streetName = value; }
        }

        /// <summary>
        /// This method retruns object as a String. Used while Dto passed to Remote Services
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // Each value adds its encrypted text and "##", so nine values give nine delimiters,
            // the last at the very end.
            string tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Null and empty street names are written alike, and surrounding whitespace is
                // trimmed before encryption.
                tempString += dtoEncryptDecrypt.stringEncryption(AltStreetName == null ? "" : AltStreetName.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(DirectionTxt == null ? "" : DirectionTxt.Trim()) + "##";
                // Convert.ToString on a double such as 12.5 writes "12.5" or "12,5" depending on
                // the current culture.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(JunctionId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(JunctionType == null ? "" : JunctionType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Objectid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Objectid1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RoadClassNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Shape)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StreetName == null ? "" : StreetName.Trim()) + "##";
            }
            catch (Exception exception)
            {
                // Encryption or formatting failures propagate to the caller.
                throw exception;
            }
            return tempString;
        }//End of getString()

        /// <summary>
        /// This method accepts object as string, which comes from Remote Services
        /// </summary>
        public void setObject(string tempString)
        {

            // Must equal the nine values getString writes.
            int columnCount = 9;

            string[] strArr = new string[columnCount];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int count = 0;

                // The returned array needs at least nine entries in getString's order; fewer throw
                // IndexOutOfRangeException after earlier properties are set.
                strArr = dtoEncryptDecrypt.stringDecryption(tempString, columnCount);

                AltStreetName = strArr[count++];
                DirectionTxt = strArr[count++];
                JunctionId = Convert.ToDouble(strArr[count++]);
                JunctionType = strArr[count++];
                Objectid = Convert.ToInt32(strArr[count++]);
                Objectid1 = Convert.ToInt32(strArr[count++]);
                RoadClassNbr = Convert.ToDouble(strArr[count++]);
                Shape = Convert.ToInt32(strArr[count++]);
                // After this line count is 9, equal to columnCount.
                StreetName = strArr[count++];
            }
            catch (Exception exception)
            {
                // Decryption and parsing failures propagate with the earlier properties already
                // changed.
                throw exception;
            }
        }
    }//End of class
}
