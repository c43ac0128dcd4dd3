namespace GenDataLayer.Dao
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using GenUtil.Dto.Enterprise;

    /// <summary>
    /// Interface for CD_HOLIDAY table Database Access.
    /// </summary>
    public interface CdHolidayDao
    {
        /// <summary>
        /// This method gets a row of table CdHolidayDto for a given date.
        /// </summary>
        /// <param name="holDt">Holiday date.</param>
        /// <returns>A CdHolidayDto object</returns>
        CdHolidayDto getCdHolidayDto(DateTime holDt);

        /// <summary>
        ///  This method gets a list of Holidays from CD_HOLIDAY table.
        /// </summary>
        /// <param name="startdate">start date</param>
        /// <param name="enddate">end date</param>
        /// <returns>List of CdHolidayDto</returns>
        List<CdHolidayDto> getCdHolidayList(DateTime startdate, DateTime enddate);

    }
}
