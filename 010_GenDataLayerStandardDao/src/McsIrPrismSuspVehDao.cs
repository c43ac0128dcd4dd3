/*
 * Declares data access for McsIrPrismSuspVehDto records, reached either by uid or by a six-part
 * vehicle key. The key is account, fleet, fleet year and month, supplement and vehicle id. There
 * are also status-and-date, date-range and account lookups used for text output and reports.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;
using Utility.Standard.Vo.IRP;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIrPrismSuspVehDao
    {
       
       void insertMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto);
       McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int uid);
       void updateMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto);
       void deleteMcsIrPrismSuspVehDto(int uid);
       /// <summary>
       /// Returns an int with no arguments.
       /// </summary>
       int getPrismUIDSeq();

       List<McsIrPrismSuspVehDto> getMcsIrPrismSuspVehDtosForPrismText(string status, DateTime rundate );

       /// <summary>
       /// Uses the same six-part key as the getMcsIrPrismSuspVehDto overload below but returns only
       /// a bool.
       /// </summary>
       bool isPrismSusexist(int accountNo, Int16 fleetNo, Int16 fleetExpYear,
           Int16 fleetExpMm, Int16 suppNo, int vehicleId);

       /// <summary>
       /// Overloads the uid getter, so the argument list decides which lookup runs.
       /// </summary>
       McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int accountNo, Int16 fleetNo, 
           Int16 fleetExpYear, Int16 fleetExpMm, Int16 suppNo, int vehicleId);

       List<McsIrPrismSuspVehDto> getdatafordenialreport(DateTime fromdate, DateTime todate);
       /// <summary>
       /// usdot and tin are passed as ints alongside the account number.
       /// </summary>
       List<McsIrPrismSuspVehDto> CheckDataForPeismSuspensionMT(int accountNbr, int usdot, int tin);
       /// <summary>
       /// Takes no filter.
       /// </summary>
       List<McsIrPrismSuspVehDto> GetDataForPrismSuspension();
    } // interface MCS_IR_PRISM_SUSP_VEHDao
}
