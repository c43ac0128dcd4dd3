/*
 * Declares one call that returns today's thought as a string.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public interface ITodaysThoughtCommandService
    {
        string GetTodaysThought();
    }
}
