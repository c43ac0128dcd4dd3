/*
 * Carries account, invoice, payment, credit, escrow, cart and permit values for one ledger summary
 * as plain mutable properties with no behaviour. Some properties wrap a private field and others
 * are auto-implemented, but every getter and setter passes the value through unchanged, so no
 * range, null or format check happens here. Nothing requires an order of assignment. A property
 * that is never set keeps its type's default, and callers must tell that default apart from real
 * data themselves.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class LedgerSummaryDtoVO
    {
        private int accountNbr;
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        /// <summary>
        /// A DateTime that is never assigned stays DateTime.MinValue, not null, so callers cannot
        /// tell an absent timestamp from one that was set to that value.
        /// </summary>
        private DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        private short fltExpCcyy;
        public short FltExpCcyy
        {
            get { return fltExpCcyy; }
            set { fltExpCcyy = value; }
        }

        /// <summary>
        /// The backing field fltExpMm is declared further down the class; member order does not
        /// matter in C#, so this property behaves like the other wrapped properties.
        /// </summary>
        public short FltExpMm
        {
            get { return fltExpMm; }
            set { fltExpMm = value; }
        }
        private short fltNbr;
        public short FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }

        /// <summary>
        /// These auto-implemented shorts and int default to 0 when unset, so zero is also what an
        /// unfilled value looks like.
        /// </summary>
        public short LicExpCcyy { get; set; }
        public short LicExpMm { get; set; }
        public int LicNbr { get; set; }


        private short fltExpMm;
        private string lastUpdUserid;
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        private short suppNbr;
        public short SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }
        private string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        private int invoiceNbr;
        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { invoiceNbr = value; }
        }
        private DateTime paymentD;
        public DateTime PaymentD
        {
            get { return paymentD; }
            set { paymentD = value; }
        }
        private string supType;
        public string SupType
        {
            get { return supType; }
            set { supType = value; }
        }
        private int finTrans;
        public int FinTrans
        {
            get { return finTrans; }
            set { finTrans = value; }
        }
        /// <summary>
        /// Current and previous credit amounts are stored separately as decimals; nothing here
        /// derives one from the other or from PayAmount.
        /// </summary>
        private decimal crAmountCurrent;
        public decimal CrAmountCurrent
        {
            get { return crAmountCurrent; }
            set { crAmountCurrent = value; }
        }
        private decimal crAmountPrevious;
        public decimal CrAmountPrevious
        {
            get { return crAmountPrevious; }
            set { crAmountPrevious = value; }
        }
        private string escrowStatus;
        public string EscrowStatus
        {
            get { return escrowStatus; }
            set { escrowStatus = value; }
        }
        private string payType;
        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }
        private string payStatInd;
        public string PayStatInd
        {
            get { return payStatInd; }
            set { payStatInd = value; }
        }
        private string authCode;
        public string AuthCode
        {
            get { return authCode; }
            set { authCode = value; }
        }
        private decimal payAmount;
        public decimal PayAmount
        {
            get { return payAmount; }
            set { payAmount = value; }
        }
        private string suppStatus;
        public string SuppStatus
        {
            get { return suppStatus; }
            set { suppStatus = value; }
        }
        private string buCode;
        public string BuCode
        {
            get { return buCode; }
            set { buCode = value; }
        }
        private string carrierName;
        public string CarrierName
        {
            get { return carrierName; }
            set { carrierName = value; }
        }
        private int cartId;
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }
        /// <summary>
        /// From here on, properties are auto-implemented. Several are named in lower or mixed case,
        /// and any serializer or binder keyed on property names sees them exactly as written.
        /// </summary>
        public decimal InvoiceAmtDueUsd { get; set; }
        public string ProgramArea { get; set; }
        public string Description { get; set; }
        public int WebPayUid { get; set; }
        public string token { get; set; }
        public string webPayStat { get; set; }
        public string preferedLocation { get; set; }
        public string permittype { get; set; }
        public string Permitno { get; set; }

        /// <summary>
        /// SessionNbr, like the other int values, reads 0 when it was never assigned.
        /// </summary>
        public int SessionNbr { get; set; }

    }
}
