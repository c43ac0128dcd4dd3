/*
 * Adds a history timestamp and an integer uid to the reconciliation record and gives it its own
 * string form that includes them. getString writes fourteen values in alphabetical order of
 * property name, putting HistTs after DepId and Uid after ReconId. setObject reads them back in
 * that same order through DtoEncryptDecrypt. Inherited values are set through the base properties;
 * the two new values live in fields of this class.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvCdReconHistDto : MvCdReconDto
    {
        /// <summary>
        /// Backs HistTs; it defaults to DateTime.MinValue, which getString writes as an empty
        /// token.
        /// </summary>
        private DateTime histTs;
        private int uid;

        public MvCdReconHistDto()
        {
        }

        /// <summary>
        /// Sets the base values through their setters and writes the two history values into the
        /// fields directly; a null argument throws NullReferenceException.
        /// </summary>
        public MvCdReconHistDto(MvCdReconHistDto mvCdReconHist)
        {
            this.ApproverUserid = mvCdReconHist.ApproverUserid;
            this.BusDt = mvCdReconHist.BusDt;
            this.CashDrId = mvCdReconHist.CashDrId;
            this.CdStatInd = mvCdReconHist.CdStatInd;
            this.CreateTs = mvCdReconHist.CreateTs;
            this.CreateUserid = mvCdReconHist.CreateUserid;
            this.DepId = mvCdReconHist.DepId;
            this.histTs = mvCdReconHist.HistTs;
            this.LastUpdTs = mvCdReconHist.LastUpdTs;
            this.LastUpdUserid = mvCdReconHist.LastUpdUserid;
            this.ReconId = mvCdReconHist.ReconId;
            this.uid = mvCdReconHist.Uid;
            this.UserId = mvCdReconHist.UserId;
            this.WorkstationId = mvCdReconHist.WorkstationId;
        }
        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }
        }

        public int Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// Builds fourteen encrypted tokens, each followed by "##". Null strings and unset dates
        /// both become empty tokens, and setObject cannot tell either one apart from an empty
        /// value.
        /// </summary>
        public string getString()
        {
            string strMvCdReconHistDto = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.ApproverUserid == null ? "" : this.ApproverUserid.Trim()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.BusDt == DateTime.MinValue ? "" : this.BusDt.ToString()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.CashDrId)) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.CdStatInd == null ? "" : this.CdStatInd.Trim()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // A null DepId yields an empty token here, which setObject turns back into null.
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.DepId)) + "##";
                // HistTs sits between DepId and LastUpdTs; inserting a value anywhere in this list
                // shifts every later position that setObject reads.
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.HistTs == DateTime.MinValue ? "" : this.HistTs.ToString()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ReconId)) + "##";
                // Uid is an int, so an unset uid is written as "0", not as an empty token.
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Uid)) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                strMvCdReconHistDto = strMvCdReconHistDto + objDtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return strMvCdReconHistDto;
        }
        /// <summary>
        /// The token positions mirror getString one for one. A failed Convert rethrows through the
        /// catch and leaves the earlier assignments in place.
        /// </summary>
        public void setObject(String tempString)
        {
            int iMvCdReconHistDtoTokens = 15;
            String[] objMvCdReconHistTokens = new String[iMvCdReconHistDtoTokens];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int iIndex = 0;
                objMvCdReconHistTokens = objDtoEncryptDecrypt.stringDecryption(tempString, iMvCdReconHistDtoTokens);
                this.ApproverUserid = objMvCdReconHistTokens[iIndex++];
                this.BusDt = StringUtil.ConvertToDateTime(objMvCdReconHistTokens[iIndex++]);
                this.CashDrId = Convert.ToInt32(objMvCdReconHistTokens[iIndex++]);
                this.CdStatInd = objMvCdReconHistTokens[iIndex++];
                this.CreateTs = StringUtil.ConvertToDateTime(objMvCdReconHistTokens[iIndex++]);
                this.CreateUserid = objMvCdReconHistTokens[iIndex++];
                this.DepId = String.IsNullOrEmpty(objMvCdReconHistTokens[iIndex]) ? (int?)null : Convert.ToInt32(objMvCdReconHistTokens[iIndex]);
                // Advanced separately because the DepId line reads the token twice.
                iIndex++;
                this.HistTs = StringUtil.ConvertToDateTime(objMvCdReconHistTokens[iIndex++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(objMvCdReconHistTokens[iIndex++]);
                this.LastUpdUserid = objMvCdReconHistTokens[iIndex++];
                this.ReconId = Convert.ToInt32(objMvCdReconHistTokens[iIndex++]);
                // Convert.ToInt32 throws FormatException on an empty token, so the uid token must
                // hold digits.
                this.Uid = Convert.ToInt32(objMvCdReconHistTokens[iIndex++]);
                this.UserId = objMvCdReconHistTokens[iIndex++];
                this.WorkstationId = objMvCdReconHistTokens[iIndex++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
