/*
 * Declares insert, fetch, update and delete by comment number for McsCommentRelLicDto records,
 * plus a search that takes one such DTO and returns CommentDtoVO entries.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.License;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_COMMENT_REL_LIC' that has to be implemented.
    /// </summary>
    public interface McsCommentRelLicDao
    {
        void insertMcsCommentRelLicDto(McsCommentRelLicDto McsCommentRelLicDto);

        McsCommentRelLicDto getMcsCommentRelLicDto(int commentNbr);

        void updateMcsCommentRelLicDto(McsCommentRelLicDto McsCommentRelLicDto);

        void deleteMcsCommentRelLicDto(int commentNbr);
        /// <summary>
        /// The DTO type is written with its full namespace here, while the other members use the
        /// short name.
        /// </summary>
        List<CommentDtoVO> getCommentDtosForLic(Utility.Standard.Dto.License.McsCommentRelLicDto McsCommentRelLicDto);

    }
}
