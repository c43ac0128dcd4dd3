/*
 * Declares single-record insert, update and delete for self-registration entries. It also declares
 * two broader calls. One saves a registration together with its addresses, documents, service
 * providers, question answers and comments. The other creates a customer from a registration, with
 * an approve flag.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSelfRegistrationCommandService
    {
        void insertMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto);

        void updateMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto);

        void deleteMcsSelfRegistrationDto(int selfRegUid1);

        Boolean InsertSelfRegistrationDetails(McsSelfRegistrationDto mcsSelfRegistrationDto, List<McsSelfRegAddrDto> mcsSelfRegAddrDtos, List<McsSelfRegDocDto> mcsSelfRegDocDtos,
            List<McsSelfRegSrvcProviderDto> mcsSelfRegSrvcProviderDtos, List<MvSelfRegQuestionDtoVO> mvSelfRegQuestionDtoVOs, List<CommentDtoVO> commentList, SessionContext context);

        /// <summary>
        /// isApprove picks the outcome, and rejectedCommentList carries comments for the rejection
        /// case; the result is an AppErrors.
        /// </summary>
        AppErrors CreateNewCustomer(SessionContext context, bool isApprove, int selfRegUid, List<CommentDtoVO> rejectedCommentList);
    }
}
