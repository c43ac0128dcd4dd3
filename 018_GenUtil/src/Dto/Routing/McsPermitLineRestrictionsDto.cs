/*
 * Holds one record of 29 values and converts it to and from one encrypted text form. The values
 * are text such as status, reason and description, the doubles Gvw, Height, Length and Width,
 * several ints, and four DateTime values. getString encrypts each value separately with
 * DtoEncryptDecrypt and appends "##" after each. setObject passes that string to stringDecryption
 * with the count 29 and assigns the returned values back by position. Both methods list the
 * properties in the same order, so a new property must go in at the same position in both, and the
 * count must rise.
 */
using System;
using System.ComponentModel;
using GenUtil.Util;

namespace GenUtil.Dto.Routing
{
	public class McsPermitLineRestrictionsDto
	{

		#region Default Constructor
		public McsPermitLineRestrictionsDto()
		{
		}

        /// <summary>
        /// Copies all 29 values from the given instance; each is a string or value type, so the two
        /// objects can change independently afterwards. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsPermitLineRestrictionsDto(McsPermitLineRestrictionsDto mcsPermitLineRestrictions)
        {
            this.constatus = mcsPermitLineRestrictions.Constatus;
            this.contactinfo = mcsPermitLineRestrictions.Contactinfo;
            this.createTs = mcsPermitLineRestrictions.CreateTs;
            this.createUserid = mcsPermitLineRestrictions.CreateUserid;
            this.description = mcsPermitLineRestrictions.Description;
            this.direction = mcsPermitLineRestrictions.Direction;
            this.gvw = mcsPermitLineRestrictions.Gvw;
            this.height = mcsPermitLineRestrictions.Height;
            this.highwayname = mcsPermitLineRestrictions.Highwayname;
            this.lastUpdTs = mcsPermitLineRestrictions.LastUpdTs;
            this.lastUpdUserid = mcsPermitLineRestrictions.LastUpdUserid;
            this.length = mcsPermitLineRestrictions.Length;
            this.linename = mcsPermitLineRestrictions.Linename;
            this.manualreview = mcsPermitLineRestrictions.Manualreview;
            this.objectid = mcsPermitLineRestrictions.Objectid;
            this.officeId = mcsPermitLineRestrictions.OfficeId;
            this.reason = mcsPermitLineRestrictions.Reason;
            this.region = mcsPermitLineRestrictions.Region;
            this.restrictionAdded = mcsPermitLineRestrictions.RestrictionAdded;
            this.restrictionEffDt = mcsPermitLineRestrictions.RestrictionEffDt;
            this.restrictionExpDt = mcsPermitLineRestrictions.RestrictionExpDt;
            this.routeUid = mcsPermitLineRestrictions.RouteUid;
            this.shape = mcsPermitLineRestrictions.Shape;
            this.status = mcsPermitLineRestrictions.Status;
            this.totallanes = mcsPermitLineRestrictions.Totallanes;
            this.warning = mcsPermitLineRestrictions.Warning;
            this.warningmsg = mcsPermitLineRestrictions.Warningmsg;
            this.width = mcsPermitLineRestrictions.Width;
            this.routeSeqNbr = mcsPermitLineRestrictions.RouteSeqNbr;
        }

		#endregion
		
		#region Local Variables

        private string constatus;
        public string Constatus
        {
            get { return constatus; }
            set { constatus = value; }
        }

        private string contactinfo;
        public string Contactinfo
        {
            get { return contactinfo; }
            set { contactinfo = value; }
        }

        private DateTime createTs;
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        private string createUserid;
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string direction;
        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        private Double gvw;
        public Double Gvw
        {
            get { return gvw; }
            set { gvw = value; }
        }

        private Double height;
        public Double Height
        {
            get { return height; }
            set { height = value; }
        }

        private string highwayname;
        public string Highwayname
        {
            get { return highwayname; }
            set { highwayname = value; }
        }

        private DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        private string lastUpdUserid;
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        private double length;
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        private string linename;
        public string Linename
        {
            get { return linename; }
            set { linename = value; }
        }

        /// <summary>
        /// Manualreview, RestrictionAdded and Warning are plain ints. The text form stores them as
        /// digits, and setObject reads them with Convert.ToInt32, so a non-numeric value throws
        /// FormatException.
        /// </summary>
        private int manualreview;
        public int Manualreview
        {
            get { return manualreview; }
            set { manualreview = value; }
        }

        private int objectid;
        public int Objectid
        {
            get { return objectid; }
            set { objectid = value; }
        }

        private string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        private string reason;
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        private string region;
        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        private int restrictionAdded;
        public int RestrictionAdded
        {
            get { return restrictionAdded; }
            set { restrictionAdded = value; }
        }

        /// <summary>
        /// An unset RestrictionEffDt or RestrictionExpDt is DateTime.MinValue. getString writes
        /// that as an empty value, and setObject turns an empty value back into DateTime.MinValue,
        /// so the unset state survives the round trip.
        /// </summary>
        private DateTime restrictionEffDt;
        public DateTime RestrictionEffDt
        {
            get { return restrictionEffDt; }
            set { restrictionEffDt = value; }
        }

        private DateTime restrictionExpDt;
        public DateTime RestrictionExpDt
        {
            get { return restrictionExpDt; }
            set { restrictionExpDt = value; }
        }

        private int routeUid;
        public int RouteUid
        {
            get { return routeUid; }
            set { routeUid = value; }
        }

        private int shape;
        public int Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        private string status;
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        private int totallanes;
        public int Totallanes
        {
            get { return totallanes; }
            set { totallanes = value; }
        }

        private int warning;
        public int Warning
        {
            get { return warning; }
            set { warning = value; }
        }

        private string warningmsg;
        public string Warningmsg
        {
            get { return warningmsg; }
            set { warningmsg = value; }
        }

        private double width;
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        private int routeSeqNbr;
        public int RouteSeqNbr
        {
            get { return routeSeqNbr; }
            set { routeSeqNbr = value; }
        }

		#endregion

        /// <summary>
        /// Builds the text form: for each of the 29 properties, in fixed order, it turns the value
        /// into a string, encrypts that string, and appends the result plus "##". For example, if
        /// only Constatus is set, to " OPEN ", the first piece is the encryption of "OPEN". Each
        /// numeric piece encrypts "0", and each date piece encrypts an empty string.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // A null string is written as an empty value, and other strings are trimmed first.
                // So leading and trailing spaces are lost, and the difference between null and
                // empty is not recorded.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Constatus == null ? "" : Constatus.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Contactinfo == null ? "" : Contactinfo.Trim()) + "##";
                // An unset timestamp becomes an empty value instead of a formatted date. Any other
                // date goes through StringUtil.DateTimeToString, which setObject pairs with
                // StringUtil.ConvertToDateTime, so those two must agree on the format.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Description == null ? "" : Description.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Direction == null ? "" : Direction.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Gvw)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Height)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Highwayname == null ? "" : Highwayname.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Length)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Linename == null ? "" : Linename.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Manualreview)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Objectid)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Reason == null ? "" : Reason.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Region == null ? "" : Region.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(RestrictionAdded)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(RestrictionEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(RestrictionExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(RouteUid)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Shape)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Totallanes)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Warning)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Warningmsg == null ? "" : Warningmsg.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Width)) + "##";
                // The separator follows the last value too, so the string always ends with "##".
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(RouteSeqNbr)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // 29 equals the number of values getString writes and the number of assignments below.
            // If the array that stringDecryption returns is shorter, reading past its end throws
            // IndexOutOfRangeException.
            int numberOfValues = 29;
            string[] values = new string[numberOfValues];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            // Properties are assigned one at a time. If a conversion throws, those before it
            // already hold new values and the rest keep their old ones; the exception reaches the
            // caller.
            try
            {
                // counter is the index of the next value to read, and every assignment advances it
                // by one.
                int counter = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, numberOfValues);
                Constatus = values[counter++];
                Contactinfo = values[counter++];
                // The empty test advances counter through counter++, so the conversion reads
                // values[counter - 1], the same slot. Trace: counter is 2 on entry, values[2] is
                // tested, counter becomes 3, and ConvertToDateTime receives values[2] when it is
                // not empty.
                CreateTs = values[counter++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[counter - 1]);
                CreateUserid = values[counter++];
                Description = values[counter++];
                Direction = values[counter++];
                Gvw = Convert.ToDouble(values[counter++]);
                Height = Convert.ToDouble(values[counter++]);
                Highwayname = values[counter++];
                LastUpdTs = values[counter++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[counter - 1]);
                LastUpdUserid = values[counter++];
                Length = Convert.ToDouble(values[counter++]);
                Linename = values[counter++];
                Manualreview = Convert.ToInt32(values[counter++]);
                Objectid = Convert.ToInt32(values[counter++]);
                OfficeId = values[counter++];
                Reason = values[counter++];
                Region = values[counter++];
                RestrictionAdded = Convert.ToInt32(values[counter++]);
                RestrictionEffDt = values[counter++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[counter - 1]);
                RestrictionExpDt = values[counter++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[counter - 1]);
                RouteUid = Convert.ToInt32(values[counter++]);
                Shape = Convert.ToInt32(values[counter++]);
                Status = values[counter++];
                Totallanes = Convert.ToInt32(values[counter++]);
                Warning = Convert.ToInt32(values[counter++]);
                Warningmsg = values[counter++];
                Width = Convert.ToDouble(values[counter++]);
                // A null last value gives 0. Otherwise the same counter - 1 read-back applies:
                // counter is 28 on entry and becomes 29 after the test, so values[28] is
                // converted.
                this.RouteSeqNbr = values[counter++] == null ? 0 : Convert.ToInt32(values[counter - 1]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
