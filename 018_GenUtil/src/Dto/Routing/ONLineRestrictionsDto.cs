/*
 * Holds one restriction record and turns it into delimited text and back through
 * DtoEncryptDecrypt, in the same way as the route record but with 27 values. getString encrypts
 * each value and appends "##". setObject passes the text and a count of 27 to stringDecryption,
 * then assigns the returned entries by position. Field order, getString order and setObject order
 * must therefore stay identical. Unlike the other two records, this class carries no Serializable
 * or DataContract attribute, and it mixes text, integer, double and DateTime values, each with its
 * own conversion rule in both directions.
 */
using GenUtil.Util;
using System;
using System.Linq;

namespace GenUtil.Dto.Routing
{
    public class ONLineRestrictionsDto
    {

        string constatus;
        string contactinfo;
        DateTime createTs;
        string createUserid;
        string description;
        string direction;
        /// <summary>
        /// Gvw, Height, Length and Width are doubles and travel as culture-formatted text, so both
        /// ends must use the same decimal separator.
        /// </summary>
        double gvw;
        double height;
        string highwayname;
        DateTime lastUpdTs;
        string lastUpdUserid;
        double length;
        string linename;
        /// <summary>
        /// The integer fields (manualreview, objectid, restrictionAdded, shape, totallanes,
        /// warning) are always written as digits, so zero never turns into empty text.
        /// </summary>
        int manualreview;
        int objectid;
        string officeId;
        string reason;
        string region;
        int restrictionAdded;
        /// <summary>
        /// Effective and expiry dates default to DateTime.MinValue and then travel as empty text;
        /// setObject maps empty text back to DateTime.MinValue.
        /// </summary>
        DateTime restrictionEffDt;
        DateTime restrictionExpDt;
        int shape;
        string status;
        int totallanes;
        int warning;
        string warningmsg;
        double width;
        public ONLineRestrictionsDto()
        {

        }

        /// <summary>
        /// Copies all 27 values from another instance through its properties; a null argument
        /// throws NullReferenceException on the first read.
        /// </summary>
        public ONLineRestrictionsDto(ONLineRestrictionsDto onLineRestrictions)
        {
            constatus = onLineRestrictions.Constatus;
            contactinfo = onLineRestrictions.Contactinfo;
            createTs = onLineRestrictions.CreateTs;
            createUserid = onLineRestrictions.CreateUserid;
            description = onLineRestrictions.Description;
            direction = onLineRestrictions.Direction;
            gvw = onLineRestrictions.Gvw;
            height = onLineRestrictions.Height;
            highwayname = onLineRestrictions.Highwayname;
            lastUpdTs = onLineRestrictions.LastUpdTs;
            lastUpdUserid = onLineRestrictions.LastUpdUserid;
            length = onLineRestrictions.Length;
            linename = onLineRestrictions.Linename;
            manualreview = onLineRestrictions.Manualreview;
            objectid = onLineRestrictions.Objectid;
            officeId = onLineRestrictions.OfficeId;
            reason = onLineRestrictions.Reason;
            region = onLineRestrictions.Region;
            restrictionAdded = onLineRestrictions.RestrictionAdded;
            restrictionEffDt = onLineRestrictions.RestrictionEffDt;
            restrictionExpDt = onLineRestrictions.RestrictionExpDt;
            shape = onLineRestrictions.Shape;
            status = onLineRestrictions.Status;
            totallanes = onLineRestrictions.Totallanes;
            warning = onLineRestrictions.Warning;
            warningmsg = onLineRestrictions.Warningmsg;
            width = onLineRestrictions.Width;
        }

        public string Constatus
        {
            get { return constatus; }
            set { constatus = value; }
        }
        public string Contactinfo
        {
            get { return contactinfo; }
            set { contactinfo = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        public double Gvw
        {
            get { return gvw; }
            set { gvw = value; }
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        public string Highwayname
        {
            get { return highwayname; }
            set { highwayname = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        public string Linename
        {
            get { return linename; }
            set { linename = value; }
        }
        public int Manualreview
        {
            get { return manualreview; }
            set { manualreview = value; }
        }
        public int Objectid
        {
            get { return objectid; }
            set { objectid = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }
        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        public int RestrictionAdded
        {
            get { return restrictionAdded; }
            set { restrictionAdded = value; }
        }
        public DateTime RestrictionEffDt
        {
            get { return restrictionEffDt; }
            set { restrictionEffDt = value; }
        }
        public DateTime RestrictionExpDt
        {
            get { return restrictionExpDt; }
            set { restrictionExpDt = value; }
        }
        public int Shape
        {
            get { return shape; }
            set { shape = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public int Totallanes
        {
            get { return totallanes; }
            set { totallanes = value; }
        }
        public int Warning
        {
            get { return warning; }
            set { warning = value; }
        }
        public string Warningmsg
        {
            get { return warningmsg; }
            set { warningmsg = value; }
        }
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// This method retruns object as a String. Used while Dto passed to Remote Services
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // Each of the 27 values adds its encrypted text and a trailing "##", including the
            // last.
            string tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Null and empty strings produce the same field, and Trim removes surrounding
                // whitespace, so both the null-versus-empty distinction and that whitespace are
                // lost on the way out.
                tempString += dtoEncryptDecrypt.stringEncryption(Constatus == null ? "" : Constatus.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Contactinfo == null ? "" : Contactinfo.Trim()) + "##";
                // DateTime.MinValue is written as empty text; setObject relies on this to restore
                // it without calling StringUtil.ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Description == null ? "" : Description.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Direction == null ? "" : Direction.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Gvw)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Height)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Highwayname == null ? "" : Highwayname.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Length)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Linename == null ? "" : Linename.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Manualreview)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Objectid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Reason == null ? "" : Reason.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Region == null ? "" : Region.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RestrictionAdded)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RestrictionEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RestrictionExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Shape)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Totallanes)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Warning)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Warningmsg == null ? "" : Warningmsg.Trim()) + "##";
                // Width closes the record; its "##" is the 27th delimiter.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Width)) + "##";
            }
            catch (Exception exception)
            {
                // Exceptions from encryption or formatting propagate to the caller.
                throw exception;
            }
            return tempString;
        }//End of getString()

        /// <summary>
        /// This method accepts object as string, which comes from Remote Services
        /// </summary>
        public void setObject(string tempString)
        {

            // Must match the 27 values getString writes; stringDecryption receives it with the
            // text.
            int columnCount = 27;

            string[] strArr = new string[columnCount];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int count = 0;

                // A returned array shorter than 27 throws IndexOutOfRangeException partway
                // through, after earlier properties have already been replaced.
                strArr = dtoEncryptDecrypt.stringDecryption(tempString, columnCount);

                Constatus = strArr[count++];
                Contactinfo = strArr[count++];
                // The increment happens inside the test, so the parse reads strArr[count - 1], the
                // same entry: with count at 2 before this line, strArr[2] is tested, count becomes
                // 3 and strArr[2] is parsed. Empty text gives DateTime.MinValue, matching what
                // getString wrote for an unset date; a null entry throws NullReferenceException
                // from Equals.
                CreateTs = strArr[count++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[count - 1]);
                CreateUserid = strArr[count++];
                Description = strArr[count++];
                Direction = strArr[count++];
                Gvw = Convert.ToDouble(strArr[count++]);
                Height = Convert.ToDouble(strArr[count++]);
                Highwayname = strArr[count++];
                LastUpdTs = strArr[count++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[count - 1]);
                LastUpdUserid = strArr[count++];
                Length = Convert.ToDouble(strArr[count++]);
                Linename = strArr[count++];
                // Convert.ToInt32 likewise throws FormatException on empty text, so every integer
                // position must hold digits.
                Manualreview = Convert.ToInt32(strArr[count++]);
                Objectid = Convert.ToInt32(strArr[count++]);
                OfficeId = strArr[count++];
                Reason = strArr[count++];
                Region = strArr[count++];
                RestrictionAdded = Convert.ToInt32(strArr[count++]);
                // Same empty-check pattern as CreateTs, applied to the effective and expiry dates
                // in turn.
                RestrictionEffDt = strArr[count++].Equals("")? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[count - 1]);
                RestrictionExpDt = strArr[count++].Equals("")? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[count - 1]);
                Shape = Convert.ToInt32(strArr[count++]);
                Status = strArr[count++];
                Totallanes = Convert.ToInt32(strArr[count++]);
                Warning = Convert.ToInt32(strArr[count++]);
                Warningmsg = strArr[count++];
                // After this line count is 27, equal to columnCount.
                Width = Convert.ToDouble(strArr[count++]);
            }
            catch (Exception exception)
            {
                // Parsing or decryption failures propagate, leaving the properties set so far in
                // place.
                throw exception;
            }
        }

    }
}
