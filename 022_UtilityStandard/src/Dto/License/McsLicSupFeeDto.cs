/*
 * Carries one fee record of thirteen values and can turn it into one text form and back. getString
 * passes each value through DtoEncryptDecrypt.stringEncryption and appends "##" after each.
 * setObject hands the text, with a count of 13, to stringDecryption and assigns the returned
 * pieces by position. Both methods depend on the same order of values, so adding, removing or
 * moving a value means changing both methods and the count together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    public class McsLicSupFeeDto
    {
        private decimal admFeeM;
        private string admFeeType;
        private int can;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// licExpCcyy, licNbr and supNbr are short, so setObject reads them back with
        /// Convert.ToInt16, which accepts only -32,768 to 32,767.
        /// </summary>
        private short licExpCcyy;
        private int licId;
        private short licNbr;
        private string officeId;
        private decimal oriFeeM;
        private short supNbr;
        private string waiveF;
        private string workstationId;

        public McsLicSupFeeDto()
        {
        }

        /// <summary>
        /// Copies each of the thirteen values from another instance through its properties. A null
        /// argument throws NullReferenceException on the first read. Strings end up as shared
        /// references, not new strings.
        /// </summary>
        public McsLicSupFeeDto(McsLicSupFeeDto mcsLicSupFee)
        {
            admFeeM = mcsLicSupFee.AdmFeeM;
            admFeeType = mcsLicSupFee.AdmFeeType;
            can = mcsLicSupFee.Can;
            lastUpdTs = mcsLicSupFee.LastUpdTs;
            lastUpdUserid = mcsLicSupFee.LastUpdUserid;
            licExpCcyy = mcsLicSupFee.LicExpCcyy;
            licId = mcsLicSupFee.LicId;
            licNbr = mcsLicSupFee.LicNbr;
            officeId = mcsLicSupFee.OfficeId;
            oriFeeM = mcsLicSupFee.OriFeeM;
            supNbr = mcsLicSupFee.SupNbr;
            waiveF = mcsLicSupFee.WaiveF;
            workstationId = mcsLicSupFee.WorkstationId;
        }

        public decimal AdmFeeM
        {
            get { return admFeeM; }
            set { admFeeM = value; }
        }

        public string AdmFeeType
        {
            get { return admFeeType; }
            set { admFeeType = value; }
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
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

        public short LicExpCcyy
        {
            get { return licExpCcyy; }
            set { licExpCcyy = value; }
        }

        public int LicId
        {
            get { return licId; }
            set { licId = value; }
        }

        public short LicNbr
        {
            get { return licNbr; }
            set { licNbr = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public decimal OriFeeM
        {
            get { return oriFeeM; }
            set { oriFeeM = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string WaiveF
        {
            get { return waiveF; }
            set { waiveF = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// Builds text whose value order is the one setObject reads back, with "##" after every
        /// value, the last included, so the result always ends in "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Numbers go through Convert.ToString under the current culture, so a fee of 12.50
                // may come out as "12.50" or "12,50". setObject's Convert.ToDecimal must run under
                // a culture that reads that same form.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AdmFeeM)) + "##";
                // A null string is written as an empty value and other strings are trimmed, so " A
                // " and "A" give the same output and null cannot be told from empty.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.AdmFeeType == null ? "" : this.AdmFeeType.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                // A timestamp equal to DateTime.MinValue, the default for an unset DateTime, is
                // written as an empty value. Any other timestamp is formatted by
                // StringUtil.DateTimeToString.
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LicExpCcyy)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LicId)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LicNbr)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.OriFeeM)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.WaiveF == null ? "" : this.WaiveF.Trim())) + "##";
                tempString = tempString + objDtoEncryptDecrypt.stringEncryption((this.WorkstationId == null ? "" : this.WorkstationId.Trim())) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return tempString;
        }

        /// <summary>
        /// Overwrites the thirteen properties from text made by getString. The size of 13 passed to
        /// stringDecryption must equal the number of values getString writes, and i walks the
        /// result from 0 to 12 in the same order.
        /// </summary>
        public void setObject(string tempString)
        {
            int size = 13;
            string[] tempz = new string[size];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                tempz = objDtoEncryptDecrypt.stringDecryption(tempString, size);
                // Convert.ToDecimal and Convert.ToInt32 throw FormatException on an empty or
                // malformed piece, but return 0 for a null one. If a read fails part way, the
                // earlier properties are already overwritten and the later ones keep their old
                // values.
                this.AdmFeeM = Convert.ToDecimal(tempz[i++]);
                // String pieces are stored exactly as returned, with no trimming and no mapping of
                // empty back to null.
                this.AdmFeeType = tempz[i++];
                this.Can = Convert.ToInt32(tempz[i++]);
                // An empty piece here is what getString writes for DateTime.MinValue; turning it
                // back into a date is left to StringUtil.ConvertToDateTime.
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempz[i++]);
                this.LastUpdUserid = tempz[i++];
                // If the returned array holds fewer than 13 pieces, a later read throws
                // IndexOutOfRangeException after the earlier properties have changed.
                this.LicExpCcyy = Convert.ToInt16(tempz[i++]);
                this.LicId = Convert.ToInt32(tempz[i++]);
                this.LicNbr = Convert.ToInt16(tempz[i++]);
                this.OfficeId = tempz[i++];
                this.OriFeeM = Convert.ToDecimal(tempz[i++]);
                this.SupNbr = Convert.ToInt16(tempz[i++]);
                this.WaiveF = tempz[i++];
                this.WorkstationId = tempz[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
