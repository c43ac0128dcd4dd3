/*
 * Carries a set of lookup values as a serializable object: a date range, a jurisdiction string and
 * the account, fleet, expiry, supplement and vehicle numbers. Each value sits in a private field
 * and is reached through a public property whose getter and setter only read or write that field,
 * with no checking of ranges or of from-before-to order.
 */
using System;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    [Serializable]
    public class Query
    {
        /// <summary>
        /// Fields left unset keep the type defaults: DateTime.MinValue for the dates and zero for
        /// the numbers.
        /// </summary>
        DateTime fromDate;
        /// <summary>
        /// The only reference field, so Juris reads null until a value is assigned.
        /// </summary>
        String juris = null;
        DateTime toDate;
        int accountNo;
        Int16 fleetNo;
        Int16 fleetExpYear;
        Int16 fleetExpMonth;
        Int16 supNo;
        int vehId;

        /// <summary>
        /// Sets only the date range; every other value keeps its default until a property setter is
        /// called.
        /// </summary>
        public Query(DateTime fromDt, DateTime toDt)
        {
            this.fromDate = fromDt;
            this.toDate = toDt;
        }

        public Query()
        {
        }

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }
            set
            {
                fromDate = value;
            }
        }
        public String Juris
        {
            get
            {
                return juris;
            }
            set
            {
                juris = value;
            }
        }
        public DateTime ToDate
        {
            get
            {
                return toDate;
            }
            set
            {
                toDate = value;
            }
        }
        public int AccountNo
        {
            get
            {
                return accountNo;
            }
            set
            {
                accountNo = value;
            }
        }
        public Int16 FleetExpMonth
        {
            get
            {
                return fleetExpMonth;
            }
            set
            {
                fleetExpMonth = value;
            }
        }
        public Int16 FleetExpYear
        {
            get
            {
                return fleetExpYear;
            }
            set
            {
                fleetExpYear = value;
            }
        }

        public Int16 FleetNo
        {
            get
            {
                return fleetNo;
            }
            set
            {
                fleetNo = value;
            }
        }
        public Int16 SupNo
        {
            get
            {
                return supNo;
            }
            set
            {
                supNo = value;
            }
        }
        public int VehId
        {
            get
            {
                return vehId;
            }
            set
            {
                vehId = value;
            }
        }
    }
}
