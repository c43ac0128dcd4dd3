/*
 * Carries one security token record: the token id, its user, a status indicator, the office, and
 * who last updated it and when. Every value can be reached both through a property and through a
 * get/set method pair over the same field, so callers can mix the two styles. There is no
 * validation or logic; the object is a plain holder.
 */
using System;

namespace GenUtil.Dto
{
	public class SecurityTokenDto
	{	
		#region Fields

		private string tokenId = null;
		private string userId = null;
		private string statusInd = null;
		/// <summary>
		/// Left at DateTime.MinValue until set, because a DateTime field cannot be null.
		/// </summary>
		private DateTime lastUpdTs;
		private string lastUpdUserId = null;
		/// <summary>
		/// Has no initializer but, like the other string fields, starts null.
		/// </summary>
		private string officeId;

		#endregion
		#region Public Properties

		public String TokenId
		{
			get { return tokenId; }
			set { tokenId = value; }
		}

		public String getTokenId()
		{
			return tokenId;
		}

		public void setTokenId(String tokenId)
		{
			this.tokenId = tokenId;
		}
		
		public String UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		public String getUserId()
		{
			return userId;
		}

		public void setUserId(String userId)
		{
			this.userId = userId;
		}

		public String StatusInd
		{
			get { return statusInd; }
			set { statusInd = value; }
		}

		public String getStatusInd()
		{
			return this.statusInd;
		}

		public void setStatusInd(String statusInd)
		{
			this.statusInd = statusInd;
		}
		
		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime lastUpdTs)
		{
			this.lastUpdTs = lastUpdTs;
		}
		
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

		public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        
        public void setLastUpdUserId(String lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }
        
        
		public String OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		public String getOfficeId()
		{
			return officeId;
		}

		public void setOfficeId(String officeId)
		{
			this.officeId = officeId;
		}


		#endregion

		#region Constructor

		/// <summary>
		/// Leaves the string fields null and the timestamp at MinValue.
		/// </summary>
		public SecurityTokenDto()
		{
		}

		#endregion
	}
}
