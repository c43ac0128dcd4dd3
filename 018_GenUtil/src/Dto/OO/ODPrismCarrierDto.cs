/*
 * Carries one carrier record as twenty-four values, each behind a property that gets and sets its
 * private field with no checks or conversion. Unlike ODPermitVehDto, it has no encrypted string
 * form, no logger and no equality method, so copying, comparing and null handling are left to the
 * caller. Property names are upper case with underscores while the fields use mixed case. Because
 * C# is case-sensitive, US_DOT_NBR and Us_Dot_Nbr are different members.
 */
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Declared as an IrpDto, the same as ODPrismCensusDto and ODPrismVehicleDto, so code written
    /// against IrpDto can hold any of the three.
    /// </summary>
    public class ODPrismCarrierDto : IrpDto
    {
        /// <summary>
        /// Value-type fields start at 0 or DateTime.MinValue, and string fields start at null,
        /// until set. Nothing marks a field as never assigned, so a default 0 or MinValue cannot be
        /// told apart from a real value of that kind.
        /// </summary>
        private int Us_Dot_Nbr;
        private String File_Type;
        private String Mcsip_Flag;
        private String Legal_Name;
        private String Dba_Name;
        private String Phys_Street;
        private String Phys_City;
        private String Phys_County_Cd;
        private String Phys_State_Cd;
        private String Phys_Zip_Cd;
        private String Mcsip_Step;
        private DateTime Mcsip_Step_Dt;
        private String Safe_Stat_Ind;
        private DateTime Safe_Stat_Dt;
        private String Tin_Type;
        /// <summary>
        /// Stored as an int, so the value must lie between -2,147,483,648 and 2,147,483,647, and
        /// leading zeros in a digit string are lost when it is parsed into this field.
        /// ODPrismCensusDto keeps its TIN_NBR as a string instead.
        /// </summary>
        private int Tin;
        private DateTime Created_Dt;
        /// <summary>
        /// MCMIS_LAST_UPD_DT and MCMIS_LAST_UPD_USERID are held apart from LAST_UPD_TS and
        /// LAST_UPD_USERID. Setting one pair leaves the other unchanged.
        /// </summary>
        private DateTime Mcmis_Last_Upd_Dt;
        private String Mcmis_Last_Upd_UserID;
        private DateTime Last_Upd_Ts;
        private String Last_Upd_UserID;
        private String Target_Hist_Ind;
        private DateTime Target_Hist_Dt;
        private String Record_Type;
        
        /// <summary>
        /// Each property reads and writes its field directly, so the setters accept null or empty
        /// strings, negative numbers and any DateTime.
        /// </summary>
        public int US_DOT_NBR
        {
            get{ return this.Us_Dot_Nbr;}
            set { this.Us_Dot_Nbr = value;}
        }

        public String FILE_TYPE
        {
            get { return this.File_Type; }
            set { this.File_Type = value; }
        }

        public String MCSIP_FLAG
        {
            get { return this.Mcsip_Flag; }
            set { this.Mcsip_Flag = value; }
        }

        public String LEGAL_NAME
        {
            get { return this.Legal_Name; }
            set { this.Legal_Name = value; }
        }

        public String DBA_NAME
        {
            get { return this.Dba_Name; }
            set { this.Dba_Name = value; }
        }

        public String PHYS_STREET
        {
            get { return this.Phys_Street; }
            set { this.Phys_Street = value; }
        }

        public String PHYS_CITY
        {
            get { return this.Phys_City; }
            set { this.Phys_City = value; }
        }

        public String PHYS_COUNTY_CD
        {
            get { return this.Phys_County_Cd; }
            set { this.Phys_County_Cd = value; }
        }

        public String PHYS_STATE_CD
        {
            get { return this.Phys_State_Cd; }
            set { this.Phys_State_Cd = value; }
        }

        public String PHYS_ZIP_CD
        {
            get { return this.Phys_Zip_Cd; }
            set { this.Phys_Zip_Cd = value; }
        }

        public String MCSIP_STEP
        {
            get { return this.Mcsip_Step; }
            set { this.Mcsip_Step = value; }
        }

        public DateTime MCSIP_STEP_DT
        {
            get { return this.Mcsip_Step_Dt; }
            set { this.Mcsip_Step_Dt = value; }
        }

        public String SAFE_STAT_IND
        {
            get { return this.Safe_Stat_Ind; }
            set { this.Safe_Stat_Ind = value; }
        }

        public DateTime SAFE_STAT_DT
        {
            get { return this.Safe_Stat_Dt; }
            set { this.Safe_Stat_Dt = value; }
        }

        public String TIN_TYPE
        {
            get { return this.Tin_Type; }
            set { this.Tin_Type = value; }
        }

        public int TIN
        {
            get { return this.Tin; }
            set { this.Tin = value; }
        }

        public DateTime CREATED_DT
        {
            get { return this.Created_Dt; }
            set { this.Created_Dt = value; }
        }

        public DateTime MCMIS_LAST_UPD_DT
        {
            get { return this.Mcmis_Last_Upd_Dt; }
            set { this.Mcmis_Last_Upd_Dt = value; }
        }

        public String MCMIS_LAST_UPD_USERID
        {
            get { return this.Mcmis_Last_Upd_UserID; }
            set { this.Mcmis_Last_Upd_UserID = value; }
        }

        public DateTime LAST_UPD_TS
        {
            get { return this.Last_Upd_Ts; }
            set { this.Last_Upd_Ts = value; }
        }

        public String LAST_UPD_USERID
        {
            get { return this.Last_Upd_UserID; }
            set { this.Last_Upd_UserID = value; }
        }

        public String TARGET_HIST_IND
        {
            get { return this.Target_Hist_Ind; }
            set { this.Target_Hist_Ind = value; }
        }

        public DateTime TARGET_HIST_DT
        {
            get { return this.Target_Hist_Dt; }
            set { this.Target_Hist_Dt = value; }
        }

        public String RECORD_TYPE
        {
            get { return this.Record_Type; }
            set { this.Record_Type = value; }
        }
    }
}
