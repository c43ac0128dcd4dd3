/*
 * Declares builders for CVIEW daily records (19, 20, 21, 22, 28 and a 28 carrier variant), each
 * taking a daily DTO and a shared StringBuilder log. It also declares a batch-code-based start
 * date and a ref year/month adjuster.
 */
using System;
using System.Text;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface ICviewDriverDailyQueryService
    {
        DateTime getFromDateforCviewDaily(string BatchCode);

        McsCviewDriver19Dto getCViewDriverT0019Dto(CViewXMLDailyDto cvViewXMLDto, DateTime fromDate
            , DateTime toDate, StringBuilder logString);

        string getRecordDetailForLog(object dto, StringBuilder logString);

        McsCviewDriver20Dto getCViewDriverT0020Dto(CViewXMLDailyDto cvViewXMLDto, DateTime fromDate
            , DateTime toDate, StringBuilder logString);

        /// <summary>
        /// This is the only record-21 overload that builds from a FleetDto instead of the daily XML
        /// DTO and a date range.
        /// </summary>
        McsCviewDriver21Dto getCViewDriverT0021Dto(FleetDto fleetDto, StringBuilder logString);

        McsCviewDriver21Dto getCViewDriverT0021Dto(CViewXMLDailyDto cViewXMLDto, DateTime fromDate
            , DateTime toDate, StringBuilder logString);

        McsCviewDriver22Dto getCViewDriverT0022Dto(CViewXMLDailyDto cViewXMLT0022Dto, StringBuilder logString);

        McsCviewDriver28Dto getCViewDriverT0028Dto(CViewXMLDailyDto cViewXMLT0028Dto, StringBuilder logString);

        McsCviewDriver28CarrierDto getCViewDriverT0028CarrierDto(CViewXMLDailyDto cViewXMLT0028Dto, StringBuilder logString);

        /// <summary>
        /// Year and month are ref, so the implementation changes the caller's variables in place.
        /// </summary>
        void setYearMonth(ref short year, ref short month);
    }
}
