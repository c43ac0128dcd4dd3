namespace com.welvidex.feecalc.juris.ia
{
    /// <summary>
    /// Zallerel fee calculator for fees effective 1/1/2008. The actual
    /// calculation algorithms changed on 7/1/2022, but the fee schedule didn't
    /// change. Subclassed to use the same fee schedule configured for 1/1/2008
    /// for the new calculation algorithms that take effect 7/1/2022.
    /// </summary>
    public class ZallerelFeeCalculator01012008 : ZallerelFeeCalculator01012006
    {

    }
}
