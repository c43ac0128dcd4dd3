/*
 * Serves a transaction-log inquiry screen. ProcessRequest routes each request by display page
 * either to the search form or to the row-image view, and the search form dispatches posted
 * buttons to a reset, a dropdown refresh or a proceed step. Proceeding validates the criteria by
 * application type (R, P or O), runs a first-page query to confirm that rows exist and to copy
 * account and fleet or permit values onto the model, then shows the results view, whose grid pages
 * through GetTransactionLogs as JSON. Each grid row carries a link value that the view handler
 * splits back into the parts needed to fetch one stored row image, which the mapper table turns
 * into a typed object and heading.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using Utility.Core.Models;
using Utility.Core.Models.TransactionLogInquiry;
using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Dto.Routing;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Entuic = EntUICOutbound.Standard.Service.IQuery;
using GenUic = GenOutbound.Standard.Service.IQuery;




namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The string given to the attribute is the same one ControllerName returns.
    /// </summary>
    [SecurityURlCopyValidate("TransactionLogInquiry")]
    public class TransactionLogInquiryController : BaseController
    {
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IEntClientQueryService _entClientQueryService;
        /// <summary>
        /// Source of all log data used here: the transaction-id lookup, the paged log query used by
        /// both Fillgridview and GetTransactionLogs, and the row-image fetch behind the view page.
        /// </summary>
        private readonly ITransLogQueryService _TransLogQueryService;
        private readonly ICdAppQueryService _cdAppQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        /// <summary>
        /// Kept separately from the base class because this controller also uses it to build each
        /// grid row's link value and to read the data query value back on the view page.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        /// <summary>
        /// Copies AppErrors into ModelState for the views and reads the DataTables sort column and
        /// direction from the request.
        /// </summary>
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        /// <summary>
        /// Used only by fillDropdown, and only when the application type is O, to load the permit
        /// type list.
        /// </summary>
        private readonly Entuic.IOOQueryService _ooQueryService;


        /// <summary>
        /// Each entry holds a table name constant, a DTO instance to fill and a heading for the
        /// view. loadTransLogFields takes the first entry whose name matches, so a name listed
        /// twice would only ever reach its first entry. Several names share a DTO type or a
        /// heading. Because this is an instance field, the DTO objects belong to this controller
        /// instance: the matched one is filled in place and that same object is passed to the view.
        /// Every DTO type here must have a setObject method taking the row-image text, since the
        /// call is bound at run time through dynamic.
        /// </summary>
        public List<Tuple<string, object, string>> mapper = new List<Tuple<string, object, string>>()
             {
        new Tuple<string, object,string>(DBTablesNames.MCS_IRP_CLIENT,new AccountDto(), "IRP Account"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_MI ,new MileageDto(), "IRP Mileage"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_VEH,new VehicleDto(), "IRP Vehicle"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_FL , new FleetDto(), "IRP Fleet"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_REG,new RegistrantDto(), "IRP Registration"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_REG_OWNER_ADDR, new McsIrRegOwnerAddrDto(), "IRP Registration Owner Address"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_VEH_SUPP, new VehicleSupplementDto(), "Vehicle Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_WGT_GROUP, new WeightGroupDto(), "Weight Group"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_WGT,new WeightDto(), "Weight Group"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_SUP,new SupplementDto(), "IRP Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IRP_CLIENT_HIST,new AccountHistDto(), "IRP Account History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_FL_HIST , new FleetHistDto(), "IRP Fleet History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_FL_VEH,new FleetVehicleDto(), "IRP Fleet Vehicle"),
        new Tuple<string, object,string>(DBTablesNames.MCS_INVOICE , new EntInvoiceDto(), "Invoice"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_TAX_RETURN_FEES ,new IfTaxReturnFeesDto(), "Tax Return Fees"),
        new Tuple<string, object,string>(DBTablesNames.MCS_CLIENT_BAL ,new EntClientBalDto(), "Client Balance"),
        new Tuple<string, object,string>(DBTablesNames.MCS_CLIENT , new EntClientDto(), "Customer"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_CORRECTION,new CorrectionDto(), "IRP Correction"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_FL ,new CorrectionFleetDto(), "IRP Correction Fleet"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_VEH_SUP ,new CorrectionVehicleSupplementDto(), "IRP Correction Vehicle Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_VEH ,new CorrectionVehicleDto(), "IRP Correction Vehicle"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_ORI_VEH , new CorrectionVehicleDto(), "IRP Correction Original Vehicle"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_REG ,new CorrectionRegistrantDto(), "IRP Correction Registeration"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_SUP , new CorrectionSupplementDto(), "IRP Correction Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_MLG , new CorrectionMileageDto(), "IRP Correction Mileage"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_WEB_PROCESS , new McsIrWebProcessDto(), "IRP Web Processing"),
        new Tuple<string, object,string>(DBTablesNames.MCS_REFUND_TRANS ,new McsRefundTransDto(), "Refund Transfer"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_SUP_FEE ,new CorrectionSupplementFeeDto(), "IRP Correction Supplement Fee"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PMT_CLIENT ,new PermitClientDto(), "Permit Account"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PMT_SUP ,new PermitSuppDto(), "Permit Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PMT_PERMIT , new PermitDto(), "Permit"),
         new Tuple<string, object,string>(DBTablesNames.MCS_IR_PHX_REG_FAIL , new PhxRegFailDto(), "IRP Phoenix Registration Fail"),
         new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT_HIST , new CommentHistDto(), "Comment History"),
         new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT , new McsCommentDto(), "Comment"),
         new Tuple<string, object,string>(DBTablesNames.MCS_IR_VEH_SUP_FEE , new VehicleSuppFeeDto(), "IRP Vehicle Supplement Fee"),
         new Tuple<string, object,string>(DBTablesNames.MCS_IR_COR_VEH_SUP_FEE , new CorrectionVehicleSuppFeeDto(), "Vehicle Correction Supplement Fee"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_CLIENT_AUDIT_PERCENT , new McsIrClientAuditPercentDto(), "IRP Audit Percentage"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_VEH_CREDIT , new McsIrVehCreditDto(), "IRP Vehicle Credit"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT , new McsIrAuditFeeAdjustmentDto(), "Audit Fee Adjustment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_FL,new IfFleetDto(), "IFTA License"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_FUEL_TYPES, new IfFuelTypesDto(), "IFTA Fuel Types"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_FUEL_TYPES_HIST, new IfFuelTypesHistDto(), "IFTA Fuel Type history"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PWR_ATTORNEY, new PwrOfAttorneyDto(), "Power Of Attorney"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PWR_ATTORNEY_HIST, new PwrOfAttorneyHistDto(), "Power Of Attorney History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_SUP, new IfFleetSupplementDto(), "IFTA Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FL_ADDRESS, new AddressDto(), "Fleet Address"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_FL_HIST, new IfFleetHistoryDto(), "IFTA License history"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_CLIENT, new IfClientDto(), "IFTA Account"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_OWNERS, new IfOwnerDto(), "IFTA Owner"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_CLIENT_OWNERS, new IfClientOwnerDto(), "IFTA Account Owner"),
        new Tuple<string, object,string>(DBTablesNames.MCS_CLIENT_ADDR, new EntClientAddressDto(), "IFTA Adress"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_JUR, new IfJurisdictionDto(), "IFTA Jurisdiction"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_SUP_FEE, new IfSuppFeeDto(), "IFTA Supplement Fee"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_PERMIT, new IfTemporaryPermitDto(), "IFTA Temporary Permit"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_TAX_RETURN, new IfTaxReturnDto(), "Tax Return"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_TAX_RETURN_JUR, new IfTaxReturnJurisDto(), "Tax Return Jurisdiction"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_TAX_RETURN_STATUS, new IfTaxReturnStatusDto(), "Tax Return Status"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_TAX_RETURN_STATUS_HIST, new IfTaxReturnStatusHistDto(), "Tax Return Status History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_CLOSE_ACCOUNT_QUEUE, new McsCloseAccountQueueDto(), "Close Account Queue"),
        new Tuple<string, object,string>(DBTablesNames.MCS_INVENTORY, new McsInventoryDto(), "Inventory"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_VEH_VOLPE, new McsIrVehVolpeDto(), "IRP Vehicle Volpe"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_TAX_RETURN_AUDIT, new IfTaxReturnAuditDto(), "Tax Return Audit"),
        new Tuple<string, object,string>(DBTablesNames.MV_CART_SRVC_FEE, new MvCartSrvcFeeDto(), "Cart Service Fee"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_WEB_PROCESS, new McsIfWebProcessDto(), "IFTA Web Proceessing"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IF_WEB_PROCESS_DOC, new McsIfWebProcessDocDto(), "IFTA Web Proceessing Document"),
         new Tuple<string, object,string>(DBTablesNames.MCS_DOCUMENT, new McsDocumentDto(), "Document"),
        new Tuple<string, object,string>(DBTablesNames.MCS_DOCUMENT_REL_IRP, new McsDocumentRelIrpDto(), "IRP Document"),
        new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT_REL_IRP, new McsCommentRelIrpDto(), "IRP Comment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT_REL_CPARS, new CommentRelCparsDto(), "Comment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PMT_OWNER_ADDR, new McsPmtOwnerAddrDto(), "Permit Owner Address"),
        new Tuple<string, object,string>(DBTablesNames.MV_CART_INVOICE_PAY, new MvCartInvPayDto(), "Cart Invoice Pay"),
        new Tuple<string, object,string>(DBTablesNames.MV_INVOICE_PAY, new MvInvPayDto(), "Invoice Pay"),
        new Tuple<string, object,string>(DBTablesNames.MV_INVOICE, new MvInvoiceDto(), "Invoice"),
        new Tuple<string, object,string>(DBTablesNames.MV_SRVC_TRANS, new MvSrvcTransDto(), "Service Trans"),
        new Tuple<string, object,string>(DBTablesNames.MV_SRVC_TRANS_FEE, new MvSrvcTransFeeDto(), "Service Trans Fee"),
        new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT_REL_COMMON , new Utility.Standard.Dto.Enterprise.McsCommentRelCommonDto(),"Comment Common"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_CRED_ASSIGN, new McsIrCredAssignDto(), "IRP Credit Assign"),
        new Tuple<string, object,string>(DBTablesNames.MV_CART, new MvCartDto(), "Cart"),
        new Tuple<string, object,string>(DBTablesNames.MV_CASH_DR, new MvCashDrDto(), "Cash Drawer"),
        new Tuple<string, object,string>(DBTablesNames.MV_CASH_DR_HIST, new MvCashDrHistDto(), "Cash Drawer History"),
        new Tuple<string, object,string>(DBTablesNames.MV_CD_RECON, new MvCdReconDto(), "CD Reconsile"),
        new Tuple<string, object,string>(DBTablesNames.MV_CD_RECON_HIST, new MvCdReconHistDto(), "Reconsile History"),
        new Tuple<string, object,string>(DBTablesNames.MV_CD_RECON_PAY_TYPE, new MvCdReconPayTypeDto(), "Reconsile Payment Type"),
        new Tuple<string, object,string>(DBTablesNames.MV_CUST_CR_ESCROW, new MvCustCrEscrowDto(), "Customer Escrow"),
         new Tuple<string, object,string>(DBTablesNames.MV_DENOMINATION, new MvDenDto(), "Denomination"),
        new Tuple<string, object,string>(DBTablesNames.MV_DEPOSIT, new MvDepositDto(), "Deposite"),
        new Tuple<string, object,string>(DBTablesNames.MV_DEPOSIT_HIST, new MvDepHistDto(), "Deposite History"),
        new Tuple<string, object,string>(DBTablesNames.MV_DEPOSIT_DENOMINATION, new MvDepoDenominationDto(), "Deposite Denomination"),
        new Tuple<string, object,string>(DBTablesNames.MV_DEPOSIT_PAY_TYPE, new MvDepositPayTypeDto(), "Deposite Pay Type"),
        new Tuple<string, object,string>(DBTablesNames.MV_DEPOSIT_PAY_TYPE_HIST, new MvDepositPayTypeHistDto(), "Deposite Pay Type History"),
        new Tuple<string, object,string>(DBTablesNames.MV_FIN_PAY, new MvFinPayDto(), "Finance Pay"),
        new Tuple<string, object,string>(DBTablesNames.MV_FIN_PAY_METHOD, new MvFinPayMethodDto(), "Finance Pay Method"),
        new Tuple<string, object,string>(DBTablesNames.MV_BUSINESS_DAY, new MvBusinessDayDto(), "Business Day"),
        new Tuple<string, object,string>(DBTablesNames.MV_ROLE, new MvRoleDto(), "Role"),
        new Tuple<string, object,string>(DBTablesNames.MV_ROLE_FUNCTION, new MvRoleFunctionDto(), "Role Function"),
        new Tuple<string, object,string>(DBTablesNames.MV_ROLE_TAB, new MvRoleTabDto(), "Role Tab"),
        new Tuple<string, object,string>(DBTablesNames.MV_USER, new MvUserDto(), "User"),
        new Tuple<string, object,string>(DBTablesNames.MV_USER_ROLE, new MvUserRoleDto(), "User Role"),
        new Tuple<string, object,string>(DBTablesNames.MV_USER_SECURITY, new MvUserSecurityDto(), "User Security"),
        new Tuple<string, object,string>(DBTablesNames.MV_WEB_PAY, new MvWebPayDto(), "Web Pay"),
        new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT_REL_FTAX, new Utility.Standard.Dto.FTAX.McsCommentRelFtaxDto(),"Fuel Tax Comment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_CLIENT, new Utility.Standard.Dto.FTAX.FtClientDto(), "Fuel Tax Account"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_CLIENT_OWNERS, new Utility.Standard.Dto.FTAX.FtClientOwnerDto(), "Fuel Tax Account Owner"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_OWNERS, new Utility.Standard.Dto.FTAX.FtOwnerDto(),  "Fuel Tax Owner"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_LOCATION, new Utility.Standard.Dto.FTAX.FtLocationDto(), "Fuel Tax Location"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_TAX_RETURN_STATUS, new Utility.Standard.Dto.FTAX.FtTaxReturnStatusDto(), "Tax Return Status"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_TAX_RETURN_STATUS_HIST, new Utility.Standard.Dto.FTAX.FtTaxReturnStatusHistDto(), "Tax Return Status History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_TAX_RETURN, new Utility.Standard.Dto.FTAX.FtTaxReturnDto(), "Tax Return"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_TAX_RETURN_FEES, new Utility.Standard.Dto.FTAX.FtTaxReturnFeesDto(), "Tax Return Fees"),
        new Tuple<string, object,string>(DBTablesNames.MCS_FT_TAX_RETURN_DETAIL, new Utility.Standard.Dto.FTAX.FtTaxReturnDetailDto(),  "Tax Return Detail"),
        new Tuple<string, object,string>(DBTablesNames.MCS_BATCH, new Utility.Standard.Dto.Enterprise.BatchDto(),  "Batch Process"),
        new Tuple<string, object,string>(DBTablesNames.MCS_COMMENT_REL_IFTA, new Utility.Standard.Dto.IFTA.McsCommentRelIftaDto(), "IFTA Comment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW, new ODPermitDto(), "Permit ODOW"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_HIST, new ODPermitHistDto(), "Permit ODOW History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_SUP, new ODSupplementDto(), "Permit ODOW Supplement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_SUP_DURATION, new McsPermitOdowSupDurationDto(), "Permit ODOW Supplement Duration"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM, new McsPermitOdowLoadDimDto(), "Permit ODOW Load Dimention"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM_HIST, new ODLoadDimensionHistDto(), "Permit ODOW Load Dimention History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ROUTE, new McsPermitRouteDto(), "Permit Route"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL, new McsPermitSpecialFieldValueDto(), "Special Field"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_WEB_PROCESS, new PermitWebProcessDto(), "Permit Web Processing"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_WEB_PROCESS_DOC, new PermitWebProcessDto(), "Permit Web Processing Document"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_SUP_FEE, new ODSuppFeeDto(), "Permit ODOW Supplement Fee"),
        new Tuple<string, object,string>(DBTablesNames.MCS_DOCUMENT_REL_CPARS, new McsDocumentRelCparsDto(), "Permit Comment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_AXLE_WGT, new PermitAxleWgtDtoVo(), "Axle Weight"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_LOAD_CHART_VAL, new PermitLoadChartValDtoVo(), "Permit Load Chart Value"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_COND, new McsPermitOdowCondDto(), "Permit ODOW Condition"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_BRIDGE_CALC, new McsPermitBridgeCalcDto(), "Permit Bridge Calculation"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ATTACHMENTS, new McsPermitAttachmentsDto(), "Permit Attachment"),
        new Tuple<string, object,string>(DBTablesNames.MCS_WORK_QUEUE, new ODWorkQueueDto(), "Work Queue"),
        new Tuple<string, object,string>(DBTablesNames.MCS_WORK_QUEUE_HISTORY, new ODWorkQueueHistDto(), "Work Queue History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_WORK_QUEUE_ASSIGN, new McsWorkQueueAssignDto(), "Work Queue Assign"),
        new Tuple<string, object,string>(DBTablesNames.MCS_WORK_QUEUE_ASSIGN_HIST, new McsWorkQueueAssignHistDto(), "Work Queue Assign History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_QUEUE_NOTIFICATION, new ODQueueNotificationDto(), "Work Queue Notification"),
        new Tuple<string, object,string>(DBTablesNames.MCS_WORK_QUEUE_REASONS, new Utility.Standard.Dto.OO.McsWorkQueueReasonsDto(), "Work Queue Reasons"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_CLIENT, new ODAccountDto(), "Permit Account"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_CLIENT_HISTORY, new ODAccountHistDto(), "Permit Account History"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_CLIENT_ADDR, new ODClientAddrDto(), "Permit Account Address"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_VEH, new McsPermitOdowVehDto(), "Permit ODOW Vehicle"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_MONTHLY_INV, new ODMonthlyBillingDto(), "Permit Monthly Invoice"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_MONTHLY_STMT, new ODMonthlyStmtDto(), "Permit Monthly Statement"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ANNUAL_TRIP, new ODAnnualTripDto(), "Permit Annual Trip"),
        new Tuple<string, object,string>(DBTablesNames.MCS_PERMIT_ODOW_VWA, new McsPermitOdowVwaDto(), "Permit ODOW VMA"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_PAYMENT_PLAN, new McsPaymentPlanDto(), "Payment Plan"),
        new Tuple<string, object,string>(DBTablesNames.MCS_IR_USDOT_ADDR_CHANGE, new UsdotAddrChangeDto(), "IRP USDOT Address Change")

             };

        /// <summary>
        /// Passes the framework and view services on to BaseController and keeps the query services
        /// and utilities that this controller calls directly.
        /// </summary>
        public TransactionLogInquiryController(IEntClientQueryService iEntClientQueryService, IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            ITransLogQueryService transLogQueryService, ICdAppQueryService cdAppQueryService, ICodeTableQueryService codeTableQueryService,
            ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment,
            Entuic.IOOQueryService ooQueryService) :
        base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope,
            actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _ServiceUtil = serviceUtil;

            _entClientQueryService = iEntClientQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _TransLogQueryService = transLogQueryService;
            _cdAppQueryService = cdAppQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _CoreUtil = coreUtil;
            _ooQueryService = ooQueryService;
        }

        public static string ControllerName
        {
            get
            {
                return "TransactionLogInquiry";
            }
        }
        /// <summary>
        /// Only the two inquiry display pages are handled here. Any other page value falls through
        /// the switch and returns null. The row-image view page is reached through
        /// TransactionLogInquiryView, not through TransactionLogInquiryViewImage.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.TransactionLogInquiry:
                    actionResult = HandleTransactionLogInquiry(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.TransactionLogInquiryView:
                    actionResult = HandleTransactionLogInquiryView(incommingFormCollection);
                    break;
            }
            return actionResult;
        }
        /// <summary>
        /// Binds the posted form into a fresh view model and acts on the button name. Cancel, Back,
        /// Register and any unlisted button leave the result null. A first (non-postback) request
        /// shows an empty search form with today's dates.
        /// </summary>
        public ActionResult HandleTransactionLogInquiry(IFormCollection incommingFormCollection)
        {

            TransactionLogInquiryVM model = new TransactionLogInquiryVM();
            // Wait blocks until binding finishes, so form_button_Name and the criteria are filled
            // before the switch reads them.
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    case Buttons.Proceed:
                        actionResult = TransactionLogInquiryProceed(model);
                        break;
                    case Buttons.TransactionLogInquiry:
                        actionResult = TransactionLogInquiry();
                        break;
                    case Buttons.Cancel:
                        break;
                    case Buttons.Back:
                        break;
                    case Buttons.Register:
                        break;

                    case Buttons.Link_Onchange:
                        
                        // Redisplays the posted values after a dropdown change, so that choosing O
                        // loads the permit type list without running the search.
                        actionResult = TransactionLogInquiry_DropdownChange(model);
                        break;


                }
            }
            else
            {
                actionResult = TransactionLogInquiry();

            }

            return actionResult;
        }

        /// <summary>
        /// Unlike TransactionLogInquiry, this keeps ModelState, so the values the user already
        /// typed stay on the redisplayed form.
        /// </summary>
        private ActionResult TransactionLogInquiry_DropdownChange(TransactionLogInquiryVM model)
        {
            fillDropdown(ref model);
            model.setRequiredProps(new List<string>());
            return View(ControllerConstants.DisplayPage.TransactionLogInquiry.ToString(), model);
        }
        [NonAction]
        private ActionResult TransactionLogInquiry()
        {
            // Clearing ModelState keeps posted values from taking precedence over the fresh model
            // when the view renders its inputs.
            ModelState.Clear();
            TransactionLogInquiryVM model = new TransactionLogInquiryVM();
            fillDropdown(ref model);
            model.setRequiredProps(new List<string>());
            // Both dates default to today, which passes the required-date and date-order checks in
            // ValidateTransactionLogInquiry without further input.
            model.Fromdate = StringUtil.DateTimeToString(DateTime.Now);
            model.Todate = StringUtil.DateTimeToString(DateTime.Now);

            return View(ControllerConstants.DisplayPage.TransactionLogInquiry.ToString(), model);
        }
        /// <summary>
        /// The keys R, P and O are the application type codes that validation, fillDropdown and
        /// Fillgridview test for. Only the display labels change, with French text when the user's
        /// language preference matches FRENCH (compared ignoring case) and English text otherwise.
        /// </summary>
        private Dictionary<string, string> getTransLogList()
        {
            Dictionary<string, string> transLogList = new Dictionary<string, string>();
            if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
            {
                transLogList.Add("R", "IRP");
                transLogList.Add("P", "PERMIS IRP");
                transLogList.Add("O", "Dimensions et poids exceptionnels");
            }
            else
            {
                transLogList.Add("R", "IRP");
                transLogList.Add("P", "IRP Permit");
                transLogList.Add("O", "O/O");
            }
            return transLogList;
        }
        /// <summary>
        /// Rebuilds the dropdown lists on every call, because they are not posted back with the
        /// form. A blank or whitespace ApplicationType becomes R, so a first load and a form
        /// missing the type both take the R branch of validation.
        /// </summary>
        private void fillDropdown(ref  TransactionLogInquiryVM model)
        {
            //populate dropdowns
            if (StringUtil.isEmptyTrim(model.ApplicationType))
            {
                model.ApplicationType = "R";
            }
            model.ApplicationTypeList = new List<SelectListItem>();
            Dictionary<string, string> TransLogList = getTransLogList();
            model.ApplicationTypeList = TransLogList.Select(a => new SelectListItem { Text = a.Value, Value = a.Key }).ToList();
            if (model.ApplicationType == "O")
            {
                // Permit types are read for the base jurisdiction as of the current time, so the
                // list reflects the types in effect at the moment of the request.
                List<CdPermitTypesDto> permitCdList = _ooQueryService.getPermitTypesDtoList(Constants.UtilSettings.BaseJuris, DateTime.Now);
                Dictionary<string, string> permitCodDict = new Dictionary<string, string>();
                foreach (CdPermitTypesDto item in permitCdList)
                {
                    // Dictionary.Add throws ArgumentException if two returned permit types share a
                    // PermitCd.
                    permitCodDict.Add(item.PermitCd, item.PermitName);
                }
                model.PermitTypeList = Constants.AppUtil.getSelectListItemsWithOutCode(permitCodDict, true, "").ToSelectListItems();
            }
        }
        /// <summary>
        /// Runs validation and then the first-page query. A validation failure or an empty result
        /// redisplays the search form with errors, and success shows the results view. fillDropdown
        /// runs on each path, so every returned page has its lists filled.
        /// </summary>
        [NonAction]
        private ActionResult TransactionLogInquiryProceed(TransactionLogInquiryVM model)
        {
            ActionResult actionResult = null;
            AppErrors mcsErrors = new AppErrors();
            // Clearing ModelState first means that only the errors found in this pass are shown.
            ModelState.Clear();
            // A null UserId becomes an empty string before the model is converted to query
            // criteria. GetTransactionLogs does the same, so the grid's queries use the same
            // criteria as this first one.
            if (model.UserId == null)
                model.UserId = "";

            if (ValidateTransactionLogInquiry(model, ref mcsErrors))
            {
                fillDropdown(ref  model);
                if (Fillgridview(model, mcsErrors))
                {
                    actionResult = View(ControllerConstants.DisplayPage.TransactionLogInquiryView.ToString(), model);
                }
                else
                {
                    _CoreUtil.setModelErrors(mcsErrors, ModelState);
                    actionResult = View(ControllerConstants.DisplayPage.TransactionLogInquiry.ToString(), model);
                }
            }
            else
            {
                _CoreUtil.setModelErrors(mcsErrors, ModelState);
                fillDropdown(ref  model);
                actionResult = View(ControllerConstants.DisplayPage.TransactionLogInquiry.ToString(), model);
            }
            return actionResult;
        }

        /// <summary>
        /// Collects every problem into mcsErrors and returns false once any error is present. For
        /// each application type there are two modes. Without a TransactionId, the identifying
        /// fields for that type are required. With a TransactionId, those fields must be left
        /// empty, and only then is the id checked to be numeric and no greater than int.MaxValue. A
        /// type other than R, P or O skips straight to the date and time checks.
        /// </summary>
        [NonAction]
        private bool ValidateTransactionLogInquiry(TransactionLogInquiryVM model, ref AppErrors mcsErrors)
        {
            bool success = true;

            // R needs AccountNo, FleetNo and FleetExpYear together. A missing one gives a single
            // ENTTRANS01 error naming all three.
            if (model.ApplicationType == "R")
            {
                if (model.TransactionId == null)
                {
                    if ((model.AccountNo == null || model.FleetNo == null || model.FleetExpYear == null))
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS01", new string[] { AppResources.lblAccountNo + ", " + AppResources.lblFleetNo + " and " + AppResources.lblFleetExpirationYear }));
                    }
                    else
                    {
                        if (!StringUtil.isNumeric(model.AccountNo.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND06"));
                        }
                        if (!StringUtil.isNumeric(model.FleetNo.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT35"));
                        }
                        short fleetExpirationControlNumber = Convert.ToInt16(model.FleetExpYear);
                        if (!StringUtil.isNumeric(model.FleetExpYear.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1081));
                        }
                        else
                        {
                            // Zero or negative years skip the range test. Otherwise only 1901
                            // through 2100 pass: 1900 and 2101 both give GEN1081.
                            if (fleetExpirationControlNumber > 0)
                            {
                                if (fleetExpirationControlNumber > 2100 || fleetExpirationControlNumber <= 1900)
                                {
                                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1081)));
                                }
                            }
                        }
                    }
                    // SupplementNo is read as Int64 so that a value such as 40000 produces the
                    // ENTCLT161 message with the limit 32767, the largest short value, rather than
                    // failing a smaller conversion.
                    if (model.SupplementNo != null)
                    {
                        if (Convert.ToInt64(model.SupplementNo.ToString()) > 32767)
                        {

                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT161", new string[] { "32767" }));
                        }
                    }
                }
                else
                {
                    // A transaction-id search must stand alone. Any of account, fleet, expiration
                    // year or supplement set alongside it gives ENTTRANS01.
                    if ((model.AccountNo != null || model.FleetNo != null || model.FleetExpYear != null || model.SupplementNo != null))
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS01", new string[] { AppResources.lblAccountNo + ", " + AppResources.lblFleetNo + ", " + AppResources.lblFleetExpirationYear + " and " + AppResources.lblSupplementNo }));

                    }
                    // extractErrors returns null when no error has been recorded, so the id format
                    // checks run only when the exclusive-field rule passed.
                    if (Constants.AppUtil.extractErrors(mcsErrors) == null)
                    {
                        if (!StringUtil.isNumeric(model.TransactionId.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS05"));
                        }
                        else
                        {
                            // The limit matches the (int) cast that Fillgridview applies to
                            // TransactionId before calling the id lookup. For example, 3000000000
                            // is rejected here with ENTCLT163.
                            if (Convert.ToInt64(model.TransactionId.ToString()) > int.MaxValue)
                            {
                                mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT163", new string[] { int.MaxValue.ToString() }));
                            }
                        }
                    }
                }

            }
            else if (model.ApplicationType == "P")
            {
                // P requires AccountNo and PermitYear. PermitNbr is optional, but if it is given
                // it must be numeric (GEN18).
                if (model.TransactionId == null)
                {

                    if ((model.AccountNo == null || model.PermitYear == null))
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS01", new string[] { AppResources.lblAccountNo + " and " + AppResources.lblPermitYear }));
                    }
                    else
                    {
                        if (!StringUtil.isNumeric(model.AccountNo.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND06"));
                        }
                        if (StringUtil.isNotBlank(model.PermitNbr))
                        {
                            if (!StringUtil.isNumeric(model.PermitNbr.ToString()))
                            {
                                mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN18", new string[] { AppResources.lblPermitNumber }));
                            }
                        }
                        // A non-numeric PermitYear maps to 0, so Convert.ToInt16 only sees numeric
                        // text. The GEN1081 error on the next lines then reports the bad year.
                        short fleetExpirationControlNumber = StringUtil.isNumeric(model.PermitYear.ToString()) ? Convert.ToInt16(model.PermitYear) : (short)0;
                        if (!StringUtil.isNumeric(model.PermitYear.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1081));
                        }
                        else
                        {
                            if (fleetExpirationControlNumber > 0)
                            {
                                if (fleetExpirationControlNumber > 2100 || fleetExpirationControlNumber <= 1900)
                                {
                                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1081)));
                                }
                            }
                        }
                    }

                }
                else
                {
                    // With a TransactionId, only AccountNo and PermitYear are tested for being
                    // left empty. PermitNbr is not part of this rule for P.
                    if ((model.AccountNo != null || model.PermitYear != null))
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS01", new string[] { AppResources.lblAccountNo + " and " + AppResources.lblPermitYear }));
                    }
                    if (Constants.AppUtil.extractErrors(mcsErrors) == null)
                    {
                        if (!StringUtil.isNumeric(model.TransactionId.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS05"));
                        }
                        else
                        {
                            if (Convert.ToInt64(model.TransactionId.ToString()) > int.MaxValue)
                            {
                                mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT163", new string[] { int.MaxValue.ToString() }));
                            }
                        }
                    }
                }

            }
            else if (model.ApplicationType == "O")
            {
                // O requires AccountNo, PermitNbr and PermitYear together. Here PermitNbr is only
                // required to be present, with no numeric check.
                if (model.TransactionId == null)
                {
                    if (model.AccountNo == null || model.PermitNbr == null || model.PermitYear == null)
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS01", new string[] { AppResources.lblAccountNo + ", " + AppResources.lblPermitNumber + " and " + AppResources.lblPermitYear }));
                    }
                    else
                    {
                        if (!StringUtil.isNumeric(model.AccountNo.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND06"));
                        }
                        // Same year handling as P: non-numeric text maps to 0, GEN1081 is added,
                        // and a numeric year must lie between 1901 and 2100 when positive.
                        short fleetExpirationControlNumber = StringUtil.isNumeric(model.PermitYear.ToString()) ? Convert.ToInt16(model.PermitYear) : (short)0;
                        if (!StringUtil.isNumeric(model.PermitYear.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1081));
                        }
                        else
                        {
                            if (fleetExpirationControlNumber > 0)
                            {
                                if (fleetExpirationControlNumber > 2100 || fleetExpirationControlNumber <= 1900)
                                {
                                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1081)));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // As for R and P, a transaction-id search for O rejects any of the account and
                    // permit fields being filled.
                    if ((model.AccountNo != null || model.PermitNbr != null || model.PermitYear != null))
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS01", new string[] { AppResources.lblAccountNo + ", " + AppResources.lblPermitNumber + " and  " + AppResources.lblPermitYear }));
                    }
                    if (Constants.AppUtil.extractErrors(mcsErrors) == null)
                    {
                        if (!StringUtil.isNumeric(model.TransactionId.ToString()))
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS05"));
                        }
                        else
                        {
                            if (Convert.ToInt64(model.TransactionId.ToString()) > int.MaxValue)
                            {
                                mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT163", new string[] { int.MaxValue.ToString() }));
                            }
                        }
                    }
                }
            }

            // Both dates are required for every application type, including transaction-id
            // searches.
            if (model.Fromdate == null)
            {
                mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblFromDate }));
            }
            if (model.Todate == null)
            {
                mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblToDate }));
            }
            // Format validation is skipped when the text equals DateTime.MinValue's short date
            // string, so that value passes without a ValidateDate check.
            if (model.Fromdate != null && model.Fromdate != DateTime.MinValue.ToShortDateString())
                mcsErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, model.Fromdate));
            if (model.Todate != null && model.Todate != DateTime.MinValue.ToShortDateString())
                mcsErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, model.Todate));
            // The order check runs only when no error has been recorded so far, so
            // ConvertToDateTime only receives dates that passed validation. Only the date parts
            // are compared: a To date one day before the From date gives TotalDays of -1 and
            // ENTTRANS02, while equal dates give 0 and pass.
            if (Constants.AppUtil.extractErrors(mcsErrors) == null)
            {
                if (model.Fromdate != null && model.Todate != null)
                {
                    DateTime from_date = StringUtil.ConvertToDateTime(model.Fromdate);
                    DateTime to_date = StringUtil.ConvertToDateTime(model.Todate);
                    TimeSpan diffDays = to_date - from_date;
                    double days = diffDays.TotalDays;
                    if (days < 0)
                        mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS02"));
                }
            }
            // The From time is checked only once any of its three parts is given. All three must
            // then be numeric, with hours 0 to 23 and minutes and seconds 0 to 59, so 24:00:00 or
            // 10:60:00 gives ENTTRANS03.
            if (model.FromdateHH != null || model.FromdateMM != null || model.FromdateSS != null)
            {
                bool validateTime = true;
                if (!StringUtil.isNumeric(model.FromdateHH.ToString()))
                    validateTime = false;
                else if (!StringUtil.isNumeric(model.FromdateMM.ToString()))
                    validateTime = false;
                else if (!StringUtil.isNumeric(model.FromdateSS.ToString()))
                    validateTime = false;
                else if (model.FromdateHH < 0 || model.FromdateHH >= 24)
                    validateTime = false;
                else if (model.FromdateMM < 0 || model.FromdateMM >= 60)
                    validateTime = false;
                else if (model.FromdateSS < 0 || model.FromdateSS >= 60)
                    validateTime = false;

                if (!validateTime)
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS03"));
                }
            }
            // Same rules for the To time, reported as ENTTRANS04.
            if (model.TodateHH != null || model.TodateMM != null || model.TodateSS != null)
            {
                bool validateTime = true;
                if (!StringUtil.isNumeric(model.TodateHH.ToString()))
                    validateTime = false;
                else if (!StringUtil.isNumeric(model.TodateMM.ToString()))
                    validateTime = false;
                else if (!StringUtil.isNumeric(model.TodateSS.ToString()))
                    validateTime = false;
                else if (model.TodateHH < 0 || model.TodateHH >= 24)
                    validateTime = false;
                else if (model.TodateMM < 0 || model.TodateMM >= 60)
                    validateTime = false;
                else if (model.TodateSS < 0 || model.TodateSS >= 60)
                    validateTime = false;

                if (!validateTime)
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS04"));
                }
            }
            // success becomes false if any earlier step added an error, whichever branch added it.
            if (Constants.AppUtil.extractErrors(mcsErrors) != null)
            {
                success = false;
            }

            return success;
        }
        /// <summary>
        /// Runs page 1 of the log query to prove that at least one row matches, then copies
        /// identifying values from the first row back onto the model for the results view. It
        /// returns false, with ENTPERMIT19 added, when no rows come back.
        /// </summary>
        [NonAction]
        private bool Fillgridview(TransactionLogInquiryVM model, AppErrors mcsErrors)
        {
            bool success = false;
            EntClientDto entClient = new EntClientDto();
            TransactionLogDto transLogQuery = new TransactionLogDto();
            // The criteria DTO is built from the validated model, so it carries the same fields
            // GetTransactionLogs later sends for each grid page.
            transLogQuery = model.convertModelToDto(model); //critiria dto

            string ApplNo = string.Empty;

            if (transLogQuery != null)
            {
                int sessionNbr = 0;
                if (model.TransactionId != null)
                {
                    TransactionLogDto transLogQuery_1 = new TransactionLogDto();

                    // The cast to int relies on validation having capped TransactionId at
                    // int.MaxValue. The lookup returns the application code and sets sessionNbr
                    // through the out parameter.
                    ApplNo = _TransLogQueryService.getApplicationAndSessionNbrForTransId((int)model.TransactionId, out sessionNbr);
                    // When the transaction belongs to "IFTA_TAX", the criteria are flagged as a
                    // tax-return search before the main query runs.
                    if (ApplNo == "IFTA_TAX")
                    {
                        transLogQuery_1 = _TransLogQueryService.getTransactionLogDtoForIFTA(sessionNbr, true);
                        transLogQuery.IsTaxReturn = true;
                    }
                }
                else
                {
                    sessionNbr = 0;
                }
                // set order to be passed to the DAO
                String strOrdr;
                strOrdr = string.Empty;
                // This check only needs to know whether rows exist and to read the first one, so
                // it uses a fixed ACCOUNT_NBR order, page 1, the default direction and one block
                // of BLOCK_SIZE rows.
                strOrdr = "ACCOUNT_NBR";
                //execute the query
                DataSet dsRetVal = null;

                Int32 ParamOut = -1;
                int recsToShow = int.Parse(Constants.UtilSettings.BLOCK_SIZE);

                dsRetVal = _TransLogQueryService.fetchTransactionLogForAllApplication(transLogQuery, 1, strOrdr, default(SortDirection), recsToShow, ref ParamOut);


                // The service is expected to return at least one table. An empty first table is
                // reported as ENTPERMIT19 and the search form is shown again.
                if (dsRetVal.Tables[0].Rows.Count == 0)
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT19"));
                    success = false;
                }
                else
                {
                    success = true;
                    // For O, the permit number and permit year go into the FleetNo and
                    // FleetExpYear fields, and the legal name is looked up by account number. The
                    // direct casts unbox the column values, so the columns must hold int and short
                    // values. A DBNull would throw InvalidCastException.
                    if (model.ApplicationType == "O")
                    {
                        model.AccountNo = (int?)dsRetVal.Tables[0].Rows[0]["ACCOUNT_NBR"];
                        model.FleetNo = dsRetVal.Tables[0].Rows[0]["PERMIT_NBR"].ToString();
                        model.FleetExpYear = (short?)dsRetVal.Tables[0].Rows[0]["PERMIT_CCYY"];
                        entClient = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(model.AccountNo));
                        model.LegalName = entClient.bussClient.BussName;

                    }
                    else
                    {
                        // P results carry the account in a CAN column, while R results use
                        // ACCOUNT_NBR.
                        if (model.ApplicationType == "P")
                            model.AccountNo = (int?)dsRetVal.Tables[0].Rows[0]["CAN"];
                        else
                            model.AccountNo = (int?)dsRetVal.Tables[0].Rows[0]["ACCOUNT_NBR"];
                        // The fleet number is padded to three digits, so 7 becomes "007" and 42
                        // becomes "042".
                        model.FleetNo = Convert.ToInt16(dsRetVal.Tables[0].Rows[0]["FL_NBR"]).ToString("000");
                        model.FleetExpYear = (short?)dsRetVal.Tables[0].Rows[0]["FL_EXP_CCYY"];
                    }
                }

            }
            return success;
        }
        /// <summary>
        /// JSON endpoint for the results grid, using the DataTables parameter names sEcho and
        /// iDisplayStart. It rebinds the criteria from the request on every page request, because
        /// nothing from Proceed is kept between requests. The tax-return flag comes from the posted
        /// TaxReturn value instead of the transaction lookup used in Fillgridview.
        /// </summary>
        public ActionResult GetTransactionLogs(JQueryDataTableParamModel param)
        {
            TransactionLogInquiryVM model = new TransactionLogInquiryVM();
            TryUpdateModelAsync(model).Wait();
            if (model.UserId == null)
                model.UserId = "";
            TransactionLogDto transLogQuery = new TransactionLogDto();
            transLogQuery = model.convertModelToDto(model); //critiria dto
            transLogQuery.IsTaxReturn = model.TaxReturn;

            int TotalrecsFiltered = -1;
            SortDirection dir = SortDirection.ASC;
            string sortString = string.Empty;                                       //default sort column
            // The order of this array must match the grid's column order, because the sort helper
            // turns the sorted column index into a name from it. A blank result falls back to
            // ACCOUNT_NBR.
            string[] columns = new string[]{"ACCOUNT_NBR","SUP_TYPE_IND","SUP_NBR","SUP_STAT_IND","CONTROL_RECORD_F","DB2_TABLE_NAME",
                                            "PROGRAM_GROUP_IND","ROW_IMAGE_TYPE_IND","TABLE_ACTION_IND","LAST_UPD_USERID","LAST_UPD_TS",
                                            "LOG_SRVC_TS","SRVC_TRANS_ID"
                                           };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columns, out sortString, out dir);

            if (StringUtil.isBlank(sortString))
            {
                sortString = "ACCOUNT_NBR";
            }
            DataSet dsRetVal = null;
            int recsToShow = int.Parse(Constants.UtilSettings.BLOCK_SIZE);
            // The page number is derived from the row offset: with BlockSize 25, iDisplayStart 50
            // gives 50 / 25 + 1 = 3. Each call returns BLOCK_SIZE rows, so the grid's page length
            // has to equal BlockSize for offsets and pages to line up. TotalrecsFiltered receives
            // the total match count.
            dsRetVal = _TransLogQueryService.fetchTransactionLogForAllApplication(transLogQuery, (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1,
                 sortString, dir, recsToShow, ref TotalrecsFiltered);

            // Each row becomes 13 strings in the same order as the columns array. The first cell
            // replaces ACCOUNT_NBR with a link value built from the service transaction id, log
            // UID and table name, joined by CmndStrSep and passed through getZenleVikForUrl.
            // Field<DateTime> throws on a null timestamp. The query is lazy and runs only when the
            // JSON result is serialized.
            var logAccounts = from a in dsRetVal.Tables[0].AsEnumerable()
                              select new[]
                                   {
                                        _ServiceUtil.getZenleVikForUrl( a.Field<object>("SRVC_TRANS_ID").ToString() + 
                                        Constants.CmndStrSep + a.Field<object>("TRANS_LOG_UID").ToString() + Constants.CmndStrSep + a.Field<object>("DB2_TABLE_NAME").ToString()),
                                        a.Field<object>("SUP_TYPE_IND").ToString(),
                                        a.Field<object>("SUP_NBR").ToString(),
                                        a.Field<object>("SUP_STAT_IND").ToString(),
                                        a.Field<object>("CONTROL_RECORD_F").ToString(),
                                        a.Field<object>("DB2_TABLE_NAME").ToString() ,
                                        a.Field<object>("PROGRAM_GROUP_IND").ToString(),
                                        a.Field<object>("ROW_IMAGE_TYPE_IND").ToString(),
                                        a.Field<object>("TABLE_ACTION_IND").ToString(),
                                        a.Field<object>("LAST_UPD_USERID").ToString(),
                                        Utility.Standard.Util.StringUtil.DateTimeToString(a.Field<DateTime>("LAST_UPD_TS")), 
                                        Utility.Standard.Util.StringUtil.DateTimeToString(a.Field<DateTime>("LOG_SRVC_TS")), 
                                        a.Field<object>("SRVC_TRANS_ID").ToString()

                                   }
                                   ;

            // The same count fills both totals because the query returns only the filtered total.
            // isResultListLimitExceeded is set when that total is above CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = TotalrecsFiltered,
                iTotalDisplayRecords = TotalrecsFiltered,
                aaData = logAccounts,
                isResultListLimitExceeded = (TotalrecsFiltered > Convert.ToInt32(
                    Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });

        }

        /// <summary>
        /// On postback, Back returns to the search form. ViewTransactionLogInquiryImage and any
        /// other button return null. On a plain request, the row named by the data query value is
        /// fetched and shown on the image view.
        /// </summary>
        [NonAction]
        private ActionResult HandleTransactionLogInquiryView(IFormCollection incommingFormCollection)
        {
            TransactionLogInquiryVM model = new TransactionLogInquiryVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Back:
                        ModelState.Clear();
                        return TransactionLogInquiryView_Back(model);

                    case Buttons.ViewTransactionLogInquiryImage:
                        break;

                }

            }
            else
            {
                // The data value is passed through getCelticDecryptionForUrl and split on
                // CmndStrSep. The parts are read as transaction id, log UID and table name, the
                // same order GetTransactionLogs joins them. Fewer than three parts throws
                // IndexOutOfRangeException, and a non-integer UID throws FormatException.
                string valuePair = _ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("data"));
                string[] arrTransId = valuePair.Split(Constants.CmndStrSep);
                int transLogUID = Convert.ToInt32(arrTransId[1]);
                string transID = arrTransId[0];
                string tableName = arrTransId[2];


                // These lists start empty so the view can iterate them. loadTransLogFields fills
                // only the heading and GeneralModel.
                TransactionLogInquiryViewVM viewModel = new TransactionLogInquiryViewVM();
                viewModel.fleetModels = new List<FleetDto>();
                viewModel.SupplementModels = new List<SupplementDto>();
                viewModel.VehicleSupplementModels = new List<VehicleSupplementDto>();

                viewModel.isSuccess = loadTransLogFields(transID, tableName, transLogUID, viewModel);
                // A missing row image adds ENTCLT104, but the image view is still rendered, now
                // showing the error.
                if (!viewModel.isSuccess)
                {
                    AppErrors mcsErrors = new AppErrors();
                    mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                    _CoreUtil.setModelErrors(mcsErrors, ModelState);
                }

                actionResult = View(ControllerConstants.DisplayPage.TransactionLogInquiryViewImage.ToString(), viewModel);

            }
            return actionResult;
        }
        /// <summary>
        /// For a transaction-id search, clears the account, fleet, supplement and tax-return fields
        /// that Fillgridview or the results page may have filled in. Without this, validation would
        /// reject the next search with ENTTRANS01, since an id must stand alone.
        /// </summary>
        private ActionResult TransactionLogInquiryView_Back(TransactionLogInquiryVM model)
        {
            if (model.TransactionId != null)
            {
                model.AccountNo = null;
                model.FleetNo = null;
                model.FleetExpYear = null;
                model.SupplementNo = null;
                model.AccountNo = null;
                model.IFFleetExpYear = null;
                model.TaxReturn = false;
                model.ReturnQuarter = null;
                model.ReturnYear = null;
                model.AmendmentNo = null;
                model.FuelType = null;
                model.SupplementNo = null;
                model.AccountNo = null;
                model.LocationNo = null;
                model.ReturnQuarter = null;
                model.ReturnYear = null;
                model.AmendmentNo = null;
                model.FuelType = null;
                model.AccountNo = null;
                model.ApplicationNo = null;
            }
            // Both dates are split on '/', and only the first segments are compared. When they
            // differ by at most 1 and the other two segments match, To is reset to From plus one
            // day. For example, first segments 14 and 15 give -1, so To becomes the day after
            // From; equal dates also move To forward one day. A date with fewer than three
            // segments throws IndexOutOfRangeException.
            String[] arrFromDate = model.Fromdate.Split('/');
            String[] arrToDate = model.Todate.Split('/');
            int arrDiffDate = Convert.ToInt32(arrFromDate[0]) - Convert.ToInt32(arrToDate[0]);
            if ((Convert.ToInt32(arrDiffDate) == 1 || Convert.ToInt32(arrDiffDate) == -1 || Convert.ToInt32(arrDiffDate) == 0) &&
                arrFromDate[1] == arrToDate[1] && arrFromDate[2] == arrToDate[2])
            {
                int OneDayAheadDate = Convert.ToInt32(arrFromDate[0]) - 1;
                model.Todate = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(model.Fromdate).AddDays(1));
            }
            fillDropdown(ref model);
            return View(ControllerConstants.DisplayPage.TransactionLogInquiry.ToString(), model);
        }

        /// <summary>
        /// Fetches the stored row images for one log entry and fills the view model from the first
        /// one. It returns false only when no image comes back. A table name missing from mapper
        /// still returns true but leaves HeadingText and GeneralModel unset.
        /// </summary>
        private bool loadTransLogFields(string transId, string tableName, int translogUID, TransactionLogInquiryViewVM model)
        {


            TransactionLogDto[] lstTransRowImages = _TransLogQueryService.fetchTransRowImage(transId, translogUID, tableName);

            int imgCount = lstTransRowImages.Length;
            if (imgCount > 0)
            {
                model.isSuccess = true;
                if (mapper.Any(a => a.Item1 == tableName))
                {

                    var Item2 = mapper.First(a => a.Item1 == tableName);
                    model.HeadingText = Item2.Item3;
                    ((dynamic)Item2.Item2).setObject(lstTransRowImages[0].getRowImageTxt());
                    model.GeneralModel = Item2.Item2;
                }
                // The image type, after trimming, picks the heading prefix: A gives "After Image
                // IRP Vehicle Details" in the vehicle example. Any value other than A or B leaves
                // HeadingRowImage unset.
                if (StringUtil.equalsIgnoreCaseOr(lstTransRowImages[0].getRowImageTypeInd().Trim(), "A"))
                {
                    model.HeadingRowImage = "After Image " + model.HeadingText + " Details";
                }
                else if (StringUtil.equalsIgnoreCaseOr(lstTransRowImages[0].getRowImageTypeInd().Trim(), "B"))
                {
                    model.HeadingRowImage = "Before Image " + model.HeadingText + " Details";
                }
            }
            else
            {
                model.isSuccess = false;
            }
            return model.isSuccess;
        }

    }

}
