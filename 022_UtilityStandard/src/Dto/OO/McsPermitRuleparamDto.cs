/*
 * Holds one permit rule parameter record and converts it to and from a single delimited string.
 * getString trims each text field and turns numbers and the timestamp into text. It passes each
 * result through DtoEncryptDecrypt.stringEncryption and appends "##" after it. setObject hands
 * such a string to stringDecryption and assigns the returned pieces back by position. The two
 * methods must therefore list the fields in the same order, and a field added to one needs the
 * same place in the other.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class McsPermitRuleparamDto
    {
        /// <summary>
        /// WorkStationId is declared first here but comes last in the serialized order used by
        /// getString and setObject; declaration order has no effect on that layout.
        /// </summary>
        private String workStationId;
        private String dataType;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String paramCategory;
        private String paramDesc;
        private int paramId;
        private String paramName;
        private String paramType;
        private String permitCd;
        private int permitSeqNbr;
        private String status;
        private String officeId;

        public McsPermitRuleparamDto()
        {
        }

        /// <summary>
        /// Copies each field of the given instance one by one, so later property changes on either
        /// object do not show in the other; passing null throws a NullReferenceException at the
        /// first read.
        /// </summary>
        public McsPermitRuleparamDto(McsPermitRuleparamDto mcsPermitRuleparam)
        {
            this.dataType = mcsPermitRuleparam.DataType;
            this.lastUpdTs = mcsPermitRuleparam.LastUpdTs;
            this.lastUpdUserid = mcsPermitRuleparam.LastUpdUserid;
            this.paramCategory = mcsPermitRuleparam.ParamCategory;
            this.paramDesc = mcsPermitRuleparam.ParamDesc;
            this.paramId = mcsPermitRuleparam.ParamId;
            this.paramName = mcsPermitRuleparam.ParamName;
            this.paramType = mcsPermitRuleparam.ParamType;
            this.permitCd = mcsPermitRuleparam.PermitCd;
            this.permitSeqNbr = mcsPermitRuleparam.PermitSeqNbr;
            this.status = mcsPermitRuleparam.Status;
            // Reads the source's private field directly, which C# allows within the same class;
            // the value matches the OfficeId property because its getter returns that field.
            this.officeId = mcsPermitRuleparam.officeId;
            this.WorkStationId = mcsPermitRuleparam.WorkStationId;
        }

        public String WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }

        public String DataType
        {
            get { return dataType; }
            set { this.dataType = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public String ParamCategory
        {
            get { return paramCategory; }
            set { this.paramCategory = value; }
        }

        public String ParamDesc
        {
            get { return paramDesc; }
            set { this.paramDesc = value; }
        }

        public int ParamId
        {
            get { return paramId; }
            set { this.paramId = value; }
        }

        public String ParamName
        {
            get { return paramName; }
            set { this.paramName = value; }
        }

        public String ParamType
        {
            get { return paramType; }
            set { this.paramType = value; }
        }

        public String PermitCd
        {
            get { return permitCd; }
            set { this.permitCd = value; }
        }

        public int PermitSeqNbr
        {
            get { return permitSeqNbr; }
            set { this.permitSeqNbr = value; }
        }

        public String Status
        {
            get { return status; }
            set { this.status = value; }
        }
        public String OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        /// <summary>
        /// Builds the text as thirteen encrypted segments, each followed by "##", so the string
        /// also ends with the separator. Null text fields are written as an empty segment, and text
        /// is trimmed first, so surrounding spaces do not survive a round trip.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + enDecrypt.stringEncryption(this.DataType == null ? "" : this.DataType.Trim()) + "##";
                // A DateTime left at its default DateTime.MinValue, as on a new instance, is
                // written as an empty segment instead of being formatted by StringUtil.
                tempString = tempString + enDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.ParamCategory == null ? "" : this.ParamCategory.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.ParamDesc == null ? "" : this.ParamDesc.Trim()) + "##";
                // Integers have no null case, so an unset ParamId goes out as the encryption of
                // "0", and a ParamId of 42 as the encryption of "42" followed by "##".
                tempString = tempString + enDecrypt.stringEncryption(Convert.ToString(this.ParamId)) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.ParamName == null ? "" : this.ParamName.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.ParamType == null ? "" : this.ParamType.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.PermitCd == null ? "" : this.PermitCd.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(Convert.ToString(this.PermitSeqNbr)) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.Status == null ? "" : this.Status.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString = tempString + enDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any failure in encryption or formatting is passed on to the caller rather than
                // swallowed.
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// Overwrites the thirteen fields of this instance from a string produced by getString. The
        /// index i walks the decrypted pieces in the exact order getString wrote them, so
        /// reordering either method breaks the mapping.
        /// </summary>
        public void setObject(String tempString)
        {
            int noOfField = 14; String[] strDtl = new String[noOfField];
            DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Replaces the array allocated above with the one stringDecryption returns; if it
                // holds fewer pieces than the fields read below, the indexing throws
                // IndexOutOfRangeException.
                strDtl = enDecrypt.stringDecryption(tempString, noOfField);
                this.DataType = strDtl[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(strDtl[i++]);
                this.LastUpdUserid = strDtl[i++];
                this.ParamCategory = strDtl[i++];
                this.ParamDesc = strDtl[i++];
                // Convert.ToInt32 throws FormatException for text that is not a whole number; the
                // catch below passes it to the caller, leaving the fields assigned before it
                // already changed.
                this.ParamId = Convert.ToInt32(strDtl[i++]);
                this.ParamName = strDtl[i++];
                this.ParamType = strDtl[i++];
                this.PermitCd = strDtl[i++];
                this.PermitSeqNbr = Convert.ToInt32(strDtl[i++]);
                this.Status = strDtl[i++];
                this.OfficeId = strDtl[i++];
                this.WorkStationId = strDtl[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
