/*
 * Exposes code-table lookups for the permit service: address and county validity, jurisdiction
 * holiday status, return-year quarters, jurisdictions, years, city and county codes and comment
 * texts. Each public method builds a name-to-value dictionary of its arguments, used only for
 * logging, then delegates to the CDS DAO from the DAO factory and returns its result unchanged.
 * Any exception from the DAO is logged as fatal with the arguments and rethrown as a
 * BusinessException that keeps the original as its inner exception and appends its message.
 * GiveCurrentQtr is the only method that adds logic of its own, picking the quarter whose date
 * range contains a given day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil;
using PermitServiceLayer.Util;
using GenUtil.Dto.OO;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{
    public class CdsServiceImpl : CdsService
    {
        /// <summary>
        /// Shared by all instances; every method logs entry and exit at debug level and failures at
        /// fatal level through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CdsServiceImpl));

        /// <summary> 
        ///	Default constructor 
        /// 
        ///  </summary>
        public CdsServiceImpl()
            : base()
        {

        }

        /// <summary>
        /// Passes zip, city and county to the DAO's CheckAddValidity and returns its Boolean; the
        /// false default never reaches the caller on failure because the catch always throws.
        /// </summary>
        public Boolean CheckAddValidity(string zip, string city, string county)
        {
            logger.debug("Entering in  CdsServiceImpl.CheckAddValidity()");
            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("zip", zip);
            paramValues.Add("city", city);
            paramValues.Add("county", county);
            Boolean result = false;
            try
            {
                result = odowDaoFactory.getCdsDao().CheckAddValidity(zip, city, county);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl().CheckAddValidity() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.CheckAddValidity() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().CheckAddValidity() ");
            return result;
        }


        /// <summary>
        /// Delegates to the DAO's IsValidCounty, so the service and DAO method names differ;
        /// callers get the DAO's Boolean as is.
        /// </summary>
        public Boolean GetValiCounty(string county)
        {
            logger.debug("Entering in  CdsServiceImpl.GetValiCounty()");
            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("county", county);
            Boolean result = false;
            try
            {
                result = odowDaoFactory.getCdsDao().IsValidCounty(county);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.GetValiCounty() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetValiCounty() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GetValiCounty() ");
            return result;
        }


        /// <summary>
        /// Forwards the jurisdiction code, the holiday date and the current date to the DAO and
        /// returns whatever PermitCdHolidayDto it yields, null included.
        /// </summary>
        public PermitCdHolidayDto GetHolidayStatus(string jur, DateTime holiday, DateTime currentdate)
        {
            logger.debug("Entering in CdsServiceImpl.GetHolidayStatus()");

            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("jur", jur);
            paramValues.Add("holiday", holiday);
            paramValues.Add("currentdate", currentdate);
            PermitCdHolidayDto result = null;
            try
            {
                result = odowDaoFactory.getCdsDao().GetCdHolidayDto(jur, holiday, currentdate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl().GetHolidayStatus() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetHolidayStatus() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GetHolidayStatus() ");
            return result;
        }

        /// <summary>
        /// Returns the quarter rows the DAO holds for the given year; GiveCurrentQtr relies on the
        /// same DAO call to find the quarter containing a date.
        /// </summary>
        public List<CdQuaterDto> GetQuaters(int year)
        {
            logger.debug("Entering in  CdsServiceImpl.GetQuaters()");
            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("year", year);
            List<CdQuaterDto> result = null;
            try
            {
                result = odowDaoFactory.getCdsDao().GetQuaters(year);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.GetQuaters() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetQuaters() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GetQuaters() ");
            return result;
        }

        /// <summary>
        /// Finds the quarter whose start and end dates, both inclusive, contain currentdate; the
        /// first match in the DAO's list order wins, and null is returned when no quarter matches
        /// or the list is empty.
        /// </summary>
        public CdQuaterDto GiveCurrentQtr(DateTime currentdate)
        {
            logger.debug("Entering in  CdsServiceImpl.GiveCurrentQtr()");

            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("currentdate", currentdate);
            CdQuaterDto currentQuater = null;

            // This lookup runs before the try block, so a DAO failure here reaches the caller
            // unwrapped and unlogged, unlike failures inside the loop. Only quarters returned for
            // the calendar year of currentdate are examined.
            List<CdQuaterDto> lstQuaters = odowDaoFactory.getCdsDao().GetQuaters(currentdate.Year);
            try
            {

                foreach (CdQuaterDto quater in lstQuaters)
                {
                    // The start date is built from the quarter's begin month-day and its return
                    // year.
                    DateTime quaterStartDate = CdQuaterDto.getCompleteDate(quater.getBeginMonthDay(), quater.getReturnYear());
                    // Quarter number 4 ends in the following year, so its end date uses the return
                    // year plus one: for return year Y, quarter 4 starts in Y and ends in Y+1,
                    // while every other quarter number uses Y for both ends. The quarter number is
                    // trimmed and parsed with Convert.ToInt32, so a non-numeric value throws a
                    // FormatException that the catch wraps into a BusinessException.
                    DateTime quaterEndDate = CdQuaterDto.getCompleteDate(quater.getEndMonthDay(),
                                   Convert.ToInt32(quater.getQuaterNo().Trim()) == 4 ? quater.getReturnYear() + 1 : quater.getReturnYear());

                    // Comparing the Date part on both sides drops the time of day, so a
                    // currentdate late on the last day of a quarter still matches it.
                    if (currentdate.Date >= quaterStartDate.Date && currentdate.Date <= quaterEndDate.Date)
                    {
                        currentQuater = quater;
                        // Stopping at the first hit means overlapping quarter ranges resolve to
                        // the one earlier in the list.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl().GiveCurrentQtr()-Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GiveCurrentQtr() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GiveCurrentQtr() ");
            return currentQuater;
        }

        /// <summary>
        /// Returns the DAO's jurisdiction DTO for the code, null if the DAO returns null.
        /// </summary>
        public IfCdIfJurDto GetJuris(string jurCode)
        {
            logger.debug("Entering in CdsServiceImpl.GetJuris()");

            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("jurCode", jurCode);
            IfCdIfJurDto jurisdiction = null;
            try
            {
                jurisdiction = odowDaoFactory.getCdsDao().GetJuris(jurCode);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.GetJuris() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetJuris() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GetJuris() ");
            return jurisdiction;
        }

        /// <summary>
        /// Takes no arguments, so no parameter dictionary is built and the fatal log carries only
        /// the exception message.
        /// </summary>
        public List<short> GetYear()
        {
            logger.debug("Entering in CdsServiceImpl.GetYear()");
            List<short> strcityCodes = null;
            try
            {
                strcityCodes = odowDaoFactory.getCdsDao().GetYear();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching CdsServiceImpl().GetYear() from database." + exp.Message, exp);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetYear() from database." + exp.Message, exp);
            }

            logger.debug("Ending CdsServiceImpl().GetYear() ");
            return strcityCodes;
        }

        /// <summary>
        /// Passes the city description to the DAO's GetCityCntyCd and returns its CdCityDetDto
        /// unchanged, null included.
        /// </summary>
        public CdCityDetDto GetCityCntyCd(string cityDesc)
        {
            logger.debug("Entering in CdsServiceImpl.GetCityCntyCd()");

            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("cityDesc", cityDesc);
            CdCityDetDto cityDto = null;
            try
            {
                cityDto = odowDaoFactory.getCdsDao().GetCityCntyCd(cityDesc);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.GetCityCntyCd() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetCityCntyCd() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GetCityCntyCd() ");
            return cityDto;
        }

        /// <summary>
        /// Passes the county description to the DAO's GetCntyCd and returns its CdCountyDetDto
        /// unchanged, null included.
        /// </summary>
        public CdCountyDetDto GetCntyCd(string countyDesc)
        {
            logger.debug("Entering in CdsServiceImpl.GetCntyCd()");

            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("countyDesc", countyDesc);
            CdCountyDetDto countyDto = null;
            try
            {
                countyDto = odowDaoFactory.getCdsDao().GetCntyCd(countyDesc);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.GetCntyCd()-Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.GetCntyCd() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().GetCntyCd() ");
            return countyDto;
        }

        /// <summary>
        /// Passes application type and comment type to the DAO and returns its list as is, null
        /// included; both values appear in the fatal log on failure.
        /// </summary>
        public List<CdCommentDto> getCdCommentDto(string applicationType, string commentType)
        {
            logger.debug("Entering in CdsServiceImpl.getCdCommentDto()");

            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("applicationType", applicationType);
            paramValues.Add("commentType", commentType);
            List<CdCommentDto> commentDtos = null;
            try
            {

                commentDtos = odowDaoFactory.getCdsDao().getCdCommentDto(applicationType, commentType);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching CdsServiceImpl.getCdCommentDto() -Data["
                                    + StringUtil.GiveStringOfParas(paramValues) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdsServiceImpl.getCdCommentDto() from database." + ex.Message, ex);
            }

            logger.debug("Ending CdsServiceImpl().getCdCommentDto() ");
            return commentDtos;
        }

    }
}
