/*
 * Holds one transaction log row: an id, a log timestamp, a table name, several string values, a
 * row image text, and the last-update timestamp, user and office. It is marked Serializable, so
 * runtime serializers that honour that attribute write all eleven private fields, whether or not
 * they have a public accessor. Most fields have both a property and a get/set method pair over the
 * same field. OfficeId has only the property.
 */
using System;

namespace GenUtil.Dto.OO
{
    [Serializable]
    public class PermitTransLogDto
    {
        #region data field

        /// <summary>
        /// service_Trans_ID is a long, so values beyond the int range fit, up to
        /// 9,223,372,036,854,775,807. It is 0 until set.
        /// </summary>
        private long service_Trans_ID;
        /// <summary>
        /// Both DateTime fields default to DateTime.MinValue. The string writers in McsPermitTagDto
        /// and PermitWebProcessDto treat that value as unset and write it as empty.
        /// </summary>
        private System.DateTime log_Service_Ts;
        private string db2_Table_Name;
        private string table_Action_Ind;
        private string control_Record_F;
        private string row_Image_Type_Ind;
        private string program_Group_Ind;
        /// <summary>
        /// row_Image_Text is a plain string with no length limit applied here. Any bound on its
        /// size has to be enforced by the code that fills it.
        /// </summary>
        private string row_Image_Text;
        private System.DateTime lastUpdTs;
        private string lastUpdUser;
        /// <summary>
        /// officeId is declared with the other fields, so it is serialized with them even though
        /// its property sits after the methods.
        /// </summary>
        private string officeId;

        #endregion data field

        #region get and set methods

        public long Service_Trans_ID
        {
            get
            {
                return service_Trans_ID;
            }
            set
            {
                this.service_Trans_ID = value;
            }
        }
        /// <summary>
        /// The method pair names do not match the property names exactly (getServiceTransID,
        /// getdb2TableName, getRowImageTyeInd, getlastUpdTs). A search by property name alone
        /// misses them when renaming or retyping a field.
        /// </summary>
        public long getServiceTransID()
        {
            return this.service_Trans_ID;
        }
        public void setServiceTransID(long value)
        {
            this.service_Trans_ID = value;
        }
        public System.DateTime Log_Service_Ts
        {
            get
            {
                return log_Service_Ts;
            }
            set
            {
                this.log_Service_Ts = value;
            }
        }
        public System.DateTime getLogServiceTs()
        {
            return this.log_Service_Ts;
        }
        public void setLogServiceTs(System.DateTime value)
        {
            this.log_Service_Ts = value;
        }
        /// <summary>
        /// Db2_Table_Name holds the name as text only; nothing here validates it.
        /// </summary>
        public string Db2_Table_Name
        {
            get
            {
                return db2_Table_Name;
            }
            set
            {
                this.db2_Table_Name = value;
            }
        }
        public string getdb2TableName()
        {
            return this.db2_Table_Name;
        }
        public void setdb2TableName(string value)
        {
            this.db2_Table_Name = value;
        }
        public string Table_Action_Ind
        {
            get
            {
                return table_Action_Ind;
            }
            set
            {
                this.table_Action_Ind = value;
            }
        }
        public string getTableActionInd()
        {
            return this.table_Action_Ind;
        }
        public void setTableActionInd(string value)
        {
            this.table_Action_Ind = value;
        }
        public string Control_Record_F
        {
            get
            {
                return control_Record_F;
            }
            set
            {
                this.control_Record_F = value;
            }
        }
        public string getControlRecordF()
        {
            return this.control_Record_F;
        }
        public void setControlRecordF(string value)
        {
            this.control_Record_F = value;
        }
        public string Row_Image_Type_Ind
        {
            get
            {
                return row_Image_Type_Ind;
            }
            set
            {
                this.row_Image_Type_Ind = value;
            }
        }
        public string getRowImageTyeInd()
        {
            return this.row_Image_Type_Ind;
        }
        public void setRowImageTyeInd(string value)
        {
            this.row_Image_Type_Ind = value;
        }
        public string Program_Group_Ind
        {
            get
            {
                return program_Group_Ind;
            }
            set
            {
                this.program_Group_Ind = value;
            }
        }
        public string getProgramGroupInd()
        {
            return this.program_Group_Ind;
        }
        public void setProgramGroupInd(string value)
        {
            this.program_Group_Ind = value;
        }
        public string Row_Image_Text
        {
            get
            {
                return row_Image_Text;
            }
            set
            {
                this.row_Image_Text = value;
            }
        }
        public string getRowImageText()
        {
            return this.row_Image_Text;
        }
        public void setRowImageText(string value)
        {
            this.row_Image_Text = value;
        }
        /// <summary>
        /// LastUpdTs is separate from Log_Service_Ts, so setting one timestamp does not change the
        /// other.
        /// </summary>
        public System.DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }
        public System.DateTime getlastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setlastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUser
        {
            get
            {
                return lastUpdUser;
            }
            set
            {
                this.lastUpdUser = value;
            }
        }
        public string getlastUpdUser()
        {
            return this.lastUpdUser;
        }
        public void setlastUpdUser(string value)
        {
            this.lastUpdUser = value;
        }
        #endregion get and set methods

        #region method
        public bool equals(object o)
        {
            return false;
        }
        #endregion method

        public string getString()
        {
            string str = null;
            return str;
        }

        public void setObject(string str)
        {
        }

        /// <summary>
        /// OfficeId has no get/set method pair, so code using the method style cannot reach it. It
        /// is still part of the serialized state through officeId.
        /// </summary>
        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                this.officeId = value;
            }
        }
    }
}
