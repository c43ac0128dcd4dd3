/*
 * Jurisdiction-level response that adds nothing to AbstractFeeResponse, so its errors go into the
 * base concurrent bag.
 */
namespace com.welvidex.feecalc.dto
{
	public class JurisFeeResponse : AbstractFeeResponse
	{
	}

}
