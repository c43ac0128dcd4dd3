/*
 * Plain data holder for identifiers, a fee and a money amount, a day count, dates and a user id,
 * each exposed through a get/set pair with no validation or derived values.
 */
using System;

namespace com.welvidex.feecalc.busobj
{
	public class LateInterestOrPenaltyRequest
	{
		private int can;
		private int fleetNbr;
		private int fleetYear;
		private int fleetMonth;
		private int supplement;
		private string vehId;
		/// <summary>
		/// The numeric fields start at zero until set, so zero is also what an unset value reads
		/// as.
		/// </summary>
		private int intAddDays;
		private double baseJurFee;
		private double intMoney;
		/// <summary>
		/// lastUpdDate has no initialiser and so also starts at DateTime.MinValue.
		/// </summary>
		private System.DateTime lastUpdDate;
		private string userId;
		/// <summary>
		/// Both range dates begin at DateTime.MinValue, the same value an unset DateTime holds, so
		/// MinValue is what to test for when a date was never set.
		/// </summary>
		private System.DateTime startDt = System.DateTime.MinValue;
		private System.DateTime endDt = System.DateTime.MinValue;
		public System.DateTime getEndDt()
		{
			return endDt;
		}
		public void setEndDt(System.DateTime endDt)
		{
			this.endDt = endDt;
		}
		public System.DateTime getStartDt()
		{
			return startDt;
		}
		public void setStartDt(System.DateTime startDt)
		{
			this.startDt = startDt;
		}

		public double getBaseJurFee()
		{
			return this.baseJurFee;
		}

		public int getCan()
		{
			return this.can;
		}

		public int getFleetMonth()
		{
			return this.fleetMonth;
		}

		public int getFleetNbr()
		{
			return this.fleetNbr;
		}

		public int getFleetYear()
		{
			return this.fleetYear;
		}

		public int getIntAddDays()
		{
			return this.intAddDays;
		}

		public double getIntMoney()
		{
			return this.intMoney;
		}

		public System.DateTime getLastUpdDate()
		{
			return this.lastUpdDate;
		}

		public int getSupplement()
		{
			return this.supplement;
		}

		public string getUserId()
		{
			return this.userId;
		}

		public string getVehId()
		{
			return this.vehId;
		}

		/// <summary>
		/// Setters store the value as given with no range check; negative amounts and day counts
		/// are accepted.
		/// </summary>
		public void setBaseJurFee(double d)
		{
			this.baseJurFee = d;
		}

		public void setCan(int i)
		{
			this.can = i;
		}

		public void setFleetMonth(int i)
		{
			this.fleetMonth = i;
		}

		public void setFleetNbr(int i)
		{
			this.fleetNbr = i;
		}

		public void setFleetYear(int i)
		{
			this.fleetYear = i;
		}

		public void setIntAddDays(int i)
		{
			this.intAddDays = i;
		}

		public void setIntMoney(double d)
		{
			this.intMoney = d;
		}

		public void setLastUpdDate(System.DateTime date)
		{
			this.lastUpdDate = date;
		}

		public void setSupplement(int i)
		{
			this.supplement = i;
		}

		/// <summary>
		/// Null is accepted and returned unchanged by getUserId.
		/// </summary>
		public void setUserId(string UserIdstring)
		{
			this.userId = UserIdstring;
		}

		public void setVehId(string VehIdstring)
		{
			this.vehId = VehIdstring;
		}
	}
}
