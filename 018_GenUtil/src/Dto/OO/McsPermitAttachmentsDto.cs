/*
 * Holds one MCS_PERMIT_ATTACHMENTS record, eleven values naming an attachment and the permit it
 * belongs to, as get/set properties. getString converts each value to text, encrypts it with
 * DtoEncryptDecrypt.stringEncryption and appends "##". setObject gives a string and the count 11
 * to stringDecryption and writes the returned entries back to the properties in the same order.
 * The field lists in getString and setObject and the count of 11 must change together. The copy
 * constructor duplicates an instance field by field.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Description: DTO for table MCS_PERMIT_ATTACHMENTS
    /// </summary>
    public class McsPermitAttachmentsDto
    {
        /// <summary>
        /// Until set, the numeric fields are 0, lastUpdTs is DateTime.MinValue and the strings are
        /// null; getString writes MinValue and null as empty fields.
        /// </summary>
        private int accountNbr;
        private int attachmentId;
        private string attachmentName;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private short permitCcyy;
        private string permitCd;
        private int seqNbr;
        private short supNbr;
        private short permitMm;

        /// <summary>
        /// Default Constructor for DTO
        /// </summary>
        public McsPermitAttachmentsDto()
        {
        }

        /// <summary>
        /// Constructor for DTO which copies the Dto Object
        /// </summary>
        /// <param name="mcsPermitAttachments">  MCS Permit Attachments
        /// Dto Object
        /// </param>
        public McsPermitAttachmentsDto(McsPermitAttachmentsDto mcsPermitAttachments)
        {
            // All eleven fields are value types or immutable strings, so this copy shares nothing
            // that can change with its source; a null argument throws NullReferenceException.
            this.accountNbr = mcsPermitAttachments.AccountNbr;
            this.attachmentId = mcsPermitAttachments.AttachmentId;
            this.attachmentName = mcsPermitAttachments.AttachmentName;
            this.lastUpdTs = mcsPermitAttachments.LastUpdTs;
            this.lastUpdUserid = mcsPermitAttachments.LastUpdUserid;
            this.officeId = mcsPermitAttachments.OfficeId;
            this.permitCcyy = mcsPermitAttachments.PermitCcyy;
            this.permitCd = mcsPermitAttachments.PermitCd;
            this.seqNbr = mcsPermitAttachments.SeqNbr;
            this.supNbr = mcsPermitAttachments.SupNbr;
            this.permitMm = mcsPermitAttachments.PermitMm;
        }

        /*
        * SETTERS & GETTERS FOR DTO
        */

        public int AccountNbr
        {
            get { return accountNbr; }

            set { this.accountNbr = value; }
        }

        public int AttachmentId
        {
            get { return attachmentId; }

            set { this.attachmentId = value; }
        }

        public string AttachmentName
        {
            get { return attachmentName; }

            set
            {
                this.attachmentName = value;
            } // End of setter
        }

        /// <summary>
        /// lastUpdTs.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }

            set
            {
                this.lastUpdTs = value;
            } // End of setter
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }

            set
            {
                this.lastUpdUserid = value;
            } // End of setter
        }

        public string OfficeId
        {
            get { return officeId; }

            set
            {
                this.officeId = value;
            } // End of setter
        }

        public short PermitCcyy
        {
            get { return permitCcyy; }

            set { this.permitCcyy = value; }
        }

        public string PermitCd
        {
            get { return permitCd; }

            set
            {
                this.permitCd = value;
            } // End of setter
        }

        public int SeqNbr
        {
            get { return seqNbr; }

            set { this.seqNbr = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }

            set { this.supNbr = value; }
        }

        public short PermitMm
        {
            get { return permitMm; }

            set { this.permitMm = value; }
        }

        public string getString()
        {
            // Eleven segments are appended, each being the encrypted text followed by "##", so the
            // string always ends with "##".
            String strReturn = "";
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Numbers are converted with Convert.ToString and are never empty; for example, a
                // PermitMm of 7 is written as "7", not "07".
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                AccountNbr)) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                AttachmentId)) + "##";
                // A null name becomes empty and other names are trimmed, so "scan.pdf " is written
                // as "scan.pdf".
                strReturn += incrptObj.stringEncryption((AttachmentName
                == null) ? "" : AttachmentName.Trim()) + "##";
                // An unset LastUpdTs, still DateTime.MinValue, is written as an empty field rather
                // than formatted.
                strReturn += incrptObj.stringEncryption((LastUpdTs ==
                DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) +
                "##";
                strReturn += incrptObj.stringEncryption((LastUpdUserid
                == null) ? "" : LastUpdUserid.Trim()) + "##";
                strReturn += incrptObj.stringEncryption((OfficeId
                == null) ? "" : OfficeId.Trim()) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                PermitCcyy)) + "##";
                strReturn += incrptObj.stringEncryption((PermitCd
                == null) ? "" : PermitCd.Trim()) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                SeqNbr)) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                SupNbr)) + "##";
                strReturn += incrptObj.stringEncryption(Convert.ToString(
                PermitMm)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return strReturn;
        }

        public void setObject(string tempString)
        {
            // Must equal the eleven fields getString writes; it is passed to stringDecryption
            // together with the string.
            int field_count = 11;
            string[] tempArray = new string[field_count];
            GenUtil.Util.DtoEncryptDecrypt incrptObj =
            new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // k is a post-incremented cursor: AccountNbr reads index 0, AttachmentName index 2
                // and PermitMm the last, index 10, so this order must match getString.
                var k = 0;
                tempArray = incrptObj.stringDecryption(tempString,
                field_count);
                AccountNbr = Convert.ToInt32(tempArray[k++]);
                AttachmentId = Convert.ToInt32(tempArray[k++]);
                AttachmentName = tempArray[k++];
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime
                (tempArray[k++]);
                LastUpdUserid = tempArray[k++];
                OfficeId = tempArray[k++];
                // Convert.ToInt16 throws FormatException on an empty or non-numeric entry and
                // OverflowException for values outside -32768 to 32767.
                PermitCcyy = Convert.ToInt16(tempArray[k++]);
                PermitCd = tempArray[k++];
                SeqNbr = Convert.ToInt32(tempArray[k++]);
                SupNbr = Convert.ToInt16(tempArray[k++]);
                // If the returned array holds fewer than eleven entries, the first missing index
                // throws IndexOutOfRangeException.
                PermitMm = Convert.ToInt16(tempArray[k++]);
            }
            catch (Exception e)
            {
                // The failure reaches the caller, and properties already assigned keep their new
                // values, so the object can be left partly updated.
                throw e;
            }
        }
    }
}
