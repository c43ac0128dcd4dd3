using System;
using GenUtil.Util;

namespace GenUtil.dto
{
    /// <summary>
    /// Holds one work queue reason record; getString and setObject turn it into an encrypted string
    /// and back, keeping the 11 fields in one fixed order.
    /// </summary>
    public class McsWorkQueueReasonsDto
    {
        #region Variable Declaration
        private System.DateTime createTs;
        private string createUserid;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int queueId;        
        private int reasonUid;
        private int reasonSeqNbr;
        private string reasonEnText;
        private string reasonFrText;
        private string reasonValue;
        #endregion
        #region Constructor Definition
        public McsWorkQueueReasonsDto()
        {
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mcsWorkQueueReasons">McsWorkQueueReasonsDto</param>
        public McsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasons)
        {
            createTs =mcsWorkQueueReasons.CreateTs;
            createUserid = mcsWorkQueueReasons.CreateUserid;
            lastUpdTs =mcsWorkQueueReasons.LastUpdTs;
            lastUpdUserid = mcsWorkQueueReasons.LastUpdUserid;
            officeId = mcsWorkQueueReasons.OfficeId;
            queueId = mcsWorkQueueReasons.QueueId;            
            reasonEnText = mcsWorkQueueReasons.ReasonEnText;
            reasonFrText = mcsWorkQueueReasons.ReasonFrText;
            reasonValue = mcsWorkQueueReasons.ReasonValue;
            // ReasonUid and ReasonSeqNbr are set through their properties; the other fields go
            // straight to the backing fields.
            ReasonUid = mcsWorkQueueReasons.ReasonUid;
            ReasonSeqNbr = mcsWorkQueueReasons.ReasonSeqNbr;
        }
        #endregion
        #region Attribute Mapping
        /// <summary>
        /// Getter and Setter method for CreateTs 
        /// </summary>
        public System.DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        /// <summary>
        /// Getter and Setter method for CreateUserid
        /// </summary>
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        /// <summary>
        /// Getter and Setter method for LastUpdTs
        /// </summary>
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        /// <summary>
        /// Getter and Setter method for LastUpdUserid
        /// </summary>
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        /// <summary>
        /// Getter and Setter method for OfficeId
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        /// <summary>
        /// Getter and Setter method for QueueId
        /// </summary>
        public int QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }        
        /// <summary>
        /// Getter and Setter method for ReasonUid
        /// </summary>
        public int ReasonUid
        {
            get { return reasonUid; }
            set { reasonUid= value; }
        }
        /// <summary>
        /// Getter and Setter method for ReasonSeqNbr
        /// </summary>
        public int ReasonSeqNbr
        {
            get { return reasonSeqNbr; }
            set { reasonSeqNbr= value; }
        }
        /// <summary>
        /// Getter and Setter method for ReasonEnText
        /// </summary>
        public string ReasonEnText
        {
            get { return reasonEnText; }
            set { reasonEnText= value; }
        }
        /// <summary>
        /// Getter and Setter method for ReasonFrText
        /// </summary>
        public string ReasonFrText
        {
            get { return reasonFrText; }
            set { reasonFrText = value; }
        }
        /// <summary>
        /// Getter and Setter method for ReasonValue
        /// </summary>
        public string ReasonValue
        {
            get { return reasonValue; }
            set { reasonValue= value; }
        }        

        #endregion
        #region Methods
        /// <summary>
        /// Method is used to get the DTO in encrypted string value
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            try
            {
                // DateTime.MinValue is written as an empty string so an unset date can be told
                // apart when reading back.
                tempString += encryptor.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Null text is written as an empty string and other text is trimmed, so a round
                // trip gives "" where null was.
                tempString += encryptor.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += encryptor.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encryptor.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += encryptor.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += encryptor.stringEncryption(Convert.ToString(QueueId)) + "##";
                tempString += encryptor.stringEncryption(ReasonEnText == null ? "" : ReasonEnText.Trim()) + "##";
                tempString += encryptor.stringEncryption(ReasonFrText == null ? "" : ReasonFrText.Trim()) + "##";
                tempString += encryptor.stringEncryption(ReasonValue == null ? "" : ReasonValue.Trim()) + "##";
                tempString += encryptor.stringEncryption(Convert.ToString(ReasonUid)) + "##";
                tempString += encryptor.stringEncryption(Convert.ToString(ReasonSeqNbr)) + "##";

            }
            catch (Exception ex)
            {  //To be handled by calling program
                // throw ex resets the stack trace to this method.
                throw ex;
            }
            return tempString;
        }
        /// <summary>
        /// Method is to set the object for encrypted data
        /// </summary>
        /// <param name="tempString">string value</param>
        public void setObject(string tempString)
        {
            // Must match the number of fields written by getString; adding a field means changing
            // both methods and this count.
            int noOfAttributes = 11;
            string[] tempArray = new string[noOfAttributes];
            DtoEncryptDecrypt decryptor = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempArray = decryptor.stringDecryption(tempString, noOfAttributes);
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                OfficeId = tempArray[i++];
                // Convert.ToInt32 on an empty field throws FormatException, so each integer field
                // must hold a number.
                QueueId = Convert.ToInt32(tempArray[i++]);
                ReasonEnText = tempArray[i++];
                ReasonFrText = tempArray[i++];
                ReasonValue = tempArray[i++];
                ReasonUid = Convert.ToInt32(tempArray[i++]);
                ReasonSeqNbr = Convert.ToInt32(tempArray[i++]);     
                
            }
            catch (Exception ex)
            {  //To be handled by calling program
                throw ex;
            }
        }
        #endregion
    }
}
