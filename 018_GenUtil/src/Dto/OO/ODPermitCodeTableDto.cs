/*
 * Holds six strings and one DateTime as a plain serializable record. Each value lives in one
 * private field that is reached both through a property and through a get/set method pair, so the
 * two access styles can be mixed on one instance and always agree. Nothing here validates, trims
 * or converts a value, and every string reads as null until it is assigned.
 */
using System;

namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Summary description for ODPermitCodeTable.	
	/// </summary>
	[Serializable]
	public class ODPermitCodeTableDto
	{
		#region "Constructor"

		/// <summary>
		/// ODPermitCodeTableDto - Class Constructor
		/// </summary>
		public  ODPermitCodeTableDto()
		{		}
		
		#endregion "Constructor"

		#region "Property set, get houtine"

		/// <summary>
		/// Jur, TableName, TableCode, TableE and UserId all follow this pattern: the property and
		/// the get/set pair read and write this one field interchangeably.
		/// </summary>
		private string jur;
				
		public string Jur 
			{ 
			get { return jur;}
			set { jur = value;}
		}
		
		public string getJur()
			{
			return jur;
			}
		
		public void setJur(string value)
			{
			jur = value;
			}

		private string tableName;

		public string TableName 
		{ 
			get { return tableName;}
			set { tableName = value;}
		}
		
		public string getTableName()
		{
			return tableName;
		}
		
		public void setTableName(string value)
		{
			tableName = value;
		}

		private string tableCode;
				
		public string TableCode 
		{ 
			get { return tableCode;}
			set { tableCode = value;}
		}
		
		public string getTableCode()
		{
			return tableCode;
		}
				
		public void setTableCode(string value)
		{
			tableCode = value;
		}

		private string tableE;

		public string TableE 
		{ 
			get { return tableE;}
			set { tableE = value;}
		}
		
		public string getTableE()
		{
			return tableE;
		}
				
		public void setTableE(string value)
		{
			tableE = value;
		}

		/// <summary>
		/// The timestamp defaults to DateTime.MinValue until it is set.
		/// </summary>
		private DateTime lastUpdTs;

		/// <summary>
		/// Because DateTime is a value type, LastUpdTs never returns null, so the only way to
		/// detect an unset timestamp is to compare it with DateTime.MinValue.
		/// </summary>
		public DateTime LastUpdTs 
		{ 
			get { return lastUpdTs;}
			set { lastUpdTs = value;}
		}
		
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		
		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
		}

		private string userId;
				
		public string UserId 
		{ 
			get { return userId;}
			set { userId = value;}
		}
		
		public string getUserId()
		{
			return userId;
		}
		
		public void setUserId(string value)
		{
			userId = value;
		}

		#endregion "Property set, get houtine"

		/// <summary>
		/// TblCode keeps its own field, separate from TableCode; setting one leaves the other
		/// unchanged.
		/// </summary>
		private string tblCode;

		public string TblCode 
		{ 
			get { return tblCode;}
			set { tblCode = value;}
		}
		
		public string getTblCode()
		{
			return tblCode;
		}
				
		public void setTblCode(string value)
		{
			tblCode = value;
		}
	}
}
