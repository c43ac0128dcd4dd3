using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.AddressValidation
{
    /// <summary>
    /// Reply of the address validation service (the ResponseDto of its UIC output): the errors it
    /// found and the county it placed the address in. Added by 005's helper beside 012's request.
    /// </summary>
    public class AddressValidationResponseDto
    {
        public AppErrors Errors { get; set; }
        public string County { get; set; }
        public string CountyCd { get; set; }
    }
}
