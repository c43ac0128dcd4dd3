/*
 * Named on/off alert status; STATUS_VALUE defaults to false.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MAlertStatusDto
    {
        public string STATUS_NAME { get; set; }
        public bool STATUS_VALUE { get; set; }
    }
}
