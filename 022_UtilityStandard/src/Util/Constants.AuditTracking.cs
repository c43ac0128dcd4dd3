using System.Collections.Generic;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Answer options of the audit-tracking questionnaires that 035 (QuestionnaireVM, RecordMaintainedVM,
    /// SurveyVM) reads and 022 lacked. Keys are the codes stored as answers; values are the texts shown.
    /// Numbered resource labels (lblDistanceRecords1..12, lblFuelDoc1..6, ...) give the options of
    /// their lists in order, keyed by their number; the other lists use the resource labels of their
    /// choices where AppResources has them.
    /// </summary>
    public partial class Constants
    {
        public static partial class AuditTracking
        {
            /// <summary>Opinion answers of the survey questions.</summary>
            public static readonly Dictionary<string, string> OpininList = new Dictionary<string, string> { { "A", R.lblAgree }, { "D", R.lblIDisagree }, { "NA", R.lblNotApplicable } };
            /// <summary>Answers of the internal-control questions: yes, no or not applicable.</summary>
            public static readonly Dictionary<string, string> RadioButtonList = new Dictionary<string, string> { { "Y", R.lblYes }, { "N", R.lblNo }, { "NA", R.lblNotApplicable } };
            public static readonly Dictionary<string, string> FleetTypesDic = new Dictionary<string, string> { { FleetTypes.For_Hire, R.lblForHire }, { FleetTypes.Private, R.lblPrivate }, { FleetTypes.For_Hire_rental, R.lblForHireRental } };
            public static readonly Dictionary<string, string> CommodityClassDic = new Dictionary<string, string> { { "G", R.lblGeneral }, { "P", R.lblPassengers }, { "H", R.lblHouseHoldGoods }, { "Z", R.lblHazardousMaterial } };
            public static readonly Dictionary<string, string> AccountingProcedureList = new Dictionary<string, string> { { "M", R.lblManual }, { "C", "Computerized" }, { "O", R.lblOther } };
            public static readonly Dictionary<string, string> DistanceAndFuelRecords = new Dictionary<string, string> { { "1", R.lblDistanceFuelRecord1 }, { "2", R.lblDistanceFuelRecord2 }, { "3", R.lblDistanceFuelRecord3 }, { "4", R.lblDistanceFuelRecord4 }, { "5", R.lblDistanceFuelRecord5 }, { "6", R.lblDistanceFuelRecord6 }, { "7", R.lblDistanceFuelRecord7 }, { "8", R.lblDistanceFuelRecord8 }, { "9", R.lblDistanceFuelRecord9 }, { "10", R.lblDistanceFuelRecord10 } };
            public static readonly Dictionary<string, string> DistanceRecords = new Dictionary<string, string> { { "1", R.lblDistanceRecords1 }, { "2", R.lblDistanceRecords2 }, { "3", R.lblDistanceRecords3 }, { "4", R.lblDistanceRecords4 }, { "5", R.lblDistanceRecords5 }, { "6", R.lblDistanceRecords6 }, { "7", R.lblDistanceRecords7 }, { "8", R.lblDistanceRecords8 }, { "9", R.lblDistanceRecords9 }, { "10", R.lblDistanceRecords10 }, { "11", R.lblDistanceRecords11 }, { "12", R.lblDistanceRecords12 } };
            public static readonly Dictionary<string, string> JurDistanceTypes = new Dictionary<string, string> { { "1", R.lblJurDistanceType1 }, { "2", R.lblJurDistanceType2 }, { "3", R.lblJurDistanceType3 }, { "4", R.lblJurDistanceType4 } };
            public static readonly Dictionary<string, string> FuelPurchasedList = new Dictionary<string, string> { { "1", R.lblFuelPurchased1 }, { "2", R.lblFuelPurchased2 }, { "3", R.lblFuelPurchased3 } };
            public static readonly Dictionary<string, string> FuelDocuments = new Dictionary<string, string> { { "1", R.lblFuelDoc1 }, { "2", R.lblFuelDoc2 }, { "3", R.lblFuelDoc3 }, { "4", R.lblFuelDoc4 }, { "5", R.lblFuelDoc5 }, { "6", R.lblFuelDoc6 } };
            public static readonly Dictionary<string, string> driversCompensated = new Dictionary<string, string> { { "1", R.lbldriversCompensated1 }, { "2", R.lbldriversCompensated2 }, { "3", R.lbldriversCompensated3 } };
            /// <summary>How often records are summarised.</summary>
            public static readonly Dictionary<string, string> PeriodList = new Dictionary<string, string> { { "D", R.lblDaily }, { "W", R.lblWeekly }, { "M", R.lblMonthly }, { "Q", R.lblQuarterly }, { "A", R.lblAnnually } };
            /// <summary>How over-the-road fuel purchases are paid.</summary>
            public static readonly Dictionary<string, string> OTRPurchaseList = new Dictionary<string, string> { { "FC", R.lblFuelCard }, { "CC", R.lblCreditCard }, { "CA", R.lblCash }, { "OT", R.lblOther } };
            /// <summary>Whom fuel cards are assigned to.</summary>
            public static readonly Dictionary<string, string> CardAssignee = new Dictionary<string, string> { { "D", R.lblDriver }, { "V", "Vehicle" }, { "B", R.lblBoth } };
            /// <summary>Unit of a bulk tank's capacity.</summary>
            public static readonly Dictionary<string, string> TankCapacity = new Dictionary<string, string> { { "G", R.lblGallons }, { "L", "Litres" } };
            /// <summary>How withdrawals from bulk storage are recorded.</summary>
            public static readonly Dictionary<string, string> WithDrawalList = new Dictionary<string, string> { { "MT", "Meter readings" }, { "ST", "Stick readings" }, { "LG", "Withdrawal log" }, { "OT", R.lblOther } };
            public static readonly Dictionary<string, string> OwnerLesse = new Dictionary<string, string> { { "O", R.lblOwner }, { "L", R.lblLessee }, { "B", R.lblBoth } };
        }
    }
}
