/*
 * Holds one service-transaction fee line of an invoice together with an override of its amount:
 * invoice and service-transaction ids, fee type, transaction type, GL code and its description,
 * the original fee amount, the override amount, AdjDiffAmt and two override flags. Every property
 * is a plain get/set over a private field, with no validation and no derived logic. Any relation
 * between the amounts or flags is kept by the code that fills the object. InvoiceReportVO carries
 * a list of these.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public class FeeOverrideVO{

        private string invId;
        private int srvcTransId;
        private string srvcTransFeeType;
        private string transType;
        private string srvcTransGlCode;
        private string glCodeDesc;
        /// <summary>
        /// Decimal rather than double, so currency amounts keep exact base-10 values; each amount
        /// defaults to 0 when never set.
        /// </summary>
        private decimal srvcFeeAmt;
        private decimal overrideAmt;
        /// <summary>
        /// Not computed from SrvcFeeAmt and OverrideAmt here; it stays 0 until a caller sets it,
        /// even when the two amounts differ.
        /// </summary>
        private decimal adjDiffAmt;
        /// <summary>
        /// Both flags default to false, and nothing in this class ties them to OverrideAmt, so a
        /// nonzero override with FeeOverrideFlag false can be stored.
        /// </summary>
        private bool feeOverrideFlag;
        private bool feeOverrideWithUserId;

        public string InvId
        {
            get
            {
                return invId;
            }
            set
            {
                invId = value;
            }
        }

        public int SrvcTransId
        {
            get
            {
                return srvcTransId;
            }
            set
            {
                srvcTransId = value;
            }
        }

        public string SrvcTransFeeType
        {
            get
            {
                return srvcTransFeeType;
            }
            set
            {
                srvcTransFeeType = value;
            }
        }

        public string TransType
        {
            get
            {
                return transType;
            }
            set
            {
                transType = value;
            }
        }

        public string SrvcTransGlCode
        {
            get
            {
                return srvcTransGlCode;
            }
            set
            {
                srvcTransGlCode = value;
            }
        }

        /// <summary>
        /// The property is spelled GlcodeDesc while the field is glCodeDesc; serializers or mappers
        /// that match by name see the property spelling.
        /// </summary>
        public string GlcodeDesc
        {
            get
            {
                return this.glCodeDesc;
            }
            set
            {
                this.glCodeDesc = value;
            }
        }

        public decimal SrvcFeeAmt
        {
            get
            {
                return srvcFeeAmt;
            }
            set
            {
                srvcFeeAmt = value;
            }
        }

        public decimal OverrideAmt
        {
            get
            {
                return overrideAmt;
            }
            set
            {
                overrideAmt = value;
            }
        }

        public decimal AdjDiffAmt
        {
            get
            {
                return adjDiffAmt;
            }
            set
            {
                adjDiffAmt = value;
            }
        }

        public bool FeeOverrideFlag
        {
            get
            {
                return feeOverrideFlag;
            }
            set
            {
                feeOverrideFlag = value;
            }
        }

        public bool FeeOverrideWithUserId
        {
            get
            {
                return feeOverrideWithUserId;
            }
            set
            {
                feeOverrideWithUserId = value;
            }
        }
    }
}
