/*
 * Declares refund transaction commands: bulk updates of refund records, updates when vehicles are
 * deleted, and generation of refund registers. Each register generator reports success as a bool
 * and receives a list of file names. The vehicle and IRP generators also return an amount through
 * a ref decimal that the caller passes in.
 */
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public interface IRefundTransCommandService
    {
        bool updateRefundTransDtosPostRegisterGeneration(McsRefundTransDto[] refundTransDtos);
        bool updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal);
        void  UpdateForRefundDeleteVehicle(VehicleRefundFeeDto vehicleRefundFeeDto);
        void  UpdateRefundForDeleteVehicle(List<SearchVehicleRefundFeeDto> confirmPnlRefundDtosForDelVeh,
            SessionContext sessionContext);

        /// <summary>
        /// GenerateRefundRegisters receives a BatchLogger and the caller's BatchResponse alongside
        /// the operation, run date and refund type.
        /// </summary>
        bool GenerateRefundRegisters(string Operation, System.DateTime RunDate, string RefundType, BatchLogger logger,
            BatchResponse batchResponse);

        bool generateIRPRefundRegistersForVehicle(string RefundType, string operation, System.DateTime RunDate,
            List<string> files, ref decimal IRPRefundForVehicleAmt);

        bool generateIRPRefundRegisters(string RefundType, string operation, System.DateTime RunDate,
           List<string> files, ref decimal IRPRefundAmt);
    }
}
