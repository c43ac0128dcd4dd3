/*
 * Looks up application code records through one DAO: the full list, a single record by app id, and
 * a program-area value found from its description. Each method logs entry, calls the DAO once and
 * returns its result unchanged. On any exception it logs at fatal level and throws a new Exception
 * naming the method, with the original kept as the inner exception. The only state is the static
 * logger and the DAO reference set at construction.
 */
using System;
using Utility.Standard.Util;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CdAppQueryService : ICdAppQueryService
    {
        private static AppLogger Applogger = new AppLogger(typeof(CdAppQueryService));
        private readonly CdAppDao _CdAppDao;

        /// <summary>
        /// There is no null check on cdAppDao, so a null DAO shows up on the first call as a
        /// wrapped NullReferenceException.
        /// </summary>
        public CdAppQueryService(CdAppDao cdAppDao)
        {
            _CdAppDao = cdAppDao;
        }
        public List<Utility.Standard.Dto.Enterprise.CdAppDto> getCdAppDtoList()
        {
            Applogger.debug("Entering CdAppServiceImpl.getCdAppDtoList()");
            List<Utility.Standard.Dto.Enterprise.CdAppDto> cdAppDtoList = new List<Utility.Standard.Dto.Enterprise.CdAppDto>();
            try
            {
                cdAppDtoList = _CdAppDao.getCdAppDtoList();
            }
            catch (Exception e)
            {
                // Here the fatal entry gets e.Message plus the exception object, while the other
                // two methods concatenate the whole exception into the text.
                Applogger.fatal("Exception in CdAppServiceImpl.getCdAppDtoList():" + e.Message, e);
                throw new Exception("Exception in CdAppServiceImpl.getCdAppDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CdAppServiceImpl.getCdAppDtoList()");
            return cdAppDtoList;
        }

        public Utility.Standard.Dto.Enterprise.CdAppDto getCdAppDto(string appId)
        {
            Applogger.debug("Entering CdAppServiceImpl.getCdAppDto()");
            Utility.Standard.Dto.Enterprise.CdAppDto cdAppDto = null;
            try
            {
                cdAppDto = _CdAppDao.getCdAppDto(appId);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdAppServiceImpl.getCdAppDto():" + e);
                throw new Exception("Exception in CdAppServiceImpl.getCdAppDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CdAppServiceImpl.getCdAppDto()");
            return cdAppDto;
        }

        /// <summary>
        /// The description is forwarded unchanged, so any matching rules belong to the DAO. The
        /// null start value is never returned on failure, because the method throws instead.
        /// </summary>
        public string getProgAreaFromDesc(string progareadesc)
        {
            Applogger.debug("Entering CdAppServiceImpl.getProgAreaFromDesc()");
            string programArea = null;
            try
            {
                programArea = _CdAppDao.getProgAreaFromDesc(progareadesc);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdAppServiceImpl.getProgAreaFromDesc():" + e);
                throw new Exception("Exception in CdAppServiceImpl.getProgAreaFromDesc():" + e.Message, e);
            }
            Applogger.debug("Exiting CdAppServiceImpl.getProgAreaFromDesc()");
            return programArea;
        }
    }

}
