/*
 * Sales tax values, all fifteen held as strings behind get/set properties that store and return
 * them unchanged. Amounts and rates are text, so any arithmetic needs the caller to parse them.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsSalesTaxDto
    {
        /// <summary>
        /// PurchaseAmt is text. A caller computing tax must parse it, and a null or non-numeric
        /// value fails there rather than in this setter.
        /// </summary>
        private string purchaseAmt;
        /// <summary>
        /// Each dealer side has a value field, a separate override field and, further down, a name
        /// field. All three are set independently, and nothing here decides which one takes
        /// precedence.
        /// </summary>
        private string sellerDealer;
        private string sellerDealerOverride;
        private string buyerDealer;
        private string buyerDealerOverride;
        private string salesTaxReason;
        private string jurisdiction;
        /// <summary>
        /// hstSalesType and hstRegNum are plain strings with no format check.
        /// </summary>
        private string hstSalesType;
        private string hstRegNum;
        private string glCode;
        /// <summary>
        /// TaxAmount, TaxType and TaxRate are stored as given. Nothing here derives TaxAmount from
        /// PurchaseAmt and TaxRate: setting PurchaseAmt "100.00" and TaxRate "13" leaves TaxAmount
        /// as it was.
        /// </summary>
        private string taxAmount;
        private string taxType;
        private string taxRate;
        /// <summary>
        /// The names are kept apart from the buyerDealer and sellerDealer values above, so changing
        /// one does not touch the other.
        /// </summary>
        private string buyerDealerName;
        private string sellerDealerName;

        public string PurchaseAmt
        {
            get
            {
                return purchaseAmt;
            }
            set
            {
                purchaseAmt = value;
            }
        }

        public string SellerDealer
        {
            get
            {
                return sellerDealer;
            }
            set
            {
                sellerDealer = value;
            }
        }
        public string SellerDealerOverride
        {
            get
            {
                return sellerDealerOverride;
            }
            set
            {
                sellerDealerOverride = value;
            }
        }
        public string BuyerDealer
        {
            get
            {
                return buyerDealer;
            }
            set
            {
                buyerDealer = value;
            }
        }
        public string BuyerDealerOverride
        {
            get
            {
                return buyerDealerOverride;
            }
            set
            {
                buyerDealerOverride = value;
            }
        }
        public string SalesTaxReason
        {
            get
            {
                return salesTaxReason;
            }
            set
            {
                salesTaxReason = value;
            }
        }
        public string Jurisdiction
        {
            get
            {
                return jurisdiction;
            }
            set
            {
                jurisdiction = value;
            }
        }
        public string HstSalesType
        {
            get
            {
                return hstSalesType;
            }
            set
            {
                hstSalesType = value;
            }
        }
        public string HstRegNum
        {
            get
            {
                return hstRegNum;
            }
            set
            {
                hstRegNum = value;
            }
        }
        public string GlCode
        {
            get
            {
                return glCode;
            }
            set
            {
                glCode = value;
            }
        }
        public string TaxAmount
        {
            get
            {
                return taxAmount;
            }
            set
            {
                taxAmount = value;
            }
        }
        public string TaxType
        {
            get
            {
                return taxType;
            }
            set
            {
                taxType = value;
            }
        }
        public string TaxRate
        {
            get
            {
                return taxRate;
            }
            set
            {
                taxRate = value;
            }
        }
        public string BuyerDealerName
        {
            get
            {
                return buyerDealerName;
            }
            set
            {
                buyerDealerName = value;
            }
        }
        public string SellerDealerName
        {
            get
            {
                return sellerDealerName;
            }
            set
            {
                sellerDealerName = value;
            }
        }
    }

}
