/*
 * Holds one point restriction record as 28 plain properties and turns it into a single delimited
 * string and back. getString walks the properties in a fixed order and turns each into text, with
 * null strings and DateTime.MinValue dates becoming empty text and strings trimmed. It passes each
 * piece through DtoEncryptDecrypt.stringEncryption and appends "##" after it. setObject gives its
 * input to stringDecryption with a count of 28 and assigns the returned entries back in that same
 * order, parsing numbers and dates on the way. The copy constructor duplicates every property of
 * another instance, so a record can be changed without touching its source.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// Every value sits in a private field behind a plain get/set property, so any value is
    /// accepted when set, including null strings. Normalising happens only when getString runs.
    /// </summary>
    public class ONPointRestrictionsDto
    {
        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
        /// dates. getString writes these as empty text for strings and dates and as "0" for
        /// numbers.
        /// </summary>
        public ONPointRestrictionsDto()
        {

        }

        /// <summary>
        /// Copies all 28 properties from the given instance, and a null argument throws
        /// NullReferenceException on the first read. Strings are immutable and the other fields are
        /// value types, so a later change to either object does not appear in the other.
        /// </summary>
        public ONPointRestrictionsDto(ONPointRestrictionsDto onPointRestrictionsDto)
        {

            this.Constatus = onPointRestrictionsDto.Constatus;
            this.Contactinfo = onPointRestrictionsDto.Contactinfo;
            this.CreateTs = onPointRestrictionsDto.CreateTs;
            this.CreateUserid = onPointRestrictionsDto.CreateUserid;
            this.Description = onPointRestrictionsDto.Description;
            this.Direction = onPointRestrictionsDto.Direction;
            this.Gvw = onPointRestrictionsDto.Gvw;
            this.Height = onPointRestrictionsDto.Height;
            this.Highwayname = onPointRestrictionsDto.Highwayname;
            this.LastUpdTs = onPointRestrictionsDto.LastUpdTs;
            this.LastUpdUserid = onPointRestrictionsDto.LastUpdUserid;
            this.Length = onPointRestrictionsDto.Length;
            this.Manualreview = onPointRestrictionsDto.Manualreview;
            this.Objectid = onPointRestrictionsDto.Objectid;
            this.OfficeId = onPointRestrictionsDto.OfficeId;
            this.Reason = onPointRestrictionsDto.Reason;
            this.Region = onPointRestrictionsDto.Region;
            this.RestrictionAdded = onPointRestrictionsDto.RestrictionAdded;
            this.RestrictionEffDt = onPointRestrictionsDto.RestrictionEffDt;
            this.RestrictionExpDt = onPointRestrictionsDto.RestrictionExpDt;
            this.Shape = onPointRestrictionsDto.Shape;
            this.Status = onPointRestrictionsDto.Status;
            this.Totallanes = onPointRestrictionsDto.Totallanes;
            this.Warning = onPointRestrictionsDto.Warning;
            this.Warningmsg = onPointRestrictionsDto.Warningmsg;
            this.Width = onPointRestrictionsDto.Width;
            this.X = onPointRestrictionsDto.X;
            this.Y = onPointRestrictionsDto.Y;

        }

        #region  Persistent fields

        /// <summary>
        /// The order of these declarations does not affect the string format. Only the sequence in
        /// getString and setObject fixes which position each field takes.
        /// </summary>
        private string constatus;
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
        /// In the four DateTime fields, DateTime.MinValue stands for "no date". getString writes it
        /// as empty text, and setObject turns empty text back into it.
        /// </summary>
        private DateTime restrictionEffDt;
        private DateTime restrictionExpDt;
        private int shape;
        private String status;
        private int totallanes;
        private int warning;
        private string warningmsg;
        private double width;
        private double x;
        private double y;

        public string Constatus { get => constatus; set => constatus = value; }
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
        public double X { get => x; set => x = value; }
        public double Y { get => y; set => y = value; }

        #endregion

        /// <summary>
        /// Builds the record by appending, for each of the 28 properties in a fixed order, the
        /// stringEncryption result of its text form followed by "##", so the result also ends with
        /// "##". Example: a Gvw of 40.5 becomes Convert.ToString(40.5), which is "40.5" under a
        /// culture that uses '.' as the decimal separator. That text is what is passed to
        /// stringEncryption.
        /// </summary>
        public String getString()
        {

            String resultString = "";

            DtoEncryptDecrypt CommonStringEncryptionDecryption = new DtoEncryptDecrypt();

            try
            {

                // Strings are trimmed and null becomes empty text. After a round trip through
                // setObject, a null or padded value therefore comes back as a trimmed, non-null
                // string.
                resultString += CommonStringEncryptionDecryption.stringEncryption((Constatus == null) ? "" : Constatus.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Contactinfo == null) ? "" : Contactinfo.Trim()) + "##";
                // DateTime.MinValue is written as empty text so that setObject can map it back.
                // Any other date goes through StringUtil.DateTimeToString, and its output must be
                // readable by StringUtil.ConvertToDateTime.
                resultString += CommonStringEncryptionDecryption.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Description == null) ? "" : Description.Trim()) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption((Direction == null) ? "" : Direction.Trim()) + "##";
                // Convert.ToString formats numbers with the current culture, and setObject parses
                // them with the current culture too. Writer and reader must share a culture for a
                // value such as 40.5 to survive.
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
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Width)) + "##";
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(X)) + "##";
                // The last field is also followed by "##", which gives 28 separators for 28
                // fields.
                resultString += CommonStringEncryptionDecryption.stringEncryption(Convert.ToString(Y)) + "##";

            }
            catch (Exception e)
            {
                // Passes on whatever Trim, DateTimeToString or stringEncryption raised; nothing is
                // handled here.
                throw e;
            }

            return resultString;

        }

        /// <summary>
        /// Overwrites every property from a string in getString's format. stringDecryption must
        /// return at least 28 entries in getString's order, and the running index i reads them one
        /// by one. If a read or parse fails partway, the properties already assigned keep their new
        /// values and the exception reaches the caller.
        /// </summary>
        public void setObject(String tempString)
        {
            // 28 must equal the number of fields getString writes. Adding or removing a field
            // means changing this count, getString and the read sequence below together.
            int vectorSize = 28;
            // This array is replaced by the one stringDecryption returns, so its own length does
            // not limit the reads.
            String[] vectorString = new String[vectorSize];
            DtoEncryptDecrypt CommonStringEncryptionDecryption = new DtoEncryptDecrypt();

            try
            {
                int i = 0;

                vectorString = CommonStringEncryptionDecryption.stringDecryption(tempString, vectorSize);

                Constatus = vectorString[i++];
                Contactinfo = vectorString[i++];
                // i is advanced inside the test, so vectorString[i - 1] is the same entry that was
                // just checked. Empty text gives DateTime.MinValue; otherwise
                // StringUtil.ConvertToDateTime parses the text. A null entry throws
                // NullReferenceException at Equals.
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
                Width = Convert.ToDouble(vectorString[i++]);
                X = Convert.ToDouble(vectorString[i++]);
                // Y is the 28th and last entry, so i ends at 28, equal to vectorSize.
                Y = Convert.ToDouble(vectorString[i++]);
            }
            catch (Exception e)
            {
                // Any parse, index or null failure reaches the caller from here, and the
                // properties assigned before it stay changed.
                throw e;
            }
        }
    }
}
