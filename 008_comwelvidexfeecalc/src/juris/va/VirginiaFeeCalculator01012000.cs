using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.va
{
    /// <summary>
	/// Concrete class for Virginia for accepting fleet 01/01/2000.
	/// </summary>
	public class VirginiaFeeCalculator01012000 : VirginiaFeeCalculator
	{
    }
}
