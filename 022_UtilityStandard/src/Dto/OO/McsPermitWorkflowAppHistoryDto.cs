using System;


namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// One change-history entry for a permit workflow application. getString and setObject handle
    /// the fields in the same order they are declared here.
    /// </summary>
    public class McsPermitWorkflowAppHistoryDto
    {
        private string fieldDesc;
        private string fieldName;
        private int id;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string newValue;
        private string officeId;
        private string oldValue;
        private int queueId;
        private string type;
        private string userId;
        private string workstationId;
        /// <summary> 
        /// This is zero argument constructor of McsPermitWorkflowAppHistoryDto
        /// </summary>
        public McsPermitWorkflowAppHistoryDto()
        {
        }

        /*********************************************************************
        /// This is argument constructor of McsPermitWorkflowAppHistoryDto
        /// <param name="mcsPermitWorkflowAppHistory"></param>
        ********************************************************************/
        public McsPermitWorkflowAppHistoryDto
        (McsPermitWorkflowAppHistoryDto mcsPermitWorkflowAppHistory)
        {
            // Copies all 12 fields. A null source throws NullReferenceException on this first
            // read.
            this.fieldDesc = mcsPermitWorkflowAppHistory.FieldDesc;
            this.fieldName = mcsPermitWorkflowAppHistory.FieldName;
            this.id = mcsPermitWorkflowAppHistory.Id;
            this.lastUpdTs = mcsPermitWorkflowAppHistory.LastUpdTs;
            this.lastUpdUserid = mcsPermitWorkflowAppHistory.LastUpdUserid;
            this.newValue = mcsPermitWorkflowAppHistory.NewValue;
            this.officeId = mcsPermitWorkflowAppHistory.OfficeId;
            this.oldValue = mcsPermitWorkflowAppHistory.OldValue;
            this.queueId = mcsPermitWorkflowAppHistory.QueueId;
            this.type = mcsPermitWorkflowAppHistory.Type;
            this.userId = mcsPermitWorkflowAppHistory.UserId;
            this.workstationId = mcsPermitWorkflowAppHistory.WorkstationId;
        }

        /// <summary> 
        /// This method is used to get the WorkFlow FieldDesc  Field Value
		/// @return Returning the WorkFlow FieldDesc  Field Value
        /// </summary>
        public string FieldDesc { get => fieldDesc; set => fieldDesc = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow FieldName  Field Value
		/// @return Returning the WorkFlow FieldName  Field Value
        /// </summary>
        public string FieldName { get => fieldName; set => fieldName = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow Id  Field Value
		/// @return Returning the WorkFlow Id  Field Value
        /// </summary>
        public int Id { get => id; set => id = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow LastUpdTs  Field Value
		/// @return Returning the WorkFlow LastUpdTs  Field Value
        /// </summary>
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow LastUpdUserid  Field Value
		/// @return Returning the WorkFlow LastUpdUserid  Field Value
        /// </summary>
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow NewValue  Field Value
		/// @return Returning the WorkFlow NewValue  Field Value
        /// </summary>
        public string NewValue { get => newValue; set => newValue = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow OfficeId  Field Value
		/// @return Returning the WorkFlow OfficeId  Field Value
        /// </summary>
        public string OfficeId { get => officeId; set => officeId = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow OldValue  Field Value
		/// @return Returning the WorkFlow OldValue  Field Value
        /// </summary>
        public string OldValue { get => oldValue; set => oldValue = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow QueueId  Field Value
		/// @return Returning the WorkFlow QueueId  Field Value
        /// </summary>
        public int QueueId { get => queueId; set => queueId = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow Type  Field Value
		/// @return Returning the WorkFlow Type  Field Value
        /// </summary>
        public string Type { get => type; set => type = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow UserId  Field Value
		/// @return Returning the WorkFlow UserId  Field Value
        /// </summary>
        public string UserId { get => userId; set => userId = value; }
        /// <summary> 
        /// This method is used to get the WorkFlow WorkstationId  Field Value
		/// @return Returning the WorkFlow WorkstationId  Field Value
        /// </summary>
        public string WorkstationId { get => workstationId; set => workstationId = value; }


        /// <summary> 
        /// This method is used to get the Workflow Application History Object Values in a String format
        /// </summary>
        public String getString()
        {
            String tempBuffer = "";
            Utility.Standard.Util.DtoEncryptDecrypt inputDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

            try
            {


                // Same wire form as the special-field DTO: each field is encrypted separately and
                // followed by "##", so 12 fields give 12 separators. Null and empty strings both
                // become an empty field and values are trimmed, so nulls and edge whitespace do
                // not survive a round trip.
                tempBuffer += inputDecrypt.stringEncryption(FieldDesc == null ? "" : FieldDesc.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(FieldName == null ? "" : FieldName.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(Id)) + "##";
                // MinValue goes out as an empty field. Any other date uses DateTime.ToString(),
                // whose text follows the current culture at write time. setObject reads it back
                // with StringUtil.ConvertToDateTime.
                tempBuffer += inputDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(NewValue == null ? "" : NewValue.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(OldValue == null ? "" : OldValue.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Convert.ToString(QueueId)) + "##";
                tempBuffer += inputDecrypt.stringEncryption(Type == null ? "" : Type.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(UserId == null ? "" : UserId.Trim()) + "##";
                tempBuffer += inputDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                // An exception from any encryption call reaches the caller, and no partial string
                // is returned.
                throw e;
            }
            return tempBuffer;
        }

        /***************************************************************************
        /// This method is used to set the Workflow Application History Fields with the String passed 
        ***************************************************************************/
        public void setObject(string tempString)
        {
            // 13 is one more than the 12 values read below, to match the "##" that getString
            // writes after the last field.
            int noOfField = 13;
            String[] getObjectValues = new String[noOfField];
            Utility.Standard.Util.DtoEncryptDecrypt outputDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int getObjectCount = 0;
                getObjectValues = outputDecrypt.stringDecryption(tempString, noOfField);

                // Positions must match getString's write order exactly. If the order shifts
                // between two string properties, values land in the wrong property with no error.
                FieldDesc = getObjectValues[getObjectCount++];
                FieldName = getObjectValues[getObjectCount++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric segment.
                Id = Convert.ToInt32(getObjectValues[getObjectCount++]);
                LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(getObjectValues[getObjectCount++]);
                LastUpdUserid = getObjectValues[getObjectCount++];
                NewValue = getObjectValues[getObjectCount++];
                OfficeId = getObjectValues[getObjectCount++];
                OldValue = getObjectValues[getObjectCount++];
                QueueId = Convert.ToInt32(getObjectValues[getObjectCount++]);
                Type = getObjectValues[getObjectCount++];
                UserId = getObjectValues[getObjectCount++];
                WorkstationId = getObjectValues[getObjectCount++];
            }
            catch (Exception e)
            {
                // Failures reach the caller. Properties set before the failing one keep their new
                // values.
                throw e;
            }
        }
    }
}
