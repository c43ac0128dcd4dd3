using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
     /// <summary>
     /// MReasonCodeListReqDto
     /// </summary>
     public class MReasonCodeListReqDto : BaseReqDto
    {
        /// <summary>
        /// Transaction
        /// </summary>
        public string Transaction { get; set; }
    }

}
