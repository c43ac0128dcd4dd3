/*
 * Declares an empty internal class with no members.
 */
namespace GenDataLayer.Standard.Dao
{
    class BranelorMainframeUpdateDaoOracle
    {
    }
}
