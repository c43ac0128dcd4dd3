using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdBanksDao.
	/// </summary>
	public interface CdBanksDao
	{
		/// <summary>
		/// Insert CdBanks  Record.
		/// </summary>
		/// <param name="cdBanksDto"></param>
		void insertCdBanksDto(CdBanksDto cdBanksDto);

		/// <summary>
		/// Select CdBanks  Record.
		/// </summary>
		/// <param name="bankCd"></param>
		/// <returns></returns>
		CdBanksDto getCdBanksDto(string bankCd);

		/// <summary>
		/// Update CdBanks Record.
		/// </summary>
		/// <param name="cdBanksDto"></param>
		void updateCdBanksDto(CdBanksDto cdBanksDto);

		/// <summary>
		/// Delete CdBanks  Record.
		/// </summary>
		/// <param name="bankCd"></param>
		void deleteCdBanksDto(string bankCd);

		/// <summary>
		/// Locates and returns all Cd_Banks
		/// </summary>
		/// <returns>Returns the list of CdBanksDto.</returns>
		List<CdBanksDto> getAllBanksList();
	}
}
