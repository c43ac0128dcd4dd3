/*
 * Runs the Supplement Documents search page of a document-tracking controller. ProcessRequest
 * picks a page handler from the DisplayPage value, and HandleSupplementDocumentsSearch picks an
 * action from the posted button name: proceed, refresh, quit or grid select. Search criteria come
 * either from the posted form or from an encrypted grid argument whose fields are joined with
 * Constants.CmndStrSep. The rows come from the vehicle query service, and when exactly one row is
 * found it is selected automatically. Before the user moves to the details page, an open or
 * invoiced error-correction supplement on the fleet blocks the move; otherwise the search fields
 * are encrypted into back data, so a later GET carrying Data can refill the form.
 */
#nullable disable warnings
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using Utility.Core.Interface;
using Utility.Core.Models.Document;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        Unity.IUnityContainer _iUnityContainer;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IDocumentTrackingCommandService _iDocumentTrackingCommandService;
        private readonly IFleetCommandService _iFleetCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        /// <summary>
        /// Encrypts and decrypts both the grid argument and the back data, so every string written
        /// with getCelticEncrypted here is read back with getCelticDecrypted.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _serviceUtil;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly IVehicleCommandService _iVehicleCommandService;
        /// <summary>
        /// Copies AppErrors into ModelState and runs DoWebProLogicForIrpOO at the end of every
        /// search request.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Builds the HTML element id of AccountNo, which is then listed as a required field on the
        /// search page.
        /// </summary>
        private readonly IHtmlHelper<SupplementDocumentsSearchVM> _SupplementDocumentsSearchVMHelper;
        private readonly IHtmlHelper<SupplementDocumentsDetailsVM> _SupplementDocumentsDetailsVMHelper;
        private readonly DocuTempDao _docuTempDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly GenDataLayer.Standard.Dao.McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly GenDataLayer.Standard.Dao.McsDocumentDao _mcsDocumentDao;

        //defect 10914
        private AppErrors errors = new AppErrors();

        //FNF-212
        List<string> requiredProps = new List<string>();

        /// <summary>
        /// Keys are DocumentsOrder enum names and values are short codes. BOSL and BillOfSale both
        /// map to "BOSL", so the same code can come from two keys and the map cannot be inverted
        /// without losing one of them.
        /// </summary>
        private Dictionary<string, string> DocumentsEnumToConstants = new Dictionary<string, string>()
        {
            { DocumentsOrder.LAPV.ToString(), "LAPV" },
            { DocumentsOrder.BOSL.ToString(), "BOSL" },
            { DocumentsOrder.OPOAT.ToString(), "OPOAT" },
            { DocumentsOrder.OOSP.ToString(), "OOSP" },
            { DocumentsOrder.OSSCF.ToString(), "OSSCF" },
            { DocumentsOrder.EMTST.ToString(), "EMTST" },
            { DocumentsOrder.ONVIS.ToString(), "ONVIS" },
            { DocumentsOrder.OOPRV.ToString(), "OOPRV" },
            { DocumentsOrder.OTLE.ToString(), "OTLE" },
            { DocumentsOrder.OCFO.ToString(), "OCFO" },
            { DocumentsOrder.OPCNL.ToString(), "OPCNL" },
            { DocumentsOrder.LRELS.ToString(), "LRELS" },
            { DocumentsOrder.SRLV6.ToString(), "SRLV6" },
            { DocumentsOrder.OCSTF.ToString(), "OCSTF" },
            { DocumentsOrder.IRPPL.ToString(), "IRPPL" },
            { DocumentsOrder.PLCRP.ToString(), "PLCRP" },
            { DocumentsOrder.PRSZP.ToString(), "PRSZP" },
            { DocumentsOrder.STFMG.ToString(), "STFMG" },
            { DocumentsOrder.STRNU.ToString(), "STRNU" },
            { DocumentsOrder.ADENS.ToString(), "ADENS" },
            { DocumentsOrder.B3CSF.ToString(), "B3CSF" },
            { DocumentsOrder.OWGTS.ToString(), "OWGTS" },
            { DocumentsOrder.HVUTForm2290.ToString(), "HVUT" },
            { DocumentsOrder.BillOfSale.ToString(), "BOSL" },
            { DocumentsOrder.LeaseContract.ToString(), "LSC" },
            { DocumentsOrder.CountyRegistration.ToString(), "REG" },
            { DocumentsOrder.SafetyResponsibilityForm.ToString(), "SRF" },
            { DocumentsOrder.OwnerPermissionToRegister.ToString(), "OPR" },
            { DocumentsOrder.TitleDocument.ToString(), "TTL" },
            { DocumentsOrder.SalesTaxReceipt.ToString(), "SLT" },
            { DocumentsOrder.PrivilegeTax.ToString(), "PVT" },
            { DocumentsOrder.PSCForm4.ToString(), "PF4" },
            { DocumentsOrder.InspectionReport.ToString(), "INR" },
            { DocumentsOrder.InspectionFeeCompliance.ToString(), "IFC" },
            { DocumentsOrder.VinInspection.ToString(), "VI" },
            { DocumentsOrder.ProofOfOwnership.ToString(), "POW" },
            { DocumentsOrder.FederalAnnualDOTInspection.ToString(), "FADI" },
            { DocumentsOrder.InspectorQualifications.ToString(), "INQ" },
            { DocumentsOrder.PermitLetterForDumpTrucks.ToString(), "PLDT" },
            { DocumentsOrder.InsuranceDocument.ToString(), "INS" },
            { DocumentsOrder.SalvageInspection.ToString(), "SLI" },
            { DocumentsOrder.EstimatedDistanceDocument.ToString(), "EDS" },
            { DocumentsOrder.CurrentStateBaseRegistration.ToString(), "CBR" },
            { DocumentsOrder.ProofOfSale.ToString(), "POS" },
            { DocumentsOrder.ProofOfTotaled.ToString(), "POT" },
            { DocumentsOrder.TerminatedLease.ToString(), "TRL" },
            { DocumentsOrder.PlateReturn.ToString(), "PLRTN" }
        };

        /// <summary>
        /// Used as the controller route value in RedirectToAction, so every redirect returns to
        /// ProcessRequest on this controller.
        /// </summary>
        public static string ControllerName => "Document";

        /// <summary>
        /// Hands the session, settings, HTTP and view-rendering services to BaseController and
        /// keeps the query, command, helper and DAO services in fields; it holds no other logic.
        /// </summary>
        public DocumentController(IVehicleQueryService iVehicleQueryService,
            IBillingCommandService iBillingCommandService,
            ISupplementQueryService iSupplementQueryService,
            IDocumentTrackingQueryService iDocumentTrackingQueryService,
            IDocumentTrackingCommandService iDocumentTrackingCommandService,
            IFleetCommandService iFleetCommandService,
            IFleetQueryService iFleetQueryService,
            IErrorCorrectionQueryService iErrorCorrectionQueryService,
            Unity.IUnityContainer iUnityContainer,
            GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            ICodeTableQueryService iCodeTableQueryService,
            IDocumentQueryService iDocumentQueryService,
            IFleetSupplementQueryService iFleetSupplementQueryService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IAppUtil appUtil,
            ICoreUtil coreUtil,
            IVehicleCommandService iVehicleCommandService,
            IHtmlHelper<SupplementDocumentsSearchVM> supplementDocumentsSearchVMHelper,
            IHtmlHelper<SupplementDocumentsDetailsVM> supplementDocumentsDetailsVMHelper,
            Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment,
            IRPDataLayer.Standard.Dao.DocuTempDao docuTempDao,
            IRPDataLayer.Standard.Dao.VehicleSupplementDao vehicleSupplementDao,
            GenDataLayer.Standard.Dao.McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            GenDataLayer.Standard.Dao.McsDocumentDao mcsDocumentDao)
            : base(iMcsSessionActivityCommandService,
                  serviceUtil,
                  utilSettings,
                  httpContextAccessor,
                  htmlGenerator,
                  compositeViewEngine,
                  modelMetadataProvider,
                  viewBufferScope,
                  actionContextAccessor,
                  options, webHostEnvironment)
        {
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iUnityContainer = iUnityContainer;
            _serviceUtil = serviceUtil;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iFleetCommandService = iFleetCommandService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iDocumentTrackingCommandService = iDocumentTrackingCommandService;
            _iVehicleQueryService = iVehicleQueryService;
            _iBillingCommandService = iBillingCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _CoreUtil = coreUtil;
            _SupplementDocumentsSearchVMHelper = supplementDocumentsSearchVMHelper;
            _SupplementDocumentsDetailsVMHelper = supplementDocumentsDetailsVMHelper;
            _docuTempDao = docuTempDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
        }

        /// <summary>
        /// The result is whatever the chosen handler returns. IRPDocTSRCHCollection and
        /// DocumentTracking share one handler, and any other page value falls to the default branch
        /// and returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {

            ActionResult ar = null;

            switch (displayPage)
            {
                case DisplayPage.SupplementDocumentsSearch:
                    ar = HandleSupplementDocumentsSearch(incommingFormCollection);
                    break;

                case DisplayPage.SupplementDocumentsDetails:
                    ar = HandleSupplementDocumentsDetails(incommingFormCollection);
                    break;

                case DisplayPage.DocumentTrackingSearch:
                    ar = HandleDocumentTrackingSearch(incommingFormCollection);
                    break;

                case DisplayPage.IRPDocTSRCHCollection:
                case DisplayPage.DocumentTracking:
                    ar = HandleDocumentTracking(incommingFormCollection);
                    break;
                default:
                    break;
            }
            return ar;
        }

        public ActionResult HandleSupplementDocumentsSearch(IFormCollection incommingFormCollection)
        {
            SupplementDocumentsSearchVM mdlSupplementDocumentsSearch = new SupplementDocumentsSearchVM();
            ActionResult ar = null;

            // A postback carries a button name to act on. A plain GET only builds the page,
            // optionally refilled from back data.
            if (IsPostBack)
            {
                // Binds the posted form into the new model. Wait() blocks until binding finishes,
                // so form_button_Name is filled in before the switch reads it.
                TryUpdateModelAsync(mdlSupplementDocumentsSearch).Wait();

                switch (mdlSupplementDocumentsSearch.form_button_Name)
                {
                    case Buttons.btnProceed:   // the page's own buttons (the compiled SupplementDocumentsSearch view): Proceed, Clear, Return
                    case Buttons.SupplementDocumentsSearch_SUBMIT:
                        ar = SupplementDocumentsSearch_Proceed(mdlSupplementDocumentsSearch, incommingFormCollection);
                        break;
                    case Buttons.Clear:
                    case Buttons.SupplementDocumentsSearch_REFRESH:
                        ar = SupplementDocumentsSearch_Refresh();
                        break;
                    case Buttons.btnReturn:
                    case Buttons.SupplementDocumentsSearch_QUIT:
                        ar = SupplementDocumentsSearch_Quit();
                        break;
                    case Buttons.SupplementDocumentsSearch_GridSelect:
                        ar = SupplementDocumentsSearch_GridSelect(mdlSupplementDocumentsSearch);
                        break;
                    // The VIEW button and unknown button names leave ar null.
                    case Buttons.SupplementDocumentsSearch_VIEW:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Data holds encrypted back data from SupplementDocumentsSearch_GetBackValue. It
                // is restored before SupplementDocumentsSearch builds the view, so the restored
                // fields and outstanding flag reach the page.
                if (Constants.AppUtil.getQueryStringValue("Data") != null)
                    SupplementDocumentsSearch_SetBackValue(mdlSupplementDocumentsSearch, Constants.AppUtil.getQueryStringValue("Data"));

                ar = SupplementDocumentsSearch(mdlSupplementDocumentsSearch);
            }

            // Runs after both the postback and the GET paths, with the model name taken from the
            // action result just produced.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(ar), webContext);
            return ar;
        }

        private ActionResult SupplementDocumentsSearch_Proceed(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch, IFormCollection incommingFormCollection)
        {
            ActionResult ar = null;
            AppErrors errors = new AppErrors();

            // Clearing ModelState makes the redisplayed view render the model's values instead of
            // the raw posted ones, because HTML helpers prefer ModelState entries.
            ModelState.Clear();

            // A missing account number becomes -1. That skips the search and simply redisplays the
            // form.
            int accountNo = mdlSupplementDocumentsSearch.AccountNo.GetValueOrDefault(-1);

            if (accountNo != -1)
            {
                DataSet dsResult = null;

                dsResult = getDocumentSupplementDetails(mdlSupplementDocumentsSearch);

                //auto select grid row if only 1 record was found
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        // Exactly one match is treated as if its grid link had been clicked. The
                        // argument is built in the same field order that a grid row uses: page
                        // name, account, fleet, expiry month, expiry year, supplement number,
                        // status.
                        if (dsResult.Tables[0].Rows.Count == 1)
                        {
                            DataRow gridRow = dsResult.Tables[0].Rows[0];
                            // The seven fields give a split length of 7, which passes the "more
                            // than 5" test in the readers. For example, fields [page, 1234, 5, 06,
                            // 2024, 2, O] are later read as account 1234, fleet 5, year 2024 and
                            // supplement 2.
                            String gridArg = _serviceUtil.getCelticEncrypted(DisplayPage.SupplementDocumentsSearch.ToString() + Constants.CmndStrSep +
                                gridRow["ACCOUNT_NBR"].ToString() + Constants.CmndStrSep +
                                gridRow["FL_NBR"].ToString() + Constants.CmndStrSep +
                                gridRow["FL_EXP_MM"].ToString() + Constants.CmndStrSep +
                                gridRow["Fl_EXP_CCYY"].ToString() + Constants.CmndStrSep +
                                gridRow["SUP_NBR"].ToString() + Constants.CmndStrSep +
                                gridRow["SUP_STAT_IND"].ToString());

                            mdlSupplementDocumentsSearch.grid_argument = gridArg;

                            // Either redirects to the details page or, when an open or invoiced
                            // supplement exists, returns the search view with that error.
                            ar = SupplementDocumentsSearch_GridSelect(mdlSupplementDocumentsSearch);
                        }
                    }
                    // The grid is shown even when no rows were found, so an empty result is
                    // visible as an empty grid.
                    mdlSupplementDocumentsSearch.isDisplaySupplementDocumentsGrid = true;
                }
            }

            // Redisplay the page if page errors found.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                // Hides the grid and copies the errors into ModelState so they render beside the
                // fields.
                mdlSupplementDocumentsSearch.isDisplaySupplementDocumentsGrid = false;
                _CoreUtil.setModelErrors(errors, ModelState);
            }

            // Still null when there was no account number or no auto-selected row, so the search
            // page is redisplayed with the model.
            if (ar == null)
            {
                ar = View(ControllerConstants.DisplayPage.SupplementDocumentsSearch.ToString(), mdlSupplementDocumentsSearch);
            }
            return ar;
        }

        /// <summary>
        /// Method to get Supplement Documents Details for the grid
        /// </summary>
        /// <param name="mdlSupplementDocumentsSearch"></param>
        /// <returns></returns>
        private DataSet getDocumentSupplementDetails(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch)
        {
            // A value of -1 marks a criterion as not given. The service call is made only when the
            // account is known.
            int accountNbr = -1;
            // The grid is always fetched from the first page, sorted by ACCOUNT_NBR ascending.
            int pageNo = 1;
            int totalCount = -1;

            short fleetNbr = -1;
            short fleetExpYear = -1;
            short supplementNbr = -1;

            string sortingText = "ACCOUNT_NBR";
            bool chkOutstanding = false;
            string[] gridArgs = { };
            SortDirection pageDirection = SortDirection.Ascending;

            int blockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);

            DataSet dsResult = null;

            //split each grid row's arguments
            gridArgs = StringUtil.isNotBlank(mdlSupplementDocumentsSearch.grid_argument) ? _serviceUtil.getCelticDecrypted(mdlSupplementDocumentsSearch.grid_argument).Split(Constants.CmndStrSep) : new string[0];
            // A decrypted grid argument with at least six fields overrides the typed-in criteria.
            // Index 0, the page name, and index 3, the expiry month, are not used here.
            if (gridArgs.Length > 5)
            {
                accountNbr = StringUtil.ConvertToInt(gridArgs[1]);
                fleetNbr = StringUtil.ConvertToShort(gridArgs[2]);
                fleetExpYear = StringUtil.ConvertToShort(gridArgs[4]);
                supplementNbr = StringUtil.ConvertToShort(gridArgs[5]);
            }
            else
            {
                accountNbr = mdlSupplementDocumentsSearch.AccountNo.GetValueOrDefault(-1);
                fleetNbr = mdlSupplementDocumentsSearch.FleetNo.GetValueOrDefault(-1);
                fleetExpYear = mdlSupplementDocumentsSearch.FleetExpYear.GetValueOrDefault(-1);
                supplementNbr = mdlSupplementDocumentsSearch.SupplementNo.GetValueOrDefault(-1);
            }
            // The outstanding-only flag always comes from the model, even when the other criteria
            // come from the grid argument.
            chkOutstanding = mdlSupplementDocumentsSearch.chkOutstanding;

            // With no account number, from either the argument or the form, no query runs and null
            // is returned.
            if (accountNbr != -1)
            {
                // get supp docus for the plt account details
                dsResult = getSupplementDocumentsList(accountNbr, fleetNbr, fleetExpYear, supplementNbr, chkOutstanding, pageNo, sortingText, pageDirection, out totalCount);
            }
            return dsResult;
        }

        /// <summary>
        /// Method to Reload the page, after refresh button is clicked
        /// </summary>
        /// <returns></returns>
        private ActionResult SupplementDocumentsSearch_Refresh()
        {
            // Redirecting to a GET rebuilds a blank page. Since no Data value is passed, the
            // outstanding filter is set back on.
            ModelState.Clear();
            return RedirectToAction("ProcessRequest", ControllerName, new { DisplayPage = DisplayPage.SupplementDocumentsSearch });
        }

        /// <summary>
        /// Method to quit to main menu
        /// </summary>
        /// <returns></returns>
        private ActionResult SupplementDocumentsSearch_Quit()
        {
            // Leaves the page through the base controller's Quit.
            return Quit();
        }

        /// <summary>
        /// Method to call the HandleSupplementDocumentsDetails method after clicking on the grid link
        /// </summary>
        /// <param name="mdlSupplementDocumentsSearch"></param>
        /// <returns></returns>
        private ActionResult SupplementDocumentsSearch_GridSelect(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch)
        {
            ModelState.Clear();
            // Saved before the error check, because checkErrorCorrectionSuppOpenOrInvoice blanks
            // grid_argument when it finds an error.
            string backToResultArg = mdlSupplementDocumentsSearch.grid_argument;
            AppErrors errors = new AppErrors();

            // Any open or invoiced error-correction supplement stops the move to details and keeps
            // the user on the search page.
            errors.addAppErrors(checkErrorCorrectionSuppOpenOrInvoice(mdlSupplementDocumentsSearch));
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                // The grid stays visible alongside the error.
                mdlSupplementDocumentsSearch.isDisplaySupplementDocumentsGrid = true;
                _CoreUtil.setModelErrors(errors, ModelState);
                return View(ControllerConstants.DisplayPage.SupplementDocumentsSearch.ToString(), mdlSupplementDocumentsSearch);
            }

            // Back data is built from the form fields, not from the grid row, so returning
            // restores what the user typed.
            string backData = SupplementDocumentsSearch_GetBackValue(mdlSupplementDocumentsSearch);
            // Redirect to the Supplement Documents Details page
            return RedirectToAction("ProcessRequest", ControllerName, new { DisplayPage = DisplayPage.SupplementDocumentsDetails, QueryString = backToResultArg, Data = backData });
        }

        private AppErrors checkErrorCorrectionSuppOpenOrInvoice(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch)
        {
            AppErrors ae = new AppErrors();
            int accountNo = -1;
            short fleetNo = -1;
            short suppNo = -1;
            short expYr = -1;

            // Reads the fleet the same way getDocumentSupplementDetails does: grid argument fields
            // 1, 2, 4 and 5 when present, otherwise the form fields with -1 defaults.
            string[] gridArgs = StringUtil.isNotBlank(mdlSupplementDocumentsSearch.grid_argument) ? _serviceUtil.getCelticDecrypted(mdlSupplementDocumentsSearch.grid_argument).Split(Constants.CmndStrSep) : new string[0];

            if (gridArgs.Length > 5)
            {
                accountNo = StringUtil.ConvertToInt(gridArgs[1]);
                fleetNo = StringUtil.ConvertToShort(gridArgs[2]);
                expYr = StringUtil.ConvertToShort(gridArgs[4]);
                suppNo = StringUtil.ConvertToShort(gridArgs[5]);
            }
            else
            {
                accountNo = mdlSupplementDocumentsSearch.AccountNo.GetValueOrDefault(-1);
                fleetNo = mdlSupplementDocumentsSearch.FleetNo.GetValueOrDefault(-1);
                expYr = mdlSupplementDocumentsSearch.FleetExpYear.GetValueOrDefault(-1);
                suppNo = mdlSupplementDocumentsSearch.SupplementNo.GetValueOrDefault(-1);
            }

            // When BaseJuris equals "ID", ignoring case, only the EOD and EOU statuses are
            // checked; any other jurisdiction also checks AUD.
            String[] statuses = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? new String[] { "EOD", "EOU" } :
                                                                                                    new String[] { "EOD", "EOU", "AUD" };

            // The supplement number is passed as -1 rather than suppNo, so a matching supplement
            // anywhere on the fleet and expiry year counts. Only state indicators "O" and "I" are
            // matched.
            List<SupplementDto> suppList = _iSupplementQueryService.fetchSupplementBySuppByStatus(accountNo, fleetNo, expYr, (short)-1, statuses, new String[] { "O", "I" });

            if (suppList.Count > 0)
            {
                // Only the first match is reported. The message carries its type indicator and its
                // state indicator looked up in Constants.SuppStatus and upper-cased.
                ae.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH242, suppList[0].getSuppTypeInd(), (Constants.SuppStatus[suppList[0].getSuppStateInd()].ToUpper())));
                // Clearing the grid argument keeps the failed row selection from being carried
                // forward.
                mdlSupplementDocumentsSearch.grid_argument = String.Empty;
            }
            return ae;
        }


        /// <summary>
        /// Method to call the SupplementDocumentsSearch method in load
        /// </summary>
        /// <param name="mdlSupplementDocumentsSearch"></param>
        /// <returns></returns>
        private ActionResult SupplementDocumentsSearch(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch)
        {
            //FNF-212
            List<string> requiredProps = new List<string>();
            // The element id of AccountNo is the only entry added, so the account number is the
            // one field marked as required on the search page.
            requiredProps.Add(CelticGenericHtmlHelper.cIdForController(_SupplementDocumentsSearchVMHelper,
                                                m => m.AccountNo).ToString());

            mdlSupplementDocumentsSearch.setRequiredProps(requiredProps);
            // The outstanding-only filter is set on a GET without back data, so a flag
            // restored from back data just before this call is kept.
            if (Constants.AppUtil.getQueryStringValue("Data") == null)
                mdlSupplementDocumentsSearch.chkOutstanding = true;
            return View(ControllerConstants.DisplayPage.SupplementDocumentsSearch.ToString(), mdlSupplementDocumentsSearch);
        }

        /// <summary>
        /// Method to get all details for Document Tracking-Supplement Documents page
        /// </summary>
        ///  <param name="AccountNo"></param>
        /// <param name="FleetNo"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="SupplementNbr"></param>
        /// <param name="Outstanding"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        private DataSet getSupplementDocumentsList(int AccountNo, short FleetNo, short FleetExpYear, short SupplementNbr, bool Outstanding, int currentIndex, string sortingText, SortDirection sortDirection, out int totalCount)
        {
            AppErrors ae = new AppErrors();
            DataSet ds = null;
            // The page size comes from settings and, together with currentIndex, picks one page of
            // rows. totalCount starts at 0 and is filled by the service through ref.
            int blockSize = Constants.UtilSettings.BlockSize;
            totalCount = 0;

            ds = _iVehicleQueryService.checkDocuTrackingDetailsForSuppDoc(AccountNo,
                                                                            FleetNo,
                                                                            FleetExpYear,
                                                                            SupplementNbr,
                                                                            Outstanding,
                                                                            sortingText,
                                                                            sortDirection,
                                                                            currentIndex,
                                                                            blockSize,
                                                                            ref totalCount);

            return ds;
        }

        /// <summary>
        /// Method to set the previous back values, when clicked on back button
        /// </summary>
        /// <param name="mdlSupplementDocumentsSearch"></param>
        /// <param name="backData"></param>
        private void SupplementDocumentsSearch_SetBackValue(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch, String backData)
        {
            // Back data holds five fields in this order: account, fleet, expiry year, supplement
            // number, and the outstanding flag as Y or N. This order must match
            // SupplementDocumentsSearch_GetBackValue.
            char[] delimiter = new char[] { Constants.CmndStrSep };
            String decryptedString = _serviceUtil.getCelticDecrypted(backData);
            String[] split = decryptedString.Split(delimiter);

            // A blank field leaves the model property unset. For example, the fields "1234", "5",
            // "", "2", "Y" give account 1234, fleet 5, no year, supplement 2, and outstanding on.
            if (!StringUtil.isBlank(split[0]))
                mdlSupplementDocumentsSearch.AccountNo = StringUtil.ConvertToInt(split[0]);
            if (!StringUtil.isBlank(split[1]))
                mdlSupplementDocumentsSearch.FleetNo = StringUtil.ConvertToShort(split[1]);
            if (!StringUtil.isBlank(split[2]))
                mdlSupplementDocumentsSearch.FleetExpYear = StringUtil.ConvertToShort(split[2]);
            if (!StringUtil.isBlank(split[3]))
                mdlSupplementDocumentsSearch.SupplementNo = StringUtil.ConvertToShort(split[3]);
            // Any value other than "Y", including "N", turns the outstanding filter off.
            mdlSupplementDocumentsSearch.chkOutstanding = (split[4] == "Y") ? true : false;
            // Marks the grid to be shown when the user comes back to the search page.
            mdlSupplementDocumentsSearch.isDisplaySupplementDocumentsGrid = true;
        }

        /// <summary>
        /// Method to return all required values to the back data
        /// </summary>
        /// <param name="mdlSupplementDocumentsSearch"></param>
        /// <returns></returns>
        private string SupplementDocumentsSearch_GetBackValue(SupplementDocumentsSearchVM mdlSupplementDocumentsSearch)
        {
            string backData;
            // A null nullable value concatenates as an empty string, the same as the explicit
            // AccountNo branch. Empty fields then read back as blank in
            // SupplementDocumentsSearch_SetBackValue, which leaves those properties unset.
            backData = (mdlSupplementDocumentsSearch.AccountNo.HasValue ? mdlSupplementDocumentsSearch.AccountNo.Value.ToString() : string.Empty) +
                        Constants.CmndStrSep + mdlSupplementDocumentsSearch.FleetNo +
                        Constants.CmndStrSep + mdlSupplementDocumentsSearch.FleetExpYear +
                        Constants.CmndStrSep + mdlSupplementDocumentsSearch.SupplementNo +
                        Constants.CmndStrSep + (mdlSupplementDocumentsSearch.chkOutstanding ? "Y" : "N");

            // Encrypted so it can travel as the Data query value and be decrypted by
            // SupplementDocumentsSearch_SetBackValue.
            return _serviceUtil.getCelticEncrypted(backData);
        }

    }
}
