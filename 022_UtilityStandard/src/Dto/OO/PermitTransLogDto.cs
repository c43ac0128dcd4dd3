/*
 * Holds one transaction log row as plain fields. Each field is exposed through a C# property, and
 * every field except officeId also has Java-style get/set methods that use the same backing field.
 * The class is marked Serializable, so .NET serializers that honour that attribute can write its
 * fields.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// The attribute covers the private fields, so any field added to this class becomes part of
    /// the serialized form unless it is excluded.
    /// </summary>
    [Serializable]
    public class PermitTransLogDto
    {

        /// <summary>
        /// Being a long, this field can hold values beyond the int range. It is 0 on a new
        /// instance.
        /// </summary>
        private long service_Trans_ID;

        //member variables
        private DateTime log_Service_Ts;
        private String db2_Table_Name;
        private String table_Action_Ind;
        private String control_Record_F;
        private String row_Image_Type_Ind;
        private String program_Group_Ind;
        private String row_Image_Text;
        /// <summary>
        /// Both this field and log_Service_Ts hold DateTime.MinValue until they are set.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUser;
        private string officeId;

        /// <summary>
        /// Service_Trans_ID and getServiceTransID/setServiceTransID are two ways to reach
        /// service_Trans_ID.
        /// </summary>
        public long Service_Trans_ID
        {
            get
            {
                return service_Trans_ID;
            }

            set
            {
                service_Trans_ID = value;
            }
        }

        public long getServiceTransID()
        {
            return service_Trans_ID;
        }

        public void setServiceTransID(long value)
        {
            service_Trans_ID = value;
        }

        /// <summary>
        /// Log_Service_Ts and getLogServiceTs/setLogServiceTs share log_Service_Ts.
        /// </summary>
        public DateTime Log_Service_Ts
        {
            get
            {
                return log_Service_Ts;
            }

            set
            {
                log_Service_Ts = value;
            }
        }

        public DateTime getLogServiceTs()
        {
            return log_Service_Ts;
        }

        public void setLogServiceTs(DateTime value)
        {
            log_Service_Ts = value;
        }

        public String Db2_Table_Name
        {
            get
            {
                return db2_Table_Name;
            }

            set
            {
                db2_Table_Name = value;
            }
        }

        /// <summary>
        /// The method names differ from the property name: getdb2TableName and setdb2TableName read
        /// and write db2_Table_Name.
        /// </summary>
        public String getdb2TableName()
        {
            return db2_Table_Name;
        }

        public void setdb2TableName(String value)
        {
            db2_Table_Name = value;
        }

        public String Table_Action_Ind
        {
            get
            {
                return table_Action_Ind;
            }

            set
            {
                table_Action_Ind = value;
            }
        }

        public String getTableActionInd()
        {
            return table_Action_Ind;
        }

        public void setTableActionInd(String value)
        {
            table_Action_Ind = value;
        }

        public String Control_Record_F
        {
            get
            {
                return control_Record_F;
            }

            set
            {
                control_Record_F = value;
            }
        }

        public String getControlRecordF()
        {
            return control_Record_F;
        }

        public void setControlRecordF(String value)
        {
            control_Record_F = value;
        }

        public String Row_Image_Type_Ind
        {
            get
            {
                return row_Image_Type_Ind;
            }

            set
            {
                row_Image_Type_Ind = value;
            }
        }

        /// <summary>
        /// getRowImageTyeInd and setRowImageTyeInd, spelled as they appear here, are the method
        /// pair for row_Image_Type_Ind, so callers must use that spelling.
        /// </summary>
        public String getRowImageTyeInd()
        {
            return row_Image_Type_Ind;
        }

        public void setRowImageTyeInd(String value)
        {
            row_Image_Type_Ind = value;
        }

        public String Program_Group_Ind
        {
            get
            {
                return program_Group_Ind;
            }

            set
            {
                program_Group_Ind = value;
            }
        }

        public String getProgramGroupInd()
        {
            return program_Group_Ind;
        }

        public void setProgramGroupInd(String value)
        {
            program_Group_Ind = value;
        }

        public String Row_Image_Text
        {
            get
            {
                return row_Image_Text;
            }

            set
            {
                row_Image_Text = value;
            }
        }

        public String getRowImageText()
        {
            return row_Image_Text;
        }

        public void setRowImageText(String value)
        {
            row_Image_Text = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        /// <summary>
        /// The lowercase-start names getlastUpdTs and setlastUpdTs are the method pair for
        /// lastUpdTs.
        /// </summary>
        public DateTime getlastUpdTs()
        {
            return lastUpdTs;
        }

        public void setlastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public String LastUpdUser
        {
            get
            {
                return lastUpdUser;
            }

            set
            {
                lastUpdUser = value;
            }
        }

        public String getlastUpdUser()
        {
            return lastUpdUser;
        }

        public void setlastUpdUser(String value)
        {
            lastUpdUser = value;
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
        /// OfficeId has only a property, with no get/set method pair.
        /// </summary>
        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        /// <summary>
        /// Every field is left at its default: null for the strings, 0 for the transaction ID and
        /// DateTime.MinValue for both timestamps.
        /// </summary>
        public PermitTransLogDto()
        {
        }


    }
}
