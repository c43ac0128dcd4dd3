/*
 * Declares data access for McsIfWebProcessDocDto document records. Most members use the same
 * return key as the web-process records: can, flNbr, returnYear, returnQtr and amendNbr. The list
 * and count lookups narrow that key by docType, fuelType and appTypeInd. The paged DataSet list is
 * keyed instead by account, fleet, fleet year and month, supplement and legal name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIfWebProcessDocDao
    {
       
       /// <summary>
       /// Takes no arguments, so the maximum is not scoped to any return key.
       /// </summary>
       int getMaxUid();

       void insertMcsIfWebProcessDocDto(McsIfWebProcessDocDto McsIfWebProcessDocDto);
        
       void updateMcsIfWebProcessDocDto(McsIfWebProcessDocDto McsIfWebProcessDocDto);

       /// <summary>
       /// Takes exactly the same eight parameters, in the same order, as
       /// getMcsIfWebProcessDocDtosCount. The count can therefore be asked with the very arguments
       /// used for this list.
       /// </summary>
       List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtos(int can, Int16 flNbr, short returnYear,
                   short returnQtr, Int16 amendNbr, string docType, string fuelType, string appTypeInd);
       /// <summary>
       /// Method to get if web process doc based on document count
       /// </summary>
       List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtosForIfta(int can, Int16 flNbr, short returnYear,
                   short returnQtr, Int16 amendNbr, string fuelType);

       /// <summary>
       /// Returns an int count rather than records, using the filter set shared with
       /// getMcsIfWebProcessDocDtos.
       /// </summary>
       int getMcsIfWebProcessDocDtosCount(int can, Int16 flNbr, short returnYear,
                   short returnQtr, Int16 amendNbr, string docType, string fuelType, string appTypeInd);
       /// <summary>
       /// Takes docType and fuelType but not appTypeInd, unlike the list and count lookups.
       /// </summary>
       void deleteMcsIfWebProcessDocDto(int can, Int16 flNbr, short returnYear,
                   short returnQtr, Int16 amendNbr, string docType, string fuelType);
       /// <summary>
       /// Here CurrentIndex and BlockSize lead the parameter list and ref totalCount comes last,
       /// after the filters. That order differs from the searches in McsIfWebProcessDao.
       /// </summary>
       DataSet getMcsIfWebProcessDocDtoList(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int accountNbr, Int16 fleetNbr, 
            Int16 fleetCcyy, Int16 flExpMm, Int16 supNbr,string legalName, ref int totalCount);
               
    }
}
