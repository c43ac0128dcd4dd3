/*
 * Passes service-fee-type and TVR code records straight to their data access objects for insert,
 * update and delete, and forwards admin-fee updates for service fees. It stamps no audit fields
 * and opens no transactions. Each method wraps a single DAO call in entry and exit debug logs and
 * a catch that logs at fatal level and rethrows a new Exception with the original as inner. Update
 * methods skip a null DTO without any error, while insert and delete methods pass it on or
 * dereference it unchecked.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CodeTableCommandService : ICodeTableCommandService
    {
        /// <summary>
        /// A static list of code table identifiers, mostly literal strings plus one taken from
        /// CdTableNames.OVERRIDE_REASON_CD. Entries keep their exact spelling and case, such as
        /// "Escrow" and "YES&amp;NO".
        /// </summary>
        private static string[] tablesForCache =
        {
            "ACCSTS","ACSLVL","AUDBATCH",
            "BATCSTAT","BDYSTYL","BDYTYPE",
            "BLDOCTYP","CARRTYP","CMVFLTTYPE",
            "COLOUR","COMMCLS","DELPLST",
            "DELRSNS","DELTYPE","DOCSTAT","ENTBATCH",
            "ENTCLSTS","ENTMDULE","Escrow","ESCSTAT",
            "FLTAPTYP","FLTSTS","FLTTYPE",
            "FLTTYPEI","FUELTYPE","IACCSTS",
            "INETCD","IRPTTYPE","LEDREP","VEHMAKE",
            "MAXGWT",CdTableNames.OVERRIDE_REASON_CD,"REGTYP",
            "RESNCODE","RFNDSTS","RFNDTYPE","SALESTAX",
            "SUPPSTS","SUPPTYPE","YES&NO",
            "IFBATDEMOP","IFTABATCH","IFBATACCOP",
            "RESREASON","LANGPREF"
        };

        private static AppLogger Applogger = new AppLogger(typeof(CodeTableCommandService));
        private readonly CodeTableDao _CodeTableDao;
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        private readonly CdTVRCodeDao _CdTVRCodeDao;

        public CodeTableCommandService(CodeTableDao codeTableDao,CdSrvcFeeTypeDao cdSrvcFeeTypeDao, CdTVRCodeDao cdTVRCodeDao)
        {
            _CodeTableDao = codeTableDao;
            _CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _CdTVRCodeDao = cdTVRCodeDao;
        }

        public void insertCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto)
        {
            Applogger.debug($"Entering CodeTableServiceImpl.insertCdSrvcFeeTypeDto()");
            try
            {
                // No null check is made here, so a null DTO is handed to the DAO as is.
                _CdSrvcFeeTypeDao.insertCdSrvcFeeTypeDto(cdSrvcFeeTypeDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CodeTableServiceImpl.insertCdSrvcFeeTypeDto():" + exception);
                throw new Exception($"Exception in CodeTableServiceImpl.insertCdSrvcFeeTypeDto():" + exception.Message, exception);
            }
            Applogger.debug($"Exiting CodeTableServiceImpl.insertCdSrvcFeeTypeDto()");
        }

        public void updateCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto)
        {
            Applogger.debug($"Entering in CodeTableServiceImpl.updateCdSrvcFeeTypeDto()");
            try
            {
                // A null DTO makes the method return quietly after writing the exit log, with no
                // exception and no database call.
                if (cdSrvcFeeTypeDto != null)
                {
                    _CdSrvcFeeTypeDao.updateCdSrvcFeeTypeDto(cdSrvcFeeTypeDto);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal($"Exception while Fetching CodeTableServiceImpl.updateCdSrvcFeeTypeDto() from database.", e);
                throw new Exception($"Exception while Fetching CodeTableServiceImpl.updateCdSrvcFeeTypeDto() from database." + e.Message, e);
            }
            Applogger.debug($"Ending of CodeTableServiceImpl.updateCdSrvcFeeTypeDto()");
        }


        public void deleteCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto)
        {
            Applogger.debug($"Entering in CodeTableServiceImpl.deleteCdSrvcFeeTypeDto()");
            try
            {
                // The row is identified by fee type and effective date together; the other DTO
                // fields are ignored. A null DTO throws NullReferenceException at this line, and
                // the catch below wraps it.
                _CdSrvcFeeTypeDao.deleteCdSrvcFeeTypeDto(cdSrvcFeeTypeDto.SrvcFeeType, cdSrvcFeeTypeDto.SrvcFeeTypeEffDt);
            }
            catch (Exception e)
            {
                Applogger.fatal($"Exception while deleting CodeTableServiceImpl.deleteCdSrvcFeeTypeDto() from database.", e);
                throw new Exception($"Exception while deleting CodeTableServiceImpl.deleteCdSrvcFeeTypeDto() from database." + e.Message, e);
            }
            Applogger.debug($"Ending of CodeTableServiceImpl.deleteCdSrvcFeeTypeDto()");
        }

        public void updateAdminFeesForServiceFeebySrviceExpDate(CdSrvcFeeTypeDto cdSrvcFeeTypeDto, DateTime SrvcExpDt)
        {
            Applogger.debug($"Entering in CodeTableServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate()");
            try
            {
                // The expiry date is passed alongside the DTO rather than taken from it, so the
                // caller decides which expiry date the update uses.
                _CdSrvcFeeTypeDao.updateAdminFeesForServiceFeebySrviceExpDate(cdSrvcFeeTypeDto, SrvcExpDt);
            }
            catch (Exception e)
            {
                Applogger.fatal($"Exception while deleting CodeTableServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate() from database.", e);
                throw new Exception($"Exception while deleting CodeTableServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate() from database." + e.Message, e);
            }
            Applogger.debug($"Ending of CodeTableServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate()");
        }

        public void updateAdminFeesForServiceFee(CdSrvcFeeTypeDto cdSrvcFeeTypeDto)
        {
            Applogger.debug($"Entering in CodeTableServiceImpl.updateAdminFeesForServiceFee()");
            try
            {
                if (cdSrvcFeeTypeDto != null)
                {
                    // A null expiry-date string is passed here. The DateTime overload above is the
                    // path that supplies an actual date.
                    string SrvcExpDt = null;
                    _CdSrvcFeeTypeDao.updateAdminFeesForServiceFee(cdSrvcFeeTypeDto, SrvcExpDt);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal($"Exception while deleting CodeTableServiceImpl.updateAdminFeesForServiceFee() from database.", e);
                throw new Exception($"Exception while deleting CodeTableServiceImpl.updateAdminFeesForServiceFee() from database." + e.Message, e);
            }
            Applogger.debug($"Ending of CodeTableServiceImpl.updateAdminFeesForServiceFee()");
        }

        public void insertCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto)
        {
            Applogger.debug($"Entering CodeTableServiceImpl.insertCdTVRCodeDto()");
            try
            {
                _CdTVRCodeDao.insertCdTVRCodeDto(cdTVRCodeDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CodeTableServiceImpl.insertCdTVRCodeDto():" + exception);
                throw new Exception($"Exception in CodeTableServiceImpl.insertCdTVRCodeDto():" + exception.Message, exception);
            }
            Applogger.debug($"Exiting CodeTableServiceImpl.insertCdTVRCodeDto()");
        }

        public void updateCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto)
        {
            Applogger.debug($"Entering in CodeTableServiceImpl.updateCdTVRCodeDto()");
            try
            {
                // Same rule as the service-fee update: a null DTO is skipped without any error.
                if (cdTVRCodeDto != null)
                {
                    _CdTVRCodeDao.updateCdTVRCodeDto(cdTVRCodeDto);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal($"Exception while Fetching CodeTableServiceImpl.updateCdTVRCodeDto() from database.", e);
                throw new Exception($"Exception while Fetching CodeTableServiceImpl.updateCdTVRCodeDto() from database." + e.Message, e);
            }
            Applogger.debug($"Ending of CodeTableServiceImpl.updateCdTVRCodeDto()");
        }

        public void deleteCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto)
        {
            Applogger.debug($"Entering in CodeTableServiceImpl.deleteCdTVRCodeDto()");
            try
            {
                // TVR codes are keyed by Year and Month, so only those two DTO fields matter for
                // the delete. A null DTO fails here and is wrapped by the catch.
                _CdTVRCodeDao.deleteCdTVRCodeDto(cdTVRCodeDto.Year, cdTVRCodeDto.Month);
            }
            catch (Exception e)
            {
                Applogger.fatal($"Exception while deleting CodeTableServiceImpl.deleteCdTVRCodeDto() from database.", e);
                throw new Exception($"Exception while deleting CodeTableServiceImpl.deleteCdTVRCodeDto() from database." + e.Message, e);
            }
            Applogger.debug($"Ending of CodeTableServiceImpl.deleteCdTVRCodeDto()");
        }
    }
}
