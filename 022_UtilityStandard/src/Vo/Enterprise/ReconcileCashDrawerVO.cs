/*
 * Holds one cash drawer's reconciliation data: drawer and reconciliation ids, location and status,
 * float amounts at start and end, system and per-method totals, audit stamps, and the payments
 * behind them. It is a plain property bag with no calculations, so no total here is derived from
 * the others or from PaymentList. Callers fill and read each value themselves. Several amounts
 * come in pairs, with a Usd or Us counterpart kept as a separate decimal.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// Marks the type for runtime serialization of its private fields, so the DepositCashDrawerVO
    /// elements held in PaymentList must be serializable too. No JsonProperty attributes appear, so
    /// Json.NET uses the public property names as they stand.
    /// </summary>
    [Serializable()]
    public class ReconcileCashDrawerVO
    {
        private int cashDrId;

        public int CashDrId
        {
            get { return cashDrId; }
            set { cashDrId = value; }
        }

        private int reconcileId;

        public int ReconcileId
        {
            get { return reconcileId; }
            set { reconcileId = value; }
        }

        private string locId;

        public string LocId
        {
            get { return locId; }
            set { locId = value; }
        }

        private string drStat;

        public string DrStat
        {
            get { return drStat; }
            set { drStat = value; }
        }

        /// <summary>
        /// The start, end, system-total, payment-received and credit amounts and their Usd or Us
        /// partners are independent decimals. Nothing here converts one into the other, so each
        /// must be set separately.
        /// </summary>
        private decimal startFlAmt;

        public decimal StartFlAmt
        {
            get { return startFlAmt; }
            set { startFlAmt = value; }
        }

        private decimal startFlAmtUsd;

        public decimal StartFlAmtUsd
        {
            get { return startFlAmtUsd; }
            set { startFlAmtUsd = value; }
        }

        private decimal endFlAmt;

        public decimal EndFlAmt
        {
            get { return endFlAmt; }
            set { endFlAmt = value; }
        }

        private decimal endFlAmtUsd;

        public decimal EndFlAmtUsd
        {
            get { return endFlAmtUsd; }
            set { endFlAmtUsd = value; }
        }


        private string userId;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until set, as do CreateTs and LastUpdTs.
        /// </summary>
        private DateTime reconDt;

        public DateTime ReconDt
        {
            get { return reconDt; }
            set { reconDt = value; }
        }

        private decimal totSysAmtUsd;

        public decimal TotSysAmtUsd
        {
            get { return totSysAmtUsd; }
            set { totSysAmtUsd = value; }
        }

        private decimal totSysAmt;

        public decimal TotSysAmt
        {
            get { return totSysAmt; }
            set { totSysAmt = value; }
        }

        private decimal cashAmt;

        public decimal CashAmt
        {
            get { return cashAmt; }
            set { cashAmt = value; }
        }

        private decimal checkAmt;

        public decimal CheckAmt
        {
            get { return checkAmt; }
            set { checkAmt = value; }
        }

        private decimal otherAmt;

        public decimal OtherAmt
        {
            get { return otherAmt; }
            set { otherAmt = value; }
        }

        private decimal ackAmt;

        public decimal AckAmt
        {
            get { return ackAmt; }
            set { ackAmt = value; }
        }

        private decimal creditAmt;

        public decimal CreditAmt
        {
            get { return creditAmt; }
            set { creditAmt = value; }
        }

        /// <summary>
        /// Ends in Us rather than Usd, unlike the other paired amounts, and serializers see the
        /// property name exactly as written.
        /// </summary>
        private decimal creditAmtUs;

        public decimal CreditAmtUs
        {
            get { return creditAmtUs; }
            set { creditAmtUs = value; }
        }

        private string payType;

        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        /// <summary>
        /// Defaults to false; nothing in this class sets it.
        /// </summary>
        private bool selectedFlag;

        public bool SelectedFlag
        {
            get { return selectedFlag; }
            set { selectedFlag = value; }
        }

        private decimal payRecAmt;

        public decimal PayRecAmt
        {
            get { return payRecAmt; }
            set { payRecAmt = value; }
        }

        private decimal payRecAmtUsd;

        public decimal PayRecAmtUsd
        {
            get { return payRecAmtUsd; }
            set { payRecAmtUsd = value; }
        }
        private int depId;

        public int DepId
        {
            get { return depId; }
            set { depId = value; }
        }

        private string workstationId;

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        private DateTime createTs;

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }


        private string createUserid;

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }


        private DateTime lastUpdTs;

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }


        private string lastUpdUserid;

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }


        private string bankCode;

        public string BankCode
        {
            get { return bankCode; }
            set { bankCode = value; }
        }

        /// <summary>
        /// Null until assigned, because the constructor creates no list, so callers must check for
        /// null before iterating.
        /// </summary>
        private List<DepositCashDrawerVO> paymentList;

        public List<DepositCashDrawerVO> PaymentList
        {
            get { return paymentList; }
            set { paymentList = value; }
        }

        /// <summary>
        /// Leaves every field at its default: null strings and list, zero ids and amounts, a false
        /// flag and DateTime.MinValue dates.
        /// </summary>
        public ReconcileCashDrawerVO()
        { }
    }
}
