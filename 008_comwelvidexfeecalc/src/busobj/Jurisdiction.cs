/*
 * Holds one jurisdiction's settings: its name, a new and an old travel percentage, three unit
 * strings and whether it is the base jurisdiction. The only logic runs when the new percentage is
 * read, which is rounded to five decimal places. The old percentage is returned exactly as stored.
 */
using System;
using System.Text;

namespace com.welvidex.feecalc.busobj
{
	
	public class Jurisdiction
	{
		public Jurisdiction()
		{
		}

		private string jurisdiction;
		private double percentTravelNew;
		private double percentTravelOld;
		private string weightUOM;
		private string currencyUOM;
		private string mileageUOM;
		private bool baseJurisdiction;

		public string getCurrencyUOM()
		{
			return currencyUOM;
		}

		public void setCurrencyUOM(string currencyUOM)
		{
			this.currencyUOM = currencyUOM;
		}

		public string getJurisdiction()
		{
			return jurisdiction;
		}

		public void setJurisdiction(string jurisdiction)
		{
			this.jurisdiction = jurisdiction;
		}

		public string getMileageUOM()
		{
			return mileageUOM;
		}

		public void setMileageUOM(string mileageUOM)
		{
			this.mileageUOM = mileageUOM;
		}

		public double getPercentTravelNew()
		{
			// The rounding runs on every read rather than on store, so the field keeps the full
			// value and toString prints it unrounded.
			return roundPercentageTravel(percentTravelNew);
		}

		/// <summary>
		/// The float argument is widened to double, so 0.1f is stored as about 0.100000001490116;
		/// the rounding in getPercentTravelNew turns that back into 0.1.
		/// </summary>
		public void setPercentTravelNew(float percentTravel)
		{
			percentTravelNew = percentTravel;
		}

		public string getWeightUOM()
		{
			return weightUOM;
		}

		public void setWeightUOM(string weightUOM)
		{
			this.weightUOM = weightUOM;
		}

		public bool isBaseJurisdiction()
		{
			return baseJurisdiction;
		}

		public void setBaseJurisdiction(bool baseJurisdiction)
		{
			this.baseJurisdiction = baseJurisdiction;
		}

		public double getPercentTravelOld()
		{
			// No rounding is applied here, unlike getPercentTravelNew.
			return percentTravelOld;
		}

		public void setPercentTravelOld(double percentTravelOld)
		{
			this.percentTravelOld = percentTravelOld;
		}

		public double roundPercentageTravel(double r)
		{
			int sigDigits = 5;
			// Convert.ToDecimal keeps 15 significant digits, and the 5 is then a count of decimal
			// places rounded half away from zero: 0.123455 becomes 0.12346 and -0.123455 becomes
			// -0.12346. NaN or infinity makes Convert.ToDecimal throw OverflowException.
			decimal roundedMPerc = decimal.Round(Convert.ToDecimal(r), sigDigits, MidpointRounding.AwayFromZero);
			return Decimal.ToDouble(roundedMPerc);
		}

		public string toString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Jurisdiction=[Jurisdiction=");
			sb.Append(jurisdiction);
			sb.Append(", PercentTravelNew=");
			sb.Append(percentTravelNew);
			sb.Append(", PercentTravelOld=");
			sb.Append(percentTravelOld);
			sb.Append(", WeightUOM=");
			sb.Append(weightUOM);
			sb.Append(", CurrencyUOM=");
			sb.Append(currencyUOM);
			sb.Append(", MileageUOM=");
			sb.Append(mileageUOM);
			sb.Append(", BaseJurisdiction=");
			sb.Append(baseJurisdiction);
			sb.Append("]");
			return sb.ToString();
		}
	}
}
