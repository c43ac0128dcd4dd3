/*
 * Declares data access for McsIrSalesTaxDto records, where fetch and delete find a row by account,
 * fleet expiry year and month, fleet number, supplement number and vehicle id, plus a sequence
 * getter and a date-range list query.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrSalesTaxDao
    {
        void insertMcsIrSalesTaxDto(McsIrSalesTaxDto mcsIrSalesTaxDto);
        /// <summary>
        /// The order here is account, expiry year, expiry month, fleet number, supplement, vehicle
        /// id, which differs from the fleet-number-first order of several sibling DAOs; swapped
        /// short arguments still compile.
        /// </summary>
        McsIrSalesTaxDto getMcsIrSalesTaxDto(int accountNbr,short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId);
        void updateMcsIrSalesTaxDto(McsIrSalesTaxDto mcsIrSalesTaxDto);
        void deleteMcsIrSalesTaxDto(int accountNbr,short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId);
        int getSalesTaxSequence();
        List<McsIrSalesTaxDto> getMcsIrSalesTaxDtoS(DateTime startDt, DateTime endDt);

    }
}
