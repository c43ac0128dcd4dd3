/*
 * Provides a service layer over permit contact records: insert, update, delete by account number
 * and contact id, single reads by that pair or by contact id alone, and a list read by account
 * number and account id. Each method gets the contacts DAO from odowDaoFactory at call time, makes
 * one DAO call, and returns its result unchanged. Only DbException is caught. It is logged at
 * fatal level with either the DTO's contents or the key values and is thrown again as a
 * DaoException that wraps the original. Other exception types pass to the caller unwrapped.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Holds no DAO field; each method asks the factory for the DAO on every call, so no DAO state
    /// is kept between calls on this service.
    /// </summary>
    public class McsPermitContactsServiceImpl : McsPermitContactsService
    {
        /// <summary>
        /// Static logger shared by every instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitContactsServiceImpl));

        #region Methods

        /// <summary>
        ///     Insert MCS Permit Contacts
        /// </summary>
        /// <param name="mcsPermitContactsDto">MCS Permit Contacts dto</param>
        public void insertMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto)
        {
            logger.debug("Entering in McsPermitContactsServiceImpl.insertMcsPermitContactsDto()");
            try {
                // The DAO is fetched fresh for this call rather than cached; any exception thrown
                // by the factory lookup is caught only if it is a DbException.
                odowDaoFactory.getMcsPermitContactsDao().insertMcsPermitContactsDto(mcsPermitContactsDto);
            } catch (DbException exp) {
                // StringUtil.InvokeMethods renders the DTO's contents into the log, so the record
                // that failed to insert appears inside -Data[...].
                logger.fatal("Exception in fetching McsPermitContactsServiceImpl.insertMcsPermitContactsDto() -Data["
                    + StringUtil.InvokeMethods(mcsPermitContactsDto) + "]" + exp.Message, exp);
                // The result is a DaoException with only the outer message appended; the original
                // DbException is kept as the inner exception.
                throw new DaoException("Exception while McsPermitContactsServiceImpl.insertMcsPermitContactsDto() from database."
                    + exp.Message, exp);
            }
            logger.debug("Ending McsPermitContactsServiceImpl.getMcsPermitAddrDtosByAccountNbr()");
        }

        public McsPermitContactsDto getMcsPermitContactsDto(int accountNbr, int contactUid)
        {
            logger.debug("Entering in McsPermitContactsServiceImpl.getMcsPermitContactsDto()");
            // The new instance is discarded on success, replaced by the DAO result, and on failure
            // the method throws, so the caller receives exactly what the DAO returned.
            McsPermitContactsDto mcsPermitContactsDto = new McsPermitContactsDto();
            // Built before the try so the catch can log the key; this means the dictionary is
            // allocated on every call, even when nothing fails.
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("AccountNbr", accountNbr);
            parameters.Add("ContactUid", contactUid);
            try {
                mcsPermitContactsDto = odowDaoFactory.getMcsPermitContactsDao().getMcsPermitContactsDto(accountNbr, contactUid);
            } catch (DbException exp) {
                logger.fatal("Exception in fetching McsPermitContactsServiceImpl.getMcsPermitContactsDto() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new DaoException("Exception while McsPermitContactsServiceImpl.getMcsPermitContactsDto() from database."
                    + exp.Message, exp);
            }
            logger.debug("Ending McsPermitContactsServiceImpl.getMcsPermitContactsDto()");
            return mcsPermitContactsDto;
        }

        public void updateMcsPermitContactsDto(McsPermitContactsDto mcsPermitContactsDto)
        {
            logger.debug("Entering in McsPermitContactsServiceImpl.updateMcsPermitContactsDto()");
            try {
                odowDaoFactory.getMcsPermitContactsDao().updateMcsPermitContactsDto(mcsPermitContactsDto);
            } catch (DbException exp) {
                // As in insert, the whole DTO is rendered into the log, so the values of the
                // failed update are recorded.
                logger.fatal("Exception in fetching McsPermitContactsServiceImpl.updateMcsPermitContactsDto() -Data["
                    + StringUtil.InvokeMethods(mcsPermitContactsDto) + "]" + exp.Message, exp);
                throw new DaoException("Exception while McsPermitContactsServiceImpl.updateMcsPermitContactsDto() from database."
                    + exp.Message, exp);
            }
            logger.debug("Ending McsPermitContactsServiceImpl.updateMcsPermitContactsDto()");
        }

        public void deleteMcsPermitContactsDto(int accountNbr, int contactUid)
        {
            logger.debug("Entering in McsPermitContactsServiceImpl.deleteMcsPermitContactsDto()");
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("AccountNbr", accountNbr);
            parameters.Add("ContactUid", contactUid);
            try {
                // Deletes by the same account number and contact id pair that
                // getMcsPermitContactsDto reads by.
                odowDaoFactory.getMcsPermitContactsDao().deleteMcsPermitContactsDto(accountNbr, contactUid);
            } catch (DbException exp) {
                logger.fatal("Exception in fetching McsPermitContactsServiceImpl.deleteMcsPermitContactsDto() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new DaoException("Exception while McsPermitContactsServiceImpl.deleteMcsPermitContactsDto() from database."
                    + exp.Message, exp);
            }
            logger.debug("Ending McsPermitContactsServiceImpl.deleteMcsPermitContactsDto()");
        }

        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int accountNbr, int accountUid)
        {
            logger.debug("Entering in McsPermitContactsServiceImpl.getMcsPermitContactsDtoByAccountUid()");
            // The empty list is replaced by the DAO's list, so callers get the DAO's list object,
            // not this one.
            List<McsPermitContactsDto> mcsPermitContactsDtoList = new List<McsPermitContactsDto>();
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("AccountNbr", accountNbr);
            parameters.Add("AccountUid", accountUid);
            try {
                mcsPermitContactsDtoList = odowDaoFactory.getMcsPermitContactsDao().getMcsPermitContactsDtoByAccountUid(accountNbr, accountUid);
            } catch (DbException exp) {
                logger.fatal("Exception in fetching McsPermitContactsServiceImpl.getMcsPermitContactsDtoByAccountUid() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new DaoException("Exception while McsPermitContactsServiceImpl.getMcsPermitContactsDtoByAccountUid() from database."
                    + exp.Message, exp);
            }
            logger.debug("Ending McsPermitContactsServiceImpl.getMcsPermitContactsDtoByAccountUid()");
            return mcsPermitContactsDtoList;
        }

        public McsPermitContactsDto getMcsPermitContactsDtoByContactUid(int contactUid)
        {
            logger.debug("Entering in McsPermitContactsServiceImpl.getMcsPermitContactsDtoByContactUid()");
            McsPermitContactsDto mcsPermitContactsDto = new McsPermitContactsDto();
            Dictionary<string, Object> parameters = new Dictionary<string, object>();
            parameters.Add("ContactUid", contactUid);
            try {
                // Unlike getMcsPermitContactsDto, this lookup takes no account number, so the
                // contact id alone selects the record.
                mcsPermitContactsDto = odowDaoFactory.getMcsPermitContactsDao().getMcsPermitContactsDtoByContactUid(contactUid);
            } catch (DbException exp) {
                logger.fatal("Exception in fetching McsPermitContactsServiceImpl.getMcsPermitContactsDtoByContactUid() -Data["
                    + StringUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new DaoException("Exception while McsPermitContactsServiceImpl.getMcsPermitContactsDtoByContactUid() from database."
                    + exp.Message, exp);
            }
            logger.debug("Ending McsPermitContactsServiceImpl.getMcsPermitContactsDtoByContactUid()");
            return mcsPermitContactsDto;
        }

        #endregion Methods
    }
}
