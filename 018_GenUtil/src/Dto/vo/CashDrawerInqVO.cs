/*
 * Extends MvCashDrDto with a reconciliation id and a reconcile date kept as text rather than
 * DateTime, so a date is stored in whatever format it is given.
 */
using GenUtil.Dto.Enterprise;
using System;

namespace GenUtil.Dto.vo
{
    public class CashDrawerInqVO : MvCashDrDto
    {
        private int reconId;
        private String reconcileDate;

        public int ReconId
        {
            get { return reconId; }
            set { reconId = value; }
        }

        public String ReconcileDate
        {
            get { return reconcileDate; }
            set { reconcileDate = value; }
        }
    }
}
