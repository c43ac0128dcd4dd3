/*
 * Holds one row of a code table: the table's name and code, its English and French text, and the
 * time and user of its last update. Each value can be reached two ways, through a property and
 * through a Java-style get/set method pair. Both ways read and write the same private field, so a
 * change made through one shows through the other. The class is marked serializable.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
	[Serializable()]
	public class CodeTableDto
	{

		/// <summary>
		/// Set to null explicitly; the other string fields are also null until assigned.
		/// </summary>
		private System.String tableName = null;
		public System.String TableName
		{
			set
			{
				tableName = value;
			}
			get
			{
				return tableName;
			}
		}

		private System.String tableCode;
		public System.String TableCode
		{
			set
			{
				tableCode = value;
			}
			get
			{
				return tableCode;
			}
		}

		private System.String tableE;
		public System.String TableE
		{
			set
			{
				tableE = value;
			}
			get
			{
				return tableE;
			}
		}

		/// <summary>
		/// Stays DateTime.MinValue until a value is assigned.
		/// </summary>
		private System.DateTime lastUpdTs;
		public System.DateTime LastUpdTs
		{
			set
			{
				lastUpdTs = value;
			}
			get
			{
				return lastUpdTs;
			}
		}

		private System.String userId;
		public System.String UserId
		{
			set
			{
				userId = value;
			}
			get
			{
				return userId;
			}
		}
		private System.String tableF;
		public System.String TableF
		{
			set
			{
				tableF = value;
			}
			get
			{
				return tableF;
			}
		}
		//GENERIC GETTERS AND SETTERS


		public System.String getTableName()
		{
			return tableName;
		}
		public void setTableName(System.String value)
		{
			tableName = value;
		}


		public System.String getTableCode()
		{
			return tableCode;
		}
		public void setTableCode(System.String value)
		{
			tableCode = value;
		}

		public System.String getTableE()
		{
			return tableE;
		}
		public void setTableE(System.String value)
		{
			tableE = value;
		}

		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void setLastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}

		public System.String getUserId()
		{
			return userId;
		}
		public void setUserId(System.String value)
		{
			userId = value;
		}

		public System.String getTableF()
		{
			return tableF;
		}
		public void setTableF(System.String value)
		{
			tableF = value;
		}
	}

}
