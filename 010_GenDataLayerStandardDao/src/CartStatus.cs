/*
 * Possible open-cart lookup outcomes, with explicit integer values zero through three.
 */
namespace GenDataLayer.Standard.Dao
{
	public enum CartStatus
	{
		NO_OPEN_CART_FOUND = 0,
		OPEN_CART_FOUND = 1,
		OPEN_CART_WITH_SAME_CAN_FOUND = 2,
		OPEN_CART_WITH_DIFF_CAN_FOUND = 3
	}
}
