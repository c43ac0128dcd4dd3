using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdHolidayDao.
	/// </summary>
	public interface CdHolidayDao
	{
		/// <summary>
		/// Insert CdHoliday Record.
		/// </summary>
		/// <param name="cdHolidayDto"></param>
		void insertCdHolidayDto(CdHolidayDto cdHolidayDto);

		/// <summary>
		/// Select CdHoliday Record.
		/// </summary>
		/// <param name="holDt"></param>
		/// <returns></returns>
		CdHolidayDto getCdHolidayDto(DateTime holDt);

		/// <summary>
		/// Select CdHolidayDto Record for the given Operational State.
		/// </summary>
		/// <param name="holDt"></param>
		/// <param name="appType"></param>
		/// <returns></returns>
		CdHolidayDto getCdHolidayDto(DateTime holDt,string appType);

		/// <summary>
		/// Update CdHoliday Record.
		/// </summary>
		/// <param name="cdHolidayDto"></param>
		void updateCdHolidayDto(CdHolidayDto cdHolidayDto);

		/// <summary>
		/// Delete CdHoliday Record.
		/// </summary>
		/// <param name="holDt"></param>
		void deleteCdHolidayDto(DateTime holDt);

		/// <summary>
		/// Holidays between the two dates for one application type.
		/// </summary>
		List<CdHolidayDto> getCdHolidayList(DateTime startdate, DateTime enddate, string appType);
	}
}
