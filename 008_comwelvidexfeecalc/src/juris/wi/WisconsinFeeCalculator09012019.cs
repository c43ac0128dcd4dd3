using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using static com.welvidex.feecalc.constants.HandCalcKeys;

namespace com.welvidex.feecalc.juris.wi
{
    using constants;


    /// <summary>
    /// Stops treating trailers (TR) as commercial, so only TT vehicles get the commercial fee.
    /// </summary>
    public class WisconsinFeeCalculator09012019 : WisconsinFeeCalculator01012000
    {

        /// <summary>
        /// SMD-3803: For only 'TT' vehicletype, fee type is 'Commercial Fee', and for other Vehicle Types, fee Type is 'Gross Vehicle Weight Fee'.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>FeeType</returns>
        public override string getFeeType(VehicleBase vehicle)
        {
            // getVehicleType must use the same test so the CF/TT and GF/LIGHT_TRUCK pairs stay
            // consistent.
            if (vehicle.getVehicleType().Equals(VehicleTypes.TT))
            {
                return FeeTypes.CF;
            }
            else
            {
                return FeeTypes.GF;
            }
        }

        /// <summary>
        /// SMD-3803: For only 'TT' vehicletype, vehicle Type is 'TT', and for other Vehicle Types, vehicle Type is 'Light Truck'
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>VehicleType</returns>
        public override string getVehicleType(VehicleBase vehicle)
        {
            if (vehicle.getVehicleType().Equals(VehicleTypes.TT))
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
