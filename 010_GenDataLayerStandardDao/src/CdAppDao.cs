using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdAppDao.
	/// </summary>
	public interface CdAppDao
	{
		/// <summary>
		/// Insert CdApp Record
		/// </summary>
		/// <param name="cdAppDto"></param>
		void insertCdAppDto(CdAppDto cdAppDto);

		/// <summary>
		/// Select CdApp Record
		/// </summary>
		/// <param name="appId"></param>
		/// <returns></returns>
		CdAppDto getCdAppDto(string appId);

		/// <summary>
		/// Delete CdApp Record
		/// </summary>
		/// <param name="appId"></param>
		void deleteCdAppDto(string appId);

		/// <summary>
		/// Update CdApp Record
		/// </summary>
		/// <param name="cdAppDto"></param>
		void updateCdAppDto(CdAppDto cdAppDto);

		/// <summary>
		/// gets all cd_app records 
		/// </summary>
		/// <returns></returns>
		List<CdAppDto> getCdAppDtoList();

		/// <summary>
		/// Gets the list of Applications for given set of Roles
		/// </summary>
		/// <param name="rolestr"></param>
		/// <returns></returns>
		List<CdAppDto> searchByRoleIds(string rolestr);

		/// <summary>
		/// Maps a program area description to its program area code.
		/// </summary>
		string getProgAreaFromDesc(string progAreaDesc);
	}
}
