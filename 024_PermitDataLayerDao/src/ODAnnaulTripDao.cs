/*
 * Declares annual trip vehicle storage as ODAnnualTripDto, a max trip number getter and a query
 * returning a double for one named field.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODAnnaulTripDao
    {
        void insertAnnualTripVeh(ODAnnualTripDto annualTripDto);

        int getMaxTripNbr();

        /// <summary>
        /// fieldName is a string argument, so the caller names the measured field, with account,
        /// permit code, year, sequence and supplement numbers.
        /// </summary>
        double getMaxAnnaulTripVehWidthHeight(string fieldName, int accountNo, string permitCd, int year, int seqNo, int suppNo);
    }
}
