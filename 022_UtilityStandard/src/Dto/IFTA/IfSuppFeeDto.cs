/*
 * Holds a supplement fee record keyed by Can, FleetNo, FleetExpYr and SupNo, with the AdmFee and
 * OrgAdmFee amounts, waiver text and audit fields. getString turns it into a '##'-separated string
 * of values, each encrypted on its own through DtoEncryptDecrypt. setObject decrypts such a string
 * and assigns the parts by fixed index, so the field order in both methods has to stay aligned.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// The class has no equals method and does not override Equals, so instances compare by
    /// reference.
    /// </summary>
    public class IfSuppFeeDto
    {
        private int can;
        private int fleetNo;
        private int fleetExpYr;
        private int supNo;
        private string admFeeType;
        /// <summary>
        /// AdmFee and OrgAdmFee are separate decimals; nothing here keeps them in step or checks
        /// that either is non-negative.
        /// </summary>
        private decimal admFee;
        private string waiver;
        private decimal orgAdmFee;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;

        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }
        public int FleetNo
        {
            get { return fleetNo; }
            set { this.fleetNo = value; }
        }
        public int FleetExpYr
        {
            get { return fleetExpYr; }
            set { this.fleetExpYr = value; }
        }
        public int SupNo
        {
            get { return supNo; }
            set { this.supNo = value; }
        }
        public string AdmFeeType
        {
            get { return admFeeType; }
            set { this.admFeeType = value; }
        }
        public decimal AdmFee
        {
            get { return admFee; }
            set { this.admFee = value; }
        }

        public string Waiver
        {
            get { return waiver; }
            set { this.waiver = value; }
        }

        public decimal OrgAdmFee
        {
            get { return orgAdmFee; }
            set { this.orgAdmFee = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }

        /// <summary>
        /// Fourteen values are written, each encrypted and followed by '##'. Text fields are
        /// trimmed and null is written as an empty string. Ints, decimals and dates pass through
        /// Convert.ToString, so decimals and dates take the current culture's format; 12.50 may be
        /// written as '12,50' under a culture that uses a decimal comma.
        /// </summary>
        public string getString()
        {
            string baseDto = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FleetNo)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FleetExpYr)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNo)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(AdmFeeType == null ? "" : AdmFeeType.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AdmFee)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Waiver == null ? "" : Waiver.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(OrgAdmFee)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CreateTs)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return baseDto;
        }

        public void setObject(String accString)
        {
            // NUMBER is passed to stringDecryption as the expected part count.
            int NUMBER = 15;
            String[] dataArr = new String[NUMBER];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                dataArr = dtoEncryptDecrypt.stringDecryption(accString, NUMBER);
                // The four key parts go through int.Parse, which throws on empty, non-numeric or
                // out-of-range text; the catch passes the exception on.
                Can = int.Parse(dataArr[0]);
                FleetNo = int.Parse(dataArr[1]);
                FleetExpYr = int.Parse(dataArr[2]);
                SupNo = int.Parse(dataArr[3]);
                // Text parts, including Waiver and the audit ids, are assigned as decrypted,
                // without trimming.
                AdmFeeType = dataArr[4];
                // decimal.Parse reads the amount in the current culture, so the string must be
                // read under the same culture it was written in for the value to match.
                AdmFee = decimal.Parse(dataArr[5]);
                Waiver = dataArr[6];
                OrgAdmFee = decimal.Parse(dataArr[7]);
                // Empty date parts become DateTime.MinValue; other text is parsed by
                // StringUtil.ConvertToDateTime.
                LastUpdTs = dataArr[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(dataArr[8]);
                LastUpdUserId = dataArr[9];
                WorkstationId = dataArr[10];
                OfficeId = dataArr[11];
                // CreateTs follows the same empty-to-MinValue rule as LastUpdTs; the two
                // timestamps are independent of each other.
                CreateTs = dataArr[12].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(dataArr[12]);
                CreateUserid = dataArr[13];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
