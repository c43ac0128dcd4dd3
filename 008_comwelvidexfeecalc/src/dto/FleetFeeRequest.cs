/*
 * Carries one fleet-level fee request: the Query, fleet fee, jurisdiction fee, weight group and
 * vehicle fee list, each filled in through its setter. getJurisdiction and getQueryId read from
 * the stored Query, so setQuery must be called before either of them. getJurisdiction also draws
 * travel percentages from the stored JurisdictionFee when one is present.
 */
using System.Collections.Generic;
using System.Text;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dto
{
	public class FleetFeeRequest
	{

		private Query query;
		private FleetFee fleetFee;
		private JurisdictionFee jurisdictionFee;
		private WeightGroup weightGroup;
		private List<VehicleFee> vehicleFeeList;

		public FleetFee getFleetFee()
		{
			return fleetFee;
		}

		public void setFleetFee(FleetFee fleetFee)
		{
			this.fleetFee = fleetFee;
		}

		public JurisdictionFee getJurisdictionFee()
		{
			return jurisdictionFee;
		}

		public void setJurisdictionFee(JurisdictionFee jurisdictionFee)
		{
			this.jurisdictionFee = jurisdictionFee;
		}

		/// <summary>
		/// This throws NullReferenceException if setQuery has not supplied a Query.
		/// </summary>
		public string getQueryId()
		{
			return query.getQueryId();
		}

		public List<VehicleFee> getVehicleFeeList()
		{
			return vehicleFeeList;
		}

		public void setVehicleFeeList(List<VehicleFee> vehicleFeeList)
		{
			this.vehicleFeeList = vehicleFeeList;
		}

		public WeightGroup getWeightGroup()
		{
			return weightGroup;
		}

		public void setWeightGroup(WeightGroup weightGroup)
		{
			this.weightGroup = weightGroup;
		}

		/// <summary>
		/// Builds a new Jurisdiction on every call. The new and old travel percentages are copied
		/// only when jurisdictionFee and that side of it are non-null; otherwise they keep the
		/// Jurisdiction defaults. The base flag is an exact Equals match against the query's base
		/// jurisdiction, so query and its base jurisdiction must not be null.
		/// </summary>
		public Jurisdiction getJurisdiction(string jurisdiction)
		{
			Jurisdiction newJurisdiction = new Jurisdiction();
			newJurisdiction.setJurisdiction(jurisdiction);
			if (jurisdictionFee != null && jurisdictionFee.getNewJurisdiction() != null)
			{
				newJurisdiction.setPercentTravelNew(jurisdictionFee.getNewJurisdiction().getMileagePercentage(jurisdiction));
			}
			if (jurisdictionFee != null && jurisdictionFee.getOldJurisdiction() != null)
			{
				newJurisdiction.setPercentTravelOld(jurisdictionFee.getOldJurisdiction().getMileagePercentage(jurisdiction));
			}

			newJurisdiction.setBaseJurisdiction(query.getBaseJurisdiction().Equals(jurisdiction));

			return newJurisdiction;
		}

		public Query getQuery()
		{
			return query;
		}

		public void setQuery(Query query)
		{
			this.query = query;
		}

		/// <summary>
		/// Each field goes through StringBuilder.Append(object), so the text depends on each type's
		/// ToString, and a null field adds nothing after its label.
		/// </summary>
		public string toString()
		{
			StringBuilder str = new StringBuilder();
			str.Append("FleetFeeRequest=[Query=");
			str.Append(query);
			str.Append(", \nFleetFee=");
			str.Append(fleetFee);
			str.Append(", \nJurisdictionFee=");
			str.Append(jurisdictionFee);
			str.Append(", \nWeightGroup=");
			str.Append(weightGroup);
			str.Append(", \nVehicleFeeList=");
			str.Append(vehicleFeeList);
			str.Append("]");
			return str.ToString();
		}

	}
}
