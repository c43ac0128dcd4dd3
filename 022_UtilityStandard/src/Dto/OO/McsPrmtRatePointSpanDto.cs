/*
 * Models one link between a rate point and a span: rate-point and span uid and sequence numbers,
 * the span's position, and audit fields. getString writes all ten values as one record of
 * encrypted fields, each followed by "##", starting with the audit timestamp and user. setObject
 * decrypts such a record and assigns the values back by position. Both methods and the count in
 * setObject share one implied layout, so a field added to one must be added at the same place in
 * the other.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPrmtRatePointSpanDto
    {
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int ratePointSeqNbr;
        private int ratePointUid1;
        private int spanPosition;
        private int spanSeqNbr;
        private int spanUid1;
        private string supportUserid;
        private string workstationId;

        public McsPrmtRatePointSpanDto() { }

        /// <summary>
        /// Copies all ten fields from the source. A null source throws NullReferenceException on
        /// the first read.
        /// </summary>
        public McsPrmtRatePointSpanDto(McsPrmtRatePointSpanDto mcsPrmtRatePointSpan)
        {
            this.lastUpdTs = mcsPrmtRatePointSpan.LastUpdTs;
            this.lastUpdUserid = mcsPrmtRatePointSpan.LastUpdUserid;
            this.officeId = mcsPrmtRatePointSpan.OfficeId;
            this.ratePointSeqNbr = mcsPrmtRatePointSpan.RatePointSeqNbr;
            this.ratePointUid1 = mcsPrmtRatePointSpan.RatePointUid1;
            this.spanPosition = mcsPrmtRatePointSpan.SpanPosition;
            this.spanSeqNbr = mcsPrmtRatePointSpan.SpanSeqNbr;
            this.spanUid1 = mcsPrmtRatePointSpan.SpanUid1;
            this.supportUserid = mcsPrmtRatePointSpan.SupportUserid;
            this.workstationId = mcsPrmtRatePointSpan.WorkstationId;
        }

        /**<summary>LastUpdTs</summary>*/
        public DateTime LastUpdTs
        {
            set { this.lastUpdTs = value; }
            get { return this.lastUpdTs; }
        }

        /**<summary>LastUpdUserid</summary>*/
        public string LastUpdUserid
        {
            set { this.lastUpdUserid = value; }
            get { return this.lastUpdUserid; }
        }

        /**<summary>OfficeId</summary>*/
        public string OfficeId
        {
            set { this.officeId = value; }
            get { return this.officeId; }
        }

        /**<summary>RatePointSeqNbr</summary>*/
        public int RatePointSeqNbr
        {
            set { this.ratePointSeqNbr = value; }
            get { return this.ratePointSeqNbr; }
        }

        /**<summary>RatePointUid1</summary>*/
        public int RatePointUid1
        {
            set { this.ratePointUid1 = value; }
            get { return this.ratePointUid1; }
        }

        /**<summary>SpanPosition</summary>*/
        public int SpanPosition
        {
            set { this.spanPosition = value; }
            get { return this.spanPosition; }
        }

        /**<summary>SpanSeqNbr</summary>*/
        public int SpanSeqNbr
        {
            set { this.spanSeqNbr = value; }
            get { return this.spanSeqNbr; }
        }

        /**<summary>SpanUid1</summary>*/
        public int SpanUid1
        {
            set { this.spanUid1 = value; }
            get { return this.spanUid1; }
        }

        /**<summary>SupportUserid</summary>*/
        public string SupportUserid
        {
            set { this.supportUserid = value; }
            get { return this.supportUserid; }
        }

        /**<summary>WorkstationId</summary>*/
        public string WorkstationId
        {
            set { this.workstationId = value; }
            get { return this.workstationId; }
        }

        /// <summary>
        /// Output is in alphabetical order of property name, from LastUpdTs to WorkstationId. Null
        /// strings become empty fields, other strings are trimmed, and numbers are written with
        /// Convert.ToString. Each value, the last one included, is followed by "##".
        /// </summary>
        public string getString()

        {
            string clientString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // An unset LastUpdTs still at DateTime.MinValue is written as an empty field
                // rather than a formatted date.
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RatePointSeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RatePointUid1)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(SpanPosition)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(SpanSeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(SpanUid1)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e)
            {
                throw e;
            }
            return clientString;
        }

        /// <summary>
        /// Hands tempString and the field count to stringDecryption and reads the result by a
        /// running index. The timestamp goes through StringUtil.ConvertToDateTime, and the five
        /// integers go through Convert.ToInt32, which throws FormatException on non-numeric text.
        /// </summary>
        public void setObject(string tempString)
        {
            // Ten, one for each field written by getString.
            int ct = 10;
            string[] strings = new string[ct];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                strings = dtoEncryptDecrypt.stringDecryption(tempString, ct);
                // Properties are set one at a time, so a failure at SpanSeqNbr, for example,
                // leaves the timestamp, the ids and the earlier numbers already replaced.
                LastUpdTs = StringUtil.ConvertToDateTime(strings[i++]);
                LastUpdUserid = strings[i++];
                OfficeId = strings[i++];
                RatePointSeqNbr = Convert.ToInt32(strings[i++]);
                RatePointUid1 = Convert.ToInt32(strings[i++]);
                SpanPosition = Convert.ToInt32(strings[i++]);
                SpanSeqNbr = Convert.ToInt32(strings[i++]);
                SpanUid1 = Convert.ToInt32(strings[i++]);
                SupportUserid = strings[i++];
                WorkstationId = strings[i++];
			}
            catch (Exception e)
            {
                // Errors from decryption or conversion propagate to the caller.
                throw e;
            }
        }
    }
}
