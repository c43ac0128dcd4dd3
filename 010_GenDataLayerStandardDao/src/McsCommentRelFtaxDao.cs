/*
 * Declares insert, fetch, update and delete by comment number for McsCommentRelFtaxDto records,
 * plus a search that takes a whole McsCommentRelFtaxDto and returns CommentDtoVO entries.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_COMMENT_REL_FTAX' that has to be implemented.
    /// </summary>
    public interface McsCommentRelFtaxDao
    {
        void insertMcsCommentRelFtaxDto(McsCommentRelFtaxDto mcsCommentRelFtaxDto);

        McsCommentRelFtaxDto getMcsCommentRelFtaxDto(int commentNbr);

        void updateMcsCommentRelFtaxDto(McsCommentRelFtaxDto mcsCommentRelFtaxDto);

        void deleteMcsCommentRelFtaxDto(int commentNbr);

        /// <summary>
        /// The search criteria come in a DTO rather than as separate arguments.
        /// </summary>
        List<CommentDtoVO> getCommentDtosForFtax(McsCommentRelFtaxDto mcsCommentRelFtaxDto);
       

        
       

        

    }
}
