namespace com.welvidex.feecalc.juris.wv
{
    /*
    WV payment dates range from 01-01-2000 to Infinity.
    Fees for all these dates are same. Hence a Per Date class is implemented temporarily.
    */
    public class WestVirginiaFeeCalculator01012000 : WestVirginiaFeeCalculator
    {
    }
}
