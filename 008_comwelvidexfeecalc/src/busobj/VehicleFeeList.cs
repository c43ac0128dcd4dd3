/*
 * Keeps VehicleFeeRecord entries in a dictionary keyed by jurisdiction. Adding rejects a repeated
 * key, and a lookup returns null for an unknown one.
 */
using com.welvidex.feecalc.log;
using System.Collections.Generic;
namespace com.welvidex.feecalc.busobj
{
    public class VehicleFeeList
    {
        private Dictionary<string, VehicleFeeRecord> vehicleFeeMap = new Dictionary<string, VehicleFeeRecord>();

        public VehicleFeeList()
        {
        }

        /// <summary>
        /// Returns the live dictionary, so changes that callers make show up in this list.
        /// </summary>
        public Dictionary<string, VehicleFeeRecord> getVehicleFeeMap()
        {
            return vehicleFeeMap;
        }

        public void setVehicleFeeMap(Dictionary<string, VehicleFeeRecord> map)
        {
            vehicleFeeMap = map;
        }

        public void set(string jurisdiction, VehicleFeeRecord feeRecord)
        {
            // Dictionary.Add throws ArgumentException when the jurisdiction is already present, so
            // each jurisdiction can be set only once.
            vehicleFeeMap.Add(jurisdiction, feeRecord);
        }

        public VehicleFeeRecord get(string jurisdiction)
        {
            if (vehicleFeeMap.ContainsKey(jurisdiction))
            {
                return vehicleFeeMap[jurisdiction];
            }
            else
                return null;
        }

        public string toString()
        {
            string toString = "";
            // Dictionary does not override ToString, so this gives the dictionary's type name, not
            // its entries.
            toString = vehicleFeeMap.ToString();

            return toString;
        }
    }
}
