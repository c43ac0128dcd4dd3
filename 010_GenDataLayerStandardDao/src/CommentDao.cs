/*
 * Declares storage of CommentDto rows by comment number, a getCommentNbr call that returns an int,
 * and list queries that return CommentDtoVO or CdCommentDto items.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao {

    public interface CommentDao {

        void insertMcsCommentDto(CommentDto mcsPermitCommentDto);

        CommentDto getMcsCommentDto(int commentNbr);

        void updateMcsCommentDto(CommentDto mcsPermitCommentDto);

        int getCommentNbr();

        /// <summary>
        /// getCommonCommentVOList below takes a comment index, an index type and a history
        /// timestamp instead of these permit fields.
        /// </summary>
        List<CommentDtoVO> getCommentVOList(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, string commentType, short permitMm);
        List<CommentDtoVO> getCommonCommentVOList(string commentIdx, string commentIdxType, string commentType, DateTime histTs);
        void deleteMcsCommentDto(int commentNbr);

        List<CdCommentDto> getCdCommentDto(string applicationType, string commentType);
    }
}
