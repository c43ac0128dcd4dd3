/*
 * Serves the two pages of a customer-account merge. The entry page collects a merge mode, an old
 * account number and a surviving account number. The confirmation page shows both accounts' names
 * before the merge is committed. ProcessRequest routes each request to HandleCustomerMerge or
 * HandleCustomerMergeConfirm by display page, and each handler binds a CustomerMergeVm and acts on
 * the pressed button. Entry-page Proceed validates through CustomerMerge_Validate or
 * ExistingCustomerMerge_Validate, chosen by webContext.IrpFunction. Confirm-page Proceed calls
 * updateCustomerNumber, then updates client records, writes comments, sends an email and logs the
 * activity. IrpFunction ("CUSTOMER_MERGE" or "EXISTING_CUSTOMER_MERGE") steers the mode list, the
 * validation and the commit, so it must stay the same across both pages.
 */
using Microsoft.AspNetCore.Authentication;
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
using EntMvc.Core.ActionFilters;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Util;
using Serilog;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IFTA;
using Utility.Standard.Interface;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// webContext, IsPostBack and Quit are not declared here and are used as inherited members.
    /// Every merge service comes in through the constructor and is kept in the readonly fields
    /// below.
    /// </summary>
    public class CustomerMergeController : BaseController
    {
        private readonly IEntClientCommandService _entClientCommandService;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        /// <summary>
        /// Written once after each successful commit in CustomerMergeConfirm_Proceed, with the
        /// account and fleet values held in webContext at that moment.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ActivityLog _ActivityLog;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICustomerMergeQueryService _customerMergeQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        /// <summary>
        /// Used only by insertComment, which records one activity comment per application type
        /// after a merge.
        /// </summary>
        private readonly ICommentCommandService _CommentCommandService;

        /// <summary>
        /// Its sendEmail result is an AppErrors collection, which is merged into the messages shown
        /// to the user after a commit.
        /// </summary>
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;

        /// <summary>
        /// The IRP, O/O and IFTA services answer per-application questions such as open
        /// supplements, fleet existence and account records, while _customerMergeQueryService
        /// answers the membership checks used by CustomerMerge_Validate.
        /// </summary>
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOQueryService _ooQueryService;
        private readonly EntUICOutbound.Standard.Service.ICommand.IOOCommandService _ooCommandService;
        private readonly GenOutbound.Standard.Service.IQuery.IIFTAQueryServices _iIFTAQueryServices;
        /// <summary>
        /// setModelErrors copies an AppErrors collection into ModelState so the returned view can
        /// show the messages.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        private static Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(CustomerMergeController));
        /// <summary>
        /// Passes the framework and session dependencies to BaseController, including
        /// mcsSessionActivityCommandService, which is also kept in its own field; the remaining
        /// services are only stored.
        /// </summary>
        public CustomerMergeController(

            IEntClientQueryService iEntClientQueryService,
            IEntClientCommandService entClientCommandService,
            IPaymentQueryService paymentQueryService,
            GenServiceLayer.Standard.Util.ActivityLog activityLog,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            ICustomerMergeQueryService customerMergeQueryService,
            ICommentCommandService commentCommandService,
            ICodeTableQueryService codeTableQueryService,
            ICorrespondenceQueryService correspondenceQueryService,
            ICorrespondenceCommandService correspondenceCommandService,
            EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService,
            EntUICOutbound.Standard.Service.IQuery.IOOQueryService ooQueryService,
            EntUICOutbound.Standard.Service.ICommand.IOOCommandService ooCommandService,
            GenOutbound.Standard.Service.IQuery.IIFTAQueryServices iIFTAQueryServices,
            ServiceUtil serviceUtil,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil,
            IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iIFTAQueryServices = iIFTAQueryServices;
            _CoreUtil = coreUtil;
            _CorrespondenceCommandService = correspondenceCommandService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _entClientCommandService = entClientCommandService;
            _entClientQueryService = iEntClientQueryService;
            _paymentQueryService = paymentQueryService;
            _ActivityLog = activityLog;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _customerMergeQueryService = customerMergeQueryService;
            _CommentCommandService = commentCommandService;
            _irpQueryService = irpQueryService;
            _ooQueryService = ooQueryService;
            _ooCommandService = ooCommandService;
            
        }

      

        /// <summary>
        /// Fixed name "CustomerMerge", the class name without the "Controller" suffix.
        /// </summary>
        public static string ControllerName
        {
            get { return "CustomerMerge"; }
        }

        /// <summary>
        /// Runs under OverrideAuthenticateFilter, which ServiceFilter resolves from dependency
        /// injection. CUSTOMER_MERGE goes to the entry handler and CUSTOMER_MERGE_CONFIRM to the
        /// confirm handler. Any other display page yields a null result.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
         public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CUSTOMER_MERGE://395
                    actionResult = HandleCustomerMerge(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CUSTOMER_MERGE_CONFIRM://396
                    actionResult = HandleCustomerMergeConfirm(incommingFormCollection);
                    break;
                default:
                    actionResult = null;
                    break;
            }

            return actionResult;
        }


        
        /// <summary>
        /// Binds a fresh CustomerMergeVm from the request values and reads form_button_Name only on
        /// a postback, so a first visit always gets a blank entry page.
        /// </summary>
        public ActionResult HandleCustomerMerge(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            CustomerMergeVm  model = new CustomerMergeVm();
            ActionResult actionResult = null;
            // Wait() blocks until binding finishes, so model is fully populated before the switch
            // reads it. The returned bool is ignored, so binding problems show up only through
            // ModelState.
            TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                // PROCEED30 validates and moves on to confirmation, QUIT36 leaves the merge at
                // once, and RESET33 redraws a blank page. Any other button value leaves
                // actionResult null.
                switch (model.form_button_Name)
                {

                    case Buttons.PROCEED30:
                        {
                            actionResult = CustomerMerge_Proceed(model);
                            break;
                        }
                    case Buttons.QUIT36:
                        {
                            return Quit(); 
                            
                            
                        }
                    case Buttons.RESET33:
                        {
                            actionResult = CustomerMergePageLoad(model);
                            break;

                        }
                    
                }
            }
            else
            {
                actionResult = CustomerMergePageLoad(model);
            }

            return actionResult;
        }
        /// <summary>
        /// Uses the same binding pattern as the entry handler, but BACK40 returns to the entry page
        /// with the posted values. A non-postback request shows the entry page rather than the
        /// confirmation page.
        /// </summary>
        public ActionResult HandleCustomerMergeConfirm(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            CustomerMergeVm model = new CustomerMergeVm();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {


                    case Buttons.PROCEED30:
                        {
                            // The commit works only from what is rebound here, because model is
                            // created anew for this request; the confirmation form must post the
                            // numbers and mode again.
                            actionResult = CustomerMergeConfirm_Proceed(model);
                            break;
                        }
                    case Buttons.QUIT36:
                        {
                            return Quit(); 
                           
                        }
                    case Buttons.BACK40:
                        {
                            actionResult = CustomerMergeConfirm_Back(model);
                            break;

                        }
                }
            }
            else
            {
                actionResult = CustomerMergePageLoad(model);
            }

            return actionResult;
        }
        [NonAction]
        public ActionResult CustomerMergePageLoad(CustomerMergeVm model)
        {
            // MVC helpers prefer ModelState values over the model. Without this clear, a RESET
            // would redisplay the posted numbers and any earlier errors.
            this.ModelState.Clear();
          
            // The passed-in model is replaced, so any bound input is dropped and the page always
            // starts empty.
            model = new CustomerMergeVm();
            setPageLoadForCustMerge(model);

            return View(ControllerConstants.DisplayPage.CUSTOMER_MERGE.ToString(), model);
        }

        /// <summary>
        /// Fills AccountUpdateModeList from a code table chosen by IrpFunction and BaseJuris, then
        /// marks both account numbers required. The two IrpFunction tests compare against different
        /// values, so at most one applies; for any other function the list stays empty. Page load,
        /// Back and validation failure all call this, because a freshly bound model carries no
        /// list.
        /// </summary>
        private void setPageLoadForCustMerge(CustomerMergeVm model)
        {
            List<SelectListItem> selectListItems = new List<SelectListItem>();

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CUSTOMER_MERGE"))
            {
                // Every base jurisdiction except "ID" uses code table LTAPP, listed without codes.
                // "ID" uses NEWMERGE, listed with codes.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    // The dictionary is keyed by code, which the Remove("FF") call below relies
                    // on; descriptions follow the user's language preference.
                    Dictionary<string, string> LTAPP = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);
                    selectListItems = Constants.AppUtil.getSelectListItemsWithOutCode(LTAPP, false, "IRP").ToSelectListItems();
                }
                else
                {
                    Dictionary<string, string> newMerge = _CodeTableQueryService.getAllCodeTable("NEWMERGE", webContext.UserLanguagePref);
                    selectListItems = Constants.AppUtil.getSelectListItemsWithCode(newMerge, false, "IFTA").ToSelectListItems();
                }
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EXISTING_CUSTOMER_MERGE"))
            {
                Dictionary<string, string> MERGEAPP = _CodeTableQueryService.getAllCodeTable("MERGEAPP", webContext.UserLanguagePref);
                // When ONE_IFTA_FLEET_ONLY is "Y", the "FF" entry is removed by key before the
                // list is built, so that mode cannot be chosen.
                if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
                    MERGEAPP.Remove("FF");
                
                selectListItems = Constants.AppUtil.getSelectListItemsWithOutCode(MERGEAPP, false, "II").ToSelectListItems();
            }

            model.AccountUpdateModeList = selectListItems;
            // Only OldAccountNo and NewAccountNo are passed to setRequiredProps; the mode and the
            // fleet number are not.
            List<string> requiredProps = new List<string>();
            requiredProps.Add("OldAccountNo");
            requiredProps.Add("NewAccountNo");
            model.setRequiredProps(requiredProps);
        }
        /// <summary>
        /// Validates the CUSTOMER_MERGE flow and returns every problem found, except that equal
        /// numbers return at once. The old account is checked first when its number is positive:
        /// existence, application membership against the mode, open transactions, fleet, TIN and
        /// escrow credit. The surviving account is then checked when its number is positive.
        /// AccountUpdateMode is mostly compared case-insensitively.
        /// </summary>
        [NonAction]
       

public AppErrors CustomerMerge_Validate(CustomerMergeVm model)
        {
            AppErrors appErrors = new AppErrors();
            string accountUpdateMode = model.AccountUpdateMode;

            // Convert.ToInt32 turns a null number into 0, which then skips that account's whole
            // section below. Empty or non-numeric text throws FormatException, because no format
            // check runs earlier in this method.
            int OldAccountNo = Convert.ToInt32(model.OldAccountNo);
            int NewAccountNo = Convert.ToInt32(model.NewAccountNo);

            bool IFTAOldcanExist = false;
            bool IFTANewcanExist = false;

            bool IRPOldcanExist = false;
            bool IRPNewcanExist = false;

            bool PERMITOldcanExist = false;
            bool PERMITNewcanExist = false;




            // IFTA membership is looked up only when IftaFlag is "Y" and the IFTA application is
            // present. Otherwise both IFTA flags stay false, which affects the FF, FI and IF
            // checks that read IFTANewcanExist later.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IftaFlag, "Y")&& Constants.IsIFTAAppPresent)
            {
                IFTAOldcanExist = _customerMergeQueryService.checkIfIftaClientExists(OldAccountNo);

                IFTANewcanExist = _customerMergeQueryService.checkIfIftaClientExists(NewAccountNo);

            }
                // IRP membership is always looked up for both numbers; IRPNewcanExist is read
                // again by the FI and IF checks.
                IRPOldcanExist = _customerMergeQueryService.checkIfIrpClientExists(OldAccountNo);

            IRPNewcanExist = _customerMergeQueryService.checkIfIrpClientExists(NewAccountNo);


            // Permit membership is looked up only when O/O is available, otherwise both permit
            // flags stay false.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y"))
            {
                PERMITOldcanExist = _customerMergeQueryService.checkIfPermitClientExists(OldAccountNo);



                PERMITNewcanExist = _customerMergeQueryService.checkIfPermitClientExists(NewAccountNo);
            }



            // Equal numbers end validation with GEN1322 alone. For example, 500 and 500 return
            // that one message, and none of the existence, status or escrow checks below run.
            if (OldAccountNo == NewAccountNo)
            {

                appErrors.addAppError(
                    new Utility.Standard.Util.AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1322)))
                    );
                return appErrors;
            }
            // param carries the account being examined: the old number in the first section and
            // the surviving number in the second.
            int param = OldAccountNo;

     // The old-account section runs only for a positive number. A 0 from a null input skips it
     // entirely, including the escrow check at its end.
     if (OldAccountNo > 0)
            {

                param = OldAccountNo;


            /*
             * If Old Customer Number does not exist - error
             */
            bool flag = false;
          
                flag = _customerMergeQueryService.checkIfClientExists(param);



            
            // A missing old account gets ENTCLT64 with the old-account label. It then skips the
            // membership, open-transaction, fleet and TIN checks, but the escrow check after them
            // still runs.
            if (!flag)
            {
                AppError appError = new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[]
                {
            AppResources.lblOldAccountNo
                }).getMessage());

                appErrors.addAppError(appError);
            }
            else
            {
            bool oldcanIsOO = false;
            bool oldcanIsIRP = false;


            // oldcanIsOO stays false when O/O is unavailable, so none of the O/O branches in the
            // chain below can fire then.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y"))
                oldcanIsOO = _customerMergeQueryService.checkIfPermitClientExists(param);
           
            oldcanIsIRP = _customerMergeQueryService.checkIfIrpClientExists(param);

            // Only the first matching branch of this chain adds a message. An old account in both
            // IRP and O/O gets ENTCLT120 unless the mode is ENT. For mode "IRP" with an old
            // account in O/O only, oldcanIsIRP is false, so the ENTCLT117 branch fires and the
            // later ENTCLT123 branch for O/O is not reached.
            if ((oldcanIsIRP) && (oldcanIsOO) && (!StringUtil.equalsIgnoreCase(accountUpdateMode, "ENT")))
            {
                appErrors.addAppError
                (new AppError
                (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT120"))));
            }


            else if ((!oldcanIsIRP) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "IRP")) )
            {
                appErrors.addAppError
                (new AppError
                (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT117"), OldAccountNo.ToString(), AppResources.lblOldAccountNo), true));
            }

          
            else if ((!oldcanIsOO) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "O/O")))
            {
                appErrors.addAppError
                (new AppError
                (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT118"), OldAccountNo.ToString(), AppResources.lblOldAccountNo), true));
            }

            else if ((oldcanIsOO) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "IRP")))
            {
                appErrors.addAppError
                    (new AppError(
                    Constants.UtilSettings.ApplicationMessages("ENTCLT123",OldAccountNo.ToString(), AppResources.lblOO).getMessage(), true));
            }
            else if ((oldcanIsIRP) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "O/O")))
            {
                appErrors.addAppError
                 (new AppError
                    (Constants.UtilSettings.ApplicationMessages("ENTCLT123", OldAccountNo.ToString(), AppResources.lblIRP).getMessage(), true));
            }
            // The open-transaction check, and the fleet and TIN checks nested after it, are all
            // skipped when BaseJuris is "ON".
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                bool spnExist = false;

                // Modes IRP, II and IF ask the IRP service about open supplements, and IFTA, FF
                // and FI ask the IFTA service about open transactions. O/O asks the O/O service.
                // ENT, FTAX and any other value leave spnExist false. The switch is
                // case-sensitive, unlike the equalsIgnoreCase tests around it.
                switch (model.AccountUpdateMode)
                {

                    case "IRP":
                        spnExist = _irpQueryService.isIRPOpenSupplementExist(OldAccountNo);
                        break;

                    case "O/O":
                        spnExist = _ooQueryService.isOOOpenSupplementExist(OldAccountNo);


                        break;

                    case "IFTA":
                        spnExist = _iIFTAQueryServices.isOpenTransactionExist(OldAccountNo);
                        break;

                    case "II":

                        spnExist = _irpQueryService.isIRPOpenSupplementExist(OldAccountNo);
                        break;

                    case "FF":

                        spnExist = _iIFTAQueryServices.isOpenTransactionExist(OldAccountNo);
                        break;

                    case "IF":

                        spnExist = _irpQueryService.isIRPOpenSupplementExist(OldAccountNo);
                        break;

                    case "FI":

                        spnExist = _iIFTAQueryServices.isOpenTransactionExist(OldAccountNo);
                        break;






                }
                // ENTCLT256 is added as an application message formatted with the old number.
                if (spnExist)
                {
                    appErrors.addAppError(
                        Constants.UtilSettings.ApplicationMessages("ENTCLT256", OldAccountNo.ToString())
                        );
                }

            // extractErrors returning null serves as the "no errors yet" test throughout this
            // controller, so the fleet and TIN checks run only while nothing has been recorded.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {

                if (model.oldFlNo != null)
                {
                    // A fleet number that is present is trimmed and must be 1 to 999, or IRPFLT145
                    // is added; otherwise it must exist as a fleet of the old account, or
                    // IRPFLT144 is added. Convert.ToInt16 throws on empty or non-numeric text. It
                    // also throws on values beyond the short range, such as 40000, before the
                    // range test is reached.
                    if (System.Convert.ToInt16(model.oldFlNo.Trim()) <= 0 || System.Convert.ToInt16(model.oldFlNo.Trim()) > 999)
                    {
                        appErrors.addAppError(new AppError(
                            Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT145)));
                    }
                    else
                    {
                        bool flag1 = _irpQueryService.isFleetExist(OldAccountNo, System.Convert.ToInt16(model.oldFlNo.Trim()));
                        if (!flag1)
                        {
                            appErrors.addAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT144, OldAccountNo.ToString())
                            );
                        }
                    }
                }

                // Check Tin for old and new can
                EntClientDto oldd = _entClientQueryService.getEntClientDto(OldAccountNo);
                // The TIN comparison needs both client records. Only neww is null-checked, so oldd
                // is relied on to exist once checkIfClientExists has passed for the old number.
                EntClientDto neww = _entClientQueryService.getEntClientDto(NewAccountNo);

                if (neww != null)
                {
                    // A message is added only when exactly one side has a TIN of 0. Old 0 and new
                    // 123 gives ENTCLT272, new 0 and old 123 gives ENTCLT273, and both zero or
                    // both non-zero give none.
                    if ((oldd.tin == 0) && (neww.tin > 0))
                    {
                        appErrors.addAppError
                        (new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT272"), model.OldAccountNo), false));
                    }

                    if ((neww.tin == 0) && (oldd.tin > 0))
                    {
                        appErrors.addAppError
                        (new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT273"), model.OldAccountNo), false));
                    }
                }
            }
                
            }
            }
            // The old account's escrow rows are summed on CrAmtCur, and a positive total adds
            // ENTCLT263. For example, credits of 25.00 and -25.00 sum to 0 and pass, while 25.00
            // and 0 add the message.
            List<MvCustCrEscrowDto> escrowDtos = _paymentQueryService.getMvCustCrEscrowDtosByCanAppType(Convert.ToInt32(model.OldAccountNo), string.Empty);
            if (escrowDtos != null && escrowDtos.Count > 0)
            {
                decimal amtRemainCur = Convert.ToDecimal( escrowDtos.Sum(a => a.CrAmtCur).ToString());

                if (amtRemainCur > 0)
                {
                    
                    appErrors.addAppError(new AppError(
                        String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT263"), model.OldAccountNo)));
                }
            }

        }
            // The surviving-account section mirrors the old one and also runs only for a positive
            // number. A missing account gets ENTCLT64 with the surviving-account label and skips
            // every later check.
            if (NewAccountNo > 0)
            {

                param = NewAccountNo;


                /*
                 * If Surviving Customer Number does not exist - error
                 */
                bool flag = _customerMergeQueryService.checkIfClientExists(param);



               
                if (!flag)
                {
                    AppError appError = new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[]
                    {
            AppResources.lblSurvivingAccountNo
                    }).getMessage());

                    appErrors.addAppError(appError);
                }
                else
                {
                // Each flag is looked up only for the modes that need it, so a flag left false can
                // mean either "not looked up" or "not found".
                bool newcanIsOO = false;
                bool newcanIsIRP = false;
                bool newcanIsFTAX = false;
                bool newcanIsIFTA = false;


                // && binds tighter than ||, so this reads IFTA or (FF and IFTA app present). Mode
                // "IFTA" always queries, and "FF" queries only when the IFTA application is
                // present. FTAX is queried only when this first test is false.
                if (StringUtil.equalsIgnoreCaseOr(accountUpdateMode, new string[] { "IFTA" }) ||
                        StringUtil.equalsIgnoreCaseOr(accountUpdateMode, new string[] { "FF" }) && Constants.IsIFTAAppPresent)

                    newcanIsIFTA = _customerMergeQueryService.checkIfIftaClientExists(param);

                else if (StringUtil.equalsIgnoreCaseOr(accountUpdateMode, new string[] { "FTAX" }))

                    newcanIsFTAX = _customerMergeQueryService.checkIfFtaxClientExists(param);

                // IF mode also needs the IFTA membership of the surviving account, guarded by the
                // IFTA application flag.
                if (StringUtil.equalsIgnoreCaseOr(accountUpdateMode, new string[] { "IF" }) && Constants.IsIFTAAppPresent)

                    newcanIsIFTA = _customerMergeQueryService.checkIfIftaClientExists(param);


                // ENT queries both permit and IRP membership, which the CUSTOMER_MERGE rule below
                // combines.
                if (StringUtil.equalsIgnoreCaseOr(accountUpdateMode, new string[] { "O/O", "ENT"}))
                {
                    newcanIsOO = _customerMergeQueryService.checkIfPermitClientExists(param);
                }

                if (StringUtil.equalsIgnoreCaseOr(accountUpdateMode, new string[] { "IRP", "ENT" }))
                { 
                    newcanIsIRP = _customerMergeQueryService.checkIfIrpClientExists(param);
                }


                // In the CUSTOMER_MERGE flow, the surviving account must not already be in IRP or
                // O/O, for the modes that query them, or GEN36 is added. Mode IRP with a surviving
                // account in O/O only passes, because newcanIsOO is not queried for IRP.
                if ((StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CUSTOMER_MERGE")))
                {
                    if ((newcanIsIRP || newcanIsOO))
                    {
                        appErrors.addAppError
                    (new AppError
                    (Constants.UtilSettings.ApplicationMessages("GEN36", AppResources.lblSurvivingAccountNo).getMessage()));
                    }
                }

                // In the EXISTING_CUSTOMER_MERGE flow, this chain instead requires the surviving
                // account to be in the target application, and only the first matching mode adds a
                // message. The FF, FI and IF branches read IFTANewcanExist and IRPNewcanExist from
                // the top of the method, not the mode-scoped flags.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EXISTING_CUSTOMER_MERGE"))
                {
                    if ((!newcanIsIRP)&&( StringUtil.equalsIgnoreCase(accountUpdateMode,"IRP")))
                    {
                        appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT117"), NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true));
                    }
                   
                    else if ((!newcanIsOO)&&(StringUtil.equalsIgnoreCase(accountUpdateMode, "PRMT")))
                    {
                        appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT118"), NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true));
                    }
                    else if ((!newcanIsIFTA) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "IFTA")))
                    {
                        appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT242"), NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true));
                    }
                    else if ((!newcanIsFTAX) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "FTAX")))
                    {
                        appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT243"), NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true));
                    }

                    else if ((!newcanIsIRP) && (StringUtil.equalsIgnoreCase(accountUpdateMode, "II")))
                    {
                        appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT117"), NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true));
                    }
                    else if (StringUtil.equalsIgnoreCase(accountUpdateMode, "FF"))
                    {
                        if (!IFTANewcanExist)
                        {
                            appErrors.addAppError(new AppError(String.Format
                                (Constants.UtilSettings.ErrorMessages("ENTCLT242"), 
                                NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true)
                                );
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(accountUpdateMode, "FI"))
                    {
                        // FI requires the surviving account to be in IRP (IRPACC61) and not in
                        // IFTA (IRPACC62). IF below is the reverse, and applies its IFTA
                        // requirement only when IftaFlag is "Y".
                        if (!IRPNewcanExist)
                        {
                            appErrors.addAppError(
                            new AppError(
                            String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC61), "IRP",NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo), true)
                            );
                        }
                        if (IFTANewcanExist)
                        {
                            appErrors.addAppError(
                                new AppError
                                (String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC62),"IFTA", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo))
                                );
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(accountUpdateMode, "IF"))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IftaFlag, "Y"))
                        {
                            if (!IFTANewcanExist)
                            {
                                appErrors.addAppError(
                                    new AppError
                                    (String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC61), "IFTA", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo))
                                    );
                            }
                        }

                        if (IRPNewcanExist)
                        {
                            appErrors.addAppError(
                                new AppError(
                                    String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC62), "IRP", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo))
                                );
                        }
                    }
                    
                    // After the membership chain, each application the surviving account belongs
                    // to is checked for status and NSF. IRP adds ENTCLT136 for status "S" or lock
                    // "Y", and ENTCLT259 when the enterprise client's NSFFlag is "Y".
                    if (newcanIsIRP)
                    {
                        AccountDto accountDetails = _irpQueryService.getAccountDto(param);

                        if (accountDetails.AcStatusInd == "S" || accountDetails.AcLockF == "Y")
                            appErrors.addAppError
                        (new AppError
                        (
                        Constants.UtilSettings.ApplicationMessages("ENTCLT136", accountDetails.AccountNbr.ToString()).getMessage(), 
                        false));

                        EntClientDto dto = _entClientQueryService.getEntClientDto(param);
                        if (dto.NSFFlag == "Y")
                        {
                            appErrors.addAppError(new AppError(
                                string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT259"), accountDetails.AccountNbr), false));
                        }

                    }

                    // The O/O, IFTA and FTAX records are null-checked before use. O/O tests status
                    // "S", while IFTA and FTAX test status "R". Each reads the NSF flag from its
                    // own record or from its EntClientDto.
                    if (newcanIsOO)
                    {
                        ODAccountDto odAccountDtoNew = new ODAccountDto();

                        odAccountDtoNew = _customerMergeQueryService.getPermitAccountDtoForCan(param);


                        if (odAccountDtoNew != null && odAccountDtoNew.AcStatusInd == "S")

                                appErrors.addAppError
                        (new AppError
                        (Constants.UtilSettings.ApplicationMessages("ENTCLT136", odAccountDtoNew.AccountNbr.ToString()).getMessage(),false));

                        if (odAccountDtoNew != null && odAccountDtoNew.NsfF == "Y")
                        {
                            appErrors.addAppError(
                            new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT259"), odAccountDtoNew.AccountNbr), false));
                        }
                    }

                    if (newcanIsIFTA)
                    {
                        IfClientDto ifClientDto = new IfClientDto();

                        ifClientDto = _customerMergeQueryService.getIftaAccountDtoForCan(param);


                        // For IFTA and FTAX, the ENTCLT136 and ENTCLT259 messages are formatted
                        // with the client's Can rather than an account number.
                        if (ifClientDto != null && ifClientDto.AcStatusInd == "R")
                            appErrors.addAppError
                        (new AppError
                        (Constants.UtilSettings.ApplicationMessages("ENTCLT136", ifClientDto.Can.ToString()).getMessage(),
                        false));

                        if (ifClientDto != null && ifClientDto.EntClientDto.NSFFlag == "Y")
                        {
                            appErrors.addAppError(
                            new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT259"), ifClientDto.Can), false));
                        }
                    }

                    if (newcanIsFTAX)
                    {
                        FtClientDto ftClientDto = new FtClientDto();

                        ftClientDto = _customerMergeQueryService.getFtxaAccountDtoForCan(param);


                        if (ftClientDto != null && ftClientDto.AcStatusInd == "R")
                            appErrors.addAppError
                        (new AppError
                        (Constants.UtilSettings.ApplicationMessages("ENTCLT136", ftClientDto.Can.ToString()).getMessage(),
                        false));

                        if (ftClientDto != null && ftClientDto.EntClientDto.NSFFlag == "Y")
                        {
                            appErrors.addAppError(
                            new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT259"), ftClientDto.Can), false));
                        }
                    }
                }
                }
            }
            // Messages from both sections are returned together, and the caller decides through
            // extractErrors whether to proceed.
            return appErrors;

        }


        /// <summary>
        /// Validates the EXISTING_CUSTOMER_MERGE flow. Both numbers must first pass the 9-digit
        /// check; only then are the mode rules for IO, OI, II and OO, the fleet number and escrow
        /// credit checked. The service-level validateForMergeCustomer runs last whenever the mode
        /// and both numbers are non-blank, whatever was found before.
        /// </summary>
        [NonAction]
        public AppErrors ExistingCustomerMerge_Validate(CustomerMergeVm model)
        {
            AppErrors appErrors = new AppErrors();

            appErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.OldAccountNo, AppResources.lblOldAccountNo));
            appErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.NewAccountNo, AppResources.lblSurvivingAccountNo));

            // Message labels default to "Old" and "New" and switch to the French words when
            // UserCulture is "fr". They appear only in the messages that take MergeFromType or
            // MergeToType.
            string MergeFromType = string.Empty;
            string MergeFromTypeOld = "Old";
            string MergeFromTypeFrench = "Ancien";
            MergeFromType = MergeFromTypeOld;

            string MergeToType = string.Empty;
            string MergeToTypeNew = "New";
            string MergeToTypeFrench = "Survivre";
            MergeToType = MergeToTypeNew;
            string IRPapptype = "IRP";

            if (StringUtil.equalsIgnoreCase(webContext.UserCulture.ToString(), "fr"))
            {
                MergeFromType = MergeFromTypeFrench;
                MergeToType = MergeToTypeFrench;
            }


            // This block runs only when the 9-digit checks added nothing. Unlike
            // CustomerMerge_Validate, equal numbers add GEN1322 here but do not stop the remaining
            // checks.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                int OldAccountNo = Convert.ToInt32(model.OldAccountNo);
                int NewAccountNo = Convert.ToInt32(model.NewAccountNo);

                if (OldAccountNo == NewAccountNo)
                {


                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1322));
                }

                // O/O membership stays false when O/O is unavailable, while IRP membership is
                // always looked up for both numbers.
                bool canExistInOO = false;
                bool newcanExistInOO = false;

                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y"))
                {
                    canExistInOO = _ooQueryService.isCanExist(OldAccountNo);
                    newcanExistInOO = _ooQueryService.isCanExist(NewAccountNo);
                }


                bool canExistInIRP = _irpQueryService.isCanExist(OldAccountNo);
                bool newcanExistInIRP = _irpQueryService.isCanExist(NewAccountNo);

                // IO expects the old account in O/O and the surviving account in IRP but not in
                // O/O. An old account already in IRP adds ENTCLT287. The mode tests here are
                // case-sensitive, except the one for OO.
                if (model.AccountUpdateMode == "IO")
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y") && !canExistInOO)
                    {
                        appErrors.addAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1318, "O/O", OldAccountNo.ToString(),
                            AppResources.lblOldAccountNo)
                            );

                    }
                    if (!newcanExistInIRP)
                    {
                        appErrors.addAppError(
                            Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1318, "IRP", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo)
                            );
                    }
                    if (newcanExistInOO)
                    {
                        appErrors.addAppError(
                           string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1319), "O/O", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo)
                           );
                    }

                    if (canExistInIRP)
                    {
                        appErrors.addAppError(new AppError(
                                string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT287"), OldAccountNo.ToString(), MergeFromType)
                                , true));

                    }


                }

                else if (model.AccountUpdateMode == "OI")
                {
                    // OI is the mirror case: the old account must be in IRP, and the surviving
                    // account must be in O/O but not in IRP. ENTCLT288 is added when the old
                    // account is also in O/O.
                    if (!canExistInIRP)
                    {
                        appErrors.addAppError(
                            string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1318), "IRP", OldAccountNo.ToString(), AppResources.lblOldAccountNo)

                            );
                    }
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y") && !newcanExistInOO)
                    {
                        appErrors.addAppError(
                           string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1318), "O/O", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo)


                           );
                    }
                    if(newcanExistInIRP)
                    {

                        appErrors.addAppError(
                            string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1319), "IRP", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo)
                            );

                    }

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y")&&canExistInOO)
                    {
                        appErrors.addAppError(new AppError(
                                string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT288"), OldAccountNo.ToString(), MergeFromType)
                                , true));

                    }

                }

                else if (model.AccountUpdateMode == "II")
                {

                    
                        // For II, one message is added per account and application either way:
                        // ENTCLT117 (ENTCLT118 for O/O) when the account is absent, IRPGEN326 when
                        // it is present. Whether IRPGEN326 counts for extractErrors decides
                        // whether the fleet check below can run.
                        if (!canExistInIRP)
                        {
                            appErrors.addAppError
                            (Constants.UtilSettings.ApplicationMessages("ENTCLT117", OldAccountNo.ToString(), MergeFromType));
                        }
                        else
                        {
                            appErrors.addAppError
                            (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, IRPapptype, OldAccountNo.ToString(), MergeFromType));
                        }
                        if (!newcanExistInIRP)
                        {
                            appErrors.addAppError
                            (Constants.UtilSettings.ApplicationMessages("ENTCLT117", NewAccountNo.ToString(), MergeToType));
                        }
                    else
                    {
                        appErrors.addAppError
                    (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, IRPapptype, NewAccountNo.ToString(), MergeToType));
                    }
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y"))
                    {
                        if (!canExistInOO)
                        {
                            appErrors.addAppError
                            (new AppError
                            (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT118"), OldAccountNo.ToString(), MergeFromType),
                            false));

                        }
                        else
                        {
                            appErrors.addAppError
                        (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, "O/O", OldAccountNo.ToString(), MergeFromType));
                        }
                        if (!newcanExistInOO)
                        {
                            appErrors.addAppError
                            (new AppError
                            (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT118"), NewAccountNo.ToString(), MergeToType),
                            false));

                        }
                        else
                        {
                            appErrors.addAppError
                        (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, "O/O", NewAccountNo.ToString(), MergeToType));
                        }
                    }
                    // An old IRP account with no fleets adds ENTCLT115, formatted with the
                    // surviving number and label.
                    if (canExistInIRP)
                    {
                         var details = _irpQueryService.getFleetDtosByAccount(OldAccountNo);
                        if(details.Count == 0)
                        {
                            appErrors.addAppError((
                                                String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT115"), "IRP", NewAccountNo.ToString(), AppResources.lblSurvivingAccountNo)));


                        }
                    }


                    // The fleet number is checked only when nothing else failed. It must be 1–999
                    // (GEN1080) and must exist on the old account (IRPGEN284).
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        // A blank fleet number skips this check, and at commit it means every
                        // fleet of the old account is moved.
                        if (StringUtil.isNotBlank(model.oldFlNo))
                        {
                            if (System.Convert.ToInt16(model.oldFlNo) <= 0 || System.Convert.ToInt16(model.oldFlNo) > 999)
                            {
                                appErrors.addAppError(
                                new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1080).getMessage())
                                );
                            }
                            else
                            {
                                bool flag = _irpQueryService.isFleetExist(OldAccountNo, System.Convert.ToInt16(model.oldFlNo));
                                if (!flag)
                                {
                                    appErrors.addAppError(
                                    String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN284), model.oldFlNo, OldAccountNo.ToString())
                                    );
                                }
                            }
                        }
                    }
                }

                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode , "OO") )
                {
                    // OO checks O/O membership of both accounts when O/O is available, then IRP
                    // membership of both. Again one message is added per account whether or not it
                    // is found.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y"))
                    {
                        if (!canExistInOO)
                        {
                            appErrors.addAppError(
                           new AppError(
                           String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT118"), OldAccountNo.ToString(), MergeFromType), true)
                           );

                        }
                        else
                        {
                            appErrors.addAppError
                        (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, "O/O", OldAccountNo.ToString(),
                        MergeFromType));

                        }
                        if (!newcanExistInOO)
                        {
                            appErrors.addAppError(

                            new AppError(
                            String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT118"), NewAccountNo.ToString(), MergeToType), true)
                            );

                        }
                        else
                        {
                            appErrors.addAppError
                        (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, "O/O", NewAccountNo.ToString(),
                        MergeToType));
                        }
                    }



                    if (!canExistInIRP)
                    {
                        appErrors.addAppError(new AppError
                       (string.Format(
                       Constants.UtilSettings.ErrorMessages("ENTCLT117"), OldAccountNo.ToString(), MergeFromType), false)
                       );
                    }
                    else
                    {
                        appErrors.addAppError
                        (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, IRPapptype, OldAccountNo.ToString(),
                        MergeFromType));
                    }
                    if (!newcanExistInIRP)
                    {
                        appErrors.addAppError(new AppError
                            (string.Format(
                                Constants.UtilSettings.ErrorMessages("ENTCLT117"), NewAccountNo.ToString(), MergeToType)
                                , false)
                                );
                    }
                    else
                    {
                        appErrors.addAppError
                        (Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN326, IRPapptype, NewAccountNo.ToString(),
                        MergeToType));
                    }

                }

                // The 9-digit check has passed by this point, so the old number is non-empty and
                // its escrow credit is always checked. A positive CrAmtCur total adds ENTCLT263.
                if (model.OldAccountNo != string.Empty)
                {
                    List<MvCustCrEscrowDto>  escrowDtos = _paymentQueryService.getMvCustCrEscrowDtosByCanAppType(Convert.ToInt32(model.OldAccountNo), string.Empty);
                    if (escrowDtos != null && escrowDtos.Count > 0)
                    {
                        decimal amtRemainCur = Convert.ToDecimal( escrowDtos.Sum(a => a.CrAmtCur).ToString());

                        if (amtRemainCur > 0)
                        {

                            appErrors.addAppError(new AppError(
                                string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT263"), model.OldAccountNo)));
                        }
                    }
                }
                
            }

            string appFunction = model.AccountUpdateMode;
            // This check runs even when earlier checks failed, and its messages go into the same
            // collection. A non-blank but non-numeric number makes Convert.ToInt32 throw
            // FormatException here.
            if (StringUtil.isNotBlank(appFunction) && StringUtil.isNotBlank(model.OldAccountNo) && StringUtil.isNotBlank(model.NewAccountNo))
            {
                AppErrors errors = _entClientQueryService.validateForMergeCustomer(appFunction, Convert.ToInt32(model.OldAccountNo), Convert.ToInt32(model.NewAccountNo), webContext.ToSessionContext());
                appErrors.addAppErrors(errors);
            }

            return appErrors;
        }

        /// <summary>
        /// Picks the validator by IrpFunction. On any error it redisplays the entry page with the
        /// mode list rebuilt and the errors in ModelState. Otherwise it loads names, DBA names and
        /// parent RINs for both accounts and shows the confirmation page. Further messages about
        /// the old account's applications are shown on that page without stopping it.
        /// </summary>
        public ActionResult CustomerMerge_Proceed(CustomerMergeVm model)
        {
            ActionResult result = null;

            AppErrors appErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EXISTING_CUSTOMER_MERGE"))
                appErrors = ExistingCustomerMerge_Validate(model);
            else
            {
                appErrors = CustomerMerge_Validate(model);
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                setPageLoadForCustMerge(model);
                _CoreUtil.setModelErrors(appErrors, ModelState);

                result = View(ControllerConstants.DisplayPage.CUSTOMER_MERGE.ToString(), model);
            }
            else
            {
                string customerMergeType = string.Empty;
                // newKeyCode is parsed from OldAccountNo and oldKeyCode from NewAccountNo. From
                // here on, newKeyCode refers to the old account and oldKeyCode to the surviving
                // one.
                int newKeyCode = Utility.Standard.Util.StringUtil.ConvertToInt(model.OldAccountNo);
                int oldKeyCode = Utility.Standard.Util.StringUtil.ConvertToInt(model.NewAccountNo);
                bool autodeclineF = false;
                string AccUpdatemode = string.Empty;
                string[] arrapptype = null;

                if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "IFTA"))
                {
                    arrapptype = new string[] { "IFTA" };
                    AccUpdatemode = "IFTA";
                    customerMergeType = "IFTA";
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "O/O"))
                {
                    arrapptype = new string[1];
                    arrapptype[0] = "O/O";
                    AccUpdatemode = AppResources.lblPermits.ToUpper();
                    customerMergeType = "O/O";
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "FTAX"))
                {
                    arrapptype = new string[] { "CNG", "LPG" };
                    AccUpdatemode = AppResources.lblDefaultTitleFuelTax.ToUpper();
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "II"))
                {
                    arrapptype = new string[] { "II" };
                    AccUpdatemode = "II";
                    customerMergeType = "II";
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "FF"))
                {
                    arrapptype = new string[] { "FF" };
                    AccUpdatemode = "FF";
                    customerMergeType = "FF";
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "IF"))
                {
                    arrapptype = new string[] { "IF" };
                    AccUpdatemode = "IF";
                    customerMergeType = "IF";
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "FI"))
                {
                    arrapptype = new string[] { "FI" };
                    AccUpdatemode = "FI";
                    customerMergeType = "FI";
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "IRP"))
                {
                    customerMergeType = "IRP";
                }


                if (autodeclineF == true)
                {
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT244"), newKeyCode.ToString()), false));
                }

                // OLD ACCOUNT DETAILS
                EntClientDto basicInfo = _entClientQueryService.getEntDetalsByCAN(newKeyCode);
                // The old-account checks and the loading of the surviving account's details are
                // both nested inside this null check. A missing old record leaves the confirmation
                // page without either.
                if (basicInfo != null)
                {
                    model.OldLegalName = basicInfo.bussClient.BussName;

                    model.OldDBA = basicInfo.bussClient.dbaName;

                    model.OldAccountNo = basicInfo.can.ToString();

                    // ParentRin is zero-padded to nine digits, so 1234 shows as 000001234, and 0
                    // or a negative value shows as empty.
                    model.OldParentRin = basicInfo.ParentRin > 0 ? basicInfo.ParentRin.ToString("000000000") : string.Empty;


                bool oldcanIsIRP = _customerMergeQueryService.checkIfIrpClientExists(newKeyCode);

                bool oldcanIsOO = false;
                // These O/O and IRP checks on the old account apply only outside the
                // EXISTING_CUSTOMER_MERGE flow.
                if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EXISTING_CUSTOMER_MERGE"))
                {

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsOOAvailable, "Y"))
                        oldcanIsOO = _customerMergeQueryService.checkIfPermitClientExists(newKeyCode);
                


                    // A single ENTCLT123 message names the old account's applications. It uses the
                    // IRP label, " and ", then the O/O label when both apply, and otherwise
                    // whichever single one applies.
                    if (oldcanIsIRP && oldcanIsOO)
                    {
                        appErrors.addAppError(
                    new AppError(
                    String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT123"), AppResources.lblOldAccountNo,
                    AppResources.lblIRP + " and " + AppResources.OOlbl), false)
                    );
                    }
                    else if (oldcanIsOO)
                    {
                        appErrors.addAppError(
                        new AppError(
                        String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT123"), AppResources.lblOldAccountNo,
                        AppResources.OOlbl), false)
                        );
                    }
                    else if (oldcanIsIRP)
                    {
                        appErrors.addAppError(
                        new AppError(
                        String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT123"), AppResources.lblOldAccountNo,
                        AppResources.lblIRP), false)
                        );
                    }

                    // For an old IRP account, status "L" adds ENTCLT121 and NSF "Y" adds ENTCLT90.
                    // The O/O account below uses status "S" with ENTCLT136 and the same NSF rule.
                    if (oldcanIsIRP)
                    {
                        AccountDto oldAccountDetails = _irpQueryService.getAccountDto(StringUtil.ConvertToInt(newKeyCode));

                        if (oldAccountDetails.AcStatusInd == "L")
                            appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT121"), AppResources.lblOldAccountNo), false));

                        if (oldAccountDetails != null && oldAccountDetails.NsfF == "Y")
                        {
                            appErrors.addAppError(
                            new AppError(
                            string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT90"), oldAccountDetails.AccountNbr.ToString()), false));
                        }
                    }


                    if (oldcanIsOO)
                    {
                        ODAccountDto odAccountDtoNew = _ooQueryService.getAccountDto(newKeyCode);

                        if (odAccountDtoNew.AcStatusInd == "S")
                            appErrors.addAppError
                        (new AppError
                        (String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT136"), AppResources.lblOldAccountNo), false));

                        if (odAccountDtoNew != null && odAccountDtoNew.NsfF == "Y")
                        {
                            appErrors.addAppError(
                            new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT90"), odAccountDtoNew.AccountNbr.ToString()), false));
                        }
                    }
                }

                // NewAccountNo is rewritten from the parsed number, as OldAccountNo was from the
                // stored can, so leading zeros typed by the user are dropped: "000001234" becomes
                // "1234".
                EntClientDto basicInfoNew = _entClientQueryService.getEntDetalsByCAN(oldKeyCode);
                if (basicInfoNew != null)
                {
                    model.NewAccountNo = oldKeyCode.ToString();

                    model.NewLegalName = basicInfoNew.bussClient.BussName;

                    model.NewDBA = basicInfoNew.bussClient.dbaName;
                    model.NewParentRin = basicInfoNew.ParentRin > 0 ? basicInfoNew.ParentRin.ToString("000000000") : string.Empty;
                }
                }

                // Messages gathered after validation go into ModelState, but the confirmation view
                // is returned whatever they contain.
                _CoreUtil.setModelErrors(appErrors, ModelState);
                result = View(ControllerConstants.DisplayPage.CUSTOMER_MERGE_CONFIRM.ToString(), model);
            }
            return result;
        }

        /// <summary>
        /// Keeps the bound model and ModelState, so the entry page reappears with the user's
        /// numbers and mode; only the mode list is rebuilt.
        /// </summary>
        [NonAction]
        public ActionResult CustomerMergeConfirm_Back(CustomerMergeVm model)
        {
          
            setPageLoadForCustMerge(model);
            return View(ControllerConstants.DisplayPage.CUSTOMER_MERGE.ToString(), model);
        }

        /// <summary>
        /// Commits the merge for the current IrpFunction, then returns Quit() whether or not the
        /// update succeeded. The two blocks test different IrpFunction values, so at most one runs,
        /// and any other value writes nothing. Success means updateCustomerNumber returned exactly
        /// 1.
        /// </summary>
        public ActionResult CustomerMergeConfirm_Proceed(CustomerMergeVm model)
        {

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CUSTOMER_MERGE"))
            {
                AppErrors appErrors = new AppErrors();
                int newAccountNo = StringUtil.ConvertToInt(model.NewAccountNo);
                int oldAccountNo = StringUtil.ConvertToInt(model.OldAccountNo);



                // client is the surviving account's record; its parent RIN, as text, goes to
                // updateCustomerNumber.
                EntClientDto client = _entClientQueryService.getEntDetalsByCAN(newAccountNo);

                string parentRin = client.getparentRin().ToString();


                // This call passes 0 for fleet and sequence, no merge user, false for the flag and
                // an empty permit code. The existing-merge calls pass true for that flag.
                int rows = _entClientCommandService.updateCustomerNumber
                    (oldAccountNo, newAccountNo, 0, 0, parentRin, model.AccountUpdateMode, null, false, "", webContext.ToSessionContext());


                // Any other row count leaves this block without adding messages, so the flow ends
                // at Quit with no text from this branch.
                if (rows == 1)
                {
                   
                       // The ENTCLT86 text goes into the local collection, which is copied into
                       // webContext.AppErrors at the end of this block.
                       appErrors.addAppError(new AppError
                        (Constants.UtilSettings.ApplicationMessages("ENTCLT86").getMessage()));

                    // AccountNumber is set before the activity-log call, so the log records the
                    // surviving account.
                    webContext.AccountNumber = newAccountNo;

                    string applicationType = string.Empty;
                    // applicationType becomes "I" for IRP and "O" for O/O, and stays empty for
                    // ENT. Comments are written per application, so ENT writes two.
                    if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "O/O"))
                    {
                        applicationType = "O";
                    insertComment(AppType.OO, oldAccountNo, newAccountNo);
                    }
                        
                    else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "IRP"))
                    {
                        applicationType = "I";
                        insertComment(AppType.IRP, oldAccountNo, newAccountNo);
                        
                    }
                        else if  (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "ENT"))
                    {
                        insertComment(AppType.OO, oldAccountNo, newAccountNo);
                        insertComment(AppType.IRP, oldAccountNo, newAccountNo);
                    }


                    // The old client is set to status "I", and applicationType is removed from its
                    // comma-separated clientAppType: "I,P" with IRP becomes "P".
                    EntClientDto itr = _entClientQueryService.getEntDetalsByCAN(oldAccountNo);
                    string oldCustEmailAdd = string.Empty;
                    if (itr != null)
                    {
                        oldCustEmailAdd = itr.bussClient.emailId;

                        itr.clientStatus = "I";

                        string[] arrapptype = itr.clientAppType.Trim().Split(',');
                        arrapptype = (from array in arrapptype
                                     where array != applicationType
                                     select array).ToArray();

                        itr.clientAppType = String.Join(",", arrapptype).Trim();

                        itr.lastUpdTs = DateTime.Now;
                        itr.lastUpdUserId = webContext.UserId;
                        itr.OfficeId = webContext.OfficeId;

                        _entClientCommandService.UpdateClient(itr);
                    }


                    // The surviving client gains the application type, with "O" written as "P".
                    // clientAppType "I" with O/O becomes "I,P", and an empty value becomes "P".
                    if (client != null)
                    {
                        string clientappType = string.Empty;
                        clientappType = client.clientAppType.TrimEnd();
                        if (StringUtil.equalsIgnoreCase(applicationType, "O"))
                        {
                            applicationType = "P";
                        }
                            if (clientappType.Trim() != "")
                            {
                                clientappType = clientappType + "," + applicationType;
                            }
                            else
                            {
                                clientappType = applicationType;
                            }

                            client.clientAppType = clientappType;

                        _entClientCommandService.UpdateClient(client);
                    }

                    // The email uses NotificationType.UpdateAccountNo; the messages it returns
                    // join the collection shown to the user.
                    EmailVo emailVo = new EmailVo();

                    emailVo.Subject = AppResources.lblmergeacountno;
                    emailVo.OldAccountNbr = oldAccountNo;
                    emailVo.AccountNbr = newAccountNo;
                    appErrors.addAppErrors(_CorrespondenceQueryService.sendEmail(NotificationType.UpdateAccountNo, "ENT", null, emailVo, ""));

                    // descmessage is the ENTCLT86 text rebuilt through AppError with true, and it
                    // serves as the activity-log description.
                    string descmessage = new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT86").getMessage()
                    , true).getMessage();


                   
                    // Logs "NEW CLIENT MERGE" under the enterprise app type, with webContext's
                    // account, fleet and supplement values. The workstation id is passed in two
                    // argument positions.
                    _ActivityLog.addActivityToLog(
                    Convert.ToChar(AppType.ENTERPRISE),
                    webContext.UserId,
                    webContext.OfficeId,
                    webContext.WorkstationId,
                    webContext.WorkstationId,
                    "NEW CLIENT MERGE",
                    webContext.AccountNumber,
                     webContext.FleetNumber,
                    webContext.FleetExpCcYy,
                    webContext.FleetExpMm,
                    webContext.SupplementNbr,
                     0,
                    descmessage,
                    webContext.ToSessionContext()
                    );

                        webContext.AppErrors.AddAppErrors(appErrors);
                       


                }
            }


            // EXISTING_CUSTOMER_MERGE commits in one of three ways by mode. II makes one call per
            // fleet, OO makes one call per old permit, and every other mode makes a single call.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EXISTING_CUSTOMER_MERGE"))
            {
                AppErrors appErrors = new AppErrors();
                IEntClientCommandService entClientCommandService = _entClientCommandService;
                int newAccountNo = StringUtil.ConvertToInt(model.NewAccountNo);
                int oldAccountNo = StringUtil.ConvertToInt(model.OldAccountNo);

                // Holds the fleet numbers to move: the chosen fleet alone when oldFlNo is set,
                // otherwise every fleet of the old account. Only the II path reads this list.
                List<short> ftlNbrs = new List<short>();
                // single file update - updating for final only, forms are updated seperately
                short fleetNbr = 0;
                short seqNbr = 0;
                string permitCd = string.Empty;

                // oldFlNo is tested for null, not blank, so an empty string reaches
                // Convert.ToInt16 and throws FormatException.
                if (model.oldFlNo != null)
                {
                    // selected a fleet, only mapping with that fleet
                    fleetNbr = System.Convert.ToInt16(model.oldFlNo);
                    ftlNbrs.Add(fleetNbr);
                }
                else
                {
                    // all fleets, map all
                    List<FleetDto> fleetList = _irpQueryService.getFleetDtosByAccount(oldAccountNo);
                    for (int m = 0; m < fleetList.Count; m++)
                    {
                        ftlNbrs.Add(fleetList[m].getFleetNbr());
                    }
                }

                // get the parent rin to save against the message sent
                EntClientDto basicInfo = _entClientQueryService.getEntDetalsByCAN(newAccountNo);
                // This parent RIN text is passed to every updateCustomerNumber call in this block.
                string parentRin = basicInfo.getparentRin().ToString();
                string mergeClientUserId = null;
                // A blank MergeClientUserId is passed on as null; otherwise it is trimmed.
                if (StringUtil.isNotBlank(model.MergeClientUserId))
                {
                    mergeClientUserId = model.MergeClientUserId.Trim();          
                }
               

                // rows starts at 1, so a path that makes no calls takes the success branch.
                // Examples are II with no fleets and OO with no old permits.
                int rows = 1;
                if (model.AccountUpdateMode == "II")
                {
                    foreach (short newftlNbr in ftlNbrs)
                    {
                        // The surviving account's highest fleet number is read again on each pass
                        // and passed along with the old fleet number. Once it reaches 999,
                        // IRPFLT146 is added and the loop stops. For example, with old fleets 1
                        // and 2 and a surviving maximum of 998, fleet 1 is sent with 998; if the
                        // next read returns 999, fleet 2 gets IRPFLT146.
                        fleetNbr = System.Convert.ToInt16(_irpQueryService.getMaxFleetNbrByAccount(newAccountNo));
                        if (fleetNbr < 999)
                        {
                            rows = entClientCommandService.updateCustomerNumber(oldAccountNo, newAccountNo, newftlNbr, fleetNbr, parentRin, 
                                        model.AccountUpdateMode, mergeClientUserId, true, permitCd, webContext.ToSessionContext());
                        }
                        else
                        {
                            appErrors.addAppError(
                            new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT146, oldAccountNo.ToString(),
                            newAccountNo.ToString()).getMessage(), true)
                            );
                            break;
                        }

                        // AccountNumber and FleetNumber are set after each call, so the activity
                        // log records the last fleet number used.
                        webContext.AccountNumber = newAccountNo;
                        webContext.FleetNumber = fleetNbr;

                        // A call that does not update exactly one row stops the loop. After either
                        // break, rows keeps the value from the last call made, and that value
                        // decides the outcome below.
                        if (rows != 1)
                            break;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "OO"))
                {
                    webContext.AccountNumber = newAccountNo;

                    // seqNbrdict holds, for each permit code, the last sequence number handed out
                    // on the surviving account, so old permits sharing a code get consecutive
                    // numbers. If surviving permits with code A have SeqNbr 0 and 2, and the old
                    // account has two A permits and one B, the A permits get 3 and 4. B, absent on
                    // the surviving account, gets 0.
                    Dictionary<string, short> seqNbrdict = new Dictionary<string, short>();

                    List<ODPermitDto> newPermitDtoList = _ooQueryService.getPermitDtoListByPermitAccountNbr(StringUtil.ConvertToInt(model.NewAccountNo));
                    List<ODPermitDto> oldPermitDtoList = _ooQueryService.getPermitDtoListByPermitAccountNbr(StringUtil.ConvertToInt(model.OldAccountNo));

                    foreach (ODPermitDto permitDto in oldPermitDtoList)
                    {
                        // Each old permit's own SeqNbr, cast to short, is passed as the fleet
                        // argument, and the computed seqNbr as the sequence argument.
                        fleetNbr = (short)permitDto.SeqNbr;
                        permitCd = permitDto.PermitCD;

                        if (seqNbrdict.ContainsKey(permitCd))
                        {
                            seqNbr = seqNbrdict[permitCd];
                            seqNbrdict[permitCd] = seqNbr = (short)(seqNbr + 1);
                        }
                        else
                        {
                            if (newPermitDtoList.Where(a => a.PermitCD == permitDto.PermitCD).Select(c => c.SeqNbr).ToList().Count == 0)
                            {
                                seqNbr = 0;
                                seqNbrdict.Add(permitCd, seqNbr);
                            }
                            else
                            {
                                seqNbr = (short)newPermitDtoList.Where(a => a.PermitCD == permitDto.PermitCD).Select(c => c.SeqNbr).ToList().Max();

                                seqNbrdict.Add(permitCd, seqNbr = (short)(seqNbr + 1));
                            }
                        }
                        // rows is overwritten on every iteration without stopping the loop, so
                        // only the last permit's result reaches the check below.
                        rows = entClientCommandService.updateCustomerNumber(oldAccountNo, newAccountNo, fleetNbr, seqNbr,
                            parentRin, model.AccountUpdateMode, mergeClientUserId, true, permitCd, webContext.ToSessionContext());
                    }
                }
                else
                {
                    // Other modes make one call with the chosen fleet number or 0, sequence 0 and
                    // an empty permit code.
                    rows = entClientCommandService.updateCustomerNumber(oldAccountNo, newAccountNo, fleetNbr, seqNbr,
                             parentRin, model.AccountUpdateMode, mergeClientUserId, true, permitCd, webContext.ToSessionContext());
                }

                if (rows == 1)
                {
                    appErrors.addAppError(
                        new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT86").getMessage())
                        );

                    webContext.AccountNumber = newAccountNo;

                    // For OO and II, the old enterprise client is set to status "I" and saved.
                    if (StringUtil.equalsIgnoreCaseOr(model.AccountUpdateMode, new string[] { "OO", "II" }))
                    {
                        EntClientDto entClient = _entClientQueryService.getEntDetalsByCAN(oldAccountNo);
                        entClient.clientStatus = "I";
                        _entClientCommandService.UpdateClient(entClient);
                        if (StringUtil.equalsIgnoreCase(model.AccountUpdateMode, "OO"))
                        {
                            // OO also sets the old O/O account to status "I" and saves it, then
                            // writes two comments. The first is written while AccountNumber is the
                            // surviving number and the second while it is the old number.
                            // AccountNumber is then restored for the activity log.
                            ODAccountDto odAccountDto = _ooQueryService.getAccount(oldAccountNo);
                            odAccountDto.AcStatusInd = "I";
                            _ooCommandService.saveAccount(odAccountDto, webContext.ToSessionContext());

                            insertComment(AppType.OO, oldAccountNo, newAccountNo);
                            webContext.AccountNumber = oldAccountNo;
                            insertComment(AppType.OO, oldAccountNo, newAccountNo);
                            webContext.AccountNumber = newAccountNo;
                        }
                        else
                        {
                            insertComment(AppType.IRP, oldAccountNo, newAccountNo);
                        }
                    }

                    EmailVo emailVo = new EmailVo();

                    emailVo.Subject = AppResources.lblmergeacountno;
                    emailVo.OldAccountNbr = oldAccountNo;
                    emailVo.AccountNbr = newAccountNo;
                    // This flow sends NotificationType.ExistingCustomerMerge and logs "EXIST MERGE
                    // CLIENT"; otherwise the steps match the new-merge success path.
                    appErrors.addAppErrors(_CorrespondenceQueryService.sendEmail(NotificationType.ExistingCustomerMerge, "ENT", null, emailVo, ""));

                    string messageDesc = new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT86").getMessage()
                    , true).getMessage();

                  

                    _ActivityLog.addActivityToLog(
                    Convert.ToChar(AppType.ENTERPRISE),
                    webContext.UserId,
                    webContext.OfficeId,
                    webContext.WorkstationId,
                    webContext.WorkstationId,
                    "EXIST MERGE CLIENT",
                    webContext.AccountNumber,
                     webContext.FleetNumber,
                    webContext.FleetExpCcYy,
                    webContext.FleetExpMm,
                    webContext.SupplementNbr,
                     0,
                   messageDesc,
                    webContext.ToSessionContext()
                    );
                    webContext.AppErrors.AddAppErrors(appErrors);
                }
                else
                {
                    // IRPGEN324 is added to the local collection when the final rows value is not
                    // 1.
                    appErrors.addAppError(
                    string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN324))
                    );


                }
            }
            ActionResult actionResult = Quit();
            return actionResult;
        }

        /// <summary>
        /// Writes one activity comment for the given application type, such as "Account No. 100 has
        /// been successfully merged into Account No. 200". The comment is stamped with the current
        /// user, office and time. It gets CommentNbr -1, type ACT, access level P, DelAllowed N and
        /// an empty workstation id.
        /// </summary>
        private void insertComment(string appType, int oldCustomerNumber, int newCustomerNumber)
        {
            List<CommentDtoVO> vo = new List<CommentDtoVO>();

            vo.Add(
            new CommentDtoVO() { AccessLevel = "P", ApplicationType = appType, CommentNbr = -1, CommentTxt = "Account No. " + oldCustomerNumber.ToString() + " has been successfully merged into Account No. " + newCustomerNumber.ToString(), CommentType = "ACT", DelAllowed = "N", LastUpdTs = DateTime.Now, LastUpdUserid = webContext.UserId, OfficeId = webContext.OfficeId, WorkstationId = "" }
            );



            // The application type and the ACT type are passed again alongside the list, with -1
            // for both numeric arguments and the session context built from webContext.
            _CommentCommandService.insertupdateCommentDto(appType, webContext.ToSessionContext(), vo, -1, -1, "ACT", TransLog.BLANK);

        }


    }
}
