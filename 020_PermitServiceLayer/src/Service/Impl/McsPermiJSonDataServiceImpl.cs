/*
 * Passes permit JSON data DTOs between callers and the data layer: one method stores a DTO and the
 * other fetches one by integer id, each getting the DAO from odowDaoFactory on every call. Both
 * log entry and exit at debug level, log failures as fatal, and rethrow them as a plain Exception
 * carrying the method name and inner message, with the original kept as InnerException.
 */
using System;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenServiceLayer.service.Impl;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermiJSonDataServiceImpl : McsPermitJSonDataService
    {

        private static AppLogger logger = new AppLogger(typeof(McsPermiJSonDataServiceImpl));
        public void insertMcsPrmtJsonDataDto(McsPrmtJsonDataDto mcsPrmtJsonDataDto)
        {
            logger.debug("Entering McsPrmtJSonDataServiceImpl.insertMcsPrmtJsonDataDto()");

            try
            {
                odowDaoFactory.getMcsPrmtJSonDataDao().insertMcsPrmtJsonDataDto(mcsPrmtJsonDataDto);
             }
             catch (Exception exception)
             {
                  // Concatenating the exception uses its ToString, so the log holds its type,
                  // message and stack trace.
                  logger.fatal("Exception in McsPrmtJSonDataServiceImpl.insertMcsPrmtJsonDataDto():" + exception);
                  throw new Exception("Exception in McsPrmtJSonDataServiceImpl.insertMcsPrmtJsonDataDto():" + exception.Message,exception);
             }
             // Reached only when the insert succeeds, since the catch always rethrows.
             logger.debug("Exiting McsPrmtJSonDataServiceImpl.insertMcsPrmtJsonDataDto()");
        }
        public McsPrmtJsonDataDto getMcsPrmtJsonDataDto(int Uid)
        {
            logger.debug("Entering McsPrmtJSonDataServiceImpl.getMcsgetMcsPrmtJsonDataDtoPermitVehDto()");
            // Stays null only if the DAO returns null; a failing lookup throws instead.
            McsPrmtJsonDataDto mcsPrmtJsonDataDto = null;
            try
            {
                mcsPrmtJsonDataDto = odowDaoFactory.getMcsPrmtJSonDataDao().getMcsPrmtJsonDataDto(Uid);
            }
            catch (Exception exception)
            {
               logger.fatal("Exception in McsPrmtJSonDataServiceImpl.getMcsPrmtJsonDataDto(). Exception :" + exception,exception);
                throw new Exception("Exception in McsPrmtJSonDataServiceImpl.getMcsPrmtJsonDataDto():" + exception.Message,exception);      
            }
            logger.debug("Exiting McsPrmtJSonDataServiceImpl.getMcsPrmtJsonDataDto()");
            return mcsPrmtJsonDataDto;
        }
    }
}
