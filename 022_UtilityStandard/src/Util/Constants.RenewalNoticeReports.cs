namespace Utility.Standard.Util
{
    /// <summary>
    /// Codes that 016 (IRP service layer) reads and 022 lacked (third session).
    /// Values of unknown meaning equal their own name.
    /// </summary>
    public partial class Constants
    {
        /// <summary>Application-level names; 016 reads the DMS document-set name of the mileage scan.</summary>
        public static partial class AppConstants
        {
            /// <summary>DMS module (document set) of the IRP mileage documents.</summary>
            public const string IRP_SET_5_NAME = "IRP_SET_5_NAME";

            /// <summary>Yes flag value of the settings (005's cash drawer reads it).</summary>
            public const string YES = "Y";
        }

        public static partial class Urls
        {
            /// <summary>Report files of the IRP renewal notice pages (016's RenewalReport).</summary>
            public static partial class CrystalRepots
            {
                public const string IrpRenewalNoticeFirstPage = "IrpRenewalNoticeFirstPage";
                public const string IrpRenewalNoticeCoverPage = "IrpRenewalNoticeCoverPage";
                public const string IrpRenewalNoticeVehicles = "IrpRenewalNoticeVehicles";
                public const string IrpRenewalNoticeMileage = "IrpRenewalNoticeMileage";
                public const string IrpRenewalInstructions = "IrpRenewalInstructions";
                /// <summary>The report search's LARGE_ACCOUNTS and INACTIVE_ACCOUNT (016's GenerateReport).</summary>
                public const string LargeAccountsReport = "LargeAccountsReport";
                public const string InactiveAccountReport = "InactiveAccountReport";
                /// <summary>The report search's CMV_VEHICLE_REG_REPORT (016's GenerateReport).</summary>
                public const string CMVVehicleRegistrationReport = "CMVVehicleRegistrationReport";
            }
        }
    }
}
