using System;
using System.Collections.Generic;
using System.Web;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenServiceLayer.service;

namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// Implementation class that defines services for MV_USERROLE table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public class MvUserRoleServiceImpl : MvUserRoleService
    {
        /// <summary>
        /// The logger is per instance. Each public method logs entry and exit at debug level, and
        /// logs failures at fatal level before rethrowing.
        /// </summary>
        private AppLogger logger = new AppLogger(
        typeof(MvUserRoleServiceImpl));

        #region Get methods

        /// <summary>
        /// This method gets all the userRoles for the given user in a List.
        /// </summary>
        /// <param name="userId"> The user id whose userRoless are being obtained.</param>
        /// <returns>List of MvUserRoleDto object, which contains the userRoles for
        /// the given user.</returns>
        public List<MvUserRoleDto> getMvUserRoleDtoListByUserId(string userId)
        {

            logger.debug("Entering MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId()");
            List<MvUserRoleDto> mvUserRoleDtoList = new List<MvUserRoleDto>();

            // Any failure from the data layer is logged and rethrown as a plain Exception whose
            // message names this method. The original is kept as InnerException, so callers can
            // still reach the cause.
            try
            {
                // The DAO result replaces the initial list and is returned exactly as the data
                // layer gives it.
                mvUserRoleDtoList = GenDaoFactory.getMvUserRoleDao().getMvUserRoleDtoListByUserId(userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId():" + e.Message, e);
            }
            // The exit log is written only on success. A failed call leaves a fatal entry instead.
            logger.debug("Exiting MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId()");
            return mvUserRoleDtoList;
        }


        /// <summary>
        /// Fetches the List of users for the role
        /// </summary>
        /// <param name="roleName">roleName</param>
        /// <returns></returns>
        public List<string> getMvUsersInRole(string roleName)
        {
            // This follows the same pattern as above: entry log, one DAO call, fatal log and
            // rethrow on failure, exit log on success.
            logger.debug("Entering MvUserRoleServiceImpl.getMvUsersInRole()");
            List<string> users = new List<string>();

            try
            {
                // The role name is passed unchanged, so any matching or case rules belong to the
                // data layer.
                users = GenDaoFactory.getMvUserRoleDao().getMvUsersInRole(roleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvUsersInRole():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvUsersInRole():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getMvUsersInRole()");
            return users;
        }
        /// <summary>
        /// Fetches the List of only Active users for the role
        /// </summary>
        /// <param name="roleName">roleName</param>
        /// <returns></returns>
        public List<string> getMvActiveUsersInRole(string roleName)
        {
            logger.debug("Entering MvUserRoleServiceImpl.getMvActiveUsersInRole()");
            List<string> userList = new List<string>();

            try
            {
                // This differs from getMvUsersInRole only in the DAO method called. The
                // active-only filter lives in the data layer.
                userList = GenDaoFactory.getMvUserRoleDao().getMvActiveUsersInRole(roleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvActiveUsersInRole():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvActiveUsersInRole():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getMvActiveUsersInRole()");
            return userList;
        }

        /// <summary>
        /// Fetches the List of only Active users for the role for MultiSelect Users
        /// </summary>
        /// <param name="roleName">roleName</param>
        /// <returns></returns>
        public List<string> getMvActiveUsersInRoleForMultiSelect(string roleName)
        {
            logger.debug("Entering MvUserRoleServiceImpl.getMvActiveUsersInRoleForMultiSelect()");
            List<string> userList = new List<string>();

            try
            {
                // This uses a separate DAO query to feed a multi-select user list, and the result
                // is returned without reshaping.
                userList = GenDaoFactory.getMvUserRoleDao().getMvActiveUsersInRoleForMultiSelect(roleName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvActiveUsersInRoleForMultiSelect():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvActiveUsersInRoleForMultiSelect():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getMvActiveUsersInRoleForMultiSelect()");
            return userList;
        }




        #endregion

    }
}
