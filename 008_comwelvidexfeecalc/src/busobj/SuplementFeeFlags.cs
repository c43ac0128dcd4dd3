/*
 * Holds seven independent string flags, each with a get/set pair. Nothing is validated,
 * interpreted or defaulted, so every flag reads as null until it is set.
 */
namespace com.welvidex.feecalc.busobj
{
	public class SuplementFeeFlags
	{

		/// <summary>
		/// The strings are stored exactly as given; what their values mean is left to the code that
		/// reads them.
		/// </summary>
		private string cabCardOverF;
		private string shipingOverF;
		private string duesFeeOverF;
		private string nonUseOverF;
		private string penaltyOverF;
		private string distFeeOverF;
		private string repFeeOverF;

		/// <summary>
		/// Leaves all seven flags null.
		/// </summary>
		public SuplementFeeFlags()
		{
		}

		public string getCabCardOverF()
		{
			return this.cabCardOverF;
		}

		public string getDistFeeOverF()
		{
			return this.distFeeOverF;
		}

		public string getDuesFeeOverF()
		{
			return this.duesFeeOverF;
		}

		public string getNonUseOverF()
		{
			return this.nonUseOverF;
		}

		public string getPenaltyOverF()
		{
			return this.penaltyOverF;
		}

		public string getRepFeeOverF()
		{
			return this.repFeeOverF;
		}

		public string getShipingOverF()
		{
			return this.shipingOverF;
		}

		/// <summary>
		/// Each setter accepts null or empty text and replaces any earlier value.
		/// </summary>
		public void setCabCardOverF(string CabCardOverFstring)
		{
			this.cabCardOverF = CabCardOverFstring;
		}

		public void setDistFeeOverF(string DistFeeOverFstring)
		{
			this.distFeeOverF = DistFeeOverFstring;
		}

		public void setDuesFeeOverF(string DuesFeeOverFstring)
		{
			this.duesFeeOverF = DuesFeeOverFstring;
		}

		public void setNonUseOverF(string NonUseOverFstring)
		{
			this.nonUseOverF = NonUseOverFstring;
		}

		public void setPenaltyOverF(string PenaltyOverFstring)
		{
			this.penaltyOverF = PenaltyOverFstring;
		}

		public void setRepFeeOverF(string RepFeeOverFstring)
		{
			this.repFeeOverF = RepFeeOverFstring;
		}

		public void setShipingOverF(string ShipingOverFstring)
		{
			this.shipingOverF = ShipingOverFstring;
		}
	}
}
