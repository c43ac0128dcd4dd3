using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.VinDecoder
{
    /// <summary>
    /// View model of the VinDecoder page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VinDecoderVM : BaseViewModel
    {
        public List<Utility.Standard.Dto.UIC.VINDecoder.DecodeVINResponseDto.VehicleVo> VinDecoderResponseDtos { get; set; }
    }
}
