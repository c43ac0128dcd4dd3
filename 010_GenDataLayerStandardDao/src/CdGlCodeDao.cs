using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdGlCodeDao.
	/// </summary>
	public interface CdGlCodeDao
	{
		/// <summary>
		/// Insert CdGlCode Record.
		/// </summary>
		/// <param name="cdGlCodeDto"></param>
		void insertCdGlCodeDto(CdGlCodeDto cdGlCodeDto );

		/// <summary>
		/// Select CdGlCode Record.
		/// </summary>
		/// <param name="cdEffDt"></param>
		/// <param name="glCd"></param>
		/// <returns></returns>
		CdGlCodeDto getCdGlCodeDto(DateTime cdEffDt,string glCd);

		/// <summary>
		/// Looks up a GL code by code alone, without an effective date.
		/// </summary>
		CdGlCodeDto getCdGlCodeDtoByGlCd(string glCd);

		/// <summary>
		/// Update CdGlCode Record.
		/// </summary>
		/// <param name="cdGlCodeDto"></param>
		void updateCdGlCodeDto(CdGlCodeDto cdGlCodeDto);

		/// <summary>
		/// Delete CdGlCode Record.
		/// </summary>
		/// <param name="cdEffDt"></param>
		/// <param name="glCd"></param>
		void deleteCdGlCodeDto(DateTime cdEffDt, string glCd );

		/// <summary>
		/// Locates and returns all of the effective CdGlCodeDtos as of the current date based on the given in the argument
		/// </summary>
		/// <param name="currentDate"></param>
		/// <returns>Returns the list of CdGlCodeDto.</returns>
		List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(DateTime currentDate);

		/// <summary>
		/// Locates and returns CdGlCodeDtos as per the given feeType.
		/// </summary>
		/// <param name="feeType"></param>
		/// <returns>Returns the CdGlCodeDto for the fee type.</returns>
		CdGlCodeDto getCdGlCodeByFeeType(string feeType);
	}
}
