/*
 * Holds the header record of a sales batch and converts it to and from one delimited string.
 * getString passes each of the eleven fields, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject hands such a string to
 * stringDecryption and assigns the returned entries back in that same order. Both methods must
 * list the fields in the same sequence, so adding or moving a field means changing getString,
 * setObject and the count passed in setObject together. The copy constructor duplicates all eleven
 * fields.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsSalesBatchHeaderDefDto
    {
        /// <summary>
        /// Backing fields for the public properties. A DateTime field that is never set holds
        /// DateTime.MinValue, which getString writes as an empty entry.
        /// </summary>
        private DateTime endDt;
        private string fileId;
        private int runNumber;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short recordId;
        private int seqNbr;
        private DateTime startDt;
        private DateTime systemDt;
        private string supportUserId;
        private string workStationId;

        public McsSalesBatchHeaderDefDto() { }

        /// <summary>
        /// Copies every field from the source instance. Strings are immutable and DateTime is a
        /// value type, so the copy shares no mutable state with the source. A null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsSalesBatchHeaderDefDto(McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDef)
        {
            this.endDt = mcsSalesBatchHeaderDef.EndDt;
            this.fileId = mcsSalesBatchHeaderDef.FileId;
            this.lastUpdTs = mcsSalesBatchHeaderDef.LastUpdTs;
            this.lastUpdUserid = mcsSalesBatchHeaderDef.LastUpdUserid;
            this.recordId = mcsSalesBatchHeaderDef.RecordId;
            this.seqNbr = mcsSalesBatchHeaderDef.SeqNbr;
            this.startDt = mcsSalesBatchHeaderDef.StartDt;
            this.systemDt = mcsSalesBatchHeaderDef.SystemDt;
            this.runNumber = mcsSalesBatchHeaderDef.RunNumber;
            this.supportUserId = mcsSalesBatchHeaderDef.SupportUserId;
            this.workStationId = mcsSalesBatchHeaderDef.WorkStationId;
        }

        public DateTime EndDt
        {
            get { return endDt; }
            set { endDt = value; }
        }

        public string FileId
        {
            get { return fileId; }
            set { fileId = value; }
        }

        public int RunNumber
        {
            get { return runNumber; }
            set { runNumber = value; }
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

        public DateTime StartDt
        {
            get { return startDt; }
            set { startDt = value; }
        }

        public DateTime SystemDt
        {
            get { return systemDt; }
            set { systemDt = value; }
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
        /// Builds the string one field at a time; setObject reads the fields in exactly this order.
        /// RunNumber comes after SeqNbr here, not where it is declared. Every entry ends with "##",
        /// including the last, so eleven fields give eleven separators.
        /// </summary>
        public string getString()
        {
            String data = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // DateTime.MinValue marks an unset date and is written as an empty entry. Any
                // other value is formatted by StringUtil.DateTimeToString.
                data = data + dtoEncryptDecrypt.stringEncryption((this.EndDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.EndDt))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.FileId == null ? "" : this.FileId.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                // Numeric fields are always written, so a RecordId of 0 produces "0" rather than
                // an empty entry.
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RecordId)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RunNumber)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.StartDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.StartDt))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.SystemDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.SystemDt))) + "##";
                // SupportUserId and WorkStationId go through Convert.ToString instead of the null
                // check and Trim used above, so leading and trailing spaces are kept.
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
        /// Overwrites this instance from a string produced by getString. The index i walks the
        /// decoded array from 0 in the order getString wrote the fields.
        /// </summary>
        public void setObject(string tempString)
        {
            int paramCount = 12;
            String[] tempData = new String[paramCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                tempData = dtoEncryptDecrypt.stringDecryption(tempString, paramCount);
                this.EndDt = StringUtil.ConvertToDateTime(tempData[i++]);
                this.FileId = (tempData[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.LastUpdUserid = (tempData[i++]);
                // Convert.ToInt16 returns 0 for a null entry. It throws FormatException for empty
                // or non-numeric text and OverflowException outside -32768 to 32767. Any such
                // exception reaches the caller, and the fields assigned before it keep their new
                // values.
                this.RecordId = Convert.ToInt16(tempData[i++]);
                this.SeqNbr = Convert.ToInt32(tempData[i++]);
                this.RunNumber = Convert.ToInt32(tempData[i++]);
                this.StartDt = StringUtil.ConvertToDateTime(tempData[i++]);
                this.SystemDt = StringUtil.ConvertToDateTime(tempData[i++]);
                this.SupportUserId = tempData[i++];
                this.WorkStationId = tempData[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
