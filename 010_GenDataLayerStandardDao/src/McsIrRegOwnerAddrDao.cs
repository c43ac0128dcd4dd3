/*
 * Declares insert, fetch, update and delete for McsIrRegOwnerAddrDto address records.
 */
using System.Data.SqlClient;

using Utility.Standard.Dto.IRP;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIrRegOwnerAddrDao
    {
       
       void insertMcsIrRegOwnerAddrDto(McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto);

       /// <summary>
       /// Takes appType then regId, while delete takes regId then addrType.
       /// </summary>
       McsIrRegOwnerAddrDto getMcsIrRegOwnerAddrDto(string appType, int regId);

       void updateMcsIrRegOwnerAddrDto(McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto);

       void deleteMcsIrRegOwnerAddrDto(int regId,string addrType);

    } // interface MCS_IR_REG_OWNER_ADDRDao
}
