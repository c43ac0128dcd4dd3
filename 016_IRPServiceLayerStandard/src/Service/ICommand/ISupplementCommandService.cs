/*
 * Declares supplement operations. These cover updating or closing a supplement for credentials and
 * creating new supplements for VIN correction and name change. They also cover moving vehicles or
 * weight groups to a new year or supplement, and copying document details from a previous
 * supplement. Most take a SessionContext, and results are void, int, bool or AppErrors.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using System;  
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Service.ICommand
{
  public interface ISupplementCommandService
  {
    /// <summary>
    /// irpSessionContext defaults to null and isPrevSupp to false, so callers may pass only the
    /// SupplementDto.
    /// </summary>
    void updateSupplementForCredential(SupplementDto supplementDto, SessionContext irpSessionContext = null, bool isPrevSupp = false);
    void updateSupplementToCloseForCredential(SupplementDto supplementDto, SessionContext irpSessionContext = null);
    void newSupplementForVinCorrection(SessionContext SessionContext, DateTime suffEffDt, string remoteAddr);

    void UpdateSupplementComment(SessionContext SessionContext, SupplementDto OldSupplementDto);
    bool newSupplementForChangeName(SessionContext irpSessionContext, DateTime suffEffDt, int accountNbr, string remoteAddr);

    void insertVehicleForVinCorrection(SessionContext irpSessionContext, VehicleSupplementDto vehiclesupplementDto, VehicleDto vehicleDto, string remoteAddr, List<DocumentsVo> documents, McsEventLogDto overrideEventDto, RegistrantDto registrantDto);

    /// <summary>
    /// transferVehicleToNewYear is overloaded. This form takes a whole FleetDto with document lists
    /// and returns an int, while the other takes one VehicleSupplementDto and returns nothing.
    /// </summary>
    int transferVehicleToNewYear(SessionContext SessionContext, FleetDto fleetDto, List<McsDocumentDto> vehmcsDocumentDtoList, List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList, SessionDocumentVo sessionDocumentVo);

    int transferWgtGrpVehicleToNewSupplement(SessionContext SessionContext, int wgtGrpNo, bool flag, bool newPlateFlg);

    void transferVehicleToNewYear(SessionContext SessionContext, VehicleSupplementDto vehicleSupplementDto, SessionDocumentVo sessionDocumentVo);

    void transferAllVehicleToNewSupplement(SessionContext SessionContext, FleetDto fleetDto, FleetHistDto fleetHistDto, DateTime fltServiceTs);

    void updateForSuppDt(DateTime suppEffDt, SessionContext SessionContext);

    void insertDocumentDetailsFromPrevSupplement(SessionContext context, int vehId, bool flag);

    int updateSupplementFor(SupplementDto supplementDto);

    void FedVehDocumentForRenewal(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, bool isIntrastateFleet);

    /// <summary>
    /// The Mobile transaction request and response types are fully qualified because that namespace
    /// is not imported here. The response is passed in, not returned, so results come back through
    /// AppErrors or the passed object.
    /// </summary>
    AppErrors CancelKIOSKSupplement(SessionContext context, Utility.Standard.Dto.Mobile.MTranscationReqDto mTranscationReqDto, Utility.Standard.Dto.Mobile.MTranscationRespDto mTranscationRespDto);
  }
}
