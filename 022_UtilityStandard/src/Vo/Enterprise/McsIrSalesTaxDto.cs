/*
 * Holds one sales-tax record for a vehicle sale, with buyer and seller details, vehicle
 * identifiers, price, tax and audit fields, and converts it to and from one scrambled string.
 * getString encrypts each field on its own with DtoEncryptDecrypt and appends "##" after each one.
 * setObject passes such a string to stringDecryption and assigns the returned tokens to properties
 * by position. Both methods therefore rely on one fixed field order: a field added, removed or
 * moved must change in both, or every later value lands in the wrong property. The copy
 * constructor duplicates most fields into a new instance.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// Properties are plain get/set wrappers with no validation, so any value can be stored,
    /// including null strings and DateTime.MinValue; only the conversions in getString and
    /// setObject decide how such values are written and read back.
    /// </summary>
    public class McsIrSalesTaxDto
    {
        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
        /// dates. getString then writes the strings and the two guarded dates as empty tokens and
        /// each number as "0".
        /// </summary>
        public McsIrSalesTaxDto()
        { }

        /// <summary>
        /// Copies field by field from AccountNbr through Vin. LeaseInd, UID, WorkStationId,
        /// LAST_UPD_TS and LAST_UPD_USERID are not copied and keep their defaults in the new
        /// instance. Strings end up shared between both objects, which has no effect because
        /// strings are immutable. A null argument throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public McsIrSalesTaxDto(McsIrSalesTaxDto mcsIrSalesTax)
        {
            this.accountNbr = mcsIrSalesTax.AccountNbr;
            this.buyerAddr = mcsIrSalesTax.BuyerAddr;
            this.buyerCity = mcsIrSalesTax.BuyerCity;
            this.buyerJur = mcsIrSalesTax.BuyerJur;
            this.buyerName = mcsIrSalesTax.BuyerName;
            this.buyerPostcode = mcsIrSalesTax.BuyerPostcode;
            this.buyerRegTypeInd = mcsIrSalesTax.BuyerRegTypeInd;
            this.buyerRin = mcsIrSalesTax.BuyerRin;
            this.flExpCcyy = mcsIrSalesTax.FlExpCcyy;
            this.flExpMm = mcsIrSalesTax.FlExpMm;
            this.flNbr = mcsIrSalesTax.FlNbr;
            this.fuelTypeInd = mcsIrSalesTax.FuelTypeInd;
            this.glCode = mcsIrSalesTax.GlCode;
            this.hstBuyerDealerNbr = mcsIrSalesTax.HstBuyerDealerNbr;
            this.hstBuyerDealerOvrNbr = mcsIrSalesTax.HstBuyerDealerOvrNbr;
            this.hstExemptionCd = mcsIrSalesTax.HstExemptionCd;
            this.hstSalesTypeInd = mcsIrSalesTax.HstSalesTypeInd;
            this.hstSellDealerNbr = mcsIrSalesTax.HstSellDealerNbr;
            this.hstSellDealerOvrNbr = mcsIrSalesTax.HstSellDealerOvrNbr;
            this.lcsBodyType = mcsIrSalesTax.LcsBodyType;
            this.lcsVehicleStatus = mcsIrSalesTax.LcsVehicleStatus;
            this.makeInd = mcsIrSalesTax.MakeInd;
            this.modelInd = mcsIrSalesTax.ModelInd;
            this.mvNbr = mcsIrSalesTax.MvNbr;
            this.mvType = mcsIrSalesTax.MvType;
            this.officeId = mcsIrSalesTax.OfficeId;
            this.operatorId = mcsIrSalesTax.OperatorId;
            this.payReceiptDt = mcsIrSalesTax.PayReceiptDt;
            this.plateNbr = mcsIrSalesTax.PlateNbr;
            this.purchLoc = mcsIrSalesTax.PurchLoc;
            this.recStatInd = mcsIrSalesTax.RecStatInd;
            this.recordId = mcsIrSalesTax.RecordId;
            this.salesTaxRsn = mcsIrSalesTax.SalesTaxRsn;
            this.sellPrice = mcsIrSalesTax.SellPrice;
            this.sellerAddr = mcsIrSalesTax.SellerAddr;
            this.sellerCity = mcsIrSalesTax.SellerCity;
            this.sellerJur = mcsIrSalesTax.SellerJur;
            this.sellerName = mcsIrSalesTax.SellerName;
            this.sellerPostcode = mcsIrSalesTax.SellerPostcode;
            this.sellerRegTypeInd = mcsIrSalesTax.SellerRegTypeInd;
            this.sellerRin = mcsIrSalesTax.SellerRin;
            this.seqNbr = mcsIrSalesTax.SeqNbr;
            this.supEffDt = mcsIrSalesTax.SupEffDt;
            this.supNbr = mcsIrSalesTax.SupNbr;
            this.taxAmt = mcsIrSalesTax.TaxAmt;
            this.taxRateInd = mcsIrSalesTax.TaxRateInd;
            this.vehCcyy = mcsIrSalesTax.VehCcyy;
            this.vehClassInd = mcsIrSalesTax.VehClassInd;
            this.vehId = mcsIrSalesTax.VehId;
            this.vin = mcsIrSalesTax.Vin;
        }

        #region Getters/Setters

        private int accountNbr;

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        private string buyerAddr;

        public string BuyerAddr
        {
            get { return buyerAddr; }
            set { buyerAddr = value; }
        }

        private string buyerCity;

        public string BuyerCity
        {
            get { return buyerCity; }
            set { buyerCity = value; }
        }

        private string buyerJur;

        public string BuyerJur
        {
            get { return buyerJur; }
            set { buyerJur = value; }
        }

        private string buyerName;

        public string BuyerName
        {
            get { return buyerName; }
            set { buyerName = value; }
        }

        private string buyerPostcode;

        public string BuyerPostcode
        {
            get { return buyerPostcode; }
            set { buyerPostcode = value; }
        }

        private string buyerRegTypeInd;

        public string BuyerRegTypeInd
        {
            get { return buyerRegTypeInd; }
            set { buyerRegTypeInd = value; }
        }

        private int buyerRin;

        public int BuyerRin
        {
            get { return buyerRin; }
            set { buyerRin = value; }
        }

        /// <summary>
        /// Held as a short, so setObject restores it with Convert.ToInt16, and its token must be a
        /// whole number from -32768 to 32767.
        /// </summary>
        private short flExpCcyy;

        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        private short flExpMm;

        public short FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        private short flNbr;

        public short FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        private string fuelTypeInd;

        public string FuelTypeInd
        {
            get { return fuelTypeInd; }
            set { fuelTypeInd = value; }
        }

        private string glCode;

        public string GlCode
        {
            get { return glCode; }
            set { glCode = value; }
        }

        private int hstBuyerDealerNbr;

        public int HstBuyerDealerNbr
        {
            get { return hstBuyerDealerNbr; }
            set { hstBuyerDealerNbr = value; }
        }

        private int hstBuyerDealerOvrNbr;

        public int HstBuyerDealerOvrNbr
        {
            get { return hstBuyerDealerOvrNbr; }
            set { hstBuyerDealerOvrNbr = value; }
        }

        private string hstExemptionCd;

        public string HstExemptionCd
        {
            get { return hstExemptionCd; }
            set { hstExemptionCd = value; }
        }

        private string hstSalesTypeInd;

        public string HstSalesTypeInd
        {
            get { return hstSalesTypeInd; }
            set { hstSalesTypeInd = value; }
        }

        private int hstSellDealerNbr;

        public int HstSellDealerNbr
        {
            get { return hstSellDealerNbr; }
            set { hstSellDealerNbr = value; }
        }

        private int hstSellDealerOvrNbr;

        public int HstSellDealerOvrNbr
        {
            get { return hstSellDealerOvrNbr; }
            set { hstSellDealerOvrNbr = value; }
        }

        private string lcsBodyType;

        public string LcsBodyType
        {
            get { return lcsBodyType; }
            set { lcsBodyType = value; }
        }

        private string lcsVehicleStatus;

        public string LcsVehicleStatus
        {
            get { return lcsVehicleStatus; }
            set { lcsVehicleStatus = value; }
        }

        private string makeInd;

        public string MakeInd
        {
            get { return makeInd; }
            set { makeInd = value; }
        }

        private string modelInd;

        public string ModelInd
        {
            get { return modelInd; }
            set { modelInd = value; }
        }

        private string mvNbr;

        public string MvNbr
        {
            get { return mvNbr; }
            set { mvNbr = value; }
        }

        private string mvType;

        public string MvType
        {
            get { return mvType; }
            set { mvType = value; }
        }

        private string officeId;

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        private string operatorId;

        public string OperatorId
        {
            get { return operatorId; }
            set { operatorId = value; }
        }

        /// <summary>
        /// DateTime.MinValue counts as unset here: getString writes an empty token for it instead
        /// of a formatted date.
        /// </summary>
        private DateTime payReceiptDt;

        public DateTime PayReceiptDt
        {
            get { return payReceiptDt; }
            set { payReceiptDt = value; }
        }

        private string plateNbr;

        public string PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }

        private string purchLoc;

        public string PurchLoc
        {
            get { return purchLoc; }
            set { purchLoc = value; }
        }

        private string recStatInd;

        public string RecStatInd
        {
            get { return recStatInd; }
            set { recStatInd = value; }
        }

        private int recordId;

        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }

        private string salesTaxRsn;

        public string SalesTaxRsn
        {
            get { return salesTaxRsn; }
            set { salesTaxRsn = value; }
        }

        /// <summary>
        /// Written with Convert.ToString and read back with Convert.ToDecimal, and both use the
        /// current culture. Under a decimal-comma culture 1234.5 is written as "1234,5", which
        /// parses back to the same value only under a culture with the same separators.
        /// </summary>
        private decimal sellPrice;

        public decimal SellPrice
        {
            get { return sellPrice; }
            set { sellPrice = value; }
        }

        private string sellerAddr;

        public string SellerAddr
        {
            get { return sellerAddr; }
            set { sellerAddr = value; }
        }

        private string sellerCity;

        public string SellerCity
        {
            get { return sellerCity; }
            set { sellerCity = value; }
        }

        private string sellerJur;

        public string SellerJur
        {
            get { return sellerJur; }
            set { sellerJur = value; }
        }

        private string sellerName;

        public string SellerName
        {
            get { return sellerName; }
            set { sellerName = value; }
        }

        private string sellerPostcode;

        public string SellerPostcode
        {
            get { return sellerPostcode; }
            set { sellerPostcode = value; }
        }

        private string sellerRegTypeInd;

        public string SellerRegTypeInd
        {
            get { return sellerRegTypeInd; }
            set { sellerRegTypeInd = value; }
        }

        private int sellerRin;

        public int SellerRin
        {
            get { return sellerRin; }
            set { sellerRin = value; }
        }

        private int seqNbr;

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        private DateTime supEffDt;

        public DateTime SupEffDt
        {
            get { return supEffDt; }
            set { supEffDt = value; }
        }

        private short supNbr;

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        /// <summary>
        /// Goes through the same culture-dependent text conversion as SellPrice.
        /// </summary>
        private decimal taxAmt;

        public decimal TaxAmt
        {
            get { return taxAmt; }
            set { taxAmt = value; }
        }

        private string taxRateInd;

        public string TaxRateInd
        {
            get { return taxRateInd; }
            set { taxRateInd = value; }
        }

        /// <summary>
        /// Kept as a string, unlike FlExpCcyy, so getString trims it and setObject restores it as
        /// text with no numeric parsing.
        /// </summary>
        private string vehCcyy;

        public string VehCcyy
        {
            get { return vehCcyy; }
            set { vehCcyy = value; }
        }

        private string vehClassInd;

        public string VehClassInd
        {
            get { return vehClassInd; }
            set { vehClassInd = value; }
        }

        private int vehId;

        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }

        private string vin;

        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }
        private string leaseInd;

        public string LeaseInd
        {
            get { return leaseInd; }
            set { leaseInd = value; }
        }

        private int uid;

        public int UID
        {
            get { return uid; }
            set { uid = value; }
        }


        private DateTime Last_Upd_Ts;

        public DateTime LAST_UPD_TS
        {
            get { return Last_Upd_Ts; }
            set { Last_Upd_Ts = value; }
        }

        private string Last_Upd_UserID;

        public string LAST_UPD_USERID
        {
            get { return Last_Upd_UserID; }
            set { Last_Upd_UserID = value; }
        }


        /// <summary>
        /// Although declared last, it is written between UID and the last-update timestamp in both
        /// methods; declaration order has no effect on the string layout.
        /// </summary>
        private string workStationId;

        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        #endregion

        #region Modal Methods

        /// <summary>
        /// getString()	Encrypts each field and joins them into a "##" delimited string.
        /// </summary>
        /// <returns>String - Scrambled data</returns>
        public string getString()
        {
            // Grows by repeated concatenation. Each of the 55 values adds its encrypted text
            // followed by "##", so the result always ends with a trailing "##".
            string tempString = "";
            // One instance encrypts every value separately, so the "##" separators are added
            // outside the encryption.
            DtoEncryptDecrypt convertToString = new DtoEncryptDecrypt();
            try
            {
                // Numbers go through Convert.ToString, so zero becomes "0" rather than an empty
                // token, and setObject's Convert.ToInt32 can parse it back.
                tempString += convertToString.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                // Reference strings are null-guarded and trimmed. Null and whitespace-only values
                // both become an empty token, and "  AB " is written as "AB", so null cannot be
                // told apart from an empty value in the output.
                tempString += convertToString.stringEncryption(this.BuyerAddr == null ? "" : this.BuyerAddr.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.BuyerCity == null ? "" : this.BuyerCity.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.BuyerJur == null ? "" : this.BuyerJur.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.BuyerName == null ? "" : this.BuyerName.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.BuyerPostcode == null ? "" : this.BuyerPostcode.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.BuyerRegTypeInd == null ? "" : this.BuyerRegTypeInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.BuyerRin)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.FlExpMm)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString += convertToString.stringEncryption(this.FuelTypeInd == null ? "" : this.FuelTypeInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.GlCode == null ? "" : this.GlCode.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.HstBuyerDealerNbr)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.HstBuyerDealerOvrNbr)) + "##";
                tempString += convertToString.stringEncryption(this.HstExemptionCd == null ? "" : this.HstExemptionCd.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.HstSalesTypeInd == null ? "" : this.HstSalesTypeInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.HstSellDealerNbr)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.HstSellDealerOvrNbr)) + "##";
                tempString += convertToString.stringEncryption(this.LcsBodyType == null ? "" : this.LcsBodyType.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.LcsVehicleStatus == null ? "" : this.LcsVehicleStatus.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.MakeInd == null ? "" : this.MakeInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.ModelInd == null ? "" : this.ModelInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.MvNbr == null ? "" : this.MvNbr.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.MvType == null ? "" : this.MvType.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // OperatorId goes through Convert.ToString with no Trim or null check, unlike the
                // neighbouring strings, so any surrounding spaces are kept.
                tempString += convertToString.stringEncryption(Convert.ToString(this.OperatorId)) + "##";
                // DateTime.MinValue becomes an empty token, and any other date is formatted by
                // StringUtil.DateTimeToString; SupEffDt below follows the same rule.
                tempString += convertToString.stringEncryption(this.PayReceiptDt == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(this.PayReceiptDt)) + "##";
                tempString += convertToString.stringEncryption(this.PlateNbr == null ? "" : this.PlateNbr.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.PurchLoc == null ? "" : this.PurchLoc.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.RecStatInd == null ? "" : this.RecStatInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.RecordId)) + "##";
                tempString += convertToString.stringEncryption(this.SalesTaxRsn == null ? "" : this.SalesTaxRsn.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.SellPrice)) + "##";
                tempString += convertToString.stringEncryption(this.SellerAddr == null ? "" : this.SellerAddr.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.SellerCity == null ? "" : this.SellerCity.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.SellerJur == null ? "" : this.SellerJur.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.SellerName == null ? "" : this.SellerName.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.SellerPostcode == null ? "" : this.SellerPostcode.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.SellerRegTypeInd == null ? "" : this.SellerRegTypeInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.SellerRin)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                tempString += convertToString.stringEncryption(this.SupEffDt == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(this.SupEffDt)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.TaxAmt)) + "##";
                tempString += convertToString.stringEncryption(this.TaxRateInd == null ? "" : this.TaxRateInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.VehCcyy == null ? "" : this.VehCcyy.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.VehClassInd == null ? "" : this.VehClassInd.Trim()) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.VehId)) + "##";
                tempString += convertToString.stringEncryption(this.Vin == null ? "" : this.Vin.Trim()) + "##";
                tempString += convertToString.stringEncryption(this.LeaseInd == null ? "" : this.LeaseInd.Trim()) + "##";
                // UID is an int, so Trim leaves its digits unchanged.
                tempString += convertToString.stringEncryption(this.UID.ToString().Trim()) + "##";
                // Like OperatorId, WorkStationId and LAST_UPD_USERID are written untrimmed and
                // without a null check.
                tempString += convertToString.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
                // Reads the private backing field and formats it with Convert.ToString in the
                // current culture's default date format, with no MinValue check, so an unset
                // timestamp is written as a formatted date rather than an empty token.
                tempString += convertToString.stringEncryption(Convert.ToString(this.Last_Upd_Ts)) + "##";
                tempString += convertToString.stringEncryption(Convert.ToString(this.LAST_UPD_USERID)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            // Reached only when every value was encrypted without an exception; a failure part way
            // through leaves the caller no partial string.
            return tempString;
        }

        /// <summary>
        /// setObject() - Used to set the values in this object after the data is decrypted
        /// </summary>
        /// <param name="tempString">string - Scrambled string</param>
        public void setObject(String tempString)
        {
            // Token count handed to stringDecryption. The reads below use indexes 0 to 54 of the
            // returned array, matching the 55 values getString writes, so keep all three in step
            // when fields change.
            int tokenCounter = 56;
            // This array is replaced by the one stringDecryption returns, so its size here does
            // not limit what is read.
            String[] convertToString = new String[tokenCounter];
            DtoEncryptDecrypt intToString = new DtoEncryptDecrypt();
            try
            {
                // Properties are set one at a time, so an exception on a later token leaves the
                // earlier properties already overwritten.
                int arrCounter = 0;
                // Tokens come back in getString's order and are taken in turn through arrCounter,
                // so the assignments below must mirror the writes in getString one for one.
                convertToString = intToString.stringDecryption(tempString, tokenCounter);
                // Convert.ToInt32 returns 0 for a null token but throws FormatException for an
                // empty or non-numeric one and OverflowException for digits out of range.
                // Convert.ToInt16 below behaves the same way for the short range.
                this.AccountNbr = Convert.ToInt32(convertToString[arrCounter++]);
                // Text fields take the token unchanged; getString has already turned any null or
                // whitespace-only value into an empty token.
                this.BuyerAddr = convertToString[arrCounter++];
                this.BuyerCity = convertToString[arrCounter++];
                this.BuyerJur = convertToString[arrCounter++];
                this.BuyerName = convertToString[arrCounter++];
                this.BuyerPostcode = convertToString[arrCounter++];
                this.BuyerRegTypeInd = convertToString[arrCounter++];
                this.BuyerRin = Convert.ToInt32(convertToString[arrCounter++]);
                this.FlExpCcyy = Convert.ToInt16(convertToString[arrCounter++]);
                this.FlExpMm = Convert.ToInt16(convertToString[arrCounter++]);
                this.FlNbr = Convert.ToInt16(convertToString[arrCounter++]);
                this.FuelTypeInd = convertToString[arrCounter++];
                this.GlCode = convertToString[arrCounter++];
                this.HstBuyerDealerNbr = Convert.ToInt32(convertToString[arrCounter++]);
                this.HstBuyerDealerOvrNbr = Convert.ToInt32(convertToString[arrCounter++]);
                this.HstExemptionCd = convertToString[arrCounter++];
                this.HstSalesTypeInd = convertToString[arrCounter++];
                this.HstSellDealerNbr = Convert.ToInt32(convertToString[arrCounter++]);
                this.HstSellDealerOvrNbr = Convert.ToInt32(convertToString[arrCounter++]);
                this.LcsBodyType = convertToString[arrCounter++];
                this.LcsVehicleStatus = convertToString[arrCounter++];
                this.MakeInd = convertToString[arrCounter++];
                this.ModelInd = convertToString[arrCounter++];
                this.MvNbr = convertToString[arrCounter++];
                this.MvType = convertToString[arrCounter++];
                this.OfficeId = convertToString[arrCounter++];
                this.OperatorId = convertToString[arrCounter++];
                // Parsed with StringUtil.ConvertToDateTime, the counterpart of the
                // DateTimeToString used when writing.
                this.PayReceiptDt = Util.StringUtil.ConvertToDateTime(convertToString[arrCounter++]);
                this.PlateNbr = convertToString[arrCounter++];
                this.PurchLoc = convertToString[arrCounter++];
                this.RecStatInd = convertToString[arrCounter++];
                this.RecordId = Convert.ToInt32(convertToString[arrCounter++]);
                this.SalesTaxRsn = convertToString[arrCounter++];
                // Convert.ToDecimal parses with the current culture, so the token's decimal
                // separator must match that culture.
                this.SellPrice = Convert.ToDecimal(convertToString[arrCounter++]);
                this.SellerAddr = convertToString[arrCounter++];
                this.SellerCity = convertToString[arrCounter++];
                this.SellerJur = convertToString[arrCounter++];
                this.SellerName = convertToString[arrCounter++];
                this.SellerPostcode = convertToString[arrCounter++];
                this.SellerRegTypeInd = convertToString[arrCounter++];
                this.SellerRin = Convert.ToInt32(convertToString[arrCounter++]);
                this.SeqNbr = Convert.ToInt32(convertToString[arrCounter++]);
                this.SupEffDt = Util.StringUtil.ConvertToDateTime(convertToString[arrCounter++]);
                this.SupNbr = Convert.ToInt16(convertToString[arrCounter++]);
                this.TaxAmt = Convert.ToDecimal(convertToString[arrCounter++]);
                this.TaxRateInd = convertToString[arrCounter++];
                this.VehCcyy = convertToString[arrCounter++];
                this.VehClassInd = convertToString[arrCounter++];
                this.VehId = Convert.ToInt32(convertToString[arrCounter++]);
                this.Vin = convertToString[arrCounter++];
                this.LeaseInd = convertToString[arrCounter++];
                // UID is parsed with StringUtil.ConvertToInt, unlike the other integer fields,
                // which use Convert.ToInt32.
                this.UID = Util.StringUtil.ConvertToInt(convertToString[arrCounter++]);
                this.WorkStationId = convertToString[arrCounter++];
                // The token is indexed twice, once for the empty check and once for parsing, so
                // arrCounter is advanced in a separate statement. An empty token gives
                // DateTime.MinValue without calling ConvertToDateTime.
                this.LAST_UPD_TS = convertToString[arrCounter] == "" ? System.DateTime.MinValue : Util.StringUtil.ConvertToDateTime(convertToString[arrCounter]); arrCounter++;
                // The last read is index 54; any later tokens are ignored, and an array shorter
                // than 55 entries throws IndexOutOfRangeException partway through.
                this.LAST_UPD_USERID = convertToString[arrCounter++];

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
