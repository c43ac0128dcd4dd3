/*
 * Declares the read side for comments. Callers look up a single comment by number and fetch lists
 * of CommentDtoVO records keyed by account, permit, fleet, supplement, vehicle or tax-return
 * fields. Comment history can also be read as a paged DataSet. Some members convert between
 * shapes, CommentDtoVO to CommentDto and CommentDto to CommentHistDto, so records from the list
 * queries can be passed straight into those converters. The interface holds no state: every member
 * takes its keys as arguments or through a SessionContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICommentQueryService
    {
        CommentDto getMcsCommentDto(int commentNbr);

        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, string commentType, short permitMm);

        List<CommentDtoVO> getCommonCommentVOList(string commentIdx, string commentIdxType, string commentType, DateTime histTs);

        /// <summary>
        /// Paged query where currentindex, sortExpression, SortDirection and count select the page.
        /// totalCount is passed by ref, so the caller must initialise a variable and can read it
        /// again after the call. isTimeOut is an out parameter, so every implementation has to
        /// assign it before returning normally.
        /// </summary>
        DataSet getDsCommentHistDtosForInquiry(int commentNbr, string permitDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, out bool isTimeOut, SessionContext context);

        /// <summary>
        /// Returns only a count, but takes a wider set of filters than the paged history query
        /// above. These include the queue types in availableQTypes and the viewallrecordsinQueue
        /// switch.
        /// </summary>
        int getCommentHistDtosCountForInquiry(int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, string platenbr, string titlenbr, string permitDate, int invoiceno, bool viewallrecordsinQueue, List<string> availableQTypes, short permitMm, SessionContext context);

        CommentHistDto convertToCommentHistDto(CommentDto commDtoOld);

        //IMPORTANT: get comment history
        List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm);

        List<CommentDtoVO> getcommentDataForHist(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int VehId, string commentType, DateTime histTs, short permitMm);

        //convert commentVo to commentDto
        CommentDto convertCommentVoToCommentDto(CommentDtoVO commentDtoExist);

        List<CommentDtoVO> getcommentDataForClientHist(int accountNbr, string commentType, DateTime histTs);

        /// <summary>
        /// Two overloads share this name. This one takes a SessionContext plus vehicle, comment
        /// type and weight group. The one further down takes every key explicitly, along with
        /// commentNbre and applicationType. getCommentDtosForMISCELLANEOUS follows the same
        /// pairing.
        /// </summary>
        List<CommentDtoVO> getCommentDtosForIRP(SessionContext context, int vehID, string commentType, int weightGroupNbr);

        List<CommentDtoVO> getCommentDtosForMISCELLANEOUS(SessionContext context, int vehID, string commentType, int weightGroupNbr);

        List<CommentDtoVO> getCommentDtosForIRP(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr);

        List<CommentDtoVO> getCommentDtosForMISCELLANEOUS(int commentNbre, int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, int vehId, string commentType, string applicationType, int weightGroupNbr);

        List<CommentDtoVO> getCommentDtosMaxSupForIRP(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int vehId, string commentType);

        List<CommentDtoVO> getCommentDtosForSup(int accountNbr, int flNbr, int flexpCcYy, int flexpMm, int supNbr, string commentTyp, SessionContext context);

        List<CdCommentDto> getCdCommentDto(string applicationType, string commentType);

        List<CommentDtoVO> getCommentDtosForCommon(string appType, string commentIdx, string commentIdxType, string commentType);

        List<CommentDtoVO> getCommentDtosForIFTA(SessionContext context, string commentType);

        List<CommentDtoVO> getCommentDtosForFTAX(SessionContext context, string commentType);

        List<CommentDtoVO> getCommentDtosForFTAX(int commentNbr, int accountNbr, int locNbr, int locExpCcyy, int locExpMM, int supNbr, int returnYear, int returnQtr, string fuelType, int amendNbr, string commentType, string applicationType);

        List<CommentDtoVO> getCommentDtosForIFTA(int commentNbr, int accountNbr, int flNbr, int flExpCcyy, int supNbr, int returnYear, int returnQtr, string fuelType, int amendNbr, string commentType, string applicationType);

        int getCommentNbr();

        List<CommentDtoVO> getCommentDtosForBond(string commentIdx);

        List<CommentsModelVo> getCommentsModelList(List<CommentDtoVO> commentVos);

        McsCommentRelIrpDto getMcsCommentRelIrpDto(int commentNbr);

        List<CommentDtoVO> getCommentDtosForLIC(SessionContext context, string commentType);

        List<CommentDtoVO> getCommentDtosForLIC(int commentNbr, int accountNbr, int licID, int licExpCcyy, int licExpMM, int supNbr, string commentType, string applicationType);
    }
}
