/*
 * Holds one record of fifty-six values and converts it to a single text string and back. getString
 * turns each value into text, encrypts it on its own with DtoEncryptDecrypt.stringEncryption and
 * appends "##" after it. setObject decrypts the whole string with stringDecryption, expecting 56
 * pieces, and assigns them back by position. The position order inside those two methods defines
 * the format, not the order the fields are declared in. Both methods, the count of 56 and the copy
 * constructor must change together whenever a value is added, removed or moved.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Encoded positions run from AccountNbr at 0 to LastUpdUserId at 55. Useful anchors for
    /// checking the two methods against each other are OperatorId at 26, SellPrice at 33, SupEffDt
    /// at 42, TaxAmt at 44 and UID at 51.
    /// </summary>
    public class McsIrSalesTaxDto
    {
        private int accountNbr;
        private string buyerAddr;
        private string buyerCity;
        private string buyerJur;
       
       
        private string buyerName;
        private string buyerPostcode;
        private string buyerRegTypeInd;
        private int buyerRin;
        /// <summary>
        /// Held as a short, so setObject rejects any text outside -32768 to 32767 for this value
        /// and for flExpMm, flNbr and supNbr.
        /// </summary>
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private string fuelTypeInd;
        private string glCode;
        private int hstBuyerDealerNbr;
        private int hstBuyerDealerOvrNbr;
        private string hstExemptionCd;
        private string hstSalesTypeInd;
        private int hstSellDealerNbr;
        private int hstSellDealerOvrNbr;
        private string lcsBodyType;
        private string lcsVehicleStatus;
        private string makeInd;
        private string modelInd;
        private string mvNbr;
        private string mvType;
        private string officeId;
        /// <summary>
        /// One of the four strings that getString writes through Convert.ToString instead of the
        /// trim-and-null-check pattern.
        /// </summary>
        private string operatorId;
        /// <summary>
        /// DateTime.MinValue counts as unset here: getString sends it as an empty field.
        /// </summary>
        private DateTime payReceiptDt;
        private string plateNbr;
        private string purchLoc;
        private string recStatInd;
        private int recordId;
        private string salesTaxRsn;
        /// <summary>
        /// Written with Convert.ToString and read with Convert.ToDecimal, both using the current
        /// culture. For example, 1234.50 becomes "1234,50" under a culture with a comma decimal
        /// separator, so both ends need the same culture to read the value back.
        /// </summary>
        private decimal sellPrice;
        private string sellerAddr;
        private string sellerCity;
        private string sellerJur;
        private string sellerName;
        private string sellerPostcode;
        private string sellerRegTypeInd;
        private int sellerRin;
        private int seqNbr;
        /// <summary>
        /// Same empty-field rule for DateTime.MinValue as payReceiptDt.
        /// </summary>
        private DateTime supEffDt;
        private short supNbr;
        /// <summary>
        /// Encoded like sellPrice, with current-culture decimal text, at position 44.
        /// </summary>
        private decimal taxAmt;
        private string taxRateInd;
        /// <summary>
        /// Held as a string, unlike flExpCcyy, so it is trimmed on output and never parsed as a
        /// number.
        /// </summary>
        private string vehCcyy;
        private string vehClassInd;
        private int vehId;
        private string vin;
        private string leaseInd;

        /// <summary>
        /// These fields are declared in a different order from their encoding. The encoded order is
        /// uid, supportUserId, workStationId, lastUpdTs and lastUpdUserId, at positions 51 to 55.
        /// </summary>
        private int uid;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        private string supportUserId;
        private string workStationId;

        /// <summary>
        /// Leaves numbers at 0, dates at DateTime.MinValue and strings null. getString describes
        /// how each of those defaults is written.
        /// </summary>
        public McsIrSalesTaxDto()
	    {

	    }

        /// <summary>
        /// Copies all fifty-six fields from the given instance. Most are read through their
        /// properties. leaseInd, uid, lastUpdTs and lastUpdUserId are read straight from the
        /// private fields, which C# allows because both objects are the same class. Every field
        /// holds a value type or an immutable string, so the copy shares no changeable state. A
        /// null argument throws NullReferenceException.
        /// </summary>
        public McsIrSalesTaxDto(McsIrSalesTaxDto mcsIrSalesTax)
        {
            accountNbr = mcsIrSalesTax.AccountNbr;
            buyerAddr = mcsIrSalesTax.BuyerAddr;
            buyerCity = mcsIrSalesTax.BuyerCity;
            buyerJur = mcsIrSalesTax.BuyerJur;
            buyerName = mcsIrSalesTax.BuyerName;
            buyerPostcode = mcsIrSalesTax.BuyerPostcode;
            buyerRegTypeInd = mcsIrSalesTax.BuyerRegTypeInd;
            buyerRin = mcsIrSalesTax.BuyerRin;
            flExpCcyy = mcsIrSalesTax.FlExpCcyy;
            flExpMm = mcsIrSalesTax.FlExpMm;
            flNbr = mcsIrSalesTax.FlNbr;
            fuelTypeInd = mcsIrSalesTax.FuelTypeInd;
            glCode = mcsIrSalesTax.GlCode;
            hstBuyerDealerNbr = mcsIrSalesTax.HstBuyerDealerNbr;
            hstBuyerDealerOvrNbr = mcsIrSalesTax.HstBuyerDealerOvrNbr;
            hstExemptionCd = mcsIrSalesTax.HstExemptionCd;
            hstSalesTypeInd = mcsIrSalesTax.HstSalesTypeInd;
            hstSellDealerNbr = mcsIrSalesTax.HstSellDealerNbr;
            hstSellDealerOvrNbr = mcsIrSalesTax.HstSellDealerOvrNbr;
            lcsBodyType = mcsIrSalesTax.LcsBodyType;
            lcsVehicleStatus = mcsIrSalesTax.LcsVehicleStatus;
            makeInd = mcsIrSalesTax.MakeInd;
            modelInd = mcsIrSalesTax.ModelInd;
            mvNbr = mcsIrSalesTax.MvNbr;
            mvType = mcsIrSalesTax.MvType;
            officeId = mcsIrSalesTax.OfficeId;
            operatorId = mcsIrSalesTax.OperatorId;
            payReceiptDt = mcsIrSalesTax.PayReceiptDt;
            plateNbr = mcsIrSalesTax.PlateNbr;
            purchLoc = mcsIrSalesTax.PurchLoc;
            recStatInd = mcsIrSalesTax.RecStatInd;
            recordId = mcsIrSalesTax.RecordId;
            salesTaxRsn = mcsIrSalesTax.SalesTaxRsn;
            sellPrice = mcsIrSalesTax.SellPrice;
            sellerAddr = mcsIrSalesTax.SellerAddr;
            sellerCity = mcsIrSalesTax.SellerCity;
            sellerJur = mcsIrSalesTax.SellerJur;
            sellerName = mcsIrSalesTax.SellerName;
            sellerPostcode = mcsIrSalesTax.SellerPostcode;
            sellerRegTypeInd = mcsIrSalesTax.SellerRegTypeInd;
            sellerRin = mcsIrSalesTax.SellerRin;
            seqNbr = mcsIrSalesTax.SeqNbr;
            supEffDt = mcsIrSalesTax.SupEffDt;
            supNbr = mcsIrSalesTax.SupNbr;
            taxAmt = mcsIrSalesTax.TaxAmt;
            taxRateInd = mcsIrSalesTax.TaxRateInd;
            vehCcyy = mcsIrSalesTax.VehCcyy;
            vehClassInd = mcsIrSalesTax.VehClassInd;
            vehId = mcsIrSalesTax.VehId;
            vin = mcsIrSalesTax.Vin;
            leaseInd = mcsIrSalesTax.leaseInd;
            uid = mcsIrSalesTax.uid;
            supportUserId = mcsIrSalesTax.SupportUserId;
            workStationId = mcsIrSalesTax.WorkStationId;
            lastUpdTs = mcsIrSalesTax.lastUpdTs;
            lastUpdUserId = mcsIrSalesTax.lastUpdUserId;

        }


        /// <summary>
        /// Properties are plain get/set pairs with no validation. Values are only checked when
        /// setObject converts the decrypted text.
        /// </summary>
        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                accountNbr = value;
            }
        }

        public string BuyerAddr
        {
            get
            {
                return buyerAddr;
            }
            set
            {
                buyerAddr = value;
            }
        }

        public string BuyerCity
        {
            get
            {
                return buyerCity;
            }
            set
            {
                buyerCity = value;
            }
        }

        public string BuyerJur
        {
            get
            {
                return buyerJur;
            }
            set
            {
                buyerJur = value;
            }
        }

      

        public string BuyerName
        {
            get
            {
                return buyerName;
            }
            set
            {
                buyerName = value;
            }
        }

        public string BuyerPostcode
        {
            get
            {
                return buyerPostcode;
            }
            set
            {
                buyerPostcode = value;
            }
        }

        public string BuyerRegTypeInd
        {
            get
            {
                return buyerRegTypeInd;
            }
            set
            {
                buyerRegTypeInd = value;
            }
        }

        public int BuyerRin
        {
            get
            {
                return buyerRin;
            }
            set
            {
                buyerRin = value;
            }
        }

        public short FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }
            set
            {
                flExpCcyy = value;
            }
        }

        public short FlExpMm
        {
            get
            {
                return flExpMm;
            }
            set
            {
                flExpMm = value;
            }
        }

        public short FlNbr
        {
            get
            {
                return flNbr;
            }
            set
            {
                flNbr = value;
            }
        }

        public string FuelTypeInd
        {
            get
            {
                return fuelTypeInd;
            }
            set
            {
                fuelTypeInd = value;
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

        public int HstBuyerDealerNbr
        {
            get
            {
                return hstBuyerDealerNbr;
            }
            set
            {
                hstBuyerDealerNbr = value;
            }
        }

        public int HstBuyerDealerOvrNbr
        {
            get
            {
                return hstBuyerDealerOvrNbr;
            }
            set
            {
                hstBuyerDealerOvrNbr = value;
            }
        }

        public string HstExemptionCd
        {
            get
            {
                return hstExemptionCd;
            }
            set
            {
                hstExemptionCd = value;
            }
        }

        public string HstSalesTypeInd
        {
            get
            {
                return hstSalesTypeInd;
            }
            set
            {
                hstSalesTypeInd = value;
            }
        }

        public int HstSellDealerNbr
        {
            get
            {
                return hstSellDealerNbr;
            }
            set
            {
                hstSellDealerNbr = value;
            }
        }

        public int HstSellDealerOvrNbr
        {
            get
            {
                return hstSellDealerOvrNbr;
            }
            set
            {
                hstSellDealerOvrNbr = value;
            }
        }

        public string LcsBodyType
        {
            get
            {
                return lcsBodyType;
            }
            set
            {
                lcsBodyType = value;
            }
        }

        public string LcsVehicleStatus
        {
            get
            {
                return lcsVehicleStatus;
            }
            set
            {
                lcsVehicleStatus = value;
            }
        }

        public string MakeInd
        {
            get
            {
                return makeInd;
            }
            set
            {
                makeInd = value;
            }
        }

        public string ModelInd
        {
            get
            {
                return modelInd;
            }
            set
            {
                modelInd = value;
            }
        }

        public string MvNbr
        {
            get
            {
                return mvNbr;
            }
            set
            {
                mvNbr = value;
            }
        }

        public string MvType
        {
            get
            {
                return mvType;
            }
            set
            {
                mvType = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }

        public string OperatorId
        {
            get
            {
                return operatorId;
            }
            set
            {
                operatorId = value;
            }
        }

        public DateTime PayReceiptDt
        {
            get
            {
                return payReceiptDt;
            }
            set
            {
                payReceiptDt = value;
            }
        }

        public string PlateNbr
        {
            get
            {
                return plateNbr;
            }
            set
            {
                plateNbr = value;
            }
        }

        public string PurchLoc
        {
            get
            {
                return purchLoc;
            }
            set
            {
                purchLoc = value;
            }
        }

        public string RecStatInd
        {
            get
            {
                return recStatInd;
            }
            set
            {
                recStatInd = value;
            }
        }

        public int RecordId
        {
            get
            {
                return recordId;
            }
            set
            {
                recordId = value;
            }
        }

        public string SalesTaxRsn
        {
            get
            {
                return salesTaxRsn;
            }
            set
            {
                salesTaxRsn = value;
            }
        }

        public decimal SellPrice
        {
            get
            {
                return sellPrice;
            }
            set
            {
                sellPrice = value;
            }
        }

        public string SellerAddr
        {
            get
            {
                return sellerAddr;
            }
            set
            {
                sellerAddr = value;
            }
        }

        public string SellerCity
        {
            get
            {
                return sellerCity;
            }
            set
            {
                sellerCity = value;
            }
        }

        public string SellerJur
        {
            get
            {
                return sellerJur;
            }
            set
            {
                sellerJur = value;
            }
        }

        public string SellerName
        {
            get
            {
                return sellerName;
            }
            set
            {
                sellerName = value;
            }
        }

        public string SellerPostcode
        {
            get
            {
                return sellerPostcode;
            }
            set
            {
                sellerPostcode = value;
            }
        }

        public string SellerRegTypeInd
        {
            get
            {
                return sellerRegTypeInd;
            }
            set
            {
                sellerRegTypeInd = value;
            }
        }

        public int SellerRin
        {
            get
            {
                return sellerRin;
            }
            set
            {
                sellerRin = value;
            }
        }

        public int SeqNbr
        {
            get
            {
                return seqNbr;
            }
            set
            {
                seqNbr = value;
            }
        }

        public DateTime SupEffDt
        {
            get
            {
                return supEffDt;
            }
            set
            {
                supEffDt = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return supNbr;
            }
            set
            {
                supNbr = value;
            }
        }

        public decimal TaxAmt
        {
            get
            {
                return taxAmt;
            }
            set
            {
                taxAmt = value;
            }
        }

        public string TaxRateInd
        {
            get
            {
                return taxRateInd;
            }
            set
            {
                taxRateInd = value;
            }
        }

        public string VehCcyy
        {
            get
            {
                return vehCcyy;
            }
            set
            {
                vehCcyy = value;
            }
        }

        public string VehClassInd
        {
            get
            {
                return vehClassInd;
            }
            set
            {
                vehClassInd = value;
            }
        }

        public int VehId
        {
            get
            {
                return vehId;
            }
            set
            {
                vehId = value;
            }
        }

        public string Vin
        {
            get
            {
                return vin;
            }
            set
            {
                vin = value;
            }
        }

        public string LeaseInd
        {
            get
            {
                return leaseInd;
            }
            set
            {
                leaseInd = value;
            }
        }

        /// <summary>
        /// Exposes the uid field under an upper-case name. getString and setObject go through this
        /// property, while the copy constructor reads the field directly.
        /// </summary>
        public int UID
        {
            get
            {
                return uid;
            }
            set
            {
                uid = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserId
        {
            get
            {
                return lastUpdUserId;
            }
            set
            {
                lastUpdUserId = value;
            }
        }

        public string SupportUserId
        {
            get
            {
                return supportUserId;
            }
            set
            {
                supportUserId = value;
            }
        }

        public string WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        /// <summary>
        /// Builds the encoded form by appending, over 56 fixed positions, each value's encrypted
        /// text followed by "##", so the result always ends with the separator. Most strings are
        /// trimmed, with null mapped to empty. PayReceiptDt and SupEffDt become empty when they
        /// equal DateTime.MinValue. The values written through Convert.ToString follow the other
        /// rules noted at each of them.
        /// </summary>
        public string getString()
        {
            string stringFormat = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                // Position 0. An int such as 1234 becomes "1234", which setObject reads back with
                // Convert.ToInt32.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // A null string and an empty one encrypt identically, so they return as the same
                // value after a round trip. Trimming turns "  abc " into "abc".
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(BuyerAddr == null ? "" : BuyerAddr.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(BuyerCity == null ? "" : BuyerCity.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(BuyerJur == null ? "" : BuyerJur.Trim()) + "##";

                
                
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(BuyerName == null ? "" : BuyerName.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(BuyerPostcode == null ? "" : BuyerPostcode.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(BuyerRegTypeInd == null ? "" : BuyerRegTypeInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(BuyerRin)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(FuelTypeInd == null ? "" : FuelTypeInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(GlCode == null ? "" : GlCode.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(HstBuyerDealerNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(HstBuyerDealerOvrNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(HstExemptionCd == null ? "" : HstExemptionCd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(HstSalesTypeInd == null ? "" : HstSalesTypeInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(HstSellDealerNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(HstSellDealerOvrNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(LcsBodyType == null ? "" : LcsBodyType.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(LcsVehicleStatus == null ? "" : LcsVehicleStatus.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(MakeInd == null ? "" : MakeInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(ModelInd == null ? "" : ModelInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(MvNbr == null ? "" : MvNbr.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(MvType == null ? "" : MvType.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // Position 26. Convert.ToString returns a string argument unchanged, so unlike its
                // neighbours OperatorId is not trimmed and a null is handed to stringEncryption as
                // null.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(OperatorId)) + "##";
                // Position 27. An unset PayReceiptDt is sent as an empty field; any other date is
                // formatted by StringUtil.DateTimeToString.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(PayReceiptDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PayReceiptDt)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(PlateNbr == null ? "" : PlateNbr.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(PurchLoc == null ? "" : PurchLoc.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(RecStatInd == null ? "" : RecStatInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(RecordId)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SalesTaxRsn == null ? "" : SalesTaxRsn.Trim()) + "##";
                // Position 33. The decimal text follows the current culture, as described at the
                // sellPrice field.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SellPrice)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SellerAddr == null ? "" : SellerAddr.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SellerCity == null ? "" : SellerCity.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SellerJur == null ? "" : SellerJur.Trim()) + "##";
                
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SellerName == null ? "" : SellerName.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SellerPostcode == null ? "" : SellerPostcode.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SellerRegTypeInd == null ? "" : SellerRegTypeInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SellerRin)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                // Position 42, with the same empty-for-DateTime.MinValue rule as PayReceiptDt.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(SupEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SupEffDt)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(TaxAmt)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(TaxRateInd == null ? "" : TaxRateInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(VehCcyy == null ? "" : VehCcyy.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(VehClassInd == null ? "" : VehClassInd.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(VehId)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Vin == null ? "" : Vin.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(LeaseInd == null ? "" : LeaseInd.Trim()) + "##";
                // Position 51, the record's uid.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(UID.ToString().Trim()) + "##";
                // Positions 52, 53 and 55 also use Convert.ToString on strings, like OperatorId,
                // so they are sent untrimmed and a null stays null.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                // Position 54. LastUpdTs is formatted by Convert.ToString with the current
                // culture's general date pattern, not by StringUtil.DateTimeToString.
                // DateTime.MinValue is formatted like any other date rather than sent empty.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdUserId)) + "##";
            }
            catch (Exception exception)
            {
                // Any failure in formatting or encryption reaches the caller, and no partial
                // string is returned.
                throw exception;
            }

            return stringFormat;
        }

        /// <summary>
        /// Fills this instance from a string produced by getString. The decrypted pieces are
        /// assigned by index from 0 to 55 in exactly the order getString wrote them. Each
        /// assignment takes effect at once: if BuyerRin at index 7 is not numeric, indexes 0 to 6
        /// already hold new values when the FormatException leaves.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the 56 fields getString writes. The reads below go up to index 55, so a
            // returned array with fewer than 56 entries ends in IndexOutOfRangeException.
            int iNumOfVariables = 56; 
            string[] arrString = new string[iNumOfVariables];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                // iVar is the read cursor. Each iVar++ consumes one position, so inserting or
                // removing a single read shifts every later value by one.
                int iVar = 0;
                arrString = objDtoEncryptDecrypt.stringDecryption(tempString, iNumOfVariables);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and returns
                // 0 for null. The "0" that getString writes for an unset number reads back
                // cleanly.
                AccountNbr = Convert.ToInt32(arrString[iVar++]);
                // Strings are taken exactly as decrypted, without trimming or null handling.
                // getString already trimmed most of them on the way out.
                BuyerAddr = arrString[iVar++];
                BuyerCity = arrString[iVar++];
                BuyerJur = arrString[iVar++];


                BuyerName = arrString[iVar++];
                BuyerPostcode = arrString[iVar++];
                BuyerRegTypeInd = arrString[iVar++];
                BuyerRin = Convert.ToInt32(arrString[iVar++]);
                // Convert.ToInt16 throws OverflowException outside -32768 to 32767, for example on
                // "40000".
                FlExpCcyy = Convert.ToInt16(arrString[iVar++]);
                FlExpMm = Convert.ToInt16(arrString[iVar++]);
                FlNbr = Convert.ToInt16(arrString[iVar++]);
                FuelTypeInd = arrString[iVar++];
                GlCode = arrString[iVar++];
                HstBuyerDealerNbr = Convert.ToInt32(arrString[iVar++]);
                HstBuyerDealerOvrNbr = Convert.ToInt32(arrString[iVar++]);
                HstExemptionCd = arrString[iVar++];
                HstSalesTypeInd = arrString[iVar++];
                HstSellDealerNbr = Convert.ToInt32(arrString[iVar++]);
                HstSellDealerOvrNbr = Convert.ToInt32(arrString[iVar++]);
                LcsBodyType = arrString[iVar++];
                LcsVehicleStatus = arrString[iVar++];
                MakeInd = arrString[iVar++];
                ModelInd = arrString[iVar++];
                MvNbr = arrString[iVar++];
                MvType = arrString[iVar++];
                OfficeId = arrString[iVar++];
                // Position 26, read as text like the other strings, although it was written
                // untrimmed.
                OperatorId = arrString[iVar++];
                // Dates go through StringUtil.ConvertToDateTime, including the empty field that
                // getString writes for DateTime.MinValue.
                PayReceiptDt = StringUtil.ConvertToDateTime(arrString[iVar++]);
                PlateNbr = arrString[iVar++];
                PurchLoc = arrString[iVar++];
                RecStatInd = arrString[iVar++];
                RecordId = Convert.ToInt32(arrString[iVar++]);
                SalesTaxRsn = arrString[iVar++];
                // Position 33. Convert.ToDecimal parses with the current culture, so text written
                // under one culture may fail or be read as a different number under another.
                SellPrice = Convert.ToDecimal(arrString[iVar++]);
                SellerAddr = arrString[iVar++];
                SellerCity = arrString[iVar++];
                SellerJur = arrString[iVar++];
                
                
                SellerName = arrString[iVar++];
                SellerPostcode = arrString[iVar++];
                SellerRegTypeInd = arrString[iVar++];
                SellerRin = Convert.ToInt32(arrString[iVar++]);
                SeqNbr = Convert.ToInt32(arrString[iVar++]);
                // Position 42, read the same way as PayReceiptDt.
                SupEffDt = StringUtil.ConvertToDateTime(arrString[iVar++]);
                SupNbr = Convert.ToInt16(arrString[iVar++]);
                // Position 44, parsed with the same current-culture rule as SellPrice.
                TaxAmt = Convert.ToDecimal(arrString[iVar++]);
                TaxRateInd = arrString[iVar++];
                VehCcyy = arrString[iVar++];
                VehClassInd = arrString[iVar++];
                VehId = Convert.ToInt32(arrString[iVar++]);
                Vin = arrString[iVar++];
                LeaseInd = arrString[iVar++];
                // Position 51 is read with StringUtil.ConvertToInt instead of Convert.ToInt32.
                UID = StringUtil.ConvertToInt(arrString[iVar++]);
                SupportUserId = arrString[iVar++];
                WorkStationId = arrString[iVar++];
                // Position 54. An empty field becomes DateTime.MinValue directly, and anything
                // else goes to StringUtil.ConvertToDateTime. The text parsed here is the
                // current-culture date that getString produced with Convert.ToString.
                LastUpdTs = arrString[iVar] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(arrString[iVar]);
                // The cursor advances on its own line because the line above reads arrString[iVar]
                // twice.
                iVar++;
                // Position 55, the last one. After this read iVar is 56, matching iNumOfVariables.
                LastUpdUserId = arrString[iVar++];
            }
            catch (Exception exception)
            {
                // Exceptions from decryption or conversion reach the caller, and any properties
                // assigned before the failure stay changed.
                throw exception;
            }
        }
    }
}
