/*
 * Carries one exception log entry and converts it into one string and back. getString writes the
 * nine properties in a fixed order, each encrypted by DtoEncryptDecrypt and followed by "##".
 * setObject decrypts a string into nine parts and assigns them back by position in that same
 * order. The write order, the read order and the length of 9 in setObject must change together
 * when a field is added or moved.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto
{
    public class ExceptionLogsDto
    {
        /// <summary>
        /// Each field is reached only through its property. Until assigned, strings are null, logId
        /// is 0 and lastUpdTs is DateTime.MinValue.
        /// </summary>
        private string appType;
        private string lastPageUrl;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string logDetail;
        private int logId;
        private string logSessionId;
        private string logUserid;
        private string workStationId;

		public ExceptionLogsDto()
		{
		}

		/// <summary>
		/// Copies every field, including LastPageUrl.
		/// </summary>
		public ExceptionLogsDto(ExceptionLogsDto mcsExceptionLogs)
		{
			this.appType = mcsExceptionLogs.AppType;
			this.lastPageUrl = mcsExceptionLogs.LastPageUrl;
			this.lastUpdTs = mcsExceptionLogs.LastUpdTs;
			this.lastUpdUserid = mcsExceptionLogs.LastUpdUserid;
			this.logDetail = mcsExceptionLogs.LogDetail;
			this.logId = mcsExceptionLogs.LogId;
			this.logSessionId = mcsExceptionLogs.LogSessionId;
			this.logUserid = mcsExceptionLogs.LogUserid;
			this.workStationId = mcsExceptionLogs.WorkStationId;
		}

        public string AppType
        {
            get
            {
                return this.appType;
            }

            set
            {
                this.appType = value;
            }
        }
        public string LastPageUrl
        {
            get
            {
                return this.lastPageUrl;
            }

            set
            {
                this.lastPageUrl = value;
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
        public string LogDetail
        {
            get
            {
                return this.logDetail;
            }

            set
            {
                this.logDetail = value;
            }
        }
        public int LogId
        {
            get
            {
                return this.logId;
            }

            set
            {
                this.logId = value;
            }
        }
        public string LogSessionId
        {
            get
            {
                return this.logSessionId;
            }

            set
            {
                this.logSessionId = value;
            }
        }
        public string LogUserid
        {
            get
            {
                return this.logUserid;
            }

            set
            {
                this.logUserid = value;
            }
        }
        public string WorkStationId
        {
            get
            {
                return this.workStationId;
            }

            set
            {
                this.workStationId = value;
            }
        }

        /// <summary>
        /// Null strings become "" and the others are trimmed, and a LastUpdTs equal to
        /// DateTime.MinValue becomes "". For example, with every string null, the date unset and
        /// LogId 7, the first six parts are stringEncryption("") five times and then
        /// stringEncryption("7"), each followed by "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.AppType == null ? "" : this.AppType.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LastPageUrl == null ? "" : this.LastPageUrl.Trim()) + "##";
                // Written with DateTime.ToString(), so the text follows the current thread
                // culture's date and time format.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LogDetail == null ? "" : this.LogDetail.Trim()) + "##";
                // LogId is written as decimal text, so 0 is encoded as "0" and setObject's
                // Convert.ToInt32 can read it back.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.LogId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LogSessionId == null ? "" : this.LogSessionId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(this.LogUserid == null ? "" : this.LogUserid.Trim()) + "##";
                // WorkStationId is passed through Convert.ToString, which returns a string
                // argument unchanged, so it is not trimmed like the other text fields.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(this.WorkStationId)) + "##";

            }

            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Expects the nine-part layout that getString writes, taken in order by index i. LogId is
        /// parsed with Convert.ToInt32, which throws FormatException on empty or non-numeric text.
        /// Any exception is rethrown after the earlier properties have already been set.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of parts getString writes.
            int length = 9;
            string[] tempStringArr = new string[length];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;

                tempStringArr = dtoEncryptDecrypt.stringDecryption(tempString, length);

                this.AppType = tempStringArr[i++];
                this.LastPageUrl = tempStringArr[i++];
                // There is no empty-part check here, so the empty text that getString writes for
                // DateTime.MinValue is passed to StringUtil.ConvertToDateTime as is.
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[i++]);
                this.LastUpdUserid = tempStringArr[i++];
                this.LogDetail = tempStringArr[i++];
                this.LogId = System.Convert.ToInt32(tempStringArr[i++]);
                this.LogSessionId = tempStringArr[i++];
                this.LogUserid = tempStringArr[i++];
                this.WorkStationId = tempStringArr[i++];

            }
            catch (Exception ge)
            {
                throw ge;
            }

        }
    }

}//end of class
