using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for CdHighwayDistDao.
	/// </summary>
	public interface CdHighwayDistDao
	{
		/// <summary>
		/// this method is to get high way district details
		/// </summary>
		/// <param name="countyCd"></param>
		/// <returns></returns>
		List<CdHighwayDistDto> GetHighwayDistList(string countyCd);
	}
}
