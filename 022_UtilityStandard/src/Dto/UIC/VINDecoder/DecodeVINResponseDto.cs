/*
 * Returns a status and a list of VehicleVo entries that starts empty. Each entry extends
 * VehicleDto with a disposition string and a nullable date, which stays null when unset.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.UIC.VINDecoder
{
    public class DecodeVINResponseDto
    {
        public string Status { get; set; }

        private List<VehicleVo> _VehicleVos = new List<VehicleVo>();

        public List<VehicleVo> VehicleVos
        {
            get { return _VehicleVos; }
            set { _VehicleVos = value; }
        }

        public class VehicleVo : VehicleDto
        {
            public string RegDisposition { get; set; }

            public DateTime? RegDispDate { get; set; }
        }
    }
}
