/*
 * Holds one batch process record as plain mutable state, with no validation or logic of its own.
 * Each private field is exposed through a C# property and, for most fields, also through a
 * matching get/set method pair. Both forms read and write the same backing field, so a value set
 * one way is seen the other way. Nothing ties the fields together: the end time is not checked
 * against the start time, and the status is not checked against its description.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class OnlineBatchProcessDto
    {
        /// <summary>
        /// Until assigned, each field keeps its language default: zero for batchId, null for every
        /// string, and DateTime.MinValue for the three timestamps. Callers therefore cannot tell an
        /// unset timestamp from one explicitly set to that value.
        /// </summary>
        private int batchId;
        private string batchCode;
        private string status;
        private DateTime startTs;
        private DateTime endTs;
        private string emailAddr;
        private string ipAddress;
        private string createUserId;
        private string lastUpdUserId;
        private DateTime lastUpdTs;
        private string officeId;
        private string workStationId;
        private string statusDesc;

        public int BatchId { get => this.batchId; set => this.batchId = value; }

        public int getBatchId()
        {
            return this.batchId;
        }

        public void setBatchId(int value)
        {
            this.batchId = value;
        }

        public string BatchCode { get => this.batchCode; set => this.batchCode = value; }

        public string getBatchCode()
        {
            return this.batchCode;
        }

        public void setBatchCode(string value)
        {
            this.batchCode = value;
        }

        public string Status { get => this.status; set => this.status = value; }

        public string getStatus()
        {
            return this.status;
        }

        public void setStatus(string value)
        {
            this.status = value;
        }

        /// <summary>
        /// StartTs and EndTs are stored exactly as given, including their DateTimeKind, with no
        /// conversion to UTC or local time.
        /// </summary>
        public DateTime StartTs { get => this.startTs; set => this.startTs = value; }

        public DateTime getStartTs()
        {
            return this.startTs;
        }

        public void setStartTs(DateTime value)
        {
            this.startTs = value;
        }

        public DateTime EndTs { get => this.endTs; set => this.endTs = value; }

        public DateTime getEndTs()
        {
            return this.endTs;
        }

        public void setEndTs(DateTime value)
        {
            this.endTs = value;
        }

        public string EmailAddr { get => this.emailAddr; set => this.emailAddr = value; }

        /// <summary>
        /// The address is kept as free text; nothing here parses it or checks it for IPv4 or IPv6
        /// form, so null, empty or malformed values are accepted.
        /// </summary>
        public string IPAddress { get => this.ipAddress; set => this.ipAddress = value; }

        public string getIPAddress()
        {
            return this.ipAddress;
        }

        public void setIPAddress(string value)
        {
            this.ipAddress = value;
        }

        public string CreateUserId { get => this.createUserId; set => this.createUserId = value; }

        public string getCreateUserId()
        {
            return this.createUserId;
        }

        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }

        public string LastUpdUserId { get => this.lastUpdUserId; set => this.lastUpdUserId = value; }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// LastUpdTs is not refreshed when other setters run, so callers must set it themselves
        /// alongside LastUpdUserId.
        /// </summary>
        public DateTime LastUpdTs { get => this.lastUpdTs; set => this.lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string OfficeId { get => this.officeId; set => this.officeId = value; }

        public string getOfficeId()
        {
            return this.officeId;
        }

        public void setOfficeId(string value)
        {
            this.officeId = value;
        }

        public string WorkStationId { get => this.workStationId; set => this.workStationId = value; }

        public string getWorkStationId()
        {
            return this.workStationId;
        }

        public void setWorkStationId(string value)
        {
            this.workStationId = value;
        }

        /// <summary>
        /// StatusDesc is stored independently of Status, so changing Status leaves StatusDesc
        /// holding its previous text.
        /// </summary>
        public string StatusDesc { get => this.statusDesc; set => this.statusDesc = value; }
    }
}
