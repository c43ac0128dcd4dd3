/*
 * Holds one work-queue record of eleven values and can turn it into a single delimited text and
 * back again. getString encrypts each value separately through DtoEncryptDecrypt and appends "##"
 * after each one. setObject hands such a text to stringDecryption and assigns the returned pieces
 * back in the same order. Both methods depend on that shared field order, so adding, removing or
 * reordering a field means changing both together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsWorkQueueDto
    {
        #region private variable 
        private int accountNbr;
        private System.DateTime createTs;
        private string createUserid;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int queueId;
        private int runNbr;
        private string status;
        private int uid1;
        private string workstationId;
        #endregion

        #region public Variable
        public McsWorkQueueDto()
        {
        }

        /// <summary>
        /// Copies field by field: DateTime values are copied by value and strings share the same
        /// instances. A null argument throws NullReferenceException at the first property read.
        /// </summary>
        public McsWorkQueueDto(McsWorkQueueDto mcsWorkQueue)
        {
            accountNbr = mcsWorkQueue.AccountNbr;
            createTs = mcsWorkQueue.CreateTs;
            createUserid = mcsWorkQueue.CreateUserid;
            lastUpdTs = mcsWorkQueue.LastUpdTs;
            lastUpdUserid = mcsWorkQueue.LastUpdUserid;
            officeId = mcsWorkQueue.OfficeId;
            queueId = mcsWorkQueue.QueueId;
            runNbr = mcsWorkQueue.RunNbr;
            status = mcsWorkQueue.Status;
            uid1 = mcsWorkQueue.Uid1;
            workstationId = mcsWorkQueue.WorkstationId;
        } 
#endregion

        #region getter / setter Methods
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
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

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public int QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }

        public int RunNbr
        {
            get { return runNbr; }
            set { runNbr = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        #endregion
        /// <summary>
        /// Encrypt  the dto object to string
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // Starts empty and grows by one encrypted segment plus "##" per field, so a returned
            // string always ends with the delimiter.
            string tempString = "";
            DtoEncryptDecrypt dtoUtility = new DtoEncryptDecrypt();
            try
            {
                // Integers are always written as decimal text, so a default 0 becomes "0" rather
                // than an empty segment.
                tempString += dtoUtility.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                // DateTime.MinValue, the value of a date never set, is written as an empty string.
                // Other dates use DateTime.ToString(), so their text follows the current culture's
                // default format.
                tempString += dtoUtility.stringEncryption(this.CreateTs == System.DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                // Null strings become empty and other strings are trimmed, so leading and trailing
                // spaces are not restored by setObject.
                tempString += dtoUtility.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                tempString += dtoUtility.stringEncryption(this.LastUpdTs == System.DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                tempString += dtoUtility.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString += dtoUtility.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString += dtoUtility.stringEncryption(Convert.ToString(this.QueueId)) + "##";
                tempString += dtoUtility.stringEncryption(Convert.ToString(this.RunNbr)) + "##";
                tempString += dtoUtility.stringEncryption(this.Status == null ? "" : this.Status.Trim()) + "##";
                tempString += dtoUtility.stringEncryption(Convert.ToString(this.Uid1)) + "##";
                tempString += dtoUtility.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // Any exception raised while encrypting goes to the caller, and no partial string
                // is returned.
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
            // Passed to stringDecryption as the expected piece count; only the first eleven
            // entries are read below.
            int ARRAY_SIZE = 12;
            string[] array = new string[ARRAY_SIZE];
            DtoEncryptDecrypt dtoUtility = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The array allocated above is replaced by the result of this call.
                array = dtoUtility.stringDecryption(tempString, ARRAY_SIZE);

                // Reads in exactly the order getString writes. Because i advances once per field,
                // a misplaced line shifts every later value. Convert.ToInt32 throws
                // FormatException on text that is not an integer.
                this.AccountNbr = Convert.ToInt32(array[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(array[i++]);
                this.CreateUserid = array[i++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(array[i++]);
                this.LastUpdUserid = array[i++];
                this.OfficeId = array[i++];
                this.QueueId = Convert.ToInt32(array[i++]);
                this.RunNbr = Convert.ToInt32(array[i++]);
                this.Status = array[i++];
                this.Uid1 = Convert.ToInt32(array[i++]);
                this.WorkstationId = array[i++];
            }
            catch (Exception e)
            {
                // Conversion or decryption failures reach the caller, and fields assigned before
                // the failure keep their new values.
                throw e;
            }
        }
    }
}
