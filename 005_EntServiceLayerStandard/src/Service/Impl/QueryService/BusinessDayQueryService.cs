/*
 * Answers business-day questions for locations: it validates business-day records before they are
 * opened or updated, lists existing business days with location names filled in, works out the
 * next date a location may open, and fills a record's start and end timestamps from the location's
 * configured hours. Reads go through the four injected data-access objects. Most public methods
 * follow one pattern: log entry, call a DAO, copy LocName from the current location record, and
 * wrap any exception in a new Exception whose message names the method. Both next-day calculations
 * call the helper getNoOfDaysToSkip repeatedly while stepping past holidays. That helper reads the
 * location's WeekDay pattern, indexed by DayOfWeek number. setStartEndTimeForBusinessDay hands the
 * weekly RO case to setStartEndTimeForFridayToSaturday, which relies on getPreviousDate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using EntDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Each instance depends on four DAOs supplied at construction; the fields are readonly, so
    /// they are never replaced afterwards.
    /// </summary>
    public class BusinessDayQueryService : IBusinessDayQueryService
    {

        /// <summary>
        /// Logger tagged with this type; methods write entry and exit messages at debug level, and
        /// caught exceptions at fatal level before rethrowing them.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(BusinessDayQueryService));

        /// <summary>
        /// Business-day records, used by the validator, the list and fetch methods and both
        /// next-day calculations.
        /// </summary>
        private readonly MvBusinessDayDao _mvBusinessDayDao;
        /// <summary>
        /// Used only by getPreviousBusinessDayDeposit.
        /// </summary>
        private readonly MvDepositDao _mvDepositDao;
        /// <summary>
        /// Location records supply LocName for display, the WeekDay working-day pattern for day
        /// skipping, and BuNbr, BusStartTime and BusCloseTime for timestamp setup.
        /// </summary>
        private readonly CdLocationDao _CdLocationDao;
        /// <summary>
        /// Holiday lookups; a non-null result for a date makes the next-day loops keep moving
        /// forward.
        /// </summary>
        private readonly CdHolidayDao _CdHolidayDao;

        /// <summary>
        /// Stores the four DAOs as given; a null argument is not rejected here and only shows up
        /// when a method first uses that DAO.
        /// </summary>
        public BusinessDayQueryService(MvBusinessDayDao mvBusinessDayDao, MvDepositDao mvDepositDao, CdLocationDao cdLocationDao, CdHolidayDao cdHolidayDao)
        {
            _mvBusinessDayDao = mvBusinessDayDao;
            _mvDepositDao = mvDepositDao;
            _CdLocationDao = cdLocationDao;
            _CdHolidayDao = cdHolidayDao;
        }

        /// <summary> 
        /// getCdLocationDtosGivenInvtMgtInd method fetches the CdLocationDto  list given InvtMgtInd.
        /// </summary> 
        /// <param name="invtMgtInd">The input param contains Character.</param>
        /// <returns><c>List<CdLocationDto></c></returns>
        public List<CdLocationDto> getCdLocationDtosGivenInvtMgtInd(String invtMgtInd)
        {
            logger.debug("Entering BusinessDayQueryService.getCdLocationDtosGivenInvtMgtInd()");
            List<CdLocationDto> cdLocationDtoList = null;
            try
            {
                // Passes the indicator straight to the location DAO and returns its result
                // unchanged, whatever it is.
                cdLocationDtoList = _CdLocationDao.getCdLocationDtosGivenInvtMgtInd(invtMgtInd);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getCdLocationDtosGivenInvtMgtInd():" + e);
                // The original exception is kept as InnerException, and the message prefix names
                // the failing method; the other catch blocks in this class use the same shape.
                throw new Exception("Exception in BusinessDayQueryService.getCdLocationDtosGivenInvtMgtInd():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getCdLocationDtosGivenInvtMgtInd()");
            return cdLocationDtoList;
        }

        /// <summary> 
        /// ValidateMvBusinessDayDto method validate the mvBusinessDayDto.
        /// </summary> 
        /// <param name="mvBusinessDayDto">mvBusinessDayDto is a Param of type MvBusinessDayDto.</param>
        /// <param name="irpFunction">irpFunction is a Param of type String.</param>
        /// <param name="isError">isError is a Param of type bool.</param>
        /// <param name="context">context is a Param of type SessionContext.</param>
        /// <returns>AppErrors</returns>
        public AppErrors validateMvBusinessDayDto(MvBusinessDayDto mvBusinessDayDto, String irpFunction, bool isError, SessionContext context)
        {
            logger.debug("Entering BusinessDayQueryService.validateMvBusinessDayDto()");
            // Rule failures are collected here rather than thrown, so the caller sees every
            // problem at once; only unexpected exceptions leave the method.
            AppErrors appErrors = new AppErrors();
            try
            {
                // Checks For Required Fields
                appErrors.addAppErrors(AppUtil.ValidateForRequiredField(AppResources.lblStatus, mvBusinessDayDto.StatusInd)); 

                /* Begin : Validation Check of Time Field */
                if (StringUtil.equalsIgnoreCase(irpFunction, "OPEN_BUSINESS_DAY"))
                {
                    // The checks in this block apply only when irpFunction equals
                    // OPEN_BUSINESS_DAY, compared without regard to case; currDate is today at
                    // midnight.
                    DateTime currDate = DateTime.Now.Date;
                    DateTime BusinessDayStartTs = mvBusinessDayDto.StartTs;

                    // business day start date cannot be before current date
                    if (BusinessDayStartTs.CompareTo(currDate) < 0 && isError)
                    {
                        // Because currDate is midnight, a start anywhere on today passes. For
                        // example, a StartTs of yesterday 23:00 adds FM_596 with the start date
                        // and today's date, but only when the caller passes isError as true.
                        appErrors.addAppError(UtilSettings.ApplicationMessages("FM_596", new[] { AppResources.BusinessDayStartTs, StringUtil.DateToString(BusinessDayStartTs), StringUtil.DateToString(currDate) }));
                    }
                    // DateTime.MinValue marks an unset timestamp, so the ordering check is skipped
                    // unless both ends have been filled in.
                    if (mvBusinessDayDto.StartTs != DateTime.MinValue && mvBusinessDayDto.EndTs != DateTime.MinValue)
                    {
                        try
                        {
                            DateTime BusinessDayStartTimes = mvBusinessDayDto.StartTs;
                            DateTime BusinessDayEndTimes = mvBusinessDayDto.EndTs;
                            // The Start TS should be less than the End TS
                            if (BusinessDayStartTimes.CompareTo(BusinessDayEndTimes) > 0)
                            {
                                // Equal start and end pass; only a start strictly later than the
                                // end adds FM_568. For example, start 22:00 and end 06:00 on the
                                // same date fails.
                                appErrors.addAppError(UtilSettings.ApplicationMessages("FM_568", new[] { AppResources.BusinessDayEndTs, AppResources.BusinessDayStartTs }));
                            }
                        }
                        catch (Exception ex)
                        {
                            // If the comparison throws, the same FM_568 message is recorded and
                            // the exception is logged only at debug level, so validation carries
                            // on.
                            appErrors.addAppError(UtilSettings.ApplicationMessages("FM_568", new[] { AppResources.BusinessDayEndTs, AppResources.BusinessDayStartTs }));
                            logger.debug("Exception in BusinessDayQueryService.validateMvBusinessDayDto() while comparing timestamp" + ex);
                        }
                    }

                    // The float amount is checked as text, so the required rule applies to
                    // whatever BusFlAmt.ToString() produces.
                    appErrors.addAppErrors(AppUtil.ValidateForRequiredField(AppResources.BusinessDayFlAmt, mvBusinessDayDto.BusFlAmt.ToString()));

                    // Business day should be opened for only one date at anytime for a location
                    if (StringUtil.equalsIgnoreCase(irpFunction, "OPEN_BUSINESS_DAY"))
                    {
                        List<MvBusinessDayDto> mvBusinessDayDtoList = null;
                        // The duplicate lookup runs only when both a location id and a business
                        // date are present; an empty LocId or an unset BusDt skips it without
                        // adding an error.
                        if (mvBusinessDayDto.LocId != "" && (mvBusinessDayDto.BusDt != DateTime.MinValue))
                        {
                            // Any existing record for this date and location counts as a clash,
                            // whatever its status.
                            mvBusinessDayDtoList = _mvBusinessDayDao.getMvBusinessDayDtos(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId);
                            if (mvBusinessDayDtoList != null && mvBusinessDayDtoList.Count > 0) // checking List Count
                            {
                                // FM_569 names the date and the location name; LocName is taken
                                // from the incoming record, not from the database.
                                appErrors.addAppError(UtilSettings.ApplicationMessages("FM_569", new[] { StringUtil.DateToString(mvBusinessDayDto.BusDt), mvBusinessDayDto.LocName }));
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(irpFunction, "UPDATE_BUSINESS_DAY"))
                    {
                        // Business day should be opened to Close 
                        List<MvBusinessDayDto> mvBusinessDayDtoList = _mvBusinessDayDao.getMvBusinessDayDtos(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId);
                        if (StringUtil.equalsIgnoreCase(mvBusinessDayDto.StatusInd, "O") && !StringUtil.equalsIgnoreCase(mvBusinessDayDtoList[0].StatusInd, "O"))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("FM_593", new string[] {}));
                        }

                    }
                }

                if(StringUtil.equalsIgnoreCaseOr(irpFunction, new string[]{ "OPEN_BUSINESS_DAY", "UPDATE_BUSINESS_DAY"}))
                { 
                    try {  
                            DateTime BusinessDayStartTsDate = mvBusinessDayDto.StartTs.Date;
                            DateTime BusDate = mvBusinessDayDto.BusDt;
                    } catch (Exception ex) {
                        logger.debug("Exception in BusinessDayQueryService.validateMvBusinessDayDto() while comparing timestamp" + ex);
                    }
                }
                
                // This required check on BusFlAmt runs for every irpFunction, not only for
                // opening.
                appErrors.addAppErrors(AppUtil.ValidateForRequiredField(AppResources.BusinessDayFlAmt, mvBusinessDayDto.BusFlAmt.ToString()));

                // Business day should be opened for only one date at anytime for a location
                if (StringUtil.equalsIgnoreCase(irpFunction, "OPEN_BUSINESS_DAY"))
                {
                    List<MvBusinessDayDto> mvBusinessDayDtoList = null;
                    if (mvBusinessDayDto.LocId != "" && (mvBusinessDayDto.BusDt != DateTime.MinValue))
                    {
                        // Any stored row for the same BusDt and LocId adds FM_569 again, here
                        // regardless of the earlier block.
                        mvBusinessDayDtoList = _mvBusinessDayDao.getMvBusinessDayDtos(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId);
                        if (mvBusinessDayDtoList != null && mvBusinessDayDtoList.Count > 0) // checking List Count
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("FM_569", new[] { StringUtil.DateToString(mvBusinessDayDto.BusDt), mvBusinessDayDto.LocName }));
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpFunction, "UPDATE_BUSINESS_DAY"))
                {
                    // Business day should be opened to Close 
                    List<MvBusinessDayDto> mvBusinessDayDtoList = _mvBusinessDayDao.getMvBusinessDayDtos(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId);
                    // On the update path, the stored status of the first record found for BusDt
                    // and LocId decides whether an incoming status of O is allowed. Any other
                    // incoming status adds nothing from this rule. The list is indexed directly,
                    // so at least one stored record must exist; an empty result throws and ends up
                    // in the catch below.
                    if (StringUtil.equalsIgnoreCase(mvBusinessDayDto.StatusInd, "O") && !StringUtil.equalsIgnoreCase(mvBusinessDayDtoList[0].StatusInd, "O"))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("FM_593", new string[] {}));
                    }

                }
                
                // Runs for every irpFunction. It looks up a business day at this location with the
                // same StartTs; if one exists for a different business date, ENTBUS09 reports that
                // other date. A match with the same BusDt passes.
                MvBusinessDayDto busDayDto = _mvBusinessDayDao.getMvBusinessDayFromLocIdStartTs(mvBusinessDayDto.LocId, mvBusinessDayDto.StartTs);
                if (busDayDto != null && busDayDto.BusDt != mvBusinessDayDto.BusDt)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTBUS09", new[] { StringUtil.DateToString(busDayDto.BusDt) }));
                }
                
            }
            catch (Exception exception)
            {
                // Unexpected failures are logged and rethrown wrapped; in that case the errors
                // gathered so far do not reach the caller.
                logger.fatal("Exception in BusinessDayQueryService.validateMvBusinessDayDto():" + exception);
                AppError appError = new AppError(exception.Message);
                appErrors.addAppError(appError);
                throw new Exception("Exception in BusinessDayQueryService.validateMvBusinessDayDto():" + exception.Message, exception);
            }
            logger.debug("Exiting BusinessDayQueryService.validateMvBusinessDayDto()");
            return appErrors;
        }
        
        /// <summary> 
        /// GetBusinessDtoList method fetches the Business Days list.
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        /// <returns><c>List<MvBusinessDayDto></c></returns>
        public List<MvBusinessDayDto> getBusinessDtoList(string locId, DateTime busDt)
        {
            logger.debug("Entering BusinessDayQueryService.getBusinessDtoList()");
            List<MvBusinessDayDto> businessDayDtoList = null;
            try
            {

                // Returns the rows for the given date and location. The loop below then fills each
                // LocName from the location record as of now, leaving LocName untouched when no
                // location is found.
                businessDayDtoList = _mvBusinessDayDao.getMvBusinessDayDtos(busDt, locId);
                foreach (MvBusinessDayDto businessDayDto in businessDayDtoList)
                {
                    // One location lookup is made per row, so a list of n rows makes n extra DAO
                    // calls.
                    CdLocationDto cdlocationDto = _CdLocationDao.getCdLocation(DateTime.Now, businessDayDto.LocId);
                    if (cdlocationDto != null)
                    {
                        businessDayDto.LocName = cdlocationDto.LocName;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getBusinessDtoList():" + e);
                throw new Exception("Exception in BusinessDayQueryService.getBusinessDtoList():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getBusinessDtoList()");
            return businessDayDtoList;
        }
        /// <summary> 
        /// GetPreviousBusinessDayDeposit method fetches the Deposit Previous BusinessDay Dto.
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        /// <returns><c>MvDepositDto</c></returns>
        public MvDepositDto getPreviousBusinessDayDeposit(string locId)
        {
            logger.debug("Entering BusinessDayQueryService.getPreviousBusinessDayDeposit()");
            MvDepositDto mvDepositDto = null;
            try
            {
                // Returns whatever the deposit DAO gives for the location, with no further checks.
                mvDepositDto = _mvDepositDao.getPreviousBusinessDayDeposit(locId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getPreviousBusinessDayDeposit():" + e);
                throw new Exception("Exception in BusinessDayQueryService.getPreviousBusinessDayDeposit():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getPreviousBusinessDayDeposit()");
            return mvDepositDto;
        }

        /// <summary>
        /// Returns an empty AppErrors when the location has no business day with status O.
        /// Otherwise a single FM_573 error carries all those dates together.
        /// </summary>
        public AppErrors checkForOpenStatusForLocation(string locId)
        {
            logger.debug("Entering BusinessDayQueryService.checkForOpenStatusForLocation()");
            AppErrors appErrors = new AppErrors();
            List<MvBusinessDayDto> mvBusinessDayDtoList = null;
            try
            {
                #region Can't open a new business day for a location if there are any open business day for the selected location.
                // Passes DateTime.MinValue as the date and O as the only status filter.
                mvBusinessDayDtoList = _mvBusinessDayDao.fetchBusinessDay(locId, DateTime.MinValue, new[] { "O" });
                if (mvBusinessDayDtoList != null && mvBusinessDayDtoList.Count > 0)
                {
                    StringBuilder lstBusinessDayDates = new StringBuilder();
                    foreach (MvBusinessDayDto mybusDto in mvBusinessDayDtoList)/*List of Business Dates with "Open" status for particular Location */
                    {
                        // A separator goes before every date except the first, so three open days
                        // read as d1, d2, d3.
                        if (lstBusinessDayDates.Length > 0)
                        {
                            lstBusinessDayDates.Append(", ");
                        }
                        lstBusinessDayDates.Append(StringUtil.DateToString(mybusDto.BusDt.Date));//including all dates
                    }
                    // If the location cannot be found, the message falls back to the raw locId in
                    // place of a name.
                    CdLocationDto cdLocation = _CdLocationDao.getCdLocation(DateTime.Now, locId); /*getting Lcoation Name for particular Location*/
                    string strLstBusDates = lstBusinessDayDates.ToString();
                    appErrors.addAppError(UtilSettings.ApplicationMessages("FM_573", new[] { strLstBusDates, cdLocation != null ? cdLocation.LocName : locId })); /*getting Open Business days*/

                }
                #endregion Can't open a new business day for a location if there are any open business day for the selected location.
            }


            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.checkForOpenStatusForLocation():" + e);
                throw new Exception("Exception in BusinessDayQueryService.checkForOpenStatusForLocation():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.checkForOpenStatusForLocation()");
            return appErrors;
        }

        /// <summary> 
        /// FetchBusinessDay method fetches the Business Days list.
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        /// <param name="busDt">The input param contains Date.</param>
        /// <param name="status">The input param is status will be list of business day.</param>
        /// <returns><c>List<MvBusinessDayDto></c></returns>
        public List<MvBusinessDayDto> fetchBusinessDay(string locId, DateTime busDt, string[] status)
        {
            logger.debug("Entering BusinessDayQueryService.fetchBusinessDay()");
            List<MvBusinessDayDto> businessDayDtoList = null;
            try
            {
                // Date and status filters go to the DAO unchanged; each returned row then gets its
                // LocName refreshed from the current location record.
                businessDayDtoList = _mvBusinessDayDao.fetchBusinessDay(locId, busDt, status);
                foreach (MvBusinessDayDto businessDayDto in businessDayDtoList)
                {
                    CdLocationDto cdlocationDto = _CdLocationDao.getCdLocation(DateTime.Now, businessDayDto.LocId);
                    if (cdlocationDto != null)
                    {
                        businessDayDto.LocName = cdlocationDto.LocName;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.fetchBusinessDay():" + e);
                throw new Exception("Exception in BusinessDayQueryService.fetchBusinessDay():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.fetchBusinessDay()");
            return businessDayDtoList;
        }

        /// <summary> 
        /// GetLocationName method fetches the logged in location Name using locId
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        /// <returns><c>string</c></returns>
        public String getLocationName(string locId)
        {
            logger.debug("Entering BusinessDayQueryService.getLocationName()");
            // Starts as an empty string, which is what the caller gets when no location matches.
            string locName = String.Empty;
            try
            {
                CdLocationDto cdlocationDto = _CdLocationDao.getCdLocation(DateTime.Now, locId);
                if (cdlocationDto != null)
                {
                    locName = cdlocationDto.LocName;

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getLocationName():" + e);
                throw new Exception("Exception in BusinessDayQueryService.getLocationName():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getLocationName()");
            return locName;
        }

        /// <summary> 
        /// fetchUnExpBusinessDay method fetches the UnExpiring BusinessDay.
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        /// <param name="status">The status parameter is in string.</param>
        /// <returns><c>List<MvBusinessDayDto></c></returns>
        public List<MvBusinessDayDto> fetchUnExpBusinessDay(string locId, string status)
        {
            logger.debug("Entering BusinessDayQueryService.fetchUnExpBusinessDay()");
            List<MvBusinessDayDto> mvBusinessDayDto = null;
            try
            {
                // The current time is passed along with the status, so the DAO decides which days
                // count at this moment; repeated calls can differ as the clock moves.
                mvBusinessDayDto = _mvBusinessDayDao.fetchUnExpBusinessDay(locId, status, DateTime.Now);
                foreach (MvBusinessDayDto businessDayDto in mvBusinessDayDto)
                {
                    CdLocationDto cdlocationDto = _CdLocationDao.getCdLocation(DateTime.Now, businessDayDto.LocId);
                    if (cdlocationDto != null)
                    {
                        businessDayDto.LocName = cdlocationDto.LocName;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.fetchUnExpBusinessDay():" + e);
                throw new Exception("Exception in BusinessDayQueryService.fetchUnExpBusinessDay():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.fetchUnExpBusinessDay()");
            return mvBusinessDayDto;
        }

        /// <summary> 
        /// fetchBusinessDayforRange method fetches the BusinessDay for the given range.
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        /// <param name="fromDate">The from date is in the type of Date.</param>
        /// <param name="toDate">The to date is in the type of Date.</param>
        /// <param name="status">The status parameter is in string.</param>
        /// <returns><c>List<MvBusinessDayDto></c></returns>
        public List<MvBusinessDayDto> fetchBusinessDayforRange(string locId, DateTime fromDate, DateTime toDate, string status)
        {
            logger.debug("Entering BusinessDayQueryService.fetchBusinessDayforRange()");
            List<MvBusinessDayDto> mvBusinessDayDto = null;
            try
            {
                // This method does not check that fromDate precedes toDate; valiidateSearch
                // performs that check.
                mvBusinessDayDto = _mvBusinessDayDao.fetchBusinessDayforRange(locId, fromDate, toDate, status);
                foreach (MvBusinessDayDto businessDayDto in mvBusinessDayDto)
                {
                    DateTime time = businessDayDto.StartTs;
                    CdLocationDto cdlocationDto = _CdLocationDao.getCdLocation(DateTime.Now, businessDayDto.LocId);
                    if (cdlocationDto != null)
                    {
                        businessDayDto.LocName = cdlocationDto.LocName;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.fetchBusinessDayforRange():" + e);
                throw new Exception("Exception in BusinessDayQueryService.fetchBusinessDayforRange():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.fetchBusinessDayforRange()");
            return mvBusinessDayDto;
        }

        /// <summary> 
        /// valiidateSearch method validates the search.
        /// </summary> 
        /// <param name="fromDate">The from date is in the type of Date.</param>
        /// <param name="toDate">The to date is in the type of Date.</param>
        /// <returns><c>AppErrors</c></returns>
        public AppErrors valiidateSearch(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering BusinessDayQueryService.valiidateSearch()");
            AppErrors appErrors = new AppErrors();
            try
            {
                if (!appErrors.isErrorFound())
                {
                    // Equal values pass; only a toDate strictly earlier than fromDate adds CO_44,
                    // so from the 10th to the 9th fails. The comparison includes time of day.
                    if (toDate.CompareTo(fromDate) < 0)
                    {
                        String strStartDate = StringUtil.DateToString(fromDate);
                        String strEndDate = StringUtil.DateToString(toDate);
                        // The message uses the end-date and start-date labels, not the formatted
                        // dates.
                        appErrors.addAppError(UtilSettings.ApplicationMessages("CO_44", new string[] { AppResources.lblEndDt, AppResources.lblStartDate }));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.valiidateSearch():" + e);
                throw new Exception("Exception in BusinessDayQueryService.valiidateSearch():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.valiidateSearch()");
            return appErrors;
        }
        
        /// <summary> 
        /// getNextBusinessDay method fetches the next business day for the location.
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param> 
        /// <returns><c>DateTime</c></returns>
        public DateTime getNextBusinessDay(string locId)
        {
            logger.debug("Entering BusinessDayQueryService.getNextBusinessDay()");
            // With no business day on record for the location, the result stays at DateTime.Now,
            // including its time of day, unless the holiday loop moves it.
            DateTime nextWorkingDay = DateTime.Now;
            try
            {
                DateTime nextBusinessDay = DateTime.Now;
                int skipDays = 0;
                MvBusinessDayDto mvBusinessDayDto = null;
                #region Previous Business Day
                // The latest business day for the location anchors the calculation.
                mvBusinessDayDto = _mvBusinessDayDao.getLatestBusinessDayForLocId(locId);
                // Fetched once here for the WeekDay check in the holiday region; getNoOfDaysToSkip
                // fetches the location again on each call.
                CdLocationDto cdLocationDto = _CdLocationDao.getCdLocation(DateTime.Now, locId);
                if (mvBusinessDayDto != null)
                {
                    // A latest date of today or later is used as the base. An older one is
                    // replaced by yesterday, so the step lands on today when today is a working
                    // day. Example with WeekDay NYYYYYN on a Wednesday and a latest day last
                    // Monday: base Tuesday, step 1, result Wednesday at the current time.
                    if (mvBusinessDayDto.BusDt.CompareTo(DateTime.Now.Date) >= 0)
                    {
                        nextBusinessDay = mvBusinessDayDto.BusDt;
                    }
                    else
                    {
                        nextBusinessDay = DateTime.Now.AddDays(-1);
                    }

                    // The skip is always at least 1, so the result is strictly after the base.
                    skipDays = getNoOfDaysToSkip(nextBusinessDay, locId, false);
                    nextBusinessDay = nextBusinessDay.AddDays(skipDays);
                }
                #endregion Previous Business Day

                #region Check For Holiday

                // Holiday stepping applies only when the SkipHoliday setting is Y, the location is
                // not the configured web-user location, and its WeekDay pattern mixes Y and N.
                if (StringUtil.equalsIgnoreCase(UtilSettings.SkipHoliday, "Y"))
                {
                    if (!StringUtil.equalsIgnoreCase(locId, UtilSettings.WebUserLocation))
                    {
                        if (cdLocationDto != null && StringUtil.contains(cdLocationDto.WeekDay, "Y") && StringUtil.contains(cdLocationDto.WeekDay, "N"))
                        {
                            CdHolidayDto cdholidayDto = null;
                            do
                            {
                                // Holidays are looked up by date with an empty second argument.
                                // Each hit moves the date to the next working day and checks the
                                // new date again, so the loop ends on the first working day
                                // without a holiday record.
                                cdholidayDto = _CdHolidayDao.getCdHolidayDto(nextBusinessDay, string.Empty);
                                skipDays = 0;
                                if (cdholidayDto != null)
                                {
                                    // getNoOfDaysToSkip never returns 0, so each pass moves the
                                    // date forward by at least one day.
                                    skipDays = getNoOfDaysToSkip(nextBusinessDay, locId, false);
                                    if (skipDays == 0)
                                        nextBusinessDay.AddDays(skipDays);
                                    else
                                        nextBusinessDay = nextBusinessDay.AddDays(skipDays);
                                }

                            } while (cdholidayDto != null);
                        }
                    }
                }  
                
                #endregion Check For Holiday
                nextWorkingDay = nextBusinessDay;
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in BusinessDayQueryService.getNextBusinessDay():" + exception);
                throw new Exception("Exception in BusinessDayQueryService.getNextBusinessDay():" + exception.Message, exception);
            }
            logger.debug("Exiting BusinessDayQueryService.getNextBusinessDay()");
            return nextWorkingDay;

        }

        /// <summary> 
        /// getNoOfDaysToSkip method get no of days to skip
        /// </summary> 
        /// <param name="busDt">The input param contains Business Date.</param> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param>
        public int getNoOfDaysToSkip(DateTime busDt, string locId, bool Holiday)
        {
            // Returns how many days to add to busDt to reach the next working day after it.
            // WeekDay is indexed by DayOfWeek, 0 for Sunday through 6 for Saturday, with Y marking
            // a working day.
            DateTime dtBussDate = DateTime.MinValue;
            // Defaults to 1. With no location, or a pattern made only of Y or only of N, the next
            // calendar day is returned.
            int noOfDaysTOSubtract = 1;
            // Looks up the location as of now; a missing location gives the default of 1.
            CdLocationDto cdLocationDto = _CdLocationDao.getCdLocation(DateTime.Now, locId);

            #region Check For Holiday

            if (cdLocationDto != null && StringUtil.contains(cdLocationDto.WeekDay, "Y") && StringUtil.contains(cdLocationDto.WeekDay, "N"))
            {
                // The search starts on the day after busDt.
                dtBussDate = busDt.AddDays(noOfDaysTOSubtract);
                int curDayOfWeek = (int)dtBussDate.DayOfWeek;
                // Finds the first working day at or after that weekday within the same week; its
                // distance from curDayOfWeek is added to the 1 already counted.
                int daysToAdd = cdLocationDto.WeekDay.IndexOf('Y', curDayOfWeek);
                if (daysToAdd == -1)
                {
                    // No working day is left this week, so the first Y of the pattern is used and
                    // 7 - curDayOfWeek moves into next week. Example: NYYYYYN with busDt on a
                    // Friday gives Saturday (6) with no Y from index 6; the first Y is at 1, so
                    // daysToAdd is 1 + 7 - 6 = 2 and the result is 3, which lands on Monday.
                    daysToAdd = cdLocationDto.WeekDay.IndexOf('Y'); // Go back to Sunday
                    daysToAdd += 7 - (curDayOfWeek);
                    noOfDaysTOSubtract += daysToAdd;
                }
                else
                {
                    // Example: NYYYYYN with busDt on a Monday gives Tuesday (2) with a Y at 2, so
                    // the result is 1 + 0 = 1. With busDt on a Saturday, Sunday (0) finds its Y at
                    // 1, so the result is 2, which also lands on Monday.
                    noOfDaysTOSubtract += (daysToAdd - curDayOfWeek);
                }
            }

            #endregion Check For Holiday
            return noOfDaysTOSubtract;
        }

        /// <summary> 
        /// getLatestBusinessDayForLocId method gets latest BusinessDay ForLocId
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param> 
        /// <returns><c>MvBusinessDayDto</c></returns>
        public MvBusinessDayDto getLatestBusinessDayForLocId(string locId)
        {
            logger.debug("Entering BusinessDayQueryService.getLatestBusinessDayForLocId()");
            MvBusinessDayDto mvBusinessDayDto = null;
            try
            {
                // Null when the location has no business day. LocName is filled only when both the
                // day and its location are found.
                mvBusinessDayDto = _mvBusinessDayDao.getLatestBusinessDayForLocId(locId);
                if (mvBusinessDayDto != null)
                {
                    CdLocationDto cdlocationDto = _CdLocationDao.getCdLocation(DateTime.Now, mvBusinessDayDto.LocId);
                    if (cdlocationDto != null)
                    {
                        mvBusinessDayDto.LocName = cdlocationDto.LocName;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getLatestBusinessDayForLocId():" + e);
                throw new Exception("Exception in BusinessDayQueryService.getLatestBusinessDayForLocId():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getLatestBusinessDayForLocId()");
            return mvBusinessDayDto;
        }
        
        /// <summary> 
        /// getnextPossibleBussinessDay method gets next PossibleBussiness Day
        /// </summary> 
        /// <param name="locId">The input param contains String. This string should be the locId.</param> 
        /// <returns><c>DateTime</c></returns>
        public DateTime getnextPossibleBussinessDay(string locId)
        {
            logger.debug("Entering BusinessDayQueryService.getnextPossibleBussinessDay()");
            // Without a latest business day, the calculation starts from today at midnight.
            DateTime nextBusinessDay = DateTime.Today;
            DateTime busDate = DateTime.Today;
            try
            {

                int bussdaysNoFirstCall = 0;
                CdHolidayDto cdholidayDto = null;
                int skipDays = 0;
                MvBusinessDayDto mvBusinessDayDto = null;
                mvBusinessDayDto = _mvBusinessDayDao.getLatestBusinessDayForLocId(locId);

                #region Nextbuss Day Calculation
                if (mvBusinessDayDto != null)
                {
                    DateTime mvBusinessDayDtobusDt = mvBusinessDayDto.BusDt;
                    // A latest date of today or later is the base. An older one is replaced by the
                    // first working day from yesterday onward, which carries the current time of
                    // day.
                    if (mvBusinessDayDtobusDt.CompareTo(DateTime.Now.Date) >= 0)
                    {
                        nextBusinessDay = mvBusinessDayDto.BusDt;
                    }
                    else
                    {
                        mvBusinessDayDtobusDt = DateTime.Now;
                        nextBusinessDay = mvBusinessDayDtobusDt.AddDays(-1);
                        bussdaysNoFirstCall = getNoOfDaysToSkip(nextBusinessDay, locId, false);
                        nextBusinessDay = nextBusinessDay.AddDays(bussdaysNoFirstCall);
                    }

                }
                else
                {
                    // do Nothing
                }

                // A further step is always applied after the base, so the result is the working
                // day after the base. Example with NYYYYYN, no latest day and today a Friday: base
                // Friday midnight, step 3, result Monday.
                bussdaysNoFirstCall = getNoOfDaysToSkip(nextBusinessDay, locId, false);

                nextBusinessDay = nextBusinessDay.AddDays(bussdaysNoFirstCall);

                #endregion Nextbuss Day Calculation


                #region Holiday Day Calculation

                do
                {
                    // Unlike getNextBusinessDay, this holiday loop runs for every location and
                    // setting and uses the one-argument holiday lookup; it stops at the first date
                    // with no holiday record.
                    cdholidayDto = _CdHolidayDao.getCdHolidayDto(nextBusinessDay);
                    skipDays = 0;
                    if (cdholidayDto != null)
                    {
                        // The skip is at least 1, so each holiday found moves the date forward.
                        skipDays = getNoOfDaysToSkip(nextBusinessDay, locId, true);
                        if (skipDays == 0)
                            nextBusinessDay.AddDays(skipDays);
                        else
                            nextBusinessDay = nextBusinessDay.AddDays(skipDays);
                    }

                } while (cdholidayDto != null);

                #endregion Holiday Day Calculation
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getnextPossibleBussinessDay():" + e);
                throw new Exception("Exception in BusinessDayQueryService.getnextPossibleBussinessDay():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getnextPossibleBussinessDay()");
            return nextBusinessDay;
        }

        /// <summary> 
        /// setStartEndTimeForBusinessDay method set start And End Time For BusinessDay.
        /// </summary> 
        /// <param name="mvBusinessDayDto">The input param of type MvBusinessDayDto.</param>
        /// <param name="locId">The locId is of a type string .</param>
        /// <param name="busDayF">The busDayF is of a type string.</param>
        /// <param name="isError">The input parameter <c>isError</c> is of type bool.</param>       
        /// <returns><c>MvBusinessDayDto</c></returns>
        public MvBusinessDayDto setStartEndTimeForBusinessDay(MvBusinessDayDto mvBusinessDayDto, string locId, string busDayF, ref bool isError)
        {

            try
            {

                // Loads the location by id alone, unlike the time-dated getCdLocation used
                // elsewhere in this class.
                CdLocationDto cDLocationDto = _CdLocationDao.getCdLocationDto(locId);
                DateTime busDate = mvBusinessDayDto.BusDt;
                // StartTs defaults to BusDt at midnight and stays that way when the location is
                // missing or BuNbr is neither 1 nor 0; EndTs then keeps whatever value came in.
                mvBusinessDayDto.StartTs = mvBusinessDayDto.BusDt;
                DateTime startTime = DateTime.MinValue;
                if (cDLocationDto != null)
                {
                    // BuNbr, read as text, selects the layout: 1 gives a window ending on a later
                    // date, and 0 gives a start and close on BusDt itself.
                    if (StringUtil.isNotBlank(cDLocationDto.BuNbr.ToString()))
                    {
                        busDayF = cDLocationDto.BuNbr.ToString();
                        #region Check For RO
                        // The location id RO is matched exactly, including case, while the BuNbr
                        // checks ignore case.
                        if (locId == "RO")
                        {
                            if (StringUtil.equalsIgnoreCase(cDLocationDto.BuNbr.ToString(), "1"))
                            {
                                // RO with BuNbr 1 uses the configured weekly window and is the
                                // only path that sets isError.
                                setStartEndTimeForFridayToSaturday(mvBusinessDayDto, ref isError, cDLocationDto);
                            }
                            else if (StringUtil.equalsIgnoreCase(cDLocationDto.BuNbr.ToString(), "0"))
                            {
                                string strStarttime;
                                // A start time equal to TimeSpan.MinValue leaves StartTs at BusDt
                                // midnight.
                                if (cDLocationDto.BusStartTime != TimeSpan.MinValue)
                                {
                                    // Timestamps are built as text (the date, a space, then the
                                    // TimeSpan, which prints as hh:mm:ss for times under a day)
                                    // and parsed back by StringUtil.ConvertToDateTime.
                                    DateTime Time = StringUtil.ConvertToDateTime(StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusStartTime.ToString());
                                    mvBusinessDayDto.StartTs = Time;
                                }
                                #region If End Time is not 0.00
                                string strendTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                // The close time is applied only when its hour is above 0; a close
                                // of 00:30 has Hours 0, so EndTs stays as it was.
                                if (cDLocationDto.BusCloseTime.Hours > 0)
                                {
                                    string endTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                    mvBusinessDayDto.EndTs = StringUtil.ConvertToDateTime(endTime);
                                }
                                #endregion If End Time is not 0.00
                            }
                        }
                        #endregion Check For RO
                        else
                        {
                            #region Check For ADM
                            // ADM is also matched exactly, including case.
                            if (locId == "ADM")
                            {
                                if (StringUtil.equalsIgnoreCase(cDLocationDto.BuNbr.ToString(), "1"))
                                {
                                    // BusStartTime is used here without the MinValue check that
                                    // the BuNbr 0 branches make.
                                    DateTime showstartTime = StringUtil.ConvertToDateTime(StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusStartTime.ToString());
                                    mvBusinessDayDto.StartTs = showstartTime;

                                    #region If End Time is not 0.00
                                    string endTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                    // ADM with BuNbr 1 ends at BusCloseTime on the next day, only
                                    // when that close hour is above 0. Example: start 22:00 and
                                    // close 06:00 on BusDt the 10th give 10th 22:00 to 11th 06:00.
                                    if (cDLocationDto.BusCloseTime.Hours > 0)
                                    {
                                        string shtuostartTime = StringUtil.DateToString(mvBusinessDayDto.BusDt.AddDays(1)) + " " + cDLocationDto.BusCloseTime.ToString();
                                        mvBusinessDayDto.EndTs = StringUtil.ConvertToDateTime(shtuostartTime);
                                    }
                                    #endregion If End Time is not 0.00
                                }
                                else if (StringUtil.equalsIgnoreCase(cDLocationDto.BuNbr.ToString(), "0"))
                                {
                                    string strStarttime;
                                    if (cDLocationDto.BusStartTime != TimeSpan.MinValue)
                                    {
                                        DateTime Time = StringUtil.ConvertToDateTime(StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusStartTime.ToString());
                                        mvBusinessDayDto.StartTs = Time;
                                    }
                                    #region If End Time is not 0.00
                                    string strendTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                    if (cDLocationDto.BusCloseTime.Hours > 0)
                                    {
                                        string endTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                        mvBusinessDayDto.EndTs = StringUtil.ConvertToDateTime(endTime);

                                    }

                                    #endregion If End Time is not 0.00
                                }
                            }
                            #endregion Check For ADM
                            else
                            {
                                #region Others Location
                                if (StringUtil.equalsIgnoreCase(cDLocationDto.BuNbr.ToString(), "1"))
                                {
                                    DateTime showstartTime = StringUtil.ConvertToDateTime(StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusStartTime.ToString());
                                    mvBusinessDayDto.StartTs = showstartTime;

                                    #region If End Time is not 0.00
                                    // Other locations with BuNbr 1 always set EndTs to
                                    // BusCloseTime on the next day, even when the close hour is 0;
                                    // a close of 00:00 gives BusDt plus one day at midnight.
                                    string shtuostartTime = StringUtil.DateToString(mvBusinessDayDto.BusDt.AddDays(1)) + " " + cDLocationDto.BusCloseTime.ToString();
                                    mvBusinessDayDto.EndTs = StringUtil.ConvertToDateTime(shtuostartTime);
                                    #endregion If End Time is not 0.00
                                }
                                else if (StringUtil.equalsIgnoreCase(cDLocationDto.BuNbr.ToString(), "0"))
                                {
                                    string strStarttime;
                                    // Other locations with BuNbr 0 follow the same same-day rules
                                    // as the RO and ADM branches.
                                    if (cDLocationDto.BusStartTime != TimeSpan.MinValue)
                                    {
                                        DateTime Time = StringUtil.ConvertToDateTime(StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusStartTime.ToString());
                                        mvBusinessDayDto.StartTs = Time;
                                    }
                                    #region If End Time is not 0.00
                                    string strendTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                    if (cDLocationDto.BusCloseTime.Hours > 0)
                                    {
                                        string endTime = StringUtil.DateToString(mvBusinessDayDto.BusDt) + " " + cDLocationDto.BusCloseTime.ToString();
                                        mvBusinessDayDto.EndTs = StringUtil.ConvertToDateTime(endTime);
                                    }
                                    #endregion If End Time is not 0.00
                                }
                                #endregion
                            }
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                // Failures from parsing the built strings land here and are rethrown wrapped.
                logger.fatal("exception in setStartEndTimeForBusinessDay() while fetching Data.", exception);
                throw new Exception("Exception in BusinessDayQueryService.setStartEndTimeForBusinessDay():" + exception.Message, exception);
            }
            // Returns the same instance it was given, now changed in place.
            return mvBusinessDayDto;
        }

        /// <summary> 
        /// setStartEndTimeForFridayToSaturday method set start And End Time For BusinessDay
        /// </summary>  
        /// <param name="mvBusinessDayDto">The input param of type MvBusinessDayDto.</param> 
        /// <param name="isError">The input parameter <c>isError</c> is of type bool output param.</param>
        /// <param name="cDLocationDto">The input param of type CdLocationDto.</param>        
        /// <returns><c>MvBusinessDayDto</c></returns>
        public MvBusinessDayDto setStartEndTimeForFridayToSaturday(MvBusinessDayDto mvBusinessDayDto, ref bool isError, CdLocationDto cDLocationDto)
        {

            try
            {

                string Time = "";
                string fromDate = "";
                string toDate = "";
                // A setting from 0 to 6 chooses the weekday the window starts on, in DayOfWeek
                // order from Sunday; any other value keeps Saturday.
                int day = UtilSettings.DayOfWeekToStartBus;
                DayOfWeek mydayOfWeek = DayOfWeek.Saturday;
                switch (day)
                {
                    case 0:
                        mydayOfWeek = DayOfWeek.Sunday;
                        break;
                    case 1:
                        mydayOfWeek = DayOfWeek.Monday;
                        break;
                    case 2:
                        mydayOfWeek = DayOfWeek.Tuesday;
                        break;
                    case 3:
                        mydayOfWeek = DayOfWeek.Wednesday;
                        break;
                    case 4:
                        mydayOfWeek = DayOfWeek.Thursday;
                        break;
                    case 5:
                        mydayOfWeek = DayOfWeek.Friday;
                        break;
                    case 6:
                        mydayOfWeek = DayOfWeek.Saturday;
                        break;
                }
                // The start date is the latest such weekday on or before today, regardless of the
                // record's BusDt. For example, setting 5 on a Wednesday gives last Friday.
                Time = StringUtil.DateToString(getPreviousDate(DateTime.Now, mydayOfWeek));
                Time += " " + cDLocationDto.BusStartTime.ToString();
                mvBusinessDayDto.StartTs = StringUtil.ConvertToDateTime(Time);
                // The end is the start date plus NoOfDaysROBussDay days at BusCloseTime; with 7
                // days and a Friday start, it is the following Friday at close time.
                toDate = StringUtil.DateToString(mvBusinessDayDto.StartTs.AddDays(UtilSettings.NoOfDaysROBussDay)) + " " + cDLocationDto.BusCloseTime.ToString();
                // isError is reset to false for the caller once the start has been built.
                isError = false;
                mvBusinessDayDto.EndTs = StringUtil.ConvertToDateTime(toDate);

            }
            catch (Exception exception)
            {
                logger.fatal("exception in setStartEndTimeForFridayToSaturday() while fetching Data.", exception);
                throw new Exception("Exception in BusinessDayQueryService.setStartEndTimeForFridayToSaturday():" + exception.Message, exception);
            }
            return mvBusinessDayDto;
        }

        /// <summary> 
        /// getPreviousDate method gets the  previuos date from current date.
        /// </summary> 
        /// <param name="currentDate">The input param of type DateTime .</param> 
        /// <param name="dow">The input param of type DayOfWeek.</param>        
        /// <returns><c>DateTime</c></returns>
        private DateTime getPreviousDate(DateTime currentDate, DayOfWeek dow)
        {
            // Walks back one day at a time from midnight of currentDate. If currentDate already
            // falls on dow, it is returned as is, so at most six steps are taken.
            DateTime selectedDate = currentDate.Date;

            while (selectedDate.DayOfWeek != dow)
            {
                selectedDate = selectedDate.AddDays(-1.0);
            }
            return selectedDate;
        }

        /// <summary> 
        /// getMvBusinessDayDtos method fetches the Business Days list.
        /// </summary> 
        /// <param name="busDt">The input param contains busDt.</param>
        /// <param name="locId">The input param contains locId.</param>
        /// <returns><c>List<MvBusinessDayDto></c></returns>
        public List<MvBusinessDayDto> getMvBusinessDayDtos(DateTime busDt, string locId)
        {
            logger.debug("Entering BusinessDayQueryService.getMvBusinessDayDtos()");
            List<MvBusinessDayDto> businessDayDtoList = null;
            try
            {
                // Passes the call straight to the DAO, without filling in location names.
                businessDayDtoList = _mvBusinessDayDao.getMvBusinessDayDtos(busDt, locId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayQueryService.getMvBusinessDayDtos():" + e);
                throw new Exception("Exception in BusinessDayQueryService.getMvBusinessDayDtos():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayQueryService.getMvBusinessDayDtos()");
            return businessDayDtoList;
        }
    }
}
