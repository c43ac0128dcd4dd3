using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdCountyDao.
	/// </summary>
	public interface CdCountyDao
	{
		/// <summary>
		/// Get List of Countys for given Partial Name
		/// </summary>
		/// <param name="prefixText"></param>
		/// <returns></returns>
		DataSet GetContextCountyList(string prefixText, int count, string contextKey, int jurCd);

		/// <summary>
		/// Get Related information for the County
		/// </summary>
		/// <param name="county"></param>
		/// <returns></returns>
		DataSet getCountyRelated(string county);

		/// <summary>
		/// Get All the County Details
		/// </summary>
		/// <returns></returns>
		List<CdCountyDto> getAllCountyDetails();

		/// <summary>
		/// Looks up a county by its name rather than by its code.
		/// </summary>
		CdCountyDto getCdCountyDtoByName(string countyname);

		/// <summary>
		/// Insert CdCounty Record.
		/// </summary>
		/// <param name="cdCountyDto"></param>
		void insertCdCountyDto(CdCountyDto cdCountyDto);

		/// <summary>
		/// Select CdCounty Record.
		/// </summary>
		/// <param name="cdEffDt"></param>
		/// <param name="fipsCntyCd"></param>
		/// <param name="fipsJurCd"></param>
		/// <returns></returns>
		CdCountyDto getCdCountyDto(DateTime cdEffDt,int fipsCntyCd, int fipsJurCd);

		/// <summary>
		/// Update CdCounty Record.
		/// </summary>
		/// <param name="cdCountyDto"></param>
		void updateCdCountyDto(CdCountyDto cdCountyDto);

		/// <summary>
		/// Delete CdCounty Record.
		/// </summary>
		/// <param name="cdEffDt"></param>
		/// <param name="fipsCntyCd"></param>
		/// <param name="fipsJurCd"></param>
		void deleteCdCountyDto(DateTime cdEffDt, int fipsCntyCd, int fipsJurCd);

		/// <summary>
		/// Get the CountyDto for the given county code
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		CdCountyDto getCountyDtoByCode(int code);

        
		/// <summary>
		/// Gets the CdCountyDto for the passed jurisdiction and county.
		/// </summary>
		/// <param name="juris">Jurisdiction.</param>
		/// <param name="county">County.</param>
		/// <returns>A CdCountyDto instance having the details, null if not found.</returns>
		CdCountyDto getCountyDescForFleet(string juris,string county);

		
		/// <summary>
		/// This method fetches the abbreviation of the given county.
		/// </summary>
		/// <param name="countyName">county name.</param>
		/// <returns>A string instance having the abbreviation.</returns>
		string getCntyAbbrCdByCntyName(string countyName);

		
		/// <summary>
		/// This method fetches the desc of the given county code
		/// by comparing tkhe passed county code with fips county code.
		/// </summary>
		/// <param name="countyCode">county code.</param>
		/// <returns>A string instance havig the desc.</returns>
		string getCntyNameByCntyCd(int countyCode);

		/// <summary>
		/// A second lookup from county code to name. It is declared separately from
		/// getCntyNameByCntyCd.
		/// </summary>
		string getCntyNameByCntyCd1(int countyCode);

		/// <summary>
		/// This method takes the county name and returns the county 
		/// code based on the county name.
		/// </summary>
		/// <param name="countyName">the county name.</param>
		/// <returns>int  value of the county code based on the county name</returns>
		int getCntyCdByCntyName(string countyName);

		/// <summary>
		/// Gets the name of the county based on the county code passed.
		/// </summary>
		/// <param name="countyCode"></param>
		/// <returns></returns>
		string getCntyNameByHutCntyCd(int countyCode);

		/// <summary>
		/// All counties belonging to one jurisdiction code.
		/// </summary>
		List<CdCountyDto> getAllCountyByJurCD(int jurCd);
	}
}
