/*
 * Declares, with no implementation, the vehicle operations an implementing class must provide.
 * Most members return void; four return AppErrors, and others take an AppErrors, ref arguments or
 * DTOs that a result can come back through. Many members share the same bundle of SessionContext,
 * VehicleDto, RegistrantDto and VehicleSupplementDto, often followed by comment, document,
 * address, fee and event data. Several names are overloaded with long parameter lists whose order
 * differs between overloads, so each call must match one overload position by position. Defaults
 * declared here apply to calls made through this interface, whatever defaults an implementation
 * declares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.GRATIS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IVehicleCommandService
    {
        void insertVehSuppFee(Utility.Standard.Dto.IRP.VehicleSuppFeeDto vehSuppFeeDto);
        void setVehicle(Utility.Standard.Dto.IRP.VehicleDto vehicleDto);
        void setFactory(Utility.Standard.Dto.IRP.FactoryPriceDto factoryDto);
        void setFleetVehicle(Utility.Standard.Dto.IRP.FleetVehicleDto fleetVehicleDto);
        void setRegistrant(Utility.Standard.Dto.IRP.RegistrantDto registrantDto);
        void updateVehicleForTear(Utility.Standard.Dto.IRP.VehicleSupplementDto vehSuppDto);
        /// <summary>
        /// Identifies the detail by vehicle id and sequence number alone, while
        /// removeVehicleSuppDetail below also takes the account, fleet, fleet expiry and supplement
        /// numbers.
        /// </summary>
        void removeVehicleDetail(Int32 vehicleId, Int32 seqNo);
        /// <summary>
        /// Fleet, expiry and supplement numbers are short (Int16), so a caller holding int values
        /// needs an explicit cast, and values above 32767 cannot be passed.
        /// </summary>
        void removeVehicleSuppDetail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, int seqNo);
        void removeVehicleDetailForErrorCorrection(SessionContext SessionContext, FleetVehicleDto fleetVehicleDto);
        /// <summary>
        /// Smallest updateVehicle overload, taking only the vehicle DTO; the two below add session,
        /// registrant, supplement, permit credit, fee, comment, document, address change and event
        /// data.
        /// </summary>
        void updateVehicle(VehicleDto vehicleDto);
        /// <summary>
        /// mcsIrRegAddrsDtos is optional and comes after scanDocumentsNowOrLater; a caller that
        /// omits it passes null to the implementation.
        /// </summary>
        void updateVehicle(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDtoList, VehicleSuppFeeDto vehSuppFeeDto, string remoteAddr, List<CommentDtoVO> commentList, List<DocumentsVo> documents, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater, List<McsIrRegOwnerAddrDto> mcsIrRegAddrsDtos = null);
        /// <summary>
        /// Unlike the overload above, this one takes an OldVehicleDto second, places vehSuppFeeDto
        /// after documents rather than after the permit credits, and requires the address list
        /// before scanDocumentsNowOrLater with no default, so argument lists cannot be moved
        /// between the two overloads by position.
        /// </summary>
        void updateVehicle(SessionContext irpSessionContext, OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDtoList, string remoteAddr, List<CommentDtoVO> commentList, List<DocumentsVo> documents, VehicleSuppFeeDto vehSuppFeeDto, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, List<McsIrRegOwnerAddrDto> mcsIrRegAddrsDtos, string scanDocumentsNowOrLater);
        void updateVehicleForErrorCorrection(SessionContext SessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, string remoteAddr);
        void updateRegistrantDtoformMainframe(RegistrantDto regDto, string DB2TableName, string rowImageText);
        void updateRegistrantForSafetyUsdot(RegistrantDto registrantDto);
        void updateRegistrantForCCPermanentF(RegistrantDto registrantDto);
        void updateRegistrantwithTranslog(FleetVehicleDto[] fleetVehDto, SessionContext irpSessionContext, int usdotNbr);
        /// <summary>
        /// This line declares two members: updateRegistrantAndVehSuppForExtendedTear, which takes
        /// an effective date and an int day count, and the single-argument updateRegistrant.
        /// </summary>
        void updateRegistrantAndVehSuppForExtendedTear(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto, DateTime tearEffDt, int TaNoOfDays, SessionContext context); void updateRegistrant(RegistrantDto registrantDto);
        void updateDocuTrackingDetails(SessionContext SessionContext, DocuTempDto docuTempDto, bool allFhvut, bool allMcs150, bool allDoc);
        void updateUsdotAddrChangeDto(UsdotAddrChangeDto usdotAddrChangeDto, UsdotAddrChangeDto oldAddrChangeDto, SessionContext context, string programGrpInd);
        void updateVehSupp(VehicleSupplementDto vehicleSupplementDto);
        void updateVehSuppwithTranslog(VehicleSupplementDto oldvehicleSupplementDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext);
        void updateVehSuppWithTransLogForInspectionFees(VehicleSupplementDto oldvehicleSupplementDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext);
        /// <summary>
        /// scanDocumentNowOrLater defaults to null here, whereas updateVehicle, insertVehicle and
        /// insertOldVehicle require their matching string explicitly.
        /// </summary>
        void updateVehDocwithTranslog(List<DocumentsVo> documents, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, string scanDocumentNowOrLater = null);
        void updateVehCommentswithTranslog(List<CommentDtoVO> commentList, SessionContext irpSessionContext);

        /// <summary>
        /// Takes the same data as the OldVehicleDto overload of updateVehicle, but the address list
        /// sits before vehSuppFeeDto instead of after overrideEventDto.
        /// </summary>
        void insertOldVehicle(SessionContext irpSessionContext, OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDto, string remoteAddr, List<CommentDtoVO> commentList, List<DocumentsVo> documents, List<McsIrRegOwnerAddrDto> regAddrDtoList, VehicleSuppFeeDto vehSuppFeeDto, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater);
        /// <summary>
        /// The only member of this interface that returns bool.
        /// </summary>
        bool insertVehicleSupForErrorCorrectionWhenAxf(SessionContext SessionContext, VehicleSupplementDto vehicleSupplementDto, string remoteAddrs);
        /// <summary>
        /// This member and insertVehicleSupplement receive an AppErrors instead of returning one;
        /// as they return void, the caller must keep its own reference to that object to read it
        /// afterwards.
        /// </summary>
        void devSupplementForRenewal(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, string remoteAddr, AppErrors errors);
        void insertVehicleSupplement(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, string remoteAddr, AppErrors errors, List<DocumentsVo> documents);
        void amfSupplementForRenewal(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, VehicleSuppFeeDto vehSupFeeDto, string remoteAddr, List<CommentDtoVO> commentList, List<DocumentsVo> documents, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, List<McsIrRegOwnerAddrDto> regAddrDtoList, string scanDocumentsNowOrLater);
        void fleetToFleetTransferSupplement(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, Int32 vehId, Int32 seqNo, string ip, List<DocumentsVo> documents, List<McsIrRegOwnerAddrDto> regAddrDtoList, VehicleSuppFeeDto vehSuppFeeDto, List<CommentDtoVO> commentList, AppErrors errors, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater);
        /// <summary>
        /// Returns AppErrors; copyVehicleToRenewalYear below also hands back a flag through its ref
        /// bool, which the caller must assign before the call because a ref argument has to be
        /// definitely assigned.
        /// </summary>
        AppErrors copyVehicleFromPrevYear(SessionContext SessionContext, string remoteHostAddress);
        AppErrors copyVehicleToRenewalYear(SessionContext SessionContext, ref bool isSuppCreatedInRenYear, string remoteHostAddress);
        /// <summary>
        /// This insertUpdateDocuments overload takes DocumentsVo items and a scanDocument string;
        /// the next one takes relation and document DTO lists.
        /// </summary>
        void insertUpdateDocuments(List<DocumentsVo> allDocuments, SessionContext context, Int32 vehId, string scanDocument);
        /// <summary>
        /// Same signature as insertUpdateDocuments on IVehicleSupplementCommandSevice, so one class
        /// implementing both interfaces can satisfy both with a single method.
        /// </summary>
        void insertUpdateDocuments(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos, List<McsDocumentDto> mcsDocumentDtos, SessionContext context, Int32 vehId);
        void insertPOEDoc(List<DocumentsVo> allDocuments, SessionContext context, Int32 vehId);
        void insertUsdotAddrChangeDto(UsdotAddrChangeDto usdotAddrChangeDto, SessionContext context, string programGrpInd);
        void deleteMcsIrUsdotAddrChangeDto(int accountNbr, short fltExpYear, short fleetExpMonth, short fleetNbr, short supNbr, Int32 usdotNbr, SessionContext context, string programGrpInd);
        /// <summary>
        /// backoutDto is passed by ref, so the implementation can replace the caller's instance;
        /// isRegBackout is true when omitted.
        /// </summary>
        AppErrors backoutRegistrationUpdate(SessionContext irpContext, ref MnFrmRegUpdateBackOutDto backoutDto, bool isRegBackout = true);
        /// <summary>
        /// Returns void, so results can reach the caller only through the ref string StrVINfltComb,
        /// the passed AppErrors or the DTO arguments.
        /// </summary>
        void suspendRevokeVehicle(SessionContext context, RegistrantDto registrantDto, VehicleDto vehDto, Utility.Standard.Dto.Enterprise.EntClientDto entClientDto, Int32 seqNo, string mcsipLevel, string vehicleStatus, string GratisServiceCode, ref string StrVINfltComb, AppErrors appErrors, string vehsusplvl);
        AppErrors ReplacePlateStickerCabCard(SessionContext context, string vin, string reasonCode);
        void FillandinsertVehSuppFee(VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext, int transId);
        void callDMSWebServiceForDEVSupplement(SessionContext context, List<DeleteVehicleDto> deleteVehicleDtos, List<VehicleSupplementDto> vehSupDtos, string scanDocumentNowOrLater);
        void insertVehicleMileageOnIntrastateRenewalSupplement(List<VehicleSupplementDto> vehicleSupplementDtoList, List<McsDocumentDto> mcsDocumentDtoList, SessionContext irpSessionContext);
        void checkCabCardFieldChangedOrNot(RegistrantDto registrantDto, VehicleSupplementDto vehSuppDto, VehicleDto vehicleDtonew, SessionContext irpSessionContext, int vehicleId);
        /// <summary>
        /// The only member here that returns a DTO, taken from the supplement and vehicle DTOs
        /// passed, with no SessionContext.
        /// </summary>
        RegistrantDto getOldYearRegistarntDto(VehicleSupplementDto currentVehicleSuppDto, VehicleDto vehicleDto);
        /// <summary>
        /// Orders its lists as comments, addresses, fee, then documents, unlike the update
        /// overloads, so positional arguments must follow this exact order.
        /// </summary>
        void insertVehicle(SessionContext SessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, List<VehiclePermitCreditDto> vehiclePermitCreditDto, string remoteAddr, List<CommentDtoVO> commentList, List<McsIrRegOwnerAddrDto> regAddrDtoList, VehicleSuppFeeDto vehSuppFeeDto, List<DocumentsVo> documents, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater);
        void insertVehicleForErrorCorrection(SessionContext SessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, string remoteAddr);
    }
}
