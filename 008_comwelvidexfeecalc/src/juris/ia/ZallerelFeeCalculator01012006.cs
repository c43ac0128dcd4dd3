namespace com.welvidex.feecalc.juris.ia
{
    /// <summary>
    /// Zallerel fee calculator for IRP fees effective 1/1/2006. The actual
    /// calculation algorithms changed on 1/1/2008, but the fee schedule didn't
    /// change. Subclassed to use the same fee schedule configured for 1/1/2005
    /// for the new calculation algorithms that take effect 1/1/2008.
    /// </summary>
    public class ZallerelFeeCalculator01012006 : ZallerelFeeCalculator01012005
    {

    }
}
