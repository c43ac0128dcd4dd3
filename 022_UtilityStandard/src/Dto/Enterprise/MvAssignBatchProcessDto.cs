/*
 * Holds one batch-assignment record and converts it to and from a "##"-delimited text in which
 * each value is encrypted separately by DtoEncryptDecrypt. getString writes nine values in a fixed
 * order, and setObject reads nine pieces back in that same order, so both methods must change
 * together. Status has a field and property but takes no part in either method, so it does not
 * survive the round trip. The copy constructor duplicates all ten fields, Status included.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvAssignBatchProcessDto
    {
        #region private variable 
        private string batchCd;
        private System.DateTime createTs;
        private string createUserid;
        private System.DateTime effDt;
        private System.DateTime expDt;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string userId;
        private string workstationId;
        private string status;

        #endregion

        #region public Variable
        public MvAssignBatchProcessDto()
        {
        }

        /// <summary>
        /// Copies field by field, Status included: dates are copied by value and strings share the
        /// same instances. A null argument throws NullReferenceException.
        /// </summary>
        public MvAssignBatchProcessDto(MvAssignBatchProcessDto mvAssignBatchProcess)
        {
            batchCd = mvAssignBatchProcess.BatchCd;
            createTs = mvAssignBatchProcess.CreateTs;
            createUserid = mvAssignBatchProcess.CreateUserid;
            effDt = mvAssignBatchProcess.EffDt;
            expDt = mvAssignBatchProcess.ExpDt;
            lastUpdTs = mvAssignBatchProcess.LastUpdTs;
            lastUpdUserid = mvAssignBatchProcess.LastUpdUserid;
            userId = mvAssignBatchProcess.UserId;
            workstationId = mvAssignBatchProcess.WorkstationId;
            status = mvAssignBatchProcess.Status;
        }
        #endregion

        #region getter / setter Methods
        public string BatchCd
        {
            get { return batchCd; }
            set { batchCd = value; }
        }

        public System.DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public System.DateTime EffDt
        {
            get { return effDt; }
            set { effDt = value; }
        }

        public System.DateTime ExpDt
        {
            get { return expDt; }
            set { expDt = value; }
        }

        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Encrypt  the dto object to string
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // Each of the nine written fields adds an encrypted segment and a trailing "##". On a
            // default instance every segment is encrypted from an empty string, because each of
            // these fields is either a null string or DateTime.MinValue.
            string tempString = "";
            DtoEncryptDecrypt dtoUtility = new DtoEncryptDecrypt();
            try
            {
                tempString += dtoUtility.stringEncryption(this.BatchCd == null ? "" : this.BatchCd.Trim()) + "##";
                // An unset date (DateTime.MinValue) is written as empty; EffDt and ExpDt follow
                // the same rule. Set dates use the current culture's default ToString format.
                tempString += dtoUtility.stringEncryption(this.CreateTs == System.DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                tempString += dtoUtility.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                tempString += dtoUtility.stringEncryption(this.EffDt == System.DateTime.MinValue ? "" : this.EffDt.ToString()) + "##";
                tempString += dtoUtility.stringEncryption(this.ExpDt == System.DateTime.MinValue ? "" : this.ExpDt.ToString()) + "##";
                tempString += dtoUtility.stringEncryption(this.LastUpdTs == System.DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                tempString += dtoUtility.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                // Strings are trimmed and nulls become empty, so surrounding spaces are lost on
                // the way back.
                tempString += dtoUtility.stringEncryption(this.UserId == null ? "" : this.UserId.Trim()) + "##";
                // WorkstationId is the last segment written; Status is not written after it.
                tempString += dtoUtility.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Exceptions from encryption reach the caller instead of a partial string.
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// Decrypt  the string returned and sets the same to dto
        /// </summary>
        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // Matches the nine segments written by getString and is passed to stringDecryption as
            // the expected piece count.
            int ARRAY_SIZE = 9;
            string[] array = new string[ARRAY_SIZE];
            DtoEncryptDecrypt dtoUtility = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                array = dtoUtility.stringDecryption(tempString, ARRAY_SIZE);

                // Order must mirror getString, with i advancing once per field. Status is not
                // assigned, so it keeps whatever value this instance already had.
                this.BatchCd = array[i++];
                this.CreateTs = StringUtil.ConvertToDateTime(array[i++]);
                this.CreateUserid = array[i++];
                this.EffDt = StringUtil.ConvertToDateTime(array[i++]);
                this.ExpDt = StringUtil.ConvertToDateTime(array[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(array[i++]);
                this.LastUpdUserid = array[i++];
                this.UserId = array[i++];
                this.WorkstationId = array[i++];
            }
            catch (Exception e)
            {
                // Failures reach the caller, and fields assigned before the failing piece keep
                // their new values.
                throw e;
            }
        }
        #endregion
    }
}
