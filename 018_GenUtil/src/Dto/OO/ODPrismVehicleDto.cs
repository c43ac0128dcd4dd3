/*
 * Carries one vehicle record as sixteen values behind upper-case properties that pass straight
 * through to private fields. It is an IrpDto, like ODPrismCarrierDto and ODPrismCensusDto.
 * US_DOT_NBR, FILE_TYPE, RECORD_TYPE, LAST_UPD_TS, LAST_UPD_USERID, TARGET_HIST_IND and
 * TARGET_HIST_DT match ODPrismCarrierDto in both name and type. There is no serialization, logging
 * or equality here.
 */
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODPrismVehicleDto : IrpDto
    {
        private int Us_Dot_Nbr;
        private String File_Type;
        private String Record_Type;
        private String Vin;
        private String Plate_Nbr;
        private String Reg_Jur;
        /// <summary>
        /// The setters do not check that REG_EFFECTIVE_DT falls before REG_EXPIRY_DT. Any pair is
        /// stored as given, including two DateTime.MinValue defaults.
        /// </summary>
        private DateTime Reg_Effective_Dt;
        private DateTime Reg_Expiry_Dt;
        private String Make;
        /// <summary>
        /// An int with no range check, so 0 is both the unset default and a value a caller could
        /// assign.
        /// </summary>
        private int Model_Year;
        /// <summary>
        /// CAR_FILE_CREATED_DT and VEH_FILE_CREATED_DT are independent fields, and setting one
        /// leaves the other at whatever it held, DateTime.MinValue by default.
        /// </summary>
        private DateTime Car_File_Created_Dt;
        private DateTime Veh_File_Created_Dt;
        private DateTime Last_Upd_Ts;
        private String Last_Upd_UserID;
        private String Target_Hist_Ind;
        private DateTime Target_Hist_Dt;

        public int US_DOT_NBR
        {
            get { return this.Us_Dot_Nbr; }
            set { this.Us_Dot_Nbr = value; }
        }

        public String FILE_TYPE
        {
            get { return this.File_Type; }
            set { this.File_Type = value; }
        }

        public String RECORD_TYPE
        {
            get { return this.Record_Type; }
            set { this.Record_Type = value; }
        }

        public String VIN
        {
            get { return this.Vin; }
            set { this.Vin = value; }
        }

        public String PLATE_NBR
        {
            get { return this.Plate_Nbr; }
            set { this.Plate_Nbr = value; }
        }

        public String REG_JUR
        {
            get { return this.Reg_Jur; }
            set { this.Reg_Jur = value; }
        }

        public DateTime REG_EFFECTIVE_DT
        {
            get { return this.Reg_Effective_Dt; }
            set { this.Reg_Effective_Dt = value; }
        }

        public DateTime REG_EXPIRY_DT
        {
            get { return this.Reg_Expiry_Dt; }
            set { this.Reg_Expiry_Dt = value; }
        }

        public String MAKE
        {
            get { return this.Make; }
            set { this.Make = value; }
        }

        public int MODEL_YEAR
        {
            get { return this.Model_Year; }
            set { this.Model_Year = value; }
        }

        public DateTime CAR_FILE_CREATED_DT
        {
            get { return this.Car_File_Created_Dt; }
            set { this.Car_File_Created_Dt = value; }
        }

        public DateTime VEH_FILE_CREATED_DT
        {
            get { return this.Veh_File_Created_Dt; }
            set { this.Veh_File_Created_Dt = value; }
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

    }
}
