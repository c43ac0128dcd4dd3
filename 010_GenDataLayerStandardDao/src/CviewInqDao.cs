using System;
using System.Collections.Generic;
using Utility.Standard.Dto.CVIEW;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// Contract for the stored safety-data inquiry records.
    /// </summary>
    public interface CviewInqDao
    {
        /// <summary>
        ///Insert Cview inq dto
        /// </summary>
        /// <param name="cviewInqDto"/>
        /// <returns>None</returns>
        /// <exception cref="DaoException">DaoException</exception>
        void insertIntoCviewInq(CviewInqDto cviewInqDto);

        /// <summary>
        ///Updates the given MCS_IR_CVIEWINQ
        /// </summary>
        /// <returns>None</returns>
        /// <exception cref="DaoException">DaoException</exception>
        void updateMcsIrCviewInqDto(CviewInqDto mcsIrCviewInqDto);

        /// <summary>
        /// Key: account, fleet number, fleet expiry year and month, VIN, and operation type.
        /// </summary>
        CviewInqDto fetchCviewInqDto(int accountNbr, short flNbr, short flExpYeat, short flExpMm, string VIN, String oprType);

        /// <summary>
        /// Obtains the List of Cview Inq dto queried by the fromdate and todate
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns>List&lt;CviewInqDto&gt;</returns>
        List<CviewInqDto> fetchCviewInqDtos(DateTime fromDate, DateTime toDate);
    }
}
