/*
 * Holds one carrier record as a plain mutable record: identity, names, physical address, safety
 * status, tax identifier and update tracking. Each property only reads or writes one private field
 * of the same name in different case. There are no get/set methods, validation or trimming.
 * Numbers start at 0, strings at null and dates at DateTime.MinValue until set.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Marked [Serializable], so binary serialization copies all 25 private fields. That serializer
    /// records the field names, not the upper-case property names.
    /// </summary>
    [Serializable]
    public class PrismCarrierDto
    {
        /// <summary>
        /// US_DOT_NBR and TIN are Int32, so leading zeros are lost and a number above 2,147,483,647
        /// cannot be stored.
        /// </summary>
        private Int32 Us_Dot_Nbr;
        private string File_Type;
        private string Mcsip_Flag;
        private string Legal_Name;
        private string Dba_Name;
        private string Phys_Street;
        private string Phys_City;
        private string Phys_County_Cd;
        private string Phys_State_Cd;
        private string Phys_Zip_Cd;
        private string Mcsip_Step;
        /// <summary>
        /// None of the six DateTime fields is nullable, so an absent date can only be held as
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime Mcsip_Step_Dt;
        private string Safe_Stat_Ind;
        private System.DateTime Safe_Stat_Dt;
        private string Tin_Type;
        private Int32 Tin;
        private System.DateTime Created_Dt;
        /// <summary>
        /// Two update trails are kept apart: MCMIS_LAST_UPD_DT with MCMIS_LAST_UPD_USERID, and
        /// LAST_UPD_TS with LAST_UPD_USERID. Setting one pair does not touch the other.
        /// </summary>
        private System.DateTime Mcmis_Last_Upd_Dt;
        private string Mcmis_Last_Upd_UserID;
        private System.DateTime Last_Upd_Ts;
        private string Last_Upd_UserID;
        private string Target_Hist_Ind;
        private System.DateTime Target_Hist_Dt;
        private string Record_Type;
        private string workStationId;

        /// <summary>
        /// Property names are upper case with underscores, matching their fields apart from letter
        /// case. Code that binds by property name must use this exact spelling.
        /// </summary>
        public Int32 US_DOT_NBR
        {
            get { return this.Us_Dot_Nbr; }
            set { this.Us_Dot_Nbr = value; }
        }

        public string FILE_TYPE
        {
            get { return this.File_Type; }
            set { this.File_Type = value; }
        }

        public string MCSIP_FLAG
        {
            get { return this.Mcsip_Flag; }
            set { this.Mcsip_Flag = value; }
        }

        public string LEGAL_NAME
        {
            get { return this.Legal_Name; }
            set { this.Legal_Name = value; }
        }

        public string DBA_NAME
        {
            get { return this.Dba_Name; }
            set { this.Dba_Name = value; }
        }

        public string PHYS_STREET
        {
            get { return this.Phys_Street; }
            set { this.Phys_Street = value; }
        }

        public string PHYS_CITY
        {
            get { return this.Phys_City; }
            set { this.Phys_City = value; }
        }

        public string PHYS_COUNTY_CD
        {
            get { return this.Phys_County_Cd; }
            set { this.Phys_County_Cd = value; }
        }

        public string PHYS_STATE_CD
        {
            get { return this.Phys_State_Cd; }
            set { this.Phys_State_Cd = value; }
        }

        public string PHYS_ZIP_CD
        {
            get { return this.Phys_Zip_Cd; }
            set { this.Phys_Zip_Cd = value; }
        }

        public string MCSIP_STEP
        {
            get { return this.Mcsip_Step; }
            set { this.Mcsip_Step = value; }
        }

        public System.DateTime MCSIP_STEP_DT
        {
            get { return this.Mcsip_Step_Dt; }
            set { this.Mcsip_Step_Dt = value; }
        }

        public string SAFE_STAT_IND
        {
            get { return this.Safe_Stat_Ind; }
            set { this.Safe_Stat_Ind = value; }
        }

        public System.DateTime SAFE_STAT_DT
        {
            get { return this.Safe_Stat_Dt; }
            set { this.Safe_Stat_Dt = value; }
        }

        public string TIN_TYPE
        {
            get { return this.Tin_Type; }
            set { this.Tin_Type = value; }
        }

        public Int32 TIN
        {
            get { return this.Tin; }
            set { this.Tin = value; }
        }

        public System.DateTime CREATED_DT
        {
            get { return this.Created_Dt; }
            set { this.Created_Dt = value; }
        }

        public System.DateTime MCMIS_LAST_UPD_DT
        {
            get { return this.Mcmis_Last_Upd_Dt; }
            set { this.Mcmis_Last_Upd_Dt = value; }
        }

        public string MCMIS_LAST_UPD_USERID
        {
            get { return this.Mcmis_Last_Upd_UserID; }
            set { this.Mcmis_Last_Upd_UserID = value; }
        }

        public System.DateTime LAST_UPD_TS
        {
            get { return this.Last_Upd_Ts; }
            set { this.Last_Upd_Ts = value; }
        }

        public string LAST_UPD_USERID
        {
            get { return this.Last_Upd_UserID; }
            set { this.Last_Upd_UserID = value; }
        }

        public string TARGET_HIST_IND
        {
            get { return this.Target_Hist_Ind; }
            set { this.Target_Hist_Ind = value; }
        }

        public System.DateTime TARGET_HIST_DT
        {
            get { return this.Target_Hist_Dt; }
            set { this.Target_Hist_Dt = value; }
        }

        public string RECORD_TYPE
        {
            get { return this.Record_Type; }
            set { this.Record_Type = value; }
        }

        /// <summary>
        /// WorkStationId is the only property not written in upper case, and its field uses camel
        /// case. Binding by name must use this spelling.
        /// </summary>
        public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }
    }
}
