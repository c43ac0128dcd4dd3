/*
 * Enum of five keys; the members take the default values 0 through 4 in declaration order.
 */
namespace RoutingGenUtil.Util
{
    public enum ResourceKeys
    {
        lblAdmin,
        lblEnvelope,
        UnitLen1,
        UnitLen2,
        lblDeleteEnvelope
    }
}
