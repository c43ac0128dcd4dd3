/*
 * Concrete Wisconsin calculator that keeps every rule of WisconsinFeeCalculator and overrides
 * nothing.
 */
namespace com.welvidex.feecalc.juris.wi
{
    using Jurisdiction = busobj.Jurisdiction;
    using Query = busobj.Query;
    using FleetBase = busobj.FleetBase;
    using VehicleBase = busobj.VehicleBase;
    using WeightGroupBase = busobj.WeightGroupBase;

    public class WisconsinFeeCalculator01012000 : WisconsinFeeCalculator
    {
      
    }
}
