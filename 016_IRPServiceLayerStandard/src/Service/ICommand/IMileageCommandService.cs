/*
 * Declares mileage writes. Two int-returning inserts each take two MileageDto lists, a
 * SessionContext, a remote address, a SupplementDto, a comment list and document lists. There is
 * also a delete keyed by fleet and jurisdiction, and a request and response operation that returns
 * AppErrors.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service.ICommand;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IMileageCommandService
    {
        /// <summary>
        /// Differs from insertToMileageForAddJuris in two ways: it adds isFromCloseFleetBtn and
        /// scanDocumentsNowOrLater, and it places supplementDto before the comment list rather than
        /// last. Keep argument order exact, because the two MileageDto lists share one type.
        /// </summary>
        int insertToMileageTable(List<MileageDto> mileageDetails, List<MileageDto> mileageDtos,
                                               SessionContext SessionContext, string remoteAddr,
                                               SupplementDto supplementDto,
                                                List<CommentDtoVO> commentList, List<McsDocumentDto> mcsDocumentDtoList,
                                               List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, bool isFromCloseFleetBtn, string scanDocumentsNowOrLater);

        int insertToMileageForAddJuris(List<MileageDto> mileageDetails, List<MileageDto> mileageDtos,
                                                SessionContext irpSessionContext, string remoteAddr,
                                                List<CommentDtoVO> commentList, List<McsDocumentDto> mcsDocumentDtoList,
                                                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
                                                SupplementDto supplementDto);

        /// <summary>
        /// Keyed by account, fleet number, fleet expiry year and month, supplement number and a
        /// jurisdiction string.
        /// </summary>
        void deleteMileageForJur(int cAccountNbr, Int16 cFleetNbr, Int16 cFeetExpYear,
                                        Int16 cFleetExpMm, Int16 cSuppNbr, string cJurisDisction);
        /// <summary>
        /// Takes request and response DTOs from Utility.Standard.Dto.Mobile and returns AppErrors.
        /// It mirrors IFleetCommandService.DoKIOSKStraightRWC but takes no SessionDocumentVo.
        /// </summary>
        AppErrors DoKIOSKStraightRWCMileage(SessionContext context, Utility.Standard.Dto.Mobile.MTranscationReqDto mTranscationReqDto, Utility.Standard.Dto.Mobile.MTranscationRespDto mTranscationRespDto);
    }
}
