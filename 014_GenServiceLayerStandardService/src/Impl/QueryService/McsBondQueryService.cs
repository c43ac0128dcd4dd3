/*
 * Reads bond records, bond history and bond-related account checks, each method delegating one
 * call to a single injected DAO and returning its result unchanged. No method logs on entry; each
 * logs a debug line on success. On any DAO exception the method writes a fatal entry with the
 * original exception. It then throws a new Exception with no message and no inner exception, so
 * callers learn only that something failed, and the cause lives only in the log. The grid and
 * customer-inquiry queries are paged and report a total back through a ref parameter that the DAO
 * writes.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsBondQueryService : IMcsBondQueryService
    {
        /// <summary>
        /// This is the only data source; it is set once in the constructor and used by every call
        /// on the instance.
        /// </summary>
        private readonly McsBondDao _McsBondDao;

        /// <summary>
        /// Static, so one logger serves every instance.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(McsBondQueryService));

        public McsBondQueryService(McsBondDao mcsBondDao)
        {
            _McsBondDao = mcsBondDao;
        }

        /// <summary>
        /// The filter values go to the DAO as given. SortExpression and SortDirection order the
        /// rows, PageNo and BlockSize select the page, and the DAO writes totalCount through the
        /// ref parameter, which aliases the caller's variable.
        /// </summary>
        public List<McsBondDto> getBondDetailsForUpdateGrid(int accNo, int bondUid, int tin, int usdot, string bondType,
                                                             string licenseType, short locNo, string legalName, string dba, string SortExpression, SortDirection SortDirection,
                                                             int PageNo, int BlockSize, ref int totalCount)
        {
            // The empty list is only a starting value; the DAO's list, or its null, replaces it.
            var lstMcsBondDtoForGrid = new List<McsBondDto>();
            try
            {
                lstMcsBondDtoForGrid = _McsBondDao.getBondDetailsForUpdateGrid(accNo, bondUid, tin, usdot, bondType, licenseType, locNo, legalName, dba, SortExpression, SortDirection, PageNo, BlockSize, ref totalCount);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getBondDetailsForUpdateGrid() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getBondDetailsForUpdateGrid()");
            return lstMcsBondDtoForGrid;
        }

        /// <summary>
        /// Takes exactly the same filter, sort and paging parameters as getBondDetailsForUpdateGrid
        /// but calls the DAO's inquiry-grid query instead.
        /// </summary>
        public List<McsBondDto> getBondDetailsForInquiryGrid(int accNo, int bondUid, int tin, int usdot, string bondType,
                                                               string licenseType, short locNo, string legalName, string dba, string SortExpression, SortDirection SortDirection,
                                                               int PageNo, int BlockSize, ref int totalCount)
        {
            var lstMcsBondDtoForGrid = new List<McsBondDto>();
            try
            {
                lstMcsBondDtoForGrid = _McsBondDao.getBondDetailsForInquiryGrid(accNo, bondUid, tin, usdot, bondType,
                    licenseType, locNo, legalName, dba, SortExpression, SortDirection, PageNo, BlockSize,
                    ref totalCount);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getBondDetailsForInquiryGrid() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getBondDetailsForInquiryGrid()");
            return lstMcsBondDtoForGrid;
        }

        /// <summary>
        /// An unpaged variant of the grid filters with an effective date added. Every matching row
        /// comes back in one list, so there is no totalCount.
        /// </summary>
        public List<McsBondDto> getBondDetailsForReport(int accNo, int bondUid, int tin, int usdot, string bondType,
                                                                string licenseType, short locNo, string legalName, string dba, DateTime effDate)
        {
            var lstMcsBondDtoForGrid = new List<McsBondDto>();
            try
            {
                lstMcsBondDtoForGrid = _McsBondDao.getBondDetailsForReport(accNo, bondUid, tin, usdot, bondType,
                    licenseType, locNo, legalName,
                    dba, effDate);
            }
            catch (Exception Ex)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().getBondDetailsForReport() from database." +
                                Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getBondDetailsForReport()");
            return lstMcsBondDtoForGrid;
        }

        /// <summary>
        /// Returns a list keyed by accNo, licenseType, bondType and locNo. The overload taking only
        /// uid returns a single DTO instead.
        /// </summary>
        public List<McsBondDto> getMcsBondDto(int accNo, string licenseType, string bondType, short locNo)
        {
            var lstMcsBondDto = new List<McsBondDto>();
            try
            {
                lstMcsBondDto = _McsBondDao.getMcsBondDto(accNo, licenseType, bondType, locNo);
            }
            catch (Exception Ex)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().getMcsBondDto() from database." +
                                Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getMcsBondDto()");
            return lstMcsBondDto;
        }

        /// <summary>
        /// The key values go to the DAO unchanged; an empty or null result is passed on as the DAO
        /// returns it.
        /// </summary>
        public List<McsBondHistoryDto> getDataForBondHistoryList(int can, string licenseType, string bondType, short LocNo)
        {
            var lstMcsBondHistoryDto = new List<McsBondHistoryDto>();
            try
            {
                lstMcsBondHistoryDto = _McsBondDao.getDataForBondHistoryList(can, licenseType, bondType, LocNo);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getDataForBondHistoryList() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getDataForBondHistoryList()");
            return lstMcsBondHistoryDto;
        }

        /// <summary>
        /// A single history record by uid. It starts as null, so a DAO returning null reaches the
        /// caller as null.
        /// </summary>
        public McsBondHistoryDto getMcsBondHistoryDto(int uid)
        {
            McsBondHistoryDto mcsBondHistoryDto = null;
            try
            {
                mcsBondHistoryDto = _McsBondDao.getMcsBondHistoryDto(uid);
            }
            catch (Exception Ex)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().getMcsBondHistoryDto() from database." +
                                Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getMcsBondHistoryDto()");
            return mcsBondHistoryDto;
        }

        /// <summary>
        /// Takes a uid like getMcsBondHistoryDto but returns a list from a separate DAO query.
        /// </summary>
        public List<McsBondHistoryDto> getMcsBondHistoryDtoBUID(int uid)
        {
            var lstmcsBondHistoryDto = new List<McsBondHistoryDto>();
            try
            {
                lstmcsBondHistoryDto = _McsBondDao.getMcsBondHistoryDtoBUID(uid);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getMcsBondHistoryDtoBUID() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getMcsBondHistoryDtoBUID()");
            return lstmcsBondHistoryDto;
        }

        /// <summary>
        /// The date reaches the DAO without any adjustment at this layer.
        /// </summary>
        public List<McsBondDto> getDataForExpiringBondReport(DateTime date)
        {
            var lstMcsBondDto = new List<McsBondDto>();
            try
            {
                lstMcsBondDto = _McsBondDao.getDataForExpiringBondReport(date);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getDataForExpiringBondReport() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getDataForExpiringBondReport()");
            return lstMcsBondDto;
        }

        /// <summary>
        /// Filtered only by licenseType, which is passed through without a null check.
        /// </summary>
        public List<McsBondDto> getDataForRevokedCarrierBondReport(string licenseType)
        {
            var lstMcsBondDto = new List<McsBondDto>();
            try
            {
                lstMcsBondDto = _McsBondDao.getDataForRevokedCarrierBondReport(licenseType);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getDataForRevokedCarrierBondReport() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getDataForRevokedCarrierBondReport()");
            return lstMcsBondDto;
        }

        /// <summary>
        /// false is only a placeholder. On success the DAO's answer is returned and on failure an
        /// exception is thrown, so a false result never signals an error.
        /// </summary>
        public bool chkAccountExistOrNotInApp(string licenseType, int can)
        {
            bool accountExist = false;
            try
            {
                accountExist = _McsBondDao.chkAccountExistOrNotInApp(licenseType, can);
            }
            catch (Exception Ex)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().chkAccountExistOrNotInApp() from database." +
                                Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.chkAccountExistOrNotInApp()");
            return accountExist;
        }

        /// <summary>
        /// A paged customer-inquiry query returning a DataSet: currentindex and count choose the
        /// page, and the DAO writes totalCount through ref.
        /// </summary>
        public System.Data.DataSet getBondInfoForCustInq(int can, string appType, int currentindex,
                                                            string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            System.Data.DataSet dtSet = new System.Data.DataSet();
            try
            {
                dtSet = _McsBondDao.getBondInfoForCustInq(can, appType, currentindex, sortExpression, SortDirection, count,
                    ref totalCount);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().getBondInfoForCustInq() from database." +
                    Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getBondInfoForCustInq()");
            return dtSet;
        }
        /// <summary>
        /// The McsBondDto created here is overwritten by the DAO result, so the caller gets
        /// whatever the DAO returns, possibly null, not this empty DTO.
        /// </summary>
        public McsBondDto getMcsBondDto(int uid)
        {
            McsBondDto mcsBondDto = new McsBondDto();
            try
            {
                mcsBondDto = _McsBondDao.getMcsBondDto(uid);
            }
            catch (Exception Ex)
            {
                Applogger.fatal("Exception in fetching McsBondServiceImpl().getMcsBondDto() from database." +
                                Ex.Message, Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.getMcsBondDto()");
            return mcsBondDto;
        }

        /// <summary>
        /// Same placeholder pattern as chkAccountExistOrNotInApp: the local starts false and is
        /// overwritten by the DAO's answer, and failures throw rather than return false.
        /// </summary>
        public bool chkForCustomerUpdate(int accNo)
        {
            bool accountExist = false;
            try
            {
                accountExist = _McsBondDao.chkForCustomerUpdate(accNo);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching McsBondServiceImpl().chkForCustomerUpdate() from database." + Ex.Message,
                    Ex);
                throw new Exception();
            }
            Applogger.debug("Ending McsBondServiceImpl.chkForCustomerUpdate()");
            return accountExist;
        }
    }
}
