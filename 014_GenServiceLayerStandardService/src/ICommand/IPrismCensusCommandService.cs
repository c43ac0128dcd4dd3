/*
 * Declares insert and update for census records, and a bulk baseline load from a path with a
 * refresh flag that returns a BatchResponse.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using System;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IPrismCensusCommandService
    {
        void insertPrismCensusDto(PrismCensusDto prismCensusDto);
        void update(PrismCensusDto prismCensusDto);
        BatchResponse bulkInsertPrismBaseLine(String path, Boolean refreshFlag);
    }
}
