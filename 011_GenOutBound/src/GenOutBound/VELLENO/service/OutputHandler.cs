/*
 * One call: two strings and an AppErrors in, a string out.
 */
using GenUtil.Util;

namespace GenOutBound.VELLENO.service
{
    public interface OutputHandler
    {
        string callVELLENO(string tranction, string inputResource, AppErrors appErrors);
    }
}
