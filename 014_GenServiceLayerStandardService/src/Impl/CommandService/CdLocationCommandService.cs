/*
 * Stamps audit fields on a location record from the caller's session, then hands it to the
 * location data access object for insert or update. Insert fills both the create and last-update
 * stamps, while update fills only the last-update stamps and the workstation. Each call makes a
 * single DAO call and opens no transaction. Any exception, whether from reading the context or
 * from the DAO, is logged at fatal level and rethrown as a new Exception with the original kept as
 * its inner exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdLocationCommandService : ICdLocationCommandService
    {
        private static AppLogger Applogger = new AppLogger(typeof(CdLocationCommandService));
        private readonly CdLocationDao _CdLocationDao;
        private readonly IUtilSettings utilSettings;

        public CdLocationCommandService(CdLocationDao cdLocationDao,IUtilSettings utilSettings)
        {
            _CdLocationDao = cdLocationDao;
            this.utilSettings = utilSettings;
        }

        public void insertCdLocationDto(CdLocationDto cdLocationDto, SessionContext context)
        {
            Applogger.debug($"Entering CdLocationServiceImpl.insertCdLocationDto()");
            try
            {
                // The workstation column takes the session's IP address. The tab service fills the
                // same kind of field from context.WorkstationId instead.
                cdLocationDto.WorkstationId = context.IPAddress;
                // CreateTs and LastUpdTs come from two separate reads of local time, so on a new
                // row they can differ by a few ticks.
                cdLocationDto.CreateTs = System.DateTime.Now;
                cdLocationDto.CreateUserid = context.getUserId();
                cdLocationDto.LastUpdTs = System.DateTime.Now;
                cdLocationDto.LastUpdUserid = context.getUserId();
                _CdLocationDao.insertCdLocationDto(cdLocationDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CdLocationServiceImpl.insertCdLocationDto():" + exception);
                // The outer message is built from the fixed prefix plus the inner message only;
                // the full stack stays reachable through the inner exception.
                throw new Exception($"Exception in CdLocationServiceImpl.insertCdLocationDto():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug($"Exiting CdLocationServiceImpl.insertCdLocationDto()");
        }

        public void updateCdLocationDto(CdLocationDto cdLocationDto, SessionContext context)
        {
            Applogger.debug($"Entering CdLocationServiceImpl.updateCdLocationDto()");
            try
            {
                // CreateTs and CreateUserid are left untouched, so the DAO receives whatever
                // creation stamps the DTO already carries from its caller.
                cdLocationDto.WorkstationId = context.IPAddress;
                cdLocationDto.LastUpdTs = System.DateTime.Now;
                cdLocationDto.LastUpdUserid = context.getUserId();
                _CdLocationDao.updateCdLocationDto(cdLocationDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CdLocationServiceImpl.updateCdLocationDto():" + exception);
                throw new Exception($"Exception in CdLocationServiceImpl.updateCdLocationDto():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug($"Exiting CdLocationServiceImpl.updateCdLocationDto()");
        }

    }
}
