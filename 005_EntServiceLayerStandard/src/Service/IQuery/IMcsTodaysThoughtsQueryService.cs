/*
 * Declares one parameterless call that returns the thought text as a string.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsTodaysThoughtsQueryService
    {
        string GetTodaysThought();       
    }
}
