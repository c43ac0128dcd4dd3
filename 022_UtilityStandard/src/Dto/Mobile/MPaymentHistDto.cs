using System;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// Payment History Dto
    /// </summary>
    public class MPaymentHistDto
    {
        /// <summary>
        /// AccountNbr
        /// </summary>
        public int AccountNbr { get; set; }
        /// <summary>
        /// FleetNbr
        /// </summary>
        public string FleetNbr { get; set; }
        /// <summary>
        /// SuppNbr
        /// </summary>
        public string SuppNbr { get; set; }
        /// <summary>
        /// InvoiceNbr
        /// </summary>
        public int InvoiceNbr { get; set; }
        /// <summary>
        /// SuppType
        /// </summary>
        public string SuppType { get; set; }
        /// <summary>
        /// SuppTypeDesc
        /// </summary>
        public string SuppTypeDesc { get; set; }
        /// <summary>
        /// PaymentAmt
        /// </summary>
        public decimal PaymentAmt { get; set; }
        /// <summary>
        /// PaymentDt
        /// </summary>
        public DateTime PaymentDt { get; set; }
        /// <summary>
        /// AuthCd
        /// </summary>
        public string AuthCd { get; set; }
    }
}
