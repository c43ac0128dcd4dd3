/*
 * Carries the result of renewal notice processing through Java-style get and set pairs: a success
 * flag, a failure reason, record counters, and the account, fleet, expiry, renewal period, run
 * date, DOT number and file path involved. Nothing is validated or derived, and each setter simply
 * overwrites its field.
 */
using System;
using Utility.Standard.Util;
using Ionic.Zip;


namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// A new instance reports "N" with an empty failure reason and zero counts until a setter
    /// changes them.
    /// </summary>
    public class RenewalNoticeResponse
    {
        /// <summary>
        /// Stays "N" unless setSuccessFlag is called, and any string is accepted.
        /// </summary>
        private String successFlag = "N";
        private String failureReason = "";
        /// <summary>
        /// The three counters are independent: nothing keeps readRecords plus skipRecords equal to
        /// totRecords, so the caller must keep them consistent.
        /// </summary>
        private int totRecords = 0;
        private int skipRecords = 0;
        private int readRecords = 0;

        /// <summary>
        /// runDate and fullPath read as null, and response, accountNo and mcs150UsDotNo read as 0,
        /// until they are set, since they have no initialiser.
        /// </summary>
        private string runDate;
        private int response;
        private int accountNo;
        /// <summary>
        /// Fleet number, expiry month and year, and renewal month and year are Int16, so callers
        /// must narrow their values, which caps them at 32767.
        /// </summary>
        private Int16 fleetNo;
        private Int16 fleetExpMonth;
        private Int16 fleetExpYear;
        private Int16 renewalMonth;
        private Int16 renewalYear;
        private int mcs150UsDotNo;
        private string fullPath;

        public int getReadRecords()
        {
            return readRecords;
        }
        public void setReadRecords(int readRecords)
        {
            this.readRecords = readRecords;
        }
        public int getSkipRecords()
        {
            return skipRecords;
        }
        public void setSkipRecords(int skipRecords)
        {
            this.skipRecords = skipRecords;
        }
        public int getTotRecords()
        {
            return totRecords;
        }
        public void setTotRecords(int totRecords)
        {
            this.totRecords = totRecords;
        }
        public int getAccountNo()
        {
            return accountNo;
        }
        public void setAccountNo(int accountNo)
        {
            this.accountNo = accountNo;
        }
        public Int16 getFleetExpMonth()
        {
            return fleetExpMonth;
        }
        public void setFleetExpMonth(Int16 fleetExpMonth)
        {
            this.fleetExpMonth = fleetExpMonth;
        }
        public Int16 getFleetExpYear()
        {
            return fleetExpYear;
        }
        public void setFleetExpYear(Int16 fleetExpYear)
        {
            this.fleetExpYear = fleetExpYear;
        }
        public Int16 getFleetNo()
        {
            return fleetNo;
        }
        public String getFailureReason()
        {
            return failureReason;
        }
        public void setFleetNo(Int16 fleetNo)
        {
            this.fleetNo = fleetNo;
        }
        public void setFailureReason(String failureReason)
        {
            this.failureReason = failureReason;
        }
        public int getResponse()
        {
            return response;
        }
        public void setResponse(int response)
        {
            this.response = response;
        }
        public String getRunDate() {
            return runDate;
        }
        public void setRunDate(String runDate) {
            this.runDate = runDate;
        }

        public String getSuccessFlag()
        {
            return successFlag;
        }

        public void setSuccessFlag(String successFlag)
        {
            this.successFlag = successFlag;
        }

        public int getMcs150UsDotNo() {
            return mcs150UsDotNo;
        }

        public void setMcs150UsDotNo(int i) {
            this.mcs150UsDotNo = i;
        }

        public String getFullPath() {
            return fullPath;
        }

        public void setFullPath(String fullPath) {
            this.fullPath = fullPath;
        }

        public Int16 getRenewalMonth()
        {
            return renewalMonth;
        }

        public void setRenewalMonth(Int16 renewalMonth)
        {
            this.renewalMonth = renewalMonth;
        }

        public Int16 getRenewalYear()
        {
            return renewalYear;
        }

        public void setRenewalYear(Int16 renewalYear)
        {
            this.renewalYear = renewalYear;
        }
    }
}
