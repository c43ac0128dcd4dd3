/*
 * Holds the attributes of one vehicle that fee computation reads and writes: plate, sticker,
 * weight, price, date, flag, owner and sales-tax values, each kept in a private field and exposed
 * through get/set method pairs or properties. The copy constructor clones nearly all of that state
 * into a new object. getIdenticalVehicles lazily seeds a list of vehicle ids with this vehicle's
 * own id. equals compares a fixed subset of fee-related attributes, and toString renders a
 * selection of fields as text. No setter validates its input, so any check on range, format or
 * null belongs to the callers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.welvidex.feecalc;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// Title: VehicleBase<br> 
	/// Description: BusObj for vehicle<br> 
	/// </summary>
    public class VehicleBase
    {
        #region Instance Variables
        /// <summary>
        /// Each field keeps its language default until it is set: null for string, 0 for int,
        /// double, float and decimal, false for Boolean, and DateTime.MinValue for DateTime. Code
        /// testing whether a date was supplied must compare against DateTime.MinValue, and code
        /// testing a count or weight cannot tell an unset 0 from a real 0.
        /// </summary>
        private string personalisedPlateNumber;
        private int firstRegisteredYear;
        /// <summary>
        /// Capitalized unlike the other fields, and held as a string while firstRegisteredYear is
        /// an int, so comparing the two needs a conversion; it is read and written only through
        /// getNextFeeCalcYear and setNextFeeCalcYear.
        /// </summary>
        private string NextFeeCalcYear;
        private string stickerType;   
        /// <summary>
        /// stickerCCYY is a string, whereas plateCCYY further down is an int, so the two cannot be
        /// compared or assigned to each other without conversion.
        /// </summary>
        private string stickerCCYY;
        private string countryPlateType;   
        private string countryPlateNumber;
        private int creditMmNumber;
        private int regId;
		private string vin;
		private string vehicleId;
		private string vehicleType;
		private int unladenWeight;
		private string fuelType;
		private int modelYear;
		private int seats;
		private int axels;
		/// <summary>
		/// Prices use three numeric types: factoryPrice and msrpPrice are double, purchasePrice and
		/// purchasePriceCad are float, and appraisedFairValue and tradeInValue are decimal.
		/// Combining a decimal with either of the others in arithmetic needs an explicit cast, and
		/// the conversion can round.
		/// </summary>
		private double factoryPrice;
        private double msrpPrice;
		/// <summary>
		/// Exposed two ways: getFeeComputationDate returns it as text built by
		/// DateTimeUtil.getDateAsYYYYMM, and getFeeComputationDateAsDate returns the stored
		/// DateTime. It is also one of the fields equals compares.
		/// </summary>
		private DateTime feeComputationDate;
		private DateTime trailerBillReceiptDate;
		private int weightGroupNumber;
		private int months;
		private int backFeeWeight;
		/// <summary>
		/// Reached through getBackFeeMonth and setBackFeeMonth, whose names are singular while the
		/// field name is plural.
		/// </summary>
		private int backFeeMonths;
		private DateTime backFeePenaltyDt;
		/// <summary>
		/// Flags and indicators in this class are strings, not bools, even where an accessor is
		/// named isXxx. Their allowed values are decided by the callers, and nothing here restricts
		/// or normalizes them, so case and spacing matter in any comparison a caller makes.
		/// </summary>
		private string calrarioFlag;
		private string calrarioTrailerFlag;
		private string ralrorelSpecialTrackIndicator;
		private string calrarioSpecialTrackIndicator;
		private string plateReturnedFlag;
		private string cabCardFlag;
		private DateTime cabCardIssueDt;
		private string admFlag;
        private string secondHalfFlag;
        private string personalizedFlag;
        private string distinctiveTagflag;
        private string citationFlag;
        private string changeOwnerFlag;
        private string replaceTag;
        private string penaltyFlag;
        private string mcoFlag;
        /// <summary>
        /// A decimal that toString prints under the name appraisedFairValue; appraisedDate,
        /// declared further down, is its separate DateTime companion.
        /// </summary>
        private decimal appraisedFairValue;
        private int combinedAxels;
        private float purchasePrice;
        private float purchasePriceCad;
        private DateTime purchaseDate;
        private int grossWeight;
        /// <summary>
        /// firstOperativeDate, dealDate, leaseDate and otherDate are four independent dates. Each
        /// one is DateTime.MinValue until set, and none of them appears in equals or toString.
        /// </summary>
        private DateTime otherDate;										//added part for fee computation
        private DateTime firstOperativeDate;
        private DateTime dealDate;
        private DateTime leaseDate;
        /// <summary>
        /// Declared with the String alias, which is the same type as string.
        /// </summary>
        private String feeCompInd;

        /// <summary>
        /// Read and written through getPaymentType and setPaymentType.
        /// </summary>
        private string paymenttype;                                 //Added to store Paymet type
        /// <summary>
        /// Read and written through getDeletionDate and setDeletionDate.
        /// </summary>
        private DateTime vehDeletionDate;                         //Added to store Deletion Date
        /// <summary>
        /// Reached through getPlateReturnDate and setPlateReturnDate, and independent of the
        /// plateReturnedFlag string: setting one does not change the other.
        /// </summary>
        private DateTime plateReturnedDate;
        private DateTime claimReceiptDate;
        private string suppStatus;
        /// <summary>
        /// Spelled countyWieght here; the accessors that reach it are getCountyWeight and
        /// setCountyWeight.
        /// </summary>
        private int countyWieght;
        private string countyCd;
        /// <summary>
        /// Assigned as given by setVehicleFeeList and by the copy constructor. toString appends
        /// whatever this object's own ToString returns.
        /// </summary>
        private VehicleFeeList vehicleFeeList;
        private DateTime vehSuppEffDtWhenAdded;
        private string chargeReplateVehiclePermitFlag;
        private string chargeReplaceValidationSticker;
        private int numberOfTire;
        private string newTire;
        private string newPlateF;
        private string baseJurCreditWaiveF;
        /// <summary>
        /// An int exposed through the PlateCCYY property rather than through get/set methods.
        /// </summary>
        private int plateCCYY;
        private string tearInd;
        private string specialUseField;
        private string nonUseF;
        private string refundInd;
        private string newDalvaroTitleReq;
        private string titlelesseeIndicator;
        private string lienHolder;
        private string restrictedPlateType;
        private string mainFrameBodyStyle;
        private string specialPermitFlag;
        private string luggageRack;
        private string overrideStickerFee;
        private string overrideTAFee;
        /// <summary>
        /// The four Boolean fields default to false and are exposed through the IsWrecker,
        /// IsMobileHomeTotor, IsSpecialMobile and IsNYTruckTractor properties.
        /// </summary>
        private Boolean isWrecker;
        private Boolean isMobileHomeTotor;
        private Boolean isSpecialMobile;
        private int srvcTransId;
        private int distance;
        private string distanceType;
        private string logoPlateF;
        private Boolean isNYTruckTractor;
        private string tonRating;
        private string regulationCode;
        private DateTime appraisedDate;
        private DateTime outOfStateDate;
        private string originalVehicleType;
        private string newStickerFlag;
        /// <summary>
        /// Created eagerly, so getIdenticalVehicles and setIdenticalVehicle can use it without a
        /// null check; setIdenticalVehicles can later replace it with any list, null included.
        /// </summary>
        private List<string> identicalVehicles = new List<string>();
        /// <summary>
        /// Independent of unladenWeight: neither setter converts or updates the other, so a caller
        /// that needs both must set both.
        /// </summary>
        private int unladenWeightInKg;
        private string secondPlateF;
        private string overrideSeconPlateFee;
        private string delReasonInd;
        private string ownerName;
        private string overridePlateFee;
        private string exitTaxApplicable;
        private string ownerCustNbr;
        private string vehOwnerChangeAmend;
        private string exitTaxResponsibility;
        private string useMJVTax;
        private string tradeInF;
        /// <summary>
        /// Reached through getTradeInAllowance and setTradeInAllowance, while the string flag
        /// tradeInF has its own TradeInF property.
        /// </summary>
        private decimal tradeInValue;
        private string claimExemptF;
        private string salesTaxNumber;
        /// <summary>
        /// An int, unlike the other sales-tax values, read and written through getSalesTaxExemption
        /// and setSalesTaxExemption.
        /// </summary>
        private int salesTaxExempt;
        private string form20DocF;
        private string calculateSalesTaxF;
        /// <summary>
        /// Read and written through getDocStatInd and setDocStatInd.
        /// </summary>
        private string docStat;
        private DateTime newSupEffDate;
        private string ownerType; 
        /// <summary>
        /// Separate from fuelType. Nothing in this class copies one into the other, and only
        /// fuelType takes part in equals.
        /// </summary>
        private string oldFuelType;
        #endregion

		#region Constructors
		/// <summary>
		/// Leaves every field at its default; the object is filled in afterwards through the
		/// setters and properties.
		/// </summary>
		public VehicleBase()
		{
        }

        /// <summary>
        /// Copy constructor. It reads every value from vehicleBase, so a null argument throws
        /// NullReferenceException on the first access.
        /// </summary>
        public VehicleBase(VehicleBase vehicleBase) 
		{
            // Every private field except identicalVehicles is copied, plus the auto-properties
            // TaxDistrictId, VehOperationTypeInd and WreckerFlag. The new object therefore starts
            // with its own empty identical-vehicle list. NewPurchaseAmount, NewPurchaseDate,
            // IsOwnerShipChange, IsChargeCityTax, IsChargeGLD, PostageFeeInd and SelfIssuanceInv
            // are not copied and keep their defaults of 0, DateTime.MinValue or null.
            this.personalisedPlateNumber = vehicleBase.personalisedPlateNumber;
            this.firstRegisteredYear = vehicleBase.firstRegisteredYear;
            this.NextFeeCalcYear = vehicleBase.NextFeeCalcYear;
            this.stickerType = vehicleBase.stickerType;
            this.stickerCCYY = vehicleBase.stickerCCYY;
            this.countryPlateType = vehicleBase.countryPlateType;
            this.countryPlateNumber = vehicleBase.countryPlateNumber;
            this.creditMmNumber = vehicleBase.creditMmNumber;
            this.regId = vehicleBase.regId;
            this.vin = vehicleBase.vin;
            this.vehicleId = vehicleBase.vehicleId;
            this.vehicleType = vehicleBase.vehicleType;
            this.unladenWeight = vehicleBase.unladenWeight;
            this.fuelType = vehicleBase.fuelType;
            this.modelYear = vehicleBase.modelYear;
            this.seats = vehicleBase.seats;
            this.axels = vehicleBase.axels;
            this.factoryPrice = vehicleBase.factoryPrice;
            this.msrpPrice = vehicleBase.msrpPrice;
            this.feeComputationDate = vehicleBase.feeComputationDate;
            this.trailerBillReceiptDate = vehicleBase.trailerBillReceiptDate;
            this.weightGroupNumber = vehicleBase.weightGroupNumber;
            this.months = vehicleBase.months;
            this.backFeeWeight = vehicleBase.backFeeWeight;
            this.backFeeMonths = vehicleBase.backFeeMonths;
            this.backFeePenaltyDt = vehicleBase.backFeePenaltyDt;
            this.calrarioFlag = vehicleBase.calrarioFlag;
            this.calrarioTrailerFlag = vehicleBase.calrarioTrailerFlag;
            this.ralrorelSpecialTrackIndicator = vehicleBase.ralrorelSpecialTrackIndicator;
            this.calrarioSpecialTrackIndicator = vehicleBase.calrarioSpecialTrackIndicator;
            this.plateReturnedFlag = vehicleBase.plateReturnedFlag;
            this.cabCardFlag = vehicleBase.cabCardFlag;
            this.cabCardIssueDt = vehicleBase.cabCardIssueDt;
            this.admFlag = vehicleBase.admFlag;
            this.secondHalfFlag = vehicleBase.secondHalfFlag;
            this.personalizedFlag = vehicleBase.personalizedFlag;
            this.distinctiveTagflag = vehicleBase.distinctiveTagflag;
            this.citationFlag = vehicleBase.citationFlag;
            this.changeOwnerFlag = vehicleBase.changeOwnerFlag;
            this.replaceTag = vehicleBase.replaceTag;
            this.penaltyFlag = vehicleBase.penaltyFlag;
            this.mcoFlag = vehicleBase.mcoFlag;
            this.combinedAxels = vehicleBase.combinedAxels;
            this.purchasePrice = vehicleBase.purchasePrice;
            this.purchasePriceCad = vehicleBase.purchasePriceCad;
            this.purchaseDate = vehicleBase.purchaseDate;
            this.grossWeight = vehicleBase.grossWeight;
            this.otherDate = vehicleBase.otherDate;
            this.firstOperativeDate = vehicleBase.firstOperativeDate;
            this.dealDate = vehicleBase.dealDate;
            this.leaseDate = vehicleBase.leaseDate;
            this.feeCompInd = vehicleBase.feeCompInd;
            // Assigned without the this. prefix, but it writes the same field as the pattern used
            // on the other lines.
            paymenttype = vehicleBase.paymenttype;
            this.vehDeletionDate = vehicleBase.vehDeletionDate;
            this.plateReturnedDate = vehicleBase.plateReturnedDate;
            this.claimReceiptDate = vehicleBase.claimReceiptDate;
            this.suppStatus = vehicleBase.suppStatus;
            this.countyWieght = vehicleBase.countyWieght;
            this.countyCd = vehicleBase.countyCd;
            this.vehicleFeeList = vehicleBase.vehicleFeeList;
            this.vehSuppEffDtWhenAdded = vehicleBase.vehSuppEffDtWhenAdded;
            this.chargeReplateVehiclePermitFlag = vehicleBase.chargeReplateVehiclePermitFlag;
            this.newPlateF = vehicleBase.newPlateF;
            this.baseJurCreditWaiveF = vehicleBase.baseJurCreditWaiveF;
            this.plateCCYY = vehicleBase.plateCCYY;
            this.tearInd = vehicleBase.tearInd;
            this.specialUseField = vehicleBase.specialUseField;            
            this.nonUseF = vehicleBase.nonUseF;
            this.refundInd = vehicleBase.refundInd;
            this.restrictedPlateType = vehicleBase.restrictedPlateType;
            // From here through OverrideTAFee, values are read through the source's public
            // properties instead of its fields. Those properties only return the same fields, so
            // the result matches a direct field copy.
            this.mainFrameBodyStyle = vehicleBase.MainFrameBodyStyle;
            this.originalVehicleType = vehicleBase.OriginalVehicleType;
            this.specialPermitFlag = vehicleBase.SpecialPermitFlag;
            this.luggageRack = vehicleBase.LuggageRack;
            this.newStickerFlag = vehicleBase.NewStickerFlag;
            this.overrideStickerFee = vehicleBase.OverrideStickerFee;
            this.overrideTAFee = vehicleBase.OverrideTAFee;
            this.isWrecker = vehicleBase.isWrecker;
            this.isSpecialMobile = vehicleBase.isSpecialMobile;
            this.distanceType = vehicleBase.distanceType;
            this.appraisedDate = vehicleBase.appraisedDate;
            this.numberOfTire = vehicleBase.numberOfTire;
            this.newTire = vehicleBase.newTire;
            this.chargeReplaceValidationSticker = vehicleBase.chargeReplaceValidationSticker;
            this.newDalvaroTitleReq = vehicleBase.newDalvaroTitleReq;
            this.titlelesseeIndicator = vehicleBase.titlelesseeIndicator;
            this.lienHolder = vehicleBase.lienHolder;
            this.secondPlateF = vehicleBase.secondPlateF;
            this.overrideSeconPlateFee = vehicleBase.overrideSeconPlateFee;
            this.overridePlateFee = vehicleBase.overridePlateFee;
            this.delReasonInd = vehicleBase.delReasonInd;
            this.isMobileHomeTotor = vehicleBase.isMobileHomeTotor;
            this.srvcTransId = vehicleBase.srvcTransId;
            this.distance = vehicleBase.distance;
            this.logoPlateF= vehicleBase.logoPlateF;
            this.regulationCode = vehicleBase.regulationCode;
            // TaxDistrictId, VehOperationTypeInd and WreckerFlag are auto-properties with
            // compiler-generated backing fields, so they can only be copied through their
            // properties.
            this.TaxDistrictId = vehicleBase.TaxDistrictId;
            this.VehOperationTypeInd = vehicleBase.VehOperationTypeInd;
            this.WreckerFlag = vehicleBase.WreckerFlag;
            this.appraisedFairValue = vehicleBase.appraisedFairValue;
            this.unladenWeightInKg = vehicleBase.unladenWeightInKg;
            this.isNYTruckTractor = vehicleBase.isNYTruckTractor;
            this.tonRating = vehicleBase.tonRating;
            this.ownerName = vehicleBase.ownerName;
            this.vehOwnerChangeAmend = vehicleBase.vehOwnerChangeAmend;
            this.exitTaxApplicable = vehicleBase.exitTaxApplicable;
            this.ownerCustNbr = vehicleBase.ownerCustNbr;
            this.exitTaxResponsibility = vehicleBase.exitTaxResponsibility;
            this.useMJVTax = vehicleBase.useMJVTax;
            this.tradeInF = vehicleBase.tradeInF;
            this.newSupEffDate = vehicleBase.newSupEffDate;
            this.ownerType = vehicleBase.ownerType;
            this.outOfStateDate = vehicleBase.outOfStateDate;
            this.oldFuelType = vehicleBase.oldFuelType;
            this.tradeInValue = vehicleBase.tradeInValue;
            this.claimExemptF = vehicleBase.claimExemptF;
            this.salesTaxNumber = vehicleBase.salesTaxNumber;
            this.salesTaxExempt = vehicleBase.salesTaxExempt;
            this.form20DocF = vehicleBase.form20DocF;
            this.calculateSalesTaxF = vehicleBase.calculateSalesTaxF;
            this.docStat = vehicleBase.docStat;
        }
        #endregion

        #region Methods
        /** 
         * @return
         */
        public DateTime getTrailerBillReceiptDate()
        {
            // Returns DateTime.MinValue if setTrailerBillReceiptDate was never called, because
            // DateTime is a value type with that default.
            return trailerBillReceiptDate;
        }

        /** 
		 * @param date
		 */
        public void setTrailerBillReceiptDate(DateTime billReceiptDate)
        {
            trailerBillReceiptDate = billReceiptDate;
        }

        /**
         * Getter method for for vehSuppEffDtWhenAdded
         * @return vehSuppEffDtWhenAdded
         */
        public DateTime getVehSuppEffDtWhenAdded()
        {
            // A plain accessor pair with no validation. The value is copied by the copy
            // constructor but is neither compared in equals nor printed by toString.
            return vehSuppEffDtWhenAdded;
        }

        /**
         * Setter method for for vehSuppEffDtWhenAdded
         * @param vehSuppEffDtWhenAdded 
         */
        public void setVehSuppEffDtWhenAdded(DateTime vehSuppEffDtWhenAdded)
        {
            this.vehSuppEffDtWhenAdded = vehSuppEffDtWhenAdded;
        }
        /** 
		 * @return backFeeWeight
		 */
        public int getBackFeeWeight()
        {
            // backFeeWeight, like the other back-fee values, plays no part in equals or toString,
            // so two vehicles that differ only in back-fee data compare equal.
            return backFeeWeight;
        }

        /** 
		 * @param i
		 */
        public void setBackFeeWeight(int i)
        {
            backFeeWeight = i;
        }

        // Remove Credit : Backfee changes 
        /** 
		 * @return backFeeMonths
		 */
        public int getBackFeeMonth()
        {
            // Returns the backFeeMonths field despite the singular method name.
            return backFeeMonths;
        }

        /** 
		 * @param j
		 */
        public void setBackFeeMonth(int j)
        {
            backFeeMonths = j;
        }

        //Remove Credit: Backfee changes 
        /** 
		* @return
		*/
        public DateTime getBackFeePenaltyDt()
        {
            // DateTime.MinValue when no penalty date has been set.
            return backFeePenaltyDt;
        }

        /** 
		 * @param value 
		 */
        public void setBackFeePenaltyDt(DateTime value)
        {
            backFeePenaltyDt = value;
        }

        /** 
		 * @return
		 */
        public int getFirstRegisteredYear()
        {
            // An int that defaults to 0 until set; the code does not check that it is a plausible
            // year.
            return firstRegisteredYear;
        }

        /** 
         * @param year
         */
        public void setFirstRegisteredYear(int year)
        {
            firstRegisteredYear = year;
        }

        /** 
         * @return
         */
        public string getNextFeeCalcYear()
        {
            // Returns null until setNextFeeCalcYear is called. The string is stored exactly as
            // given, with no year-format check.
            return NextFeeCalcYear;
        }
        public void setNextFeeCalcYear(string feecalcyears)
        {
            NextFeeCalcYear = feecalcyears;
        }

        /**
         * Getter method for paymenttype
         * @return 
         */
        public string getPaymentType()
        {
            // null until set; not included in equals or toString.
            return paymenttype;
        }

        /** 
         * Setter method for paymenttype
         * @param 
        */
        public void setPaymentType(string paytype)
        {
            this.paymenttype = paytype;
        }

        /**
         * Getter method for suppStatus
         * @return suppStatus
         */
        public string getSuppStatus()
        {
            // null until setSuppStatus is called; the string is returned exactly as stored.
            return suppStatus;
        }

        /**
         * Setter method for suppStatus
         * @param supstatus 
         */
        public void setSuppStatus(string supstatus)
        {
            this.suppStatus = supstatus;
        }

        /**
         * Getter method for Deletion Date
         * @return 
         */
        public DateTime getDeletionDate()
        {
            // Returns vehDeletionDate, where DateTime.MinValue means no deletion date was set.
            return vehDeletionDate;
        }

        /**
         * Setter method for Deletion Date
         * @param 
         */
        public void setDeletionDate(DateTime deldate)
        {
            this.vehDeletionDate = deldate;
        }

        /**
         * Getter method for combinedAxels
         * @return Returns the combinedAxels.
         */
        public int getCombinedAxels()
        {
            // Separate from axels: only axels takes part in equals, though toString prints both,
            // axels under Axels and this one under CombinedAxles.
            return combinedAxels;
        }

        /**
         * Getter method for purchasePrice.
         * @return Returns the purchasePrice.
         */
        public float getPurchasePrice()
        {
            // Returned as a float. purchasePrice and purchasePriceCad are independent values, and
            // nothing here converts between them.
            return purchasePrice;
        }

        /**
         * Getter method for purchasePriceCad.
         * @return Returns the purchasePriceCad.
         */
        public float getPurchasePriceCad()
        {
            return purchasePriceCad;
        }

        /**
         * Getter method for the purchaseDate.
         * @return Returns the purchaseDate.
         */
        public DateTime getPurchaseDate()
        {
            // DateTime.MinValue until setPurchaseDate is called; toString prints it in the current
            // culture's default date format.
            return purchaseDate;
        }

        /**
         * Getter method for calrarioFlag.
         * @return Returns the calrarioFlag.
         */
        public string getCalrarioFlag()
        {
            // Same field that isCalrarioFlag returns; both accessors give the raw string.
            return calrarioFlag;
        }

        /**
         * Getter method for firstOperativeDate.
         * @return Returns the firstOperativeDate.
         */
        public DateTime getFirstOperativeDate()
        {
            return firstOperativeDate;
        }

        /**
         * Getter method for dealDate.
         * @return Returns the dealDate.
         */
        public DateTime getDealDate()
        {
            return dealDate;
        }

        /**
         * Getter method for leaseDate.
         * @return Returns the leaseDate.
         */
        public DateTime getLeaseDate()
        {
            return leaseDate;
        }

        /**
         * Getter method for otherDate.
         * @return Returns the otherDate.
         */
        public DateTime getOtherDate()
        {
            return otherDate;
        }
        
        /**
         * @return Returns the outOfStateDate.
         */
        public DateTime getOutOfStateDate()
        {
            // Printed by neither toString nor equals; DateTime.MinValue until setOutOfStateDate is
            // called.
            return outOfStateDate;
        }
        /**
         * @return Returns the grossWeight.
         */
        public int getGrossWeight()
        {
            // Independent of unladenWeight and unladenWeightInKg. toString prints it, but equals
            // does not compare it.
            return grossWeight;
        }
        /** 
         * Getter method for feeCompInd.
         * @return Returns the feeCompInd.
         */
        public string getFeeCompInd()
        {
            // null until setFeeCompInd is called.
            return feeCompInd;
        }
        /**
         * @param date.
         */
        public void setOutOfStateDate(DateTime date)
        {
            this.outOfStateDate = date;
        }
        /**
         * Setter method for combinedAxels
         * @param value
         */
        public void setCombinedAxels(int i)
        {
            // No range check, so 0 or negative axle counts are stored as given.
            this.combinedAxels = i;
        }

        /**
         * Setter method for purchasePrice.
         * @param float1 The purchasePrice to set.
         */
        public void setPurchasePrice(float float1)
        {
            // Stores the float as given, and negative values are accepted. A float holds about
            // seven significant digits, so large amounts may not round-trip exactly.
            purchasePrice = float1;
        }

        /** 
         * Setter method for purchasePriceCad.
         * @param float1 The purchasePriceCad to set.
         */
        public void setPurchasePriceCad(float float1)
        {
            purchasePriceCad = float1;
        }

        /** 
         * Setter method for purchaseDate.
         * @param date The purchaseDate to set.
         */
        public void setPurchaseDate(DateTime date)
        {
            this.purchaseDate = date;
        }

        /**
         * Setter method for firstOperativeDate.
         * @param date The firstOperativeDate to set.
         */
        public void setFirstOperativeDate(DateTime date)
        {
            // Each date setter in this group stores the full DateTime, time of day included.
            this.firstOperativeDate = date;
        }

        /**
         * Setter method for leaseDate.
         * @param date The leaseDate to set.
         */
        public void setLeaseDate(DateTime date)
        {
            this.leaseDate = date;
        }

        /**
         * Setter method for otherDate.
         * @param date The otherDate to set.
         */
        public void setOtherDate(DateTime date)
        {
            this.otherDate = date;
        }

        /**
         * Setter method for dealDate.
         * @param date The dealDate to set.
         */
        public void setDealDate(DateTime date)
        {
            this.dealDate = date;
        }

        /**
         * Setter method for grossWeight.
         * @param grossWeight The grossWeight to set.
         */
        public void setGrossWeight(int grossWeight)
        {
            this.grossWeight = grossWeight;
        }

        /**
         * @param feecompind1 The FeeCompInd to set.
         */
        public void setFeeCompInd(string feecompind1)
        {
            // Stores the string as given, null included.
            this.feeCompInd = feecompind1;
        }

        /** 
         * Getter method for axels.
         * @return Returns the axels.
         */
        public int getAxels()
        {
            // One of the ten fields equals compares.
            return axels;
        }

        /** 
         * Getter method for factoryPrice.
         * @return Returns the factoryPrice.
         */
        public double getFactoryPrice()
        {
            // equals compares this value with ==, so two prices that differ only in their last
            // binary digit count as different vehicles.
            return factoryPrice;
        }

        public double getMsrpPrice()
        {
            // Separate from factoryPrice; it takes no part in equals or toString.
            return msrpPrice;
        }

        /** 
         * Getter method for feeComputationDate.
         * @return Returns the feeComputationDate.
         */
        public string getFeeComputationDate()
        {
            // The getter and setter types differ: setFeeComputationDate takes a DateTime, but this
            // getter returns the text produced by DateTimeUtil.getDateAsYYYYMM. Use
            // getFeeComputationDateAsDate when the DateTime itself is needed.
            return DateTimeUtil.getDateAsYYYYMM(feeComputationDate);
        }
        public DateTime getFeeComputationDateAsDate()
        {
            // Returns the stored DateTime unchanged, time of day included; equals compares the
            // full value, not only the part the text getter shows.
            return feeComputationDate;
        }

        /**
         * Getter method for fuelType.
         * @return Returns the fuelType.
         */
        public string getFuelType()
        {
            // Compared in equals through fuelType.Equals, so this object's value must be non-null
            // whenever equals is called.
            return fuelType;
        }

        /** 
         * Getter method for modelYear.
         * @return Returns the modelYear.
         */
        public int getModelYear()
        {
            // An int that defaults to 0; one of the fields equals compares.
            return modelYear;
        }

        /** 
         * Getter method for seats.
         * @return Returns the seats.
         */
        public int getSeats()
        {
            // Compared in equals and printed by toString; 0 when never set.
            return this.seats;
        }

        /**
         * Getter method for unladenWeight.
         * @return Returns the unladenWeight.
         */
        public int getUnladenWeight()
        {
            // Compared in equals. It is not kept in step with unladenWeightInKg.
            return unladenWeight;
        }

        /**
         * Getter method for vehicleId.
         * @return Returns the vehicleId.
         */
        public string getVehicleId()
        {
            // The same id that getIdenticalVehicles places in an empty list.
            return vehicleId;
        }

        /**
         * Getter method for vehicleType.
         * @return Returns the vehicleType.
         */
        public string getVehicleType()
        {
            // The first field equals checks, by calling vehicleType.Equals on this object's value.
            return vehicleType;
        }

        /**
         * Getter method for vin.
         * @return Returns the vin.
         */
        public string getVin()
        {
            // Printed first by toString, but not compared in equals, so two objects with different
            // VINs can still compare equal.
            return vin;
        }

        /** 
         * Setter method for axels.
         * @param i The axels to set.
         */
        public void setAxels(int i)
        {
            axels = i;
        }

        /** 
         * Setter method for factoryPrice.
         * @param float1 The factoryPrice to set.
         */
        public void setFactoryPrice(double float1)
        {
            // The parameter is named float1 but typed double, matching the field.
            factoryPrice = float1;
        }

        /// <summary>
        /// Stores the double as given; not part of equals or toString.
        /// </summary>
        public void setMsrpPrice(double float1)
        {
            msrpPrice = float1;
        }

        /** 
         * Setter method for feeComputationDate.
         * @param date The feeComputationDate to set.
         */
        public void setFeeComputationDate(DateTime date)
        {
            // Stores the full DateTime. getFeeComputationDate later turns it into text through
            // DateTimeUtil.
            feeComputationDate = date;
        }

        /** 
         * Setter method for fuelType.
         * @param FuelTypestring The fuelType to set.
         */
        public void setFuelType(string FuelTypestring)
        {
            // Stores the string as given; a null here makes a later call to equals on this object
            // throw.
            fuelType= FuelTypestring;
        }

        /**
         * Setter method for modelYear.
         * @param modelYear The modelYear to set.
         */
        public void setModelYear(int modelYear)
        {
            this.modelYear = modelYear;
        }

        /** 
         * Setter method for seats.
         * @param i The seats to set.
         */
        public void setSeats(int i)
        {
            this.seats = i;
        }

        /** 
         * Setter method for unladenWeight.
         * @param unladenWeight The unladenWeight to set.
         */
        public void setUnladenWeight(int unladenWeight)
        {
            // Does not update unladenWeightInKg.
            this.unladenWeight = unladenWeight;
        }

        /** 
         * Setter method for vehicleId.
         * @param VehicleIdstring The vehicleId to set.
         */
        public void setVehicleId(string VehicleIdstring)
        {
            // Changing vehicleId after getIdenticalVehicles has run does not change the id already
            // placed in that list.
            vehicleId = VehicleIdstring;
        }

        /**
         * Setter method for vehicleType.
         * @param VehicleTypestring The vehicleType to set.
         */
        public void setVehicleType(string VehicleTypestring)
        {
            // A null here makes a later call to equals on this object throw, because equals calls
            // vehicleType.Equals.
            vehicleType = VehicleTypestring;
        }

        /**
         * Setter method for vin.
         * @param Vinstring The vin to set.
         */
        public void setVin(string Vinstring)
        {
            vin = Vinstring;
        }

        /**
         * Getter method for weightGroupNumber.
         * @return Returns the weightGroupNumber.
         */
        public int getWeightGroupNumber()
        {
            // Compared in equals and printed by toString; 0 when never set.
            return weightGroupNumber;
        }

        /**
         * Setter method for weightGroupNumber.
         * @param i The weightGroupNumber to set.
         */
        public void setWeightGroupNumber(int i)
        {
            weightGroupNumber = i;
        }

        /** 
         * Getter method for months.
         * @return Returns the months.
         */
        public int getMonths()
        {
            // Compared in equals and printed by toString; no range is enforced.
            return months;
        }

        /**
         * Setter method for months.
         * @param months The months to set.
         */
        public void setMonths(int months)
        {
            this.months = months;
        }

        /** 
         * @return Returns the IdenticalVehicles list.
         */
        public List<string> getIdenticalVehicles()
        {
            // The first call on an empty list adds this vehicle's own vehicleId, so the list is
            // never returned empty. Example: with vehicleId "V1" and nothing added, the first call
            // returns ["V1"], and later calls return that same one-item list. If vehicleId is
            // still null, a null entry is added. If setIdenticalVehicles stored null, reading
            // Count throws NullReferenceException.
            if (identicalVehicles.Count == 0)
            {
                identicalVehicles.Add(vehicleId);
            }
            // Returns the live list, not a copy, so callers that add or remove items change this
            // object's state directly.
            return identicalVehicles;
        }

        /** 
         * @param vehicleId The vehicleId to add.
         */
        public void setIdenticalVehicle(string vehicleId)
        {
            // Appends with no duplicate or null check. If this runs before getIdenticalVehicles,
            // the list is no longer empty and the own id is never seeded. Example:
            // setIdenticalVehicle("V2") followed by getIdenticalVehicles returns ["V2"], not
            // ["V1", "V2"].
            identicalVehicles.Add(vehicleId);
        }

        public bool equals(Object o)
        {
            // Named in lowercase, so it does not override Object.Equals. It runs only where it is
            // called by name, and GetHashCode is left unchanged. A null o, or any object that is
            // not a VehicleBase, fails the is test and returns false.
            if (o is VehicleBase)
            {

                VehicleBase v = (VehicleBase)o;

                // Compares ten fee-related attributes and nothing else, so objects with different
                // vin, vehicleId or owner values still compare equal. The two string checks call
                // Equals on this object's values, which throws NullReferenceException when
                // this.vehicleType or this.fuelType is null; a null on v's side only gives false.
                // DateTime equality compares ticks, so dates differing by one second are unequal.
                if (this.vehicleType.Equals(v.vehicleType) && this.fuelType.Equals(v.fuelType) &&
                        this.feeComputationDate.Equals(v.feeComputationDate) &&
                        this.unladenWeight == v.unladenWeight && this.modelYear == v.modelYear &&
                        this.seats == v.seats && this.axels == v.axels &&
                        this.factoryPrice == v.factoryPrice &&
                        this.weightGroupNumber == v.weightGroupNumber &&
                        this.months == v.months)
                {
                    return true;
                }
            }
            return false;
        }

        /** 
         * @return
         */
        public string toString()
        {
            // Builds a bracketed list of name=value pairs for a subset of the fields. A null
            // string appends nothing, so an unset vin appears as "vin=,", and DateTime values use
            // the current culture's default format.
            StringBuilder bbuff = new StringBuilder();
            bbuff.Append("VehicleBase=[vin=");
            bbuff.Append(vin);
            bbuff.Append(", VehicleId=");
            bbuff.Append(vehicleId);
            bbuff.Append(", VehicleType=");
            bbuff.Append(vehicleType);
            bbuff.Append(", UnladenWeight=");
            bbuff.Append(unladenWeight);
            bbuff.Append(", FuelType=");
            bbuff.Append(fuelType);
            bbuff.Append(", ModelYear=");
            bbuff.Append(modelYear);
            bbuff.Append(", Seats=");
            bbuff.Append(seats);
            bbuff.Append(", Axels=");
            bbuff.Append(axels);
            bbuff.Append(", CalrarioFlag=");
            bbuff.Append(calrarioFlag);
            bbuff.Append(", CalrarioTrailerFlag=");
            bbuff.Append(calrarioTrailerFlag);
            bbuff.Append(", RalrorelSpecialTrackIndicator=");
            bbuff.Append(ralrorelSpecialTrackIndicator);
            bbuff.Append(", calrarioSpecialTrackIndicator=");
            bbuff.Append(calrarioSpecialTrackIndicator);
            bbuff.Append(", PlateReturnedFlag=");
            bbuff.Append(plateReturnedFlag);
            bbuff.Append(", cabCardFlag=");
            bbuff.Append(cabCardFlag);
            bbuff.Append(", cabCardIssueDt=");
            bbuff.Append(cabCardIssueDt);
            bbuff.Append(", admFlag=");
            bbuff.Append(admFlag);
            bbuff.Append(", FactoryPrice=");
            bbuff.Append(factoryPrice);
            bbuff.Append(", CombinedAxles=");
            bbuff.Append(combinedAxels);
            bbuff.Append(", PurchasePrice=");
            bbuff.Append(purchasePrice);
            bbuff.Append(", PurchasePriceCad=");
            bbuff.Append(purchasePriceCad);
            bbuff.Append(", PurchaseDate=");
            bbuff.Append(purchaseDate);
            bbuff.Append(", GrossWeight=");
            bbuff.Append(grossWeight);
            bbuff.Append(", FeeComputationDate=");
            bbuff.Append(feeComputationDate);
            bbuff.Append(", WeightGroupNumber=");
            bbuff.Append(weightGroupNumber);
            bbuff.Append(", Months=");
            bbuff.Append(months);
            bbuff.Append(", IdenticalVehicles=");
            // StringBuilder.Append(object) calls List<string>.ToString, which yields the type name
            // rather than the ids in the list.
            bbuff.Append(identicalVehicles);
            bbuff.Append(", vehicleFeeList=");
            // Appends the result of VehicleFeeList's ToString, or nothing when vehicleFeeList is
            // null.
            bbuff.Append(vehicleFeeList);
            bbuff.Append(", appraisedFairValue=");
            bbuff.Append(appraisedFairValue);
            bbuff.Append("]");

            return bbuff.ToString();
        }

        /**
		 * @return
		 */
        public string isCalrarioFlag()
        {
            // Returns the string flag, not a bool, despite the is prefix; the value is the same as
            // getCalrarioFlag.
            return calrarioFlag;
        }

        /**
		 * @return
		 */
        public string isCalrarioTrailerFlag()
        {
            // Reads the same field as getCalrarioTrailerFlag.
            return calrarioTrailerFlag;
        }

        /**
		 * @return
		 */
        public string isPlateReturnedFlag()
        {
            // Reads the same field as getPlateReturnedFlag.
            return plateReturnedFlag;
        }

        /** 
		 * @return Returns the ralrorelSpecialTrackIndicator.
		 */
        public string getRalrorelSpecialTrackIndicator()
        {
            // Printed by toString; not compared in equals.
            return ralrorelSpecialTrackIndicator;
        }

        /** 
		 * @return Returns the calrarioSpecialTrackIndicator.
		 */
        public string getCalrarioSpecialTrackIndicator()
        {
            return calrarioSpecialTrackIndicator;
        }

        /**
         * @return Returns the CalrarioTrailerFlag.
         */
        public string getCalrarioTrailerFlag()
        {
            return calrarioTrailerFlag;
        }

        /**
		 * @param b The calrarioFlag to set.
		 */
        public void setCalrarioFlag(string b)
        {
            calrarioFlag = b;
        }

        /** 
		 * @param b The CalrarioTrailerFlag to set.
		 */
        public void setCalrarioTrailerFlag(string b)
        {
            calrarioTrailerFlag = b;
        }

        /** 
		 * Getter method for personalizedFlag.
		 * @return String
		 */
        public string getPersonalizedFlag()
        {
            // null until setPersonalizedFlag is called; nothing checks the value.
            return personalizedFlag;
        }

        /** 
		 * Setter method for personalizedFlag.
		 * @param p The personalizedFlag to set.
		 */
        public void setPersonalizedFlag(string p)
        {
            personalizedFlag = p;
        }

        /**
		 * Getter method for distinctiveTagFlag.
		 * @return String
		 */
        public string getDistinctiveTagFlag()
        {
            // The field is spelled distinctiveTagflag, with a lowercase f.
            return distinctiveTagflag;
        }

        /**
		 * Setter method for distinctiveTagFlag.
		 * @param d The distinctiveTagFlag to set.
		 */
        public void setDistinctiveTagFlag(string d)
        {
            distinctiveTagflag = d;
        }

        /**
		 * Getter method for Citation Flag.
		 * @return String
		 */
        public string getCitationFlag()
        {
            // citationFlag, changeOwnerFlag, replaceTag and penaltyFlag are plain strings with no
            // value check, and none of them appears in equals or toString.
            return citationFlag;
        }

        /**
		 * Setter method for citationFlag.
		 * @param c The citationFlag to set.
		 */
        public void setCitationFlag(string c)
        {
            citationFlag = c;
        }

        /**
		 * Getter method for change Owner Flag.
		 * @return String
		 */
        public string getChangeOwnerFlag()
        {
            return changeOwnerFlag;
        }

        /**
		 * Setter method for changeOwnerFlag.
		 * @param f The changeOwnerFlag to set.
		 */
        public void setChangeOwnerFlag(string f)
        {
            changeOwnerFlag = f;
        }

        /**
		 * Getter method for replace Tag.
		 * @return String
		 */
        public string getReplaceTag()
        {
            return replaceTag;
        }

        /**
		 * Setter method for replaceTag.
		 * @param r The replaceTag to set.
		 */
        public void setReplaceTag(string r)
        {
            replaceTag = r;
        }

        /**
		 * Getter method for penalty Flag.
		 * @return String
		 */
        public string getPenaltyFlag()
        {
            return penaltyFlag;
        }

        /** 
		 * Setter method for penalty.
		 * @param p The penaltyFlag to set.
		 */
        public void setPenaltyFlag(string p)
        {
            penaltyFlag = p;
        }


        /** 
		 * @param list The IdenticalVehicles to set.
		 */
        public void setIdenticalVehicles(List<string> list)
        {
            // Stores the caller's list reference itself, so changes the caller makes to that list
            // later are seen here. A null list makes getIdenticalVehicles throw, and a non-empty
            // list stops it from seeding the own vehicleId.
            identicalVehicles = list;
        }

        /**
		 * @param b The plateReturnedFlag to set.
		 */
        public void setPlateReturnedFlag(string b)
        {
            plateReturnedFlag = b;
        }

        /**
         * @return Returns the plateReturnedFlag.
         */
        public string getPlateReturnedFlag()
        {
            return plateReturnedFlag;
        }

        /** 
		 * @param b The ralrorelSpecialTrackIndicator to set.
		 */
        public void setRalrorelSpecialTrackIndicator(string b)
        {
            ralrorelSpecialTrackIndicator = b;
        }

        /** 
         * @param b The calrarioSpecialTrackIndicator to set.
		 */
        public void setCalrarioSpecialTrackIndicator(string b)
        {
            calrarioSpecialTrackIndicator = b;
        }

        /** 
		 * @return VehicleFeeList
		 */
        public VehicleFeeList getVehicleFeeList()
        {
            // null until setVehicleFeeList or the copy constructor assigns a value.
            return vehicleFeeList;
        }

        /**
		 * @param list The vehicleFeeList to set.
		 */
		
		public void setVehicleFeeList(VehicleFeeList list) 
		{
			vehicleFeeList = list;
		}

        public int getRegId()
        {
            // An int that defaults to 0; it is not printed by toString.
            return regId;
        }

        public void setRegId(int i)
        {
            regId = i;
        }

        /** 
		 * Getter method for appraisedFairValue.
		 * @return decimal
		 */
        public decimal getAppraisedFairValue()
        {
            // Defaults to 0 until set; toString prints it last before the closing bracket.
            return appraisedFairValue;
        }
        /**
         * Setter method for appraisedFairValue.
         * @param value The Appraised Fair Value to set.
         */
        public void setAppraisedFairValue(decimal value)
        {
            appraisedFairValue = value;
        }

        /**
         * Method getMcoFlag.
         * @return string
         */
        public string getMcoFlag()
        {
            // null until setMcoFlag is called.
            return mcoFlag;
        }

        /**
         * Method setMcoFlag.
         * @param McoFlagstring
         */
        public void setMcoFlag(string McoFlagstring)
        {
            this.mcoFlag = McoFlagstring;
        }

        /**
        * Method getAdmFlag.
        * @return string
        */
        public string getAdmFlag()
        {
            return admFlag;
        }

        /**
         * Method getCabCardFlag.
         * @return string
         */
        public string getCabCardFlag()
        {
            return cabCardFlag;
        }

        /**
         * Method getCabCardIssueDt.
         * @return DateTime
         */
        public DateTime getCabCardIssueDt()
        {
            // Printed by toString in the current culture's default date format; DateTime.MinValue
            // when never set.
            return cabCardIssueDt;
        }

        /**
         * Method setAdmFlag.
         * @param AdmFlagstring
         */
        public void setAdmFlag(string AdmFlagstring)
        {
            this.admFlag = AdmFlagstring;
        }


        /**
         * Method setCabCardFlag.
         * @param CabCardFlagstring
         */
        public void setCabCardFlag(string CabCardFlagstring)
        {
            this.cabCardFlag = CabCardFlagstring;
        }

        /**
         * Method setCabCardIssueDt.
         * @param CabCardIssueDt
         */
        public void setCabCardIssueDt(DateTime CabCardIssueDt)
        {
            this.cabCardIssueDt = CabCardIssueDt;
        }

        public string getCountryPlateNumber()
        {
            // countryPlateNumber and countryPlateType are separate strings and are not checked
            // against each other.
            return countryPlateNumber;
        }
        public void setCountryPlateNumber(string countryPlateNumber)
        {
            this.countryPlateNumber = countryPlateNumber;
        }

        public string getCountryPlateType()
        {
            return countryPlateType;
        }
        public void setCountryPlateType(string countryPlateType)
        {
            this.countryPlateType = countryPlateType;
        }


        public int getCreditMmNumber()
        {
            // An int that defaults to 0; it is not part of equals or toString.
            return creditMmNumber;
        }
        public void setCreditMmNumber(int creditMmNumber)
        {
            this.creditMmNumber = creditMmNumber;
        }

        public string getStickerCCYY()
        {
            // Returned as the string that was stored, with no format check.
            return stickerCCYY;
        }
        public void setStickerCCYY(string stickerCCYY)
        {
            this.stickerCCYY = stickerCCYY;
        }

        public string getStickerType()
        {
            return stickerType;
        }
        public void setStickerType(string stickerType)
        {
            this.stickerType = stickerType;
        }

        public string getPersonalisedPlateNumber()
        {
            return personalisedPlateNumber;
        }
        /// <summary>
        /// The parameter is named pprPlateNumber, but it stores personalisedPlateNumber.
        /// </summary>
        public void setPersonalisedPlateNumber(string pprPlateNumber)
        {
            this.personalisedPlateNumber = pprPlateNumber;
        }

        public int getCountyWeight()
        {
            // Returns the countyWieght field.
            return countyWieght;
        }
        public void setCountyWeight(int weight)
        {
            countyWieght = weight;
        }

        public string getCountyCd()
        {
            return countyCd;
        }
        public void setCountyCd(string countyCd)
        {
            this.countyCd = countyCd;
        }



        public DateTime getPlateReturnDate()
        {
            // Returns plateReturnedDate; DateTime.MinValue means no return date was set.
            return plateReturnedDate;
        }
        public void setPlateReturnDate(DateTime platereturndate)
        {
            this.plateReturnedDate = platereturndate;
        }
        public DateTime getClaimReceiptDate()
        {
            // DateTime.MinValue until setClaimReceiptDate is called.
            return claimReceiptDate;
        }
        public void setClaimReceiptDate(DateTime claimreceiptdate)
        {
            this.claimReceiptDate = claimreceiptdate;
        }

        /**
        * Getter method for second Half Flag
        * @return secondHalfFlag
        */
        public string getSecondHalfFlag()
        {
            // null until setSecondHalfFlag is called; the value is not checked.
            return secondHalfFlag;
        }

        /**
         * Setter method for second Half Flag
         * @param flag
         */
        public void setSecondHalfFlag(string flag)
        {
            secondHalfFlag = flag;
        }

        /**
        * Getter method for chargeReplateVehiclePermitFlag
        * @return chargeReplateVehiclePermitFlag
        */
        public string getChargeReplateVehiclePermitFlag()
        {
            // Plain string flag; the copy constructor copies it, but equals and toString ignore
            // it.
            return chargeReplateVehiclePermitFlag;
        }

        /**
         * Setter method for chargeReplateVehiclePermitFlag
         * @param flag
         */
        public void setChargeReplateVehiclePermitFlag(string flag)
        {
            chargeReplateVehiclePermitFlag = flag;
        }

        /**
        * Getter method for getChargeReplaceValidationSticker
        * @return getChargeReplaceValidationSticker
        */
        public string getChargeReplaceValidationSticker()
        {
            // Plain string flag; the copy constructor copies it, but equals and toString ignore
            // it.
            return chargeReplaceValidationSticker;
        }

        /**
         * Setter method for setChargeReplaceValidationSticker
         * @param flag
         */
        public void setChargeReplaceValidationSticker(string flag)
        {
            chargeReplaceValidationSticker = flag;
        }

        public int getNumberOfTire()
        {
            // numberOfTire is an int and newTire a separate string; neither setter touches the
            // other.
            return numberOfTire;
        }
        public void setNumberOfTire(int numberOfTire)
        {
            this.numberOfTire = numberOfTire;
        }


        public string getNewTire()
        {
            return newTire;
        }
        public void setNewTire(string newTire)
        {
            this.newTire = newTire;
        }

        /// <summary>
        /// This method is used to get the trade in allowance value
        /// </summary>
        /// <returns>trade in allowance</returns>
        public decimal getTradeInAllowance() 
        {
            // Returns the tradeInValue field.
            return tradeInValue;
        }

        /// <summary>
        /// This setter method is used to set the trade in allowance
        /// </summary>
        /// <param name="tradeAlowance"></param>
        public void setTradeInAllowance(decimal tradeAlowance)
        {
            tradeInValue = tradeAlowance;
        }

        /// <summary>
        /// This method is used to get the claim exempt flag
        /// </summary>
        /// <returns>claim exempt flag</returns>
        public string getClaimExemptFlag()
        {
            // Returns the claimExemptF field as stored.
            return claimExemptF;
        }

        /// <summary>
        /// This setter method is used to set the claim exempt flag
        /// </summary>
        /// <param name="claimExemptF">claim exempt flag</param>
        public void setClaimExemptFlag(string claimExemptF)
        {
            this.claimExemptF = claimExemptF;
        }

        /// <summary>
        /// This method is used to get the sales tax number
        /// </summary>
        /// <returns>sales tax number</returns>
        public string getSalesTaxNumber()
        {
            return salesTaxNumber;
        }

        /// <summary>
        /// this setter method is used to set the Sales tax number
        /// </summary>
        /// <param name="salesTaxNumber">Sales Tax Number</param>
        public void setSalesTaxNumber(string salesTaxNumber)
        {
            this.salesTaxNumber = salesTaxNumber;
        }

        /// <summary>
        /// this method is used to get the sales tax exemption
        /// </summary>
        /// <returns>salesTaxExempt</returns>
        public int getSalesTaxExemption()
        {
            // Returns an int, so an object that was never set gives 0.
            return salesTaxExempt;
        }

        /// <summary>
        /// This method is used to set the sales tax exemption
        /// </summary>
        /// <param name="salesTaxExempt">new Sales Tax Exemption</param>
        public void setSalesTaxExemption(int salesTaxExempt)
        {
            this.salesTaxExempt = salesTaxExempt;
        }

        /// <summary>
        ///  This method is used to get the Form 20 Document flag
        /// </summary>
        /// <returns>form20DocF</returns>
        public string getForm20DocF()
        {
            // null until setForm20DocF is called.
            return form20DocF;
        }

        /// <summary>
        /// this method is used to set the Form 20 Document Flag
        /// </summary>
        /// <param name="form20DocF">New Form 20 Document Flag</param>
        public void setForm20DocF(string form20DocF)
        {
            this.form20DocF = form20DocF;
        }

        /// <summary>
        /// this method is used to get the calculate sales flag
        /// </summary>
        /// <returns>calculateSalesTaxF</returns>
        public string getCalculateSalesTaxF()
        {
            // null until setCalculateSalesTaxF is called.
            return calculateSalesTaxF;
        }

        /// <summary>
        ///  this method is used for to set the calculate sales flag
        /// </summary>
        /// <param name="calculateSalesTaxF">calculate sales flag</param>
        public void setCalculateSalesTaxF(string calculateSalesTaxF)
        {
            this.calculateSalesTaxF = calculateSalesTaxF;
        }

        /// <summary>
        /// A decimal, while purchasePrice is a float. The two are independent, and neither setter
        /// touches the other.
        /// </summary>
        public decimal NewPurchaseAmount { get; set; }
        /// <summary>
        /// DateTime.MinValue until set, and separate from purchaseDate.
        /// </summary>
        public DateTime NewPurchaseDate { get; set; }

        /// <summary>
        /// IsOwnerShipChange, IsChargeCityTax and IsChargeGLD are strings, not bools, despite the
        /// Is prefix.
        /// </summary>
        public string IsOwnerShipChange { get; set; }

        public string IsChargeCityTax { set; get; }

        public string IsChargeGLD { set; get; }
        public string PostageFeeInd { set; get; }

        public string SelfIssuanceInv { get; set; }

        /// <summary>
        /// This accessor pair, named DocStatInd, reads and writes the docStat field.
        /// </summary>
        public string getDocStatInd()
        {
            return this.docStat;
        }
        public void setDocStatInd(string docStat)
        {
            this.docStat = docStat;
        }
        /// <summary>
        /// From here on most values are exposed as properties over the private fields instead of
        /// get/set methods. Each accessor only stores or returns its field.
        /// </summary>
        public string NewPlateF
        {
            set
            {
                newPlateF = value;
            }
            get
            {
                return newPlateF;
            }
        }
        public string BaseJurCreditWaiveF
        {
            set
            {
                this.baseJurCreditWaiveF = value;
            }
            get
            {
                return baseJurCreditWaiveF;
            }
        }
        /// <summary>
        /// An int, while stickerCCYY is a string.
        /// </summary>
        public int PlateCCYY
        {
            set
            {
                this.plateCCYY = value;
            }
            get
            {
                return plateCCYY;
            }
        }
        public string TearInd
        {
            set
            {
                this.tearInd = value;
            }
            get
            {
                return tearInd;
            }
        }
        public string SpecialUseField
        {
            set
            {
                this.specialUseField = value;
            }
            get
            {
                return this.specialUseField;
            }
        }

        public string NewDalvaroTitleReq
        {
            set
            {
                this.newDalvaroTitleReq = value;
            }
            get
            {
                return this.newDalvaroTitleReq;
            }
        }
        public string TitlelesseeIndicator
        {
            set
            {
                this.titlelesseeIndicator = value;
            }
            get
            {
                return this.titlelesseeIndicator;
            }
        }
        public string LienHolder
        {
            set
            {
                this.lienHolder = value;
            }
            get
            {
                return this.lienHolder;
            }
        }
        public string NonUseF
        {
            set
            {
                this.nonUseF = value;
            }
            get
            {
                return nonUseF;
            }
        }
        public string RefundInd
        {
            set
            {
                this.refundInd = value;
            }
            get
            {
                return refundInd;
            }
        }

        public string RestrictedPlateType
        {
            set
            {
                this.restrictedPlateType = value;
            }
            get
            {
                return restrictedPlateType;
            }
        }
        public string MainFrameBodyStyle
        {
            set
            {
                this.mainFrameBodyStyle = value;
            }
            get
            {
                return mainFrameBodyStyle;
            }
        }
        /// <summary>
        /// Independent of vehicleType: setting one does not change the other, and only vehicleType
        /// is compared in equals.
        /// </summary>
        public string OriginalVehicleType
        {
            set
            {
                this.originalVehicleType = value;
            }
            get
            {
                return originalVehicleType;
            }
        }

        public string SpecialPermitFlag
        {
            set
            {
                this.specialPermitFlag = value;
            }
            get
            {
                return specialPermitFlag;
            }
        }

        public string LuggageRack
        {
            set
            {
                this.luggageRack = value;
            }
            get
            {
                return luggageRack;
            }
        }

        public string NewStickerFlag
        {
            set
            {
                this.newStickerFlag = value;
            }
            get
            {
                return newStickerFlag;
            }
        }

        public string OverrideStickerFee
        {
            set
            {
                this.overrideStickerFee = value;
            }
            get
            {
                return overrideStickerFee;
            }
        }

        public string OverrideTAFee
        {
            set
            {
                this.overrideTAFee = value;
            }
            get
            {
                return this.overrideTAFee;
            }
        }


        /// <summary>
        /// Boolean defaulting to false; the string WreckerFlag auto-property further down is a
        /// separate value and is not kept in step with it.
        /// </summary>
        public Boolean IsWrecker
        {
            set
            {
                this.isWrecker = value;
            }
            get
            {
                return isWrecker;
            }
        }

        public Boolean IsNYTruckTractor
        {
            set
            {
                this.isNYTruckTractor = value;
            }
            get
            {
                return isNYTruckTractor;
            }
        }

        public Boolean IsMobileHomeTotor
        {
            set
            {
                this.isMobileHomeTotor = value;
            }
            get
            {
                return isMobileHomeTotor;
            }
        }

        public Boolean IsSpecialMobile
        {
            set
            {
                this.isSpecialMobile = value;
            }
            get
            {
                return isSpecialMobile;
            }
        }

        /// <summary>
        /// An int that defaults to 0 until set.
        /// </summary>
        public int SrvcTransId
        {
            set
            {
                this.srvcTransId = value;
            }
            get
            {
                return srvcTransId;
            }
        }

        /// <summary>
        /// Distance is an int, and DistanceType is a separate string; nothing here ties a unit to
        /// the number.
        /// </summary>
        public int Distance
        {
            set
            {
                this.distance = value;
            }
            get
            {
                return distance;
            }
        }

        public string DistanceType
        {
            set
            {
                this.distanceType = value;
            }
            get
            {
                return distanceType;
            }
        }

        public string LogoPlateF
        {
            set
            {
                this.logoPlateF = value;
            }
            get
            {
                return logoPlateF;
            }
        }

        public string RegulationCode
        {
            set
            {
                this.regulationCode = value;
            }
            get
            {
                return regulationCode;
            }
        }

        /// <summary>
        /// These three auto-properties have no declared field; the copy constructor copies them
        /// through their properties.
        /// </summary>
        public int TaxDistrictId { get; set; }

        public string VehOperationTypeInd { get; set; }

        public string WreckerFlag { get; set; }
        
         public int getUnladenWeightInKg()
        {
            return unladenWeightInKg;
        }

        public void setUnladenWeightInKg(int unladenWeight)
        {
            // The parameter is named unladenWeight, but only unladenWeightInKg is written.
            unladenWeightInKg = unladenWeight;
        }

        public string SecondPlateF
        {
            set
            {
                this.secondPlateF = value;
            }
            get
            {
                return secondPlateF;
            }
        }

        public string TonRating
        {
            set
            {
            this.tonRating = value;
            }
            get
            {
                return tonRating;
            }
        }
        /// <summary>
        /// Backed by the field spelled overrideSeconPlateFee.
        /// </summary>
        public string OverrideSecondPlateFee
        {
            set
            {
                this.overrideSeconPlateFee = value;
            }
            get
            {
                return overrideSeconPlateFee;
            }
        }
        /// <summary>
        /// A plain string; not checked against vehDeletionDate or any other field.
        /// </summary>
        public string DelReasonInd
        {
            set
            {
                this.delReasonInd = value;
            }
            get
            {
                return delReasonInd;
            }
        }
        public string OwnerName
        {
            set
            {
                this.ownerName = value;
            }
            get
            {
                return ownerName;
            }
        }
        public string OverridePlateFee
        {
            set
            {
                this.overridePlateFee = value;
            }
            get
            {
                return overridePlateFee;
            }
        }
        public string ExitTaxApplicable
        {
            set
            {
                this.exitTaxApplicable = value;
            }
            get
            {
                return exitTaxApplicable;
            }
        }
        public string OwnerCustNbr
        {
            set
            {
                this.ownerCustNbr = value;
            }
            get
            {
                return ownerCustNbr;
            }
        }
        public string VehOwnerChangeAmend
        {
            set
            {
                this.vehOwnerChangeAmend = value;
            }
            get
            {
                return vehOwnerChangeAmend;
            }
        }
        public string ExitTaxResponsibility
        {
            set
            {
                this.exitTaxResponsibility = value;
            }
            get
            {
                return exitTaxResponsibility;
            }
        }
        public string UseMJVTax
        {
            set
            {
                this.useMJVTax = value;
            }
            get
            {
                return useMJVTax;
            }
        }
        /// <summary>
        /// The string flag, while the amount itself is stored in tradeInValue through
        /// setTradeInAllowance.
        /// </summary>
        public string TradeInF
        {
            set
            {
                this.tradeInF = value;
            }
            get
            {
                return this.tradeInF;
            }
        }
        /// <summary>
        /// Separate from vehSuppEffDtWhenAdded; DateTime.MinValue until set.
        /// </summary>
        public DateTime NewSupEffDate
        {
            set
            {
                this.newSupEffDate = value;
            }
            get
            {
                return newSupEffDate;
            }
        }
        public string OwnerType
        {
            set
            {
                this.ownerType = value;
            }
            get
            {
                return ownerType;
            }
        } 
        /// <summary>
        /// DateTime.MinValue until setAppraisedDate is called; independent of appraisedFairValue.
        /// </summary>
        public DateTime getAppraisedDate()
        {
            return appraisedDate;
        }
        /**
     * Setter method for Appraised  Date.
     * @param value The appraised Date to set.
     */
        public void setAppraisedDate(DateTime value)
        {
            appraisedDate = value;
        }

        /// <summary>
        /// Stored and returned as given; nothing here compares it with fuelType.
        /// </summary>
        public string OldFuelType
        {
            set{
                this.oldFuelType = value;
            }
            get{
                return this.oldFuelType;
            }
        }
        #endregion
    }
}
