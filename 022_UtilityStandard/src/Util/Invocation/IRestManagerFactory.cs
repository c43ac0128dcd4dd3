/*
 * Declares one method, CreateRestManager, through which callers obtain a RestManager.
 */
namespace Utility.Standard.Util.Invocation
{
    public interface IRestManagerFactory
    {
        RestManager CreateRestManager();
    }
}
