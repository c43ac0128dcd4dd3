using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{

    /// <summary>
    /// TVR code table contract. A row is keyed by year (int) and month (string).
    /// </summary>
    public interface CdTVRCodeDao
    {

        /// <summary>
        ///Creates a new CdTvrCodeDto
        /// </summary>
        /// <param name="cdTVRCodeDto"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void insertCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto);

        /// <summary>
        ///Updates the given CdTvrCodeDto
        /// </summary>
        /// <param name="cdTVRCodeDto"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void updateCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto);

        /// <summary>
        ///Removes the CdTvrCodeDto
        /// </summary>
        /// <param name="tvrCodeYear"></param>
        /// <param name="tvrCodeMonth"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void deleteCdTVRCodeDto(int tvrCodeYear, string tvrCodeMonth);


        /// <summary>
        /// Returns every row, with no filter.
        /// </summary>
        List<CdTVRCodeDto> getAllCdTvrCodeDtoList();

        /// <summary>
        /// Despite its name, this is an existence check: it returns a bool for the year, month and
        /// code.
        /// </summary>
        bool getCdTvrCodeDto(int tvrCodeYear, string tvrCodeMonth, string tvrCode);


        /// <summary>
        /// Takes the same three keys as getCdTvrCodeDto but returns the row itself.
        /// </summary>
        CdTVRCodeDto getCdTvrCodeDtoDetails(int tvrCodeYear, string tvrCodeMonth, string tvrCode);
    }

}
