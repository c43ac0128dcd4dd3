using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdJurAddrDao.
	/// </summary>
	public interface CdJurAddrDao
	{
		/// <summary>
		/// Insert CdJurAddr Record.
		/// </summary>
		/// <param name="cdJurAddrDto"></param>
		void insertCdJurAddrDto(CdJurAddrDto cdJurAddrDto);
		
		
		/// <summary>
		/// Fetches the data for the inputs passed
		/// </summary>
		/// <param name="jur"></param>
		/// <returns></returns>
		CdJurAddrDto fetchCdAddrJurDtoforJurandType ( string jur , string addrTypeInd);	
	}
}
