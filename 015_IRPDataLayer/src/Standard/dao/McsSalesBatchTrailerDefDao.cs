/*
 * Declares data access for McsSalesBatchTrailerDefDto where fetch and delete take no key, so the
 * caller cannot choose which record they act on.
 */
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsSalesBatchTrailerDefDao
    {
        void insertMcsSalesBatchTrailerDefDto(McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDefDto);
        McsSalesBatchTrailerDefDto getMcsSalesBatchTrailerDefDto();
        void updateMcsSalesBatchTrailerDefDto(McsSalesBatchTrailerDefDto mcsSalesBatchTrailerDefDto);
        void deleteMcsSalesBatchTrailerDefDto();

    }
}
