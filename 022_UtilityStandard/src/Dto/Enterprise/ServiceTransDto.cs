using System;

namespace Utility.Standard.Dto.Enterprise {
  /// <summary>
  /// 
  /// This is a ServiceTransDto object.
  /// 
  /// ServiceTransDto default constructor.
  /// 
	/// </summary>
	[System.Serializable]
	public class ServiceTransDto
	{
		/// <summary>
		/// Session number and service transaction id are ints here, while SessionNbrDto holds the
		/// session number as a long. Moving a value from there to here narrows it.
		/// </summary>
		private int sessionNbr;
		private int serviceTransId;
		private DateTime lastUpdTs;
		/// <summary>
		/// The last-update user starts as null; nothing here defaults it.
		/// </summary>
		private string lastUpdUserId = null;
		
        private string officeId;
        private string workStationId; 

        /// <summary>
        /// 
        /// This method is used to get sessionNbr.
        /// 
        /// </summary>
        public int getSessionNbr(){
            return sessionNbr;
        }
        public int SessionNbr {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set sessionNbr.
        /// 
        /// </summary>
        public void setSessionNbr(int s){                         
          sessionNbr = s;
        }  	
        /// <summary>
        /// 
        /// This method is used to get serviceTransId.
        /// 
        /// </summary>
        public int getServiceTransId(){
            return serviceTransId;
        }
        public int ServiceTransId {
            get { return serviceTransId; }
            set { serviceTransId = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set serviceTransId.
        /// 
        /// </summary>
        public void setServiceTransId(int s){                         
          serviceTransId = s;
        }  		
        /// <summary>
        /// 
        /// This method is used to get lastUpdTs.
        /// 
        /// </summary>
        public DateTime getLastUpdTs(){
            return lastUpdTs;
        }
        public DateTime LastUpdTs {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set lastUpdTs.
        /// 
        /// </summary>
        public void setLastUpdTs(DateTime l){                         
          lastUpdTs = l;
        }  		
        /// <summary>
        /// 
        /// This method is used to get lastUpdUserId.
        /// 
        /// </summary>
        public string getLastUpdUserId(){
            return lastUpdUserId;
        }
        public string LastUpdUserId {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        
        /// <summary>
        /// 
        /// This method is used to set lastUpdUserId.
        /// 
        /// </summary>
        public void setLastUpdUserId(string l){                         
            lastUpdUserId = l;
        }

        /// <summary>
        /// The office and workstation ids are exposed only as properties.
        /// </summary>
        public string OfficeId {
            get { return officeId; }
            set { officeId = value; }
        }

        public string WorkStationId {
            get { return workStationId; }
            set { workStationId = value; }
        }		
	}
}
