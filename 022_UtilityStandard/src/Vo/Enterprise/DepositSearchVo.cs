/*
 * Carries deposit search criteria and results for one service location: a single business date, a
 * from/to date range, the location name and counts of open, held and reconciled cash drawers. Each
 * value is a private field behind a plain property.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
    public class DepositSearchVo
    {
        /// <summary>
        /// DateTime fields cannot be null, so an unset date reads as DateTime.MinValue, and callers
        /// cannot tell an omitted date from that value.
        /// </summary>
        private DateTime busDt;
        private DateTime busDtFrom;
        private DateTime busDtTo;
        private string serviceLoc;
        /// <summary>
        /// The counts start at 0, so an unset count looks the same as a location with no drawers in
        /// that state.
        /// </summary>
        private int noOfOpencashDrawers;
        private int noOfHoldcashDrawers;
        private int noOfReconcilecashDrawers;
        private string locName;

        public DateTime BusDt
        {
            get { return busDt; }
            set { busDt = value; }
        }
        public DateTime BusDtFrom
        {
            get { return busDtFrom; }
            set { busDtFrom = value; }
        }
        public DateTime BusDtTo
        {
            get { return busDtTo; }
            set { busDtTo = value; }
        }
        public string ServiceLoc
        {
            get { return serviceLoc; }
            set { serviceLoc = value; }
        }
        /// <summary>
        /// The public names read NooOf while the fields read noOf, so binding or serialization by
        /// property uses the NooOf spelling.
        /// </summary>
        public int NooOfOpencashDrawers
        {
            get { return noOfOpencashDrawers; }
            set { noOfOpencashDrawers = value; }
        }
        public int NooOfHoldcashDrawers
        {
            get { return noOfHoldcashDrawers; }
            set { noOfHoldcashDrawers = value; }
        }
        public int NooOfReconcilecashDrawers
        {
            get { return noOfReconcilecashDrawers; }
            set { noOfReconcilecashDrawers = value; }
        }
        public string LocName
        {
            get { return locName; }
            set { locName = value; }
        }
    }
}
