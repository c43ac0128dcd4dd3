/*
 * Serves the IRP web submission page and the document uploads posted from it. ProcessRequest
 * routes by display page to HandleSubmit, which binds a SubmitVM from the form, dispatches on the
 * pressed button to the submit, refresh, upload, redirect or quit handlers, and then runs the
 * web-processing hook with the model name of the chosen result. UploadFiles is a separate
 * endpoint: it splits a '#'-delimited fileInfo field into account keys, checks processing status,
 * file name, type, size and count, builds a folder and file name from those keys, confirms the
 * path stays under the upload root with IsInsideUploadFolder, saves the file and answers with a
 * JSON array. Each request builds its own SubmitVM, while session data comes from the base
 * controller's webContext and everything else from the injected services.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Options;
using Serilog;
using IRPMvc.Core.ActionFilters;
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.ICommand;
using IRPUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenDataLayer.Standard.Dao;
using static Utility.Core.Models.WebProcessing.SubmitVM;
using Unity.Injection;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using SecurityException = System.Security.SecurityException;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// Injected query, command and DAO services, assigned once in the constructor; the partial
        /// class shares them with its other parts, so removing one that looks idle here can break
        /// code elsewhere in the class.
        /// </summary>
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly ICoreUtil _CoreUtil;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly HtmlHelper<SubmitVM> _SubmitVMHelper;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly IWebProcessingCommandService _iWebProcessingCommandService;
        private IUnityContainer _iUnityContainer;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IMcsIrWebProcessDocQueryService _iMcsIrWebProcessDocQueryService;
        private readonly IMcsIrWebProcessDocCommandService _iMcsIrWebProcessDocCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIRPUICPaymentCommandService _iIRPUICPaymentCommandService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly ServiceUtil _serviceUtil;
        private readonly ActivityLog _activityLog;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly ICartQueryService _iCartQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private readonly IMcsIrWebProcessingCommandService _iMcsIrWebProcessingCommandService;
        private readonly IDocumentCommandService _iDocumentCommandService;
        private readonly IrpTransLog _irpTransLog;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;

        /// <summary>
        /// Every dependency comes from the container; the base controller receives only the
        /// session, settings and view-rendering services it needs, and the rest are kept in this
        /// class's fields.
        /// </summary>
        public WebSubmitController(WebUserUtilityIRP webUserUtilityIRP, IWeightGroupQueryService iWeightGroupQueryService,
            IVehicleQueryService iVehicleQueryService, ISupplementQueryService iSupplementQueryService, IDocumentTrackingQueryService iDocumentTrackingQueryService, IMcsIrWebProcessDocQueryService iMcsIrWebProcessDocQueryService,
            IMcsIrWebProcessDocCommandService iMcsIrWebProcessDocCommandService, IFleetQueryService iFleetQueryService, ICustomerQueryService iCustomerQueryService, IEntCustomerQueryService iEntCustomerQueryService, IIRPUICPaymentCommandService iRPUICPaymentCommandService, ActivityLog activityLog, ServiceUtil serviceUtil, ICommentQueryService iCommentQueryService,
            ICommentCommandService iCommentCommandService,ICartQueryService iCartQueryService, ICodeTableQueryService iCodeTableQueryService, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            IMvUserQueryService iMvUserQueryService, ICorrespondenceCommandService iCorrespondenceCommandService, IMcsIrWebProcessingCommandService iMcsIrWebProcessingCommandService, IDocumentQueryService iDocumentQueryService,
            IDocumentCommandService iDocumentCommandService, IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice, ICdLocationQueryService iCdLocationQueryService,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
            IUnityContainer iUnityContainer, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IAppUtil appUtil
            , ICoreUtil coreUtil, HtmlHelper<SubmitVM> SubmitVMHelper, IWebHostEnvironment webHostEnvironment, IAccountQueryService iAccountQueryService
            , ServiceTransDao serviceTransDao, IWebProcessingCommandService iWebProcessingCommandService
            , IBillingCommandService iBillingCommandService, IrpTransLog irpTransLog, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings,
                httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {            
            _iAccountQueryService = iAccountQueryService;
            _iCdLocationQueryService = iCdLocationQueryService;
            _CoreUtil = coreUtil;
            _serviceTransDao = serviceTransDao;
            _SubmitVMHelper = SubmitVMHelper;
            _iMcsIrWebProcessingCommandService = iMcsIrWebProcessingCommandService;
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
            _iMvUserQueryService = iMvUserQueryService;
            _iDocumentCommandService = iDocumentCommandService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iCartQueryService = iCartQueryService;
            _serviceUtil = serviceUtil;
            _activityLog = activityLog;
            _iIRPUICPaymentCommandService = iRPUICPaymentCommandService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iMcsIrWebProcessDocCommandService = iMcsIrWebProcessDocCommandService;
            _iMcsIrWebProcessDocQueryService = iMcsIrWebProcessDocQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _webUserUtilityIRP = webUserUtilityIRP;
            _iVehicleQueryService = iVehicleQueryService;
            _iCommentQueryService = iCommentQueryService;
            _iCommentCommandService = iCommentCommandService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            _iUnityContainer = iUnityContainer;
            _iWebProcessingCommandService = iWebProcessingCommandService;
            _iBillingCommandService = iBillingCommandService;
            _irpTransLog = irpTransLog;
            _mcsDocumentDao = mcsDocumentDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
        }

        /// <summary>
        /// Route name of this controller, the class name without its Controller suffix, for use in
        /// RedirectToAction calls that target it.
        /// </summary>
        public static string ControllerName => "WebSubmit";
        /// <summary>
        /// Maps DocumentsOrder member names, taken from ToString(), to short document type codes.
        /// Renaming an enum member silently changes its key, and two entries with the same key
        /// would make the initializer throw ArgumentException whenever the controller is
        /// constructed.
        /// </summary>
        Dictionary<string, string> DocumentsEnumToConstants = new Dictionary<string, string>()
        {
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
                { DocumentsOrder.PlateReturn.ToString(), "PLRTN" },
                { DocumentsOrder.PowerOfAttorney.ToString(), "POA" }
            };

        /// <summary>
        /// OverrideAuthenticateFilter is resolved from DI by ServiceFilter and runs before this
        /// entry point for both display pages.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            switch (displayPage)
            {
                // WebSubmit covers the submit page itself; WebUpload goes to the separate upload
                // handler.
                case ControllerConstants.DisplayPage.WebSubmit:
                    actionResult = HandleSubmit(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.WebUpload:
                    actionResult = handleUpload(incommingFormCollection);
                    break;
                // Any other display page produces a null result, which the caller receives
                // unchanged.
                default:
                    actionResult = null;
                    break;
            }
            return actionResult;
        }

        #region Action

        #endregion

        #region Private Method

        [NonAction]
        public ActionResult HandleSubmit(IFormCollection incommingFormCollection)
        {
            SubmitVM submitVM = new SubmitVM();
            ActionResult actionResult = null;
            // Fills submitVM from the posted form by blocking on the async binder; its success
            // flag is ignored, so fields that fail to bind keep their defaults and the flow
            // continues.
            TryUpdateModelAsync(submitVM).Wait();

            // A first visit skips the button dispatch and builds the page through Submit with the
            // upload list hidden.
            if (IsPostBack)
            {
                switch (submitVM.form_button_Name)
                {
                    case Buttons.SubmitClick:
                    case Buttons.WebSubmitSubmit:
                        actionResult = Submit_Proceed(submitVM);
                        break;
                    case Buttons.Quit:
                        actionResult = Submit_Quit();
                        break;
                    case Buttons.Reset:
                        actionResult = Submit_Refresh(submitVM, false);
                        break;
                    case Buttons.WebSubmitRefresh:
                        // Clearing FromProgram before the refresh drops the record of the calling
                        // program, so the page rebuilt below no longer carries it; the plain Reset
                        // button keeps it.
                        webContext.FromProgram = "";
                        actionResult = Submit_Refresh(submitVM, true);
                        break;
                    case Buttons.WebSubmitUpload:
                        actionResult = Vehicle_Upload_Select(submitVM, false);
                        break;
                    case Buttons.WebSubmitFleetUpload:
                        actionResult = Fleet_Upload_Select(submitVM);
                        break;
                    case Buttons.WebSubmitCustSubmit:
                        actionResult = CustomSubmit(submitVM);
                        break;
                    case Buttons.GoToWebDocumentUpload:
                        // The three flags are checked in order and each true flag overwrites the
                        // earlier redirect, so the supplement flag wins over the vehicle flag,
                        // which wins over the fleet flag. With none set the result stays null.
                        if (submitVM.isFltGotoDocUpdate)
                            actionResult = RedirectToAction("ProcessRequest", DocumentController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.SupplementDocumentsDetails.ToString(), QueryString = DocumentSupplmentSearchSetSearchQueryString(submitVM) });
                        if (submitVM.isVehGotoDocUpdate)
                            actionResult = RedirectToAction("ProcessRequest", DocumentController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.DocumentTracking.ToString(), id = DocumentTrackingSearchSetSearchQueryString(submitVM) });
                        if (submitVM.isSuppGotoDocUpdate)
                            actionResult = RedirectToAction("ProcessRequest", DocumentController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.SupplementDocumentsDetails.ToString(), QueryString = DocumentSupplmentSearchSetSearchQueryString(submitVM) });
                        break;
                    // Reload and DocumentVoidConfirmation leave actionResult null, as does any
                    // button name not listed here.
                    case Buttons.WebSubmitReload:
                        break;
                    case Buttons.ShowAll:
                        actionResult = BackBtnfromWebSubmit();
                        break;
                    case Buttons.DocumentVoidConfirmation:
                        break;
                    case Buttons.AttestSecOneYes:
                        actionResult = Upload(submitVM);
                        break;
                }
            }
            else
            {
                actionResult = Submit(submitVM, false);
            }
            // Runs for every branch, including ones that left actionResult null, and passes the
            // model name taken from the result to the web-processing logic.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }

        public ActionResult DeleteFiles(string data)
        {
            string jsonString = "";
            string[] dataArray = data.Split('#');
            return Json(jsonString);
        }

        public ActionResult UploadFiles(int fileCount)
        {
            // The file comes from the multipart field FileUpload; fileInfo carries seven
            // '#'-separated keys identifying the account, processing record, vehicle and document
            // type.
            IFormFile file1 = Request.Form.Files["FileUpload"];
            SubmitVM submitVM = new SubmitVM();
            AppErrors errors = new AppErrors();
            string fileInfo = (string)Request.Form["fileInfo"];
            TryUpdateModelAsync(submitVM).Wait();

            //extract account IDs
            var fileInfoParts = fileInfo.Split('#');
            // Positions are fixed: 0 account, 1 jurisdiction, 2 document type, 3 sequence, 4
            // associated number, 5 VIN, 6 document code. A fileInfo with fewer than seven parts
            // throws IndexOutOfRangeException here.
            int irpAccount = StringUtil.ConvertToInt(fileInfoParts[0]);
            short irpJur = StringUtil.ConvertToShort(fileInfoParts[1].ToString());
            short irpDoctype = StringUtil.ConvertToShort(fileInfoParts[2].ToString());
            short irpSequnum = StringUtil.ConvertToShort(fileInfoParts[3].ToString());
            short irpAssocnum = StringUtil.ConvertToShort(fileInfoParts[4].ToString());
            // The literal ALL in the VIN slot is replaced by the all-vehicles label, and that
            // label then flows into the file name and messages.
            var irpVin = fileInfoParts[5].ToString() == "ALL" ? AppResources.lblForAllVehicle : fileInfoParts[5].ToString();
            // Only the text before the first '-' is kept, so TTL-Title becomes TTL; ALL becomes
            // the all-documents label.
            var irpDocumentTypeCode = fileInfoParts[6].ToString().Split('-')[0] == "ALL" ? AppResources.lblForAllDocument : fileInfoParts[6].ToString().Split('-')[0];
            string uploadedDocname = string.Empty;

            var userId = webContext.UserId;
            // The role comparison is exact and case-sensitive; for ADMINISTRATOR the lookup below
            // is given an empty user id instead of the session user.
            if (webContext.Role == "ADMINISTRATOR")
            {
                userId = string.Empty;
            }
            var processingQueryData = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(irpAccount, irpDoctype, irpJur, irpAssocnum, userId);
            if (processingQueryData != null)
            {
                // A processing record whose status is neither INP nor ACR (ignoring case) and
                // whose priority indicator equals an empty string adds GENWEBP20; that error
                // blocks the whole upload, since the block below runs only when no error is
                // recorded.
                if (processingQueryData != null && !StringUtil.equalsIgnoreCaseOr(processingQueryData.StatusInd, new string[] { "INP", "ACR" }) && (StringUtil.equalsIgnoreCase(processingQueryData.PriorityInd, "")))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP20));
                }
            }

            if (errors.extractErrors() == null)
            {
                if (file1 != null && file1.Length > 0 && !string.IsNullOrEmpty(file1.FileName))
                {
                    // Only the last segment of the client-supplied name is kept, and it is what
                    // the duplicate check and the returned name use.
                    var fileName = Path.GetFileName(file1.FileName);
                    //validate filename
                    string txtFileNameExtension = Path.GetExtension(file1.FileName);
                    // The name check, type check and size check below all run and collect their
                    // errors together, so the client can get several messages at once.
                    if (fileName.Length > 100)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, new string[] { getDocumentFullName(irpDocumentTypeCode, false) }));
                    }
                    // Both sides are upper-cased, so .Pdf or .jpg pass; only the six listed image
                    // and PDF suffixes are accepted, otherwise IRPWEBP32.
                    if (!StringUtil.equalsIgnoreCaseOr(Path.GetExtension(file1.FileName).ToUpper(), new string[] { CredentialFileSuffix.JPG.ToUpper(), CredentialFileSuffix.PDF.ToUpper(), CredentialFileSuffix.JPEG.ToUpper(), CredentialFileSuffix.GIF.ToUpper(), CredentialFileSuffix.BMP.ToUpper(), CredentialFileSuffix.PNG.ToUpper() }))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP32));
                    }
                    // The setting is in megabytes and is converted to bytes before the comparison
                    // with IFormFile.Length, which counts bytes.
                    if (file1.Length > Constants.AppUtil.convertMegabytetoBytes(Constants.UtilSettings.MaxDocumentFileSizeUploadLimit))
                    {
                        errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1285), Constants.UtilSettings.MaxDocumentFileSizeUploadLimit));
                    }

                    //get existing document count
                    var processDocuments = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(irpAccount, irpDocumentTypeCode == AppResources.lblForAllDocument ? AppResources.lblForAllVehicle : irpDocumentTypeCode, irpDoctype, irpJur, irpAssocnum, -1, irpSequnum, irpVin, false);
                    //validate document list count
                    fileCount++;
                    if (fileCount > Constants.UtilSettings.MaxDocumentFileUploadLimit)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP68, new string[] { Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), irpVin, (irpDocumentTypeCode == AppResources.lblForAllDocument ? AppResources.lblForAllVehicle : getDocumentFullName(irpDocumentTypeCode, false)) }));
                    }
                    List<SubmitVM.Attachment> fileInfos = GetFileList(submitVM);

                    if (errors.extractErrors() == null)
                    {
                        // The duplicate test is an exact, case-sensitive match on the bare file
                        // name against the attachments already posted in the form, giving GEN4081.
                        if (fileInfos.Select(a => a.AttachmentName).ToList().Contains(fileName))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4081"));
                        }
                        else
                        {
                            var uploadDocument = new SubmitVM.Attachment();
                            int latestFileNumber = 0;
                            // When stored documents exist, the number that latestFileCount reads
                            // from the first one's file name decides the next slot and replaces
                            // the client's count: a stored number of 7 gives fileCount 8.
                            if (processDocuments.Count > 0)
                            {
                                latestFileNumber = latestFileCount(processDocuments[0].FileName);
                                fileCount = latestFileNumber + 1;
                            }
                            latestFileNumber = latestFileNumber + 1;
                            FileInfo info = new FileInfo(fileName);
                            // Folder key from the account values joined by '-', with the VIN
                            // appended only when it is not blank: account 1234, jurisdiction 5,
                            // type 2, sequence 1, associated 0 and VIN ABC give 1234-5-2-1-0-ABC.
                            var filePath = irpAccount.ToString() + "-" + irpJur.ToString() + "-" + irpDoctype.ToString() + "-" + irpSequnum.ToString() + "-" + irpAssocnum.ToString() + (irpVin.Trim() == string.Empty ? string.Empty : "-" + irpVin) ;
                            // The name returned to the client is the original name without its
                            // extension, then '_' and the session's application number, then the
                            // original extension.
                            uploadedDocname = fileName.Replace(info.Extension, string.Empty) + "_" + Constants.UtilSettings.SessionContext.ApplNbr.ToString()+ txtFileNameExtension;

                            #region File Save
                            // File-name prefix from the same keys joined by '_'; the VIN is
                            // appended even when blank, leaving a trailing underscore.
                            var process = irpAccount.ToString() + "_" + irpJur.ToString() + "_" + irpDoctype.ToString() + "_" + irpSequnum.ToString() + "_" + irpAssocnum.ToString();
                            process = process + "_" + irpVin;
                            var newFilePath = ReportFolderPath.IRP.WebUserDocumentUploadPath + filePath + "\\" + irpDocumentTypeCode + "\\";
                            // Both the folder and the planned file path are resolved and checked
                            // against the upload root before any directory is created; on failure
                            // the method returns IRPWEBP33 at once as a one-element array. The
                            // later renumbering changes only the number inside the same folder.
                            if (!IsInsideUploadFolder(newFilePath) || !IsInsideUploadFolder(newFilePath + process + "_" + fileCount.ToString() + "_" + irpDocumentTypeCode.Trim() + txtFileNameExtension.Trim()))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                                return Json(new string[] { errors.extractString() });
                            }
                            // CreateDirectory also creates any missing parent folders, so a new
                            // account or document type needs no other setup.
                            if (!Directory.Exists(newFilePath))
                            {
                                Directory.CreateDirectory(newFilePath);
                            }
                            // With the example keys, fileCount 3, code TTL and .pdf, the target
                            // becomes <root>1234-5-2-1-0-ABC\TTL\1234_5_2_1_0_ABC_3_TTL.pdf.
                            newFilePath = newFilePath + process + "_" + fileCount.ToString() + "_" + irpDocumentTypeCode.Trim() + txtFileNameExtension.Trim();

                            // Check for file name with extensions
                            string[] fileType = new string[] { CredentialFileSuffix.JPG.ToUpper(), CredentialFileSuffix.PDF.ToUpper(), CredentialFileSuffix.JPEG.ToUpper(), CredentialFileSuffix.GIF.ToUpper(), CredentialFileSuffix.BMP.ToUpper(), CredentialFileSuffix.PNG.ToUpper() };
                            string filepath = ReportFolderPath.IRP.WebUserDocumentUploadPath + filePath + "\\" + irpDocumentTypeCode + "\\";
                            // Any allowed extension already used with the current number bumps
                            // fileCount once and ends the search, so 3_TTL.jpg existing moves a
                            // new PDF to 4_TTL.pdf; the new number itself is not checked again.
                            foreach (string file in fileType)
                            {
                                string fullPath = filepath + process + "_" + fileCount.ToString() + "_" + irpDocumentTypeCode.Trim() + file.Trim();
                                if (System.IO.File.Exists(fullPath))
                                {
                                    fileCount++;
                                    newFilePath = filepath + process + "_" + fileCount.ToString() + "_" + irpDocumentTypeCode.Trim() + txtFileNameExtension.Trim();
                                    break;
                                }
                            }

                            // Writes the upload to the final path; any previous file at exactly
                            // that path is not looked for again here.
                            file1.SaveAs(newFilePath);
                            uploadDocument.AttachmentName = fileName;
                            uploadDocument.AttachmentId = "0";
                            fileInfos.Add(uploadDocument);
                            // The form's attachment list plus the new entry, with id 0 for the
                            // unsaved record, is copied into AttchedDoc on the model.
                            submitVM.AttchedDoc = fileInfos.Select(x => new Utility.Core.Models.WebProcessing.SubmitVM.Attachment()
                            {
                                AttachmentId = x.AttachmentId.ToString(),
                                AttachmentName = x.AttachmentName,
                                AttachmentTime = x.AttachmentTime
                            }).ToList();

                            #endregion
                            // The confirmation message GEN4073 is recorded in the same AppErrors
                            // collection as the validation failures.
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4073"));
                        }
                    }
                }
                else
                {
                    // A missing, empty or unnamed file adds IRPWEBP33 and nothing is saved.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                }
            }
            var errorResult = string.Empty;
            if (errors.extractErrors() != null)
            {
                errorResult = errors.extractString();
            }
            // If any message text was collected, the client gets a one-element array with it;
            // otherwise a six-element array of saved name, server local time, user id and three
            // empty strings.
            string[] documentData = StringUtil.isNotBlank(errorResult) ? new string[] { errorResult } : new string[] { uploadedDocname, System.DateTime.Now.ToString(), webContext.UserId, "", "", "" };

            return Json(documentData);
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, so ".." segments are collapsed before the prefix
        /// test; an empty root setting falls back to the current directory.
        /// </summary>
        private static bool IsInsideUploadFolder(string path)
        {
            string baseFolder = ReportFolderPath.IRP.WebUserDocumentUploadPath;
            // The trailing separator makes the prefix match whole folder names: with a root of
            // C:\Up, C:\Uploads2\x fails while C:\Up\a\x passes, and C:\Up\..\x resolves to C:\x
            // and fails.
            string basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)) + Path.DirectorySeparatorChar;
            // The comparison ignores case, which fits Windows paths; the check reads only the
            // strings and does not look at the disk.
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Quit leaves the submit page for the main menu.
        /// </summary>
        [NonAction]
        private ActionResult Submit_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Reset (false) and Refresh (true) rebuild the submit page; Refresh also lists the
        /// uploads, as the View List button does.
        /// </summary>
        /// <summary>
        /// View List: the page shows the lists of the documents uploaded for the submission (the
        /// grids load their rows themselves). Called with false, the lists stay as they were.
        /// </summary>
        [NonAction]
        private void Submit_ViewList(SubmitVM mdlSubmit, bool viewListClicked = true)
        {
            if (viewListClicked)
            {
                mdlSubmit.isDisplayGrid = true;
            }
        }

        [NonAction]
        private ActionResult Submit_Refresh(SubmitVM mdlSubmit, bool viewListClicked)
        {
            // ModelState is cleared so the rebuilt page shows the model's fresh values; HTML
            // helpers would otherwise prefer the posted values still held in ModelState.
            ModelState.Clear();
            return Submit(mdlSubmit, viewListClicked);
        }
        #endregion
   }
}
