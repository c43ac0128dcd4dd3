/*
 * Holds one logged row image with its table name, action and program indicators, text and audit
 * stamps. Each of the first ten values lives in a private field that is reached both through a C#
 * property and through a get/set method pair, so a write through either path shows up through the
 * other. OfficeId, LogSrvcTs and WorkStationId have properties only. The class has no
 * serialization attributes and no validation.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class TransLogDto
    {
        private long service_Trans_ID;
        private long transLogUid;
        private string db2_Table_Name;
        private string table_Action_Ind;
        private string control_Record_F;
        private string row_Image_Type_Ind;
        private string program_Group_Ind;
        private String row_Image_Text;
        /// <summary>
        /// DateTime fields are not nullable, so an unset timestamp reads as DateTime.MinValue.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUser;
        private String _officeId;
        /// <summary>
        /// Here the log service timestamp is a DateTime, unlike the int of the same name in
        /// TransactionLogDto, so values cannot be copied across without conversion.
        /// </summary>
        private DateTime logSrvcTs;
        private String workStationId;
        /// <summary>
        /// The service transaction ID is a long here, so it holds values beyond the int range used
        /// for TransId in TransactionLogDto.
        /// </summary>
        public long Service_Trans_ID { get => service_Trans_ID; set => service_Trans_ID = value; }

        public long getServiceTransID()
        {
            return service_Trans_ID;
        }

        public void setServiceTransID(long value)
        {
            this.service_Trans_ID = value;
        }

        public long TransLogUid { get => transLogUid; set => transLogUid = value; }

        public long getTransLogUid()
        {
            return transLogUid;
        }

        public void setTransLogUid(long value)
        {
            this.transLogUid = value;
        }

        public string Db2_Table_Name { get => db2_Table_Name; set => db2_Table_Name = value; }

        public string getdb2TableName()
        {
            return db2_Table_Name;
        }

        public void setdb2TableName(string value)
        {
            this.db2_Table_Name = value;
        }

        public string Table_Action_Ind { get => table_Action_Ind; set => table_Action_Ind = value; }

        public string getTableActionInd()
        {
            return table_Action_Ind;
        }

        public void setTableActionInd(string value)
        {
            this.table_Action_Ind = value;
        }

        public string Control_Record_F { get => control_Record_F; set => control_Record_F = value; }

        public string getControlRecordF()
        {
            return control_Record_F;
        }

        public void setControlRecordF(string value)
        {
            this.control_Record_F = value;
        }

        public string Row_Image_Type_Ind { get => row_Image_Type_Ind; set => row_Image_Type_Ind = value; }

        /// <summary>
        /// The method names spell Tye rather than Type; callers must use the names as written,
        /// while the property is Row_Image_Type_Ind.
        /// </summary>
        public string getRowImageTyeInd()
        {
            return row_Image_Type_Ind;
        }

        public void setRowImageTyeInd(string value)
        {
            this.row_Image_Type_Ind = value;
        }

        public string Program_Group_Ind { get => program_Group_Ind; set => program_Group_Ind = value; }

        public string getProgramGroupInd()
        {
            return program_Group_Ind;
        }

        public void setProgramGroupInd(string value)
        {
            this.program_Group_Ind = value;
        }

        /// <summary>
        /// String and string name the same type, so the mixed spellings in this class change
        /// nothing.
        /// </summary>
        public String Row_Image_Text { get => row_Image_Text; set => row_Image_Text = value; }

        public String getRowImageText()
        {
            return row_Image_Text;
        }

        public void setRowImageText(String value)
        {
            this.row_Image_Text = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getlastUpdTs()
        {
            return lastUpdTs;
        }

        public void setlastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUser { get => lastUpdUser; set => lastUpdUser = value; }

        public String getlastUpdUser()
        {
            return lastUpdUser;
        }

        public void setlastUpdUser(String value)
        {
            this.lastUpdUser = value;
        }

        public bool equals(Object o)
        {

            return false;

        }

        public String getString()
        {
            return null;
        }

        public void setObject(String str)
        {

        }

        /// <summary>
        /// These three have no get/set methods, so code that only uses the method style cannot
        /// reach them.
        /// </summary>
        public String OfficeId { get => _officeId; set => _officeId = value; }

        public DateTime LogSrvcTs { get => logSrvcTs; set => logSrvcTs = value; }
        public String WorkStationId { get => workStationId; set => workStationId = value; }
    }
}
