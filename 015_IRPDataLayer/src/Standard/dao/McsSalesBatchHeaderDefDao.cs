/*
 * Declares insert, fetch, update and delete for McsSalesBatchHeaderDefDto records addressed by an
 * int seqNbr, plus two parameterless int getters, getMaxSeqNbr and getMaxRunNo.
 */
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsSalesBatchHeaderDefDao
    {
        void insertMcsSalesBatchHeaderDefDto(McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto);
        McsSalesBatchHeaderDefDto getMcsSalesBatchHeaderDefDto(int seqNbr);
        void updateMcsSalesBatchHeaderDefDto(McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto);
        void deleteMcsSalesBatchHeaderDefDto(int seqNbr);
        int getMaxSeqNbr();
        int getMaxRunNo();
    }
}
