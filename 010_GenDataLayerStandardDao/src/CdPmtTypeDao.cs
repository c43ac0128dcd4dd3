using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace GenDataLayer.Standard.Dao
{

    /// <summary>
    /// Permit type code table contract.
    /// </summary>
    public interface CdPmtTypeDao
    {

        /// <summary>
        ///Creates a new CdPmtType
        /// </summary>
        /// <param name="cdPmtTypeDto"></param>
        /// <returns>None</returns>
        /// <exception cref="DaoException">DaoException</exception>
        void insertCdPmtTypeDto(CdPmtTypeDto cdPmtTypeDto);

        /// <summary>
        /// Retrieves the CdPmtType
        /// </summary>
        /// <param name="permitType"></param>
        /// <returns>CdPmtTypeDto</returns>
        /// <exception cref="DaoException">DaoException</exception>
        CdPmtTypeDto getCdPmtTypeDto(string permitType);

        /// <summary>
        ///Updates the given CdPmtType
        /// </summary>
        /// <param name="cdPmtTypeDto"></param>
        /// <returns>None</returns>
        /// <exception cref="DaoException">DaoException</exception>
        void updateCdPmtTypeDto(CdPmtTypeDto cdPmtTypeDto);

        /// <summary>
        ///Removes the CdPmtType
        /// </summary>
        /// <param name="permitType"></param>
        /// <param name="typeId"></param>
        /// <returns>None</returns>
        /// <exception cref="DaoException">DaoException</exception>
        void deleteCdPmtTypeDto(string permitType, int typeId);

        /// <summary>
        /// Returns all the permit type.
        /// </summary>
        /// <param name="whareClause">Additional Condition to include in the where clause.</param>
        /// <returns></returns>
        List<CdPmtTypeDto> getAllPermitType(string whareClause);
    }
}
