/*
 * Holds eight values as auto-properties with no logic. Unlike MnFrmRegUpdateBackOutDto, it has no
 * getString or setObject conversion.
 */
namespace Utility.Standard.Dto.GRATIS
{
    public class MnFrmVINInqDto
    {
        public string RequestTs { get; set; }
        public string SrvcType { get; set; }
        public string SystemNm { get; set; }
        public string TagNbr { get; set; }
        public string TTLNbr { get; set; }
        public int VehId { get; set; }
        public string VendorId { get; set; }
        public string VINId { get; set; }
    }
}
