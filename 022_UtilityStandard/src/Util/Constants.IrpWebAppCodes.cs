/*
 * Declares code groups for the IRP web app as nested static classes of Constants plus one enum,
 * with no logic beyond three forwarding properties. Apart from the members that equal their own
 * names, values are short codes, such as single letters, two-letter jurisdictions and three-letter
 * function codes, or report titles with spaces. The same string often recurs in several groups, so
 * a compared value alone does not show which constant produced it, and changing one copy leaves
 * the others as they were.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups the IRP web app (019) reads that no other part declares. Their values are unknown:
    /// each equals its own name.
    /// </summary>
    public partial class Constants
    {
        public static partial class FeeCode
        {
            /// <summary>
            /// Every value equals its name and no two are equal, so these fee codes can serve as
            /// dictionary keys or switch labels without clashes; HST also equals TaxTypes.HST.
            /// </summary>
            public const string ACHD = "ACHD";
            public const string ACHD_CREDIT = "ACHD_CREDIT";
            public const string ADM = "ADM";
            public const string AUD_REG = "AUD_REG";
            public const string AuditAdjustmentFee = "AuditAdjustmentFee";
            public const string CountyCredit = "CountyCredit";
            public const string DEN = "DEN";
            public const string DFC = "DFC";
            public const string ELECTRIC = "ELECTRIC";
            public const string ELECTRIC_CREDIT = "ELECTRIC_CREDIT";
            public const string HST = "HST";
            public const string HYBRID = "HYBRID";
            public const string HYBRID_CREDIT = "HYBRID_CREDIT";
            public const string JRB = "JRB";
            public const string JRBC = "JRBC";
            public const string JRF = "JRF";
            public const string JRFC = "JRFC";
            public const string JRFCAD = "JRFCAD";
            public const string NSA = "NSA";
            public const string NSF = "NSF";
            public const string NSP = "NSP";
            public const string NetAmountDue = "NetAmountDue";
            public const string PLT = "PLT";
            public const string PXF = "PXF";
            public const string PermitCredit = "PermitCredit";
            public const string RCC = "RCC";
            public const string RPT = "RPT";
            public const string RST = "RST";
            public const string RTN = "RTN";
            public const string RVT = "RVT";
            public const string TLL = "TLL";
            public const string TotalDue = "TotalDue";
        }
        /// <summary>
        /// No member has an explicit value, so they number from 0 in declared order:
        /// CERTIFIED_CHECK is 0, PDF 5, PRINT 6. Inserting or reordering members changes the
        /// numbers any stored integer relies on; ToString still gives the member name.
        /// </summary>
        public enum ERDlivTypes
        {
            CERTIFIED_CHECK,
            CSV,
            EMAIL_SECURE,
            EXCEL,
            FAX,
            PDF,
            PRINT,
        }
        public static partial class AddrTypes
        {
            /// <summary>
            /// Equals its own name, not a one-letter code like the "P" of
            /// ClientAdreSSType.PHYSICAL.
            /// </summary>
            public const string ADDR_TYPE_DOMICILE = "ADDR_TYPE_DOMICILE";
        }
        public static partial class AmendmentTable
        {
            /// <summary>
            /// Column-style names, each equal to its own text.
            /// </summary>
            public const string ACCOUNT_NBR = "ACCOUNT_NBR";
            public const string BUSINESS_NAME = "BUSINESS_NAME";
            public const string FIRST_NAME = "FIRST_NAME";
            public const string FLEET_NBR = "FLEET_NBR";
            public const string LEGAL_NAME = "LEGAL_NAME";
            public const string PENDING_REGS_IND = "PENDING_REGS_IND";
            public const string STREET_NAME = "STREET_NAME";
        }
        public static partial class CdFleetApportionedType
        {
            public const string PERMIT = "PERMIT";
        }
        public static partial class CdLocation
        {
            public static partial class Field
            {
                public static partial class OffType
                {
                    public const string BACK_OFFICE = "B";
                    public const string INTER_OFFICES = "I";
                    public const string WRAP_AROUND_OFFICE = "W";
                }
            }
            public static partial class TableType
            {
                /// <summary>
                /// A constant named Field sits in TableType while a nested class Field sits in
                /// CdLocation; they belong to different classes, so CdLocation.Field.OffType and
                /// CdLocation.TableType.Field do not clash.
                /// </summary>
                public const string Field = "B";
            }
        }
        public static partial class CdTableName
        {
            /// <summary>
            /// FLTTYPE and FLTTYPEI recur with identical values in CdTableName, CdTableType,
            /// CodeTableCodes and CodeTableNames, so any of the four yields the same string.
            /// </summary>
            public const string DELTYPE = "DELTYPE";
            public const string FLTAPTYP = "FLTAPTYP";
            public const string FLTTYPE = "FLTTYPE";
            public const string FLTTYPEI = "FLTTYPEI";
            public const string LTAPP = "LTAPP";
            public const string MLGIRPIFT = "MLGIRPIFT";
            public const string REPTYPE = "REPTYPE";
        }
        public static partial class CdTableType
        {
            /// <summary>
            /// BLDOCTYP and DOCSTAT occur only in this group; SUPPTYPE also appears in
            /// CodeTableNames.
            /// </summary>
            public const string BLDOCTYP = "BLDOCTYP";
            public const string DOCSTAT = "DOCSTAT";
            public const string FLTTYPE = "FLTTYPE";
            public const string FLTTYPEI = "FLTTYPEI";
            public const string SUPPTYPE = "SUPPTYPE";
        }
        public static partial class ClientAdreSSType
        {
            public const string PHYSICAL = "P";
        }
        public static partial class CodeTableCodes
        {
            public const string FLTTYPE = "FLTTYPE";
            public const string FLTTYPEI = "FLTTYPEI";
        }
        public static partial class CodeTableConst
        {
            public static partial class FleetType
            {
                public const string IRP = "IRP";
            }
        }
        public static partial class CodeTableNames
        {
            public const string FLTTYPE = "FLTTYPE";
            public const string FLTTYPEI = "FLTTYPEI";
            public const string SUPPSTS = "SUPPSTS";
            public const string SUPPTYPE = "SUPPTYPE";
        }
        public static partial class CommentSubject
        {
            public const string INVFO = "INVFO";
        }
        public static partial class ConstantDML
        {
            /// <summary>
            /// Values equal the SQL words INSERT and UPDATE.
            /// </summary>
            public const string INSERT = "INSERT";
            public const string UPDATE = "UPDATE";
        }
        public static partial class ConstantVariable
        {
            /// <summary>
            /// Output targets by one letter, plus Elreria, whose "ON" is the same string as
            /// JURISDICTIONS.ELRERIA. Printer's "P" equals ReportDest.P and the physical address
            /// codes, so a bare "P" does not say which group it came from.
            /// </summary>
            public const string Display = "D";
            public const string Elreria = "ON";
            public const string Email = "E";
            public const string ForeignEmail = "F";
            public const string Printer = "P";
        }
        public static partial class CustConst
        {
            /// <summary>
            /// Expression-bodied, so each read returns whatever Constants.TrailerFleetBodyTypes
            /// returns at that moment, with no copy made here; IrpConstants.TrailerFleetBodyTypes
            /// forwards the same way.
            /// </summary>
            public static System.Collections.Generic.List<string> TrailerFleetBodyTypes => Constants.TrailerFleetBodyTypes;
        }
        public static partial class DOCUMENTTYPE
        {
            /// <summary>
            /// Same "HVUT" as DocumentDocType.HVUT.
            /// </summary>
            public const string HVUT = "HVUT";
        }
        public static partial class DocumentDocType
        {
            /// <summary>
            /// Document type codes of two to four letters; HVUT is the only one that is also in
            /// DOCUMENTTYPE.
            /// </summary>
            public const string BOSL = "BOSL";
            public const string HVUT = "HVUT";
            public const string INS = "INS";
            public const string LSC = "LSC";
            public const string OPR = "OPR";
            public const string POA = "POA";
            public const string SRF = "SRF";
            public const string TTL = "TTL";
            public const string VI = "VI";
        }
        public static partial class FlagEnum
        {
            /// <summary>
            /// N and Y here match UIConstants.GenericNo and GenericYes, StandardIndicator.Yes, and
            /// NEW_PLATE_F.NO and YES.
            /// </summary>
            public const string N = "N";
            public const string Y = "Y";
        }
        public static partial class FleetDtoFields
        {
            public const string FL_EXP_CCYY = "FL_EXP_CCYY";
        }
        public static partial class IRPBusObject
        {
            // The transactions as the session's IrpFunction holds them (PageControllerForIRP: AAC new account, RWC/RNC renewals).
            public const string ACTION_AAC = "AAC";
            /// <summary>
            /// In GiveIrpFunctionSeq, RNC gets the MILEAGE page and the full billing, payment and
            /// credential tail, while RWC gets the longer sequence from account to vehicle renewal.
            /// </summary>
            public const string ACTION_RNC = "RNC";
            public const string ACTION_RWC = "RWC";
        }
        public static partial class IRPCodes
        {
            public const string AUD = "AUD";
            /// <summary>
            /// Several CREDASTYPE values are short codes rather than their names: AFT, AXT, CVF,
            /// DEV and RWC. DEV and RWC are the same strings as the delete and renewal function
            /// codes, so an equality test cannot tell these constants from those codes.
            /// </summary>
            public const string CREDASTYPEADDIT = "AFT";
            public const string CREDASTYPEADDUID = "AXT";
            public const string CREDASTYPEADDUIDOTHERS = "CREDASTYPEADDUIDOTHERS";
            public const string CREDASTYPEAFLEETLOCAL = "CREDASTYPEAFLEETLOCAL";
            public const string CREDASTYPECVIF = "CVF";
            public const string CREDASTYPEDEVICE = "DEV";
            public const string CREDASTYPERECYCLE = "RWC";
            public const string CREDASTYPERETURNEDGOODS = "CREDASTYPERETURNEDGOODS";
            public const string CREDASTYPESEMITRAILERSAFLEET = "CREDASTYPESEMITRAILERSAFLEET";
            public const string DBAFLEETADDITION = "DBAFLEETADDITION";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
            // The next steps of a resumed correction as WorkInProgressQueryService.getNextModuleForErrorCorrection names them.
            public const string ERROR_CORRECTION_BILLING = "ERROR_BILLING";
            public const string ERROR_CORRECTION_FEE_ADJUSTMENT = "FEE_ADJUSTMENT";
            /// <summary>
            /// Apart from ERROR_CORRECTION_WGT_GROUP_SELECTION, which equals its own name, these
            /// values are page names that GiveIrpFunctionSeqError emits; ERROR_CREDENTIAL is the
            /// one page it emits that has no match in this group.
            /// </summary>
            public const string ERROR_CORRECTION_FLEET = "ERROR_FLEET";
            public const string ERROR_CORRECTION_MILEAGE = "ERROR_MILEAGE";
            public const string ERROR_CORRECTION_PAYMENT = "ERROR_PAYMENT";
            public const string ERROR_CORRECTION_VEHICLE = "ERROR_VEHICLE";
            public const string ERROR_CORRECTION_VEHICLE_CMV = "ERROR_VEHICLE_CMV";
            public const string ERROR_CORRECTION_WEIGHT = "ERROR_WEIGHT";
            public const string ERROR_CORRECTION_WGT_GROUP_SELECTION = "ERROR_CORRECTION_WGT_GROUP_SELECTION";
            public const string PLATE_NBR = "PLATE_NBR";
            /// <summary>
            /// Same "RST" as OperationCode.REPLACE_STICKER and FeeCode.RST.
            /// </summary>
            public const string PRODIND_RST = "RST";
            public const string SUPP_INPUT_STATE = "I";
            public const string SUPP_OPEN_STATE = "O";
            public const string SUPP_STATUS_IN_PAY = "SUPP_STATUS_IN_PAY";
        }
        public static partial class IRP_FUNCTIONS
        {
            /// <summary>
            /// ERR_VEH_ADD and UNDO_ERROR_CORRECTION hold the EOD and EOU function codes; the two
            /// CONVERT names equal themselves.
            /// </summary>
            public const string CONVERT_VEHICLE_FLEETTOFLEET = "CONVERT_VEHICLE_FLEETTOFLEET";
            public const string CONVERT_VEHICLE_NONPOOL_TO_FLEET = "CONVERT_VEHICLE_NONPOOL_TO_FLEET";
            public const string ERR_VEH_ADD = "EOD";
            public const string UNDO_ERROR_CORRECTION = "EOU";
        }
        public static partial class IrpCoderef
        {
            public static partial class SearchCriteriaType
            {
                /// <summary>
                /// Mixed-case search criteria names, each equal to its own name.
                /// </summary>
                public const string PlateNbr = "PlateNbr";
                public const string SystemVin = "SystemVin";
            }
        }
        public static partial class IrpConstants
        {
            public static System.Collections.Generic.List<string> TrailerFleetBodyTypes => Constants.TrailerFleetBodyTypes;
        }
        public static partial class IrpCredAssignCoderef
        {
            public static partial class PlateNo
            {
                public static partial class NEW_PLATE_F
                {
                    /// <summary>
                    /// Flag values, the same strings as FlagEnum.
                    /// </summary>
                    public const string NO = "N";
                    public const string YES = "Y";
                }
            }
        }
        public static partial class IrpFunction
        {
            /// <summary>
            /// Function codes GiveIrpFunctionSeq switches on; AVE maps to WEIGHT_GROUP_DETAILS and
            /// VEHICLE before the billing tail.
            /// </summary>
            public const string AVE = "AVE";
            public const string RWC = "RWC";
        }
        public static partial class IrpFunctionCodes
        {
            /// <summary>
            /// Report identifiers compared as exact strings: several values differ from their names
            /// or contain spaces, slashes or lower case, e.g. DAILY_USER_REPORT_ holds
            /// "DAILY_USER_REPORT" and JUR_DST_FEE_LISTING a longer text.
            /// </summary>
            public const string ACCOUNT_LIST = "ACCOUNT_LIST";
            public const string ADMINISTRATION_FEE_REVENUE = "ADMINISTRATION FEE REVENUE";
            public const string AGING_REPORT = "AGING_REPORT";
            public const string ANNUAL_REPORT_ACTIVE = "Annual Report of Plan Activity";
            public const string AUDIT_APPORT_VEH_LIST = "AUDIT_APPORTIONED_VEH_LISTING";
            public const string CARRIER_REPORT = "CARRIER_REPORT";
            public const string CERTIFIED_CHEQUE_REP = "CERTIFIED CHEQUE REPORT";
            public const string CMV_VEHICLE_REG_REPORT = "CMV_VEHICLE_REG_REPORT";
            public const string DAILY_USER_REPORT_ = "DAILY_USER_REPORT";
            public const string EQUIPMENT_BY_USDOT = "EQUIPMENT_BY_USDOT";
            public const string GVW_GREATER_THAN54999 = "GVW_GREATER_THAN54999";
            public const string INACTIVE_ACCOUNT = "INACTIVE_ACCOUNT";
            public const string IRP_IFTA_REPORT = "IRP_IFTA_REPORT";
            public const string JUR_DST_FEE_LISTING = "JURIDICTIONAL_DIST/FEE_LISTING";
            public const string JUR_FEE_RPT = "JUR_FEE_REPORT";
            public const string LARGE_ACCOUNTS = "LARGE_ACCOUNTS";
            public const string NON_BILLED_TA = "NON BILLED TA";
            public const string NON_RENEWED_ACCOUNT_R = "NON-RENEWED_ACC_REPORT";
            public const string OFFICE_STATISTICS = "OFFICE STATISTICS";
            public const string ORIGINALS_NOT_PAID = "ORIGINALS_NOT_PAID";
            public const string PRISM_SUSPENSION_DENIAL = "PRISM SUSPENSION/DENIAL";
            public const string SUPPLEMENTS_PAID_NOT_COMPLETED = "SUPPLEMENTS_PAID_NOT_COMPLETED";
            public const string SUPPLEMENT_KEYED = "SUPPLEMENT_KEYED";
            public const string SUPPLEMENT_REPORT = "SUPPLEMENT_REPORT";
            public const string SUPPLEMENT_TRACKING = "SUPPLEMENT_TRACKING";
            public const string TA_REPORT = "TA REPORT";
            public const string VEHICLE_GVW_REPORT = "VEHICLE_GVW_REPORT";
            public const string YEAR_END_VEHICLE = "YEAR END VEHICLE";
        }
        public static partial class IrpFunctions
        {
            /// <summary>
            /// Mixes three-letter function codes (CFN, DEV, EOD, EOU, REI, RWC, SFN) with longer
            /// names that equal themselves.
            /// </summary>
            public const string AUDIT_PAYMENT = "AUDIT_PAYMENT";
            public const string CFN = "CFN";
            public const string DEV = "DEV";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
            public const string FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD = "FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD";
            public const string REI = "REI";
            public const string RWC = "RWC";
            public const string SFN = "SFN";
            public const string WEB_WIP = "WEB_WIP";
            public const string WIP = "WIP";
        }
        public static partial class IrpTransactionStatus
        {
            public const string P = "P";
        }
        public static partial class JURISDICTIONS
        {
            /// <summary>
            /// Two-letter codes; ELRERIA's "ON" is also ConstantVariable.Elreria.
            /// </summary>
            public const string Connecticut = "CT";
            public const string ELRERIA = "ON";
            public const string IXTAVAN = "ID";
        }
        public static partial class JurisTypes
        {
            public const string MO = "MO";
        }
        public static partial class LSC_TAX_TYPES
        {
            /// <summary>
            /// Tax type names equal to themselves; TaxTypes.HST below holds the bare "HST".
            /// </summary>
            public const string FEDERAL_HST = "FEDERAL_HST";
            public const string PROVINCIAL_HST = "PROVINCIAL_HST";
        }
        public static partial class OperationCode
        {
            /// <summary>
            /// REPLACE_TAG's "RTG" is the code GiveIrpFunctionSeq maps to the REPLACETAGVEHICLE
            /// page.
            /// </summary>
            public const string REPLACE_STICKER = "RST";
            public const string REPLACE_TAG = "RTG";
        }
        public static partial class OwnerTypes
        {
            public const string IndividualOwner = "IndividualOwner";
        }
        public static partial class PrismConstant
        {
            public const string PROXY = "PROXY";
        }
        public static partial class RegTable
        {
            /// <summary>
            /// Equals its own name; FleetDtoFields.FL_EXP_CCYY is a different string.
            /// </summary>
            public const string FLEET_CC_YY = "FLEET_CC_YY";
        }
        public static partial class RegistrantSupplementType
        {
            public const string AXLE_INCREASE = "AXLE_INCREASE";
            public const string DEVIATION = "DEVIATION";
        }
        public static partial class RequiredValidationSchema
        {
            public static partial class WIP
            {
                public const string AccountNo = "AccountNo";
            }
        }
        public static partial class SCuAcronyms
        {
            /// <summary>
            /// A and E are the keys of MileageTypes.FullName; N has no entry there, so looking it
            /// up in that dictionary finds nothing.
            /// </summary>
            public const string Actual = "A";
            public const string Estimated = "E";
            public const string Non = "N";
        }
        public static partial class SUPP_TYPE
        {
            /// <summary>
            /// GiveIrpFunctionSeqError tests only for AUD; for EOD or EOU the page it picks depends
            /// on operationLevel alone.
            /// </summary>
            public const string AUD = "AUD";
            public const string EOD = "EOD";
            public const string EOU = "EOU";
        }
        public static partial class StandardIndicator
        {
            public const string Yes = "Y";
        }
        public static partial class SuppTypeInd
        {
            /// <summary>
            /// Same "AUD" as SUPP_TYPE.AUD and IRPCodes.AUD.
            /// </summary>
            public const string AUD = "AUD";
        }
        /// <summary>The supplement states as MCS_IR_SUP.SUP_STAT_IND holds them (O open, F finalized, I invoiced).</summary>
        public static partial class SupplementStateCodes
        {
            public const string Finalized = "F";
            public const string Invoiced = "I";
            public const string Open = "O";
        }
        public static partial class TaxTypes
        {
            public const string HST = "HST";
        }
        public static partial class UICConstants
        {
            public static partial class InterfaceName
            {
                /// <summary>
                /// The same text is UICInterfaceNames.CVIEW.
                /// </summary>
                public const string CVIEW = "CVIEW";
            }
            public static partial class OperationName
            {
                public static partial class CVIEW
                {
                    /// <summary>
                    /// Same operation name as GETSINGLEUSDOTSEARCHDATAOP.
                    /// </summary>
                    public const string GetSingleUSDOTSearchData = "GetSingleUSDOTSearchData";
                }
            }
        }
        public static partial class UICInterfaceNames
        {
            public const string CVIEW = "CVIEW";
        }
        public static partial class UICServiceConstant
        {
            public const string OperationNameOfLCS = "OperationNameOfLCS";
            public const string ServiceNameLCS = "ServiceNameLCS";
        }
        public static partial class UIConstants
        {
            /// <summary>
            /// Apart from GenericNo and GenericYes, which hold N and Y, every value equals its own
            /// name.
            /// </summary>
            public const string CVIF_PERMIT_NUMB_VALUE = "CVIF_PERMIT_NUMB_VALUE";
            public const string DBOperationUpdate = "DBOperationUpdate";
            public const string E11Code = "E11Code";
            public const string E12Code = "E12Code";
            public const string E13Code = "E13Code";
            public const string E14Code = "E14Code";
            public const string E15Code = "E15Code";
            public const string E18Code = "E18Code";
            public const string GenericNo = "N";
            public const string GenericYes = "Y";
            public const string GetVehicleRegInfoOperation = "GetVehicleRegInfoOperation";
            public const string PRINTOPTION_BOTH = "PRINTOPTION_BOTH";
            public const string PermitReissueUpdate = "PermitReissueUpdate";
            public const string PlateAttachUpdate = "PlateAttachUpdate";
            public const string PlateStatusUpdate = "PlateStatusUpdate";
            public const string TransLogAddType = "TransLogAddType";
            public const string TransLogRevertType = "TransLogRevertType";
            public const string TransLogUpdateType = "TransLogUpdateType";
            public const string VELLENOService = "VELLENOService";
            public const string ValTagReissueUpdate = "ValTagReissueUpdate";
            public const string VehicleDataLicensingUpdate = "VehicleDataLicensingUpdate";
        }
        public static partial class UtilConstants
        {
            /// <summary>
            /// Forwards on each read to Constants.UtilSettings, so it reflects whatever that member
            /// holds at the time.
            /// </summary>
            public static Utility.Standard.Interface.IUtilSettings UtilSettings => Constants.UtilSettings;
            public static partial class BusinessFunction
            {
                /// <summary>
                /// Same "VEH" as VehicleIndicator.VEH.
                /// </summary>
                public const string VEH = "VEH";
            }
            public static partial class ErrorMessages
            {
                public const string GEN01 = "GEN01";
                public const string IRPVEH275 = "IRPVEH275";
            }
            public static partial class Irp_Function
            {
                /// <summary>
                /// Function codes from GiveIrpFunctionSeq's switch: AXV, CVF and CVN share a case
                /// (weight groups then vehicle), CMB goes to vehicle deletion then renewal, and XFF
                /// to weight groups then from-fleet vehicle selection.
                /// </summary>
                public const string AXV = "AXV";
                public const string CMB = "CMB";
                public const string CVF = "CVF";
                public const string CVN = "CVN";
                public const string RWC = "RWC";
                public const string XFF = "XFF";
            }
            public static partial class Irp_SubFunction
            {
                /// <summary>
                /// CVF appears both here and in Irp_Function with the same value.
                /// </summary>
                public const string AVE = "AVE";
                public const string CVF = "CVF";
            }
            public static partial class Popup_Url
            {
                public const string QUEUE = "QUEUE";
            }
        }
        public static partial class VehicleIndicator
        {
            public const string VEH = "VEH";
        }
        public static partial class VerboseIndicator
        {
            /// <summary>
            /// Equal to their own names, unlike the one-letter B and A of TableNamesPkValues.
            /// </summary>
            public const string VERBOSE_AFTER = "VERBOSE_AFTER";
            public const string VERBOSE_BEFORE = "VERBOSE_BEFORE";
        }
    }
}
