/*
 * Declares a NewYorkFeeCalculator subclass that adds only an empty public parameterless
 * constructor.
 */
namespace com.welvidex.feecalc.juris.ny
{
    public class NewYorkFeeCalculator01012000 : NewYorkFeeCalculator
    {
        #region CTORS

        public NewYorkFeeCalculator01012000()
        {

        }

        #endregion
    }
}
