namespace PermitUICOutbound.Service {

    using GenUtil.Dto.Enterprise;
    using GenUtil.Dto.vo;
    using GenUtil.Dto.Routing;
    using GenUtil.Dto.Routing.VO;
    using GenUtil.Util;
    using System.Collections.Generic;

    /// <summary>
    /// Provides the facility to perform permit specific functions.
    /// </summary>
    public interface EnterpriseService
    {
        /// <summary>
        /// Gets the redirection URL for scan using web service.
        /// </summary>
        DMSResponseVo getDmsRedirectionUrlForScanUsingWebService(DMSRequestVo dMSRequestVo);
    }


    /// <summary>
    /// Declares the cart-addition contract; the request and response types carry the whole
    /// exchange, so any new input or output goes into them rather than onto this signature.
    /// </summary>
    public interface MaintainCartService {
        
        /// <summary>
        /// Adds to cart.
        /// </summary>
        MaintainCartResponse addToCart(MaintainCartRequest request);
    }

    /// <summary>
    /// Covers client lookup by CAN, by account, NSC or CVOR number and by legal name, plus client
    /// updates; the single search returns one EntClientDto and the legal-name search returns a
    /// list.
    /// </summary>
    public interface EntCustomerService
    {
        /// <summary>
        /// Gets the client Dto by the can.
        /// </summary>
        EntClientDto getEntClientDtoByCan(int can);
        
		/// <summary>
		/// getClientStatus
		/// </summary>
		string getClientStatus(int can, AppErrors mcsErrors);

        /// <summary>
        /// getSearchClientBYAccountNoOrNscNoOrCVOR
        /// </summary>
        EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor);

        /// <summary>
        /// UpdateClient
        /// </summary>
        void UpdateClient(EntClientDto entClientDto);

        /// <summary>
        /// Gets the client dtos by the client type.
        /// </summary>
        List<EntClientDto> getEntClientDtoByClient_Type(string clientType);

        /// <summary>
        /// Gets the search client by account no or nsc no or cVor or legalName
        /// </summary>
        List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName);

        /// <summary>
        /// Gets the maximum CAN.
        /// </summary>
        int getMaxCan(string userId);

        /// <summary>
        /// Gets the MCS client add by uid.
        /// </summary>
        EntClientAddressDto getMcsClientAddByUid(int uid);
    }


    /// <summary>
    /// Defines the retrieval of escrow and payment details.
    /// </summary>
    public interface ENTPaymentService
    {
        /// <summary>
        /// Gets the maximum available processed cust cr escrow.
        /// </summary>
        /// <param name="can">The can.</param>
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF);
                
        /// <summary>
        /// Returns the payment method rows for one financial transaction; the same operation
        /// appears on IPaymentService, so a signature change here has to be mirrored there.
        /// </summary>
        List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId);

        /// <summary>
        /// Returns a single MvFinPayDto where getMvFinPayDtos returns a list of MvFinPayMethodDto;
        /// IPaymentService declares no operation by this name.
        /// </summary>
        MvFinPayDto getMvFinPayDtobyFinancialTrans(int finTransId);
    }

    /// <summary>
    /// These signatures match IRoutingService's operations of the same names, except that it also
    /// declares dowork and GetUpcomingRestrictionsExpiration, which are absent here.
    /// </summary>
    public interface RoutingService
    {        
        /// <summary>
        /// Generates the report for Restriction based on the parameters.
        /// </summary>
        string GenerateRoutingDirectionandRestrictionReport(int routeUid, RouteLoadInofVO routeLoadInofVO, List<RouteDirectionsVo> routeDirectionsVos, bool showVoidVoid, ref int totalNoOfPages, int RouteSeqNbr);



        /// <summary>
        /// Gets the permanant restriction Dto for restriction type.
        /// </summary>
        List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID, string restrictionType);


        /// <summary>
        /// Gets the MCS permit Seasonal restrictions Dto.
        /// </summary>
        List<McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID, int RouteSeqNbr);

        /// <summary>
        /// Determines whether [is Seasonal restrictions exists] [the specified route UID].
        /// </summary>
        bool isSeasonalRestrictionsExists(int routeUID, string seasonalRestrictionType, int RouteSeqNbr);
    }

      
}
