/*
 * Writes function code records through CdFunctionDao, filling in audit fields from the session
 * first. An insert takes its new function id from the DAO's current maximum plus one and sets both
 * the create and the last-update stamps. An update refreshes only the last-update stamp and the
 * workstation. The office id is not set by either method, and failures are logged and rethrown
 * wrapped.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdFunctionCommandService : ICdFunctionCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(CdFunctionCommandService));

        private readonly CdFunctionDao _cdFunctionDao;
        private readonly IUtilSettings utilSettings;
        public CdFunctionCommandService(CdFunctionDao cdFunctionDao, IUtilSettings utilSettings)
        {
            _cdFunctionDao = cdFunctionDao;
            this.utilSettings = utilSettings;
        }

        public void insertCdFunctionDto(CdFunctionDto cdFunctionDto, SessionContext context)
        {
            Applogger.debug("Entering CdFunctionServiceImpl.insertCdFunctionDto()");
            try
            {
                // The id is derived rather than supplied: a current maximum of 41 gives the new
                // record 42. Any FunctionId the caller set is replaced.
                var maxfunctionIdValue = _cdFunctionDao.getMaxFunctionId();
                cdFunctionDto.FunctionId = maxfunctionIdValue + 1;
                // CreateTs and LastUpdTs read the clock separately, so they can differ by a tick.
                cdFunctionDto.CreateTs = System.DateTime.Now;
                cdFunctionDto.CreateUserid = context.getUserId();
                cdFunctionDto.LastUpdTs = System.DateTime.Now;
                cdFunctionDto.LastUpdUserid = context.getUserId();
                cdFunctionDto.WorkstationId = context.WorkstationId;
                _cdFunctionDao.insertCdFunctionDto(cdFunctionDto);

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CdFunctionServiceImpl.insertCdFunctionDto():" + ex);
                throw new Exception("Exception in CdFunctionServiceImpl.insertCdFunctionDto():" + ex.Message, ex);
            }
            finally
            {
            }
            Applogger.debug("Exiting CdFunctionServiceImpl.insertCdFunctionDto()");
        }

        /// <summary>
        /// Leaves CreateTs and CreateUserid as the caller supplied them, so an update must carry
        /// the record's existing create values.
        /// </summary>
        public void updateCdFunctionDto(CdFunctionDto cdFunctionDto, SessionContext context)
        {
            Applogger.debug("Entering CdFunctionServiceImpl.updateCdFunctionDto()");

            try
            {
                cdFunctionDto.LastUpdTs = System.DateTime.Now;
                cdFunctionDto.LastUpdUserid = context.getUserId();
                cdFunctionDto.WorkstationId = context.WorkstationId;
                _cdFunctionDao.updateCdFunctionDto(cdFunctionDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CdFunctionServiceImpl.updateCdFunctionDto():" + ex);
                throw new Exception("Exception in CdFunctionServiceImpl.updateCdFunctionDto():" + ex.Message, ex);
            }
            finally
            {

            }
            Applogger.debug("Exiting CdFunctionServiceImpl.updateCdFunctionDto()");
        }

      
    }
}
