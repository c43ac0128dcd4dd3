using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to CD_COMMENT_TYPE_ID database
    /// table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface CommentService
    {
        /// <summary>
        /// This method is used to get the comments list from comment history based
        /// on permit details.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="permitYear"></param>
        /// <param name="seqNbr"></param>
        /// <param name="supNbr"></param>
        /// <param name="permitNbr"></param>
        /// <param name="permitCD"></param>
        /// <param name="permitMm"></param>
        /// <param name="commentType"></param>
        /// <returns></returns>
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear,
        int seqNbr, int supNbr, String permitNbr, String permitCD, String commentType, short permitMm) ;

        /// <summary>
        /// This returns one page of results: pageindex and pagesize select the page, sortexpression
        /// and direction order it. isTimeOut reports a query timeout, and totalCount is passed by
        /// ref so the overall row count can be returned alongside the page. isFirstTime and
        /// viewallrecordsinQueue change which rows are selected.
        /// </summary>
        System.Data.DataSet getDsCommentHistDtosForInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, string platenbr, string titlenbr, string qType, string permitDate, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordsinQueue, List<string> availableQTypes, short permitMm);

        /// <summary>
        /// This uses the same filters as the paged inquiry, without paging, sorting or qType, and
        /// returns only the row count.
        /// </summary>
        int getCommentHistDtosCountForInquiry(int commentNbr, int permitNbr, int usdot, string permitStatus, short suppno, string clerkName, string issuedTo, string platenbr, string titlenbr, string permitDate, int invoiceno, bool viewallrecordsinQueue, List<string> availableQTypes, short permitMm);

        /// <summary>
        /// This method is for common comments
        /// </summary>
        /// <param name="commentIdx"></param>
        /// <param name="commentIdxType"></param>
        /// <param name="commentType"></param>
        /// <param name="histTs"></param>
        /// <returns></returns>
        List<CommentDtoVO> getCommonCommentVOList(int commentIdx, String commentIdxType, String commentType, DateTime histTs) ;

        /// <summary>
        /// This builds account inquiry comment history, adding a vehicle id and a history timestamp
        /// to the permit keys.
        /// </summary>
        List<CommentDtoVO> commentHistForAccountInquiry(int accountNbr, int permitYear,
        int seqNbr, int supNbr, String permitNbr, String permitCD, int VehId, String commentType,
        DateTime histTs, short permitMm);

        /// <summary>
        /// This overload ties comments to a vehicle, weight group and comment index. The shorter
        /// one below omits them.
        /// </summary>
        void insertupdateCommentDto(string appType, SessionContext Context, List<CommentDtoVO> commentDtoList, int vehID, int weightGroupNbr, int commentIdx, string commentIdxType, string commentType, string programGroupInd);

        void insertupdateCommentDto(string appType, SessionContext context, List<CommentDtoVO> commentDtoList, string commentType, string programGroupInd);

    }
}
