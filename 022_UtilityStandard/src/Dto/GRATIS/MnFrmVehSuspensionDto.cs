/*
 * Holds six settable values as auto-properties and has no behaviour, validation or string
 * conversion of its own.
 */
namespace Utility.Standard.Dto.GRATIS
{
    public class MnFrmVehSuspensionDto
    {
        public string custId { get; set; }
        public string requestTs { get; set; }
        public string ServiceType { get; set; }
        public string SystemName { get; set; }
        public int VehId { get; set; }
        public string VendorId { get; set; }
    }
}
