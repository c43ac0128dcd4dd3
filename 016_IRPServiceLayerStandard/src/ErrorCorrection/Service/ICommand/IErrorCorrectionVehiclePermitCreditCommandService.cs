/*
 * Declares insert, update and delete of correction vehicle permit credits; insert and update take
 * a whole DTO, while delete takes the key fields.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    public interface IErrorCorrectionVehiclePermitCreditCommandService
    {
        #region insertVehiclePermitCredit
		void insertVehiclePermitCredit(CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDto);
		#endregion

        #region updateVehiclePermitCredit
		void updateVehiclePermitCredit(CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDto);
		#endregion

        #region deleteVehiclePermitCredit
        /// <summary>
        /// The delete key spans account, fleet, expiry year and month, supplement, vehicle, permit
        /// number and corUid.
        /// </summary>
        void deleteVehiclePermitCredit(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo , int vehicleId, string permitNo, int corUid);
        #endregion
    }
}
