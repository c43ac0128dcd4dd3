/*
 * Location search result; its problem member is named ProblemDtos, not ProblemDto.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.Mobile
{
    public class MFindLocationRespDto
    {
        public List<MCdLocationDto> MCdLocationDtoList { get; set; }
        public MProblemDtos ProblemDtos {get; set;}
    }
}
