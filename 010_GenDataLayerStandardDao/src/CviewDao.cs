using System.Collections.Generic;
using Utility.Standard.Dto.CVIEW;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Read-only safety-data contract.
    /// </summary>
    public interface CviewDao
    {
        /// <summary>
        /// This will fetch all the Oos vehicles from Cview Database and will return the List of CviewInqDto
        /// </summary>
        /// <returns>List&lt;CviewInqDto&gt;</returns>
        List<CviewInqDto> getOOSUsdotListFromCview();

        /// <summary>
        /// This will fetch all the valid fleets (non Oos) vehicles from Cview Database and will return the List of CviewInqDto
        /// </summary>
        /// <returns>List&lt;CviewInqDto&gt;</returns>
        List<CviewInqDto> getNOTOOSUsdotListFromCview();
    }
}
