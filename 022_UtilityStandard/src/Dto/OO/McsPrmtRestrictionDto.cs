/*
 * Holds one restriction record (jurisdiction, position, overall height, length, weight and width
 * limits, effective and expiry dates, audit fields) as plain properties, and turns it into a
 * single string and back. getString encrypts each of 29 values one by one with a fresh
 * DtoEncryptDecrypt and joins them with "##" in a fixed order. setObject passes such a string and
 * the count 29 to the same helper's stringDecryption, then assigns the returned pieces back by
 * position. The two methods only line up while their field order matches exactly. The copy
 * constructor copies the same 29 fields, and BridgeId takes part in neither the copy nor the
 * string.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{
    public class McsPrmtRestrictionDto
    {
        private String baseJur;
        private String category;
        private String contactInfo;
        private String description;
        private String direction;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue when never set, and getString writes that
        /// value as an empty piece instead of a formatted date.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        /// <summary>
        /// Decimal and int fields have no "unset" state: a value never assigned is 0 and is still
        /// written as "0" by getString.
        /// </summary>
        private Decimal latitude;
        private Decimal longitude;
        private String notes;
        private String officeId;
        private Decimal overAllHeight;
        private Decimal overAllLength;
        private Decimal overAllWeight;
        private Decimal overAllWidth;
        private String reason;
        private String reasonOther;
        private DateTime restrictionEffDt;
        private DateTime restrictionExpDt;
        private String restrictionName;
        private String restrictionSource;
        private String restrictionSourceId;
        private String restrictionType;
        private int restrictionUid1;
        private String searchKey;
        private int seqNbr;
        private String statusInd;
        private String supportUserid;
        private String workstationId;

        /// <summary>
        /// Leaves every field at its default: strings null, numbers 0, dates DateTime.MinValue.
        /// Callers fill the object through the properties or through setObject.
        /// </summary>
        public McsPrmtRestrictionDto()
        {
        }

        /// <summary>
        /// Copies field by field through the source's properties, so the new object shares the same
        /// string instances; strings are immutable, so changing one object later does not affect
        /// the other. Passing null throws NullReferenceException on the first property read.
        /// BridgeId is not copied and stays null.
        /// </summary>
        public McsPrmtRestrictionDto(McsPrmtRestrictionDto mcsPrmtRestriction)
        {

               baseJur = mcsPrmtRestriction.BaseJur;
               category = mcsPrmtRestriction.Category;
               contactInfo = mcsPrmtRestriction.ContactInfo;
               description= mcsPrmtRestriction.Description;
               direction = mcsPrmtRestriction.Direction;
               lastUpdTs= mcsPrmtRestriction.LastUpdTs;
               lastUpdUserid= mcsPrmtRestriction.LastUpdUserid;
               latitude= mcsPrmtRestriction.Latitude;
               longitude= mcsPrmtRestriction.Longitude;
               notes= mcsPrmtRestriction.Notes;
               officeId= mcsPrmtRestriction.OfficeId;
               overAllHeight= mcsPrmtRestriction.OverAllHeight;
               overAllLength= mcsPrmtRestriction.OverAllLength;
               overAllWeight= mcsPrmtRestriction.OverAllWeight;
               overAllWidth= mcsPrmtRestriction.OverAllWidth;
               reason= mcsPrmtRestriction.Reason;
               reasonOther= mcsPrmtRestriction.ReasonOther;
               restrictionEffDt= mcsPrmtRestriction.RestrictionEffDt;
               restrictionExpDt= mcsPrmtRestriction.RestrictionExpDt;
               restrictionName= mcsPrmtRestriction.RestrictionName;
               restrictionSource= mcsPrmtRestriction.RestrictionSource;
               restrictionSourceId= mcsPrmtRestriction.RestrictionSourceId;
               restrictionType = mcsPrmtRestriction.RestrictionType;
               restrictionUid1 = mcsPrmtRestriction.RestrictionUid1;
               searchKey= mcsPrmtRestriction.SearchKey;
               seqNbr = mcsPrmtRestriction.SeqNbr;
               statusInd= mcsPrmtRestriction.StatusInd;
               supportUserid= mcsPrmtRestriction.SupportUserid;
               workstationId= mcsPrmtRestriction.WorkstationId;
        }

        /// <summary>
        /// An auto-property with no backing field in the list above, so getString, setObject and
        /// the copy constructor all ignore it.
        /// </summary>
        public string BridgeId { get; set; }

        public String BaseJur
        {
            get { return baseJur; }
            set { baseJur = value; }
        }

        public String Category
        {
            get { return category; }
            set { category = value; }
        }

        public String ContactInfo
        {
            get { return contactInfo; }
            set { contactInfo = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public String Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public Decimal Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        public Decimal Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        public String Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public Decimal OverAllHeight
        {
            get { return overAllHeight; }
            set { overAllHeight = value; }
        }

        public Decimal OverAllLength
        {
            get { return overAllLength; }
            set { overAllLength = value; }
        }

        public Decimal OverAllWeight
        {
            get { return overAllWeight; }
            set { overAllWeight = value; }
        }

        public Decimal OverAllWidth
        {
            get { return overAllWidth; }
            set { overAllWidth = value; }
        }

        public String Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        public String ReasonOther
        {
            get { return reasonOther; }
            set { reasonOther = value; }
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

        public String RestrictionName
        {
            get { return restrictionName; }
            set { restrictionName = value; }
        }

        public String RestrictionSource
        {
            get { return restrictionSource; }
            set { restrictionSource = value; }
        }

        public String RestrictionSourceId
        {
            get { return restrictionSourceId; }
            set { restrictionSourceId = value; }
        }

        public String RestrictionType
        {
            get { return restrictionType; }
            set { restrictionType = value; }
        }

        public int RestrictionUid1
        {
            get { return restrictionUid1; }
            set { restrictionUid1 = value; }
        }

        public String SearchKey
        {
            get { return searchKey; }
            set { searchKey = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public String StatusInd
        {
            get { return statusInd; }
            set { statusInd = value; }
        }

        public String SupportUserid
        {
            get { return supportUserid; }
            set { supportUserid = value; }
        }

        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
    /// <summary>
    /// Builds the string that setObject reads. Each of the 29 values is encrypted on its own and
    /// followed by "##", so the result ends with a separator. For example, two values that encrypt
    /// to X and Y give "X##Y##".
    /// </summary>
    public string getString()
        {
            string tempString = "";
            // One helper instance serves every field in this call; no state is kept on the DTO
            // between calls.
            DtoEncryptDecrypt mcsEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Null strings become "" and the rest are trimmed before encryption. A BaseJur of
                // " AB " therefore comes back from setObject as "AB".
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(BaseJur == null ? "" : BaseJur.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Category == null ? "" : Category.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(ContactInfo == null ? "" : ContactInfo.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Description == null ? "" : Description.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Direction == null ? "" : Direction.Trim()) + "##";
                // Dates go through StringUtil.DateTimeToString. An unset date (DateTime.MinValue)
                // is sent as "" so it can be told apart from a real timestamp.
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                // Convert.ToString on a decimal uses the current culture, so 12.5 can come out as
                // "12,5" on some machines. Convert.ToDecimal in setObject also uses the current
                // culture, so both ends should run under the same one.
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(Latitude)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(Longitude)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Notes == null ? "" : Notes.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(OverAllHeight)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(OverAllLength)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(OverAllWeight)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(OverAllWidth)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Reason == null ? "" : Reason.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(ReasonOther == null ? "" : ReasonOther.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(RestrictionEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionEffDt)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(RestrictionExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RestrictionExpDt)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(RestrictionName == null ? "" : RestrictionName.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(RestrictionSource == null ? "" : RestrictionSource.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(RestrictionSourceId == null ? "" : RestrictionSourceId.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(RestrictionType == null ? "" : RestrictionType.Trim()) + "##";
                // Integer identifiers are always written, including 0.
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(RestrictionUid1)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(SearchKey == null ? "" : SearchKey.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(StatusInd == null ? "" : StatusInd.Trim()) + "##";
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
                // WorkstationId is the 29th and last piece, matching ARRAY_SIZE in setObject. A
                // field added here needs the same position in setObject and a larger ARRAY_SIZE
                // there.
                tempString = tempString + mcsEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Any failure from the helper or a conversion reaches the caller, and the partly
                // built string is discarded.
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Reads an encrypted string into the object
        /// </summary>
        public void setObject(string tempString)
        {
            // Equals the number of pieces getString writes and the number of assignments below.
            // intArrayPos ends at 29.
            const int ARRAY_SIZE = 29;
            var strArray = new string[ARRAY_SIZE];
            DtoEncryptDecrypt mcsEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int intArrayPos = 0;
                // The array allocated just above is replaced by the helper's result. The reads
                // below assume it holds at least 29 entries in getString's order.
                strArray = mcsEncryptDecrypt.stringDecryption(tempString, ARRAY_SIZE);

                // Each step takes the next piece and advances intArrayPos, so the order of these
                // lines is the format: index 0 is BaseJur, 7 Latitude, 8 Longitude, 23
                // RestrictionUid1, 28 WorkstationId.
                BaseJur = strArray[intArrayPos++];
                Category = strArray[intArrayPos++];
                ContactInfo = strArray[intArrayPos++];
                Description = strArray[intArrayPos++];
                Direction = strArray[intArrayPos++];
                // Date pieces are parsed with StringUtil.ConvertToDateTime, the counterpart of the
                // DateTimeToString / empty-string encoding in getString.
                LastUpdTs = StringUtil.ConvertToDateTime(strArray[intArrayPos++]);
                LastUpdUserid = strArray[intArrayPos++];
                // Convert.ToDecimal throws FormatException when a piece is not a number in the
                // current culture. The exception is rethrown below, and any properties already
                // assigned keep their new values.
                Latitude = Convert.ToDecimal(strArray[intArrayPos++]);
                Longitude = Convert.ToDecimal(strArray[intArrayPos++]);
                Notes = strArray[intArrayPos++];
                OfficeId = strArray[intArrayPos++];
                OverAllHeight = Convert.ToDecimal(strArray[intArrayPos++]);
                OverAllLength = Convert.ToDecimal(strArray[intArrayPos++]);
                OverAllWeight = Convert.ToDecimal(strArray[intArrayPos++]);
                OverAllWidth = Convert.ToDecimal(strArray[intArrayPos++]);
                Reason = strArray[intArrayPos++];
                ReasonOther = strArray[intArrayPos++];
                RestrictionEffDt = StringUtil.ConvertToDateTime(strArray[intArrayPos++]);
                RestrictionExpDt = StringUtil.ConvertToDateTime(strArray[intArrayPos++]);
                RestrictionName = strArray[intArrayPos++];
                RestrictionSource = strArray[intArrayPos++];
                RestrictionSourceId = strArray[intArrayPos++];
                RestrictionType = strArray[intArrayPos++];
                // Parsed with Convert.ToInt32, so a non-numeric piece throws here as well.
                RestrictionUid1 = Convert.ToInt32(strArray[intArrayPos++]);
                SearchKey = strArray[intArrayPos++];
                SeqNbr = Convert.ToInt32(strArray[intArrayPos++]);
                StatusInd = strArray[intArrayPos++];
                SupportUserid = strArray[intArrayPos++];
                WorkstationId = strArray[intArrayPos++];

            }
            catch (Exception ex)
            {
                // Rethrows to the caller, leaving the object partly filled when the failure came
                // after the first assignment.
                throw ex;
            }
        }
    }
}
