/*
 * Read-only account lookups used when merging customers, each forwarding one call to the injected
 * CustomerMergeDao. Every public method follows the same shape: a debug log on entry, a single DAO
 * call inside try, a fatal log and a rethrow on failure, then a debug log on exit and the DAO
 * result returned unchanged. Failures reach callers only as a plain Exception whose message names
 * the method and whose InnerException is the original, so a caller must inspect InnerException to
 * tell one DAO error type from another. The only shared state is the DAO and a static logger, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CustomerMergeQueryService : ICustomerMergeQueryService
    {
        /// <summary>
        /// One logger is shared by every instance because the field is static.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CustomerMergeQueryService));

        /// <summary>
        /// Set once by the constructor with no null check; a null DAO shows up as a
        /// NullReferenceException on the first call, which the catch block then wraps like any
        /// other failure.
        /// </summary>
        private readonly CustomerMergeDao _CustomerMergeDao;

        public CustomerMergeQueryService(CustomerMergeDao customerMergeDao)
        {
            _CustomerMergeDao = customerMergeDao;
        }

        /// <summary>
        /// Returns the DAO's answer for the given can as it stands; no caching, so each call goes
        /// to the DAO.
        /// </summary>
        public bool checkIfClientExists(int can)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.checkIfClientExists()");

            // The initial false is never returned on its own: either the DAO result overwrites it
            // or the catch block throws.
            bool status = false;
            try
            {
                status = _CustomerMergeDao.checkClientDetails(can);
            }
            catch (Exception ex)
            {
                // String concatenation calls ex.ToString(), so the fatal log records the exception
                // type and stack trace, not just the message.
                Applogger.fatal("Exception in CustomerMergeServiceImpl.checkIfClientExists():" + ex);
                // For example, a DAO message "timeout" becomes "Exception in
                // CustomerMergeServiceImpl.checkIfClientExists():timeout", with the original
                // exception kept as InnerException so its stack trace survives.
                throw new Exception("Exception in CustomerMergeServiceImpl.checkIfClientExists():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CustomerMergeServiceImpl.checkIfClientExists()");
            return status;
        }
        /// <summary>
        /// Same pattern as checkIfClientExists, delegating to checkIrpClientDto with accountNo.
        /// </summary>
        public bool checkIfIrpClientExists(int accountNo)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.checkIfIrpClientExists()");

            bool status = false;
            try
            {
                status = _CustomerMergeDao.checkIrpClientDto(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.checkIfIrpClientExists():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.checkIfIrpClientExists():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CustomerMergeServiceImpl.checkIfIrpClientExists()");
            return status;
        }
        /// <summary>
        /// Same pattern, delegating to checkIftaClientDto.
        /// </summary>
        public bool checkIfIftaClientExists(int accountNo)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.checkIfIftaClientExists()");

            bool status = false;
            try
            {
                status = _CustomerMergeDao.checkIftaClientDto(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.checkIfIftaClientExists():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.checkIfIftaClientExists():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CustomerMergeServiceImpl.checkIfIftaClientExists()");
            return status;
        }
        /// <summary>
        /// Same pattern, delegating to checkAccountDtoFTAX.
        /// </summary>
        public bool checkIfFtaxClientExists(int accountNo)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.checkIfFtaxClientExists()");

            bool status = false;
            try
            {
                status = _CustomerMergeDao.checkAccountDtoFTAX(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.checkIfFtaxClientExists():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.checkIfFtaxClientExists():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CustomerMergeServiceImpl.checkIfFtaxClientExists()");
            return status;
        }
        /// <summary>
        /// Same pattern, delegating to checkAccountDtoPermits.
        /// </summary>
        public bool checkIfPermitClientExists(int accountNo)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.checkIfPermitClientExists()");

            bool status = false;
            try
            {
                status = _CustomerMergeDao.checkAccountDtoPermits(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.checkIfPermitClientExists():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.checkIfPermitClientExists():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CustomerMergeServiceImpl.checkIfPermitClientExists()");
            return status;
        }
        /// <summary>
        /// licenseTypes is passed through unchanged, so how a null or empty array is handled
        /// depends entirely on the DAO.
        /// </summary>
        public bool checkIfBondExistsForAccount(int acountNO, string[] licenseTypes)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.checkIfBondExistsForAccount()");

            bool status = false;
            try
            {
                status = _CustomerMergeDao.checkIfBondExistsForAccount(acountNO, licenseTypes);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.checkIfBondExistsForAccount():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.checkIfBondExistsForAccount():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CustomerMergeServiceImpl.checkIfBondExistsForAccount()");
            return status;
        }
        public ODAccountDto getPermitAccountDtoForCan(int accountNo)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.getPermitAccountDtoForCan()");

            // This new instance is only a placeholder: it is replaced by whatever the DAO returns,
            // so a null from the DAO reaches the caller as null, not as an empty DTO.
            ODAccountDto odAccountDto = new ODAccountDto();
            try
            {
                odAccountDto = _CustomerMergeDao.getPermitAccountDtoForCan(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.getPermitAccountDtoForCan():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.getPermitAccountDtoForCan():" + ex.Message, ex);
            }

            Applogger.debug("Exiting CustomerMergeServiceImpl.getPermitAccountDtoForCan()");
            return odAccountDto;

        }
        public IfClientDto getIftaAccountDtoForCan(int can)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.getIftaAccountDtoForCan()");

            // As in getPermitAccountDtoForCan, the empty DTO is discarded on success and never
            // returned on failure.
            IfClientDto ifClientDto = new IfClientDto();
            try
            {
                ifClientDto = _CustomerMergeDao.getIftaAccountDtoForCan(can);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.getIftaAccountDtoForCan():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.getIftaAccountDtoForCan():" + ex.Message, ex);
            }

            Applogger.debug("Exiting CustomerMergeServiceImpl.getIftaAccountDtoForCan()");
            return ifClientDto;

        }
        public Utility.Standard.Dto.FTAX.FtClientDto getFtxaAccountDtoForCan(int can)
        {
            Applogger.debug("Entering ActivityLogServiceImpl.getFtxaAccountDtoForCan()");

            // The empty FtClientDto is overwritten by the DAO result or abandoned when the catch
            // block throws.
            Utility.Standard.Dto.FTAX.FtClientDto ftClientDto = new Utility.Standard.Dto.FTAX.FtClientDto();
            try
            {
                ftClientDto = _CustomerMergeDao.getFTAXAccountDtoForCan(can);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.getFtxaAccountDtoForCan():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.getFtxaAccountDtoForCan():" + ex.Message, ex);
            }

            Applogger.debug("Exiting CustomerMergeServiceImpl.getFtxaAccountDtoForCan()");
            return ftClientDto;

        }

        /// <summary>
        /// Both can and appType are passed to the DAO as given; no trimming or validation happens
        /// here.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can,string appType)
        {
            Applogger.debug("Entering CustomerMergeServiceImpl.getMvCustCrEscrowDtosByCanAppType()");

            // The empty list is not a guaranteed fallback: if the DAO returns null, null is
            // returned, so callers should not assume a non-null list.
            List<MvCustCrEscrowDto> list = new List<MvCustCrEscrowDto>();
            try
            {
                list = _CustomerMergeDao.getMvCustCrEscrowDtosByCanAppType(can,appType);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CustomerMergeServiceImpl.getMvCustCrEscrowDtosByCanAppType():" + ex);
                throw new Exception("Exception in CustomerMergeServiceImpl.getMvCustCrEscrowDtosByCanAppType():" + ex.Message, ex);
            }

            Applogger.debug("Exiting CustomerMergeServiceImpl.getMvCustCrEscrowDtosByCanAppType()");
            return list;

        }

    }
}
