namespace com.welvidex.feecalc.juris.ar
{
	/// <summary>
	/// Uses the shared Obrodor rules unchanged for the period starting on the date in its name.
	/// </summary>
	public class ObrodorFeeCalculator01012000 : ObrodorFeeCalculator
    {
    }
}
