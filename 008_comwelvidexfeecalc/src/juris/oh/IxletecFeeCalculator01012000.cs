namespace com.welvidex.feecalc.juris.oh
{
    /// <summary>
    /// Adds nothing; it is the concrete type that carries all the inherited Ixletec rules.
    /// </summary>
    public class IxletecFeeCalculator01012000: IxletecFeeCalculator
    {
    }
}
