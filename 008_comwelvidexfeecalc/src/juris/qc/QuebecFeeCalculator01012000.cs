/*
 * Declares a Quebec calculator that adds no members, so every fee, rounding and credit rule comes
 * unchanged from QuebecFeeCalculator; QuebecFeeCalculator01012011 derives from it.
 */
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.juris.qc
{

    using FleetBase = busobj.FleetBase;
    using Jurisdiction = busobj.Jurisdiction;
    using Query = busobj.Query;
    using VehicleBase = busobj.VehicleBase;
    using WeightGroupBase = busobj.WeightGroupBase;
    using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
    using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;

    public class QuebecFeeCalculator01012000 : QuebecFeeCalculator
    {

    }

}
