/*
 * Carries one fee row: an administrative amount with its type, a base jurisdiction, a service
 * effective and expiry date range, last-update audit fields and a newlyAdded marker. Every value
 * has a property and a matching get/set method over one backing field. Nothing is validated or
 * derived, so the object holds exactly what callers put into it.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODFeeDto
    {
        /// <summary>
        /// One AppLogger is created per instance, typed to this class.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODFeeDto));

        /// <summary>
        /// adminFeeM is a double, so the amount is binary floating point and may not hold decimal
        /// cents exactly, unlike the decimal amounts kept in ODInsuranceDto.
        /// </summary>
        private double adminFeeM;
        private string adminFeeType;
        private string baseJuris;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        /// <summary>
        /// Nothing checks that srvcEffDate comes before srvcExpDate, and both default to
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime srvcEffDate;
        private DateTime srvcExpDate;

        public double AdminFeeM
        {
            get { return this.adminFeeM; }
            set { this.adminFeeM = value; }
        }
        public double getAdminFeeM()
        {
            return this.adminFeeM;
        }
        public void setAdminFeeM(double adminFeeM)
        {
            this.adminFeeM = adminFeeM;
        }
        public string AdminFeeType
        {
            get { return this.adminFeeType; }
            set { this.adminFeeType = value; }
        }
        public string getAdminFeeType()
        {
            return this.adminFeeType;
        }
        public void setAdminFeeType(string adminFeeType)
        {
            this.adminFeeType = adminFeeType;
        }
        public string BaseJuris
        {
            get { return this.baseJuris; }
            set { this.baseJuris = value; }
        }
        public string getBaseJuris()
        {
            return this.baseJuris;
        }
        public void setBaseJuris(string baseJuris)
        {
            this.baseJuris = baseJuris;
        }
        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }
        public string LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }
        public DateTime SrvcEffDate
        {
            get { return this.srvcEffDate; }
            set { this.srvcEffDate = value; }
        }
        public DateTime getSrvcEffDate()
        {
            return this.srvcEffDate;
        }
        /// <summary>
        /// The method parameters here reuse the field names, so the this. prefix is what sends the
        /// value to the field rather than back to the parameter.
        /// </summary>
        public void setSrvcEffDate(DateTime srvcEffDate)
        {
            this.srvcEffDate = srvcEffDate;
        }
        public DateTime SrvcExpDate
        {
            get { return this.srvcExpDate; }
            set { this.srvcExpDate = value; }
        }
        public DateTime getSrvcExpDate()
        {
            return this.srvcExpDate;
        }
        public void setSrvcExpDate(DateTime srvcExpDate)
        {
            this.srvcExpDate = srvcExpDate;
        }
		/// <summary>
		/// newlyAdded is the only field given a starting value: a new instance reports "N" until a
		/// caller sets it, and the setters accept any string, including null.
		/// </summary>
		private string newlyAdded = "N";
        public string NewlyAdded
		{
			get { return this.newlyAdded; }
			set { this.newlyAdded = value; }
		}
		public string getNewlyAdded()
		{
			return this.newlyAdded;
		}
		public void setNewlyAdded(string value)
		{
			this.newlyAdded = value;
		}
	}
}
