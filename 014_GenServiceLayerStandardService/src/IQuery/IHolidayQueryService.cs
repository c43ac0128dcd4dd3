/*
 * Declares five isHoliday overloads that drop arguments in turn, from date, weekday, holiday-table
 * flag and app type down to app type alone. appType is the only argument present in every
 * overload.
 */
using System;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IHolidayQueryService
    {
    
        Boolean isHoliday(DateTime today, string weekDay, string checkHolidayTable,string appType);

        Boolean isHoliday(string weekDay, string checkHolidayTable,string appType);

        Boolean isHoliday(string weekDay, string appType);

        Boolean isHoliday(DateTime today, string appType);

        Boolean isHoliday(string appType);
    }
}
