/*
 * Holds one document definition for a permit and turns it to and from a delimited string in which
 * each value is encrypted on its own. getString encrypts eleven values in a fixed order and joins
 * them with "##", and setObject decrypts such a string and assigns the values back in that same
 * order, so both methods must change together. The copy constructor duplicates the same eleven
 * values. The six IsMandatoryFor flags are not part of the string form or the copy.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitDefDocDto
    {
        private string baseJur;
        private string workStationId;
        private string docDesc;
        private int docId;
        private string docName;
        private string isMandatory;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string permitCd;
        private int permitSeqNbr;

        public McsPermitDefDocDto()
        {
        }

        /// <summary>
        /// Copies each backing value of the source, but not the six IsMandatoryFor flags, which
        /// stay false in the new instance. A null source throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public McsPermitDefDocDto( McsPermitDefDocDto mcsPermitDefDoc)
        {
            baseJur = mcsPermitDefDoc.BaseJur;
            docDesc = mcsPermitDefDoc.DocDesc;
            docId = mcsPermitDefDoc.DocId;
            docName = mcsPermitDefDoc.DocName;
            isMandatory = mcsPermitDefDoc.IsMandatory;
            lastUpdTs = mcsPermitDefDoc.LastUpdTs;
            lastUpdUserid = mcsPermitDefDoc.LastUpdUserid;
            officeId = mcsPermitDefDoc.OfficeId;
            permitCd = mcsPermitDefDoc.PermitCd;
            permitSeqNbr = mcsPermitDefDoc.PermitSeqNbr;
            // Unlike the lines above, this assigns through the property rather than the field, so
            // any logic added to the WorkStationId setter would also run when copying.
            WorkStationId = mcsPermitDefDoc.WorkStationId;
        }

        public string BaseJur
        {
            get
            {
                return baseJur;
            }
            set
            {
                baseJur = value;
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
        public string DocDesc
        {
            get
            {
                return docDesc;
            }
            set
            {
                docDesc = value;
            }
        }
        public int DocId
        {
            get
            {
                return docId;
            }
            set
            {
                docId = value;
            }
        }
        public string DocName
        {
            get
            {
                return docName;
            }
            set
            {
                docName = value;
            }
        }
        public string IsMandatory
        {
            get
            {
                return isMandatory;
            }
            set
            {
                isMandatory = value;
            }
        }
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                lastUpdTs = value;
            }
        }
        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                lastUpdUserid = value;
            }
        }
        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }
        public string PermitCd
        {
            get
            {
                return permitCd;
            }
            set
            {
                permitCd = value;
            }
        }
        public int PermitSeqNbr
        {
            get
            {
                return permitSeqNbr;
            }
            set
            {
                permitSeqNbr = value;
            }
        }
        /// <summary>
        /// These flags are kept apart from the string IsMandatory and are not read or written by
        /// getString or setObject.
        /// </summary>
        public bool IsMandatoryForNew { get; set; }
        public bool IsMandatoryForRenewal { get; set; }
        public bool IsMandatoryForReplacement { get; set; }
        public bool IsMandatoryForAmendment { get; set; }
        public bool IsMandatoryForHold { get; set; }
        public bool IsMandatoryForCancellation { get; set; }

        //----------------------------------------------
        // getString
        // This function is used to get string from object, separated by "##". (For Encryption Purpose)
        //----------------------------------------------
        public string getString()
        {

            // The result is built by concatenation in field order, and each encrypted piece is
            // followed by "##", including the last one, so a full result ends with the separator.
            string temp_s = "";
            DtoEncryptDecrypt lDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Null strings become empty and others are trimmed before encryption, so a value
                // read back through setObject never carries leading or trailing spaces and comes
                // back as empty, not null.
                temp_s += lDtoEncryptDecrypt.stringEncryption(BaseJur == null ? "" : BaseJur.Trim()) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(DocDesc == null ? "" : DocDesc.Trim()) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(System.Convert.ToString(DocId)) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(DocName == null ? "" : DocName.Trim()) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(IsMandatory == null ? "" : IsMandatory.Trim()) + "##";
                // DateTime.MinValue, the default for an unset timestamp, is written as an empty
                // string and not as a formatted date.
                temp_s += lDtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";

                // Integers are always written as digits, for example 3 becomes "3", which
                // setObject parses back with Convert.ToInt32.
                temp_s += lDtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitSeqNbr)) + "##";
                temp_s += lDtoEncryptDecrypt.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return temp_s;
        }

        //----------------------------------------------
        // setObject
        // This function is used to set object from string. (get string from client)
        //----------------------------------------------
        public void setObject(string tempString)
        {
            // The decryption is asked for twelve slots, and only the first eleven are read below.
            int array_length = 12;
            string[] temp_s = new string[array_length];
            DtoEncryptDecrypt lDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                temp_s = lDtoEncryptDecrypt.stringDecryption(tempString, array_length);

                // Each read advances i by one, so the order of these assignments must match the
                // order in getString. For example, the third slot is DocId and the tenth is
                // PermitSeqNbr.
                this.BaseJur = temp_s[i++];
                this.DocDesc = temp_s[i++];
                // Convert.ToInt32 gives 0 for a null slot and throws FormatException for an empty
                // or non-numeric one.
                this.DocId = System.Convert.ToInt32(temp_s[i++]);
                this.DocName = temp_s[i++];
                this.IsMandatory = temp_s[i++];
                // The timestamp text comes from StringUtil.DateTimeToString on the sending side,
                // and an empty slot stands for DateTime.MinValue.
                this.LastUpdTs = StringUtil.ConvertToDateTime(temp_s[i++]);
                this.LastUpdUserid = temp_s[i++];
                this.OfficeId = temp_s[i++];
                this.PermitCd = temp_s[i++];
                this.PermitSeqNbr = System.Convert.ToInt32(temp_s[i++]);
                this.WorkStationId = temp_s[i++];
            }
            catch (Exception ex)
            {
                // Any failure during decryption or conversion is passed on to the caller, and the
                // properties set before the failure keep their new values.
                throw ex;
            }
        }
    }
}
