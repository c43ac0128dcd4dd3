/*
 * Builds the rows of the temporary-authorization reprint grid. getVehiclesForTaAssignment fetches
 * one page of vehicle supplements and returns an empty page with a zero total when the account's
 * TearSusF is "Y" and its TearSusDate is later than now. For trailer fleets it also removes rows
 * that belong to "RWC" supplements, keeping those whose SrvcTypeInd is "AVE". GetResultofTAGrid
 * then turns each vehicle into a string array of grid columns, fetching each supplement once per
 * supplement number.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

#endregion

namespace IRPMvc.Core.Controllers
{
	public partial class ReprintController : BaseController
	{
		#region TA GRID

        private List<VehicleSuppSearchDto> getVehiclesForTaAssignment(int pageNbr, int blockSize, string sortingText, SortDirection dir, int accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string vinId, string plateNbr, string unitNbr, string selectedTaType, bool isTimeout, ref int totalCount, bool isInternal, FleetDto fleetDto, SupplementDto supplementDto)
        {
            List<VehicleSuppSearchDto> vehicleList = _iVehicleQueryService.fetchvehiclesupplementforreprintTA(pageNbr, blockSize, sortingText, dir,
                                                       accountNo, fleetNo, fltExpYear, fltExpMonth, supNbr, vinId, 
                                                       plateNbr, unitNbr, selectedTaType, out isTimeout, ref totalCount, isInternal);

            if (fleetDto != null && fltExpMonth == -1)
                fltExpMonth = fleetDto.FltExpMonth;

            // The account comes from the fleet's AccountNbr when a fleet is given, otherwise from
            // the accountNo argument.
            AccountDto accountDto = _iAccountQueryService.fetchAccount(fleetDto != null ? Convert.ToInt64(fleetDto.AccountNbr) : accountNo);
            if (accountDto.TearSusF == "Y")
            {
                if (accountDto.TearSusDate > System.DateTime.Now)
                {
                    // Example: at 10:00 today, a TearSusDate of 15:00 today is later than both now
                    // and today's midnight, so the page is emptied and totalCount is set to 0.
                    if (accountDto.TearSusDate > System.DateTime.Now.Date)
                    {
                        totalCount = 0;
                        vehicleList = new List<VehicleSuppSearchDto>();
                    }
                    else if (accountDto.TearSusDate <= System.DateTime.Now.Date)
                    {
                        if (selectedTaType != "REP")
                        {
                            totalCount = 0;
                            vehicleList = new List<VehicleSuppSearchDto>();
                        }
                    }

                }
            }

            // Filtering runs only when rows survived the fetch and the TearSusF check.
            if (totalCount > 0)
            {
                // With a specific supplement number and its DTO, only that supplement is checked.
                // Otherwise every supplement fetched for the account, fleet and expiry year is
                // checked.
                if ((supNbr != -1) && (supplementDto != null))
                {
                    if (supplementDto.SuppTypeInd == "RWC")
                    {
                        // fleetDto is dereferenced here, so it must be non-null whenever an "RWC"
                        // supplement is found.
                        if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                        {
                            // A row matches when its supplement number, expiry year and expiry
                            // month all equal the supplement's; totalCount is not reduced by these
                            // removals.
                            vehicleList.RemoveAll(a => a.SuppNo == supplementDto.SuppNbr && a.FltExpYr == supplementDto.FltExpCcYy && a.FltExpMnth == supplementDto.FltExpMm && a.SrvcTypeInd != "AVE");
                        }
                    }
                }
                else
                {
                    SupplementDto[] supplementDtos = _iSupplementQueryService.getSupplements(accountNo, fleetNo, supNbr, fltExpYear);
					foreach (SupplementDto item in supplementDtos)
                    {
                        if (item.SuppTypeInd == "RWC")
                        {
                            if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                            {
                                vehicleList.RemoveAll(a => a.SuppNo == item.SuppNbr && a.FltExpYr == item.FltExpCcYy && a.FltExpMnth == item.FltExpMm && a.SrvcTypeInd != "AVE");
                            }
                        }
                    }
                }
            }

            return vehicleList;
        }

        /// <summary>
        /// The supplementDto argument is replaced for every row. After the loop, the ref dates hold
        /// the last row's values, or stay unchanged when the list is empty.
        /// </summary>
        public List<String[]> GetResultofTAGrid(List<VehicleSuppSearchDto> vehicleSuppSearchDtos, SupplementDto supplementDto, ref DateTime TAEffDate, ref DateTime TAExpDate)
        {
            
            List<String[]> vehicleListArray = new List<string[]>();
            int counter = vehicleSuppSearchDtos.Count;

            // The cache matches on SuppNbr alone, so later rows with that number reuse the first
            // supplement fetched for it, even if their account, fleet or expiry differ.
            List<SupplementDto> objSupDtoList = new List<SupplementDto>();

			for (int i = 0; i < counter; i++)
			{
				if (objSupDtoList.Any(a => a.SuppNbr == vehicleSuppSearchDtos[i].SuppNo))
				{
					supplementDto = objSupDtoList.First(a => a.SuppNbr == vehicleSuppSearchDtos[i].SuppNo);
				}
				else
				{
					supplementDto = _iSupplementQueryService.getSupplement(vehicleSuppSearchDtos[i].AccountNo, vehicleSuppSearchDtos[i].FleetNo, Convert.ToInt16(vehicleSuppSearchDtos[i].FltExpYr), Convert.ToInt16(vehicleSuppSearchDtos[i].FltExpMnth),
										 vehicleSuppSearchDtos[i].SuppNo);
					objSupDtoList.Add(supplementDto);
				}
				List<string> row = new List<string>();
                // Columns in order: a leading "false", unit, VIN, plate, TA days, effective date,
                // supplement number, supplement type and fleet type.
                row.Add("false");
                // Spaces become &nbsp; so spacing inside the unit number survives HTML rendering.
                row.Add(vehicleSuppSearchDtos[i].UnitNo.ToString().Replace(" ", "&nbsp;") + "");
                row.Add(vehicleSuppSearchDtos[i].VinId + "");
                row.Add(vehicleSuppSearchDtos[i].PlateNo + "");

                if (vehicleSuppSearchDtos != null)
                {
                    // A zero day count is filled from the supplement and written back into the
                    // caller's DTO.
                    if (vehicleSuppSearchDtos[i].TmpAuthDaysNbr == 0)
                    {
                        if (supplementDto != null)
                        {
                            _iSupplementQueryService.getSupplement(vehicleSuppSearchDtos[i].AccountNo, vehicleSuppSearchDtos[i].FleetNo, vehicleSuppSearchDtos[i].FltExpYr, vehicleSuppSearchDtos[i].FltExpMnth, vehicleSuppSearchDtos[i].SuppNo);
                            vehicleSuppSearchDtos[i].TmpAuthDaysNbr = supplementDto.getTempAuthDaysNbr();
                        }
                    }
                }
                row.Add(vehicleSuppSearchDtos[i].TmpAuthDaysNbr.ToString() + "");
                TAEffDate = vehicleSuppSearchDtos[i].TempAuthEffDt;
                TAExpDate = vehicleSuppSearchDtos[i].TempExpDate;
                row.Add(StringUtil.DateToString(vehicleSuppSearchDtos[i].TempAuthEffDt));
                // The "000" format pads to three digits, so supplement 7 shows as "007".
                row.Add(vehicleSuppSearchDtos[i].SuppNo.ToString("000") + "");
                row.Add(vehicleSuppSearchDtos[i].SuppType + "");
                row.Add(vehicleSuppSearchDtos[i].FleetType + "");
                vehicleListArray.Add(row.ToArray());
            }
            return vehicleListArray;
        }
		#endregion
    }
}
