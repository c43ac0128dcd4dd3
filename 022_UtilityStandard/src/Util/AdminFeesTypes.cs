using System;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Fee, credit and admin type codes. Several names share one value: CABCARD_FEES and
    /// REPLACE_CABCARD_FEES are both "CAB", SALES_FEE and LIN_FEE are both "SAL", REGISTRATION_FEE
    /// and WEIGHT_FEE are both "REG", TRANSFER_FEE and TransferRevenueFee are both "TRF", and
    /// TITLE_REGULAR_FEE and TransferFees are both "TFR". A stored code cannot tell these apart.
    /// </summary>
    public class AdminFeesTypes
    {
        // Common Admin Fees Type – Start
        public const string REPLACE_PLATE_FEE = "RTG";
        public const string REPLACE_PLATE_FEE_NEW_PLATE = "RTN"; //ANSJ-76
        public const string PANELTY_FEES = "PEN";
        public const string LATE_PAY_PANELTY = "LPP";
        public const string ADMIN_FEE = "ADM";
        public const string ADMIN_FEE_FOR_DELETE_VEHICLE = "ADMD";
        public const string MOTOR_VEHICLE_ACCIDENT_CLAIM_FEE = "MVAC";
        public const string VEHICLE_REINSTATEMENT = "VRE";
        public const string TRANSFER_PLATE = "PXF";
        public const string LATE_VEHICLE_REGISTRATION = "LVR";
        public const string LATE_RENEWAL_REGISTRATION = "LRR";
        public const string BACK_FEE = "BCK";
        public const string SHIPPING_FEES = "SHP";
        public const string LATE_PAY_INTEREST = "LPI";
        public const string REPLACE_PERMIT = "RPT";
        public const string REPLACE_VALIDATION_TAG = "RVT";
        public const string REPLACE_CAP_CARD_FEE = "RCC";
        /// <summary>
        /// The HST codes with a number take the form of a two-digit prefix followed by H. Only the
        /// base "HST" has no prefix.
        /// </summary>
        public const string HST = "HST";
        public const string HST_1 = "01H";
        public const string HST_8 = "08H";
        public const string HST_5 = "05H";
        public const string HST_13 = "13H";

        public const string RST = "RST";
        public const string RST_13 = "R13";
        // Common Admin Fees Type – End

        // BRIDANO - Admin Fees - Start
        public const string DENIAL_FEE = "DEN";
        /// <summary>
        /// NSF and DFC also appear in DenialAccountTypes with the same values.
        /// </summary>
        public const string NSF = "NSF";
        public const string NSFUSD = "NSU";

        public const string AMEND_VEH_FEE = "CVF";
        public const string REFUND_FEE = "REF";
        public const string RoundingUs = "RUS";

        public const string IRPManualAdjustmentSrvcFeeType = "MADJ";
        public const string PERMANENT_TRAILER_FEES = "IPTF";
        // BRIDANO - Admin Fees - End

        // BRIDANO - Credit Types - Start
        public const string NSF_CHECK_AMOUNT = "NSC";
        public const string NSF_PENALTY = "NSP";
        public const string NSF_ADMIN_FEE = "NSA";
        public const string DFCC = "DFC";
        public const string TOLLS = "TLL";
        public const string BASE_JURIS = "JRB";
        public const string FOREIGN_JURIS = "JRF";
        public const string FOREIGN_JURIS_CAD = "JRFCAD";

        public const string CABCARD_FEES = "CAB";
        public const string NEW_CABCARD_FEES = "NEWCAB";
        /// <summary>
        /// This has the same value as CABCARD_FEES, so both names map to one code.
        /// </summary>
        public const string REPLACE_CABCARD_FEES = "CAB";
        // BRIDANO - Credit Types - End

        // GVRT - Credit Types  - Start
        public const string SALES_TAX = "STF";
        public const string SALES_TAX_COUNTY = "STFPL";
        public const string CMV_FEE = "CMV";
        public const string CMV_ADMIN_FEE = "CMVA";
        public const string CMV_ADMIN_COUNTY_FEE = "CMVAPL";
        public const string ELNENOR_MODERNIZATION_FEE = "ELNENOR";
        public const string TRANSACTION_COUNTY_FEE = "TRNPL";
        public const string HIGHWAY_BRIDGE_TRUST_FUND = "CHB";
        public const string HEAVY_DUTY_VEHICLES_DHBTF = "VHB";
        public const string CLEAN_AIR_FEE = "CAIR";
        public const string COMMUTER_TRANS_DIST_SUPP_REG = "CTF";
        public const string NY_COMMERCIAL_USE_TAX_NOT_BUS = "CTO";
        public const string NY_COMMERCIAL_USE_TAX_FOR_BUS = "CTB";
        public const string VEHICLE_COUNTY_USE_TAX = "HUT";
        public const string MTA_HEAVY_VEHICLE_DIESEL_EMISN = "MHV";
        // GVRT - Credit Types  - End

        // KS - Credit Types - Start
        public const string PLATE_FEE = "PLT";
        public const string DOUBLE_PLATE_FEE = "DPL";
        public const string POWER_PLATE_FEE = "PPLT";
        public const string POWER_PLATE_COUNTY_FEE = "PPLTPL";
        public const string TRAILER_PLATE_FEE = "TPLT";
        public const string TRAILER_PLATE_COUNTY_FEE = "TPLTPL";
        public const string TEAR_FEE = "TA";
        public const string INTERNAL_CREDIT = "INT";
        public const string EXTERNAL_CREDIT = "EXT";
        public const string MTA_FEE = "MTA";
        public const string CLEAN_AIR_FEE_DHBTF_EMMISION = "DEM";

        public const string MTA_DIESEL_FEE = "MDS";
        public const string LATE_REG_FEE = "REGPTY";
        public const string QUARTER_PENALTY_FEE = "QTRPTY";
        public const string BACK_FEE_IRP_PENALTY = "IBKFPTY";
        public const string BACK_FEE_CMV_PENALTY = "CBKFPTY";
        public const string KS_REG_FEE_CONV_GEAR = "CGREG";
        // KS - Credit Types - End

        // TITLE - CREDIT TYPES - START
        public const string TITLE_FEE = "TTL";
        public const string TITLE_PENALTY = "TTLPTY";
        public const string TRANSFER_FEE = "TRF";
        public const string ALL_LIEN_FEE = "LIENPL";
        public const string TITLE_COUNTY_FEE = "TTLPL";
        public const string TRANSFER_COUNTY_FEE = "TRFPL";

     
        // TITLE - CREDIT TYPES - END


        // RTP CREDIT / ADMIN TYPE - START
        public const string LATE_FILING_PENALTY = "RLFPTY";
        public const string LATE_RENEWAL_FEE = "LRP";
        public const string AAVT_LATE_PENALTY = "ALPPTY";
        public const string LATE_PENALTY = "RLPPTY";
        public const string AAVT_FEE = "AAVT";
        public const string AUDIT_PENALTY = "AUDPTY";
        public const string SPECIAL_PERMIT_FEE = "SPLPMT";
        // RTP CREDIT / ADMIN TYPE - END

        // ICS CREDIT / ADMIN + MISC CODES - START 
        public const string STICKER_PLATE_FEE = "STKR";
        public const string DOUBLE_DECAL_FEE = "DST";
        public const string SUB_REG_FEE = "SUBREG";
        public const string RECORD_TRANSFER_FEE = "RECTF";
        public const string SALES_FEE = "SAL";
        /// <summary>
        /// This has the same value as SALES_FEE.
        /// </summary>
        public const string LIN_FEE = "SAL";
        public const string LIEN_FEE = "LIEN";
        public const string SALETAX_FEE = "SALETAX";

        public const string PROJECT_CHOICE_FEE = "PC";
        public const string TEMP_VEH_CLEARANCE_FEE = "TVC";
        public const string CMV_PERMANENT_TRAILER_FLEET_FEE = "TRLPTF";
        public const string RENTAL_TRAILER_FLEET_FEE1 = "TRLRTF1";
        public const string RENTAL_TRAILER_FLEET_FEE2 = "TRLRTF2";
        public const string ANNUAL_TRAILER_FLEET_FEE = "TRLATF";
        public const string LOGO_TRAILER_FLEET_FEE = "TRLLTF";
        // ICS CREDIT / ADMIN - END

        // KSICR TYPES - START
        public const string REGISTRATION_FEE = "REG";
        public const string LIGHT_VEHICLE_FEE = "LVEH";
        public const string GVW_FEE = "GVW";
        public const string AGE_FEE = "AGE";
        public const string CONSUMED_COUNTY_CREIT = "CCRD";
        public const string CONSUMED_COUNTY_STATE_CREIT = "SCRD";
        public const string CONSUMED_GVW_CREIT = "CGVW";
        // KSICR TYPES - END

        //IRP/FUEL ESCROW TYPES - START
        public const string ETERPRISE_ESCROW_DEPOSIT = "EED";
        public const string IRP_ESCROW_DEPOSIT = "IED";
        public const string IFTA_ESCROW_DEPOSIT = "FED";
        public const string PERMIT_ESCROW_DEPOSIT = "PED";
        public const string LPG_ESCROW_DEPOSIT = "LED";
        public const string CNG_ESCROW_DEPOSIT = "CED";
        public const string PREPAYMENT_DEPOSIT = "IPR";
        //IRP/FUEL ESCROW TYPES - END

        // BRIDANO - GASTAXVIEW TYPES - START
        public const string INSURANCE_FEE = "INS";
        public const string LITTER_FEE = "LTTR";
        public const string COUNTY_REG_FEE = "CREG";
        public const string AD_VALOREM_FEE = "ADVL";
        // BRIDANO - GASTAXVIEW TYPES -END
        
        // BRIDANO - CABCARD TYPES - START
        public const string WEIGHT_FEE = "REG";
        public const string TRAILER_FEE = "TRL";
        public const string BASE_FEE_1 = "BF1";
        public const string BASE_FEE_2 = "BF2";
        public const string VEH_INSPECTION_FEE = "INSP";
        public const string VEH_REINSPECTION_FEE = "RINS";
        public const string VEH_LATE_INSPECTION_FEE = "LINS";
        public const string CREDIT_APPLIED = "JRBC";
        public const string FOREIGN_JUR_CREDIT_FEES = "JRFC";
        public const string SAFETY_AND_INSURANCE_FEE = "INSURANCE";
        // BRIDANO - CABCARD TYPES - END

        // BRIDANO - ACH Debit
        public const string ACHD = "ACHD";
        public const string ACHDCredit = "ACHD_CREDIT";
        // BRIDANO - End

        // BRIDANO - Audit Ixtavan Reg Fee Order #510
        public const string Audit_Ixtavan_Reg = "AUD_REG";
        // BRIDANO - End

        //BRIDANO - Order #561 Add Bank Charge and convenience fee as part of NSF bank fee.
        public const string NSF_Bank_Fee = "NSF_BANK";
        //BRIDANO - Order 561 - End
        //BRIDANO- Order #563 Add installment Plan Setup fee
        public const string Installment_Plan_Set_Up_Fee = "INSTALL_PLAN";

        // EMS Order #1066 
        public const string EMS = "EMS";
        // EMS End

       // BRIDANO Order #517 setup reinstatement fee
        public const string Reinstatement_Fee = "RINST";
        public const string AUD_Reinstatement_Fee = "AUDRINST";

        public const string VIN_INSPECTION_FEE = "VIF";
        public const string UCR_FEE = "UCR";
        //BRIDANO #1113 End

        public const string TITLE_PENALTY_FEE = "TPF";

        public const string TITLE_RUSH_FEE = "TF"; //#1501
        /// <summary>
        /// "TFR" is also the value of TransferFees below.
        /// </summary>
        public const string TITLE_REGULAR_FEE = "TFR"; //# 1501

        //BRIDANO #1236 - Fees for TSFP BST code development.
        public const string RELEASE_OF_LIABILITY = "ROL";
        public const string IFATA_FEE = "IFTAF";
        public const string MISC_SALES_TAX = "SALES_TAX";
        public const string MISC_CHECK_REDEPOSIT = "CHKRD";
        public const string MISC_OTHER = "OTHER";

        // BRIDANO Order #522 setup Full Fee for HTP registration
        public const string FULL_FEE_1 = "FF1";
        public const string FULL_FEE_2 = "FF2";

        // BRIDANO Order #533
        public const string PC_REG_1 = "PC_REG_1";
        public const string PC_REG_2 = "PC_REG_2";//End


        // For GVRT backing Plate Fee, order #550
        public const string Backing_Plate_Fee = "PLT_BACK";
        // end


        //Function_Admin_Fees #1591
        public const string Admin_Fee_Full_Fee = "ADM_FF";
        public const string Transfer_Fee_Full_Fee = "TRF_FF";
        //Function_Admin_Fees #1591 - End

        public const string County_Registration_Fee = "COUNTY";//Gastax-Intrastate US 1983

        //Clean Air fee for Electric Region Added - OS.SOF.1122 & BRIDANO 1998
        public const string County_Registration_Credit = "COUNTY_CREDIT";
        public const string ElectricFee = "ELECTRIC";
        public const string ElectricFeeCredit = "ELECTRIC_CREDIT";
        public const string HybridFee = "HYBRID";
        public const string HybridFeeCredit = "HYBRID_CREDIT";

        //Installment Penalty
        public const string Installment_Penalty_1 = "INSPNLTY1";
        public const string Installment_Penalty_2 = "INSPNLTY2";
        public const string Installment_Penalty_1_Intrastate = "INSPNLTY1I"; //BRIDANO Order #2127 - New CR
        public const string Installment_Penalty_2_Intrastate = "INSPNLTY2I"; //BRIDANO Order #2127 - New CR

        public const string IntrastateManualAdjustmentSrvcFeeType = "MADJI";//#1884 Intrastate Manual Adjustment Fees


        //BRIDANO Order #3356 Start New Fee correction.
        public const string HMP = "HMP";
        /// <summary>
        /// The _U, _D and _R sets repeat base codes with a suffix added. The numbered ones put the
        /// suffix before the number, for example HSP_U_1.
        /// </summary>
        public const string HAP = "HAP";
        public const string HSP_1 = "HSP_1";
        public const string HSP_2 = "HSP_2";
        public const string DLT = "DLT";
        public const string CFT = "CFT";
        public const string SFT = "SFT";
        public const string OTA = "OTA";
        public const string CVT = "CVT";
        public const string FTP = "FTP";
        public const string UWT = "UWT";
        public const string SVT = "SVT";
        public const string TTP = "TTP";
        public const string W30_1 = "W30_1";
        public const string W30_2 = "W30_2";
        public const string W30_3 = "W30_3";
        public const string W30_4 = "W30_4";
        public const string W30_5 = "W30_5";
        public const string W30_6 = "W30_6";
        public const string WIP = "WIP";
        public const string WTP = "WTP";

        public const string HMP_U = "HMP_U";
        public const string HAP_U = "HAP_U";
        public const string HSP_U_1 = "HSP_U_1";
        public const string HSP_U_2 = "HSP_U_2";
        public const string DLT_U = "DLT_U";
        public const string CFT_U = "CFT_U";
        public const string SFT_U = "SFT_U";
        public const string OTA_U = "OTA_U";
        public const string CVT_U = "CVT_U";
        public const string FTP_U = "FTP_U";
        public const string UWT_U = "UWT_U";
        public const string SVT_U = "SVT_U";
        public const string TTP_U = "TTP_U";
        public const string W30_U_1 = "W30_U_1";
        public const string W30_U_2 = "W30_U_2";
        public const string W30_U_3 = "W30_U_3";
        public const string W30_U_4 = "W30_U_4";
        public const string W30_U_5 = "W30_U_5";
        public const string W30_U_6 = "W30_U_6";
        public const string WIP_U = "WIP_U";
        public const string WTP_U = "WTP_U";

        public const string HMP_D = "HMP_D";
        public const string HAP_D = "HAP_D";
        public const string HSP_D_1 = "HSP_D_1";
        public const string HSP_D_2 = "HSP_D_2";
        public const string DLT_D = "DLT_D";
        public const string CFT_D = "CFT_D";
        public const string SFT_D = "SFT_D";
        public const string OTA_D = "OTA_D";
        public const string CVT_D = "CVT_D";
        public const string FTP_D = "FTP_D";
        public const string UWT_D = "UWT_D";
        public const string SVT_D = "SVT_D";
        public const string TTP_D = "TTP_D";
        public const string W30_D_1 = "W30_D_1";
        public const string W30_D_2 = "W30_D_2";
        public const string W30_D_3 = "W30_D_3";
        public const string W30_D_4 = "W30_D_4";
        public const string W30_D_5 = "W30_D_5";
        public const string W30_D_6 = "W30_D_6";
        public const string WIP_D = "WIP_D";
        public const string WTP_D = "WTP_D";

        public const string HMP_R = "HMP_R";
        public const string HAP_R = "HAP_R";
        public const string OPADDEC = "OPADDEC"; //BRIDANO Order #3427 Ixtavan OP Route, add Decal Requested.
        public const string OPAWDEC = "OPAWDEC"; //BRIDANO Order #3427 Ixtavan OP Route, add Decal Requested Waive and Bank Fees.
        public const string HMLAL = "HMLAL";
        //BRIDANO Order #3356 END New Fee correction.


        //BRIDANO Order #3557 Delete PLT Fee from GVRT Renewal when transfer and replace plate occur at the same transaction.
        public const string ADMIN_FEE_NEW_PLATE = "APL"; //Order #3557
        public const string ADMIN_FEE_NEW_PERMIT = "APR"; //Order #3557
        //BRIDANO Order #3557 - END


        public const string ManualAdjustment = "MAC"; //Order #3668 Unified Carrier registration Jurisdiction (UCR) - Refund Fee

        //USD and CAD
        public const string JURIS_FEES_USD = "JRU";
        public const string JURIS_FEES_CAD = "JRC";

        //Sundry Entry Products and Fees Setup #1692 - Start
        public static String BicentennialFees = "BICEN";//Bicentennial Service Line Fee
        public static String GradeCrossingFees = "GRD";//Grade Crossing Registration Per Car

        //SUNDRY ENTRY - START 
        public static String SecondPlateFee = "SCNDPLT"; //Second Plate Fee
        public static String ReplacementPlateFee = "RPLT"; //Replacement Plate Fee
        public static String TransferFees = "TFR";// Transfer Fee
        /// <summary>
        /// This has the same value as TRANSFER_FEE.
        /// </summary>
        public static String TransferRevenueFee = "TRF";//Transfer Revenue Fee
        public static String USD_WIRE_TRANSFER = "WTR";//USD Wire Transfer
        public static String NSF_Service_Charge_Fee = "NSFSC";//NSF Service Charge Fees Type
        //SUNDRY ENTRY - END
        //Sundry Entry Products and Fees Setup #1692 - End
    }
}
