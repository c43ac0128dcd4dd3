/*
 * Inserts a sales-batch trailer definition by handing the DTO to McsSalesBatchTrailerDefDao, which
 * the constructor supplies. The single method logs entry and exit. Any DAO failure becomes a fatal
 * log entry plus a new Exception that carries the original message and keeps the original
 * exception as its inner exception.
 */
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsSalesBatchTrailerDefCommandService : IMcsSalesBatchTrailerDefCommandService
    {
        private McsSalesBatchTrailerDefDao _mcsSalesBatchTrailerDefDao;

        private static AppLogger logger = new AppLogger(typeof(McsSalesBatchTrailerDefCommandService));

        public McsSalesBatchTrailerDefCommandService(McsSalesBatchTrailerDefDao mcsSalesBatchTrailerDefDao)
        {
            _mcsSalesBatchTrailerDefDao = mcsSalesBatchTrailerDefDao;
        }

        /// <summary>
        /// This method is used to Insert McsSalesBatchTrailerDefDto
        /// </summary>
        /// <param name="trailerDto">McsSalesBatchTrailerDefDto</param>
        public void insertSalesBatchTrailerDto(McsSalesBatchTrailerDefDto trailerDto)
        {
            logger.debug("Entering McsSalesBatchTrailerDefCommandService.insertSalesBatchTrailerDto()");
            try
            {
                // No transaction or trans-log entry is written here, so the DAO call is the whole
                // unit of work. The exit message is logged only when it succeeds.
                _mcsSalesBatchTrailerDefDao.insertMcsSalesBatchTrailerDefDto(trailerDto);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in McsSalesBatchTrailerDefCommandService.insertSalesBatchTrailerDto():" + ex);
                throw new System.Exception("Exception in McsSalesBatchTrailerDefCommandService.insertSalesBatchTrailerDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsSalesBatchTrailerDefCommandService.insertSalesBatchTrailerDto()");
        }
    }
}
