/*
 * Reads role data through the role DAO, which is obtained from GenDaoFactory on each call.
 * getRolesinApp returns a list of strings for a base jurisdiction, and getMvRoleDtoListForInquiry
 * finds roles by name and description. Both log entry and exit at debug level and wrap failures in
 * an Exception that carries the original.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;


namespace GenServiceLayer.service.Impl
{
    public class MvRoleServiceImpl : MvRoleService
    {

        private AppLogger logger = new AppLogger(typeof(MvRoleServiceImpl));
        /// <summary>
        /// Taken from UtilSettings when the service is constructed, so it holds the session of that
        /// moment, not of each later call.
        /// </summary>
        private SessionContext context = UtilSettings.SessionContext;


        public List<string> getRolesinApp(string baseJuris)
        {

            logger.debug("Entering MvRoleServiceImpl.getRolesinApp()");

            List<string> cdLocationList = new List<string>();

            try
            {

                // The DAO's list replaces the empty one, so the caller receives exactly what the
                // DAO returns.
                cdLocationList = GenDaoFactory.getMvRoleDao().getRolesinApp(baseJuris);
                
            }

            catch (Exception e)
            {

                logger.fatal("Exception in MvRoleServiceImpl.getRolesinApp():" + e);

                throw new Exception("Exception in MvRoleServiceImpl.getRolesinApp():" + e.Message, e);

            }

            logger.debug("Exiting MvRoleServiceImpl.getRolesinApp()");

            return cdLocationList;

        }


        public List<MvRoleDto> getMvRoleDtoListForInquiry(string roleName, string roleDesc)
        {

            logger.debug("Entering MvRoleServiceImpl.getMvRoleDtoListForInquiry()");

            List<MvRoleDto> mvRoleDtoList = new List<MvRoleDto>();

            try
            {

                // Both filters go to the DAO as given; this layer does not trim them or treat
                // blanks specially.
                mvRoleDtoList = GenDaoFactory.getMvRoleDao().getMvRoleDtoListForInquiry(roleName, roleDesc);

            }

            catch (Exception e)
            {

                logger.fatal("Exception in MvRoleServiceImpl.getMvRoleDtoListForInquiry():" + e);

                throw new Exception("Exception in MvRoleServiceImpl.getMvRoleDtoListForInquiry():" + e.Message, e);

            }

            logger.debug("Exiting MvRoleServiceImpl.getMvRoleDtoListForInquiry()");

            return mvRoleDtoList;

        }


    }
}
