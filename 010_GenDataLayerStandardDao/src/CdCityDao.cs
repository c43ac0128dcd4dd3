using System;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdCityDao.
	/// </summary>
	public interface CdCityDao
	{
		/// <summary>
		/// Insert CdCity Record.
		/// </summary>
		/// <param name="cdCityDto"></param>
		void insertCdCityDto(CdCityDto cdCityDto);

		/// <summary>
		/// Select CdCity Record.
		/// </summary>
		/// <param name="cdEffDt"></param>
		/// <param name="cityCdUid"></param>
		/// <param name="jur"></param>
		/// <returns></returns>
		CdCityDto getCdCityDto(DateTime cdEffDt,int cityCdUid, string jur);

		/// <summary>
		/// Update CdCity Record.
		/// </summary>
		/// <param name="cdCityDto"></param>
		void updateCdCityDto(CdCityDto cdCityDto);

		/// <summary>
		/// Delete CdCity Record.
		/// </summary>
		/// <param name="cdEffDt"></param>
		/// <param name="cityCdUid"></param>
		/// <param name="jur"></param>
		void deleteCdCityDto(DateTime cdEffDt, int cityCdUid, string jur);



		/// <summary>
		/// Gets the list of cities given the partial name
		/// </summary>
		/// <param name="prefixText"></param>
		/// <param name="count"></param>
		/// <param name="contextKey"></param>
		/// <returns></returns>
		System.Data.DataSet GetContextCityList(string prefixText, int count, string contextKey, string jur);

		/// <summary>
		/// City details related to the given city within a jurisdiction.
		/// </summary>
		System.Data.DataSet getCityRelated(string city, string jur);
	}
}
