using System;

namespace Utility.Standard.Dto.IRP
{


    /// <summary>
    /// One row of the registration error report. Each property's comment names the column and its
    /// stored type, so the property types must stay wide enough for them.
    /// </summary>
    public class Exception_40000_Dto
    {
        ///  <summary>
        /// DT_ACCT_NUM [int(4)]
        /// </summary>
        public int DT_ACCT_NUM
        {
            get;set;
        }
        /// <summary>
        /// DT_ACCT_SUP_NUM [smallint(2)  ,
        /// </summary>
        public short DT_ACCT_SUP_NUM
        {
            get;set;
        }
        /// <summary>
        /// DT_CRS_ACCT_NUM[int(4)]  ,
        /// </summary>
        public int DT_CRS_ACCT_NUM
        {
            get;set;
        }
        /// <summary>
        /// DT_ERROR[varchar]  ,
        /// </summary>
        public string DT_ERROR
        {
            get;set;
        }
        /// <summary>
        /// DT_ERROR_TYPE [varchar](1)  
        /// </summary>
        public string DT_ERROR_TYPE
        {
            get;set;
        }
        /// <summary>
        /// DT_EXP_CCYY [smallint]  ,
        /// </summary>
        public short DT_EXP_CCYY
        {
            get;set;
        }
        /// <summary>
        /// DT_EXP_MM [smallint]  ,
        /// </summary>
        public short DT_EXP_MM
        {
            get;set;
        }
        /// <summary>
        /// DT_FLEET_APPORT_PCT [decimal](9, 6),  
        /// </summary>
        public decimal DT_FLEET_APPORT_PCT
        {
            // Column decimal(9,6): up to three whole digits and six decimals, for example
            // 100.000000.
            get;set;
        }
        /// <summary>
        /// DT_FLEET_NUM [smallint]  ,
        /// </summary>
        public short DT_FLEET_NUM
        {
            get;set;
        }
        /// <summary>
        /// DT_JUR [char(2)]  ,
        /// </summary>
        public string DT_JUR
        {
            get;set;
        }
        /// <summary>
        /// DT_MTC_OPER_TYPE [varchar](1)  ,
        /// </summary>
        public string DT_MTC_OPER_TYPE
        {
            get;set;
        }
        /// <summary>
        /// DT_PAY_DATE [date]  ,
        /// </summary>
        public DateTime DT_PAY_DATE
        {
            // Stored as a date only, so the time part is midnight. The default is
            // DateTime.MinValue when unset.
            get;set;
        }
        /// <summary>
        /// DT_REG_COMB_GROSS_WGT [int]  ,
        /// </summary>
        public int DT_REG_COMB_GROSS_WGT
        {
            get;set;
        }
        /// <summary>
        /// DT_REG_NUMBER_OF_MTHS [int]  ,
        /// </summary>
        public int DT_REG_NUMBER_OF_MTHS
        {
            get;set;
        }
        /// <summary>
        /// DT_RUN_DATE [date]  ,
        /// </summary>
        public DateTime DT_RUN_DATE
        {
            get;set;
        }
        /// <summary>
        /// DT_SUPTYPE [varchar](1)  ,
        /// </summary>
        public string DT_SUPTYPE
        {
            get;set;
        }
        /// <summary>
        /// DT_VEHICLE_VIN [varchar](25)  ,
        /// </summary>
        public string DT_VEHICLE_VIN
        {
            get;set;
        }
        /// <summary>
        /// LIN_NO [int]  ,
        /// </summary>
        public int LIN_NO
        {
            get;set;
        }

        /// <summary>
        /// RECORD_TYPE has no column comment, unlike the other members.
        /// </summary>
        public string RECORD_TYPE
        {
            get;set;
        }
    }
}
