/*
 * Declares the data-access operations for McsIfWebProcessDto records: insert, update and delete, a
 * maximum-uid query, three single-record lookups and two paged searches that return DataSets.
 * Every lookup and the delete start with the same five arguments: can, flNbr, returnYear,
 * returnQtr and amendNbr. Each member then adds its own extra filters, such as uid1, appType,
 * fuelType or webUserId. Callers work only through this interface, so the queries behind each
 * member are chosen by whichever class implements it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIfWebProcessDao
    {       
       /// <summary>
       /// Takes no filter arguments, so the value it returns is not narrowed to any account, fleet
       /// or return period.
       /// </summary>
       int getMaxUid();

       void insertMcsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcessDto);

       /// <summary>
       /// Narrows by appType and then fuelType. getIfWebProcessDto takes the same two strings in
       /// the opposite order, so swapping them still compiles.
       /// </summary>
       McsIfWebProcessDto fetchRecordForUpdate(int can, short flNbr, short returnYear, short returnQtr,
           short amendNbr, string appType, string fuelType);    

       /// <summary>
       /// Int16 and short are the same type, so flNbr and amendNbr here match the short parameters
       /// of the other lookups. This lookup is narrowed by uid1 instead of the application and fuel
       /// types.
       /// </summary>
       McsIfWebProcessDto getMcsIfWebProcessDto(int can, Int16 flNbr, short returnYear,
                   short returnQtr, Int16 amendNbr, int uid1);

       McsIfWebProcessDto getIfWebProcessDto(int can, Int16 flNbr, short returnYear,
           short returnQtr, Int16 amendNbr, string fuelType, string appType);
       
       /// <summary>
       /// Insert, update and delete return void, so a failure can reach the caller only as an
       /// exception.
       /// </summary>
       void updateMcsIfWebProcessDto(McsIfWebProcessDto mcsIfWebProcessDto);

       /// <summary>
       /// Identifies the row by the five shared key parts plus uid1, and also takes webUserId,
       /// which the matching getMcsIfWebProcessDto does not.
       /// </summary>
       void deleteMcsIfWebProcessDto(int can, Int16 flNbr, short returnYear,
               short returnQtr, Int16 amendNbr, int uid1, string webUserId);

       /// <summary>
       /// currentindex, count and ref totalCount form the paging block. Because totalCount is
       /// passed by ref, the implementation can write a value back into the caller's variable.
       /// taxReturn must be given here, whereas the pending search below makes its tax-return flag
       /// optional with a default of true.
       /// </summary>
       DataSet searchWebInformation(int currentindex, string sortExpression, SortDirection SortDirection,
           int count, ref int totalCount, int can, Int16 flNbr, short returnYear, short returnQtr,
           Int16 amendNbr, string appType, string fuelType, bool taxReturn);
       /// <summary>
       /// added for pending screen using account no,fleetno,status and app type
       /// </summary>
       DataSet searchWebInformationForPending(int currentindex, string sortExpression, SortDirection SortDirection,
         int count, ref int totalCount, int accountNo, Int16 fleetNo, DateTime fromDt,DateTime toDt,string status,string appType,
           string suppTypeCode,string fuelType,string legalName,bool IsIncludeTaxReturn = true);

    } 
}
