/*
 * Writes bond records and bond history records through the injected DAO. Each insert first draws a
 * key from its own DAO sequence and stamps it on the DTO before inserting. The update passes the
 * DTO straight through. On any failure each method logs a fatal entry and throws a new Exception,
 * and the closing debug line is logged only on success.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsBondCommandService : IMcsBondCommandService
    {
        private readonly McsBondDao _McsBondDao;
        private static AppLogger Applogger = new AppLogger(typeof(McsBondCommandService));

        public McsBondCommandService(McsBondDao mcsBondDao)
        {
            _McsBondDao = mcsBondDao;
        }
        /// <summary>
        /// The new key is written onto the caller's DTO, so after a successful return the DTO
        /// carries its Uid.
        /// </summary>
        public void insertMcsBondDto(McsBondDto mcsBondDto)
        {
            int uid = 0;
            try
            {
                // The sequence is read before the insert. If the insert then fails, the DTO still
                // holds the fetched Uid even though no row was written.
                uid = _McsBondDao.getMcsBondUidSeq();
                mcsBondDto.Uid = uid;
                _McsBondDao.insertMcsBondDto(mcsBondDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().insertMcsBondDto() from database." + e.Message, e);
                // The new exception carries no message and no inner exception, so the cause and
                // stack trace are kept only in the fatal log entry above.
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.insertMcsBondDto()");
        }

        public void updateMcsBondDto(McsBondDto mcsBondDto)
        {
            try
            {
                _McsBondDao.updateMcsBondDto(mcsBondDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().updateMcsBondDto() from database." + e.Message, e);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.updateMcsBondDto()");

        }
        public void insertMcsBondHistoryDto(McsBondHistoryDto mcsBondHistoryDto)
        {
            int uid = 0;
            try
            {
                // History rows take their key from a separate sequence, not the one used for bond
                // rows.
                uid = _McsBondDao.getMcsBondHistoryUidSeq();
                mcsBondHistoryDto.Uid = uid;
                _McsBondDao.insertMcsBondHistoryDto(mcsBondHistoryDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().insertMcsBondHistoryDto() from database." + e.Message, e);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.insertMcsBondHistoryDto()");

        }
    }
}
