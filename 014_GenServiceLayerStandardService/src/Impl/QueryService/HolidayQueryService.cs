/*
 * Decides whether a date counts as a holiday from a seven-character week mask and, for working
 * days, an optional lookup in a holiday table through a DAO. The four-argument isHoliday holds all
 * the logic. The other overloads only fill in DateTime.Now or values from HolidayConstants and
 * call it. Bad input is rejected inside the try block, so it is logged as fatal and rethrown
 * wrapped, just like a database failure.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class HolidayQueryService : IHolidayQueryService
    {
        private readonly CdHolidayDao _CdHolidayDao;

        private static AppLogger Applogger = new AppLogger(typeof(HolidayQueryService));

        public HolidayQueryService(CdHolidayDao cdHolidayDao)
        {
            _CdHolidayDao = cdHolidayDao;
        }

        /// <summary>
        /// Throws when today is DateTime.MinValue, weekDay is null, or checkHolidayTable is not
        /// exactly one character. appType is accepted but does not enter the decision below.
        /// </summary>
        public bool isHoliday(DateTime today, string weekDay, string checkHolidayTable,
            string appType)
        {
            var isHoliday = false;
            try
            {
                if (today == DateTime.MinValue || weekDay == null || checkHolidayTable == null
                    || checkHolidayTable.Length != 1)
                {
                    throw new Exception("input parameter is not correct: today:" +
                                                    today + " : weekDay: " + weekDay +
                                                    " : checkHolidayTable: " + checkHolidayTable);
                }

                // A mask of the wrong length is not an error. It falls back to every day working,
                // which also keeps the Substring below in range.
                if (weekDay.Length != 7)
                {
                    weekDay = "YYYYYYY";
                }

                // DayOfWeek converts to 0 for Sunday through 6 for Saturday, so the mask starts on
                // Sunday. With "NYYYYYN", a Saturday picks index 6, 'N', and is a holiday with no
                // table lookup. A Wednesday picks index 3, 'Y', and goes on to the table check.
                var isWeekDay = weekDay.Substring(Convert.ToInt32(today.DayOfWeek), 1);

                if (StringUtil.equalsIgnoreCase(isWeekDay, "Y"))
                {
                    // Only a working day with the flag "Y" queries the table. A found DTO makes
                    // the day a holiday; null leaves it a working day.
                    if (StringUtil.equalsIgnoreCase(checkHolidayTable, "Y"))
                    {
                        var cdHolidayDto =
                            _CdHolidayDao.getCdHolidayDto(today);
                        if (cdHolidayDto != null)
                        {
                            isHoliday = true;
                        }
                    }
                }
                else
                {
                    isHoliday = true;
                }
            }
            catch (Exception Ex)
            {
                Applogger.fatal("Exception in HolidayServiceSpringImpl.isHoliday: " +
                                                Ex.Message, Ex);
                throw new Exception("Exception in HolidayServiceSpringImpl.isHoliday: " +
                                                Ex.Message, Ex);
            }
            finally
            {
            }
            return isHoliday;
        }

        public bool isHoliday(string weekDay, string checkHolidayTable, string appType)
        {
            // DateTime.Now is the local clock, time of day included.
            var sysDateTimeNow = DateTime.Now;
            var isHoliday = this.isHoliday(sysDateTimeNow, weekDay, checkHolidayTable, appType);
            return isHoliday;
        }

        public bool isHoliday(string weekDay, string appType)
        {
            var isHoliday = this.isHoliday(DateTime.Now, weekDay, HolidayConstants.CHECK_HOLIDAY_TABLE, appType);
            return isHoliday;
        }

        /// <summary>
        /// Fills the mask and table flag from HolidayConstants; appType is forwarded as given.
        /// </summary>
        public bool isHoliday(DateTime today, string appType)
        {
            var isHoliday = this.isHoliday(today, HolidayConstants.WEEK_DAY, HolidayConstants.CHECK_HOLIDAY_TABLE,
                appType);
            return isHoliday;
        }

        public bool isHoliday(string appType)
        {
            var isHoliday = this.isHoliday(DateTime.Now, HolidayConstants.WEEK_DAY,
                HolidayConstants.CHECK_HOLIDAY_TABLE, appType);
            return isHoliday;
        }
    }
}
