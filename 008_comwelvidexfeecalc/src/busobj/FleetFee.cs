using System.Text;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// Holds the fleet information for fee calculation for FleetInfo and FleetTransfer
	/// </summary>
	public class FleetFee
	{
		/// <summary>
		/// For transfers, oldFleet is the source and newFleet the target. Either may be null until
		/// set.
		/// </summary>
		private FleetBase oldFleet ;
		private FleetBase newFleet ;
		private string supplementType ;

		/// <summary>
		/// Constructs an empty FleetFee instance.
		/// </summary>
		public FleetFee()
		{
		}

		/// <summary>
		/// Returns the new Fleet information for this instance.
		/// </summary>
		/// <returns>The new Fleet information for this instance.</returns>
		public FleetBase getNewFleet()
		{
			return newFleet;
		}

		/// <summary>
		/// Returns the old Fleet information for this instance.
		/// </summary>
		/// <returns>The old Fleet information for this instance.</returns>
		public FleetBase getOldFleet()
		{
			return oldFleet;
		}

		/// <summary>
		/// Returns the SupplementType for this instance.
		/// </summary>
		/// <returns>The SupplementType for this instance.</returns>
		public string getSupplementType()
		{
			return supplementType;
		}

		/// <summary>
		/// Sets the newFleet for this instance.
		/// </summary>
		/// <parms> fleet is the newFleet.</parms>
		public void setNewFleet(FleetBase fleet)
		{
			newFleet = fleet;
		}

		/// <summary>
		/// Sets the oldFleet for this instance.
		/// </summary>
		/// <parms> fleet is the oldFleet.</parms>
		public void setOldFleet(FleetBase fleet)
		{
			oldFleet = fleet;
		}

		/// <summary>
		/// Sets the SupplementType for this instance.
		/// </summary>
		/// <parms> SiupplementType is the supplementType.</parms>
		public void setSupplementType(string SupplementTypestring)
		{
			supplementType = SupplementTypestring;
		}

		/// <summary>
		/// Returns a string representation of this class.
		/// </summary>
		/// <returns>A concatenation of the member fields.</returns>
		public string toString()
		{
			StringBuilder buf = new StringBuilder();
			buf.Append("FleetFee=[SupplementType=");
			buf.Append(supplementType);
			buf.Append("\nOldFleet=");
			// Append(object) calls ToString(), not the toString method, so toString is called
			// directly to produce the FleetBase field listing.
			buf.Append(oldFleet == null ? null : oldFleet.toString());
			buf.Append("\nNewFleet=");
			buf.Append(newFleet == null ? null : newFleet.toString());
			buf.Append("]");

			return buf.ToString() ;
		}
	}
}
