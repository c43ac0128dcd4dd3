/*
 * Carries one carrier record as plain data: a US DOT number, legal and DBA names, a physical
 * address, MCSIP and safety-status values with their dates, a TIN and its type, and two sets of
 * update stamps. It extends IrpDto, so it can be passed where that base type is expected, and adds
 * only field-backed properties with no logic. Property names are upper-case with underscores while
 * the backing fields use mixed case, so the two spellings of each value have to be kept in step by
 * hand.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Unlike ODPostPaymentSearchDto, no field has an initializer, so strings start null and ints
    /// start at 0.
    /// </summary>
    [Serializable()]
    public class ODPrismCarrierDto : IrpDto
    {
        private int Us_Dot_Nbr;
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
        /// Uninitialized DateTime fields hold default(DateTime), which equals DateTime.MinValue, so
        /// a date that was never set compares equal to MinValue.
        /// </summary>
        private System.DateTime Mcsip_Step_Dt;
        private string Safe_Stat_Ind;
        private System.DateTime Safe_Stat_Dt;
        private string Tin_Type;
        /// <summary>
        /// TIN is an int here, while ODPrismCensusDto keeps TIN_NBR as a string, so moving a value
        /// between the two needs a conversion. An int also holds no leading zeros.
        /// </summary>
        private int Tin;
        private System.DateTime Created_Dt;
        private System.DateTime Mcmis_Last_Upd_Dt;
        private string Mcmis_Last_Upd_UserID;
        private System.DateTime Last_Upd_Ts;
        private string Last_Upd_UserID;
        private string Target_Hist_Ind;
        private System.DateTime Target_Hist_Dt;
        private string Record_Type;

        /// <summary>
        /// Each property reads and writes one field directly, with no trimming, validation or null
        /// handling; a null string stays null.
        /// </summary>
        public int US_DOT_NBR
        {
            get { return Us_Dot_Nbr; }
            set { Us_Dot_Nbr = value; }
        }

        public string FILE_TYPE
        {
            get { return File_Type; }
            set { File_Type = value; }
        }

        public string MCSIP_FLAG
        {
            get { return Mcsip_Flag; }
            set { Mcsip_Flag = value; }
        }

        public string LEGAL_NAME
        {
            get { return Legal_Name; }
            set { Legal_Name = value; }
        }

        public string DBA_NAME
        {
            get { return Dba_Name; }
            set { Dba_Name = value; }
        }

        public string PHYS_STREET
        {
            get { return Phys_Street; }
            set { Phys_Street = value; }
        }

        public string PHYS_CITY
        {
            get { return Phys_City; }
            set { Phys_City = value; }
        }

        public string PHYS_COUNTY_CD
        {
            get { return Phys_County_Cd; }
            set { Phys_County_Cd = value; }
        }

        public string PHYS_STATE_CD
        {
            get { return Phys_State_Cd; }
            set { Phys_State_Cd = value; }
        }

        public string PHYS_ZIP_CD
        {
            get { return Phys_Zip_Cd; }
            set { Phys_Zip_Cd = value; }
        }

        public string MCSIP_STEP
        {
            get { return Mcsip_Step; }
            set { Mcsip_Step = value; }
        }

        /// <summary>
        /// The step date and the step value are separate fields, so setting one leaves the other
        /// unchanged.
        /// </summary>
        public System.DateTime MCSIP_STEP_DT
        {
            get { return Mcsip_Step_Dt; }
            set { Mcsip_Step_Dt = value; }
        }

        public string SAFE_STAT_IND
        {
            get { return Safe_Stat_Ind; }
            set { Safe_Stat_Ind = value; }
        }

        public System.DateTime SAFE_STAT_DT
        {
            get { return Safe_Stat_Dt; }
            set { Safe_Stat_Dt = value; }
        }

        public string TIN_TYPE
        {
            get { return Tin_Type; }
            set { Tin_Type = value; }
        }

        public int TIN
        {
            get { return Tin; }
            set { Tin = value; }
        }

        public System.DateTime CREATED_DT
        {
            get { return Created_Dt; }
            set { Created_Dt = value; }
        }

        /// <summary>
        /// MCMIS_LAST_UPD_DT/MCMIS_LAST_UPD_USERID and LAST_UPD_TS/LAST_UPD_USERID are two
        /// independent stamp pairs; setting one pair does not touch the other.
        /// </summary>
        public System.DateTime MCMIS_LAST_UPD_DT
        {
            get { return Mcmis_Last_Upd_Dt; }
            set { Mcmis_Last_Upd_Dt = value; }
        }

        public string MCMIS_LAST_UPD_USERID
        {
            get { return Mcmis_Last_Upd_UserID; }
            set { Mcmis_Last_Upd_UserID = value; }
        }

        public System.DateTime LAST_UPD_TS
        {
            get { return Last_Upd_Ts; }
            set { Last_Upd_Ts = value; }
        }

        public string LAST_UPD_USERID
        {
            get { return Last_Upd_UserID; }
            set { Last_Upd_UserID = value; }
        }

        public string TARGET_HIST_IND
        {
            get { return Target_Hist_Ind; }
            set { Target_Hist_Ind = value; }
        }

        /// <summary>
        /// TARGET_HIST_DT is independent of TARGET_HIST_IND; nothing keeps the indicator and the
        /// date consistent.
        /// </summary>
        public System.DateTime TARGET_HIST_DT
        {
            get { return Target_Hist_Dt; }
            set { Target_Hist_Dt = value; }
        }

        public string RECORD_TYPE
        {
            get { return Record_Type; }
            set { Record_Type = value; }
        }
    }
}
