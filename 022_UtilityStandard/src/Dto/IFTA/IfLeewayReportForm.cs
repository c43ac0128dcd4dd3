namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// One leeway report row. Every value is held as text, amounts and year included, and nothing
    /// in this class parses or checks them.
    /// </summary>
    public class IfLeewayReportForm
    {
        /// <summary>
        /// The Can
        /// </summary>
        private string _Can = "";
        /// <summary>
        /// The FleetNo
        /// </summary>
        private string _FleetNo = "";
        /// <summary>
        /// The ReturnYear
        /// </summary>
        private string _ReturnYear = "";
        /// <summary>
        /// The ReturnQtr
        /// </summary>
        private string _ReturnQtr = "";
        /// <summary>
        /// The FuelType
        /// </summary>
        private string _FuelType = "";
        /// <summary>
        /// The AmendmentNo
        /// </summary>
        private string _AmendmentNo = "";
        /// <summary>
        /// The Status
        /// </summary>
        private string _Status = "";
        /// <summary>
        /// The ForJurAmt
        /// </summary>
        private string _ForJurAmt = "";
        /// <summary>
        /// The LeewayAmt
        /// </summary>
        private string _LeewayAmt = "";
        /// <summary>
        /// Property for Can
        /// </summary>
        public string Can
        {
            // Can, FleetNo and ReturnYear come back trimmed; the other properties return exactly
            // what was stored. Setting one of these three to null makes its getter throw
            // NullReferenceException.
            get { return _Can.Trim(); }
            set { _Can = value; }
        }
        /// <summary>
        /// Property for FleetNo
        /// </summary>
        public string FleetNo
        {
            get { return _FleetNo.Trim(); }
            set { _FleetNo = value; }
        }
        /// <summary>
        /// Property for ReturnYear
        /// </summary>
        public string ReturnYear
        {
            get { return _ReturnYear.Trim(); }
            set { _ReturnYear = value; }
        }
        /// <summary>
        /// Property for ReturnQtr
        /// </summary>
        public string ReturnQtr
        {
            // All fields start as "", so an unset property reads as an empty string rather than
            // null.
            get { return _ReturnQtr; }
            set { _ReturnQtr = value; }
        }
        /// <summary>
        /// Property for FuelType
        /// </summary>
        public string FuelType
        {
            get { return _FuelType; }
            set { _FuelType = value; }
        }
        /// <summary>
        /// Property for AmendmentNo
        /// </summary>
        public string AmendmentNo
        {
            get { return _AmendmentNo; }
            set { _AmendmentNo = value; }
        }
        /// <summary>
        /// Property for Status
        /// </summary>
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// Property for ForJurAmt
        /// </summary>
        public string ForJurAmt
        {
            get { return _ForJurAmt; }
            set { _ForJurAmt = value; }
        }
        /// <summary>
        /// Property for LeewayAmt
        /// </summary>
        public string LeewayAmt
        {
            get { return _LeewayAmt; }
            set { _LeewayAmt = value; }
        }
    }
}
