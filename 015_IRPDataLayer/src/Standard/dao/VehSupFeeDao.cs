/*
 * Declares vehicle supplement fee operations: single-row insert, update and delete; lookups by
 * vehicle and admin fee type; lists for a whole supplement, one vehicle or a set of fee types; and
 * a date-range query that returns DhbtfVo rows for a supplement type and user.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface VehSupFeeDao
    {
        void insertVehicleSupplementFee(VehicleSuppFeeDto vehSuppFeeDto);

        VehicleSuppFeeDto getVehicleSupplementFee(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehicleId, string adminFeeType);

        /// <summary>
        /// This overload takes a list of admin fee types. The overload below drops both the vehicle
        /// and the fee-type parameters.
        /// </summary>
        List<VehicleSuppFeeDto> getVehicleSupplementFeeDtos(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehicleId, List<string> adminFeeTypes);

        List<VehicleSuppFeeDto> getVehicleSupplementFeeDtos(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr);

        /// <summary>
        /// The two deleteVehSuppFeeDto overloads differ only by the vehicleId parameter. Whether
        /// that argument is passed decides which one a call binds to.
        /// </summary>
        void deleteVehSuppFeeDto(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehicleId, string adminFeeType);

        List<DhbtfVo> getVehSupFeeForDHBTF(DateTime startDate, DateTime endDate, string supplementType, string userId);
        void updateMcsIrVehSupFeeDto(VehicleSuppFeeDto mcsIrVehSupFeeDto);
        List<VehicleSuppFeeDto> getVehicleSupplementFeeDtosForVehicle(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId);

        void deleteVehSuppFeeDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, string adminFeeType);

        /// <summary>
        /// Same key as the five-argument list overload plus one admin fee type, with no vehicle ID.
        /// </summary>
        List<VehicleSuppFeeDto> getVehSuppFeeListbyFeeType(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, string adminFeeType);

    }



}
