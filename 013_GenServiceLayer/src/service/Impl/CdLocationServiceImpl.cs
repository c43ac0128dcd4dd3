/*
 * Location lookups. Fetching the full list, fetching one location by id and resolving an id from a
 * name go straight to the DAO. The "id-name" label is built here by scanning the full list the DAO
 * returns. Every method logs a failure and rethrows it wrapped in a general Exception, with the
 * original as the inner exception.
 */
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace GenServiceLayer.service.Impl
{
    public class CdLocationServiceImpl : CdLocationService
    {

        private AppLogger logger = new AppLogger(typeof(CdLocationServiceImpl));

        #region CdLocationService

        public List<CdLocationDto> getCdLocationDtoList()
        {
            logger.debug("Entering CdLocationServiceImpl.getCdLocationDtoList()");
            // The empty list is replaced by the DAO result, so the caller gets whatever the DAO
            // returns.
            List<CdLocationDto> dtoList = new List<CdLocationDto>();
            try
            {
                dtoList = GenDaoFactory.getCdLocationDao().getCdLocationDtoList();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationServiceImpl.getCdLocationDtoList():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationDtoList():" + e.Message, e);
            }

            logger.debug("Exiting CdLocationServiceImpl.getCdLocationDtoList()");

            return dtoList;
        }

        public CdLocationDto getCdLocationDto(String locId)
        {
            logger.debug("Entering CdLocationServiceImpl.getCdLocationDto()");

            CdLocationDto entityDto = null;
            try
            {
                // locId is passed to the DAO as given, without trimming.
                entityDto = GenDaoFactory.getCdLocationDao().getCdLocationDto(locId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationServiceImpl.getCdLocationDto():" + e);
                throw new Exception("Exception in CdLocationServiceImpl.getCdLocationDto():" + e.Message, e);
            }

            logger.debug("Exiting CdLocationServiceImpl.getCdLocationDto()");

            return entityDto;
        }
        /// <summary>
        /// Loads every location and compares each trimmed LocId string with the trimmed argument.
        /// The first match gives "LocId-LocName". For example, LocId 12 with LocName " Main " and
        /// argument " 12" give "12-Main". No match or an empty list gives "".
        /// </summary>
        public string getCdLocationDescNewWithhif(string ServiceLocationId)
        {
            logger.debug("Entering in CdLocationServiceImpl.ggetCdLocationDescNewWithhif()");
            List<CdLocationDto> dtoList = new List<CdLocationDto>();
            string ServiceLocationName="";
            try
            {
                SessionContext context = UtilSettings.SessionContext;
                dtoList = GenDaoFactory.getCdLocationDao().getCdLocationDtoList();
                // On an empty list the loop is skipped and the method returns the initial "". The
                // argument is then never trimmed, so a null argument does not throw here.
                if (dtoList.Count > 0)
                {
                  
                    foreach(CdLocationDto dto in dtoList)
                    {
                        // With a non-empty list, a null ServiceLocationId throws on Trim inside
                        // the try block. The exception is caught and rethrown wrapped.
                        if(dto.LocId.ToString().Trim()==ServiceLocationId.Trim())
                        {
                            ServiceLocationName =( dto.LocId.ToString().Trim() + "-" + dto.LocName.Trim());
                            // Stops at the first matching location, so when ids repeat, the
                            // earliest in DAO order gives the name.
                            break;
                        }

                    }
                    

                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdLocationServiceImpl.ggetCdLocationDescNewWithhif() from database." +  ex.Message, ex);
                throw new Exception("Exception in CdLocationServiceImpl.ggetCdLocationDescNewWithhif():" +  ex.Message, ex);
            }

            logger.debug("Exiting CdLocationServiceImpl.ggetCdLocationDescNewWithhif()");
            return ServiceLocationName;
        }
        public int getLocId(string ServiceLocationName)
        {
            logger.debug("Entering in CdLocationServiceImpl.getLocId()");
            List<CdLocationDto> dtoList = new List<CdLocationDto>();
            int locId = 0;
            try
            {
                // The returned id is whatever the DAO gives for the name; 0 is only the initial
                // value before the call.
                locId = GenDaoFactory.getCdLocationDao().getLocId(ServiceLocationName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdLocationServiceImpl.getLocId() from database." + ex.Message, ex);
                throw new Exception("Exception in CdLocationServiceImpl.getLocId():" + ex.Message, ex);
            }

            logger.debug("Exiting CdLocationServiceImpl.getLocId()");
            return locId;
        }

        #endregion CdLocationService
    }
}
