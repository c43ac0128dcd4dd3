/*
 * Holds the short codes that name individual fees, each as a public static string field of a
 * static class that is never instantiated. Callers match a fee code against these fields by value.
 * Because the fields are static and not const, each read fetches the current value at run time,
 * and none of them can be used as a case label in a switch statement. Several codes are shared by
 * more than one field, and many codes come in families built from a common stem, as noted below.
 */
using System;

namespace com.welvidex.feecalc.constants
{
	public static class AdminFeeTypesInFees
	{
		public static String ReplaceCabcard = "RCC"; 
		public static String ReplacePlate = "RTG"; 
		public static String ReplaceNewPlate = "RTN"; 
		public static String PlateTransfer = "PXF"; 
		public static String AdminFee = "ADM"; 
		public static String AdminNewFee = "ADF"; 
		public static String ReplaceValTag = "RVT";
		public static String ReplacePermit = "RPT";
		public static String MailingFee = "SHP";
		public static String AdminFeeNewPlate = "APL";
		public static String AdminFeeNewPermit = "APR";
		public static String CabCard = "CAB";
		public static String DHBTFCabCard = "CHB";
		public static String DHBTFHeavyVehicles = "VHB";
		public static String CommTransDistSuppReg = "CTF";
		public static String CommUseTaxNoBus= "CTO";
		public static String CommUseTaxForBus = "CTB";
		public static String VehicleUseTax = "HUT"; 
		public static String MTAHeavyVehicles = "MHV"; 
		/// <summary>
		/// PlateFee holds the same PLT code as Plate further down, so an equality test against
		/// either field matches both.
		/// </summary>
		public static String PlateFee = "PLT"; 
		public static String TearFee = "TRF"; 
		public static String CleanAirFee = "CAF"; 
		public static String TitleFees = "TTL";
		/// <summary>
		/// A code ending in PL usually pairs with the same code without that ending, as TTL with
		/// TTLPL, TRF with TRFPL and PPLT with PPLTPL. ELNENORModernizationFeePL breaks this
		/// pattern, since its stem is not that of ELNENORModernizationFee.
		/// </summary>
		public static String TitlePL = "TTLPL";
		public static String TitleLessorFee = "TTLLL";
		public static String TitlePenalty = "TTLPTY";
		public static String TransferFee = "TRF";
		public static String TransferFeePL = "TRFPL";
		public static String ELNENORModernizationFee = "ELNENOR";
		public static String ELNENORModernizationFeePL = "DMVPL";
		public static String CMVAdminFee = "CMVA";
		public static String CMVAdminFeePL = "CMVAPL";
		public static String TransactionFeePL = "TRNPL";
		public static String LienHolderPL = "LIENPL";
		public static String NewCabCard = "NEWCAB";
		public static String ReplacedCabCard = "RPLCAB";
		public static String TruckPlateFee = "PPLT";
		public static String TruckPlateFeePL = "PPLTPL";
		public static String TrailerkPlateFee = "TPLT";
		public static String TrailerPlateFeePL = "TPLTPL";
		public static String KSReg = "CGREG";
		// additional FEES not mentioned in fee guide
		public static String IBKFPTY = "IBKFPTY";
		public static String ST10 = "ST10";
		public static String ST55 = "ST55";
		/// <summary>
		/// UTL, UTS and PS hold the same strings as the fields of those names in VehicleTypes, so a
		/// value of this form does not by itself show which of the two sets it was taken from.
		/// </summary>
		public static String UTL = "UTL";
		public static String UTS = "UTS";
		public static String PS = "PS";
		public static String CBKFPTY = "CBKFPTY";
		public static String ST0 = "ST0";
		public static String TailerFlatFee = "TRL";
		public static String SinglePole = "SP"; // single pole pair fee
		public static String TwinBeam = "TB"; // twin beam pair fee
		public static String AgricultureFertilizer = "AF";
		public static String MilkFertilizer = "MF";	
		public static String FarmPlate = "FP";	
		public static String StickerFee = "STKR";
		public static String TAFees = "TA";	
		public static String SpecialPermitFee = "SPLPMT";
		public static String KLETCFee = "KLETC";
		public static String KHPFee = "KHP";
		public static String LitterFee = "LTTR";
		public static String InsuranceFee = "INS";
		public static String DoublePlateFee = "DPL";
		public static String DoubleStickerFee = "DST";
		public static String ProjectChoice = "PC";
		/// <summary>
		/// The _FF and _BACK endings extend a base code from above: ADM becomes ADM_FF, TRF becomes
		/// TRF_FF and PLT becomes PLT_BACK.
		/// </summary>
		public static String AdminFeeFullFee = "ADM_FF";
		public static String PlateFeeBacking = "PLT_BACK";
		public static String TransferFeeFullFee = "TRF_FF";
		public static String EMS = "EMS";
        public static String SafetyInsuranceFee = "INSURANCE";
		public static String AnnualTrailerFee = "TRLATF";
		public static String RentalTrailerFeeLessThan2000 = "TRLRTF1";
		public static String RentalTrailerFeeGreaterThan2000 = "TRLRTF2";
		public static String PermanentTrailerFee = "TRLPTF";
		public static String LogoTrailerFee = "TRLLTF";

        public static String SubRegFee = "SUBREG";
        public static String RecordTransferFee = "RECTF";
        public static String CleanAirFeeCT = "CAIR"; 
        public static String LogoPlateFee = "LGPLT";
        public static String BMV = "BMV";

		public static String PermissiveTax = "PERMTAX" ;
		
		public static String AdminFeeForDeleteVehicle = "ADMD";
		public static String MVAC = "MVAC";

		// FEES for RT Vehicle type
		public static string CMVAdminRentalFee = "CMVARF";
		/// <summary>
		/// The rental codes mostly insert RF into a code from above, ahead of any PL ending: CMVA
		/// and CMVAPL become CMVARF and CMVARFPL, TRF and TRFPL become TRFRF and TRFRFPL, and the
		/// DMVPL stem gives DMVRF. RentalAdminFee, RFTA, does not follow this pattern.
		/// </summary>
		public static string CMVAdminRentalFeePL = "CMVARFPL";
		public static string ELNENORModernizationRentalFee = "DMVRF";
		public static string KHPRentalFee = "KHPRF";
		public static string KLETCRentalFee = "KLETCRF";
		public static string NewCabCardRental = "NEWCABRF";
		public static string TruckPlateRentalFee = "PPLTRF";
		public static string TruckPlateRentalFeePL = "PPLTRFPL";
		public static string RentalAdminFee = "RFTA";
		public static string ReplacedCabCardRental = "RPLCABRF";
		public static string TransferRentalFee = "TRFRF";
		public static string TransferRentalFeePL = "TRFRFPL";
		public static string TransactionRentalFeePL = "TRNRFPL";

		public static string RegFeeHydrogenNatural = "HDRNG";
		public static string RegFeeElectricPetrochemical = "ELCPTR";
		public static string RegFeeElectric = "ELC";
		public static string BicentennialFees = "BICEN";
		public static string GradeCrossingFees = "GRD";
        public static string SecondPlateFee = "SCNDPLT";
        public static string ReplacementPlateFee = "RPLT";

        public static string TransferFees = "TFR";
        /// <summary>
        /// TransferRevenueFee repeats the TRF code also held by TearFee and TransferFee, so an
        /// equality test cannot tell these three apart. TransferFees, with its letters in another
        /// order, is a separate code.
        /// </summary>
        public static string TransferRevenueFee = "TRF";
        public static string LoadIncreaseOrDecrease = "LID";
        public static string RegistrationCardReplacement = "RCR";
        public static string OutOfServiceVehicleReinstatement = "VRE";

        /// <summary>
        /// The late codes form three groups, each with a shared two-letter stem and a rising digit:
        /// LV1 to LV4, LR1 to LR4 and LP1 to LP5. Within each group the digit rises in the same
        /// order as the ranges in the field names, as LV1 for 45_60 up to LV4 for Over135. LP5
        /// stands apart, as the 2ndHalf entry.
        /// </summary>
        public static string LateVehReg45_60 = "LV1";
        public static string LateVehReg61_75 = "LV2";
        public static string LateVehReg76_135 = "LV3";
        public static string LateVehRegOver135 = "LV4";
        public static string LateRenReg14 = "LR1";
        public static string LateRenReg15_30 = "LR2";
        public static string LateRenReg31_90 = "LR3";
        public static string LateRenRegOver90 = "LR4";
        public static string LatePayPen14 = "LP1";
        public static string LatePayPen15_30 = "LP2";
        public static string LatePayPen31_90 = "LP3";
        public static string LatePayPenOver90 = "LP4";
        public static string LatePayPen2ndHalf = "LP5";
        public static string NewPermanentCredentialPower = "NPCP";
        public static string NewPermanentCredentialTrailer = "NPCT";
        public static string Plate = "PLT";
        public static string Postage = "POS";
        public static string PermanentCredentialPowerAndTrailer = "PCPT";
        public static string LostPlatePower = "LPP";
        public static string TripIRPPermit = "TIP";
        public static string TripFuelPermit = "TFP";
        public static string TireFee = "TIR";
        public static string StateSalesTax = "STX";
        public static string GLDStateSalesTax = "GLDSTX";
        public static string CitySalesTax = "CTX";
        /// <summary>
        /// Interest holds the same INT string as CreditTypes.Internal, so a bare INT value needs
        /// its context to tell a fee code from a credit type.
        /// </summary>
        public static string Interest = "INT";
        public static string Penalty = "PNT";
    }
}
