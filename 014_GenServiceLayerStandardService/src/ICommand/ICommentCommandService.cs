/*
 * Contract for saving a list of CommentDtoVO for an application type. Six insertupdateCommentDto
 * overloads differ in how the comments are tied to their owner: by vehicle id and weight group, by
 * a comment index, by both, or by neither. Each overload also takes the SessionContext, a comment
 * type and a program group indicator. Separate calls delete one comment by number and update a
 * single CommentDto.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICommentCommandService
    {
        void insertupdateCommentDto(string appType, SessionContext Context, List<CommentDtoVO> commentDtoList,
            int vehID, int weightGroupNbr, int commentIdx, string commentIdxType, string commentType,
            string programGroupInd);

        /// <summary>
        /// This overload takes the comment index as a string; an int index binds to the overload
        /// above.
        /// </summary>
        void insertupdateCommentDto(string appType, SessionContext Context, List<CommentDtoVO> commentDtoList,
            int vehID, int weightGroupNbr, string commentIdx, string commentIdxType, string commentType,
            string programGroupInd);

        void insertupdateCommentDto(string appType, SessionContext context, List<CommentDtoVO> commentDtoList,
            int commentIdx, string commentIdxType, string commentType, string programGroupInd);

        void insertupdateCommentDto(string appType, SessionContext context, List<CommentDtoVO> commentDtoList,
            string commentIdx, string commentIdxType, string commentType, string programGroupInd);

        void insertupdateCommentDto(string appType, SessionContext context, List<CommentDtoVO> commentDtoList,
            int vehID, int weightGroupNbr, string commentType, string programGroupInd);

        void insertupdateCommentDto(string appType, SessionContext context, List<CommentDtoVO> commentDtoList,
            string commentType, string programGroupInd);

        void deleteCommentForIrp(int commentNbr);
        void updateCommentDto(CommentDto CommentDto);
    }
}
