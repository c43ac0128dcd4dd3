/*
 * Picks the Arizona fee type after logging fuel type and model year; every branch, diesel or not,
 * after 1978 or not, returns GF.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.az
{
	public class ArizonaFeeCalculator10012005 : ArizonaFeeCalculator01012005
    {
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ArizonaFeeCalculator10012005));

		/// <summary>
		/// Not marked override, so which getFeeType a caller reaches depends on the static type it
		/// calls through.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
			logger.Debug("FuelType :: " + vehicle.getFuelType());
			logger.Debug("ModelYear :: " + vehicle.getModelYear().ToString());
			if (FuelTypes.DIESEL.Equals(vehicle.getFuelType()))
			{
				if (vehicle.getModelYear() > 1978)
				{
					return FeeTypes.GF;
				}
				else
				{
					return FeeTypes.GF;
				}
			}
			return FeeTypes.GF;
		}

    }
}
