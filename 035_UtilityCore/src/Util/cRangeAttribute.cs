/*
 * Range attribute for text boxes whose bounds come either as numbers or from a field kind. For a
 * kind, getOperandType picks DateTime, double or int and getBounds gives the minimum and maximum
 * as text, both before the base constructor runs. The error message combines the display name with
 * these bounds through an application message lookup.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Range check of a text box. The RangeType constructor takes the bounds shared by all fields
    /// of one kind; the int and double constructors take the bounds given. The HTML helper writes
    /// OperandType, Minimum and Maximum as data-val-range-min/max.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class cRangeAttribute : cBaseRangeAttribute
    {
        /// <summary>
        /// Integer bounds go straight to the base constructor, with no kind lookup.
        /// </summary>
        public cRangeAttribute(int minimum, int maximum) : base(minimum, maximum)
        {
        }

        public cRangeAttribute(double minimum, double maximum) : base(minimum, maximum)
        {
        }

        /// <summary>
        /// getBounds runs twice, once per bound, so a year kind reads its setting twice. The
        /// helpers are static because instance members cannot be used in a base constructor call.
        /// </summary>
        public cRangeAttribute(RangeType rangeType) : base(getOperandType(rangeType), getBounds(rangeType)[0], getBounds(rangeType)[1])
        {
        }

        /// <summary>
        /// These are the field kinds accepted by the RangeType constructor.
        /// </summary>
        public enum RangeType
        {
            /// <summary>
            /// A new member needs a case in getBounds, and a case in getOperandType unless its
            /// bounds are whole numbers that fit an int.
            /// </summary>
            Date,
            AccountNo,
            FleetExpirationYear,
            TIN,
            FleetNo,
            UsdotNo,
            Inch,
            FleetExpirationMonth,
            IfFleetNo,
            SupplementNo,
            FootOrMetre0,
            FootOrMetre1,
            SpanPoints,
            LocationNo,
            Weight,
            PermitWeight,
            WgtGroupNo,
            ParentRin,
            Longitude,
            Latitude,
            VehModelYear,
            Month,
            MCECustomerID,
            Vehiclecount,
            Quarter,
            OldNewAccountNo,
            BN,
            TwoLaneDF,
            SpanLength,
            OperatingCap,
            OneLaneDF,
            ImpactFactor,
            ControlRatePoint,
            ApplicationNo
        }

        /// <summary>
        /// Kinds not listed fall to int, which holds whole bounds up to 2147483647.
        /// </summary>
        private static Type getOperandType(RangeType rangeType)
        {
            switch (rangeType)
            {
                case RangeType.Date:
                    return typeof(DateTime);
                case RangeType.FootOrMetre0:
                case RangeType.FootOrMetre1:
                case RangeType.SpanPoints:
                case RangeType.PermitWeight:
                case RangeType.Longitude:
                case RangeType.Latitude:
                case RangeType.TwoLaneDF:
                case RangeType.SpanLength:
                case RangeType.OperatingCap:
                case RangeType.OneLaneDF:
                case RangeType.ImpactFactor:
                case RangeType.ControlRatePoint:
                    // Decimal bounds such as 999.99 or 1.04 need double, and so does PermitWeight,
                    // whose maximum 9999999999 exceeds 2147483647.
                    return typeof(double);
                default:
                    return typeof(int);
            }
        }

        /// <summary>
        /// Minimum and maximum of a field kind, as text of the operand type. The year bounds come
        /// from the settings (MinYear/MaxYear, VehModelMinYear/VehModelMaxYear), read when the
        /// attribute instance is built.
        /// </summary>
        private static string[] getBounds(RangeType rangeType)
        {
            // The bounds are text so that one array type serves DateTime, double and int kinds
            // alike.
            switch (rangeType)
            {
                case RangeType.Date:
                    // The range of a SQL Server datetime column; text that is no date reads as
                    // DateTime.MinValue and so fails.
                    return new[] { "1753-01-01", "9999-12-31" };
                case RangeType.AccountNo:
                case RangeType.TIN:
                case RangeType.UsdotNo:
                case RangeType.ParentRin:
                case RangeType.MCECustomerID:
                case RangeType.OldNewAccountNo:
                case RangeType.BN:
                case RangeType.ApplicationNo:
                    // Nine-digit identifiers run from 1 through 999999999, so zero fails.
                    return new[] { "1", "999999999" };
                case RangeType.FleetExpirationYear:
                    // These settings are already text, since the array holds strings, and they are
                    // read each time an attribute instance is built.
                    return new[] { Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear };
                case RangeType.VehModelYear:
                    return new[] { Constants.UtilSettings.VehModelMinYear, Constants.UtilSettings.VehModelMaxYear };
                case RangeType.FleetNo:
                case RangeType.IfFleetNo:
                case RangeType.LocationNo:
                    return new[] { "1", "999" };
                case RangeType.SupplementNo:
                    // Unlike FleetNo, zero is allowed here.
                    return new[] { "0", "999" };
                case RangeType.Inch:
                    return new[] { "0", "11" };
                case RangeType.FleetExpirationMonth:
                case RangeType.Month:
                    return new[] { "1", "12" };
                case RangeType.Quarter:
                    return new[] { "1", "4" };
                case RangeType.WgtGroupNo:
                case RangeType.Vehiclecount:
                    return new[] { "1", "9999" };
                case RangeType.Weight:
                    return new[] { "0", "999999" };
                case RangeType.FootOrMetre0:
                    // Two decimal places, checked as double; FootOrMetre1 differs only in
                    // requiring at least 1.
                    return new[] { "0", "999.99" };
                case RangeType.FootOrMetre1:
                    return new[] { "1", "999.99" };
                case RangeType.PermitWeight:
                    return new[] { "0", "9999999999" };
                case RangeType.Latitude:
                    return new[] { "-90", "90" };
                case RangeType.Longitude:
                    return new[] { "-180", "180" };
                case RangeType.OneLaneDF:
                case RangeType.TwoLaneDF:
                    return new[] { "0", "9.999" };
                case RangeType.ImpactFactor:
                    // Both bounds are fractional, so 1.1 passes and 1.0 is below the minimum.
                    return new[] { "1.04", "1.3" };
                case RangeType.SpanLength:
                case RangeType.OperatingCap:
                case RangeType.ControlRatePoint:
                    return new[] { "0", "9999999999.99" };
                case RangeType.SpanPoints:
                    // Symmetric bounds allow negative positions down to -99999999999999.99.
                    return new[] { "-99999999999999.99", "99999999999999.99" };
                // Any kind without a case here throws when the attribute is constructed.
                default:
                    throw new ArgumentException("The RangeType argument is not supported: RangeType: " + rangeType.ToString());
            }
        }

        /// <summary>
        /// Returns a set ErrorMessage as it is; otherwise fills the GEN05 message with the display
        /// name, minimum and maximum, in that order.
        /// </summary>
        public override string FormatErrorMessage(string name)
        {
            if (StringUtil.isNotBlank(this.ErrorMessage))
            {
                return this.ErrorMessage;
            }

            // Convert.ToString gives an empty string for a null bound rather than throwing.
            string[] errorString = { name, Convert.ToString(this.Minimum), Convert.ToString(this.Maximum) };

            return getErrorMessage("GEN05", errorString);
        }

        /// <summary>
        /// There is no ErrorMessage check here, unlike the other attributes, because
        /// FormatErrorMessage has already made it.
        /// </summary>
        private string getErrorMessage(string errorNumber, string[] arg)
        {
            AppErrors appErrors = new AppErrors();

            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(errorNumber, arg));

            // One error was added just above, so index 0 holds its message.
            return appErrors.AppError[0].Message;
        }
    }
}
