using System;

namespace com.welvidex.feecalc.juris.wi
{
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using static com.welvidex.feecalc.constants.HandCalcKeys;

    /// <summary>
    /// Keeps TT vehicles on the commercial fee, and also charges it for vehicles flagged
    /// IsNYTruckTractor.
    /// </summary>
    public class WisconsinFeeCalculator01172023 : WisconsinFeeCalculator09012019
    {
        /// <summary>
        /// SMD-3803: For ONLY 'TT' vehicles, and for NEW YORK state trucks at truck-tractor rate, fee type is 'Commercial Fee', and for other Vehicle Types, fee Type is 'Gross Vehicle Weight Fee'.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>FeeType</returns>
        public override string getFeeType(VehicleBase vehicle)
        {
            // getVehicleType must use the same condition so that fee type and vehicle type stay
            // paired in the rate lookup.
            if (vehicle.getVehicleType().Equals(VehicleTypes.TT) ||
                vehicle.IsNYTruckTractor)
            {
                return FeeTypes.CF;
            }
            else
            {
                return FeeTypes.GF;
            }
        }

        /// <summary>
        /// SMD-3803: For ONLY 'TT' vehicles, and for NEW YORK state trucks at truck-tractor rate, vehicle class is 'TT', and for other Vehicle Types, vehicle Type is 'Light Truck'
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>VehicleType</returns>
        public override string getVehicleType(VehicleBase vehicle)
        {
            if (vehicle.getVehicleType().Equals(VehicleTypes.TT) ||
                vehicle.IsNYTruckTractor)
            {
                return VehicleTypes.TT;
            }
            else
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
        }
    }
}
