/*
 * Quebec calculator that changes only how the vehicle-type code for the fee lookup is chosen and
 * reuses everything else from its parent.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.qc
{
    /**
     * 01-01-2015 Quebec Fee Calculator Class
     */
    public class QuebecFeeCalculator01012015 : QuebecFeeCalculator05012014
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator01012015));

        public override string getVehicleType(VehicleBase vehicle, int unladenWeight)
        {
            // Non-BS vehicles with an unladen weight up to 6614 map to LIGHT_TRUCK; heavier non-BS
            // vehicles and every BS vehicle map to AA.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && unladenWeight <= 6614)
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }
    }
}
