using GenUtil.Util;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsCommentRelCparsDaoSql interface.
    /// </summary>	
    public interface CommentRelCparsDao
    {
        // inserts McsCommentRelCparsDto
        void insertMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto);

        // gets McsCommentRelCparsDto
        CommentRelCparsDto getMcsCommentRelCparsDto(int commentNbr);

        // updates McsCommentRelCparsDto
        void updateMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto);

        // deletes McsCommentRelCparsDto
        void deleteMcsCommentRelCparsDto(int commentNbr);
    }
}
