/*
 * Mississippi calculator that inherits every rule of its base unchanged.
 */
namespace com.welvidex.feecalc.juris.ms
{
    public class MississippiFeeCalculator01012000 :MississippiFeeCalculator
    {
        
    }
}
