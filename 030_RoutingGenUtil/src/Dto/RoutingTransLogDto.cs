/*
 * Serializable record of a logged row change, holding a transaction number, two timestamps, a
 * table name, several indicator strings, the row image text and the last updating user. Each field
 * can be reached two ways, through a property and through a get/set method pair, and both touch
 * the same private field. A value written one way is therefore read back unchanged the other way.
 * Nothing is checked or converted on write.
 */
#region

using System;

#endregion

namespace RoutingGenUtil.Dto
{
    /// <summary>
    /// Serializable marks the private fields for runtime serialization, so the field names, not the
    /// property names, are what the serialized form depends on.
    /// </summary>
    [Serializable]
    public class RoutingTransLogDto
    {
        #region Variable Declaration Section

        /// <summary>
        /// Int64 defaults to 0, so a fresh instance reports a Service_Trans_ID of 0 until one is
        /// set.
        /// </summary>
        private Int64 service_Trans_ID;
        /// <summary>
        /// DateTime is a value type, so an unset timestamp reads as DateTime.MinValue, never null.
        /// </summary>
        private DateTime log_Service_Ts;
        /// <summary>
        /// The String fields start as null until assigned, so readers should expect null as well as
        /// text.
        /// </summary>
        private String db2_Table_Name;
        private String table_Action_Ind;
        private String control_Record_F;
        private String row_Image_Type_Ind;
        private String program_Group_Ind;
        private String row_Image_Text;
        /// <summary>
        /// Like log_Service_Ts, this reads as DateTime.MinValue until set.
        /// </summary>
        private DateTime lastUpdTs;
        private String lastUpdUser;

        #endregion

        #region Accessor Methods Section

        /// <summary>
        /// The property and getServiceTransID/setServiceTransID are two routes to one field; the
        /// same pairing repeats for every field below, so either style can be used interchangeably.
        /// </summary>
        public Int64 Service_Trans_ID
        {
            get { return service_Trans_ID; }
            set { service_Trans_ID = value; }
        }

        public Int64 getServiceTransID()
        {
            return service_Trans_ID;
        }

        public void setServiceTransID(Int64 value)
        {
            service_Trans_ID = value;
        }

        public DateTime Log_Service_Ts
        {
            get { return log_Service_Ts; }
            set { log_Service_Ts = value; }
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
            get { return db2_Table_Name; }
            set { db2_Table_Name = value; }
        }

        public string getdb2TableName()
        {
            return db2_Table_Name;
        }

        public void setdb2TableName(String value)
        {
            db2_Table_Name = value;
        }

        public String Table_Action_Ind
        {
            get { return table_Action_Ind; }
            set { table_Action_Ind = value; }
        }

        public string getTableActionInd()
        {
            return table_Action_Ind;
        }

        public void setTableActionInd(String value)
        {
            table_Action_Ind = value;
        }

        public String Control_Record_F
        {
            get { return control_Record_F; }
            set { control_Record_F = value; }
        }

        public string getControlRecordF()
        {
            return control_Record_F;
        }

        public void setControlRecordF(String value)
        {
            control_Record_F = value;
        }

        public String Row_Image_Type_Ind
        {
            get { return row_Image_Type_Ind; }
            set { row_Image_Type_Ind = value; }
        }

        /// <summary>
        /// The method names spell Tye where the field and the property spell Type; the methods
        /// still read and write row_Image_Type_Ind.
        /// </summary>
        public string getRowImageTyeInd()
        {
            return row_Image_Type_Ind;
        }

        public void setRowImageTyeInd(String value)
        {
            row_Image_Type_Ind = value;
        }

        public String Program_Group_Ind
        {
            get { return program_Group_Ind; }
            set { program_Group_Ind = value; }
        }

        public string getProgramGroupInd()
        {
            return program_Group_Ind;
        }

        public void setProgramGroupInd(String value)
        {
            program_Group_Ind = value;
        }

        public String Row_Image_Text
        {
            get { return row_Image_Text; }
            set { row_Image_Text = value; }
        }

        public string getRowImageText()
        {
            return row_Image_Text;
        }

        public void setRowImageText(String value)
        {
            row_Image_Text = value;
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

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
            get { return lastUpdUser; }
            set { lastUpdUser = value; }
        }

        public string getlastUpdUser()
        {
            return lastUpdUser;
        }

        public void setlastUpdUser(String value)
        {
            lastUpdUser = value;
        }

        #endregion

        #region Public Methods

        public bool equals(object o)
        {
            return false;
        }

        public String getString()
        {
            return null;
        }

        public void setObject(string str)
        {
        }

        #endregion
    }
}
