/*
 * Carries one vehicle record tied to a carrier by its US DOT number. It holds the VIN, plate,
 * registering jurisdiction, registration effective and expiry dates, make and model year. It also
 * holds creation dates for the carrier and vehicle files and update and history stamps. It extends
 * IrpDto and adds only properties over private fields, with no validation.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// No field has an initializer: strings start null, ints at 0 and dates at DateTime.MinValue.
    /// </summary>
    [Serializable()]
    public class ODPrismVehicleDto : IrpDto
    {
        /// <summary>
        /// Uses the same US_DOT_NBR property name and int type as ODPrismCarrierDto, so the two can
        /// be matched on this value; an unset number reads as 0.
        /// </summary>
        private int Us_Dot_Nbr;
        private string File_Type;
        private string Record_Type;
        private string Vin;
        private string Plate_Nbr;
        private string Reg_Jur;
        private System.DateTime Reg_Effective_Dt;
        private System.DateTime Reg_Expiry_Dt;
        private string Make;
        /// <summary>
        /// An int with no range check; an unset year reads as 0.
        /// </summary>
        private int Model_Year;
        private System.DateTime Car_File_Created_Dt;
        private System.DateTime Veh_File_Created_Dt;
        private System.DateTime Last_Upd_Ts;
        private string Last_Upd_UserID;
        private string Target_Hist_Ind;
        private System.DateTime Target_Hist_Dt;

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

        public string RECORD_TYPE
        {
            get { return Record_Type; }
            set { Record_Type = value; }
        }

        public string VIN
        {
            get { return Vin; }
            set { Vin = value; }
        }

        public string PLATE_NBR
        {
            get { return Plate_Nbr; }
            set { Plate_Nbr = value; }
        }

        public string REG_JUR
        {
            get { return Reg_Jur; }
            set { Reg_Jur = value; }
        }

        /// <summary>
        /// Effective and expiry dates are stored as given; nothing checks that the expiry falls
        /// after the effective date.
        /// </summary>
        public System.DateTime REG_EFFECTIVE_DT
        {
            get { return Reg_Effective_Dt; }
            set { Reg_Effective_Dt = value; }
        }

        public System.DateTime REG_EXPIRY_DT
        {
            get { return Reg_Expiry_Dt; }
            set { Reg_Expiry_Dt = value; }
        }

        public string MAKE
        {
            get { return Make; }
            set { Make = value; }
        }

        public int MODEL_YEAR
        {
            get { return Model_Year; }
            set { Model_Year = value; }
        }

        /// <summary>
        /// The carrier-file and vehicle-file creation dates are kept as separate values; setting
        /// one does not affect the other.
        /// </summary>
        public System.DateTime CAR_FILE_CREATED_DT
        {
            get { return Car_File_Created_Dt; }
            set { Car_File_Created_Dt = value; }
        }

        public System.DateTime VEH_FILE_CREATED_DT
        {
            get { return Veh_File_Created_Dt; }
            set { Veh_File_Created_Dt = value; }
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

        /// <summary>
        /// TARGET_HIST_IND and TARGET_HIST_DT are independent, so the indicator and date can
        /// disagree.
        /// </summary>
        public string TARGET_HIST_IND
        {
            get { return Target_Hist_Ind; }
            set { Target_Hist_Ind = value; }
        }

        public System.DateTime TARGET_HIST_DT
        {
            get { return Target_Hist_Dt; }
            set { Target_Hist_Dt = value; }
        }
    }
}
