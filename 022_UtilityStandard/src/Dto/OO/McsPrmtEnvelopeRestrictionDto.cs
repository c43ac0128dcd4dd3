/*
 * Represents one link between an envelope and a restriction: the restriction's position, uid and
 * sequence number, the envelope's identifiers, and audit fields. getString writes the eleven
 * fields to one text record, each encrypted through DtoEncryptDecrypt and ended by "##". setObject
 * decrypts such a record and assigns the values back in the same order. The field order in both
 * methods and the count in setObject together define the record layout, so a change to one must be
 * made in all three places.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPrmtEnvelopeRestrictionDto
    {
        private string envelopeF;
        private int envelopeSeqNbr;
        private int envelopeUid1;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int restrictionPosition;
        private int restrictionSeqNbr;
        private int restrictionUid1;
        private string supportUserid;
        private string workstationId;

        public McsPrmtEnvelopeRestrictionDto() { }

        /// <summary>
        /// Copies all eleven values from the source field by field. A null source throws
        /// NullReferenceException before any field is set.
        /// </summary>
        public McsPrmtEnvelopeRestrictionDto(McsPrmtEnvelopeRestrictionDto mcsPrmtEnvelopeRestriction)
        {
            this.envelopeF = mcsPrmtEnvelopeRestriction.EnvelopeF;
            this.envelopeSeqNbr = mcsPrmtEnvelopeRestriction.EnvelopeSeqNbr;
            this.envelopeUid1 = mcsPrmtEnvelopeRestriction.EnvelopeUid1;
            this.lastUpdTs = mcsPrmtEnvelopeRestriction.LastUpdTs;
            this.lastUpdUserid = mcsPrmtEnvelopeRestriction.LastUpdUserid;
            this.officeId = mcsPrmtEnvelopeRestriction.OfficeId;
            this.restrictionPosition = mcsPrmtEnvelopeRestriction.RestrictionPosition;
            this.restrictionSeqNbr = mcsPrmtEnvelopeRestriction.RestrictionSeqNbr;
            this.restrictionUid1 = mcsPrmtEnvelopeRestriction.RestrictionUid1;
            this.supportUserid = mcsPrmtEnvelopeRestriction.SupportUserid;
            this.workstationId = mcsPrmtEnvelopeRestriction.WorkstationId;
        }

        /**<summary>EnvelopeF</summary>*/
        public string EnvelopeF
        {
            set { this.envelopeF = value; }
            get { return this.envelopeF; }
        }

        /**<summary>EnvelopeSeqNbr</summary>*/
        public int EnvelopeSeqNbr
        {
            set { this.envelopeSeqNbr = value; }
            get { return this.envelopeSeqNbr; }
        }

        /**<summary>EnvelopeUid1</summary>*/
        public int EnvelopeUid1
        {
            set { this.envelopeUid1 = value; }
            get { return this.envelopeUid1; }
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

        /**<summary>RestrictionPosition</summary>*/
        public int RestrictionPosition
        {
            set { this.restrictionPosition = value; }
            get { return this.restrictionPosition; }
        }

        /**<summary>RestrictionSeqNbr</summary>*/
        public int RestrictionSeqNbr
        {
            set { this.restrictionSeqNbr = value; }
            get { return this.restrictionSeqNbr; }
        }

        /**<summary>RestrictionUid1</summary>*/
        public int RestrictionUid1
        {
            set { this.restrictionUid1 = value; }
            get { return this.restrictionUid1; }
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
        /// Writes EnvelopeF first, then the envelope numbers, the audit fields, the restriction
        /// numbers, and finally the user and workstation ids, each followed by "##". Null strings
        /// become empty fields and other strings are trimmed. Numbers are formatted with
        /// Convert.ToString under the current culture.
        /// </summary>
        public string getString()

        {
            string clientString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                clientString += dtoEncryptDecrypt.stringEncryption(EnvelopeF == null ? "" : EnvelopeF.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EnvelopeSeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EnvelopeUid1)) + "##";
                // DateTime.MinValue, the default of an unset DateTime, is written as an empty
                // field instead of a formatted date.
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RestrictionPosition)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RestrictionSeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RestrictionUid1)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
                // The last field also gets a trailing "##", so eleven fields give eleven
                // separators.
                clientString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e)
            {
                throw e;
            }
            return clientString;
        }

        /// <summary>
        /// Decrypts and splits tempString through stringDecryption with a count of eleven. It then
        /// assigns the array entries in the order getString wrote them, converting numbers with
        /// Convert and the timestamp with StringUtil.ConvertToDateTime.
        /// </summary>
        public void setObject(string tempString)
        {
            int ct = 11;
            string[] strings = new string[ct];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The assignments below go through the properties one at a time. If a conversion
                // throws, the fields before it already hold their new values.
                strings = dtoEncryptDecrypt.stringDecryption(tempString, ct);
                EnvelopeF = strings[i++];
                EnvelopeSeqNbr = Convert.ToInt32(strings[i++]);
                EnvelopeUid1 = Convert.ToInt32(strings[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(strings[i++]);
                LastUpdUserid = strings[i++];
                OfficeId = strings[i++];
                // The text is parsed as a 16-bit value and then widened to int, so it must lie
                // between -32768 and 32767. For example, 400 gives 400, but 40000 throws
                // OverflowException here.
                RestrictionPosition = Convert.ToInt16(strings[i++]);
                RestrictionSeqNbr = Convert.ToInt32(strings[i++]);
                RestrictionUid1 = Convert.ToInt32(strings[i++]);
                SupportUserid = strings[i++];
                WorkstationId = strings[i++];
			}
            catch (Exception e)
            {
                // Decryption and conversion exceptions propagate to the caller.
                throw e;
            }
        }
    }
}
