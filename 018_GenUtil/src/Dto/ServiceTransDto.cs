/*
 * Holds a service transaction record: session number, service transaction id, office, workstation
 * and last-update stamp. SessionNbr, ServiceTransId, LastUpdTs and LastUpdUserId each have both a
 * property and a get/set pair over one field. OfficeId and WorkStationId are property-only.
 */
#region namespaces

using System;

#endregion namespaces

namespace GenUtil.Dto
{
    /// <summary>
    /// Serializable lets the binary and SOAP formatters copy all six private fields, whatever their
    /// access.
    /// </summary>
    [Serializable()]
    public class ServiceTransDto
    {
        /// <summary>
        /// An int, while SessionNbrDto holds the session number as a long, so copying from that
        /// class into this one needs a narrowing cast.
        /// </summary>
        int sessionNbr;
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }

        public int getSessionNbr()
        {
            return sessionNbr;
        }
        public void setSessionNbr(int s)
        {
            this.sessionNbr = s;
        }

        int serviceTransId;
        public int ServiceTransId
        {
            get { return serviceTransId; }
            set { serviceTransId = value; }
        }

        public int getServiceTransId()
        {
            return serviceTransId;
        }
        public void setServiceTransId(int s)
        {
            this.serviceTransId = s;
        }

        /// <summary>
        /// Stays at DateTime.MinValue until set.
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
        public void setLastUpdTs(DateTime l)
        {
            this.lastUpdTs = l;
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
        public void setLastUpdUserId(string l)
        {
            this.lastUpdUserId = l;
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
