/*
 * Serves permit address records by handing each lookup to the address DAO from odowDaoFactory, and
 * copies enterprise client addresses into the same DTO. Each DAO-backed method follows one
 * pattern: log entry, build a parameter dictionary used only for error logging, call the DAO
 * inside a try block, and return the DAO's result. On any exception the method writes a fatal log
 * entry with those parameters and rethrows the error wrapped in a BusinessException that keeps the
 * original as its inner exception. The class holds no state besides its static logger, so its
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;

using GenServiceLayer.service;
using PermitDataLayer.Dao;
using GenUtil;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using PermitServiceLayer.Util;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// This class is implementation of service methods.
    /// </summary>
    public class McsPermitAddrServiceImpl:McsPermitAddrService
    {
        /// <summary>
        /// Static, so a single logger is shared by every instance of this class.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(McsPermitAddrServiceImpl));

        /// <summary>
        /// This method fetches list of McsPermitAddrDto based on the accountNbr.
        /// </summary>
        /// <returns>list of McsPermitAddrDto objects.</returns>
        public List<McsPermitAddrDto> getMcsPermitAddrDtosByAccountNbr(int accountNbr)
        {
            logger.debug("Entering in McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr()");
            // The dictionary is never passed to the DAO; it exists only so the catch block can
            // show the account number in the fatal log entry.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(McsPermitAddrFeildNames.AccountNbr, accountNbr);
            // This empty list is replaced by whatever the DAO returns, so callers get the DAO's
            // list, or null if the DAO returns null, rather than this placeholder.
            List<McsPermitAddrDto> mcsPermitAddrDtos = new List<McsPermitAddrDto>();
            try
            {
                mcsPermitAddrDtos = odowDaoFactory.getMcsPermitAddrDao().getMcsPermitAddrDtosByAccountNbr(accountNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr() -Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                // Callers see a BusinessException, while the DAO's exception and its stack trace
                // stay reachable through InnerException.
                throw new BusinessException("Exception while McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr() from database." + e.Message, e);
            }
            logger.debug("Ending McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr()");
            return mcsPermitAddrDtos;
        }

        /// <summary>
        /// This method fetches permit address objects based on the accountNbr and histUid
        /// </summary>
        /// <returns>list of McsPermitAddrDto objects.</returns>
        public List<McsPermitAddrDto> getAddressDetail(int accountNbr, int histUid)
        {
            logger.debug("Entering in McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(McsPermitAddrFeildNames.AccountNbr, accountNbr);
            data.Add(McsPermitAddrFeildNames.HistoryUid, histUid);
            // Each of these placeholder objects is overwritten by a DAO result below, so their
            // initial values are never used.
            McsPermitAddrDto perAddrDto = new McsPermitAddrDto();
            McsPermitAddrDto mOneAddrDto = new McsPermitAddrDto();
            McsPermitAddrDto mTwoAddrDto = new McsPermitAddrDto();
            McsPermitAddrDto mThreeAddrDto = new McsPermitAddrDto();
            List<McsPermitAddrDto> mcsPermitAddrDtos = new List<McsPermitAddrDto>();
            try
            {
                // The method runs four separate DAO queries, one per address type code: P first,
                // then M1, M2 and M3. The list keeps this call order, and a type with no row
                // (null) is skipped, so the result holds zero to four entries. For example, if
                // only P and M2 exist, the list is [P, M2].
                perAddrDto= odowDaoFactory.getMcsPermitAddrDao().getAddressDetail(accountNbr, histUid,"P");
                if(perAddrDto != null)
                mcsPermitAddrDtos.Add(perAddrDto);
                mOneAddrDto= odowDaoFactory.getMcsPermitAddrDao().getAddressDetail(accountNbr, histUid,"M1");
                if (mOneAddrDto != null)
                    mcsPermitAddrDtos.Add(mOneAddrDto);
                mTwoAddrDto = odowDaoFactory.getMcsPermitAddrDao().getAddressDetail(accountNbr, histUid,"M2");
                if (mTwoAddrDto != null)
                    mcsPermitAddrDtos.Add(mTwoAddrDto);
                mThreeAddrDto = odowDaoFactory.getMcsPermitAddrDao().getAddressDetail(accountNbr, histUid, "M3");
                if (mThreeAddrDto != null)
                    mcsPermitAddrDtos.Add(mThreeAddrDto);
            }
            catch (Exception e)
            {
                // A failure in any of the four queries discards the addresses already fetched, and
                // the caller gets only the exception.
                logger.fatal("Exception in fetching McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr() -Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr() from database." + e.Message, e);
            }
            logger.debug("Ending McsPermitAddrServiceImpl.getMcsPermitAddrDtosByAccountNbr()");
            return mcsPermitAddrDtos;
        }
        /// <summary>
        /// This method fetching McsPermitAddrDto based on the Unique id.
        /// </summary>
        /// <returns>Object of McsPermitAddrDto.</returns>
        public McsPermitAddrDto getMcsPermitAddrDtoByUid(int Uid)
        {
            logger.debug("Entering in McsPermitAddrServiceImpl.getMcsPermitAddrDtoByUid()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(McsPermitAddrFeildNames.Uid, Uid);
            // This is overwritten by the DAO result, so when no row matches, the caller gets
            // whatever the DAO returns in that case, not this empty DTO.
            McsPermitAddrDto mcsPermitAddrDto = new McsPermitAddrDto();
            try
            {
                mcsPermitAddrDto= odowDaoFactory.getMcsPermitAddrDao().getMcsPermitAddrDtoByUid(Uid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsPermitAddrServiceImpl.getMcsPermitAddrDtoByUid() -Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new BusinessException("Exception while McsPermitAddrServiceImpl.getMcsPermitAddrDtoByUid() from database." + e.Message, e);
            }
            logger.debug("Ending McsPermitAddrServiceImpl.getMcsPermitAddrDtoByUid()");
            return mcsPermitAddrDto;
        }
        /// <summary>
        /// Method to convert EntClientAddressDto to McsPermitAddrDto
        /// </summary>
        public McsPermitAddrDto convertToMcsPermitAddrDto(EntClientAddressDto entClientAddressDto)
        {
            logger.debug("Entering in McsPermitAddrServiceImpl.convertToMcsPermitAddrDto()");
            // Only six fields are copied: both address lines, city, jurisdiction, zip and country.
            // Every other property keeps the default of a new McsPermitAddrDto, so account number,
            // uid and type are left unset.
            McsPermitAddrDto mcsPermitAddrDto = new McsPermitAddrDto();
            // No database is touched here. The try block catches cases such as the
            // NullReferenceException raised when entClientAddressDto is null, and rethrows it as a
            // BusinessException just as the DAO-backed methods do.
            try
            {
                mcsPermitAddrDto.AddrLine1 = entClientAddressDto.addrlineOne;
                mcsPermitAddrDto.AddrLine2 = entClientAddressDto.addrlineTwo;
                mcsPermitAddrDto.City = entClientAddressDto.city;
                mcsPermitAddrDto.Jur = entClientAddressDto.juris;
                mcsPermitAddrDto.Zip = entClientAddressDto.zip;
                mcsPermitAddrDto.Country = entClientAddressDto.country;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsPermitAddrServiceImpl.convertToMcsPermitAddrDto()" + e.Message, e);
                throw new BusinessException("Exception while McsPermitAddrServiceImpl.convertToMcsPermitAddrDto() from database." + e.Message, e);
            }
            logger.debug("Ending McsPermitAddrServiceImpl.convertToMcsPermitAddrDto()");
            return mcsPermitAddrDto;
        }



    }
}
