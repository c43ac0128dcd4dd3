/*
 * Holds one tax-return upload record as plain auto-properties with no validation or logic, so
 * callers fill and read every member directly. Unset members keep the C# defaults: 0 for the int
 * and short numbers, null for the strings and DateTime.MinValue for UPLOAD_DT and LAST_UPD_TS.
 */
using System;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTaxReturnUploadDto
    {
        public int SPQTR_UID { get; set; }
        public int SEQUENCE_NBR { get; set; }
        public int P_CAN { get; set; }
        public int C_CAN  { get; set; }
        /// <summary>
        /// RETURN_YEAR, RETURN_QTR, RATE_CD and FL_NBR are short, so assigning an int to them needs
        /// an explicit cast.
        /// </summary>
        public short RETURN_YEAR  { get; set; }
        public short RETURN_QTR { get; set; }
        public string FUEL_TYPE { get; set; }
        public string JUR  { get; set; }
        public string SURCHARGE_F  { get; set; }
        public string RETURN_TYPE_IND { get; set; }
        public int TOTAL_MILES  { get; set; }
        public int TOTAL_NON_IFTA_MILES  { get; set; }
        public int TOTAL_GALLONS { get; set; }
        public short RATE_CD { get; set; }
        public int TOTAL_MILES_JUR { get; set; }
        public int TOTAL_TAX_MILES_JUR { get; set; }
        public int TAX_PAID_GALLONS_JUR { get; set; }
        public string RETURN_STATUS  { get; set; }
        public DateTime UPLOAD_DT  { get; set; }
        public DateTime LAST_UPD_TS { get; set; }
        public string LAST_UPD_USERID { get; set; }
        public string WORKSTATION_ID  { get; set; }
        public string OFFICE_ID  { get; set; }
        public short FL_NBR  { get; set; }
    }
}
