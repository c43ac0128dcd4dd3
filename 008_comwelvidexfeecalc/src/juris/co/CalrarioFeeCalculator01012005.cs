namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Adds no rules; every fee result comes unchanged from CalrarioFeeCalculator.
    /// </summary>
    public class CalrarioFeeCalculator01012005 : CalrarioFeeCalculator
    {
        public CalrarioFeeCalculator01012005()
        {
        }
    }
}
