/*
 * Four authority kinds numbered 0 to 3, with Property as the default zero.
 */
namespace Utility.Standard.Vo.License
{
    public enum AuthorityType
    {
        Property
        , HouseholdGoods
        , Passenger
        , Hazardous
    }
}
