/*
 * Declares insert, fetch, update and delete by comment number for McsCommentRelIftaDto records,
 * plus a search that returns CommentDtoVO entries.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_COMMENT_REL_IFTA' that has to be implemented.
    /// </summary>
    public interface McsCommentRelIftaDao
    {
        void insertMcsCommentRelIftaDto(McsCommentRelIftaDto mcsCommentRelIftaDto);

        McsCommentRelIftaDto getMcsCommentRelIftaDto(int commentNbr);

        void updateMcsCommentRelIftaDto(McsCommentRelIftaDto mcsCommentRelIftaDto);

        void deleteMcsCommentRelIftaDto(int commentNbr);

        /// <summary>
        /// Takes its criteria as one McsCommentRelIftaDto and returns CommentDtoVO, the type the
        /// FTAX, IRP and Lic comment searches also return.
        /// </summary>
        List<CommentDtoVO> getCommentDtosForIfta(McsCommentRelIftaDto mcsCommentRelIftaDto);
       
    }
}
