/*
 * Carries a fee request for one jurisdiction: the query, fleet fee, supplement type string,
 * Jurisdiction, vehicle fee list and weight group. Beyond counting and indexing the vehicle list
 * it has no logic. setVehicleFees must be called before numberOfVehicles or getVehicleFees(int),
 * since both read the list directly.
 */
using System.Collections.Generic;
using System.Text;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dto
{
	public class JurisFeeRequest
	{

		private FleetFee fleetFee;
		private Query query;
		private string supplementType;
		private Jurisdiction jurisdiction;
		private List<VehicleFee> vehicleFees;
		private WeightGroup weightGroup;

		public void setQuery(Query query)
		{
			this.query = query;
		}

		public void setJurisdiction(Jurisdiction jurisdiction)
		{
			this.jurisdiction = jurisdiction;
		}

		public Jurisdiction getJurisdiction()
		{
			return jurisdiction;
		}

		public Query getQuery()
		{
			return query;
		}

		/// <summary>
		/// This throws NullReferenceException until setVehicleFees has supplied a list.
		/// </summary>
		public int numberOfVehicles()
		{
			return vehicleFees.Count;
		}

		public List<VehicleFee> getVehicleFees()
		{
			return vehicleFees;
		}

		public void setVehicleFees(List<VehicleFee> list)
		{
			this.vehicleFees = list;
		}

		public void setFleetFee(FleetFee fleetFee)
		{
			this.fleetFee = fleetFee;
		}

		public FleetFee getFleetFee()
		{
			return fleetFee;
		}

		/// <summary>
		/// Overload that reads by position; an index outside 0 to Count-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public VehicleFee getVehicleFees(int i) {
			return vehicleFees[i];
		}

		public WeightGroup getWeightGroup()
		{
			return weightGroup;
		}

		public void setWeightGroup(WeightGroup weightGroup)
		{
			this.weightGroup = weightGroup;
		}

		public string getSupplementType()
		{
			return supplementType;
		}

		public void setSupplementType(string supplementType)
		{
			this.supplementType = supplementType;
		}

		/// <summary>
		/// The output starts with the same FleetFeeRequest label that FleetFeeRequest.toString
		/// uses, so log lines from the two types begin alike. Null fields add nothing after their
		/// labels.
		/// </summary>
		public string toString()
		{
			StringBuilder str = new StringBuilder();
			str.Append("FleetFeeRequest=[Query=");
			str.Append(query);
			str.Append(", \nFleetFee=");
			str.Append(fleetFee);
			str.Append(", \nJurisdiction=");
			str.Append(jurisdiction);
			str.Append(", \nSupplementType=");
			str.Append(supplementType);
			str.Append(", \nWeightGroup=");
			str.Append(weightGroup);
			str.Append(", \nVehicleFeeList=");
			str.Append(vehicleFees);
			str.Append("]");
			return str.ToString();
		}

	}
}
