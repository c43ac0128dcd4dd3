namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One jurisdiction line in an audit download. Strings start as "" and numbers as 0, so a new
    /// line never has null text fields.
    /// </summary>
    public class JURISDICTION_DETAILS
    {
        // Private fields
        private string mileageType = "";
        private string jurisdiction = "";
        /// <summary>
        /// Distance is long, in line with the long totals on IrpAuditDownloadDto.
        /// </summary>
        private long distance = 0L;
        /// <summary>
        /// Percentage and fees are decimal. Neither is computed here from the distance.
        /// </summary>
        private decimal percentage = 0;
        private decimal jurisFees;
        /// <summary>
        /// IFTA mileage is kept apart from DISTANCE. Both are stored without being compared.
        /// </summary>
        private long iftaMileage = 0L;
        private string suppNbr = "";
        /// <summary>
        /// Year and month fields are short and default to 0. A 0 means the value was not set; it is
        /// not a valid month.
        /// </summary>
        private short mileageYr;
        private short mileageStartYr;
        private short mileageEndYr;
        private short mileageMonth;
        private short fltExpYear;
        private short fltExpMonth;

        // Getter and Setter for MILEAGE_TYPE
        public string MILEAGE_TYPE
        {
            get { return mileageType; }
            set { mileageType = value; }
        }

        // Alternative Getter
        public string getMileageType()
        {
            return mileageType;
        }

        // Alternative Setter
        public void setMileageType(string value)
        {
            mileageType = value;
        }

        // Getter and Setter for JURISDICTION
        public string JURISDICTION
        {
            get { return jurisdiction; }
            set { jurisdiction = value; }
        }

        // Alternative Getter
        public string getJuridiction()
        {
            return jurisdiction;
        }

        // Alternative Setter
        public void setJuridiction(string value)
        {
            jurisdiction = value;
        }

        // Getter and Setter for DISTANCE
        public long DISTANCE
        {
            get { return distance; }
            set { distance = value; }
        }

        // Alternative Getter
        public long getDistance()
        {
            return distance;
        }

        // Alternative Setter
        public void setDistance(long value)
        {
            distance = value;
        }

        // Getter and Setter for PERCENTAGE
        public decimal PERCENTAGE
        {
            get { return percentage; }
            set { percentage = value; }
        }

        // Alternative Getter
        public decimal getPercentage()
        {
            return percentage;
        }

        // Alternative Setter
        public void setPercentage(decimal value)
        {
            percentage = value;
        }

        // Getter and Setter for JURISDICTION_FEES
        public decimal JURISDICTION_FEES
        {
            get { return jurisFees; }
            set { jurisFees = value; }
        }

        // Alternative Getter
        public decimal getJurisdictionFees()
        {
            return jurisFees;
        }

        // Alternative Setter
        public void setJurisdictionFees(decimal value)
        {
            jurisFees = value;
        }

        // Getter and Setter for IftaMileage
        public long IftaMileage
        {
            get { return iftaMileage; }
            set { iftaMileage = value; }
        }

        // Alternative Getter
        public long getIftaMileage()
        {
            return iftaMileage;
        }

        // Alternative Setter
        public void setIftaMileage(long value)
        {
            iftaMileage = value;
        }

        // Getter and Setter for SUPP_NBR
        public string SUPP_NBR
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        // Alternative Getter
        public string getSupplementNbr()
        {
            return suppNbr;
        }

        // Alternative Setter
        public void setSupplementNbr(string value)
        {
            suppNbr = value;
        }

        // Getter and Setter for MileageYr
        public short MileageYr
        {
            get { return mileageYr; }
            set { mileageYr = value; }
        }

        // Alternative Getter
        public short getMileageYr()
        {
            return mileageYr;
        }

        // Alternative Setter
        public void setMileageYr(short value)
        {
            mileageYr = value;
        }

        // Getter and Setter for MileageStartYr
        public short MileageStartYr
        {
            get { return mileageStartYr; }
            set { mileageStartYr = value; }
        }

        // Alternative Getter
        public short getMileageStartYr()
        {
            return mileageStartYr;
        }

        // Alternative Setter
        public void setMileageStartYr(short value)
        {
            mileageStartYr = value;
        }

        // Getter and Setter for MileageEndYr
        public short MileageEndYr
        {
            get { return mileageEndYr; }
            set { mileageEndYr = value; }
        }

        // Alternative Getter
        public short getMileageEndYr()
        {
            return mileageEndYr;
        }

        // Alternative Setter
        public void setMileageEndYr(short value)
        {
            mileageEndYr = value;
        }

        // Getter and Setter for MileageMonth
        public short MileageMonth
        {
            get { return mileageMonth; }
            set { mileageMonth = value; }
        }

        // Alternative Getter
        public short getMileageMonth()
        {
            return mileageMonth;
        }

        // Alternative Setter
        public void setMileageMonth(short value)
        {
            mileageMonth = value;
        }

        // Getter and Setter for FltExpYear
        public short FltExpYear
        {
            get { return fltExpYear; }
            set { fltExpYear = value; }
        }

        // Alternative Getter
        public short getFltExpYear()
        {
            return fltExpYear;
        }

        // Alternative Setter
        public void setFltExpYear(short value)
        {
            fltExpYear = value;
        }

        // Getter and Setter for FltExpMonth
        public short FltExpMonth
        {
            get { return fltExpMonth; }
            set { fltExpMonth = value; }
        }

        // Alternative Getter
        public short getFltExpMonth()
        {
            return fltExpMonth;
        }

        // Alternative Setter
        public void setFltExpMonth(short value)
        {
            fltExpMonth = value;
        }
    }
}
