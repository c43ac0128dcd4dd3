/*
 * Holds a distribution factor record of eight fields, including two decimal values and an integer
 * county code, and converts it to and from one string. getString writes each field, in declaration
 * order, through stringEncryption with "##" after it. setObject splits the string with
 * stringDecryption using a count of 8 and reads the tokens back in that same order. The two
 * methods must keep their order and count in step.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Enterprise
{
    public class CdDistFactorDto
    {
        #region private variables
        private DateTime createTs;
        private string createUserid;
        private DateTime distFeeTypeEffDt;
        private decimal distPercentage;
        private decimal dotPublicMlg;
        private int fipsCntyCd;
        private string srvcFeeType;
        private string workstationId;
        #endregion

        #region Constructors
        public CdDistFactorDto()
        {
        }

        /// <summary>
        /// Copies all eight fields from the given instance; none is a changeable reference type, so
        /// the copy is independent of the source.
        /// </summary>
        public CdDistFactorDto(CdDistFactorDto cdDistFactorSrvcType)
        {
            this.createTs = cdDistFactorSrvcType.CreateTs;
            this.createUserid = cdDistFactorSrvcType.CreateUserid;
            this.distFeeTypeEffDt = cdDistFactorSrvcType.DistFeeTypeEffDt;
            this.distPercentage = cdDistFactorSrvcType.DistPercentage;
            this.dotPublicMlg = cdDistFactorSrvcType.DotPublicMlg;
            this.fipsCntyCd = cdDistFactorSrvcType.FipsCntyCd;
            this.srvcFeeType = cdDistFactorSrvcType.SrvcFeeType;
            this.workstationId = cdDistFactorSrvcType.WorkstationId;
        }
        #endregion

        #region public properties
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public DateTime DistFeeTypeEffDt
        {
            get { return distFeeTypeEffDt; }
            set { distFeeTypeEffDt = value; }
        }

        public decimal DistPercentage
        {
            get { return distPercentage; }
            set { distPercentage = value; }
        }

        public decimal DotPublicMlg
        {
            get { return dotPublicMlg; }
            set { dotPublicMlg = value; }
        }

        public int FipsCntyCd
        {
            get { return fipsCntyCd; }
            set { fipsCntyCd = value; }
        }

        public string SrvcFeeType
        {
            get { return srvcFeeType; }
            set { srvcFeeType = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Writes eight pieces, each a stringEncryption result followed by "##". Dates equal to
        /// DateTime.MinValue and null strings are written as empty, and other strings are trimmed.
        /// </summary>
        public string getString()
        {
            string encryptString = "";
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                encryptString = encryptString + edVal.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
                encryptString = encryptString + edVal.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((DistFeeTypeEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(DistFeeTypeEffDt))) + "##";
                // Decimals and the integer county code are always written, zero included, through
                // Convert.ToString with the current culture. For example, 12.5 is written as
                // "12.5" under a culture whose decimal separator is a period and as "12,5" under
                // one that uses a comma.
                encryptString = encryptString + edVal.stringEncryption(Convert.ToString(DistPercentage)) + "##";
                encryptString = encryptString + edVal.stringEncryption(Convert.ToString(DotPublicMlg)) + "##";
                encryptString = encryptString + edVal.stringEncryption(Convert.ToString(FipsCntyCd)) + "##";
                encryptString = encryptString + edVal.stringEncryption((SrvcFeeType == null ? "" : SrvcFeeType.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return encryptString;
        }

        /// <summary>
        /// Reverses getString. The count of 8 must match the fields written there, and the ind++
        /// sequence must follow the same order.
        /// </summary>
        public void setObject(string tempString)
        {
            int numberParam = 8;
            string[] tokens = new string[numberParam];
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                int ind = 0;
                tokens = edVal.stringDecryption(tempString, numberParam);

                CreateTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                CreateUserid = tokens[ind++];
                DistFeeTypeEffDt = StringUtil.ConvertToDateTime(tokens[ind++]);
                // Convert.ToDecimal parses with the current culture, the same rules getString used
                // to write the value; an empty or non-numeric token throws FormatException.
                DistPercentage = Convert.ToDecimal(tokens[ind++]);
                DotPublicMlg = Convert.ToDecimal(tokens[ind++]);
                FipsCntyCd = Convert.ToInt32(tokens[ind++]);
                SrvcFeeType = tokens[ind++];
                WorkstationId = tokens[ind++];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
    }
}
