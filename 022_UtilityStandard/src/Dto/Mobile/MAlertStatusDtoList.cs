/*
 * Batch alert-status update that carries session fields and office and workstation ids; its status
 * list is null until assigned.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.Mobile
{
    public class MAlertStatusDtoList : BaseReqDto
    {
        public List<MAlertStatusDto> mAlertStatusDtoList { get; set; }
        public string Office_ID { get; set; }
        public MProblemDtos ProblemDto { get; set; }
        public string Workstation_ID { get; set; }
    }
}
