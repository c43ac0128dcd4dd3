/*
 * Holds the shared constants of ODOWConstants as static members of nested classes, so callers read
 * them without creating instances. These include report template paths, short status and category
 * codes, display strings, and a few code-to-number or code-to-label dictionaries. Each dictionary
 * is filled once by a static constructor from its own class's code fields, so a key and the field
 * naming it cannot drift apart. SignificantFigures is the one type with logic. Its constructor
 * parses a number string with a character state machine into significant digits, the power of ten
 * of the first digit, and a sign. SetNumberSignificantFigures, SetLSD or SetLMSD then reshape
 * those digits before ToString or ToScientificNotation renders them, and Format chains these steps
 * for a double.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Util.OO
{
	public partial class ODOWConstants
    {
		#region Urls
		public static partial class Urls
		{
			#region Crystal Reports
			/// <summary>
			/// Each path is built once, when this class is first used, by appending a relative path
			/// to reporthpath. Static field initializers run in textual order, so reporthpath must
			/// stay declared first, or the others would get only their relative part. Assigning
			/// reporthpath later does not rebuild the other fields.
			/// </summary>
			public static class CrystalReports
			{
				/// <summary>
				/// The suffixes below begin with no separator, so the value read from
				/// UtilSettings.ReportTemplate is joined as it stands, and it is read a single time
				/// at type initialization.
				/// </summary>
				public static string reporthpath = UtilSettings.ReportTemplate;
				public static string PermitIssueReport= reporthpath + "PermitReport/PermitIssueReport.rpt";
				public static string AnnualPermitReport=reporthpath + "PermitReport/AnnualPermitReport.rpt";
				public static string HunterTripPermitReport=reporthpath + "PermitReport/HunterTripPermitReport.rpt";

				public static string TripPermitReport=reporthpath + "PermitReport/TripPermitReport.rpt";
				public static string ServiceTripPermitReport=reporthpath + "PermitReport/ServiceTripPermitReport.rpt";
				public static string MonthlyStmtDetailReport=reporthpath + "PermitReport/MonthlyStmtDetailReport.rpt";

				public static string PaymentReceipt=reporthpath + "PermitReport/PaymentReceipt.rpt";
				public static string SingleTripPermitReport=reporthpath + "PermitReport/SingleTripPermitReport.rpt";

				public static string PermitstaticructionNotificationReport=reporthpath + "PermitReport/PermitstaticructionNotification.rpt";

				/// <summary>
				/// The field name and the file name differ here (DailyLedgerReport points to
				/// DailyReceiptReport.rpt), so searching by file name will not find this field.
				/// </summary>
				public static string DailyLedgerReport= reporthpath + "PermitReport/DailyReceiptReport.rpt";
				public static string DailySummaryReport = reporthpath + "PermitReport/DailySummaryReport.rpt";
				public static string BridgeAnalysisReport = reporthpath + "PermitReport/BridgeAnalysisReport.rpt";
				public static string MonthlyStmtSummaryReport = reporthpath + "PermitReport/MonthlyStmtSummaryReport.rpt";
				public static string PermitInvoiceReport = reporthpath + "PermitReport/PermitInvoice.rpt";
				/// <summary>
				/// Fields ending in _Fr, _FR or Fr name a second template beside the one without
				/// the suffix, such as PermitInvoice.rpt and PermitInvoiceFr.rpt; nothing in this
				/// class chooses between them.
				/// </summary>
				public static string PermitInvoiceReport_Fr = reporthpath + "PermitReport/PermitInvoiceFr.rpt";

				public static string PermitSummaryReport=reporthpath + "PermitReport/PermitSummaryReport.rpt";
				public static string PilotPermitReport =reporthpath + "PermitReport/PilotPermitReport.rpt";
				public static string AmendmentReport=reporthpath + "PermitReport/Amendment.rpt";

				public static string RoutingReport=reporthpath + "PermitReport/RestrictionReport/RoutingReport.rpt";
				public static string VehicleConfigurationEvaluationReport=reporthpath + "PermitReport/VehicleConfigurationEvaluationPermit.rpt";

				public static string UserActivityPermitDefinition=reporthpath + "PermitReport/UserActivityReport/UserActivityPermitDefinition.rpt";
				public static string UserActivity=reporthpath + "PermitReport/UserActivityReport/UserActivity.rpt";
				public static string UserActivityDetail=reporthpath + "PermitReport/UserActivityReport/UserActivity_Detail.rpt";
				public static string UserActivityPaymentDetail=reporthpath + "PermitReport/UserActivityReport/UserActivity_PaymentDetail.rpt";

				public static string AnnualPermit = reporthpath + "PermitReport/AnnualPermit.rpt";
				public static string SingleTripPermit = reporthpath + "PermitReport/SingleTripPermit.rpt";
				public static string SingleTripAnnualDimensions =reporthpath + "PermitReport/SingleTripAnnualDimensions.rpt";
				public static string SingleTripEnhancedGeneral =reporthpath + "PermitReport/SingleTripEnhancedGeneral.rpt";
				public static string SingleTripBatchCer =reporthpath +"PermitReport/SingleTripBatchCer.rpt";
				public static string ShippingReport =reporthpath+ "PermitReport/ShippingReport.rpt";

				public static string VceReport = reporthpath + "PermitReport/MobileCraneVCE.rpt";
				public static string VceReport_FR = reporthpath + "PermitReport/MobileCraneVCEFr.rpt";
				public static string ConventionalVceReport = reporthpath + "PermitReport/ConventionalVCE.rpt";
				public static string ConventionalVceReport_FR = reporthpath + "PermitReport/ConventionalVCEFr.rpt";
				public static string RoadBuildingVceReport = reporthpath + "PermitReport/RoadBuildingVCE.rpt";
				public static string RoadBuildingVceReport_FR = reporthpath + "PermitReport/RoadBuildingVCEFr.rpt";
				

				public static string GenericSvcReport = reporthpath + "PermitReport/GenericSVC.rpt";
				public static string HamiltonSteelSvcReport = reporthpath + "PermitReport/HamiltonSteelSVC.rpt";
				public static string BusMountedSvcReport = reporthpath + "PermitReport/BusMountedSVC.rpt";
				public static string LongCombVehSvcReport = reporthpath + "PermitReport/LongCombVehicleSVC.rpt";
				public static string CarCarrierSvcReport = reporthpath + "PermitReport/CarCarrierSVC.rpt";
				public static string TpcsSvcReport = reporthpath + "PermitReport/TirePressureCntlSVC.rpt";
				public static string NoltaSvcReport = reporthpath + "PermitReport/NoltaSVC.rpt";
				public static string ProjectPermitReport = reporthpath + "PermitReport/ProjectPermit.rpt";
				public static string PublicVehicleSvcReport = reporthpath + "PermitReport/PublicVehicleSVC.rpt";
				public static string DoubleDeckerBusSvcReport = reporthpath + "PermitReport/DoubleDeckerBusSVC.rpt";
				public static string ExtendedPermitingSvcReport = reporthpath + "PermitReport/ExtendedPermitSVC.rpt";

				public static string TowTruckCertificateReport = reporthpath + "PermitReport/TowTruckCertificate.rpt";
				public static string EscortLoadTypesReprotPath = reporthpath + "PermitReport/EscortType.rpt";
				public static string RenewalNotice=reporthpath + "PermitReport/RenewalNotice.rpt";
				public static string RenewalNoticeFr=reporthpath + "PermitReport/RenewalNoticeFr.rpt";
				public static string ExpirationReminderNotice=reporthpath + "PermitReport/ExpirationReminderNotice.rpt";
				public static string ExpirationReminderNoticeFr=reporthpath + "PermitReport/ExpirationReminderNoticeFr.rpt";
				public static string ExpiredPermitBatchProcess=reporthpath + "PermitReport/ExpiredPermitBatch.rpt";
				public static string PermitIssuanceSummaryReprotPath=reporthpath + "PermitReport/PermitIssuanceSmry.rpt";
				public static string PermitApplicationWorkflowQueueReprotPath = reporthpath + "PermitReport/PermitAppWrkflwQue.rpt";
				public static string TransactionRevenueReprotFilePath = reporthpath + "PermitReport/TransactionsRevenue.rpt";
				public static string StaleDatedPermitBatchProcess=reporthpath + "PermitReport/StaleDatedBatch.rpt";

				public static string DailyDetailReportOO = reporthpath + "PermitReport/DailyDetailLedger.rpt";
				public static string DailySummaryReportOO = reporthpath + "PermitReport/DailySummaryLedger.rpt";
				public static string ProductionReportpdfOO = reporthpath + "PermitReport/ProductionReport.rpt";
				public static string RevenueReportpdfOO = reporthpath +"PermitReport/RevenueReport.rpt";
				public static string DailyProductionRevenue = reporthpath + "PermitReport/DailyProdRevenueRpt.rpt";
				public static string RestrictionNotificationReport = reporthpath + "PermitReport/RESTRICTIONNOTIFY.rpt";
				public static string HoldQueueBatchReport = reporthpath + "PermitReport/HoldQueueBatch.rpt";
				
				public static string ExpirationReminderNoticeReport = reporthpath + "PermitReport/ExpirationReminderNoticeReport.rpt";
                public static string RoutingDirectionandRestriction = reporthpath + "PermitReport/RouteDirRestriction.rpt";
                public static string RestrictionReport = reporthpath + "PermitReport/RestrictionReport.rpt";
                public static string WebSummaryLedger = reporthpath + "PermitReport/WebSummaryLedger.rpt";
                public static string UpcomingRestrictionExpirationReport = reporthpath + "PermitReport/UpcmgRestrictionExp.rpt";

                public static string CoverSheetReport = reporthpath + "PermitReport/CoverSheet.rpt";
                public static string CoverSheetReport_Fr = reporthpath + "PermitReport/CoverSheet_fr.rpt";
			}
			#endregion
		}
		#endregion

		#region Userid
		public static class UserId
		{
			public static string BatchProcess = "BatchProcess";
			
		}		
		#endregion

		#region FaxSubject
		public static class FaxSubject
		{
			public static string PermitReport = "Permit Issue Report";			
		}
		#endregion


		#region SupplementSfnFlag
		/// <summary>
		/// The empty public constructor allows instances, but every member is static, so an
		/// instance carries nothing.
		/// </summary>
		public class SupplementSfnFlag
		{
			public SupplementSfnFlag()
			{
			}
			public static string SFNforIRP = "SFNforIRP";
			public static string CFNforIFTA = "CFNforIFTA";
		}
		#endregion 

		#region PaymentTypes
		/// <summary>
		/// IRPPREPAYMENT's value uses a hyphen while IRP_EC's uses an underscore, so stored values
		/// should be compared through these fields rather than retyped from the field names.
		/// </summary>
		public static class PaymentTypes
		{
			public static string ENTERPRISE = "ENTERPRISE";
			public static string IRP = "IRP";
			public static string IFTA = "IFTA";
			public static string IRPPREPAYMENT = "IRP-PREPAYMENT";
			public static string IRP_EC = "IRP_EC";
			public static string ODOW = "ODOW";
        }
		#endregion

		#region PayTypes
		/// <summary>
		/// "C" is also SupplementStatusCode.CLOSED, DeliveryMethod.COURIER and
		/// PermitDefFieldType.CheckBox, and "E" is also DeliveryMethod.EMAIL and
		/// PermitDefDataType.EMAIL, so a bare letter has meaning only next to the field it came
		/// from.
		/// </summary>
		public static class PayTypes
		{
			public static string CREDIT_CARD = "C";
			public static string E_CHECK = "E";            
        }
		#endregion

		#region SupplementStatusCode
		public class SupplementStatusCode
		{
			public SupplementStatusCode()
			{
			}
			public static string OPEN = "O";
			public static string INVOICED = "I";
			public static string PAID = "P";
			public static string CLOSED = "C";
			public static string MONTHLY_BILLING = "B";
		}
		#endregion

		#region DistanceUnits
		public class DistanceUnits
		{
			public DistanceUnits()
			{
			}

			public static string MILES = "MILES";
			public static string FEET = "FEET";
			public static string KILOMETER = "KILOMETER";
			public static string YARDS = "YARDS";
			public static string METERS = "METERS";				
			
		}
		#endregion

		#region Level
		/// <summary>
		/// Each value differs from its field name (Permit is "ODOWOutter"), so matching must go
		/// through these fields.
		/// </summary>
		public static class Level
		{
			public static string Enterprise="EntOutter";
			public static string IFTA= "IftaOutter";
			public static string IRP = "IrpOutter";
			public static string Permit = "ODOWOutter";
        }
		#endregion

		#region Permit Screens
		public class PermitScreens
		{
			public static string PMTSCR = "PMTSCR";
			public static string LDMSCR = "LDMSCR";
			public static string ROTSCR = "ROTSCR";
			public static string BILSCR = "BILSCR";
			public static string SVCSCR = "SVCSCR";
			public static string AXLESCR = "AXLESCR";

			/// <summary>
			/// Built in the static constructor, which runs after the field initializers above have
			/// given the code strings their values.
			/// </summary>
			private static readonly Dictionary<string, int> PermitScreensDictonary;
			/// <summary>
			/// Dictionary.Add throws on a repeated key, so giving two screen codes the same string
			/// would fail type initialization, and every later use of PermitScreens would throw
			/// TypeInitializationException.
			/// </summary>
			static PermitScreens()
			{
				PermitScreensDictonary = new Dictionary<string, int>();
				PermitScreensDictonary.Add(ODOWConstants.PermitScreens.PMTSCR, 301);
				PermitScreensDictonary.Add(ODOWConstants.PermitScreens.LDMSCR, 302);
				PermitScreensDictonary.Add(ODOWConstants.PermitScreens.ROTSCR, 303);
				PermitScreensDictonary.Add(ODOWConstants.PermitScreens.BILSCR, 304);
				PermitScreensDictonary.Add(ODOWConstants.PermitScreens.SVCSCR, 306);
				PermitScreensDictonary.Add(ODOWConstants.PermitScreens.AXLESCR, 307);
			}
			/// <summary>
			/// Returns the one dictionary built above rather than a copy, so an entry added or
			/// removed through it changes the lookup for every caller in the process.
			/// </summary>
			public static Dictionary<string, int> PermitScreensList
			{
				get
				{
					return PermitScreensDictonary;
				}
			}
		}
		#endregion

		#region  PermitSections
		public class PermitSections
		{
			public static string PMTDET = "PMTDET";
			public static string LDDET = "LDDET";
			public static string DIMDET = "DIMDET";
			public static string AXLDET = "AXLDET";
			public static string SVCDET = "SVCDET";

			private static readonly Dictionary<string, int> PermitSectionsDictonary;
			/// <summary>
			/// Same pattern as PermitScreens: the codes are read from the fields above, and a
			/// duplicate string would make Add throw during type initialization.
			/// </summary>
			static PermitSections()
			{
				PermitSectionsDictonary = new Dictionary<string, int>();
				PermitSectionsDictonary.Add(ODOWConstants.PermitSections.PMTDET, 401);
				PermitSectionsDictonary.Add(ODOWConstants.PermitSections.LDDET, 405);
				PermitSectionsDictonary.Add(ODOWConstants.PermitSections.DIMDET, 406);
				PermitSectionsDictonary.Add(ODOWConstants.PermitSections.AXLDET, 407);
				PermitSectionsDictonary.Add(ODOWConstants.PermitSections.SVCDET, 412);
			}
			/// <summary>
			/// Hands out the shared instance, so changes through it are seen by all callers.
			/// </summary>
			public static Dictionary<string, int> PermitSectionList
			{
				get
				{
					return PermitSectionsDictonary;
				}
			}

		}
		#endregion

		#region  PermitDefFieldType
		/// <summary>
		/// Unlike most fields in ODOWConstants these are const, so they are compile-time values
		/// that can serve as switch case labels. They are also copied into calling assemblies at
		/// build time, so changing one requires rebuilding those assemblies.
		/// </summary>
		public class PermitDefFieldType
		{
			public const string Text = "T";
			public const string DropDown = "D";
			public const string CheckBox = "C";
			public const string Table = "R";
			public const string Group = "G";
			public const string Label = "L";

			private static readonly Dictionary<string, string> PermitDefFieldTypeDictonary;
			/// <summary>
			/// Maps each one-letter field-type code to the label shown for it, for example "D" to
			/// "Dropdown List".
			/// </summary>
			static PermitDefFieldType()
			{
				PermitDefFieldTypeDictonary = new Dictionary<string, string>();
				PermitDefFieldTypeDictonary.Add(ODOWConstants.PermitDefFieldType.Text, "Text");
				PermitDefFieldTypeDictonary.Add(ODOWConstants.PermitDefFieldType.DropDown, "Dropdown List");
				PermitDefFieldTypeDictonary.Add(ODOWConstants.PermitDefFieldType.CheckBox, "Check box");
				PermitDefFieldTypeDictonary.Add(ODOWConstants.PermitDefFieldType.Table, "Table");
				PermitDefFieldTypeDictonary.Add(ODOWConstants.PermitDefFieldType.Group,  "Group");
				PermitDefFieldTypeDictonary.Add(ODOWConstants.PermitDefFieldType.Label, "Label");
			}
			public static Dictionary<string, string> PermitDefFieldTypeList
			{
				get
				{
					return PermitDefFieldTypeDictonary;
				}
			}
		}

		#endregion

		#region PermitDefValidateion
		public class PermitDefValidateion
		{
			public const string Required = "REQUIRED";
			public const string DataType = "DATATYPE";
			public const string IsMultiline = "ISMULTILINE";
			public const string MaxValue = "MAXVALUE";
			public const string MinValue = "MINVALUE";
			public const string MaxLength = "MAXLENGTH";
		}
		#endregion

		#region PermitDef DataType
		/// <summary>
		/// KILOGRAMS, MILLIMETERS and METERS use multi-letter codes while the rest use single
		/// letters; DATE shares "D" with PermitDefFieldType.DropDown.
		/// </summary>
		public class PermitDefDataType
		{
			public const string AMOUNT = "A";
			public const string DATE = "D";
			public const string KILOGRAMS = "KG";
			public const string MILLIMETERS = "MM";
			public const string METERS = "MTR";
			public const string NUMERIC = "N";
			public const string TEXT = "T";
			public const string EMAIL = "E";

		}
		#endregion

		#region  Delivery Method
		public class DeliveryMethod
		{
			public const string PICK_UP = "P";
			public const string MAILED = "M";
			public const string COURIER = "C";
			public const string EMAIL = "E";

		}
		#endregion

		#region  CodeTypes
		public class CodeTypes
		{
			public CodeTypes()
			{

			}
			
			public static string SUPER_LOAD = "SL";
		}
		#endregion

		#region  CodeTableCodes
		/// <summary>
		/// Several codes repeat across tables: "MCS" is in CodeTableCodes, LoadCategoryCodes and
		/// LoadSubCategoryCodes, and "RBM" is also in LoadTypeCodes. A code alone therefore does
		/// not say which table it belongs to.
		/// </summary>
		public class CodeTableCodes
		{
			public CodeTableCodes()
			{

			}
			/// <summary>
			/// These are static readonly rather than const, so the strings are read at run time and
			/// cannot be used as switch case labels.
			/// </summary>
			public static readonly string ROAD_BUILDING_MACHINES = "RBM";
			public static readonly string MOBILE_CRANES = "MCS";
			public static readonly string OTHER_CARRIED_ON = "OTRC";
			public static readonly string OTHER_DRAWN_BY = "OTRD";
			public static readonly string SELF_PROPELLED_VEHICLE = "SPV";
		}
		#endregion

		#region LoadSubCategory
		/// <summary>
		/// Holds display text rather than codes; the member names match the OTHER_CARRIED_ON and
		/// OTHER_DRAWN_BY code fields elsewhere, which hold "OTRC" and "OTRD".
		/// </summary>
		public class LoadSubCategory
		{
			public LoadSubCategory()
			{

			}
			public static readonly string OTHER_CARRIED_ON = "OTHER (CARRIED ON)";
			public static readonly string OTHER_DRAWN_BY = "OTHER (DRAWN BY)";
		}
		#endregion

		#region LoadCategoryCodes
		public class LoadCategoryCodes
		{
			public LoadCategoryCodes()
			{

			}
			public static readonly string GENERAL = "GRL";
			public static readonly string MOBILE_CRANES = "MCS";
			public static readonly string ROAD_BUILDING_MACHINES = "RBM";
			public static readonly string FARM_PERMITS = "FPT";
			public static readonly string ANNUAL_SELF_PROPELLED_VEHICLE = "SPV";
		}
		#endregion

		#region VCE Codes
		public class VCECodes
		{
			public VCECodes()
			{

			}
			public static string COVENTIONAL_VCE_APPLICATION = "VC01";
			public static string MOBILE_CRANE_VCE_APPLICATION = "VC02";
			public static string ROAD_BUILDING_MACHINE_VCE_APPLICATION = "VC03";
			public static string SELF_PROPELLED_VCE_APPLICATION = "VC04";
		}
		#endregion

		#region LoadSubCategoryCodes
		/// <summary>
		/// "OTR" here is also LoadTypeCodes.OTHER and EquipmentTypeCodes.OTHER.
		/// </summary>
		public class LoadSubCategoryCodes
		{
			public LoadSubCategoryCodes()
			{
			}
			public static readonly string TOWED_LOAD_EQUIPMENT = "TLE";
			public static readonly string MOBILE_CRANES = "MCS";
			public static readonly string OTHER_CARRIED_ON = "OTRC";
			public static readonly string OTHER_DRAWN_BY = "OTRD";
			public static readonly string DRILL_RIG = "DRG";
			public static readonly string CONCRETE_PUMP = "CNP";
			public static readonly string MOBILE_CRANES_BOOM_DOLLY = "MCBD";
			public static readonly string LOADER = "LOD";
			public static readonly string OTHER = "OTR";
			public static readonly string TOWED_DEVICE_OR_APPARATUS = "TDA";
			public static readonly string GENERIC = "GNC";
			public static readonly string GENERIC_COMMERCIAL_MOTOR_VEHICLE = "GCV";
			public static readonly string LOADS_ON_A_LOWER_PROFILE_SEMI_TRAILER = "LOLPST";
			public static readonly string LOADS_ON_A_FLATBED_SEMI_TRAILER = "LFST";
		}
		#endregion

		#region LoadTypeCodes
		public class LoadTypeCodes
		{
			public LoadTypeCodes()
			{
			}

			public static readonly string STACKER = "SER";
			public static readonly string CONVEYOR = "RVM";
			public static readonly string CRUSHER = "CSR";
			public static readonly string DEVICE_OR_APPARATUS = "DOA";
			public static readonly string CRANE_AND_BOOM_DOLLY = "CND";
			public static readonly string OTHER = "OTR";
			public static readonly string MOBILE_HOME = "MHC";
			public static readonly string MOBILE_CRANES_SINGLE = "MCN";
			public static readonly string ROAD_BUILDING_MACHINES_SINGLE = "RBM";
			public static readonly string MOBILE_HOME_FOR_SINGLE_TRIP = "MEH";
			public static readonly string MOBILE_HOME_SECTION = "MHS";
			public static readonly string MODULAR_BUILDING = "MRB";
			public static readonly string MODULAR_BUILDING_SECTION = "MBS";
			public static readonly string MODULAR_HOME = "MRH";
			public static readonly string MODULAR_HOME_SECTION = "MHN";
			public static readonly string MODULAR_BUILDING_FOR_PROJECT = "MLB";
			public static readonly string OFFICE_CONSTRUCTION_TRAILER = "OCT";
			public static readonly string MODULAR_BUILDING_ANNUAL = "MTC";
			public static readonly string LOADS = "LDS";
			public static readonly string EMPTY_BOOM_TRUCK = "BMT";
		}
		#endregion

		#region  EquipmentTypeCodes
		public class EquipmentTypeCodes
		{
			public EquipmentTypeCodes()
			{
			}
			public static readonly string OTHER = "OTR";
		}
		#endregion

		#region  EquipmentTypes
		public class EquipmentTypes
		{
			public EquipmentTypes()
			{
			}
			public static readonly string LOW_BED_TRAILER = "LOW BED TRAILER";
			public static readonly string STEERING_DOLLY = "STEERING DOLLY";
			public static readonly string EXTENDABLE_TRAILER = "EXTENDABLE TRAILER";
			public static readonly string FLOAT_TRAILER = "FLOAT TRAILER";
			public static readonly string HYDRAULIC_TRAILER = "HYDRAULIC TRAILER";
			public static readonly string DOUBLE_DROPDECK_TRAILER = "DOUBLE DROPDECK TRAILER";
			public static readonly string DROP_DECK_TRAILER = "DROP DECK TRAILER";
		}
		#endregion

		#region CredentialStatus
		public class CredentialStatus
		{
			/// <summary>
			/// A new dictionary is created on every read, so callers may change the result without
			/// affecting others, but each access in a loop allocates again.
			/// </summary>
			public static Dictionary<string, string> PrintStatus
			{
				get
				{
					Dictionary<string, string> toReturn = new Dictionary<string, string> { { "A", "Active" },
					{ "P", "Printed" },{ "D", "Discarded" },{ "", "" }};
					return toReturn;
				}
			}
		}
		#endregion

		#region VCE Report
		public class VCEReport
		{
			public VCEReport()
			{
			}
			/// <summary>
			/// English headers come first, followed by _FR counterparts, four of each.
			/// </summary>
			public static string CONVENTIONAL_VCE_REPORT_HEADER = "Vehicle Configuration Evaluation Sheet";
			public static string MOBILE_CRANE_VCE_REPORT_HEADER = "Mobile Crane Evaluation Sheet";
			public static string ROAD_BUILDING_MACHINE_VCE_REPORT_HEADER = "Road Building Evaluation Sheet";
			public static string SELF_PROPELLED_VCE_REPORT_HEADER = "Self Propelled VCE";
			public static string SELF_PROPELLED_VCE_REPORT_HEADER_FR = "VÉHICULE AUTOPROPULSÉ";
			public static string CONVENTIONAL_VCE_REPORT_HEADER_FR = "Feuille d'évaluation de la configuration du véhicule";
			public static string MOBILE_CRANE_VCE_REPORT_HEADER_FR = "Feuille d'évaluation de la grue mobile";
			public static string ROAD_BUILDING_MACHINE_VCE_REPORT_HEADER_FR = "Feuille d'évaluation de la construction de routes";
        }
		#endregion

		#region Svc Vin Model Year
		public class SvcVinModelYear
		{
			public SvcVinModelYear()
			{

			}
			/// <summary>
			/// Both strings are comma-separated code-hyphen-year pairs, each split over two source
			/// lines. Each holds 30 pairs with the same codes in the same order and years exactly
			/// 30 apart, so "A" is A-1980 here and A-2010 in Year2010. A code alone does not pick
			/// between the two lists.
			/// </summary>
			public static string Year1980 = "A-1980,B-1981,C-1982,D-1983,E-1984,F-1985,G-1986,H-1987,J-1988,K-1989,L-1990,M-1991,N-1992," +
				"P-1993,R-1994,S-1995,T-1996,V-1997,W-1998,X-1999,Y-2000,1-2001,2-2002,3-2003,4-2004,5-2005,6-2006,7-2007,8-2008,9-2009";
			public static string Year2010 = "A-2010,B-2011,C-2012,D-2013,E-2014,F-2015,G-2016,H-2017,J-2018,K-2019,L-2020,M-2021,N-2022," +
				"P-2023,R-2024,S-2025,T-2026,V-2027,W-2028,X-2029,Y-2030,1-2031,2-2032,3-2033,4-2034,5-2035,6-2036,7-2037,8-2038,9-2039";

		}
		#endregion

		#region SignificantFigures
		/// <summary>
		/// Keeps a number as its significant digits in _digits, the power of ten of the first of
		/// those digits in mantissa, and its sign in sign; for example, "-12.30" becomes digits
		/// "1230", mantissa 1, sign false. Trailing zeros of a whole number written without a point
		/// are not counted, so "1200" keeps "12" while "1200." keeps all four. Once _digits is null
		/// the object is invalid: ToString returns original, and the place getters return
		/// int.MinValue.
		/// </summary>
		public class SignificantFigures
		{
			/// <summary>Holds the original number string</summary>
			String original;
			/// <summary>Holds a reference to the digit string.</summary>
			/// <remarks>
			/// There will be a string of significant digits, it will hold only
			/// zeros if the number is zero, or it will be null if the number is invalid.
			/// </remarks>
			System.Text.StringBuilder _digits;
			/// <summary>Indictes that the number has been parsed as zero.</summary>
			bool isZero;
			/// <summary>Constant for initial state.</summary>
			const int INITIAL = 0;
			/// <summary>Constant for leading zeros state.</summary>
			const int LEADZEROS = 1;
			/// <summary>Constant for zeros in middle of number state.</summary>
			const int MIDZEROS = 2;
			/// <summary>Constant for digits left of decimal point state.</summary>
			const int DIGITS = 3;
			/// <summary>Constant for leading zeros after decimal point state.</summary>
			const int LEADZEROSDOT = 4;
			/// <summary>Constant for digits right of decimal point state.</summary>
			const int DIGITSDOT = 5;
			/// <summary>Constant for exponent state.</summary>
			const int MANTISSA = 6;
			/// <summary>Constant for exponent digits state.</summary>
			const int MANTISSADIGIT = 7;
			/// <summary>
			/// Holds the mantissa (exponent).
			/// </summary>
			int mantissa = -1;
			/// <summary>
			/// Holds the sign of the number.
			/// </summary>
			bool sign = true;
			/// <summary>
			/// Indicates the number string should use scientific notation.
			/// </summary>
			bool useScientificNotation = true;

			/// <summary>
			/// Constructs the SignificantFigures utility class, with a string argument.
			/// </summary>
			/// <param name="number">
			/// An string argument containing a number of any form (zero forms,
			/// various sign forms, integer, fixed, floating, scientific, etc.).
			/// </param>
			public SignificantFigures(String number)
			{
				// Parse errors are not caught here, so a string such as "1.2.3" makes the
				// constructor throw, and a null string throws when Parse reads its Length.
				original = number;
				Parse(original);
			}

			/// <summary>
			/// Constructs the SignificantFigures utility class, with a double argument.
			/// </summary>
			/// <param name="number">A double argument that should be a valid number.</param>
			public SignificantFigures(double number)
			{
				original = Convert.ToString(number);
				try
				{
					// Large or tiny values arrive in exponent form, such as "1E+20", and go
					// through the exponent states. NaN and the infinities contain characters Parse
					// rejects, so they end in the catch.
					Parse(Convert.ToString(number, System.Globalization.CultureInfo.InvariantCulture));
				}
				catch (Exception) 
				{
					// A null _digits marks the object invalid: the setters leave it unchanged
					// afterwards, and ToString returns original.
					_digits = null;
				}
			}

			/// <summary>
			/// Indicates whether the number once formated with desired number of
			/// significant figures should use scientific notation.
			/// </summary>
			public bool UseScientificNotation
			{
				// Only ToString consults this flag; ToScientificNotation always uses the E form.
				get { return useScientificNotation; }
				set { useScientificNotation = value; }
			}

			/// <summary>
			/// Gets the number of current significant figures.
			/// </summary>
			/// <returns>Number of significant figures in current number.</returns>
			public int GetNumberSignificantFigures()
			{
				// Counts kept zeros as well, so "1.50" gives 3 and "1200" gives 2.
				if (_digits == null)
					return 0;
				return _digits.Length;
			}

			/// <summary>
			/// Sets the least significant digit of the number.
			/// </summary>
			/// <param name="place">
			/// The decmal place of intended least significant digit relative
			/// to the decimal point.
			/// </param>
			/// <returns>This object for chaining method calls.</returns>
			public SignificantFigures SetLSD(int place)
			{
				// Passing int.MinValue as mostPlace means a number with no digit at or above place
				// becomes invalid, with original set to "NaN", rather than becoming zero.
				SetLMSD(place, int.MinValue);
				 return this;
			}

			/// <summary>
			/// Sets the least significant digit allowing a range for zero.
			/// </summary>
			/// <param name="leastPlace">
			/// The decmal place of intended least significant digit relative
			/// to the decimal point.
			/// </param>
			/// <param name="mostPlace">
			/// The decmal place of intended least significant digit relative
			/// to the decimal point if the number is zero.  If zero and
			/// parameter is int.MinValue, the number will result in NaN.
			/// </param>
			/// <returns>This object for chaining method calls.</returns>
			public SignificantFigures SetLMSD(int leastPlace, int mostPlace)
			{
				// Places are powers of ten: 0 is the units digit, -1 the tenths, 2 the hundreds. A
				// leastPlace of int.MinValue leaves the number untouched.
				if (_digits != null && leastPlace != int.MinValue)
				{
					int digitsLength = _digits.Length;
					// extendForZeros is the current LSD place, the same formula as GetLSD, so
					// numberLength is the digit count plus (current LSD minus leastPlace).
					int extendForZeros = mantissa - digitsLength + 1;
					// For "12.34" (digits "1234", mantissa 1, LSD -2), SetLSD(-1) gives 4 + 1 - 2
					// = 3, and SetLSD(-3) gives 5.
					int numberLength = digitsLength - leastPlace + extendForZeros;
					// No digit remains when every digit lies below leastPlace; for "0.0045"
					// (digits "45", mantissa -3), SetLSD(-2) gives 2 + 2 - 4 = 0.
					if (numberLength <= 0)
					{
						if (mostPlace == int.MinValue)
						{
							// With no fallback place the object turns invalid, so ToString then
							// prints "NaN" and the getters return int.MinValue.
							original = "NaN";
							_digits = null;
						}
						else
						{
							// Otherwise the value becomes a zero written from mostPlace down to
							// leastPlace, and mostPlace must be at least leastPlace because a
							// negative Length makes the setter throw. For "0.0045", SetLMSD(-2,
							// -1) leaves digits "00" with mantissa -1.
							numberLength = mostPlace - leastPlace + 1;
							// Growing a StringBuilder's Length pads with '\0' characters, which is
							// why the loop after it writes '0' into every position.
							_digits.Length = numberLength;
							mantissa = mostPlace;
							for(int i = 0; i < numberLength; ++i)
								_digits[i] = '0';
							// Setting isZero and sign to true makes ToString print the zero
							// without a minus sign, and in E form when mantissa is not 0 and
							// scientific notation is on.
							isZero = true;
							sign = true;
						}
					}
					else
					{
						// Shrinking cuts the digits below leastPlace without rounding, so "12.36"
						// with SetLSD(-1) becomes "12.3". Growing appends zeros, so "12.34" with
						// SetLSD(-3) becomes "12.340".
						_digits.Length = numberLength;
						for (int i = digitsLength; i < numberLength; ++i)
							_digits[i] = '0';
					}
				}
				return this;
			}

			/// <summary>
			/// Gets the decmal place of the least most significant digit relative
			/// to the decimal point.
			/// </summary>
			/// <returns>Decimal place of LSD.</returns>
			public int GetLSD()
			{
				if (_digits == null)
					return int.MinValue;
				// For "12.34" (digits "1234", mantissa 1) this is 1 - 4 + 1 = -2, the hundredths
				// place; SetLMSD uses the same expression as extendForZeros.
				return mantissa - _digits.Length + 1;
			}

			/// <summary>
			/// Gets the decmal place of the most significant digit relative
			/// to the decimal point.
			/// </summary>
			/// <returns>Decimal place of MSD.</returns>
			public int GetMSD()
			{
				if (_digits == null)
					return int.MinValue;
				// The result is one above the leading digit's power of ten held in mantissa: 2 for
				// "12.34" (mantissa 1) and -2 for "0.0045" (mantissa -3).
				return mantissa + 1;
			}

			/// <summary>
			/// Gets the string representation of the number.
			/// </summary>
			/// <returns>
			/// The string representing the the number formated in current number
			/// of significant figures.
			/// </returns>
			public override String ToString()
			{
				if (_digits == null)
					return original;

				// Rendering works on a copy, so _digits is never altered and repeated calls give
				// the same text.
				System.Text.StringBuilder number = new System.Text.StringBuilder(_digits.ToString());
				int digitsLength = number.Length;
				// When enabled, the E form is used in three cases. The first is a leading digit at
				// 10^-4 or below or at 10^7 or above. The second is a whole number whose last kept
				// digit is a zero that plain form could not show as significant (digits "120" with
				// mantissa 3 prints "1.20E3", not "1200"). The third is a zero whose mantissa is
				// not 0.
				if((mantissa <= -4 || mantissa >= 7 || (mantissa >= digitsLength &&
					number[number.Length - 1] == '0') || (isZero && mantissa != 0)) && useScientificNotation)
				{
					// A single digit gets no point: digits "5" with mantissa -5 print "5E-5",
					// while "45" with mantissa -4 print "4.5E-4".
					if (digitsLength > 1)
						number.Insert(1, '.');
					if (mantissa != 0)
						number.Append("E" + mantissa);
				}
				else
				{
					// Plain form picks one of four layouts from where the leading digit's place
					// sits against the number of digits.
					if (mantissa <= -1)
					{
						// For digits "45" with mantissa -3, "0." gives "0.45", and the loop
						// inserts two zeros after the point to give "0.0045"; a mantissa of -1
						// needs no extra zeros.
						number.Insert(0, "0.");
						for (int i = mantissa; i < -1; ++i)
							number.Insert(2, '0');
					}
					else if (mantissa + 1 == digitsLength)
					{
						// The digits exactly fill the integer part, and a trailing point marks a
						// final 0 as significant: "120" with mantissa 2 prints "120.", while "12"
						// with mantissa 1 prints "12".
						if (digitsLength > 1 && number[number.Length - 1] == '0')
							number.Append('.');
					}
					else if (mantissa < digitsLength)
					{
						// The point goes after mantissa + 1 digits, so "1234" with mantissa 1
						// prints "12.34".
						number.Insert(mantissa + 1, '.');
					}
					else
					{
						// When there are fewer digits than integer places, zeros are appended up
						// to the units place, so "12" with mantissa 3 prints "1200". These padded
						// zeros are not significant, which is why the E form is chosen when the
						// last kept digit is already 0.
						for (int i = digitsLength; i <= mantissa; ++i)
							number.Append('0');
					}
				}
				// The sign is added last so it precedes both forms; zeros always carry sign true,
				// set by Parse or SetLMSD.
				if (!sign)
					number.Insert(0, '-');

				return number.ToString();
			}

			/// <summary>
			/// Gets string representation in scientific notation.
			/// </summary>
			/// <returns>
			/// String representation in scientific notation with current
			/// number of significant figures or original number if invalid.
			/// </returns>
			public String ToScientificNotation()
			{
				// Always uses E form, dropping the exponent only when mantissa is 0: "12.34" gives
				// "1.234E1" and "1.5" gives "1.5".
				if (_digits == null)
					return original;

				System.Text.StringBuilder number = new System.Text.StringBuilder(_digits.ToString());
				if (number.Length > 1)
					number.Insert(1, '.');
				if (mantissa != 0)
					number.Append("E" + mantissa);
				if (!sign)
					number.Insert(0, '-');

				return number.ToString();
			}

			/// <summary>
			/// Parses the number string.
			/// </summary>
			/// <param name="number">The number in string form.</param>
			/// <exception cref="Exception">
			/// When an error is found in the format of the number or if no digits
			/// are in number, the Exception is thrown with a message giving the
			/// location of the error.
			/// </exception>
			private void Parse(String number)
			{
				// Relies on the field initializers for mantissa -1 and sign true; it is called
				// only from the constructors, so those values are fresh.
				int len = number.Length;
				// The input length is an upper bound on the number of digits kept.
				_digits = new System.Text.StringBuilder(len);

				// state tracks the scan position: nothing yet, leading zeros (also right after a
				// sign), integer digits, zeros after integer digits, after the point with no
				// nonzero digit yet, fractional digits, just after E, and inside the exponent.
				int state = INITIAL;
				// The exponent text is read in one piece from this index after the loop, not digit
				// by digit.
				int exponentIndex = -1;
				bool exponentHasValue = false;
				// zeroBuffer holds zeros not yet committed to _digits: zeros after a nonzero digit
				// are appended only once a later nonzero digit or a point shows they are
				// significant. zeroBufferForDot counts only the zeros before any point or nonzero
				// digit, and it places an all-zero value.
				int zeroBuffer = 0;
				int zeroBufferForDot = 0;
				for (int i = 0; i < len; ++i)
				{
					char c = number[i];
					switch (c)
					{
					// Leading zeros before the point touch only the buffers. After integer digits,
					// each zero raises mantissa and waits in zeroBuffer. After the point and
					// before any nonzero digit, each zero lowers mantissa. After a nonzero
					// fractional digit, a zero is kept at once.
					case '0':	
						switch (state)
						{
							case INITIAL:
								++zeroBuffer;
								++zeroBufferForDot;
								state = LEADZEROS;
								break;
							case LEADZEROS:
								++zeroBuffer;
								++zeroBufferForDot;
								break;
							case MIDZEROS:
							case DIGITS:
								++mantissa;
								++zeroBuffer;
								state = MIDZEROS;
								break;
							// For "0.004", the two zeros after the point take mantissa from -1 to
							// -3, so the 4 lands at 10^-3.
							case LEADZEROSDOT:
								--mantissa;
								++zeroBuffer;
								state = LEADZEROSDOT;
								break;
							case DIGITSDOT:
								_digits.Append(c);
								break;
							// Exponent digits only record that the exponent has a value; the
							// digits themselves are read after the loop.
							case MANTISSA:
							case MANTISSADIGIT:
								exponentHasValue = true;
								state = MANTISSADIGIT;
								break;
							default:
                                throw new Exception("Unexpected character '" + c + "' at position " + i);
						}
						break;		
					case '1': 
					case '2': 
					case '3': 
					case '4': 
					case '5':
					case '6': 
					case '7': 
					case '8': 
					case '9':
						switch (state)
						{
							// A nonzero integer digit is kept and raises the leading place by one;
							// zeroBuffer is cleared because any zeros before it were leading
							// zeros.
							case INITIAL:
							case LEADZEROS:
							case DIGITS:
								zeroBuffer = 0;
								_digits.Append(c);
								++mantissa;
								state = DIGITS;
								break;
							// Held zeros become significant once a nonzero digit follows: "1020"
							// keeps "102" with mantissa 3, and the final zero stays in the buffer.
							case MIDZEROS:
								for (int j = 0; j < zeroBuffer; ++j)
									_digits.Append('0');
								zeroBuffer = 0;
								_digits.Append(c);
								++mantissa;
								state = DIGITS;
								break;
							// Fractional digits are kept without touching mantissa, which the
							// integer part or the leading fractional zeros have already fixed.
							case LEADZEROSDOT:
							case DIGITSDOT:
								zeroBuffer = 0;
								_digits.Append(c);
								state = DIGITSDOT;
								break;
							case MANTISSA:
							case MANTISSADIGIT:
								exponentHasValue = true;
								state = MANTISSADIGIT;
								break;
						
							default:
                                throw new Exception("Unexpected character '" + c + "' at position " + i);
                        }	
						break;

					// A sign is accepted only as the first character or right after E; a second
					// sign, or one after digits, throws.
					case '+':
						switch (state)
						{
							case INITIAL:
								sign = true;
								state = LEADZEROS;
								break;
							case MANTISSA:
								state = MANTISSADIGIT;
								break;
							default:
                                throw new Exception("Unexpected character '" + c + "' at position " + i);
                        }
						break;
					// A leading minus only clears sign; if the value turns out to be zero, the end
					// of Parse sets sign back to true, so "-0" prints "0".
					case '-':
						switch (state)
						{
							case INITIAL:
								sign = false;
								state = LEADZEROS;
								break;
							case MANTISSA:
								state = MANTISSADIGIT;
								break;
							default:
                                throw new Exception("Unexpected character '" + c + "' at position " + i);
                        }
						break;
					// E is accepted after any part of the number but not inside the exponent, and
					// the empty-exponent check below rejects "1E" and "1E+".
					case 'e':
					case 'E':
						switch (state)
						{
							case INITIAL:
							case LEADZEROS:
							case MIDZEROS:
							case DIGITS:
							case LEADZEROSDOT:
							case DIGITSDOT:
								exponentIndex = i + 1;
								state = MANTISSA;
								break;
							default:
                                throw new Exception("Unexpected character '" + c + "' at position " + i);
                        }
						break;
					// A point ends the integer part; no state after the first point accepts
					// another, so "1.2.3" throws.
					case '.':
						switch (state)
						{
							case INITIAL:
							case LEADZEROS:
								state = LEADZEROSDOT;
								break;
							// A point after held zeros makes them significant, so "1200." keeps
							// "1200" rather than "12".
							case MIDZEROS:
								for (int j = 0; j < zeroBuffer; ++j)
									_digits.Append('0');
								zeroBuffer = 0;
								state = DIGITSDOT;
								break;
							case DIGITS:
								state = DIGITSDOT;
								break;
							default:
                                throw new Exception("Unexpected character '" + c + "' at position " + i);
                        }
						break;

					// Any other character, including spaces and group separators, throws with its
					// position.
					default:
                        throw new Exception("Unexpected character '" + c + "' at position " + i);
                    }
				}
				if (exponentIndex != -1)
				{
					// Only a digit sets exponentHasValue, so a sign with no digits after E fails
					// here.
					if (!exponentHasValue)
						throw new Exception("No digits in mantissa.");

					// Convert.ToInt32 reads the sign and digits from exponentIndex to the end,
					// such as "-3" from "4.5E-3", and throws OverflowException for an exponent
					// outside the int range.
					int exponent = Convert.ToInt32(number.Substring(exponentIndex));
					// The exponent shifts the leading place: "4.5E-3" has mantissa 0 from its
					// integer digit and ends at -3.
					mantissa += exponent;
				}
				// No nonzero digit was seen. The value is zero if at least one zero was read;
				// otherwise the input had no digits at all, as with an empty string, ".", "+" or
				// "E5".
				if (_digits.Length == 0)
				{
					if (zeroBuffer > 0)
					{
						for (int i = 0; i < zeroBuffer; ++i)
							_digits.Append('0');
						// Raising mantissa by the zeros read before any point puts "0" at digits
						// "0" with mantissa 0, which prints as "0".
						mantissa += zeroBufferForDot;
						isZero = true;
						sign = true;
					}
					else
						throw new Exception("No digits in number.");
				}
			}

			/// <summary>
			/// Sets the desired number of significant figures.
			/// </summary>
			/// <param name="significantFigures">
			/// Integer avlue of number of significant figures.
			/// </param>
			/// <returns>This object for chaining method calls.</returns>
			/// <exception cref="ArgumentException">
			/// When desired significant figures in parameter is not a positive number.
			/// </exception>
			public SignificantFigures SetNumberSignificantFigures(int significantFigures)
			{
				// The count is checked before _digits, so an invalid object still throws for a
				// non-positive count.
				if (significantFigures <= 0)
					throw new ArgumentException("Desired number of significant figures must be positive.");

				if (_digits != null)
				{
					int digitsLength = _digits.Length;
					if (digitsLength < significantFigures)
					{
						// Missing figures are appended as significant zeros: "1.5" to 4 figures
						// becomes "1500" with mantissa 0 and prints "1.500".
						for (int i = digitsLength; i < significantFigures; ++i)
							_digits.Append('0');
					}
					else if (digitsLength > significantFigures)
					{
						bool carryOneOver;
						// c is the first dropped digit; rounding goes to the nearest value, and an
						// exact half goes to an even last kept digit.
						char c = _digits[significantFigures];
						if (c < '5')
							carryOneOver = false;
						else if (c == '5')
						{
							carryOneOver = false;
							// A 5 followed by any nonzero digit is more than half and rounds up,
							// so "2.251" to 2 figures gives "2.3".
							for (int i = significantFigures + 1;
							     !carryOneOver && i < digitsLength; ++i)
							{
								if (_digits[i] != '0')
									carryOneOver = true;
							}
							// For an exact half, the kept digit's character code has the same
							// parity as the digit because '0' is even, so "2.25" gives "2.2" and
							// "2.35" gives "2.4".
							if (!carryOneOver)
								carryOneOver = ((_digits[significantFigures - 1]) &	0x01) ==  1;
						}
						else
							carryOneOver = true;
					
						// The carry moves left from the last kept digit, turning each 9 into 0
						// until a digit below 9 absorbs it.
						for (int i = significantFigures - 1; carryOneOver && i >= 0; --i)
						{
							c = _digits[i];
							if (c < '9')
							{
								_digits[i] = ++c;
								carryOneOver = false;
							}
							else
								_digits[i] = '0';
						}
						// A carry past the first digit means every kept digit was 9, so a leading
						// 1 is inserted and the place rises. For example, "9.96" to 2 figures
						// becomes "1006" with mantissa 1, which is cut to "10" and prints "10.".
						if (carryOneOver)
						{
							_digits.Insert(0, '1');
							++mantissa;
						}
						// Cutting last removes the rounded-away digits, including the one pushed
						// right by an inserted 1.
						_digits.Length = significantFigures;
					}
				}

				return this;
			}
			
			/// <summary>
			/// Gets the double value of the original number string.
			/// </summary>
			/// <returns>The double value.</returns>
			/// <exception cref="OverflowException">
			/// If value is too large or too small to be represented as a double.
			/// </exception>
			public double ToDouble()
			{
				// Reads original, not the rounded digits, so rounding does not change the result,
				// except that SetLSD or SetLMSD may have replaced original with "NaN". It parses
				// in the current culture and throws FormatException on text it cannot read.
				return Convert.ToDouble(original);
			}

			/// <summary>
			/// Quick method to format a number in base-10 scientific notation
			/// with a desired number of significant digits.
			/// </summary>
			/// <param name="number">Any number that can be accepted by Double.Parse.</param>
			/// <param name="significantFigures">
			/// Any positive number represting the number of
			/// significant digits in the returning format.
			/// </param>
			public static String Format(double number, int significantFigures)
			{
				// Format(1234.5678, 3) parses digits "12345678" with mantissa 3, rounds them to
				// "123", and ToString pads the integer part to "1230". NaN stays invalid and
				// returns its own text, and a non-positive count throws ArgumentException.
				SignificantFigures sf = new SignificantFigures(number);
				sf.SetNumberSignificantFigures(significantFigures);
				return sf.ToString();
			}
		}
		#endregion

		#region  DocumentCodes
		public class DocumentCodes
		{
			public const string SVC_DOCUMENTS = "SVDOC";
			public const string OTHER = "OTHR";
			public const string ETR_407_LETTER_OF_APPROVAL = "LTOAP";
			public DocumentCodes()
			{

			}
		}
        #endregion

        #region DimensionForBilling
        public class DimensionsForBillingMessage
        {
            public DimensionsForBillingMessage()
            {

            }
            /// <summary>
            /// These are plain static fields rather than const, so they are read at run time, and
            /// any assignment changes them for every caller in the process.
            /// </summary>
            public static double MAX_AGVWR = 1.17;
            public static double MAX_WIDTH = 4.99;
            public static double MAX_LENGTH = 45.74;
        }
        #endregion
    }
}
