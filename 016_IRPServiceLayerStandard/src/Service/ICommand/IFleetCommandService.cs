/*
 * Declares fleet-level commands: temporary form data reads and writes, fleet insert, renewal
 * insert, fleet updates, document collection, notices and batch runs. The three updateFleet
 * overloads are told apart only by their parameters. One takes a FleetDto, an McsEventLogDto and a
 * SessionContext; one takes the full address, power of attorney, comment and document set and
 * returns AppErrors; one takes the context first and has two optional flags. insertFleet and
 * insertFleet4Renewal take nearly the same arguments. The difference is that insertFleet returns
 * AppErrors, while insertFleet4Renewal is void and adds isRenewalPeriodChange.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IFleetCommandService
    {
        /// <summary>
        /// Looks up by the full fleet key (account, fleet number, expiry year and month, supplement
        /// number) plus a form name and user id. It returns the same TempFormDataDto type that
        /// insertTempData stores.
        /// </summary>
        TempFormDataDto fetchTempData(int accountNo,
                                             Int16 fleetNo,
                                             Int16 fleetExpYear,
                                             Int16 fleetExpMonth,
                                             Int16 suppNo,
                                             string formName,
                                             string userId);

        void insertTempData(TempFormDataDto tempDataDto);
        /// <summary>
        /// Takes four separate AddressDto arguments (physical, mailing, shipping and one-time
        /// mailing) and two pairs of document lists, one pair for the fleet and one prefixed veh.
        /// Since the method is void, the AppErrors the caller passes in is the only error
        /// collection in its signature.
        /// </summary>
        void insertFleet4Renewal(SessionContext SessionContext, FleetDto fleetDto,
                                         string remoteAddr,
                                         List<PwrOfAttorneyDto> pwrOfAttoneyDtos,
                                         AddressDto physicalAddr,
                                         AddressDto mailingAddr,
                                         AddressDto shippingAddr,
                                         AddressDto oneTimeMailingAddr,
                                         List<CommentDtoVO> commentList,
                                         List<Utility.Standard.Dto.Enterprise.McsDocumentDto> mcsDocumentDtoList,
                                         List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
                                         List<McsDocumentDto> vehmcsDocumentDtoList,
                                         List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList,
                                         UsdotAddrChangeDto changeAddrDto,
                                         AppErrors errors, McsEventLogDto overrideEventDto, bool isRenewalPeriodChange, string scanDocumentsNowOrLater, string scanVehicleNowOrLater, SessionDocumentVo sessionDocumentVo);

        /// <summary>
        /// Shortest updateFleet overload: it has no remoteAddr, address, comment or document
        /// arguments, and returns nothing.
        /// </summary>
        void updateFleet(FleetDto ftDto, McsEventLogDto overrideEventDto, SessionContext context);
        /// <summary>
        /// Unlike insertFleet, this overload takes no AppErrors argument and no SessionDocumentVo;
        /// it returns an AppErrors instead.
        /// </summary>
        AppErrors updateFleet(SessionContext SessionContext,
                                     FleetDto fleetDto,
                                     string remoteAddr,
                                     List<PwrOfAttorneyDto> pwrOfAttorneyDtos,
                                     AddressDto physicalAddr,
                                     AddressDto mailingAddr,
                                     AddressDto shippingAddr,
                                     AddressDto oneTimeMailingAddr,
                                     List<CommentDtoVO> commentList,
                                     List<McsDocumentDto> mcsDocumentDtoList,
                                     List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
                                     List<McsDocumentDto> vehmcsDocumentDtoList,
                                     List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList,
                                     UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater, string scanVehicleNowOrLater);


        AppErrors insertFleet(SessionContext irpSessionContext,
                                     FleetDto fleetDto,
                                     string remoteAddr,
                                     List<PwrOfAttorneyDto> pwrOfAttorneyDtos,
                                     AddressDto physicalAddr,
                                     AddressDto mailingAddr,
                                     AddressDto shippingAddr,
                                     AddressDto OneTimeMailingAddr,
                                     List<CommentDtoVO> commentList,
                                     List<McsDocumentDto> mcsDocumentDtoList,
                                     List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
                                     List<McsDocumentDto> vehmcsDocumentDtoList,
                                     List<McsDocumentRelIrpDto> vehmcsDocumentRelIrpDtoList,
                                     UsdotAddrChangeDto changeAddrDto,
                                     AppErrors errors, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater, string scanVehicleNowOrLater, SessionDocumentVo sessionDocumentVo);

        /// <summary>
        /// Takes the fleet document and relation lists with the context and the same
        /// scanDocumentsNowOrLater string used by the insert and update methods.
        /// </summary>
        void fleetDocumentCollectionFromUpdateDocument(List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList,
                               SessionContext context, string scanDocumentsNowOrLater);
        /// <summary>
        /// insertTransLog defaults to true and fromEnt to false when callers omit them. Optional
        /// values are bound into each caller when it is compiled, so changing these defaults only
        /// takes effect after callers are recompiled.
        /// </summary>
        void updateFleet(SessionContext irpSessionContext,
                                FleetDto fleetDto, string remoteAddr, bool insertTransLog = true, bool fromEnt = false);
        void fillAlertDtoForRenewalNotice(FleetDto fleetDto,
                                                 SessionContext irpSessionContext);
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void InsertNotificationForFleetWithInsuranceExpired();

        /// <summary>
        /// This is to check whether letter and email should be produced to all fleet account or 
        /// partial-DP and partial-APP account
        /// </summary>
        /// <param name="includeAccWithEmailNot">
        /// True: letter and email need to be produce account with DP and APP
        /// False: letter need to be produce for account only with DP
        /// </param>
        BatchResponse fetchRenewalNoticeBatch(SessionContext context,
                                                     int fromCustomerNbr,
                                                     int toCustomerNbr,
                                                     Int16 fleetExpMonth,
                                                     short fleetExpCcYy,
                                                     Int32 operationCode, bool chkBox, bool includeAccWithEmailNot);

        /// <summary>
        /// The response DTO is passed in alongside the request rather than returned, so the
        /// implementation can fill the caller's object while returning AppErrors separately.
        /// </summary>
        AppErrors DoKIOSKStraightRWC(SessionContext context, Utility.Standard.Dto.Mobile.MTranscationReqDto mTranscationReqDto, Utility.Standard.Dto.Mobile.MTranscationRespDto mTranscationRespDto, SessionDocumentVo sessionDocumentVo);

        /// <summary>
        /// Each tuple holds seven strings plus a nested Tuple&lt;string&gt; carrying an eighth, the
        /// form Tuple uses for more than seven elements; read that value through the Rest member.
        /// </summary>
        BatchResponse fetchInstallmentPlanPaymentNotice(SessionContext context, DateTime rundate, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> processAccDetails);
    /// <summary>
    /// Uses the same eight-string tuple list as fetchInstallmentPlanPaymentNotice. It takes year
    /// and month as short and the operation code as a string, whereas fetchRenewalNoticeBatch takes
    /// an Int32 operationCode.
    /// </summary>
    BatchResponse fetchNotificationForPermanentVehicleVerificationBatch(SessionContext context,
                                                     short Year, short Month, string OprationCode, List <Tuple<string, string, string, string, string, string, string, Tuple<string>>> processAccDetails);

}


}
