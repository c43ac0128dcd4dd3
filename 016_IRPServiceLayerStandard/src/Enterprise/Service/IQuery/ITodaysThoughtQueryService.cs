/*
 * Declares one parameterless call that returns a string.
 */
namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    public interface ITodaysThoughtQueryService
    {
        string GetTodaysThought();
    }
}
