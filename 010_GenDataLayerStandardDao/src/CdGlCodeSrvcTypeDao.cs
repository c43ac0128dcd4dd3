using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdGlCodeSrvcTypeDao.
	/// </summary>
	public interface CdGlCodeSrvcTypeDao
	{
		/// <summary>
		/// Insert CdGlCodeSrvcType Record.
		/// </summary>
		/// <param name="cdGlCodeSrvcTypeDto"></param>
		void insertCdGlCodeSrvcTypeDto ( CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto );

		/// <summary>
		/// Select CdGlCodeSrvcType Record.
		/// </summary>
		/// <param name="glCd"></param>
		/// <param name="srvcFeeType"></param>
		/// <returns></returns>
		CdGlCodeSrvcTypeDto getCdGlCodeSrvcTypeDto ( string glCd, string srvcFeeType );

		/// <summary>
		/// Update CdGlCodeSrvcType Record.
		/// </summary>
		/// <param name="cdGlCodeSrvcTypeDto"></param>
		void updateCdGlCodeSrvcTypeDto ( CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto );

		/// <summary>
		/// Delete CdGlCodeSrvcType Record.
		/// </summary>
		/// <param name="glCd"></param>
		/// <param name="srvcFeeType"></param>
		void deleteCdGlCodeSrvcTypeDto ( string glCd, string srvcFeeType );

		/// <summary>
		/// Locates a list of CdGlCodeSrvcTypeDtos based on the given in the argument srvcFeeType
		/// </summary>
		/// <param name="srvcFeeType">Service Fee Type</param>
		/// <returns></returns>
		List<CdGlCodeSrvcTypeDto> getCdGlCodeSrvcTypeDtoList ( string srvcFeeType );

		/// <summary>
		/// Locates a list of CdGlCodeSrvcTypeDtos
		/// </summary>
		/// <returns></returns>
		List<CdGlCodeSrvcTypeDto> getAllCdGlCodeSrvcTypeDtoList ();
	}
}
