/*
 * Declares the contract for permit comments. It covers inserting and updating a single comment,
 * list reads keyed by account, permit year, sequence, supplement and permit number, and history
 * reads as of a timestamp. It also declares a paged DataSet search with its Count method and a
 * combined insert or update over two lists. Insert and update report problems by returning
 * AppErrors.
 */
using GenUtil.Dto;
using GenUtil.Dto.vo;
using System;
using System.Collections.Generic;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
   public interface CommentService
    {
        AppErrors insertMcsCommentDto(CommentDto commentDto);
        /// <summary>
        /// Takes the previous comment as well as the new one, so the implementation has both
        /// versions available.
        /// </summary>
        AppErrors updateMcsCommentDto(CommentDto commentDtoPrev, CommentDto commentDto);
        CommentDto getMcsCommentDto(int commentNbr);
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, int permitNbr, string permitCD, string commentType);
        /// <summary>
        /// isTimeOut must be assigned by every implementation because it is out. totalCount is ref,
        /// so the caller's value can be read and replaced. The Count method below takes the same
        /// filters except qType.
        /// </summary>
        System.Data.DataSet getDsCommentHistDtosForInquiry(int pageindex, int pagesize, string sortexpression,
            System.Web.UI.WebControls.SortDirection direction, int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName,
            string issuedTo, string platenbr, string titlenbr, string qType, string permitDate, int invoiceno,
            out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordsinQueue, System.Collections.Generic.List<string> availableQTypes, short permitMm);
        int getCommentHistDtosCountForInquiry(int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, string platenbr, string titlenbr, string permitDate, int invoiceno, bool viewallrecordsinQueue, System.Collections.Generic.List<string> availableQTypes, short permitMm);
        List<CommentDtoVO> getCommonCommentVOList(int accountNbr, string commentIdxType, string commentType, DateTime histTs);
       
        /// <summary>
        /// Takes both the existing list and the incoming list, plus one timestamp, so the
        /// implementation can compare the two lists in a single call.
        /// </summary>
        void insertUpdateCommentsTable(SessionContext context,List<CommentDtoVO> commentVoListExist, List<CommentDtoVO>commentDtoList, DateTime timeStamp);

        /// <summary>
        /// Takes the same argument list as getcommentDataForHist below; only the method name tells
        /// the two apart.
        /// </summary>
        List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear, int seqNbr, int supNbr, int permitNbr, String permitCD,int VehId, String commentType, DateTime histTs);
        List<CommentDtoVO> getcommentDataForHist(int accountNbr, int permitYear, int seqNbr, int supNbr, int permitNbr, String permitCD, int VehId, String commentType, DateTime histTs);
        List<CommentDtoVO> getcommentDataForClientHist(int accountNbr, String commentType, DateTime histTs);
        
    }
}
