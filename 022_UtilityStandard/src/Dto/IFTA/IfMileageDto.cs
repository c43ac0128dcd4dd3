using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Mileage for one jurisdiction and year, split into four quarter totals and four quarter
    /// taxable totals. It only stores values and never checks that a taxable figure stays within
    /// its total. It has no getString or setObject, so it cannot pass through the encrypted string
    /// form.
    /// </summary>
    public class IfMileageDto
    {
        private int tin;
        private string tin_type;
        private int REG_YR_CCYY;
        private string JUR_CD;
        private int CAN;
        private int Q1_MLG_TOTAL;
        private int Q2_MLG_TOTAL;
        private int Q3_MLG_TOTAL;
        private int Q4_MLG_TOTAL;
        private DateTime LAST_UPD_TS;
        private string LAST_UPD_USERID;
        private string officeId;
        private string workStationId;

        /// <param name="tin">The tin.</param>
        public int TIN
        {
            get { return tin; }
            set { tin = value; }
        }

        /// <param name="tin_type">The tin_type.</param>
        public string TIN_TYPE
        {
            get { return tin_type; }
            set { tin_type = value; }
        }

        /// <param name="REG_YR_CCYY">The reg_ yr_ c cyy.</param>
        public int Reg_YR_CCYY
        {
            get { return REG_YR_CCYY; }
            set { REG_YR_CCYY = value; }
        }

        /// <param name="JUR_CD">The jur_ cd.</param>
        public string JurCode
        {
            get { return JUR_CD; }
            set { JUR_CD = value; }
        }

        /// <param name="CAN">The can.</param>
        public int Can
        {
            get { return CAN; }
            set { CAN = value; }
        }

        /// <param name="Q1_MLG_TOTAL">The q1_ ml g_ total.</param>
        public int Q1TotalMil
        {
            // An unset quarter reads as 0, so zero can mean either no miles or no data.
            get { return Q1_MLG_TOTAL; }
            set { Q1_MLG_TOTAL = value; }
        }

        /// <param name="Q2_MLG_TOTAL">The q2_ ml g_ total.</param>
        public int Q2TotalMil
        {
            get { return Q2_MLG_TOTAL; }
            set { Q2_MLG_TOTAL = value; }
        }

        /// <param name="Q3_MLG_TOTAL">The q3_ ml g_ total.</param>
        public int Q3TotalMil
        {
            get { return Q3_MLG_TOTAL; }
            set { Q3_MLG_TOTAL = value; }
        }

        /// <param name="Q4_MLG_TOTAL">The q4_ ml g_ total.</param>
        public int Q4TotalMil
        {
            get { return Q4_MLG_TOTAL; }
            set { Q4_MLG_TOTAL = value; }
        }

        /// <param name="LAST_UPD_TS">The last_ up d_ ts.</param>
        public DateTime LastUpdatedDate
        {
            // Reads DateTime.MinValue until set.
            get { return LAST_UPD_TS; }
            set { LAST_UPD_TS = value; }
        }

        /// <param name="LAST_UPD_USERID">The last_ up d_ userid.</param>
        public string LastUpdateUserID
        {
            get { return LAST_UPD_USERID; }
            set { LAST_UPD_USERID = value; }
        }

        /// <param name="Q1_TXBL_MLG_TOTAL">The q1_ txb l_ ml g_ total.</param>
        public int Q1_TXBL_MLG_TOTAL { get; set; }

        /// <param name="Q2_TXBL_MLG_TOTAL">The q2_ txb l_ ml g_ total.</param>
        public int Q2_TXBL_MLG_TOTAL { get; set; }

        /// <param name="Q3_TXBL_MLG_TOTAL">The q3_ txb l_ ml g_ total.</param>
        public int Q3_TXBL_MLG_TOTAL { get; set; }

        /// <param name="Q4_TXBL_MLG_TOTAL">The q4_ txb l_ ml g_ total.</param>
        public int Q4_TXBL_MLG_TOTAL { get; set; }

        /// <param name="officeId">The officeId.</param>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <param name="workStationId">The workStationId.</param>
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
    }

}
