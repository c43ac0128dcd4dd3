/*
 * Declares a single operation that inserts one McsBatchMailLogDto.
 */
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao
{
    public interface McsBatchMailLogDao
    {
        void insertMcsBatchMailLogDto(McsBatchMailLogDto mcsBatchMailLogDto);
    }
}
