/*
 * Declares single-row operations on McsIrCorVehSpecialFeesDto rows keyed by account, corUid, fee
 * type, expiry year and month, fleet, jurisdiction, supplement and vehicle id. Its insert, get,
 * update and delete signatures are identical to those in McsIrCorVehSpecialFeesDao. It adds only a
 * fleet-scoped deleteInitialValues.
 */
using System;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface McsIrCorOriVehSpecialFeesDao
    {
        void insertMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto McsIrCorVehSpecialFeesDto);
        McsIrCorVehSpecialFeesDto getMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, String feeType,
                                                               short flExpCcyy, short flExpMm, short flNbr,
                                                               String jur, short supNbr, int vehId);

        void updateMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto McsIrCorVehSpecialFeesDto);

        void deleteMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, String feeType, short flExpCcyy, short flExpMm,
                                             short flNbr, String jur, short supNbr, int vehId);
        /// <summary>
        /// Parameter order here is account, fleet, year, month, corUid, unlike the key order of the
        /// single-row methods above.
        /// </summary>
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
    }
}
