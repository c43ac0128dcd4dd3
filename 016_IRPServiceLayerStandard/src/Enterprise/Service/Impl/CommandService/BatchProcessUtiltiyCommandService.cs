/*
 * Records one activity entry for an online batch process. It takes a sequence number from the DAO,
 * copies the batch id, last-update user, office and workstation from the given batch DTO into a
 * new detail DTO, stamps it with the current local time and inserts it through the same DAO. Any
 * failure is logged as fatal and rethrown wrapped in a general Exception.
 */
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public class BatchProcessUtiltiyCommandService : IBatchProcessUtiltiyCommandService
    {
        private readonly OnlineBatchProcessDao _OnlineBatchProcessDao;
        AppLogger mainLogger = new AppLogger(typeof(BatchProcessUtiltiyCommandService));
        public BatchProcessUtiltiyCommandService(OnlineBatchProcessDao onlineBatchProcessDao)
        {
            _OnlineBatchProcessDao = onlineBatchProcessDao;
        }
        /// <summary>
        /// insertBatchProcessDetail
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, String activity)
        {
            mainLogger.debug("Entering " + "BatchProcessUtiltiyCommandService.insertBatchProcessDetail()");
            try
            {
                OnlineBatchProcessDetailDto batchProcessDetailDto = new OnlineBatchProcessDetailDto();
                // The sequence number is fetched before the batch DTO is read, so a null
                // batchProcessDto fails only after a number has already been drawn.
                int seqId = _OnlineBatchProcessDao.getBatchUIdNo();

                batchProcessDetailDto.setActivity(activity);
                // DateTime.Now is read here and again for LastUpdTs, so the two timestamps can
                // differ slightly.
                batchProcessDetailDto.setActivityTs(DateTime.Now);
                batchProcessDetailDto.setBatchId(batchProcessDto.getBatchId());
                batchProcessDetailDto.setLastUpdUserId(batchProcessDto.getLastUpdUserId());
                batchProcessDetailDto.setOfficeId(batchProcessDto.getOfficeId());
                batchProcessDetailDto.setWorkStationId(batchProcessDto.getWorkStationId());
                batchProcessDetailDto.setUID1(seqId);
                batchProcessDetailDto.LastUpdTs = DateTime.Now;

                _OnlineBatchProcessDao.insertBatchProcessDetail(batchProcessDetailDto);
            }
            catch (Exception e)
            {
                mainLogger.fatal("Exception while Fetching BatchProcessUtiltiyCommandService.insertBatchProcessDetail() from database." + e.Message, e);
                // The original exception is kept as the inner exception, so callers can still
                // reach the DAO error.
                throw new Exception("Exception while Fetching BatchProcessUtiltiyCommandService.insertBatchProcessDetail() from database." + e.Message, e);
            }
            // Reached only when the insert succeeds, because the catch block always throws.
            mainLogger.debug("Exiting " + "BatchProcessUtiltiyCommandService.insertBatchProcessDetail()");
        }
    }
}
