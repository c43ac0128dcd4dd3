/*
 * Declares reads of CViewXMLBaseLineDto lists per table name, plus address and status lookups. The
 * T0022 and T0028 reads take a from and a to row index, so they can be fetched in slices. The
 * T0019, T0020 and T0021 reads take no arguments.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{

    public interface CViewXMLBaseLineDao
    {
        List<CViewXMLBaseLineDto> getT0020Records();
        List<CViewXMLBaseLineDto> getT0021Records();
        List<CViewXMLBaseLineDto> getT0022Records(int fromRowIndex, int toRowIndex);
        List<CViewXMLBaseLineDto> getT0028Records(int fromRowIndex, int toRowIndex);
        /// <summary>
        /// Returns a string array for a Usdot number passed as a string.
        /// </summary>
        string[] checkVehicleStatus(string usdotNumber);
        DataSet getClientAddress(int accountNbr);
        /// <summary>
        /// Takes the fleet key as ints, unlike the short fleet fields elsewhere in this layer, plus
        /// an appType string.
        /// </summary>
        DataSet getFleetAddress(int accountNbr, int fltNbr, int fltExpyy, int fltExpmm, string appType);
        List<CViewXMLBaseLineDto> getT0019Records();
    }
}
