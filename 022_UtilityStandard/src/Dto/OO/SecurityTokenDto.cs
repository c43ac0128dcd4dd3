/*
 * Carries one security token record: token, user and office identifiers, a status indicator, and a
 * last-update stamp. Each value sits in a private field that a property and a get/set pair share,
 * with no validation. A new instance holds null strings and DateTime.MinValue for LastUpdTs.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class SecurityTokenDto
    {
        ///<summary>
        /// Default class constructor
        ///</summary>
        public SecurityTokenDto() { }

        public string TokenId { get { return tokenId; } set { tokenId = value; } }
        public string getTokenId() { return tokenId; }
        public void setTokenId(string tokenId) { this.tokenId = tokenId; }

        public string UserId { get { return userId; } set { userId = value; } }
        public string getUserId() { return userId; }
        public void setUserId(string userId) { this.userId = userId; }

        public string StatusInd { get { return statusInd; } set { statusInd = value; } }
        public string getStatusInd() { return statusInd; }
        public void setStatusInd(string statusInd) { this.statusInd = statusInd; }

       
        /// <summary>
        /// LastUpdTs is a non-nullable DateTime, so an unset timestamp reads as DateTime.MinValue
        /// rather than null; callers that need to tell an unset value apart must compare against
        /// that value.
        /// </summary>
        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime lastUpdTs) { this.lastUpdTs = lastUpdTs; }

        public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string lastUpdUserId) { this.lastUpdUserId = lastUpdUserId; }

        public string OfficeId { get { return officeId; } set { officeId = value; } }
        public string getOfficeId() { return officeId; }
        public void setOfficeId(string officeId) { this.officeId = officeId; }

        private string tokenId;
        private string userId;
        private string statusInd;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
    }
}
