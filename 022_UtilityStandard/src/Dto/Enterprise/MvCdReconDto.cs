/*
 * Holds one cash-drawer reconciliation record and converts it to and from a single delimited
 * string. getString trims or blanks each value, encrypts it alone with
 * DtoEncryptDecrypt.stringEncryption and appends "##". It works through the values in alphabetical
 * order of property name and adds OfficeId last. setObject decrypts a whole string into a token
 * array and assigns the tokens back by position, converting numbers with Convert and dates with
 * StringUtil.ConvertToDateTime. The copy constructor copies all thirteen values field by field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvCdReconDto
    {
        private String approverUserid;
        private DateTime busDt;
        private int cashDrId;
        private String cdStatInd;
        private DateTime createTs;
        private String createUserid;
        /// <summary>
        /// Nullable, the only optional number in this record; getString writes null as an empty
        /// token because Convert.ToString of a null object returns an empty string.
        /// </summary>
        private int? depId;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private int reconId;
        private String userId;
        private String workstationId;
        private String officeId;
        /// <summary>
        /// Leaves strings null, dates at DateTime.MinValue, ints at 0 and DepId null; getString
        /// writes all of these as empty tokens except the ints, which come out as "0".
        /// </summary>
        public MvCdReconDto()
        {
        }

        /// <summary>
        /// Copies all thirteen fields; a null argument throws NullReferenceException on the first
        /// read.
        /// </summary>
        public MvCdReconDto(MvCdReconDto mvCdRecon)
        {
            this.approverUserid = mvCdRecon.ApproverUserid;
            this.busDt = mvCdRecon.BusDt;
            this.cashDrId = mvCdRecon.CashDrId;
            this.cdStatInd = mvCdRecon.CdStatInd;
            this.createTs = mvCdRecon.CreateTs;
            this.createUserid = mvCdRecon.CreateUserid;
            this.depId = mvCdRecon.DepId;
            this.lastUpdTs = mvCdRecon.LastUpdTs;
            this.lastUpdUserid = mvCdRecon.LastUpdUserid;
            this.reconId = mvCdRecon.ReconId;
            this.userId = mvCdRecon.UserId;
            this.workstationId = mvCdRecon.WorkstationId;
            this.officeId = mvCdRecon.OfficeId;
        }

        public String ApproverUserid
        {
            get { return approverUserid; }
            set { approverUserid = value; }
        }
        public DateTime BusDt
        {
            get { return busDt; }
            set { busDt = value; }
        }

        public int CashDrId
        {
            get { return cashDrId; }
            set { cashDrId = value; }
        }

        public String CdStatInd
        {
            get { return cdStatInd; }
            set { cdStatInd = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public int? DepId
        {
            get { return depId; }
            set { depId = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public int ReconId
        {
            get { return reconId; }
            set { reconId = value; }
        }

        public String UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        /// <summary>
        /// Each value is encrypted before "##" is appended, so the separator itself is never passed
        /// to stringEncryption; the 13 values give 13 separators, one after the last token too.
        /// </summary>
        public string getString()
        {
            String strMvCdReconDto = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.ApproverUserid == null ? "" : this.ApproverUserid.Trim()) + "##";
                // An unset BusDt (DateTime.MinValue) goes out as an empty token; any other date
                // uses the current culture's general format, which drops milliseconds.
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.BusDt == DateTime.MinValue ? "" : this.BusDt.ToString()) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.CashDrId)) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.CdStatInd == null ? "" : this.CdStatInd.Trim()) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // Convert.ToString on the boxed int? gives "" for null and digits otherwise, so 42
                // becomes "42" and setObject's empty check turns "" back into null.
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.DepId)) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                // ReconId is a plain int, so an unset id is written as "0" and reads back as 0,
                // the same as a real id of 0.
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ReconId)) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                // OfficeId is written after WorkstationId, and setObject reads it last as well.
                strMvCdReconDto = strMvCdReconDto + objDtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";

            }
            catch (Exception exception)
            {
                throw exception;
            }
            return strMvCdReconDto;
        }
        /// <summary>
        /// Reads the tokens in the same order getString writes them. Convert.ToInt32 throws
        /// FormatException on an empty or non-numeric token; the catch rethrows it, and any
        /// property set before the failure keeps its new value.
        /// </summary>
        public void setObject(String tempString)
        {
            int iMvCdReconDtoTokens = 14;
            String[] objMvCdReconTokens = new String[iMvCdReconDtoTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int iIndex = 0;
                objMvCdReconTokens = objDtoEncryptDecrypt.stringDecryption(tempString, iMvCdReconDtoTokens);
                this.ApproverUserid = objMvCdReconTokens[iIndex++];
                this.BusDt = StringUtil.ConvertToDateTime(objMvCdReconTokens[iIndex++]);
                // CashDrId has no empty check, unlike DepId below, so its token must hold digits.
                this.CashDrId = Convert.ToInt32(objMvCdReconTokens[iIndex++]);
                this.CdStatInd = objMvCdReconTokens[iIndex++];
                this.CreateTs = StringUtil.ConvertToDateTime(objMvCdReconTokens[iIndex++]);
                this.CreateUserid = objMvCdReconTokens[iIndex++];
                // DepId is read with Convert.ToInt32 on the token; an empty token is stored as
                // null.
                this.DepId = String.IsNullOrEmpty(objMvCdReconTokens[iIndex]) ? (int?)null : Convert.ToInt32(objMvCdReconTokens[iIndex]);
                // The index is advanced on its own line because the DepId expression reads the
                // same token twice and so cannot use iIndex++ inside it.
                iIndex++;
                this.LastUpdTs = StringUtil.ConvertToDateTime(objMvCdReconTokens[iIndex++]);
                this.LastUpdUserid = objMvCdReconTokens[iIndex++];
                this.ReconId = Convert.ToInt32(objMvCdReconTokens[iIndex++]);
                this.UserId = objMvCdReconTokens[iIndex++];
                this.WorkstationId = objMvCdReconTokens[iIndex++];
                this.OfficeId = objMvCdReconTokens[iIndex++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
