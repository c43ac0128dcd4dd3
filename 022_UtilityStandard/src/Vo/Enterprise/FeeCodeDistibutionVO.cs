/*
 * Holds integer identifiers, decimal amounts and two strings as a plain data holder. Every
 * property reads or writes its backing field directly. No property validates input, derives a
 * value or links one field to another.
 */
namespace Utility.Standard.Vo.Enterprise {
    public class FeeCodeDistibutionVO {
        /// <summary>
        /// Integer fields start at 0 when never set, so an unset identifier looks the same as a
        /// real 0.
        /// </summary>
        private int cartId;
        private int cashDrawId;
        private int finTransId;
        /// <summary>
        /// Amounts use decimal, so base-10 values such as 0.10 are stored exactly rather than
        /// rounded as binary floating point.
        /// </summary>
        private decimal srvcFeeAmt;
        private decimal toTalAmount;
        /// <summary>
        /// String fields start as null, and any string, including an empty one, is kept unchanged.
        /// </summary>
        private string feeCode;
        private string glCd;
        private decimal reconcileAdjustAmount;
        private decimal depositAdjustAmount;
        private int can;
        private int payRefId;

        public int CartId {
            get {
                return this.cartId;
            }

            set {
                this.cartId = value;
            }
        }

        public int CashDrawId {
            get {
                return this.cashDrawId;
            }

            set {
                this.cashDrawId = value;
            }
        }

        public int FinTransId {
            get {
                return this.finTransId;
            }

            set {
                this.finTransId = value;
            }
        }

        public decimal SrvcFeeAmt {
            get {
                return this.srvcFeeAmt;
            }

            set {
                this.srvcFeeAmt = value;
            }
        }

        /// <summary>
        /// This total is stored on its own. Nothing here computes it from SrvcFeeAmt or the
        /// adjustment amounts, so any relation between them depends on the code that sets them.
        /// </summary>
        public decimal ToTalAmount {
            get {
                return this.toTalAmount;
            }

            set {
                this.toTalAmount = value;
            }
        }

        public string FeeCode {
            get {
                return this.feeCode;
            }

            set {
                this.feeCode = value;
            }
        }

        public string GlCd {
            get {
                return this.glCd;
            }

            set {
                this.glCd = value;
            }
        }

        /// <summary>
        /// Negative and positive values are both accepted; no sign or range rule is enforced.
        /// </summary>
        public decimal ReconcileAdjustAmount {
            get {
                return this.reconcileAdjustAmount;
            }

            set {
                this.reconcileAdjustAmount = value;
            }
        }

        public decimal DepositAdjustAmount {
            get {
                return this.depositAdjustAmount;
            }

            set {
                this.depositAdjustAmount = value;
            }
        }

        public int Can {
            get {
                return this.can;
            }

            set {
                this.can = value;
            }
        }

        /// <summary>
        /// Like the other identifiers, this value is not checked against CartId, FinTransId or any
        /// other field.
        /// </summary>
        public int PayRefId {
            get {
                return this.payRefId;
            }

            set {
                this.payRefId = value;
            }
        }
    }
}
