/*
 * Declares insert, get and update for CommentRelCommonDto rows, and queries that return
 * CommentDtoVO lists by app type, index, index type and comment type, or by index alone for bonds.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao {
    public interface CommentRelCommonDao {

        void insertMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto);

        CommentRelCommonDto getMcsCommentRelCommonDto(int commentIdx);

        void updateMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto);

        List<CommentDtoVO> getCommentDtos(string appType, string commentIdx, string commentIdxType,
                                      string commentType);
        /// <summary>
        /// Removal takes both a comment number and a comment index, while the lookup above takes
        /// only an int index.
        /// </summary>
        void DeleteMcsCommentRelCommonDto(int commentnbr, string commentidx);
        List<CommentDtoVO> getCommentDtosForBond(string commentIdx);

    }
}
