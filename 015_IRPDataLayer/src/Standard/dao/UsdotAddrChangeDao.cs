/*
 * Declares insert, fetch, update and delete for one USDOT address-change record, keyed by account,
 * fleet and supplement values plus a USDOT number.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace IRPDataLayer.Standard.Dao
{
    public interface UsdotAddrChangeDao
    {
        void insertMcsIrUsdotAddrChangeDto(UsdotAddrChangeDto mcsIrUsdotAddrChangeDto);

        /// <summary>
        /// Here the expiry year and month come before the fleet number. All three are Int16, so a
        /// swap compiles.
        /// </summary>
        UsdotAddrChangeDto getMcsIrUsdotAddrChangeDto(Int32 accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, Int16 supNbr, Int32 usdotNbr);

        void updateMcsIrUsdotAddrChangeDto(UsdotAddrChangeDto mcsIrUsdotAddrChangeDto);

        void deleteMcsIrUsdotAddrChangeDto(Int32 accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr, Int16 supNbr, Int32 usdotNbr);
    }

}
