/*
 * Declares insert, read, update and delete for McsCommentDto records; single-record calls use an
 * integer comment number.
 */
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface McsCommentDao
    {
        void insertMcsCommentDto(McsCommentDto mcsCommentDto);
        McsCommentDto getMcsCommentDto(int commentNbr);
        void updateMcsCommentDto(McsCommentDto mcsCommentDto);
        void deleteMcsCommentDto(int commentNbr);
    }
}
