/*
 * Declares data access for McsIrRemanufacturedPlateDto records. Basic operations are keyed by uid.
 * There is a date-range query, two per-vehicle lookups and two update variants that each take the
 * whole dto.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIrRemanufacturedPlateDao
    {       
       void insertMcsIrRemanufacturedPlateDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto);
       McsIrRemanufacturedPlateDto getMcsIrRemanufacturedPlateDto(int uid);        
       void updateMcsIrRemanufacturedPlateDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto);
       void deleteMcsIrRemanufacturedPlateDto(int uid);
       /// <summary>
       /// Bounded by fromDate and toDate.
       /// </summary>
       List<McsIrRemanufacturedPlateDto> getMcsIrRemanufacturedPlateDtoForCSVFile(DateTime fromDate, DateTime toDate);
       /// <summary>
       /// Takes the same five vehicle arguments, in the same order, as the inquiry lookup below, so
       /// the two differ only by name.
       /// </summary>
       List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVeh(int accNo, Int16 flNo, Int16 flExpCcyy, Int16 suppNo, int vehId);
       /// <summary>
       /// This update and the one below both take the whole dto.
       /// </summary>
       void updateMcsIrRemanufacturedPlateDtoStatus(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto);
       void updateMcsIrRemanufacturedPlatesenttobatchprocessDto(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto);
       List<McsIrRemanufacturedPlateDto > getMcsIrRemanufactureDataBasedOnVehForInquiry(int accNo, Int16 flNo, Int16 flExpCcyy, Int16 suppNo, int vehId);
    } // interface MCS_IR_REMANUFACTURED_PLATEDao
}
