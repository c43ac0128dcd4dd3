/*
 * Declares operations on McsIrCorVehSpecialFeesDto rows, with the same DTO and single-row key as
 * McsIrCorOriVehSpecialFeesDao. Beyond single-row access it adds list reads by jurisdiction and by
 * vehicle, plus a bulk delete by supplement.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface McsIrCorVehSpecialFeesDao
    {
        void insertMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto);
        /// <summary>
        /// Key order is account, corUid, feeType, year, month, fleet, jur, supNbr, vehId. This
        /// differs from the account-fleet-year-month order of the list methods below, so positional
        /// arguments need checking against each signature.
        /// </summary>
        McsIrCorVehSpecialFeesDto getMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, String feeType,
                                                               short flExpCcyy, short flExpMm, short flNbr,
                                                               String jur, short supNbr, int vehId);

        void updateMcsIrCorVehSpecialFeesDto(McsIrCorVehSpecialFeesDto mcsIrCorVehSpecialFeesDto);

        void deleteMcsIrCorVehSpecialFeesDto(int accountNbr, int corUid, String feeType, short flExpCcyy, short flExpMm,
                                             short flNbr, String jur, short supNbr, int vehId);

    	/// <summary>
    	/// Takes vehId and juris but no supplement number or fee type.
    	/// </summary>
    	List<McsIrCorVehSpecialFeesDto> getJurisSpecialFeesForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy,
    	                                                                  short fltExpMm, int corUid, int vehId, string juris);

    	/// <summary>
    	/// The signature carries no corUid, vehicle id or fee type, only the fleet key and
    	/// supplement number.
    	/// </summary>
    	void deleteAllVehicleSpecialFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth,
    	                                short suppNo);
        /// <summary>
        /// Like get but without feeType and jur, returning a list.
        /// </summary>
        List<McsIrCorVehSpecialFeesDto> getMcsIrCorVehSpecialFeesDtosForVehicle(int accountNbr, int corUid, short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId);
    }
}
