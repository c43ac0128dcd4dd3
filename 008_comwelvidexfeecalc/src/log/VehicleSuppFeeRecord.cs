/*
 * Keeps, for logging, the vehicle ids and the administrative fees of one fee response as a map
 * from fee type to decimal amount. The data comes either from a response or straight from the
 * caller, and it is exposed as separate key and value collections. toString prints the query, the
 * id list and each map entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.log
{
    /// <summary>
    /// Log record of the supplemental (administrative) fees of vehicles.
    /// </summary>
    public class VehicleSuppFeeRecord : LogRecord
    {
        private static long serialVersionUID = -8809855281089241906L;

        private List<String> vehicleIds = new List<String>();

        private Dictionary<String, Decimal> adminFeeMap = new Dictionary<String, Decimal>();

        public VehicleSuppFeeRecord(VehicleFeeResponse vehicleFeeResponse)
        {
            q = vehicleFeeResponse.getQuery();
            vehicleIds = vehicleFeeResponse.getAllVehicleIds();
            adminFeeMap = vehicleFeeResponse.getAdminFeeMap();
        }
        /// <summary>
        /// Stores the three references as given; a null map makes getAdminFeeTypes and
        /// getAdminFeeValues throw.
        /// </summary>
        public VehicleSuppFeeRecord(Query query, List<String> vehicleIds, Dictionary<String, Decimal> map)
        {
            this.q = query;
            this.vehicleIds = vehicleIds;
            this.adminFeeMap = map;
        }

        public List<String> getVehicleIds()
        {
            return vehicleIds;
        }

        public void setVehicleIds(List<String> vehicleIds)
        {
            this.vehicleIds = vehicleIds;
        }

        /// <summary>
        /// Appends to the current list with no duplicate check.
        /// </summary>
        public void setVin(String vehicleId)
        {
            vehicleIds.Add(vehicleId);
        }

        /// <summary>
        /// Keys and Values are live views of the same dictionary and enumerate in matching order,
        /// so the nth type pairs with the nth value.
        /// </summary>
        public ICollection getAdminFeeTypes()
        {
            return adminFeeMap.Keys;
        }

        public ICollection getAdminFeeValues()
        {
            return adminFeeMap.Values;
        }

        public String toString()
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("VehicleSuppFeeRecord=[Query=");
            buffer.Append(q);
            buffer.Append(", vehicleIds=");
            // The list and dictionary print their contents.
            buffer.Append(vehicleIds == null ? null : "[" + String.Join(", ", vehicleIds) + "]");
            buffer.Append(", AdminFeeMap=");
            // Each entry prints in KeyValuePair form, so a type A with amount 5.00 appears as
            // "{[A, 5.00]}"; a null map appends nothing.
            buffer.Append(adminFeeMap == null ? null : "{" + String.Join(", ", adminFeeMap) + "}");
            buffer.Append("]");

            return buffer.ToString();
        }
    }
}
