/*
 * Holds one vehicle registration record as serializable data: the carrier's US DOT number, VIN,
 * plate, registering jurisdiction, make and model year, registration and file dates, and update
 * and target-history markers. Each upper-case property reads and writes one private field
 * directly, with no checks, so values round-trip unchanged.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class PrismVehicleDto
    {
        /// <summary>
        /// Both are ints, so an unset DOT number or model year reads as zero.
        /// </summary>
        int Us_Dot_Nbr, Model_Year;
        string File_Type, Record_Type, Vin, Plate_Nbr, Reg_Jur, Make, Last_Upd_UserID, Target_Hist_Ind, workStationId;
        /// <summary>
        /// Unset dates read as DateTime.MinValue because DateTime cannot be null.
        /// </summary>
        DateTime Reg_Effective_Dt, Reg_Expiry_Dt, Car_File_Created_Dt, Veh_File_Created_Dt, Last_Upd_Ts, Target_Hist_Dt;

        public int US_DOT_NBR { get => Us_Dot_Nbr; set => Us_Dot_Nbr = value; }
        public string FILE_TYPE { get => File_Type; set => File_Type = value; }
        public string RECORD_TYPE { get => Record_Type; set => Record_Type = value; }
        public string VIN { get => Vin; set => Vin = value; }
        public string PLATE_NBR { get => Plate_Nbr; set => Plate_Nbr = value; }
        public string REG_JUR { get => Reg_Jur; set => Reg_Jur = value; }
        public DateTime REG_EFFECTIVE_DT { get => Reg_Effective_Dt; set => Reg_Effective_Dt = value; }
        public DateTime REG_EXPIRY_DT { get => Reg_Expiry_Dt; set => Reg_Expiry_Dt = value; }
        public string MAKE { get => Make; set => Make = value; }
        public int MODEL_YEAR { get => Model_Year; set => Model_Year = value; }
        public DateTime CAR_FILE_CREATED_DT { get => Car_File_Created_Dt; set => Car_File_Created_Dt = value; }
        public DateTime VEH_FILE_CREATED_DT { get => Veh_File_Created_Dt; set => Veh_File_Created_Dt = value; }
        public DateTime LAST_UPD_TS { get => Last_Upd_Ts; set => Last_Upd_Ts = value; }
        public string LAST_UPD_USERID { get => Last_Upd_UserID; set => Last_Upd_UserID = value; }
        public string TARGET_HIST_IND { get => Target_Hist_Ind; set => Target_Hist_Ind = value; }
        public DateTime TARGET_HIST_DT { get => Target_Hist_Dt; set => Target_Hist_Dt = value; }
        /// <summary>
        /// This property is mixed case, unlike every other property here, so name-based mapping
        /// must match it exactly.
        /// </summary>
        public string WorkStationId { get => workStationId; set => workStationId = value; }
    }
}
