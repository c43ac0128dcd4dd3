/*
 * Carries the values of one RMS request as private fields behind properties with no logic: a mode,
 * payment and deposit dates, account, fleet, cart, office, transaction and scan numbers, and a
 * user id.
 */
using System;

namespace Utility.Standard.Dto.Rms
{
    public class RMSRequestDto
    {
        private String mode;
        private DateTime paymentDate;
        private int accountNo;
        private short fleetNo;
        /// <summary>
        /// Fleet expiry month and year are short, so values outside the short range cannot be
        /// stored.
        /// </summary>
        private short fleetExpMn;
        private short fleetExpYr;
        private int suppNo;
        private int cartId;
        private int financialTransId;
        private int officeId;
        private String userId;
        private DateTime depositDt;
        private int scanNo;

        public string Mode { get => mode; set => mode = value; }
        public DateTime PaymentDate { get => paymentDate; set => paymentDate = value; }
        public int AccountNo { get => accountNo; set => accountNo = value; }
        public short FleetNo { get => fleetNo; set => fleetNo = value; }
        public short FleetExpMn { get => fleetExpMn; set => fleetExpMn = value; }
        public short FleetExpYr { get => fleetExpYr; set => fleetExpYr = value; }
        public int SuppNo { get => suppNo; set => suppNo = value; }
        public int CartId { get => cartId; set => cartId = value; }
        /// <summary>
        /// Callers reach financialTransId through FinacialTransId and scanNo through SacnNo; the
        /// property names, not the field names, are the public members.
        /// </summary>
        public int FinacialTransId { get => financialTransId; set => financialTransId = value; }
        public int OfficeId { get => officeId; set => officeId = value; }
        public string UserId { get => userId; set => userId = value; }
        public DateTime DepositDt { get => depositDt; set => depositDt = value; }
        public int SacnNo { get => scanNo; set => scanNo = value; }
    }
}
