namespace com.welvidex.feecalc.juris.on
{
    /// <summary>
    /// Concrete calculator with no overrides; all behaviour comes from ElreriaFeeCalculator.
    /// </summary>
    public class ElreriaFeeCalculator01012000  : ElreriaFeeCalculator
    {
            public ElreriaFeeCalculator01012000()
            {

            }
	}
}
