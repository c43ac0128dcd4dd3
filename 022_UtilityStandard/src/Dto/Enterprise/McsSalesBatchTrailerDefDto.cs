/*
 * Holds the trailer record of a sales batch and serializes it the same way as the header DTO.
 * getString passes seven fields, in fixed order, through stringEncryption and ends each with "##".
 * setObject decodes with stringDecryption and assigns the entries back in that order, so both
 * methods must change together when a field is added or moved.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsSalesBatchTrailerDefDto
    {
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int recordCount;
        private short recordId;
        private int seqNbr;
        private string supportUserId;
        private string workStationId;

        public McsSalesBatchTrailerDefDto() { }

        /// <summary>
        /// Copies all seven fields from the source. Strings are immutable and DateTime is a value
        /// type, so the two instances share no mutable state. A null source throws
        /// NullReferenceException.
        /// </summary>
        public McsSalesBatchTrailerDefDto(McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDef)
        {
            this.lastUpdTs = mcsSalesBatchTrailerDef.LastUpdTs;
            this.lastUpdUserid = mcsSalesBatchTrailerDef.LastUpdUserid;
            this.recordCount = mcsSalesBatchTrailerDef.RecordCount;
            this.recordId = mcsSalesBatchTrailerDef.RecordId;
            this.seqNbr = mcsSalesBatchTrailerDef.SeqNbr;
            this.supportUserId = mcsSalesBatchTrailerDef.SupportUserId;
            this.workStationId = mcsSalesBatchTrailerDef.WorkStationId;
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

        public int RecordCount
        {
            get { return recordCount; }
            set { recordCount = value; }
        }

        public short RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public string SupportUserId
        {
            get { return supportUserId; }
            set { supportUserId = value; }
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Writes LastUpdTs, LastUpdUserid, RecordCount, RecordId, SeqNbr, SupportUserId,
        /// WorkStationId, each followed by "##". setObject depends on this exact sequence.
        /// </summary>
        public string getString()
        {
            String data = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // An unset LastUpdTs (DateTime.MinValue) becomes an empty entry instead of a
                // formatted date.
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                // RecordCount is always written as digits, for example 0 as "0".
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RecordCount)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RecordId)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                // These two strings skip the null check and Trim, so their spaces are written
                // unchanged.
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupportUserId)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return data;
        }

        /// <summary>
        /// Rebuilds the fields from a getString result, reading decoded entries from index 0 in the
        /// order they were written.
        /// </summary>
        public void setObject(string tempString)
        {
            int paramCount = 8;
            String[] tempData = new String[paramCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                tempData = dtoEncryptDecrypt.stringDecryption(tempString, paramCount);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.LastUpdUserid = (tempData[i++]);
                // Convert.ToInt32 and Convert.ToInt16 throw FormatException on empty or
                // non-numeric entries and OverflowException on out-of-range values. The exception
                // reaches the caller after the earlier fields have already been overwritten.
                this.RecordCount = Convert.ToInt32(tempData[i++]);
                this.RecordId = Convert.ToInt16(tempData[i++]);
                this.SeqNbr = Convert.ToInt32(tempData[i++]);
                this.SupportUserId = (tempData[i++]);
                this.WorkStationId = (tempData[i++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
