/*
 * Extends MvCashDrDto with a reconciliation id, a reconcile date held as a string, and
 * business-day start and end timestamps.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{ 
        public class CashDrawerInqVO : MvCashDrDto
        {
            private int reconId;
            public int ReconId { get => reconId; set => reconId = value; }

            private string reconcileDate;

            public string ReconcileDate { get => reconcileDate; set => reconcileDate = value; }
            /// <summary>
            /// Non-nullable DateTime, so an unset start or end timestamp reads as DateTime.MinValue
            /// rather than null.
            /// </summary>
            private DateTime busdateStartTs;
            public DateTime BusdateStartTs
            {
                get { return busdateStartTs; }
                set { busdateStartTs = value; }
            }
            private DateTime busdateEndTs;
            public DateTime BusdateEndTs
            {
                get { return busdateEndTs; }
                set { busdateEndTs = value; }
            }
        }
}
