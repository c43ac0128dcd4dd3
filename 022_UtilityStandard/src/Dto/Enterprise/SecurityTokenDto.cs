using System;
namespace Utility.Standard.Dto.Enterprise {
  /// <summary>
  /// 
  /// This is a SecurityTokenDto object.
  /// 
  /// SecurityTokenDto default constructor.
  /// 
  /// </summary>
	public class SecurityTokenDto
	{
      /// <summary>
      /// Holds a token with its owning user, a status indicator and last-update audit data. It has
      /// no serialization helpers of its own.
      /// </summary>
      private String tokenId;
      private String userId;
      private String statusInd;
      private System.DateTime lastUpdTs;
      private String lastUpdUserId;
      private string officeId;
      private string workStationId;
		
		/// <summary>
        /// 
        /// This method is used to get tokenId.
        /// 
        /// </summary>
        public String getTokenId(){
            return tokenId;
        }
        public String TokenId {
            get { return tokenId; }
            set { tokenId = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set tokenId.
        /// 
        /// </summary>
        public void setTokenId(String tokenId){                         
          this.tokenId = tokenId;
        }		
        /// <summary>
        /// 
        /// This method is used to get userId.
        /// 
        /// </summary>
        public String getUserId(){
            return userId;
        }
        public String UserId {
            get { return userId; }
            set { userId = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set userId.
        /// 
        /// </summary>
        public void setUserId(String userId){                         
          this.userId = userId;
        }		
        /// <summary>
        /// 
        /// This method is used to get statusInd.
        /// 
        /// </summary>
        public String getStatusInd(){
            return statusInd;
        }
        public String StatusInd {
            get { return statusInd; }
            set { statusInd = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set statusInd.
        /// 
        /// </summary>
        public void setStatusInd(String statusInd){                         
          this.statusInd = statusInd;
        }		
        /// <summary>
        /// 
        /// This method is used to get lastUpdTs.
        /// 
        /// </summary>
        public System.DateTime getLastUpdTs(){
            return lastUpdTs;
        }
        public System.DateTime LastUpdTs {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set lastUpdTs.
        /// 
        /// </summary>
        public void setLastUpdTs(System.DateTime lastUpdTs){                         
          this.lastUpdTs = lastUpdTs;
        }		
        /// <summary>
        /// 
        /// This method is used to get lastUpdUserId.
        /// 
        /// </summary>
        public String getLastUpdUserId(){
            return lastUpdUserId;
        }
        public String LastUpdUserId {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set lastUpdUserId.
        /// 
        /// </summary>
        public void setLastUpdUserId(String lastUpdUserId){                         
          this.lastUpdUserId = lastUpdUserId;
        }	

        /// <summary>
        /// The office id has both accessor styles; the workstation id below is reachable only
        /// through its property.
        /// </summary>
        public string getOfficeId() {
            return officeId;
        }

        public string OfficeId {
            get { return officeId; }
            set { officeId = value; }
        }

        public void setOfficeId(string officeId) {
            this.officeId = officeId;
        }

        /// <summary>
        /// Only a property exists for the workstation id, so callers that use the get/set method
        /// style cannot reach it.
        /// </summary>
        public string WorkStationId {
            get { return workStationId; }
            set { workStationId = value; }
        }	
	
	}
}
