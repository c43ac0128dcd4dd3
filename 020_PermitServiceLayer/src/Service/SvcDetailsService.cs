/*
 * Declares service-detail operations: saving special field values and comments for a supplement,
 * and checking total, reduced and exceptional weights into an AppErrors result.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Collections.Generic;
using GenUtil.Dto.vo;

namespace PermitServiceLayer.Service
{
    public interface SvcDetailsService
    {
        void insertSvcDetails(SessionContext context, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, List<CommentDtoVO> commentList, string programGrpInd, string remoteAddress, ODSupplementDto odSupplementDto);

        AppErrors validateWeightVCE(SessionContext context, int totalWeight, int reducedWeight, int exceptionalWeight);
    }
}
