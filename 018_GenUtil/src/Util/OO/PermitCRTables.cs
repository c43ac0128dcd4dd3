/*
 * Defines string keys for permit data: customer, permit, route, vehicle, fees, invoice, payment,
 * restriction, renewal, workflow and report sections. They are members of a non-static class and
 * are reached through the type name. The members inside the PermitCR region are all const, while
 * several outside it are static fields, so the two groups behave differently when read, changed or
 * used in switch statements.
 */
namespace GenUtil.Util.OO
{
    public class PermitCRTables
    {
		#region PermitCR

        /// <summary>
        /// Most values in this region equal their field names, so a key read back as text can be
        /// matched against the field name directly.
        /// </summary>
        public const string CustomerInfo = "CustomerInfo";
        public const string PermitInfo = "PermitInfo";

        public const string ReportInfo = "ReportInfo";
        public const string RouteInfo = "RouteInfo";
        public const string VehicleInfo = "VehicleInfo";
        public const string LoadAndDimension = "LoadAndDimension";
        public const string WarningInfo = "WarningInfo";
        public const string RouteStops = "RouteStops";
        public const string DirectionInfo = "DirectionInfo";

        public const string Images = "Images";
        public const string Invoice = "Invoice";
        public const string OtherFields = "OtherFields";
        public const string InvoiceTotal = "InvoiceTotal";
        public const string Payment = "Payment";
        public const string PaymentTotal = "PaymentTotal";
        public const string BridgeInfo = "BridgeInfo";

        public const string OverallDimensionInfo = "OverallDimensionInfo";

        public const string PermitDetails = "PermitDetails";

        public const string SearchPermit = "SearchPermit";

        public const string VehicleConfiguration = "VehicleConfiguration";


        public const string FeesInfo = "FeesInfo";

        
        public const string PermitDefinition = "PermitDefinition";

        /// <summary>
        /// Old and New variants give each permit definition part two distinct keys, and each value
        /// repeats its field name exactly.
        /// </summary>
        public const string PermitDef_OldFeesInfo = "PermitDef_OldFeesInfo";
        public const string PermitDef_NewFeesInfo = "PermitDef_NewFeesInfo";

        public const string PermitDef_OldSplFieldInfo = "PermitDef_OldSplFieldInfo";
        public const string PermitDef_NewSplFieldInfo = "PermitDef_NewSplFieldInfo";

        public const string PermitDef_OldSplCondition = "PermitDef_OldSplCondition";
        public const string PermitDef_NewSplCondition = "PermitDef_NewSplCondition";


        public const string RenewalInfo = "RenewalInfo";


        public const string RenewalHeader = "RenewalHeader";


        public const string Searchcriteria = "Searchcriteria";


        public const string Workflow = "Workflow";

        public const string LedgerReports = "LedgerReports";
        /// <summary>
        /// Unlike the field name, this value has no underscore, so code that matches on the text
        /// must use "LedgerReportsRef".
        /// </summary>
        public const string LedgerReports_Ref = "LedgerReportsRef";
        public const string TransactionRevenue = "TransactionRevenue";

        public const string SearchPara = "SearchPara";


        public const string ProductionReport = "ProductionReport";

        public const string DailyProdRevenue = "DailyProdRevenue";

        public const string RouteDirection = "RouteDirection";

        public const string GeneralInfo = "GeneralInfo";


       
        #endregion

        /// <summary>
        /// These are static fields, not const. They are read at run time, any code can reassign
        /// them, and they cannot serve as switch case labels or attribute arguments.
        /// </summary>
        public static string PermitDef_OldDocsList = "PermitDef_OldDocsList";
        public static string PermitDef_NewDocsList = "PermitDef_NewDocsList";
        public static string PermitDef_OldSuppLoadTypes = "PermitDef_OldSuppLoadTypes";
        public static string PermitDef_NewSuppLoadTypes = "PermitDef_NewSuppLoadTypes";


        /// <summary>
        /// Restriction keys resume as const, so they can again be used as switch labels.
        /// </summary>
        public const string Restriction = "Restriction";

        public const string TemporaryErrorRestriction = "TemporaryErrorRestriction";
        public const string TemporaryWarningRestriction = "TemporaryWarningRestriction";

        public const string RestrictionInfo = "RestrictionInfo";

        public const string SearchInfo = "SearchInfo";

        public const string SeasonalRestriction = "SeasonalRestriction";

        public const string EscortRestriction = "EscortRestriction";

        /// <summary>
        /// AnnualPermit and every key below it are static fields again, with the same run-time
        /// behaviour as the docs and load-type keys above.
        /// </summary>
        public static string AnnualPermit = "AnnualPermit";

        public static string ShippingInfo = "ShippingInfo";

       
        public static string HeaderDetails = "HeaderDetails";

        public static string VCEReportInfo = "VCEReportInfo";
        public static string AxleDetails = "AxelDetails";

        public static string VCEConditions = "VCEConditions";

        public static string EscortLoadType = "EscortLoadType";

        public static string Header = "Header";

    }
}
