/*
 * Carries thirteen values for one envelope segment record (envelope and segment identifiers, a
 * direction, a segment position and audit fields), plus four decimal overall dimensions. It
 * converts the thirteen to and from one delimited string. getString passes each value through
 * DtoEncryptDecrypt.stringEncryption in a fixed order and ends each entry with "##". setObject
 * passes the string to stringDecryption with a count of 13 and assigns the entries back by index.
 * The copy constructor duplicates the same thirteen values. Both string methods depend on one
 * shared field order.
 */
using System;


using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Description: DTO for prmt.envelope_segment table.
    /// </summary>
    public class McsPrmtEnvelopeSegmentDto
    {
        /// <summary>
        /// Backing fields for the thirteen classic properties. Their getters and setters store
        /// values unchanged.
        /// </summary>
        private string envelopeF;
        private int envelopeSeqNbr;
        private int envelopeUid1;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string segmentF;
        private string direction;
        private short segmentPosition;
        private int segmentSeqNbr;
        private int segmentUid1;
        private string supportUserid;
        private string workstationId;
        public McsPrmtEnvelopeSegmentDto()
        {
        }

        /// <summary>
        /// Copies the thirteen backing fields from the source. The four OverAll dimension
        /// properties are not assigned here, so a copy starts with them at 0.
        /// </summary>
        public McsPrmtEnvelopeSegmentDto(McsPrmtEnvelopeSegmentDto mcsPrmtEnvelopeSegment)
        {
            this.envelopeF = mcsPrmtEnvelopeSegment.EnvelopeF;
            this.envelopeSeqNbr = mcsPrmtEnvelopeSegment.EnvelopeSeqNbr;
            this.envelopeUid1 = mcsPrmtEnvelopeSegment.EnvelopeUid1;
            this.lastUpdTs = mcsPrmtEnvelopeSegment.LastUpdTs;
            this.lastUpdUserid = mcsPrmtEnvelopeSegment.LastUpdUserid;
            this.officeId = mcsPrmtEnvelopeSegment.OfficeId;
            this.segmentF = mcsPrmtEnvelopeSegment.SegmentF;
            this.direction = mcsPrmtEnvelopeSegment.Direction;
            this.segmentPosition = mcsPrmtEnvelopeSegment.SegmentPosition;
            this.segmentSeqNbr = mcsPrmtEnvelopeSegment.SegmentSeqNbr;
            this.segmentUid1 = mcsPrmtEnvelopeSegment.SegmentUid1;
            this.supportUserid = mcsPrmtEnvelopeSegment.SupportUserid;
            this.workstationId = mcsPrmtEnvelopeSegment.WorkstationId;
        }

        public string EnvelopeF
        {
            get { return envelopeF; }
            set { envelopeF = value; }
        }

        public int EnvelopeSeqNbr
        {
            get { return envelopeSeqNbr; }
            set { envelopeSeqNbr = value; }
        }
        public int EnvelopeUid1
        {
            get { return envelopeUid1; }
            set { envelopeUid1 = value; }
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
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public string SegmentF
        {
            get { return segmentF; }
            set { segmentF = value; }
        }
        /// <summary>
        /// Stored as given, but getString trims it and writes null as an empty entry.
        /// </summary>
        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        public short SegmentPosition
        {
            get { return segmentPosition; }
            set { segmentPosition = value; }
        }

        public int SegmentSeqNbr
        {
            get { return segmentSeqNbr; }
            set { segmentSeqNbr = value; }
        }

        public int SegmentUid1
        {
            get { return segmentUid1; }
            set { segmentUid1 = value; }
        }
        public string SupportUserid
        {
            get { return supportUserid; }
            set { supportUserid = value; }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// Auto-properties that neither getString nor setObject reads or writes. A value set here
        /// does not survive a trip through the string form, and the copy constructor does not carry
        /// it either.
        /// </summary>
        public decimal OverAllHeight { get; set; }
        public decimal OverAllWidth { get; set; }
        public decimal OverAllLength { get; set; }
        public decimal OverAllWeight { get; set; }

        /// <summary>
        /// Purpose: Returns the string
        /// Description: Public method, allows the user to get an encrypted string of the object
        /// </summary>
        /// <returns>string tempString</returns>
        public String getString()
        {
            // Grows by one encrypted entry plus "##" per field, thirteen in all, in the order that
            // setObject expects.
            String tempString = "";
            var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // Strings are trimmed and null becomes an empty entry. For example, " OUT" for
                // Direction is written as "OUT".
                tempString += dtoEncryptDecrypt.stringEncryption(this.EnvelopeF == null ? "" : this.EnvelopeF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EnvelopeSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EnvelopeUid1)) + "##";
                // An unset DateTime equals DateTime.MinValue and is written as an empty entry. Any
                // other value goes through StringUtil.DateTimeToString, and setObject reads it
                // back with ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SegmentF == null ? "" : this.SegmentF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.Direction == null ? "" : this.Direction.Trim()) + "##";
                // Numbers are written with Convert.ToString, so a SegmentPosition of 4 becomes "4"
                // before encryption.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SegmentPosition)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SegmentSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SegmentUid1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SupportUserid == null ? "" : this.SupportUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// Purpose: Populates the DTO class with the string
        /// Description: Public method, allows the user to populate the object with an encrypted string
        /// </summary>
        /// <param name="tempString">string tempString contains all the members of the class</param> 

        public void setObject(String tempString)
        {
            // Must match the thirteen entries written by getString. If fields are added, this
            // count, the getString lines and the assignments below must all change together.
            int stringSize = 13;
            String[] values = new String[stringSize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, stringSize);
                // Read strictly by position with a running index. Entry 0 is EnvelopeF, entry 7 is
                // Direction and entry 12 is WorkstationId, mirroring getString line by line.
                this.EnvelopeF = values[i++];
                this.EnvelopeSeqNbr = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.EnvelopeUid1 = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(values[i++]);
                this.LastUpdUserid = values[i++];
                this.OfficeId = values[i++];
                this.SegmentF = values[i++];
                this.Direction = values[i++];
                this.SegmentPosition = Utility.Standard.Util.StringUtil.ConvertToShort(values[i++]);
                this.SegmentSeqNbr = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.SegmentUid1 = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.SupportUserid = values[i++];
                this.WorkstationId = values[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
