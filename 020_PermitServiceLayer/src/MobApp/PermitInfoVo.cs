/*
 * Groups the data used for one permit into a single object: the work-queue reasons, a PermitDataWC
 * summary, the axle-weight entries, the bridge-calculation result, a PermitRouteWC and the
 * application data. Every property is a plain get/set over a private field, with no defaults. Each
 * list and object reference stays null until a caller assigns it. The getters return the stored
 * reference itself, so anyone who changes a returned list or object changes what this instance
 * holds.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using GenUtil.dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.MobApp
{
    public class PermitInfoVo
    {
        private List<McsWorkQueueReasonsDto> workQueueReasonsDtos;
        /// <summary>
        /// Starts out null rather than as an empty list, so callers must check for null before they
        /// enumerate it.
        /// </summary>
        public List<McsWorkQueueReasonsDto> WorkQueueReasonsDtos
        {
            get
            {
                return workQueueReasonsDtos;
            }
            set
            {
                workQueueReasonsDtos = value;
            }
        }

        private PermitDataWC permitDataWc;
        public PermitDataWC PermitDataWc
        {
            get
            {
                return permitDataWc;
            }
            set
            {
                permitDataWc = value;
            }
        }
        private List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos;
        public List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos
        {
            get
            {
                return permitAxleWgtDtoVos;
            }
            set
            {
                permitAxleWgtDtoVos = value;
            }
        }

        private McsPermitBridgeCalcDto permitBridgeCalcDto;
        public McsPermitBridgeCalcDto PermitBridgeCalcDto
        {
            get
            {
                return permitBridgeCalcDto;
            }
            set
            {
                permitBridgeCalcDto = value;
            }
        }
        private PermitRouteWC permitRouteDto;
        /// <summary>
        /// Despite the Dto in its name, this property holds a PermitRouteWC with the origin,
        /// destination, distance and via-route text.
        /// </summary>
        public PermitRouteWC PermitRouteDto
        {
            get
            {
                return permitRouteDto;
            }
            set
            {
                permitRouteDto = value;
            }
        }

        private ApplicationData applicationDataDto;
        public ApplicationData ApplicationDataDto
        {
            get
            {
                return applicationDataDto;
            }
            set
            {
                applicationDataDto = value;
            }

        }


    }
}
