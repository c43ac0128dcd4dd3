namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Adds no rules; every fee result comes unchanged from CalrarioFeeCalculator01012005.
    /// </summary>
    public class CalrarioFeeCalculator01012006 : CalrarioFeeCalculator01012005
    {
        public CalrarioFeeCalculator01012006()
        {
        }
    }
}
