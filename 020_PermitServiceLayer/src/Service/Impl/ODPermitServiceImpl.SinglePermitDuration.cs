/*
 * Works out how long a single-trip permit lasts and which calendar days it covers.
 * getSinglePermitDuration picks a day count from ODOWSettings using route distance, whether the
 * route crosses a border, and whether the start date falls in the configured summer season.
 * getSinglePermitDurationDates turns a day count into a dictionary of dates. It first calls
 * SingleTripEligibleForWeekend to learn whether the load is within the configured HTA dimension
 * and weight limits. It then skips weekends, checks holidays, and calls itself on the day after
 * the last date to add the days lost to holidays. Each method logs entry and exit and rethrows any
 * failure as a new Exception that carries the method name and wraps the original as its inner
 * exception.
 */
namespace PermitServiceLayer.Service.Impl
{
    using GenDataLayer.Dao;
    using GenServiceLayer.service;
    using GenServiceLayer.service.Impl;
    using GenUtil.Dto.Enterprise;
    using GenUtil.Dto.OO;
    using GenUtil.Dto.OO.Vo;
    using GenUtil.Dto.Routing;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using PermitGenUtil.Util;
    using PermitServiceLayer.Service.Impl;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Xml.Linq;


    public partial class ODPermitServiceImpl : ODPermitService
    {


        /// <summary>
        /// The result always comes from ODOWSettings. A distance at or below the threshold gives
        /// the short "Lessthan" count in any season. Above the threshold, a month listed in
        /// SummerMonths gives the summer count, with two exceptions: the first listed month counts
        /// as summer only from its second Sunday, and the last listed month only up to and
        /// including its first Sunday. For example, with SummerMonths "3,4,5", a start in month 4
        /// gives summer, and a start in month 3 before its second Sunday gives winter.
        /// </summary>
        public int getSinglePermitDuration(DateTime startdate, McsPermitRouteDto mcsPermitRouteDto)
        {
            logger.debug("Entering ODPermitServiceImpl.GetSinglePermitDuration()");
            int duration = 0;
            try
            {
                // A blank distance is written back to the caller's dto as "0", so the route object
                // is changed, and the distance then always falls in the short band.
                if (StringUtil.isBlank(mcsPermitRouteDto.TotalDist)) { mcsPermitRouteDto.TotalDist = "0"; }

                // Only the exact text "Y" selects the border-crossing settings; any other value,
                // null included, takes the within-province branch.
                if (mcsPermitRouteDto.BorderCrossingF == "Y")
                {
                    if (Convert.ToDecimal(mcsPermitRouteDto.TotalDist) <= Convert.ToDecimal(ODOWSettings.SingleBorderCrossingDistance))
                    { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceLessthanDays); }
                    else
                    {
                        string[] summerMonths = ODOWSettings.SummerMonths.Split(',');
                        // First and Last are taken by position in the list as written in the
                        // setting, not as the smallest and largest month numbers.
                        List<int> summerIntMonthList = summerMonths.Select(a => Convert.ToInt32(a)).ToList();
                        int firstMonth = summerIntMonthList.First();
                        int lastMonth = summerIntMonthList.Last();
                        DateTime startDT = StringUtil.ConvertToDateTime(startdate);
                        // Membership is a string match of the month number against the split
                        // entries, so an entry such as " 7" or "07" would not match month 7.
                        if (summerMonths.Contains(Convert.ToString(startDT.Month)))
                        {
                            if (startDT.Month == firstMonth)
                            {
                                // The comparison is inclusive, so a start exactly at the value
                                // returned for the second Sunday already counts as summer.
                                var Summerweekstartdate = AppUtil.GetNthWeekofMonth(new DateTime(startDT.Year, startDT.Month, 01), 2, DayOfWeek.Sunday); //----- Second sunday of Summer month
                                if (startDT >= Summerweekstartdate)
                                { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceMorethanDaysSummer); }
                                else
                                { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceMorethanDaysWinter); }
                            }
                            else if (startDT.Month == lastMonth)
                            {
                                // Here the test is <=, so a start on or before the returned
                                // first-Sunday value still gets the summer count, and anything
                                // later in that month gets the winter count.
                                var winterweekstartdate = AppUtil.GetNthWeekofMonth(new DateTime(startDT.Year, startDT.Month, 01), 1, DayOfWeek.Sunday); //------ First sunday of Winter month
                                if (startDT <= winterweekstartdate)
                                { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceMorethanDaysSummer); }
                                else
                                { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceMorethanDaysWinter); }
                            }

                            else
                            { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceMorethanDaysSummer); }
                        }
                        else
                        { duration = Convert.ToInt16(ODOWSettings.SingleBorderCrossingDistanceMorethanDaysWinter); }
                    }
                }
                else
                {
                    // Same distance and season logic as the border branch, but it reads the
                    // within-province settings.
                    if (Convert.ToDecimal(mcsPermitRouteDto.TotalDist) <= Convert.ToDecimal(ODOWSettings.SingleWithinProvinceDistance))
                    { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceLessthanDays); }
                    else
                    {
                        string[] summerMonths = ODOWSettings.SummerMonths.Split(',');
                        DateTime startDT = StringUtil.ConvertToDateTime(startdate);
                        if (summerMonths.Contains(Convert.ToString(startDT.Month))) 
                        {
                            List<int> summerIntMonthList = summerMonths.Select(a => Convert.ToInt32(a)).ToList();
                            int firstMonth = summerIntMonthList.First();
                            int lastMonth = summerIntMonthList.Last();                          
                            if (summerMonths.Contains(Convert.ToString(startDT.Month))) 
                            {

                                if (startDT.Month == firstMonth)
                                {
                                    var Summerweekstartdate = AppUtil.GetNthWeekofMonth(new DateTime(startDT.Year, startDT.Month, 01), 2, DayOfWeek.Sunday); //----- Second sunday of Summer month
                                    if (startDT >= Summerweekstartdate)
                                    { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceMorethanDaysSummer); }
                                    else
                                    { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceMorethanDaysWinter); }
                                }
                                else if (startDT.Month == lastMonth)
                                {
                                    var winterweekstartdate = AppUtil.GetNthWeekofMonth(new DateTime(startDT.Year, startDT.Month, 01), 1, DayOfWeek.Sunday); //------ First sunday of Winter month
                                    if (startDT <= winterweekstartdate)
                                    { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceMorethanDaysSummer); }
                                    else
                                    { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceMorethanDaysWinter); }
                                }
                                else
                                { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceMorethanDaysSummer); }
                            }

                        }
                        else
                        { duration = Convert.ToInt16(ODOWSettings.SingleWithinProvinceDistanceMorethanDaysWinter); }


                    }
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.GetSinglePermitDuration():" + e);
                // The log line gets the full exception text, while the new exception carries only
                // e.Message and keeps the original as its inner exception.
                throw new Exception("Exception in ODPermitServiceImpl.GetSinglePermitDuration():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.GetSinglePermitDuration()");
            return duration;
        }


        /// <summary>
        /// Keys for ordinary permit days are the date at 23.99 hours (23:59:24) with value false.
        /// Days that take up a holiday's slot are re-keyed at noon with value true. When
        /// checkForValid is set and the start date fails a check, Isvalid becomes false, an error
        /// is added to appErrors, and an empty dictionary is returned.
        /// </summary>
        public Dictionary<DateTime, bool> getSinglePermitDurationDates(DateTime startdate, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, int duration, out bool Isvalid, bool checkForValid, AppErrors appErrors, string laneType, SessionContext context, bool WeekendTravelF)
        {
            logger.debug("Entering ODPermitServiceImpl.getSinglePermitDurationDates()");
            //Lookup all weekends and holidays and create boolean List
            Dictionary<DateTime, bool> dates = new Dictionary<DateTime, bool>();
            // Isvalid is assigned before the try so the out parameter is set on every path.
            Isvalid = true;
            //check if vehicle is eligible for weeknd travel 
            bool withinHTA = false;
            try
            {
                // The returned bool is ignored; only the withinHTA out value is used below.
                SingleTripEligibleForWeekend(startdate, mcsPermitOdowLoadDimDto, laneType, context, out withinHTA);

                // The start-date checks run only when checkForValid is true; the recursive call
                // below passes false, so the added days are never re-validated.
                if (checkForValid)
                {
                    if (startdate.DayOfWeek == DayOfWeek.Saturday || startdate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        if (!WeekendTravelF)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4106"));
                            Isvalid = false;
                        }
                    }
                    //Check the start date against holidays
                    if (GenDaoFactory.getCdHolidayDao().getCdHolidayDto(startdate) != null)
                    {
                        // Any holiday record for the start date rejects it unless the load is
                        // within HTA; unlike the extension logic below, this check is not limited
                        // to HolCd "C".
                        if (!withinHTA)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4107"));
                            Isvalid = false;
                        }
                    }
                }
                //If Isvalid is false code should not go further
                if (Isvalid)
                {

                    //Add Base dates and check weekends
                    DateTime dumStartdate = startdate;

                    // The loop bound is re-read on each pass, so incrementing duration on a
                    // skipped weekend day walks one day further. For example, duration 3 starting
                    // Friday without WeekendTravelF: Friday is added, Saturday and Sunday raise
                    // duration to 5, and Monday and Tuesday are added, giving Friday, Monday and
                    // Tuesday.
                    for (int i = 0; i < duration; i++)
                    {

                        if (dumStartdate.DayOfWeek == DayOfWeek.Saturday || dumStartdate.DayOfWeek == DayOfWeek.Sunday)
                        {
                            if (WeekendTravelF)
                            { dates.Add(dumStartdate.Date.AddHours(23.99), false); }
                            else
                            { duration++; }

                        }
                        else
                        { dates.Add(dumStartdate.Date.AddHours(23.99), false); }

                        dumStartdate = dumStartdate.AddDays(1);

                    }
                    // This is the last permit day. If duration is zero or less, dates is empty,
                    // Last throws, and the catch wraps the exception.
                    DateTime dumDate = dates.OrderBy(a => a.Key).Last().Key;
                    DateTime validenddate = new DateTime(dumDate.Ticks);

                    //Fetch Special condition for Holidays
                    List<XElement> paraValueList = new List<XElement>();
                    var specialConditionService = odowServiceLocator.GetSpecialConditionService();
                    paraValueList.AddRange(specialConditionService.GetRulsetCollection(PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement.HOLIDAY_BUSSINESS_RULES, PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.PopulateInfo, 0, false));
                    var xMLHolyBussinessRuleVO = specialConditionService.XEelementToXMLHolyBussinessRuleVO(paraValueList.FirstOrDefault(), context);

                    //fetch holiday list from start date
                    var holidayList = GenDaoFactory.getCdHolidayDao().getCdHolidayList(startdate, validenddate);
                    // Only holidays with HolCd "C" between the start and the last permit day take
                    // part in the extension logic.
                    holidayList = holidayList.Where(a => a.HolCd == "C").ToList();
                    var holidays = holidayList.Select(a => a.HolDt).ToList();
                    var permitHoldayF = false;
                    // Within-HTA loads are not extended past the last day for a following holiday.
                    if (!withinHTA)
                    {
                        //-------------------check if next day is holiday
                        DateTime Nextday = validenddate.Date.AddHours(24);
                        CdHolidayDto NextdayHoliday = GenDaoFactory.getCdHolidayDao().getCdHolidayDto(Nextday);
                        //------ Extend validity if Next day is weekend
                        if (!WeekendTravelF)
                        {
                            // Without weekend travel, a non-holiday Saturday moves the probe to
                            // Sunday, and then a non-holiday Sunday moves it to Monday. For
                            // example, if the last day is Friday and Monday is a holiday, the
                            // probe goes Saturday, Sunday, Monday, and finds the holiday.
                            if (Nextday.Date.DayOfWeek == DayOfWeek.Saturday && NextdayHoliday == null)
                            {
                                Nextday = Nextday.Date.AddHours(24);
                                NextdayHoliday = GenDaoFactory.getCdHolidayDao().getCdHolidayDto(Nextday);
                            }
                            if (Nextday.Date.DayOfWeek == DayOfWeek.Sunday && NextdayHoliday == null)
                            {
                                Nextday = Nextday.Date.AddHours(24);
                                NextdayHoliday = GenDaoFactory.getCdHolidayDao().getCdHolidayDto(Nextday);
                            }
                        }

                        if (NextdayHoliday != null)
                        {
                            // The found holiday goes into both holidays and dates, so
                            // nonWeekendDates counts it. permitHoldayF records this so the count
                            // is reduced by one further down, since the day lay outside the
                            // original range.
                            holidays.Add(NextdayHoliday.HolDt);
                            dates.Add(NextdayHoliday.HolDt.AddHours(23.99), false);
                            permitHoldayF = true;

                        }
                    }
                    // The holidays among the trip's days (the one added just above included): the
                    // days the trip is extended for below. Every entry in dates is still false
                    // here, so without the holiday test it selected every day and the extension
                    // below called itself without end. It is a deferred query, evaluated when
                    // counted and copied below, before dates is changed.
                    var nonWeekendDates = dates.Where(a => a.Value == false && holidays.Any(h => h.Date == a.Key.Date));

                    // Weekend holidays that are not in dates (they are skipped when weekend travel
                    // is off) are collected here when they fall on or after the first entry of
                    // dates. A Saturday holiday qualifies only if neither the following Sunday nor
                    // Monday is also a holiday, and a Sunday holiday only if the following Monday
                    // is not.
                    List<KeyValuePair<DateTime, bool>> MondayHolDateList = new List<KeyValuePair<DateTime, bool>>();
                    //add MondayHolDate Incase Picked date occurs on close to holiday weekend
                    if (!withinHTA)
                    {
                        if (holidays.Count > 0)
                        {
                            // The collection is attempted only when at least one holiday in the
                            // list falls on a Sunday or a Monday.
                            if (holidays.Any(a => a.Date.DayOfWeek == DayOfWeek.Sunday || a.Date.DayOfWeek == DayOfWeek.Monday))
                            {
                                foreach (DateTime weekhol in holidays)
                                {
                                    if (!dates.Any(a => a.Key.Date == weekhol.Date))
                                    {
                                        if (weekhol.Date.DayOfWeek == DayOfWeek.Sunday || weekhol.Date.DayOfWeek == DayOfWeek.Saturday)
                                        {
                                            DateTime nxtday = weekhol.Date.AddHours(24);
                                            DateTime nxtToNxtday = nxtday.Date.AddHours(24);
                                            DateTime addDateDat = dates.First().Key;
                                            DateTime addDate = new DateTime(addDateDat.Ticks);
                                            if (weekhol.Date.DayOfWeek == DayOfWeek.Saturday && !(holidays.Any(a => a.Date == nxtday.Date) || holidays.Any(a => a.Date == nxtToNxtday.Date)))
                                            {
                                                if (weekhol.Date >= addDate.Date)
                                                {
                                                    MondayHolDateList.Add(new KeyValuePair<DateTime, bool>(weekhol.Date.AddHours(23.99), false));
                                                }
                                            }
                                            else if (weekhol.Date.DayOfWeek == DayOfWeek.Sunday && !holidays.Any(a => a.Date == nxtday.Date))
                                            {
                                                if (weekhol.Date >= addDate.Date)
                                                {
                                                    MondayHolDateList.Add(new KeyValuePair<DateTime, bool>(weekhol.Date.AddHours(23.99), false));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This is the provisional number of extra days: holidays found among the
                    // permit days plus the collected weekend holidays.
                    int nonWeekendDateCount = nonWeekendDates.Count() + MondayHolDateList.Count();


                    //Add holidays and MondayHolDate to permit base dates
                    Dictionary<DateTime, bool> nextDateList = new Dictionary<DateTime, bool>(nonWeekendDateCount);
                    foreach (KeyValuePair<DateTime, bool> item in nonWeekendDates)
                    {
                        nextDateList.Add(item.Key, item.Value);
                    }

                    foreach (KeyValuePair<DateTime, bool> item in MondayHolDateList)
                    {
                        nextDateList.Add(item.Key, item.Value);
                    }

                    int i1 = 0;
                    if (nonWeekendDateCount > 0)
                    {
                        // For each holiday, the loop steps back one day at a time, past days that
                        // are themselves in this list and, without weekend travel, past Saturdays
                        // and Sundays, to find the nearest earlier working day. For example, for a
                        // Monday holiday without weekend travel, i stops at 3, which is Friday.
                        foreach (KeyValuePair<DateTime, bool> item in nextDateList)
                        {
                            int i = 1;
                            if (WeekendTravelF)
                            {
                                while (nextDateList.Any(d => d.Key.Date == item.Key.Date.AddDays(-i)))
                                {
                                    i++;
                                }
                            }
                            else
                            {
                                while (item.Key.Date.AddDays(-i).DayOfWeek == DayOfWeek.Saturday || item.Key.Date.AddDays(-i).DayOfWeek == DayOfWeek.Sunday || nextDateList.Any(d => d.Key.Date == item.Key.Date.AddDays(-i)))
                                {
                                    i++;
                                }
                            }
                            // check is a deferred query over dates and is evaluated at each Count
                            // and First below.
                            var check = dates.Where(a => a.Key.Date == item.Key.Date.AddDays(-i));
                            //If holiday occurs within permit start and end date and permti start date is not on holiday make it valid
                            if (withinHTA)
                            {
                                // A within-HTA load keeps the holiday as a travel day, re-keyed at
                                // noon with value true.
                                dates.Remove(item.Key);
                                dates.Add(item.Key.Date.AddHours(12), true);
                            }
                            else if (check.Count() != 0)
                            {
                                // An earlier day that is still false is turned into a noon key
                                // with value true, and i1 counts it as an extra day to add. A day
                                // already true is left alone and not counted again.
                                if (!check.First().Value)
                                {
                                    DateTime dumDat = (check.First().Key);
                                    DateTime dumkey = new DateTime(dumDat.Ticks);
                                    dates.Remove(check.First().Key);
                                    dates.Add(dumkey.Date.AddHours(12), true);
                                    i1++;
                                }
                                // The holiday itself is always removed from the dates of a load
                                // that is not within HTA; Remove does nothing for weekend holidays
                                // that were never in dates.
                                dates.Remove(item.Key);
                            }
                            else
                            { dates.Remove(item.Key); }
                        }
                        if (permitHoldayF)
                        {
                            // The probed holiday after the last day was outside the original
                            // range, so it does not add a day of its own.
                            nonWeekendDateCount--;
                        }
                        // The collected weekend holidays are taken back out of the count, so they
                        // add days only through i1. The extension count is then the holidays
                        // inside the range plus the earlier days marked true.
                        nonWeekendDateCount = nonWeekendDateCount - MondayHolDateList.Count();
                        // The recursion starts the day after the last permit day and skips
                        // start-date validation. Its out value overwrites Isvalid, which it sets
                        // to true at its start. The dates it returns are merged into this
                        // dictionary.
                        foreach (KeyValuePair<DateTime, bool> item in getSinglePermitDurationDates(validenddate.AddDays(1), mcsPermitOdowLoadDimDto, nonWeekendDateCount + i1, out Isvalid, false, appErrors, laneType, context, WeekendTravelF))
                        {
                            dates.Add(item.Key, item.Value);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getSinglePermitDurationDates():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.getSinglePermitDurationDates():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getSinglePermitDurationDates()");
            return dates;
        }

        /// <summary>
        /// The method reads the permit's HTA_WEIGHT_OPTION property and sets withinHTA, the same
        /// value it returns. With OPT-1, the dto's own overall height, width, length and group
        /// weight are compared with the settings. With OPT-2, the largest allowed height, width and
        /// length across the load chart values are compared instead, still with the dto's group
        /// weight. Any other option value leaves withinHTA false.
        /// </summary>
        public bool SingleTripEligibleForWeekend(DateTime startdate, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, string laneType, SessionContext context, out bool withinHTA)
        {
            logger.debug("Entering ODPermitServiceImpl.SingleTripEligibleForWeekend()");
            withinHTA = false;
            try
            {
                var permitLoadChartvalLst = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                // This is the default weight limit; only OPT-1 can replace it with the
                // mobile-crane limit.
                double OverallWeight = Convert.ToDouble(ODOWSettings.OVERALL_WEIGHT);
                string withInHTA = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, GenUtil.Util.OO.ODOWConstants.PropertyNm.HTA_WEIGHT_OPTION, context.PermitSeqNbr).PropertyValue;
                if (StringUtil.equalsIgnoreCase(withInHTA, "OPT-1"))
                {
                    // Only the first load chart value's LoadType decides whether the mobile-crane
                    // weight limit applies.
                    if (permitLoadChartvalLst != null && ((McsPermitLoadChartValDto)permitLoadChartvalLst[0]).LoadType == ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE)
                    {
                        OverallWeight = Convert.ToDouble(ODOWSettings.OVERALL_WEIGHT_MOBILE_CRANE);
                    }
                    // Each limit is inclusive, and the width limit is chosen by laneType:
                    // SINGLE_LANE uses the single-lane setting, and any other lane type uses the
                    // multi-lane setting.
                    if (mcsPermitOdowLoadDimDto.OverAllHeight <= Convert.ToDecimal(ODOWSettings.OVERALL_HEIGHT) && mcsPermitOdowLoadDimDto.OverAllWidth <= (laneType == ODOWConstants.LaneType.SINGLE_LANE ? Convert.ToDecimal(ODOWSettings.OVERALL_WIDTH_SINGLE_LANE) : Convert.ToDecimal(ODOWSettings.OVERALL_WIDTH_MULTI_LANE)) && mcsPermitOdowLoadDimDto.OverAllLength <= Convert.ToDecimal(ODOWSettings.OVERALL_LENGTH) && mcsPermitOdowLoadDimDto.GroupWeight <= OverallWeight)
                    {
                        withinHTA = true;
                    }
                    else
                    {
                        withinHTA = false;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(withInHTA, "OPT-2"))
                {
                    // Max throws on an empty list, and the catch below wraps that exception like
                    // any other failure.
                    decimal LoadMaxAllwdLength = permitLoadChartvalLst.Select(a => a.AllwdLength).Max();
                    decimal LoadMaxAllwdHeight = permitLoadChartvalLst.Select(a => a.AllwdHeight).Max();
                    decimal LoadMaxAllwdWidthMultiLane = permitLoadChartvalLst.Select(a => a.AllwdWidthMultiLane).Max();
                    decimal LoadMaxAllwdWidthSingleLane = permitLoadChartvalLst.Select(a => a.AllwdWidthTwoLane).Max();
                    // For a single lane the value comes from AllwdWidthTwoLane; every other lane
                    // type uses AllwdWidthMultiLane.
                    decimal Width = (laneType == ODOWConstants.LaneType.SINGLE_LANE) ? LoadMaxAllwdWidthSingleLane : LoadMaxAllwdWidthMultiLane;
                    double GroupWeigh = mcsPermitOdowLoadDimDto.GroupWeight;

                    if (LoadMaxAllwdHeight <= Convert.ToDecimal(ODOWSettings.OVERALL_HEIGHT) && Width <= (laneType == ODOWConstants.LaneType.SINGLE_LANE ? Convert.ToDecimal(ODOWSettings.OVERALL_WIDTH_SINGLE_LANE) : Convert.ToDecimal(ODOWSettings.OVERALL_WIDTH_MULTI_LANE)) && LoadMaxAllwdLength <= Convert.ToDecimal(ODOWSettings.OVERALL_LENGTH) && GroupWeigh <= OverallWeight)
                    {
                        withinHTA = true;
                    }
                    else
                    {
                        withinHTA = false;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.SingleTripEligibleForWeekend():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.SingleTripEligibleForWeekend():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.SingleTripEligibleForWeekend()");
            // The return value always equals the out parameter, so callers can use either.
            return withinHTA;
        }


    }
}
