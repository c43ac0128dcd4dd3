/*
 * Holds one batch-activity entry: a row id, a batch id, an activity text with its timestamp, and
 * the last-update user, office, workstation and time. Each value can be reached through a property
 * and also through a get/set method pair. Both read and write the same private field, so a value
 * set one way is seen the other way. There is no validation, copying or serialization logic.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Utility.Standard.Dto.Enterprise
{
    public class OnlineBatchProcessDetailDto
    {
        /// <summary>
        /// Backing fields. Until assigned, the DateTime fields hold DateTime.MinValue, the ints
        /// hold zero and the strings hold null.
        /// </summary>
        private int uId1;
        private int batchId;
        private String activity;
        private DateTime activityTs;
        private String lastUpdUserId;
        private String officeId;
        private String workStationId;
        private DateTime lastUpdTs;
        /// <summary>
        /// UID1 and getUID1/setUID1 share uId1, and every later field follows the same pattern.
        /// </summary>
        public int UID1
        {
            get { return uId1; }
            set { uId1 = value; }
        }

        //declare procedures
        public int getUID1()
        {
            return uId1;
        }
        public void setUID1(int value)
        {
            // Same effect as assigning UID1. There is no range check, so zero or negative values
            // are stored as given.
            uId1 = value;
        }
        //declare properties
        public int BatchId
        {
            get { return batchId; }
            set { batchId = value; }
        }
        //declare procedures
        public int getBatchId()
        {
            return batchId;
        }
        public void setBatchId(int value)
        {
            // Equivalent to setting BatchId; both paths write batchId.
            batchId = value;
        }
        //declare properties
        public String Activity
        {
            get { return activity; }
            set { activity = value; }
        }
        //declare procedures
        public String getActivity()
        {
            return activity;
        }
        public void setActivity(String value)
        {
            activity = value;
        }
        //declare properties
        public DateTime ActivityTs
        {
            get { return activityTs; }
            set { activityTs = value; }
        }
        //declare procedures
        public DateTime getActivityTs()
        {
            return activityTs;
        }
        public void setActivityTs(DateTime value)
        {
            activityTs = value;
        }
        //declare properties
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        //declare procedures
        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            lastUpdUserId = value;
        }
        //declare properties
        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        //declare procedures
        public String getOfficeId()
        {
            return officeId;
        }
        public void setOfficeId(String value)
        {
            officeId = value;
        }
        //declare properties
        public String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
        //declare procedures
        public String getWorkStationId()
        {
            return workStationId;
        }
        public void setWorkStationId(String value)
        {
            workStationId = value;
        }
        //declare properties
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        //declare procedures
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            // Stores the value unchanged. No time-zone or Kind conversion is applied here or in
            // the property.
            lastUpdTs = value;
        }
        //Class OnlineBatchProcessDetailDto Definition End
    }
}
