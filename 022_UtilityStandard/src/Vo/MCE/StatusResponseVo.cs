/*
 * Carries one Message string returned as a status response.
 */
namespace Utility.Standard.Vo.MCE
{
    public class StatusResponseVo
    {
        public string Message { get; set; }
    }
}
