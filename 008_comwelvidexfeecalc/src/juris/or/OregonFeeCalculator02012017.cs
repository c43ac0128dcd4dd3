/*
 * Changes only the vehicle type used in rate lookups. The inherited getNewFees and getCreditFees
 * call getVehicleType both when they build the fee key and when they call getFeeRate, so this
 * override sends wreckers and mobile-home towers to WR rates and all other vehicles to AA.
 */
namespace com.welvidex.feecalc.juris.or
{
    using Query = com.welvidex.feecalc.busobj.Query;
    using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
    using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
    using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
    using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
    using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
    using TnRVehicleTypes = com.welvidex.feecalc.constants.TnRVehicleTypes;
    using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
    using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
    using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
    using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
    using ILogger = com.welvidex.feecalc.util.ILog;
    using LogFactory = com.welvidex.feecalc.util.LogFactory;
    using StringUtils = com.welvidex.feecalc.util.StringUtils;
    using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
    using WeightGroup = com.welvidex.feecalc.busobj.WeightGroup;

    public class OregonFeeCalculator02012017 : OregonFeeCalculator01012015
    {
        private static readonly ILogger logger = LogFactory.GetLogger(typeof(OregonFeeCalculator02012017));
        /// <summary>
        /// The query is not consulted. Only the two vehicle flags decide, and either flag alone is
        /// enough to select WR.
        /// </summary>
        public override string getVehicleType(VehicleBase vehicle, Query query)
        {
            if (vehicle.IsWrecker || vehicle.IsMobileHomeTotor)
            {
                return VehicleTypes.WR;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Returns true only when the query's base jurisdiction equals NEW_YORK ignoring case and
        /// the vehicle also has either a special-use field of "W" or a mainframe body style of TOW.
        /// Both parts must hold.
        /// </summary>
        private bool checkWreckerandTow(VehicleBase vehicle, Query query)
        {
            if (StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[]{Jurisdictions.NEW_YORK}) &&
               (StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, new string[] { "W" }) || StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[] { TnRVehicleTypes.TOW })))
            {
                return true;
            }
            else
                return false;
        }
    }
}
