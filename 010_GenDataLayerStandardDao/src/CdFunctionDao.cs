using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdFunctionDao.
	/// </summary>
	public interface CdFunctionDao
	{
		/// <summary>
		/// Insert CdFunction Record
		/// </summary>
		/// <param name="cdFunctionDto"></param>
		void insertCdFunctionDto ( CdFunctionDto cdFunctionDto );
		
		/// <summary>
		/// Select CdFunction Record
		/// </summary>
		/// <param name="functionId"></param>
		/// <returns></returns>
		CdFunctionDto getCdFunctionDto ( int functionId );

		/// <summary>
		/// Update CdFunction Record
		/// </summary>
		/// <param name="cdFunctionDto"></param>
		void updateCdFunctionDto ( CdFunctionDto cdFunctionDto );
		
		/// <summary>
		/// Delete CdFunction Record
		/// </summary>
		/// <param name="functionId"></param>
		void deleteCdFunctionDto ( int functionId );

		/// <summary>
        /// This method should retrieve the information related to cd_function 
        /// based on the functionName and/or feeRelated.<br>
		/// </br>
		/// <b>Note:</b> In case of not null values of the arguments the query uses AND clause. 
        /// The value of functionName should be case sensitive. Rest should be passed us uppercase.
		/// </summary>
		/// <param name="functionName">a string argument</param>
		/// <param name="feeRelated">a string argument</param>
		/// <returns>A list of CdFunctionDto objects.</returns>
		List<CdFunctionDto> getCdFunctionDtoList ( string functionName , string feeRelated );

		/// <summary>
		/// This methods fetches the info based on the arguments given to it.
		/// </summary>
		/// <param name="functionTxt">The argument to be passed to the pulldown list</param>
		/// <returns>An instance of CdFunctionDto containing the details.</returns>
		CdFunctionDto getCdFunctionDto(string functionTxt);

		/// <summary>
		/// Functions that a role is allowed to use.
		/// </summary>
		List<CdFunctionDto> getAllowedFunctionsForRole(int roleId);

		/// <summary>
		/// Highest function id currently stored.
		/// </summary>
		int getMaxFunctionId();

		/// <summary>
		/// True when the named role may access the given function URL.
		/// </summary>
		bool isAllowedFunctionUrl(string roleName, string functionUrl);
	}
}
