#region namespaces

using System;

#endregion

namespace GenUtil.Dto
{
    ///<summary>
    ///This DTO encapsulates the number of the data to be inserted into the database.
    ///The property of this Dto can be directly mapped to the Control in the form.
    ///This is used in ICP interface to get the session number generated in the PIA application.
    ///</summary>
    
    [Serializable()]
    public class SessionNbrDto
    {
        /// <summary>
        /// Held as long, unlike ServiceTransDto where the session number is an int, so narrowing
        /// between the two can overflow.
        /// </summary>
        long sessionNbr;
        public long SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        public long getSessionNbr()
        {
            return sessionNbr;
        }
        public void setSessionNbr(long value)
        {
            this.sessionNbr = value;
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        string lastUpdUserId;
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        string workStationId;
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
    }
}
