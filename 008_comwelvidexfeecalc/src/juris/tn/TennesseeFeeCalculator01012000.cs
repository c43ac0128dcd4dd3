namespace com.welvidex.feecalc.juris.tn {

    /// <summary>
    /// Rules in this class are basically same as the one in "TennesseeFeeCalculator" but,
    /// the transactions which has an effect date on/after 01-01-2000, will pass through these rules.
    /// </summary>
    public class TennesseeFeeCalculator01012000 : TennesseeFeeCalculator {
    }
}
