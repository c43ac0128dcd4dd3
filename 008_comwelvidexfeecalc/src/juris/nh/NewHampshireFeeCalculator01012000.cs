namespace com.welvidex.feecalc.juris.nh
{
    /// <summary>
    /// Hansdling for changes when swithcing in effect date to 01-01-2000
    /// </summary>
    public class NewHampshireFeeCalculator01012000 : NewHampshireFeeCalculator
	{

	}
}
