/*
 * Declares vehicle searches and related lookups. The main one is a paged, sorted search that
 * returns a DataSet and filters by account, USDOT number, fleet key, VIN, plate, title, unit and
 * status. Alongside it are lookups for accounts, registrants and a vehicle's registration.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

using System.Data;
#pragma warning disable CS1591
namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface ISearchVehForPermitQuery
    {
        /// <summary>
        /// currentindex and count choose the page. totalCount is passed by ref so a total can be
        /// reported with it, and systemVIN is an int whose meaning is set by the implementation.
        /// </summary>
        DataSet commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int systemVIN);
        AccountDto fetchAccount(int accountNbr);
        /// <summary>
        /// The fleet expiry year is an int here, unlike the short used in the other members.
        /// </summary>
        VehicleInfo vehicleRegisteredInIrp(int accountNo, int vehId, int fltExpYear);
        /// <summary>
        /// forAxvOnly defaults to false. The search values arrive as a string list, interpreted
        /// according to the Searchflags string.
        /// </summary>
        RegistrantDto fetchActiveRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, List<string> Searchparameters, string Searchflags, bool forAxvOnly = false);
        RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, string paramValue, string searchType);
        List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vinNo, string plateNo, string unitNo);
    }
}
