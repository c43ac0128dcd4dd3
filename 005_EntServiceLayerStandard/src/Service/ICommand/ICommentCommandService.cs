/*
 * Declares saving, updating, reading, filtering and validating of CommentVO lists. saveComments
 * and updateComments take identical parameters, including an isTransEntryReq flag and an actionGrp
 * string.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface ICommentCommandService { 
        void saveComments(List<CommentVO> commentVOs, SessionContext SessionContext, bool isTransEntryReq, string actionGrp);
        List<CommentVO> getComments(McsCommentRelCommonDto commentsRelDto, SessionContext SessionContext, bool isInquiry);
        void updateComments(List<CommentVO> commentVOs, SessionContext SessionContext, bool isTransEntryReq, string actionGrp);
        List<CommentVO> filterDeletedComments(List<CommentVO> commentsList);
        List<CommentVO> getCommentHistory(int commentNbr);
        /// <summary>
        /// Overload of getCommentHistory that takes several comment identifiers as strings instead
        /// of one int commentNbr.
        /// </summary>
        List<CommentVO> getCommentHistory(string[] commentsList);
        AppErrors validateComment(List<CommentVO> commentsList);
    }
}
