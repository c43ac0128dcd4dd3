using System;

namespace Utility.Standard.Dto.Enterprise {
	/// <summary>
	/// 
  /// This is a SessionNbrDto object.
	/// 
  /// SessionNbrDto default constructor.
  /// 
	/// </summary>
	[System.Serializable]
	public class SessionNbrDto
	{	
		
		/// <summary>
		/// The session number is a long, wider than the int used for it in ServiceTransDto.
		/// </summary>
		private long sessionNbr;
		private DateTime lastUpdTs;
		/// <summary>
		/// The last-update user starts as null until it is set.
		/// </summary>
		private string lastUpdUserId = null;
        private string officeId;
        private string workStationId;
		
		/// <summary>
        /// 
        /// This method is used to get sessionNbr.
        /// 
        /// </summary>
        public long getSessionNbr(){
            return sessionNbr;
        }
        public long SessionNbr {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }
        /// <summary>
        /// 
        /// This method is used to set sessionNbr.
        /// 
        /// </summary>
        public void setSessionNbr(long value){  
          sessionNbr = value;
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
        public void setLastUpdTs(DateTime value){                         
          lastUpdTs = value;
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
        public void setLastUpdUserId(string value){  
          lastUpdUserId = value;
        }

        /// <summary>
        /// The office and workstation ids are exposed only as properties, with no get/set method
        /// pair.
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
