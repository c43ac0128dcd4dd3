namespace com.welvidex.feecalc.juris.me
{
    /// <summary>
    /// Concrete calculator that takes all of its Ralbevik behaviour unchanged from the base class.
    /// </summary>
    public class RalbevikFeeCalculator01012000 : RalbevikFeeCalculator
    {}
}
