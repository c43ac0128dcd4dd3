/*
 * Holds one area restriction record as 27 plain properties and turns it into a single delimited
 * string and back. The layout starts with Areaname, stores Constatus as an int, and has no X or Y
 * coordinates. getString converts each property to text in a fixed order and passes the text
 * through DtoEncryptDecrypt.stringEncryption, ending each piece with "##". setObject asks
 * stringDecryption for 27 entries and reads them back in that same order. The copy constructor
 * duplicates all properties of another instance.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// The properties are plain field wrappers with no checks. Null strings and unset dates are
    /// only turned into empty text when getString runs.
    /// </summary>
    public class ONPolyRestrictionsDto
    {
        /// <summary>
        /// Leaves strings null, numbers zero and dates at DateTime.MinValue. getString writes a
        /// default Constatus as "0", not as empty text.
        /// </summary>
        public ONPolyRestrictionsDto()
        {

        }

        /// <summary>
        /// Copies all 27 properties, and a null argument throws NullReferenceException. Every field
        /// is a string or a value type, so the two objects can then be changed independently.
        /// </summary>
        public ONPolyRestrictionsDto(ONPolyRestrictionsDto onPolyRestrictionsDto)
        {
            this.Areaname = onPolyRestrictionsDto.Areaname;
            this.Constatus = onPolyRestrictionsDto.Constatus;
            this.Contactinfo = onPolyRestrictionsDto.Contactinfo;
            this.CreateTs = onPolyRestrictionsDto.CreateTs;
            this.CreateUserid = onPolyRestrictionsDto.CreateUserid;
            this.Description = onPolyRestrictionsDto.Description;
            this.Direction = onPolyRestrictionsDto.Direction;
            this.Gvw = onPolyRestrictionsDto.Gvw;
            this.Height = onPolyRestrictionsDto.Height;
            this.Highwayname = onPolyRestrictionsDto.Highwayname;
            this.LastUpdTs = onPolyRestrictionsDto.LastUpdTs;
            this.LastUpdUserid = onPolyRestrictionsDto.LastUpdUserid;
            this.Length = onPolyRestrictionsDto.Length;
            this.Manualreview = onPolyRestrictionsDto.Manualreview;
            this.Objectid = onPolyRestrictionsDto.Objectid;
            this.OfficeId = onPolyRestrictionsDto.OfficeId;
            this.Reason = onPolyRestrictionsDto.Reason;
            this.Region = onPolyRestrictionsDto.Region;
            this.RestrictionAdded = onPolyRestrictionsDto.RestrictionAdded;
            this.RestrictionEffDt = onPolyRestrictionsDto.RestrictionEffDt;
            this.RestrictionExpDt = onPolyRestrictionsDto.RestrictionExpDt;
            this.Shape = onPolyRestrictionsDto.Shape;
            this.Status = onPolyRestrictionsDto.Status;
            this.Totallanes = onPolyRestrictionsDto.Totallanes;
            this.Warning = onPolyRestrictionsDto.Warning;
            this.Warningmsg = onPolyRestrictionsDto.Warningmsg;
            this.Width = onPolyRestrictionsDto.Width;

        }

        #region  Persistent fields

        private string areaname;
        /// <summary>
        /// Constatus is numeric in this record, so it is written with Convert.ToString and read
        /// back with Convert.ToInt32, and its entry can never be empty.
        /// </summary>
        private int constatus;
        private string contactinfo;
        private DateTime createTs;
        private string createUserid;
        private string description;
        private string direction;
        private double gvw;
        private double height;
        private string highwayname;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private double length;
        private int manualreview;
        private int objectid;
        private string officeId;
        private string reason;
        private string region;
        private int restrictionAdded;
        /// <summary>
        /// DateTime.MinValue in these dates means "not set". It is written as empty text and
        /// restored from empty text.
        /// </summary>
        private DateTime restrictionEffDt;
        private DateTime restrictionExpDt;
        private int shape;
        private String status;
        private int totallanes;
        private int warning;
        private string warningmsg;
        private double width;

        public string Areaname { get => areaname; set => areaname = value; }
        public int Constatus { get => constatus; set => constatus = value; }
        public string Contactinfo { get => contactinfo; set => contactinfo = value; }
        public DateTime CreateTs { get => createTs; set => createTs = value; }
        public string CreateUserid { get => createUserid; set => createUserid = value; }
        public string Description { get => description; set => description = value; }
        public string Direction { get => direction; set => direction = value; }
        public double Gvw { get => gvw; set => gvw = value; }
        public double Height { get => height; set => height = value; }
        public string Highwayname { get => highwayname; set => highwayname = value; }
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        public double Length { get => length; set => length = value; }
        public int Manualreview { get => manualreview; set => manualreview = value; }
        public int Objectid { get => objectid; set => objectid = value; }
        public string OfficeId { get => officeId; set => officeId = value; }
        public string Reason { get => reason; set => reason = value; }
        public string Region { get => region; set => region = value; }
        public int RestrictionAdded { get => restrictionAdded; set => restrictionAdded = value; }
        public DateTime RestrictionEffDt { get => restrictionEffDt; set => restrictionEffDt = value; }
        public DateTime RestrictionExpDt { get => restrictionExpDt; set => restrictionExpDt = value; }
        public int Shape { get => shape; set => shape = value; }
        public string Status { get => status; set => status = value; }
        public int Totallanes { get => totallanes; set => totallanes = value; }
        public int Warning { get => warning; set => warning = value; }
        public string Warningmsg { get => warningmsg; set => warningmsg = value; }
        public double Width { get => width; set => width = value; }
        #endregion
        /// <summary>
        /// Appends, for each of the 27 properties in a fixed order, the stringEncryption result of
        /// its text followed by "##", so the string ends with "##". Example: a Totallanes of 2
        /// becomes "2", and that text is encrypted and followed by "##".
        /// </summary>
        public String getString()
        {

            String resultString = "";

            DtoEncryptDecrypt CommonStringEncryptionDecryption = new DtoEncryptDecrypt();

            try
            {

                // A null string becomes empty text and every string is trimmed. A round trip
                // therefore returns "" for null and drops leading and trailing spaces.
                resultString += CommonStringEncryptionDecryption.stringEncryption((Areaname == null) ? "" : Areaname.Trim()) + "##";
                // An int written with Convert.ToString uses the current culture, matched by
                // Convert.ToInt32 in setObject.
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Constatus)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Contactinfo == null) ? "" : Contactinfo.Trim()) + "##";
                // An unset date is written as empty text rather than as a formatted
                // DateTime.MinValue. Other dates use StringUtil.DateTimeToString and must parse
                // again with StringUtil.ConvertToDateTime.
                resultString += CommonStringEncryptionDecryption.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Description == null) ? "" : Description.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Direction == null) ? "" : Direction.Trim()) + "##";
                // Doubles are formatted with the current culture. A value such as 12.5 may appear
                // as "12,5" under a comma-decimal culture, and it only parses back if setObject
                // runs under the same culture.
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Gvw)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Height)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Highwayname == null) ? "" : Highwayname.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Length)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Manualreview)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Objectid)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Reason == null) ? "" : Reason.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Region == null) ? "" : Region.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(RestrictionAdded)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((RestrictionEffDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((RestrictionExpDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Shape)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Status == null) ? "" : Status.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Totallanes)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Warning)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Warningmsg == null) ? "" : Warningmsg.Trim()) + "##";
                // Width is the 27th and last field and is still followed by "##".
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Width)) + "##";

            }
            catch (Exception e)
            {
                // Failures from Trim, DateTimeToString or stringEncryption reach the caller
                // unchanged.
                throw e;
            }

            return resultString;

        }

        /// <summary>
        /// Replaces every property with values decoded from a string in getString's layout. The
        /// entries are consumed by the running index i in the same order they were written. If a
        /// conversion fails partway, the properties set so far keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            // 27 matches the field count written by getString. Adding or removing a field means
            // changing this count, getString and the reads below together.
            int vectorSize = 27;
            // The array is replaced by stringDecryption's result, so this allocation does not
            // decide how many entries exist.
            String[] vectorString = new String[vectorSize];
            DtoEncryptDecrypt CommonStringEncryptionDecryption = new DtoEncryptDecrypt();

            try
            {
                int i = 0;

                vectorString = CommonStringEncryptionDecryption.stringDecryption(tempString, vectorSize);
                Areaname = vectorString[i++];
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. getString
                // always writes a number here, so only strings from another source hit that case.
                Constatus = Convert.ToInt32(vectorString[i++]);
                Contactinfo = vectorString[i++];
                // i is incremented inside the test, so vectorString[i - 1] is the entry just
                // tested. Empty text gives DateTime.MinValue; otherwise
                // StringUtil.ConvertToDateTime parses it.
                CreateTs = (vectorString[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(vectorString[i - 1]);
                CreateUserid = vectorString[i++];
                Description = vectorString[i++];
                Direction = vectorString[i++];
                Gvw = Convert.ToDouble(vectorString[i++]);
                Height = Convert.ToDouble(vectorString[i++]);
                Highwayname = vectorString[i++];
                LastUpdTs = (vectorString[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(vectorString[i - 1]);
                LastUpdUserid = vectorString[i++];
                Length = Convert.ToDouble(vectorString[i++]);
                Manualreview = Convert.ToInt32(vectorString[i++]);
                Objectid = Convert.ToInt32(vectorString[i++]);
                OfficeId = vectorString[i++];
                Reason = vectorString[i++];
                Region = vectorString[i++];
                RestrictionAdded = Convert.ToInt32(vectorString[i++]);
                RestrictionEffDt = (vectorString[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(vectorString[i - 1]);
                RestrictionExpDt = (vectorString[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(vectorString[i - 1]);
                Shape = Convert.ToInt32(vectorString[i++]);
                Status = vectorString[i++];
                Totallanes = Convert.ToInt32(vectorString[i++]);
                Warning = Convert.ToInt32(vectorString[i++]);
                Warningmsg = vectorString[i++];
                // Width is read from index 26, leaving i at 27, equal to vectorSize.
                Width = Convert.ToDouble(vectorString[i++]);
            }
            catch (Exception e)
            {
                // Index, parse or null errors reach the caller, and the properties assigned
                // earlier are not restored.
                throw e;
            }
        }
    }
}
