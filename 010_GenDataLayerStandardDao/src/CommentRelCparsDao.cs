/*
 * Declares insert, update, lookup and delete of CommentRelCparsDto by comment number, plus a list
 * filtered by account, permit and vehicle fields.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace GenDataLayer.Standard.Dao
{
    public interface CommentRelCparsDao {

        void insertMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto);

        CommentRelCparsDto getMcsCommentRelCparsDto(int commentNbr);

        void updateMcsCommentRelCparsDto(CommentRelCparsDto mcsCommentRelCparsDto);

        /// <summary>
        /// Uses the same permit fields as the comment list queries, with vehId added.
        /// </summary>
        List<CommentRelCparsDto> getCommentRelCparsList(int accountNbr, int permitYear, int seqNbr, int supNbr, string permitNbr, string permitCD, int vehId, short permitMm);
        void deleteMcsCommentRelCparsDto(int commentNbr);
    }
}
