/*
 * Holds one credit amount and the start and end dates of its period as plain properties. Nothing
 * ties the dates to each other or to the amount.
 */
using System;

namespace com.welvidex.feecalc.busobj
{
    public class VehicleCredit
    {
        private decimal origCredit;
        /// <summary>
        /// A DateTime field that is never set reads as DateTime.MinValue, so that is what a credit
        /// with no period shows to callers.
        /// </summary>
        private DateTime crdtStartDt;
        private DateTime crdtEndDt;
        public VehicleCredit()
        {
        }

        public decimal OriginalCredit
        {
            get
            {
                return origCredit;
            }
            set
            {
                this.origCredit = value;
            }
        }

        public DateTime CrdtStartDt
        {
            get
            {
                return crdtStartDt;
            }
            set
            {
                this.crdtStartDt = value;
            }
        }

        public DateTime CrdtEndDt
        {
            get
            {
                return crdtEndDt;
            }
            set
            {
                this.crdtEndDt = value;
            }
        }

    }
}
