/*
 * Carries one exception log entry. The class is marked for both DataContract and [Serializable]
 * serialization, and every property except IsDisplayGrid is a DataMember, so
 * DataContractSerializer leaves that flag out. The copy constructor duplicates all ten fields.
 * getString and setObject move the other nine through DtoEncryptDecrypt as "##"-separated
 * encrypted segments in one fixed order.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// DTO class for exception logs
    /// </summary>
    [DataContract]
    [Serializable]
    public class ExceptionLogsDto
    {
        #region attribute declarations
        private string appType;
        private string lastPageUrl;
        private bool isDisplayGrid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string logDetail;
        private int logId;
        private string logSessionId;
        private string logUserid;
        private string workStationId;
        #endregion
        #region methods
        /// <summary>
        /// default constructor
        /// </summary>
        public ExceptionLogsDto()
        {

        }

        /// <summary>
        /// constructor with parameters
        /// </summary>
        /// <param name="mcsExceptionLogs"></param>
        public ExceptionLogsDto(ExceptionLogsDto mcsExceptionLogs)
		{

			// Copies field by field through the source's properties; a null source throws
			// NullReferenceException here, and strings are shared by reference.
			this.appType = mcsExceptionLogs.AppType;
			this.lastPageUrl = mcsExceptionLogs.LastPageUrl;
			this.lastUpdTs = mcsExceptionLogs.LastUpdTs;
			this.lastUpdUserid = mcsExceptionLogs.LastUpdUserid;
			this.logDetail = mcsExceptionLogs.LogDetail;
			this.logId = mcsExceptionLogs.LogId;
			this.logSessionId = mcsExceptionLogs.LogSessionId;
			this.logUserid = mcsExceptionLogs.LogUserid;
			// IsDisplayGrid is copied here, though the string form below does not carry it.
			this.isDisplayGrid = mcsExceptionLogs.IsDisplayGrid;
			this.workStationId = mcsExceptionLogs.WorkStationId;
        }

        /// <summary>
        /// method to get AppType 
        /// </summary>
        [DataMember]
        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

		/// <summary>
		/// method to get LastPageUrl 
		/// </summary>
		[DataMember]
		public string LastPageUrl
		{
			get { return lastPageUrl; }
			set { lastPageUrl = value; }
		}

		public bool IsDisplayGrid
		{
			// Lacks [DataMember] and is absent from getString, so DataContractSerializer and the
			// string form both drop it; only the copy constructor carries it over.
			get { return isDisplayGrid; }
			set { isDisplayGrid = value; }
		}
        
		/// <summary>
		/// method to get LastUpdTs 
		/// </summary>
		[DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        /// <summary>
        /// method to get LastUpdUserid 
        /// </summary>
        [DataMember]
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        /// <summary>
        /// method to get LogDetail 
        /// </summary>
        [DataMember]
        public string LogDetail
        {
            get { return logDetail; }
            set { logDetail = value; }
        }

        /// <summary>
        /// method to get LogId 
        /// </summary>
        [DataMember]
        public int LogId
        {
            get { return logId; }
            set { logId = value; }
        }

        /// <summary>
        /// method to get LogSessionId 
        /// </summary>
        [DataMember]
        public string LogSessionId
        {
            get { return logSessionId; }
            set { logSessionId = value; }
        }

        /// <summary>
        /// method to get LogUserid 
        /// </summary>
        [DataMember]
        public string LogUserid
        {
            get { return logUserid; }
            set { logUserid = value; }
        }

        /// <summary>
        /// method to get WorkStationId 
        /// </summary>
        [DataMember]
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
        
        /// <summary>
        /// method to get the string version of this object
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // String fields are trimmed and null becomes empty text, so surrounding spaces and
                // the difference between null and empty are lost in a round trip.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(AppType == null ? "" : AppType.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastPageUrl == null ? "" : LastPageUrl.Trim()) + "##";
               
                // MinValue, the unset default, is written as empty text; other timestamps use the
                // current culture's default ToString format.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LogDetail == null ? "" : LogDetail.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LogId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LogSessionId == null ? "" : LogSessionId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LogUserid == null ? "" : LogUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";

            }
            catch (Exception ex)
            {
                // Rethrows without logging; the string built so far is discarded.
                throw ex;
            }

            return tempString;
        }

        /// <summary>
        /// method to set the string variable in to this object attributes
        /// </summary>
        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // 10 is the token count handed to stringDecryption; indexes 0 to 8 are read.
            int intToken = 10;
            string[] tempToken = new string[intToken];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // The index advances once per field, so the assignments must stay in getString's
                // order; swapping two lines swaps the values they receive.
                int i = 0;
                tempToken = dtoEncryptDecrypt.stringDecryption(tempString, intToken);

                AppType = tempToken[i++];
                LastPageUrl = tempToken[i++];
                // No empty check is made here, so the empty text getString writes for an unset
                // timestamp goes straight to StringUtil.ConvertToDateTime, and that method's
                // handling decides the result.
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(tempToken[i++]);
                LastUpdUserid = tempToken[i++];
                LogDetail = tempToken[i++];
                // An empty or non-numeric token throws FormatException from Convert.ToInt32; a
                // null one gives 0.
                LogId = Convert.ToInt32(tempToken[i++]);
                LogSessionId = tempToken[i++];
                LogUserid = tempToken[i++];
                // IsDisplayGrid is not touched, so it keeps whatever value it had before the call.
                WorkStationId = tempToken[i++];
            }
            catch (Exception ex)
            {
                // Failures are rethrown unlogged, and properties already assigned keep their new
                // values.
                throw ex;
            }
        }
        #endregion
    }
}
