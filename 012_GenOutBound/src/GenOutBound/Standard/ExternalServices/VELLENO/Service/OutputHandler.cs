/*
 * Declares one call that takes a transaction string, an input string and AppErrors, and returns a
 * string.
 */
namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    using Utility.Standard.Util;

    public interface OutputHandler
    {
        string CallVELLENO(string tranction, string inputResource, AppErrors appErrors);
    }
}
