using System;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// One instance describes one interest period: a rate that applies between a start date and an
	/// end date.
	/// </summary>
	public class InterestReateObj
	{
		/// <summary>
		/// Both dates start at DateTime.MinValue, which marks them as not yet set.
		/// </summary>
		private DateTime IntStartDate = DateTime.MinValue;
		private DateTime IntEndDate = DateTime.MinValue;
		private double interestRate;

		public InterestReateObj()
		{
		}

		public DateTime getIntEndDate()
		{
			return IntEndDate;
		}
		public double getInterestRate()
		{
			return interestRate;
		}
		/// <summary>
		/// Returns the interest start date.
		/// </summary>
		public DateTime getIntStartDate()
		{
			return IntStartDate;
		}
		public void setIntEndDate(DateTime date)
		{
			IntEndDate = date;
		}
		public void setInterestRate(double d)
		{
			// The rate is stored as given, with no range check and no fixed scale.
			interestRate = d;
		}
		/// <summary>
		/// Sets the intStartDate.
		/// </summary>
		/// <param name="date">The intStartDate to set</param>
		public void setIntStartDate(DateTime date)
		{
			IntStartDate = date;
		}

	}
}
