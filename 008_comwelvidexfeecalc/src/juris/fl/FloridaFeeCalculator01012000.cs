/*
 * Dated Florida calculator that uses all inherited Florida fee behaviour unchanged.
 */
namespace com.welvidex.feecalc.juris.fl
{
   public class FloridaFeeCalculator01012000 : FloridaFeeCalculator
    {
    }
}
