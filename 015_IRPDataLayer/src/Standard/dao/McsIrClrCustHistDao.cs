/*
 * Defines what a data-access class must provide for McsIrClrCustHistDto records. Insert and update
 * take the whole DTO, while the lookup and delete pair find one record by an account number and a
 * uid1 value. A second lookup selects by account number and a last-update timestamp.
 */
using System;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrClrCustHistDao
    {
        void insertMcsIrClrCustHistDto(McsIrClrCustHistDto mcsIrClrCustHistDto);
        McsIrClrCustHistDto getMcsIrClrCustHistDto(int chAccountNbr, int uid1);
        McsIrClrCustHistDto getMcsIrClrCustHistDtoforVerifyException(int CRSAccountNbr, DateTime lastUpdTs);
        void updateMcsIrClrCustHistDto(McsIrClrCustHistDto mcsIrClrCustHistDto);
        void deleteMcsIrClrCustHistDto(int chAccountNbr, int uid1);
        /// <summary>
        /// Takes a single int named can and returns an int.
        /// </summary>
        int getMaxUID(int can);
    }
}
