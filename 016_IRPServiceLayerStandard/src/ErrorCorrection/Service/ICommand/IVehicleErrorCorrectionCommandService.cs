using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    /// <summary>
    /// Writes vehicle error corrections and handles undo.
    /// </summary>
    public interface IVehicleErrorCorrectionCommandService
    {
        #region insertCorrVehicle
        /// <summary>
        /// To insert Correction Vehicle in the databse
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="registrantDto"></param>
        /// <param name="corrVehSupDto"></param>
        /// <param name="corVehPmtCreditDtoList"></param>
        /// <param name="corrSuppDto"></param>
        /// <param name="commentList"></param>
        /// <param name="allDocumetVos"></param>
        /// <param name="regAddrDtoList"></param>
        /// <returns></returns>
        void insertCorrVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, CorrectionVehicleSupplementDto corrVehSupDto, List<CorrectionVehiclePermitCreditDto> corVehPmtCreditDtoList, CorrectionSupplementDto corrSuppDto, string vehId, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos, List<McsIrCorRegOwnerAddrDto> regAddrDtoList,OldVehicleDto oldVehicleDto, CorrectionVehicleSuppFeeDto corrVehicleSuppFeeDto, string remoteAddr,McsEventLogDto overrideEventDto, UsdotAddrChangeDto changeAddrDto,string scanDocumentsNowOrLater);
        #endregion

        #region updateVehicle
        /// <summary>
        /// To update Vehicle Information in the database
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="registrantDto"></param>
        /// <returns></returns>
        bool updateVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, List<CommentDtoVO> commentList, List<DocumentsVo> allDocumetVos,McsEventLogDto overrideEventDto, UsdotAddrChangeDto changeAddrDto,string scanDocumentsNowOrLater);
        #endregion

        #region insertInToCorReg
        /// <summary>
        /// To insert Registrant information into CorReg Table
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="registrantDto"></param>
        void insertInToCorReg(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto);
        #endregion

        /// <summary>
        /// Undoes the correction for one vehicle and returns any errors; PlateStatus gives the
        /// plate's state after the undo.
        /// </summary>
        AppErrors processUndo(SessionContext irpSessionContext, int vehicleId, List<CommentDtoVO> commentList,VehicleDto vehicleDto, string remoteAddr,string PlateStatus);
       
    }
}
