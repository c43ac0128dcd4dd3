/*
 * Declares insert, read, update and delete for batch records; reads and deletes are keyed by
 * cmcsId together with requestType.
 */
using RMSAgent.Standard.Dto;

namespace RMSAgent.Standard.Dao
{
    public interface McsRmsBatchDao
    {
        void insertMcsRmsBatchDto(McsRmsBatchDto mcsRmsBatchDto);
        McsRmsBatchDto getMcsRmsBatchDto(int cmcsId, string requestType);
        void updateMcsRmsBatchDto(McsRmsBatchDto mcsRmsBatchDto);
        void deleteMcsRmsBatchDto(int cmcsId, string requestType);
    }
}
