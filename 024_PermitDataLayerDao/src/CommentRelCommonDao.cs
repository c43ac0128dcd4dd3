/*
 * Declares insert, update and lookup of CommentRelCommonDto, with the lookup keyed by a single int
 * comment index and returning one object.
 */
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface CommentRelCommonDao
    {
        void insertMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto);
        CommentRelCommonDto getMcsCommentRelCommonDto(int commentIdx);
        void updateMcsCommentRelCommonDto(CommentRelCommonDto mcsCommentRelCommonDto);
    }
}
