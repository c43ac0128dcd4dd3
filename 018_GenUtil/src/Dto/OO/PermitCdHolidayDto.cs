/*
 * Plain holder for one holiday entry: a jurisdiction code, the holiday and effective dates, a
 * type, a description and create/update stamps, each reachable through a property and a get/set
 * method pair. Nothing is checked or converted. An unset DateTime holds DateTime.MinValue and an
 * unset string holds null.
 */
using System;

namespace GenUtil.Dto.OO
{
	public class PermitCdHolidayDto
	{
		/// <summary>
		/// jUr backs both the Jur property and getJur/setJur.
		/// </summary>
		private string jUr;
		private DateTime holidayDt;
		private DateTime effDt;
		private string holidayType;
		private string holidayDesc;
		private DateTime createTs;
		private string createUserId;
		private DateTime lastUpdTs;
		private string lastUpdUserId;



		public DateTime EffDt
		{
			get
			{
				return this.effDt;
			}
			set
			{
				this.effDt = value;
			}
		}

		public DateTime getEffDt()
		{
			return this.effDt;
		}

		/// <summary>
		/// Each set method in this class writes through its property rather than the field, so
		/// logic put into a property setter also runs for these calls. The get methods read the
		/// fields directly and would bypass any logic put into a property getter.
		/// </summary>
		public void setEffDt(DateTime effDt)
		{
			this.EffDt = effDt;
		}

		public string HolidayDesc
		{
			get
			{
				return this.holidayDesc;
			}
			set
			{
				this.holidayDesc = value;
			}
		}

		public string getHolidayDesc()
		{
			return this.holidayDesc;
		}

		public void setHolidayDesc(string HolidayDesc)
		{
			this.holidayDesc = HolidayDesc;
		}

		public DateTime HolidayDt
		{
			get
			{
				return this.holidayDt;
			}
			set
			{
				this.holidayDt = value;
			}
		}

		public DateTime getHolidayDt()
		{
			return this.holidayDt;
		}

		public void setHolidayDt(DateTime holidayDt)
		{
			this.HolidayDt = holidayDt;
		}

		public string Jur
		{
			get
			{
				return this.jUr;
			}
			set
			{
				this.jUr = value;
			}
		}

		public string getJur()
		{
			return this.jUr;
		}

		public void setJur(string jUr)
		{
			this.Jur = jUr;
		}

		public DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}

		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}

		public void setLastUpdTs(DateTime lastUpdTs)
		{
			this.LastUpdTs = lastUpdTs;
		}

		public string HolidayType
		{
			get
			{
				return this.holidayType;
			}
			set
			{
				this.holidayType = value;
			}
		}

		public string getHolidayType()
		{
			return this.holidayType;
		}

		public void setHolidayType(string holidayTpe)
		{
			this.HolidayType = holidayTpe;
		}

		public DateTime CreateTs
		{
			get
			{
				return this.createTs;
			}
			set
			{
				this.createTs = value;
			}
		}

		public DateTime getCreateTs()
		{
			return this.createTs;
		}

		public void setCreateTs(DateTime createTs)
		{
			this.CreateTs = createTs;
		}

		public string CreateUserId
		{
			get
			{
				return this.createUserId;
			}
			set
			{
				this.createUserId = value;
			}
		}

		public string getCreateUserId()
		{
			return this.createUserId;
		}

		public void setCreateUserId(string createUserId)
		{
			this.CreateUserId = createUserId;
		}

		public string LastUpdUserId
		{
			get
			{
				return this.lastUpdUserId;
			}
			set
			{
				this.lastUpdUserId = value;
			}
		}

		public string getLastUpdUserId()
		{
			return this.lastUpdUserId;
		}

		public void setLastUpdUserId(string lastUpdUuserId)
		{
			this.LastUpdUserId = lastUpdUuserId;
		}

	}
}
