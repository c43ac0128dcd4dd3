/*
 * Declares insert, fetch, update and delete for McsIrCorRegOwnerAddrDto address records.
 */
using System.Data.SqlClient;

using Utility.Standard.Dto.Errorcorrection;


namespace GenDataLayer.Standard.Dao
{
   public interface McsIrCorRegOwnerAddrDao
    {
       
       void insertMcsIrCorRegOwnerAddrDto(McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto);
       
       McsIrCorRegOwnerAddrDto getMcsIrCorRegOwnerAddrDto(string addrType, int regId);
       
       void updateMcsIrCorRegOwnerAddrDto(McsIrCorRegOwnerAddrDto mcsIrCorRegOwnerAddrDto);

       /// <summary>
       /// Takes corUid in addition to the addrType and regId pair that the getter uses.
       /// </summary>
       void deleteMcsIrCorRegOwnerAddrDto(string addrType, int corUid,int regId);

    } // interface MCS_IR_COR_REG_OWNER_ADDRDao
}
