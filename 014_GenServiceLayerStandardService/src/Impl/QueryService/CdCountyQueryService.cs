/*
 * Exposes county lookups by handing each query to an injected CdCountyDao and returning the result
 * as county DTOs, names, abbreviations or code strings. Every method that calls the DAO logs entry
 * and exit at debug level. On any exception it logs a fatal message and rethrows a new Exception
 * whose message names the method and whose InnerException is the original. getCountyCodeWithDesc
 * is built on getCountyDescription rather than on the DAO, so its errors arrive already wrapped.
 * The abbreviation and code lookups by name call the DAO only when the name passes
 * StringUtil.isNotBlank, and return string.Empty otherwise.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Service Impl to fetch CdCounty details from DB
    /// </summary>
    public class CdCountyQueryService : ICdCountyQueryService
    {
        #region Initializations
        /// <summary>
        /// Static, so one logger is shared by every instance of the service; it writes only the
        /// entry and exit debug traces and the fatal error messages.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CdCountyQueryService));
        /// <summary>
        /// Set once in the constructor; every query except getCountyCodeWithDesc reaches the
        /// database directly through this DAO.
        /// </summary>
        private readonly CdCountyDao _CdCountyDao;

        public CdCountyQueryService(CdCountyDao cdCountyDao)
        {
            _CdCountyDao = cdCountyDao;
        }

        #endregion
        /// <summary>
        /// gets all county details from CdCounty
        /// </summary>
        /// <returns>List<CdCountyDto></returns>
        public List<CdCountyDto> getAllCountyDetails()
        {
            Applogger.debug("Entering CdCountyServiceImpl.getAllCountyDetails()");
            List<CdCountyDto> cdCountyDtoList = new List<CdCountyDto>();
            try
            {
                // The DAO's list replaces the empty one as is, with no filtering or copying here,
                // so callers get exactly what the DAO produced.
                cdCountyDtoList = this._CdCountyDao.getAllCountyDetails();
            }
            catch (Exception e)
            {
                // Logs the full exception text, then rethrows a general Exception that keeps the
                // original as InnerException; a caller looking for a specific DAO exception type
                // must inspect InnerException.
                Applogger.fatal("Exception in CdCountyServiceImpl.getAllCountyDetails():" + e);
                throw new Exception("Exception in CdCountyServiceImpl.getAllCountyDetails():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getAllCountyDetails()");
            return cdCountyDtoList;
        }

        /// <summary>
        /// Returns the counties the DAO matches to jurCd, using the same log, wrap and rethrow
        /// pattern as getAllCountyDetails.
        /// </summary>
        public List<CdCountyDto> getAllCountyByJurCD(int jurCd)
        {
            Applogger.debug("Entering CdCountyServiceImpl.getAllCountyByJurCD()");
            List<CdCountyDto> cdCountyDtoList = new List<CdCountyDto>();
            try
            {
                cdCountyDtoList = this._CdCountyDao.getAllCountyByJurCD(jurCd);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdCountyServiceImpl.getAllCountyByJurCD():" + e);
                throw new Exception("Exception in CdCountyServiceImpl.getAllCountyByJurCD():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getAllCountyByJurCD()");
            return cdCountyDtoList;
        }

        public CdCountyDto getCdCountyDtoByName(String countyname)
        {
            Applogger.debug("Entering CdCountyServiceImpl.getCdCountyDtoByName()");
            CdCountyDto cdCountyDto = null;
            try
            {
               // The name goes to the DAO without the blank check used by getCntyAbbrByCntyName,
               // so blank input still reaches the DAO; null is returned only if the DAO returns
               // null.
               cdCountyDto = this._CdCountyDao.getCdCountyDtoByName(countyname);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdCountyServiceImpl.getCdCountyDtoByName():" + e);
                throw new Exception("Exception in CdCountyServiceImpl.getCdCountyDtoByName():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getCdCountyDtoByName()");
            return cdCountyDto;
        }

        /// <summary>
        /// Formats a code with its trimmed description joined by a hyphen: 12 with " Adams " gives
        /// "12-Adams", while an empty or all-whitespace description gives just "12".
        /// </summary>
        public string getCountyCodeWithDesc(int countyCode)
        {
            string county = "";
            string countyWithCode = "";
            // getCountyDescription returns either a name or an empty string, never null, so the
            // Trim calls below need no null check; DAO failures arrive here already wrapped and
            // are not caught again.
            county = this.getCountyDescription(countyCode);
            countyWithCode = countyCode.ToString() + ((county.Trim() == "") ? "" : "-" + county.Trim());
            return countyWithCode;
        }
        /// <summary>
        /// Fetches the whole county DTO by code and keeps only its CntyName.
        /// </summary>
        public string getCountyDescription(int countyCode)
        {
            Applogger.debug("Entering CdCountyServiceImpl.getCountyDescription()");
            CdCountyDto county = null;
            try
            {
                county = this._CdCountyDao.getCountyDtoByCode(countyCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CdCountyServiceImpl.getCountyDescription():" + e.Message, e);
                throw new Exception("Exception in CdCountyServiceImpl.getCountyDescription():" + e.Message, e);
            }
            Applogger.debug("Ending CdCountyServiceImpl.getCountyDescription()");
            // A missing DTO and a DTO with a null CntyName both become an empty string, which lets
            // getCountyCodeWithDesc leave out the hyphen.
            return (county != null && county.CntyName != null) ? county.CntyName : "";
        }

        public string getCntyAbbrByCntyName(string countyName)
        {
            Applogger.debug("Entering in CdCountyServiceImpl.getCntyAbbrByCntyName()");
            string cntyAbbrCd = string.Empty;
            try
            {
                // When StringUtil.isNotBlank rejects the name, the DAO is never called and
                // string.Empty is returned as the abbreviation.
                if (StringUtil.isNotBlank(countyName))
                {
                    cntyAbbrCd = this._CdCountyDao.getCntyAbbrCdByCntyName(countyName);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CodeTableServiceImpl.getCntyAbbrByCntyName():" + e.Message, e);
                throw new Exception("Exception while fetching CodeTableServiceImpl.getCntyAbbrByCntyName():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getCntyAbbrByCntyName()");
            return cntyAbbrCd;
        }

        /// <summary>
        /// Unlike getCountyDescription, this returns the DAO's string unchanged and does not map a
        /// null result to an empty string.
        /// </summary>
        public string getCntyNameByCntyCd(int countyCode)
        {
            Applogger.debug("Entering in CdCountyServiceImpl.getCntyNameByCntyCd()");
            string countyName = string.Empty;
            try
            {
                countyName = this._CdCountyDao.getCntyNameByCntyCd(countyCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CdCountyServiceImpl.getCntyNameByCntyCd():" + e.Message, e);
                throw new Exception("Exception while fetching CdCountyServiceImpl.getCntyNameByCntyCd():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getCntyNameByCntyCd()");
            return countyName;
        }
        /// <summary>
        /// Same shape as getCntyNameByCntyCd; the two differ only in which DAO query they call.
        /// </summary>
        public string getCntyNameByCntyCd1(int countyCode)
        {
            Applogger.debug("Entering in CdCountyServiceImpl.getCntyNameByCntyCd1()");
            string countyName = string.Empty;
            try
            {
                countyName = this._CdCountyDao.getCntyNameByCntyCd1(countyCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CdCountyServiceImpl.getCntyNameByCntyCd1():" + e.Message, e);
                throw new Exception("Exception while fetching CdCountyServiceImpl.getCntyNameByCntyCd1():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getCntyNameByCntyCd1()");
            return countyName;
        }
        /// <summary>
        /// Passes the code to the DAO's getCntyNameByHutCntyCd query and returns its string
        /// unchanged, with the usual log, wrap and rethrow handling.
        /// </summary>
        public string getCntyNameByHutCntyCd(int countyCode)
        {
            Applogger.debug("Entering in CdCountyServiceImpl.getCntyNameByHutCntyCd()");
            string countyName = string.Empty;
            try
            {
                countyName = this._CdCountyDao.getCntyNameByHutCntyCd(countyCode);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CdCountyServiceImpl.getCntyNameByHutCntyCd():" + e.Message, e);
                throw new Exception("Exception while fetching CdCountyServiceImpl.getCntyNameByHutCntyCd():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getCntyNameByHutCntyCd()");
            return countyName;
        }

        /// <summary>
        /// Returns the county code as a string, or string.Empty when the name fails
        /// StringUtil.isNotBlank or the DAO returns 0.
        /// </summary>
        public string getCntyCdByCntyName(string countyName)
        {
            Applogger.debug("Entering in CdCountyServiceImpl.getCntyCdByCntyName()");
            string countyCd = string.Empty;
            try
            {
                if (StringUtil.isNotBlank(countyName))
                {
                    int countyCode = this._CdCountyDao.getCntyCdByCntyName(countyName);
                    // A DAO result of 0 counts as no match and leaves the empty string, so 0 gives
                    // "" while 37 gives "37".
                    if (countyCode != 0)
                    {
                        countyCd = countyCode.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching CdCountyServiceImpl.getCntyCdByCntyName():" + e.Message, e);
                throw new Exception("Exception while fetching CdCountyServiceImpl.getCntyCdByCntyName():" + e.Message, e);
            }
            Applogger.debug("Exiting CdCountyServiceImpl.getCntyCdByCntyName()");
            return countyCd;
        }
    }
}
