namespace com.welvidex.feecalc.juris.vt
{
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.dto;
 
 

    /// <summary>
    /// VermontFeeCalculator01012000 class used to provide fee calculations for Vermont jurisdiction and for the effective
    /// date of 01/01/2000
    /// </summary>
    public class VermontFeeCalculator01012000 : VermontFeeCalculator
    {
    }

}
