/*
 * Wraps McsIrWebProcessDocDao in a thin query layer. Each method logs entry, forwards its
 * arguments to one DAO call, logs exit and returns the DAO result unchanged, so a null or empty
 * list reaches the caller as is. Failures are logged and rethrown as a plain Exception whose
 * message has the original message appended with no separator and whose InnerException is the
 * original. Apart from the static logger, the only field is the injected DAO.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    public class McsIrWebProcessDocQueryService : IMcsIrWebProcessDocQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(McsIrWebProcessDocQueryService));

        private readonly McsIrWebProcessDocDao _mcsIrWebProcessDocDao;

        public McsIrWebProcessDocQueryService(McsIrWebProcessDocDao mcsIrWebProcessDocDao)
        {
            // The DAO is stored without a check, so a null DAO fails only at the first method
            // call.
            _mcsIrWebProcessDocDao = mcsIrWebProcessDocDao;
        }

        /// <summary>
        /// Returns whatever getUID1Seq yields. The local 0 is never returned on failure, because
        /// any exception is rethrown.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.getMaxUid()");
            int uid = 0;
            try
            {
                uid = _mcsIrWebProcessDocDao.getUID1Seq();
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.getMaxUid() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.getMaxUid() from database." + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.getMaxUid()");
            return uid;
        }

        /// <summary>
        /// The service and the DAO take the same values in different orders: docType moves to
        /// second place, and flExpMm comes before flNbr and supNbr. flExpCcyy, flExpMm, flNbr and
        /// supNbr are all short, so a misordered argument still compiles and has to be matched by
        /// hand. IsFromSubmitScreen defaults to false and is passed through unchanged.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessDocDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr, int uid1, string docType, short flExpMm, string vin, bool IsFromSubmitScreen = false)
        {
            List<McsIrWebProcessDocDto> listMcsIrWebProcessDocDto = null;
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.getMcsIrWebProcessDocDtos()");

            try
            {
                listMcsIrWebProcessDocDto = _mcsIrWebProcessDocDao.getMcsIrWebProcessDocDtos(accountNbr,
                                                                                               docType,
                                                                                               flExpCcyy,
                                                                                               flExpMm,
                                                                                               flNbr,
                                                                                               supNbr,
                                                                                               uid1, vin, IsFromSubmitScreen);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessDocDtos() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessDocDtos() from database." + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.getMcsIrWebProcessDocDtos()");
            return listMcsIrWebProcessDocDto;
        }

        /// <summary>
        /// Uses the same reordering without uid1, vin or the submit-screen flag: the DAO receives
        /// flExpMm right after flExpCcyy, and docType last.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessVehDocDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr, short flExpMm, string docType)
        {
            List<McsIrWebProcessDocDto> listMcsIrWebProcessDocDto = null;
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.getMcsIrWebProcessVehDocDtos()");

            try
            {
                listMcsIrWebProcessDocDto = _mcsIrWebProcessDocDao.getMcsIrWebProcessVehDocDtos(accountNbr,
                                                                                               flExpCcyy,
                                                                                               flExpMm,
                                                                                               flNbr,
                                                                                               supNbr, docType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessVehDocDtos() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessVehDocDtos() from database." + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.getMcsIrWebProcessVehDocDtos()");
            return listMcsIrWebProcessDocDto;
        }

        /// <summary>
        /// Fleet-level variant with no docType. Here too flExpMm goes to the DAO before flNbr and
        /// supNbr.
        /// </summary>
        public List<McsIrWebProcessDocDto> getMcsIrWebProcessFleetDocDtos(int accountNbr, short flExpCcyy, short flNbr, short supNbr, short flExpMm)
        {
            List<McsIrWebProcessDocDto> listMcsIrWebProcessDocDto = null;
            logger.debug("Entering in McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetDocDtos()");
            try
            {
                listMcsIrWebProcessDocDto = _mcsIrWebProcessDocDao.getMcsIrWebProcessFleetDocDtos(accountNbr,
                                                                                               flExpCcyy,
                                                                                               flExpMm,
                                                                                               flNbr,
                                                                                               supNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetDocDtos() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetDocDtos() from database." + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Ending of McsIrWebProcessDocServiceImpl.getMcsIrWebProcessFleetDocDtos()");
            return listMcsIrWebProcessDocDto;
        }
    }
}
