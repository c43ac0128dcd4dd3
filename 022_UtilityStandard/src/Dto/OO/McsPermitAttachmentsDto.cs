/*
 * Holds one permit attachment record and converts it to and from a single "##"-joined text record.
 * getString passes 13 values through DtoEncryptDecrypt.stringEncryption, in a fixed order that
 * differs from the field declaration order. setObject decrypts a record with stringDecryption and
 * assigns the pieces back by position in that same order. Null strings are written as empty and
 * trimmed, and an unset LastUpdTs is written as an empty string.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitAttachmentsDto
    {
        /// <summary>
        /// WorkStationId is declared first but is the twelfth value in the record. The record order
        /// is set only by getString and setObject.
        /// </summary>
        private string workStationId;
        private int accountNbr;
        private int attachmentId;
        private string attachmentName;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        /// <summary>
        /// PermitCcyy, SupNbr and PermitMm are shorts. setObject parses them with Convert.ToInt16,
        /// so a piece outside -32768 to 32767 throws OverflowException.
        /// </summary>
        private short permitCcyy;
        private string permitCd;
        private int seqNbr;
        private short supNbr;
        private short permitMm;
        private String module;

        public McsPermitAttachmentsDto()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public McsPermitAttachmentsDto(McsPermitAttachmentsDto mcsPermitAttachments)
        {
            // Copies all 13 values, so a null source throws NullReferenceException here. The last
            // two are copied through the property setters, which store into the same fields.
            accountNbr = mcsPermitAttachments.AccountNbr;
            attachmentId = mcsPermitAttachments.AttachmentId;
            attachmentName = mcsPermitAttachments.AttachmentName;
            lastUpdTs = mcsPermitAttachments.LastUpdTs;
            lastUpdUserid = mcsPermitAttachments.LastUpdUserid;
            officeId = mcsPermitAttachments.OfficeId;
            permitCcyy = mcsPermitAttachments.PermitCcyy;
            permitCd = mcsPermitAttachments.PermitCd;
            seqNbr = mcsPermitAttachments.SeqNbr;
            supNbr = mcsPermitAttachments.SupNbr;
            permitMm = mcsPermitAttachments.PermitMm;
            WorkStationId = mcsPermitAttachments.WorkStationId;
            Module = mcsPermitAttachments.Module;
        }

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int AttachmentId
        {
            get { return attachmentId; }
            set { attachmentId = value; }
        }

        public string AttachmentName
        {
            get { return attachmentName; }
            set { attachmentName = value; }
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

        public short PermitCcyy
        {
            get { return permitCcyy; }
            set { permitCcyy = value; }
        }

        public string PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }


        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        public string Module
        {
            get { return module; }
            set { module = value; }
        }

        /// <summary>
        /// Produces the record that setObject consumes. The order of the lines below is the record
        /// layout.
        /// </summary>
        public string getString()
        {
            string sbuf = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                // Numbers are written with Convert.ToString, so AttachmentId 57 becomes "57"
                // before encryption.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AttachmentId)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(AttachmentName == null ? "" : AttachmentName.Trim()) + "##";
                // An unset timestamp (DateTime.MinValue) is written as an empty string, not as a
                // formatted date.
                sbuf = sbuf + dtoED.stringEncryption(this.LastUpdTs.Equals(DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(PermitCcyy)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(SupNbr)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(PermitMm)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
                // Module goes through StringUtil.trimToEmpty rather than the inline null check
                // used for the other strings.
                sbuf = sbuf + dtoED.stringEncryption(StringUtil.trimToEmpty(Module)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return sbuf;
        }

        /// <summary>
        /// Restores the values from a record made by getString. Properties are overwritten one by
        /// one in record order.
        /// </summary>
        public void setObject(String tempString)
        {
            // This count is passed to stringDecryption with the record. The pieces are then read
            // from index 0 upward, 13 in all.
            int size = 14;
            String[] dataFields = new String[size];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                dataFields = dtoED.stringDecryption(tempString, size);
                // The read order must mirror getString. A non-numeric piece makes Convert.ToInt32
                // throw and leaves the properties before it already overwritten.
                AccountNbr = Convert.ToInt32(dataFields[i++]);
                AttachmentId = Convert.ToInt32(dataFields[i++]);
                AttachmentName = dataFields[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(dataFields[i++]);
                LastUpdUserid = dataFields[i++];
                OfficeId = dataFields[i++];
                PermitCcyy = Convert.ToInt16(dataFields[i++]);
                PermitCd = dataFields[i++];
                SeqNbr = Convert.ToInt32(dataFields[i++]);
                SupNbr = Convert.ToInt16(dataFields[i++]);
                PermitMm = Convert.ToInt16(dataFields[i++]);
                WorkStationId = dataFields[i++];
                Module = dataFields[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
