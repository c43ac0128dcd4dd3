/*
 * A read-only service for roles. It looks roles up by baseJuris, by inquiry filters, by name, by
 * id or as a full list, and loads a role's widgets, functions and report tabs. Each method logs
 * entry and exit, makes one call to one of four DAOs with its arguments unchanged, and returns the
 * result as is. Any failure is logged with the full exception and rethrown as a plain Exception
 * that wraps the original. No method calls another, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvRoleQueryService : IMvRoleQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(MvRoleQueryService));

        /// <summary>
        /// Backs the role lookups: roles in app, the inquiry list, by name, by id and the full
        /// list.
        /// </summary>
        private readonly MvRoleDao _MvRoleDao;
        /// <summary>
        /// Used only for the report tabs of the roles and functions report.
        /// </summary>
        private readonly MvRoleTabDao _MvRoleTabDao;
        private readonly MvRoleFunctionDao _MvRoleFunctionDao;
        private readonly MvRoleWidgetDao _MvRoleWidgetDao;

        /// <summary>
        /// Each DAO is stored as given, with no null check, so a missing one fails only when a
        /// method that uses it runs.
        /// </summary>
        public MvRoleQueryService(
            MvRoleDao mvRoleDao,
            MvRoleTabDao mvRoleTabDao,
            MvRoleFunctionDao mvRoleFunctionDao,
            MvRoleWidgetDao mvRoleWidgetDao)
        {
            _MvRoleDao = mvRoleDao;
            _MvRoleTabDao = mvRoleTabDao;
            _MvRoleFunctionDao = mvRoleFunctionDao;
            _MvRoleWidgetDao = mvRoleWidgetDao;
        }

        public List<string> getRolesinApp(string baseJuris)
        {
            logger.debug("Entering MvRoleServiceImpl.getRolesinApp()");

            // Replaced by the DAO's list on success; on failure the method throws, so callers
            // never receive this empty list.
            List<string> list = new List<string>();

            try
            {
                list = _MvRoleDao.getRolesinApp(baseJuris);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getRolesinApp():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getRolesinApp():" + ex.Message, ex);
            }

            logger.debug("Exiting MvRoleServiceImpl.getRolesinApp()");

            return list;
        }

        /// <summary>
        /// Both filters go to the DAO unchanged, so the DAO decides how empty or null filters
        /// match.
        /// </summary>
        public List<MvRoleDto> getMvRoleDtoListForInquiry(string roleName, string roleDesc)
        {
            logger.debug("Entering MvRoleServiceImpl.getMvRoleDtoListForInquiry()");

            List<MvRoleDto> list = new List<MvRoleDto>();

            try
            {
                list = _MvRoleDao.getMvRoleDtoListForInquiry(roleName, roleDesc);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleDtoListForInquiry():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleDtoListForInquiry():" + ex.Message, ex);
            }

            logger.debug("Exiting MvRoleServiceImpl.getMvRoleDtoListForInquiry()");

            return list;
        }

        /// <summary>
        /// Returns null if the DAO returns null, so callers must check before use.
        /// </summary>
        public MvRoleDto getMvRoleDtoByName(string roleName)
        {
            logger.debug("Entering MvRoleServiceImpl.getMvRoleDtoByName()");
            MvRoleDto mvRoleDto = null;

            try
            {
                mvRoleDto = _MvRoleDao.getMvRoleDtoByName(roleName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleDtoByName():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleDtoByName():" + ex.Message, ex);
            }


            logger.debug("Exiting MvRoleServiceImpl.getMvRoleDtoByName()");
            return mvRoleDto;

        }

        /// <summary>
        /// The same lookup as getMvRoleDtoByName, but keyed by the numeric id.
        /// </summary>
        public MvRoleDto getMvRoleDto(int roleId)
        {
            logger.debug("Entering MvRoleServiceImpl.getMvRoleDto()");
            MvRoleDto mvRoleDto = null;

            try
            {
                mvRoleDto = _MvRoleDao.getMvRoleDto(roleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleDto():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleDto():" + ex.Message, ex);
            }


            logger.debug("Exiting MvRoleServiceImpl.getMvRoleDto()");
            return mvRoleDto;

        }

        /// <summary>
        /// Widgets and functions come from separate DAOs, so the two lists for one role are read in
        /// independent calls.
        /// </summary>
        public List<MvRoleWidgetDto> getMvRoleWidgetDtoList(int roleId)
        {
            logger.debug("Entering MvRoleServiceImpl.getMvRoleWidgetDtoList()");
            List<MvRoleWidgetDto> mvRoleWidgetDtos = null;

            try
            {
                mvRoleWidgetDtos = _MvRoleWidgetDao.getMvRoleWidgetDtoList(roleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleWidgetDtoList():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleWidgetDtoList():" + ex.Message, ex);
            }

            logger.debug("Exiting MvRoleServiceImpl.getMvRoleWidgetDtoList()");
            return mvRoleWidgetDtos;
        }

        public List<MvRoleFunctionDto> getMvRoleFunctionDtoList(int roleId)
        {
            logger.debug("Entering MvRoleServiceImpl.getMvRoleFunctionDtoList()");
            List<MvRoleFunctionDto> mvRoleFunctionDtos = null;

            try
            {
                mvRoleFunctionDtos = _MvRoleFunctionDao.getMvRoleFunctionDtoList(roleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleFunctionDtoList():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleFunctionDtoList():" + ex.Message, ex);
            }

            logger.debug("Exiting MvRoleServiceImpl.getMvRoleFunctionDtoList()");
            return mvRoleFunctionDtos;
        }

        /// <summary>
        /// Takes no filter, so the result is whatever the DAO returns for all roles.
        /// </summary>
        public List<MvRoleDto> getMvRoleDtoList()
        {
            logger.debug("Entering MvRoleServiceImpl.getMvRoleDtoList()");
            List<MvRoleDto> mvRoleDtos = null;

            try
            {
                mvRoleDtos = _MvRoleDao.getMvRoleDtoList();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleDtoList():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleDtoList():" + ex.Message, ex);
            }

            logger.debug("Exiting MvRoleServiceImpl.getMvRoleDtoList()");
            return mvRoleDtos;
        }

        /// <summary>
        /// Unlike the other role lookups, the role id arrives as a string and goes to MvRoleTabDao
        /// without parsing, so a non-numeric value is not caught here.
        /// </summary>
        public List<CdRoleTabVo> getRoleTabsForRolesFunctionsReport(string roleId)
        {
            logger.debug("Entering MvRoleServiceImpl.getRoleTabsForRolesFunctionsReport()");
            List<CdRoleTabVo> cdRoleTabVos = null;

            try
            {
                cdRoleTabVos = _MvRoleTabDao.getRoleTabsForRolesFunctionsReport(roleId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvRoleServiceImpl.getRoleTabsForRolesFunctionsReport():" + ex);
                throw new Exception("Exception in MvRoleServiceImpl.getRoleTabsForRolesFunctionsReport():" + ex.Message, ex);
            }

            logger.debug("Exiting MvRoleServiceImpl.getRoleTabsForRolesFunctionsReport()");
            return cdRoleTabVos;
        }
    }
}
