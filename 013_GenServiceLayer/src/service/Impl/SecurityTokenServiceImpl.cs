/*
 * Wraps the security token DAO to insert token records and to produce token strings. Each call is
 * logged on entry and exit, and any DAO failure is logged as fatal and rethrown as a new Exception
 * that carries the original as its inner exception, with its message appended.
 */
using System;
using System.Linq;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.vo;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public class SecurityTokenServiceImpl : SecurityTokenService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(SecurityTokenServiceImpl));

        SecurityTokenDao securityTokenDao;
        public SecurityTokenServiceImpl()
        {
            securityTokenDao = GenDaoFactory.getSecurityTokenDao();
        }
        public void insertSecurityTokenDto(SecurityTokenDto securityTokenDto)
        {

            logger.debug("Entering SecurityTokenServiceImpl.insertSecurityTokenDto()");

            try
            {
                GenDaoFactory.getSecurityTokenDao().insertSecurityTokenDto(securityTokenDto);

            }
            catch (Exception ex)
            {
                //logging exceptions
                logger.fatal("Exception in SecurityTokenServiceImpl.insertSecurityTokenDto()" + ex.Message, ex);
                // The new message is the method name followed directly by the inner message, with
                // no separator between them.
                throw new Exception("Exception in SecurityTokenServiceImpl.insertSecurityTokenDto()" + ex.Message, ex);
            }

            logger.debug("Exiting from SecurityTokenServiceImpl.insertSecurityTokenDto()");
        }

        /// <summary>
        ///  This method generates a random token which will be used as a PSN
        /// </summary>
        /// <returns></returns>
        public string generateToken()
        {
            logger.debug("Entering SecurityTokenServiceImpl.generateToken()");
            // Starts empty, but it is returned only after the DAO call succeeds; on failure the
            // method throws instead.
            string tokenNbr = "";

            try
            {
                // The token string comes entirely from the DAO; this method adds no formatting or
                // validation.
                tokenNbr = GenDaoFactory.getSecurityTokenDao().generateToken();

            }
            catch (Exception ex)
            {
                //logging exceptions
                logger.fatal("Exception in SecurityTokenServiceImpl.generateToken()" + ex.Message, ex);
                throw new Exception("Exception in SecurityTokenServiceImpl.generateToken()" + ex.Message, ex);
            }

            logger.debug("Exiting from SecurityTokenServiceImpl.generateToken()");
            return tokenNbr;
        }

    }
}
