/*
 * Holds one document record and converts it to and from a "##"-delimited string of individually
 * encrypted values. getString encrypts each value in a fixed order, and setObject decrypts the
 * string with DtoEncryptDecrypt and assigns the parts back in that same order. DocType is copied
 * by the copy constructor but is not written by getString or read by setObject.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsDocumentDto
    {
        private int accountNbr;
        private string applicationType;
        private int docNbr;
        private long docRefNbr;
        private string docStatInd;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        /// <summary>
        /// Not part of the string form. After setObject, this field keeps whatever value the object
        /// already had.
        /// </summary>
        private string docType;
        private string workStationId;
        private long queueId;

        //	 Default Constructor
        public McsDocumentDto() { }
		
        /// <summary>
        /// Copies every field, including DocType and the auto-property DocStatus. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public McsDocumentDto(McsDocumentDto mcsDocument)
        {
                this.accountNbr = mcsDocument.AccountNbr;
                this.applicationType = mcsDocument.ApplicationType;
                this.docNbr = mcsDocument.DocNbr;
                this.docRefNbr = mcsDocument.DocRefNbr;
                this.docStatInd = mcsDocument.DocStatInd;
                this.docType = mcsDocument.DocType;
                this.lastUpdTs = mcsDocument.LastUpdTs;
                this.lastUpdUserid = mcsDocument.LastUpdUserid;
                this.officeId = mcsDocument.OfficeId;
                this.workStationId = mcsDocument.WorkStationId;
                this.queueId = mcsDocument.QueueId;
                this.DocStatus = mcsDocument.DocStatus;
        }

        //	 Getter and Setter methods

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public string ApplicationType
        {
            get
            {
                return this.applicationType;
            }
            set
            {
                this.applicationType = value;
            }
        }

        public int DocNbr
        {
            get
            {
                return this.docNbr;
            }
            set
            {
                this.docNbr = value;
            }
        }

        public long DocRefNbr
        {
            get
            {
                return this.docRefNbr;
            }
            set
            {
                this.docRefNbr = value;
            }
        }

        public string DocStatInd
        {
            get
            {
                return this.docStatInd;
            }
            set
            {
                this.docStatInd = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public string DocType
        {
            get
            {
                return this.docType;
            }
            set
            {
                this.docType = value;
            }
        }

        public string WorkStationId
        {
            get
            {
                return workStationId;
            }


            set
            {
                workStationId = value;
            }
        }

        public long QueueId
        {
            get
            {
                return queueId;
            }


            set
            {
                queueId = value;
            }
        }

        /// <summary>
        /// An auto-property with a compiler-provided backing field. It is the eleventh and last
        /// value in the string form.
        /// </summary>
        public string DocStatus { get; set; }

        /// <summary>
        /// Writes 11 values, each encrypted separately and followed by "##". Null strings become ""
        /// and are trimmed, except WorkStationId and DocStatus, which are passed through
        /// Convert.ToString untrimmed.
        /// </summary>
        public string getString()
        {
            string tempStr = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(ApplicationType == null ? "" : ApplicationType.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DocNbr)) + "##";
                // A long value is written as plain digits and read back in setObject through
                // StringUtil.ConvertToLongInt.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DocRefNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(DocStatInd == null ? "" : DocStatInd.Trim()) + "##";
                // An unset timestamp (DateTime.MinValue) becomes "". Any other timestamp is
                // formatted by StringUtil.DateTimeToString, not by DateTime.ToString as in the
                // sibling DTOs, so setObject depends on StringUtil.ConvertToDateTime reading that
                // format.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(QueueId)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DocStatus)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempStr;
        }

        public void setObject(string tempString)
        {
            // Matches the 11 values getString writes. Keep both lists and this count in step when
            // fields change.
            int stringAttrib = 11;
            string[] arr = new string[stringAttrib];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int k = 0;
                arr = dtoEncryptDecrypt.stringDecryption(tempString, stringAttrib);
                AccountNbr = Convert.ToInt32(arr[k++]);
                ApplicationType = arr[k++];
                DocNbr = Convert.ToInt32(arr[k++]);
                // DocRefNbr and QueueId are long, so they go through StringUtil.ConvertToLongInt,
                // not Convert.ToInt32, which would throw OverflowException above the int range.
                DocRefNbr = StringUtil.ConvertToLongInt(arr[k++]);
                DocStatInd = arr[k++];
                LastUpdTs = StringUtil.ConvertToDateTime(arr[k++]);  //Conversion from string to datetime...
                LastUpdUserid = arr[k++];
                OfficeId = arr[k++];
                WorkStationId = arr[k++];
                QueueId = StringUtil.ConvertToLongInt(arr[k++]);
                DocStatus = arr[k++];
            }
            catch (Exception e)
            {
                // Assignments made before a failing entry remain, so the object may be partly
                // updated when this rethrows.
                throw e;
            }
        }
			
    }
}
