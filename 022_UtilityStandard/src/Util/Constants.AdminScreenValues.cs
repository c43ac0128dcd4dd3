using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Values and forms that 019's administration, batch process and audit screens name
    /// (Admin, BatchProcesses, WIP, Kiosk and IRPService controllers).
    /// </summary>
    public partial class Constants
    {
        /// <summary>Whether the CVIEW daily/baseline runs also write the intrastate T0028 (V3) files.</summary>
        public static bool isAllowToGenerateT0028V3File { get; set; }

        /// <summary>Display pages of the error-correction screens of each module (019's IRPService API opens them).</summary>
        public static partial class ErrorCorrectionModule
        {
            public const Utility.Standard.Util.ControllerConstants.DisplayPage MileageAdjustDisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.MILEAGE_ERRORCORRECTION_INVOICE;
            public const Utility.Standard.Util.ControllerConstants.DisplayPage VehicleDisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_ERRORCORRECTION;
            public const Utility.Standard.Util.ControllerConstants.DisplayPage BillingDisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.BILLING_ERRORCORRECTION;
            public const Utility.Standard.Util.ControllerConstants.DisplayPage PaymentDisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_ERRORCORRECTION;
            public const Utility.Standard.Util.ControllerConstants.DisplayPage CorrectionsTab = Utility.Standard.Util.ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH;
        }

        public static partial class UtilConstants
        {
            /// <summary>Column names of the file list grids (019's audit upload page: file name and its link).</summary>
            public static partial class GridView
            {
                public const string NAME = "Name";
                public const string FULLNAME = "FullName";
            }
        }

        public static partial class AppConstants
        {
            /// <summary>"Report by" choices of the daily user report: by service location or by county.</summary>
            public static readonly Dictionary<string, string> ReportByOptionsDict = new Dictionary<string, string> { { "SRVC", "Service Location" }, { "CNTY", "County" } };
        }
    }

    /// <summary>
    /// The DELTYPE code-table codes of the electronic delivery types (Constants.ERDlivTypes): EMAIL_SECURE,
    /// which the report search offers first (and alone for several reports), is the display D its handlers show;
    /// and list forms the Admin report search calls on code tables, counties and locations.
    /// </summary>
    public static class ConstantsExtensions
    {
        public static string GetStringValue(this Constants.ERDlivTypes type)
        {
            switch (type)
            {
                case Constants.ERDlivTypes.CERTIFIED_CHECK: return "C";
                case Constants.ERDlivTypes.CSV: return "C";
                case Constants.ERDlivTypes.EMAIL_SECURE: return "D";
                case Constants.ERDlivTypes.EXCEL: return "X";
                case Constants.ERDlivTypes.FAX: return "F";
                case Constants.ERDlivTypes.PDF: return "D";
                case Constants.ERDlivTypes.PRINT: return "P";
                default: return type.ToString();
            }
        }

        public static List<SelectListItemVo> getCountySelectListItemsWithCode(this List<CdCountyDto> cdCountyDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            return Constants.AppUtil.getCountySelectListItemsWithCode(cdCountyDtos, addEmptyEntry, EmptyEntryText);
        }

        public static List<SelectListItemVo> getLocationSelectListItemsWithCode(this List<CdLocationDto> cdLocationDtos, bool addEmptyEntry = false)
        {
            return Constants.AppUtil.getLocationSelectListItemsWithCode(cdLocationDtos, addEmptyEntry);
        }
    }
}
