/*
 * Holds one fee record: a double adminFeeM, a fee type, a base juris value, service effective and
 * expiry dates, last-update details and a newly-added flag. Each field has a property and a
 * get/set method pair over the same private field. Values are only stored and never checked.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// This class define the Setters/Getters method for the attributes of ODFee  
    /// </summary>
    public class ODFeeDto
    {
        private AppLogger logger = new AppLogger(typeof(ODFeeDto));
        /// <summary>
        /// adminFeeM is a double, so a decimal fraction such as 0.10 is held as the nearest binary
        /// value.
        /// </summary>
        private double adminFeeM; 

        /// <summary>
        /// String is the same type as string.
        /// </summary>
        private String adminFeeType; 

        private String baseJuris; 

        private DateTime lastUpdTs; 

        private String lastUpdUserId; 
        
        /// <summary>
        /// Nothing checks that srvcEffDate comes before srvcExpDate, and both read as
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime srvcEffDate; 

        private DateTime srvcExpDate;
       
        /// <summary>
        /// newlyAdded starts as "N" rather than null, so a new instance reports "N" until
        /// NewlyAdded or setNewlyAdded changes it. Any string is accepted.
        /// </summary>
        private string newlyAdded="N";

        public double AdminFeeM
        {
            get { return adminFeeM; }
            set { adminFeeM = value; }
        }

        public double getAdminFeeM() {
            return adminFeeM;
        }

        /// <summary>
        /// The parameter has the same name as the field, so the field is written through
        /// this.adminFeeM; the other setters below do the same.
        /// </summary>
        public void setAdminFeeM(double adminFeeM) {
            this.adminFeeM = adminFeeM;
        }
        public String AdminFeeType
        {
            get { return adminFeeType; }
            set { adminFeeType = value; }
        }
        public String getAdminFeeType() {
            return adminFeeType;
        }

        public void setAdminFeeType(String adminFeeType) {
            this.adminFeeType = adminFeeType;
        }
        public String BaseJuris
        {
            get { return baseJuris; }
            set { baseJuris = value; }
        }
        public String getBaseJuris() {
            return baseJuris;
        }

        public void setBaseJuris(String baseJuris) {
            this.baseJuris = baseJuris;
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime lastUpdTs) {
            this.lastUpdTs = lastUpdTs;
        }
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public String getLastUpdUserId() {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(String lastUpdUserId) {
            this.lastUpdUserId = lastUpdUserId;
        }
        public DateTime SrvcEffDate
        {
            get { return srvcEffDate; }
            set { srvcEffDate = value; }
        }

        public DateTime getSrvcEffDate() { 
            return srvcEffDate;
        }

        public void setSrvcEffDate(DateTime srvcEffDate) {        
            this.srvcEffDate = srvcEffDate;
        }
        public DateTime SrvcExpDate
        {
            get { return srvcExpDate; }
            set { srvcExpDate = value; }
        }


        public DateTime getSrvcExpDate() {
            return srvcExpDate;
        }

        public void setSrvcExpDate(DateTime srvcExpDate) {
            this.srvcExpDate = srvcExpDate;
        }
        public String NewlyAdded
        {
            get { return newlyAdded; }
            set { newlyAdded = value; }
        }      

        public String getNewlyAdded() {
            return newlyAdded;
        }

        public void setNewlyAdded(String value){
            this.newlyAdded = value;
        }        
    }
}
