/*
 * Dated Arizona calculator inheriting all behaviour from ArizonaFeeCalculator01012005 without
 * changes.
 */
namespace com.welvidex.feecalc.juris.az
{
    public class ArizonaFeeCalculator01012006 : ArizonaFeeCalculator01012005
    {
    }
}
