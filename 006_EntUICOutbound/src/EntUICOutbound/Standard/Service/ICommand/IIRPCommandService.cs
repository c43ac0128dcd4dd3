/*
 * Declares the write-side IRP contract: updating a vehicle supplement or a fleet, inserting
 * notifications for fleets, starting a payment by invoice, and applying a client fleet update
 * together with its addresses, comments, documents and event data.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface IIRPCommandService
    {
        void updateVehSupp(VehicleSupplementDto vehicleSupplementDto);

        /// <summary>
        /// insertTransLog defaults to true and fromEnt to false, so a call with only the fleet and
        /// remote address uses those values.
        /// </summary>
        void updateFleet(FleetDto fleetDto, string remoteAddr, bool insertTransLog = true, bool fromEnt = false);

        void InsertNotificationForFleetWithInsuranceExpired();

        /// <summary>
        /// cartId is passed by ref, so a cart id can come back through it alongside the returned
        /// AppErrors.
        /// </summary>
        AppErrors InitPayment_ProceedAndAddToCartByInvoice(int invoiceNbr, string userId, ref int cartId, string userType, string locId, string officeId, string workstationId);

        /// <summary>
        /// updateFleetRequestVo defaults to null, so an implementation must accept calls that omit
        /// it.
        /// </summary>
        AppErrors updateFleetFromClient(FleetDto fleetDto, string remoteAddr, List<PwrOfAttorneyDto> pwrOfAttorneyDtos, AddressDto physicalAddr
            , AddressDto mailingAddr, AddressDto shippingAddr, List<CommentDtoVO> commentList, List<McsDocumentDto> mcsDocumentDtoList
            , List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, UpdateFleetRequestVo updateFleetRequestVo = null);
    }
}
