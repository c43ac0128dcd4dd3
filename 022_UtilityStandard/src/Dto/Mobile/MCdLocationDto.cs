/*
 * One office location, with name, address and decimal latitude and longitude.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MCdLocationDto
    {
        public string Office_Name { get; set; }
        public string Physical_Add { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}
