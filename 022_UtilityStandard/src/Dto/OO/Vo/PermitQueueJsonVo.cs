/*
 * Bundles one permit queue record: a bridge fee flag, a load dimension object, four lists for axle
 * weights, vehicles, load chart values and routes, start and end dates kept as strings, a status
 * string and a queue cycle number. The object does no work of its own; callers fill it and read it
 * back. Each list and the load dimension object start as empty instances, so a new object can be
 * read or appended to without null checks.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.Routing;

namespace Utility.Standard.Dto.OO.Vo
{    
    public class PermitQueueJsonVo
    {
        public bool IsBridgeFeeApplied
        { get; set; }

        /// <summary>
        /// A public field rather than a property, so callers can replace it outright, null
        /// included.
        /// </summary>
        public McsPermitOdowLoadDimDto McsPermitOdowLoadDimDto = new McsPermitOdowLoadDimDto();
        /// <summary>
        /// The list setters store whatever they are given, null included, so the empty defaults
        /// hold only until a caller replaces them.
        /// </summary>
        private List<PermitAxleWgtDtoVo> _PermitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();
        private List<McsPermitOdowVehDto> _McsPermitOdowVehDtos = new List<McsPermitOdowVehDto>();
        private List<PermitLoadChartValDtoVo> _PermitLoadChartValDtoVos = new List<PermitLoadChartValDtoVo>();
        private List<McsPermitRouteDto> _McsPermitRouteDtos = new List<McsPermitRouteDto>();

        public string StartDate
        { get; set; }
        public string EndDate
        { get; set; }
        public string Status
        { get; set; }
        public int QueueCycle { get; set; }
        public List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos
        {
            get
            {
                return _PermitAxleWgtDtoVos;
            }
            set
            {
                _PermitAxleWgtDtoVos = value;
            }
        }
        public List<McsPermitOdowVehDto> McsPermitOdowVehDtos
        {
            get { return _McsPermitOdowVehDtos; }
            set { _McsPermitOdowVehDtos = value; }
        }
        public List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos
        {
            get
            {
                return _PermitLoadChartValDtoVos;
            }
            set { _PermitLoadChartValDtoVos = value; }
        }
        public List<McsPermitRouteDto> McsPermitRouteDtos
        {
            get
            {
                return _McsPermitRouteDtos;
            }
            set { _McsPermitRouteDtos = value; }
        }

    }
}
