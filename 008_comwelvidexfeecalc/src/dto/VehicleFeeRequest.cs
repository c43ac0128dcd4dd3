/*
 * Bundles the objects for one vehicle fee calculation: a Query, a FleetFee, a VehicleFee, a
 * Jurisdiction and a WeightGroup, plus a supplement type string and a string exposed as CredType.
 * Callers fill it through the set methods and read it back through the get methods. Only
 * isBaseJurisdiction does more, passing the question on to the stored Jurisdiction.
 */
using com.welvidex.feecalc.busobj;
using System;
using System.Text;

namespace com.welvidex.feecalc.dto
{
    public class VehicleFeeRequest
    {
        private Query query;
        private string supplementType;
        private FleetFee fleetFee;
        private VehicleFee vehicleFee;
        private Jurisdiction jurisdiction;
        private WeightGroup weightGroup;
        private string crdTypes;

        public void setQuery(Query query)
        {
            this.query = query;
        }

        public void setJurisdiction(Jurisdiction jurisdiction)
        {
            this.jurisdiction = jurisdiction;
        }

        public void setVehicleFee(VehicleFee vehicleFee)
        {
            this.vehicleFee = vehicleFee;
        }

        /// <summary>
        /// setJurisdiction must have been called with a non-null value first; otherwise this call
        /// throws NullReferenceException.
        /// </summary>
        public bool isBaseJurisdiction()
        {
            return this.jurisdiction.isBaseJurisdiction();
        }

        public Query getQuery()
        {
            return query;
        }

        public void setFleetFee(FleetFee fleetFee)
        {
            this.fleetFee = fleetFee;
        }

        public FleetFee getFleetFee()
        {
            return fleetFee;
        }

        public Jurisdiction getJurisdiction()
        {
            return jurisdiction;
        }

        public VehicleFee getVehicleFee()
        {
            return vehicleFee;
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
            return this.supplementType;
        }

        public void setSupplementType(string supplementType)
        {
            this.supplementType = supplementType;
        }

        /// <summary>
        /// Unlike the other members, exposed as a C# property instead of get/set methods, backed by
        /// crdTypes.
        /// </summary>
        public String CredType
        {
            get { return crdTypes; }
            set { crdTypes = value; }
        }

        /// <summary>
        /// Not an override of Object.ToString. Each Append of an object calls that object's
        /// ToString, and a null reference appends nothing.
        /// </summary>
        public String toString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("VehicleFeeRequest=[Query=");
            buf.Append(query);
            buf.Append(", SupplementType=");
            buf.Append(supplementType);
            // The "\n" breaks put FleetFee, VehicleFee and Jurisdiction on their own lines, while
            // WeightGroup stays on the Jurisdiction line.
            buf.Append(", \nFleetFee=");
            buf.Append(fleetFee);
            buf.Append(", \nVehicleFee=");
            buf.Append(vehicleFee);
            buf.Append(", \nJurisdiction=");
            buf.Append(jurisdiction);
            buf.Append(", WeightGroup=");
            buf.Append(weightGroup);
            buf.Append("]");

            return buf.ToString();
        }
    }
}
