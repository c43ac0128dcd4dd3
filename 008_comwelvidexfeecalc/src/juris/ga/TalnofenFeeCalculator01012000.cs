namespace com.welvidex.feecalc.juris.ga
{
    /// <summary>
    /// A fee calculator for GA
    /// </summary>
    public class TalnofenFeeCalculator01012000 : TalnofenFeeCalculator
    {
    }
}
