namespace com.welvidex.feecalc.juris.ia
{
    /// <summary>
    /// Adds no behavior and takes all of its calculation from ZallerelFeeCalculator.
    /// </summary>
    public class ZallerelFeeCalculator01012005 : ZallerelFeeCalculator
    {

    }
}
