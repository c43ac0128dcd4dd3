/*
 * Handles the IRP permit screen that adds a permit to a payment cart, and the search screen for
 * reprinting permit renewal notices. On the add path, AddToEntAndCProceed either inserts a new
 * permit with all its supplement data, or reuses an existing supplement and its invoice. In both
 * cases it builds service-fee lines through SetSrvcTransFeeDtoList and FillCdSrvcFeeTypeDtos, then
 * hands them to the payment service. On the search path, HandlePermitReprintRenewalNoticeSearch
 * dispatches on the posted button and validates the criteria, while
 * getDataForReprintRenewalNoticePermit feeds the result grid as JSON. Both paths read and write
 * the shared webContext, and their errors go into ModelState.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Core;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Core.Extensions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Microsoft.Extensions.Configuration;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        #region Variable Declaration

        /// <summary>
        /// Payment service whose initPayment is called with PayButton.ADD for a newly inserted
        /// permit and with PayButton.RECEIVE for an existing supplement. It fills totalTransCost
        /// through a ref parameter.
        /// </summary>
        private readonly EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService _paymentCommandService;
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitSupFeeQueryService _permitSupFeeQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService _PermitSuppQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitQueryService _PermitQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IPermitCommandService _PermitCommandService;
        /// <summary>
        /// Used here to switch the default tab to FINANCE before redirecting to cart payment.
        /// </summary>
        private readonly BasePageController _BasePageController;
        private readonly ICoreUtil _CoreUtil;

        #endregion Variable Declaration

        #region AddToEntAndCMethods

        /// <summary>
        /// Returns the next page for the add-to-cart action. If isProceed is true, it redirects to
        /// cart payment; otherwise it adds the IRPPAY53 total message and quits, except for bulk
        /// renewal. Which branch runs depends on whether a supplement is already on file for the
        /// session's account, fleet and supplement number. On any error it re-renders PermitDetails
        /// with the model.
        /// </summary>
        private ActionResult AddToEntAndCProceed(bool isProceed, PermitDetailsVM model)
        {

            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            EntInvoiceDto entInvoiceDto = null;
            PermitSuppDto permitSuppDto = null;
            ActionResult redirectResult = null;

            List<McsPmtVehSupDto> mcsPmtVehSupDtoList = new List<McsPmtVehSupDto>();
            List<McsPmtSupFeeDto> mcsPmtSupFeeDtoList = new List<McsPmtSupFeeDto>();

            List<McsDocumentDto> mcsDocDtoList = new List<McsDocumentDto>();
            mcsDocDtoList = FillDocumentDtosFromMainPnl(webContext, model);

            // Set after the document lists are filled and before the insert, so
            // permitClientDto.AcType further down takes the value "I".
            webContext.PermitType = "I";

            List<McsDocumentRelIrpDto> mcsDocRelIrpDtoList = new List<McsDocumentRelIrpDto>();
            mcsDocRelIrpDtoList = FillDocumentDtoRelIrpDtosFromMainPnl(webContext, model);

            // For temporary breakdown and bulk renewal the lookup is skipped, so permitSuppDto
            // stays null and these functions always take the insert branch.
            if (webContext.IrpFunction != ("TEMPORARY BREAKDOWN PERMIT") && webContext.IrpFunction != ("IRPBULKRENEWALPERMIT"))
            {
                permitSuppDto = _PermitSuppQueryService.getPermitSuppDto(System.Convert.ToInt32(webContext.AccountNumber), (int)webContext.FleetExpCcYy, (int)webContext.FleetNumber, (int)webContext.SupplementNbr);
            }

            // Filled by initPayment through ref and shown in the IRPPAY53 message when the user
            // does not proceed.
            int totalTransCost = 0;
            // No stored supplement: every DTO is built from the posted model and inserted in one
            // insertPermitDetails call, and then the new invoice is added to a cart.
            if (permitSuppDto == null)
            {
                EntClientDto entClientDto = setEntClientDto(webContext, model);
                PermitClientDto permitClientDto = setPermitClientDto(webContext, entClientDto, model);
                PermitSuppDto setPermitSuppDto = this.setPermitSuppDto(webContext, model);
                PermitDto setPermitDto = this.setPermitDto(webContext, model);

                // The power unit's vehicle DTO goes first in the list, because each trailer DTO
                // below is built from it.
                McsPmtVehSupDto mcsPmtVehSupDto = setMcsPmtVehSupDto(webContext, model);
                mcsPmtVehSupDtoList.Add(mcsPmtVehSupDto);
                // With no fee rows the fee list stays empty, so SetSrvcTransFeeDtoList finds no
                // matches and returns no fee lines.
                if (StringUtil.IsNotNull(model.FeeDetailRows))
                {
                    foreach (PermitDetailsVM.FeeDetailRow feeDetailRow in model.FeeDetailRows)
                    {
                        mcsPmtSupFeeDtoList.Add(setMcsPmtSupFeeDto(webContext, model, feeDetailRow));
                    }
                }
                if (model.TrailerDetailRows != null && model.TrailerDetailRows.Count > 0)
                {
                    // The trailer index starts at 1 and reads row i-1. With two trailer rows the
                    // list ends up holding the vehicle plus trailers numbered 1 and 2, so three
                    // entries.
                    for (int i = 1; i <= model.TrailerDetailRows.Count; i++)
                    {
                        mcsPmtVehSupDtoList.Add(setMcsPmtTrlVehSupDto(i, mcsPmtVehSupDto, model.TrailerDetailRows[i - 1]));
                    }
                }

                entInvoiceDto = setEntInvoiceDto(webContext, model);

                bool isPayCalled = false;
                // Fee lines are derived from the fee rows just built, and priced against the new
                // invoice, using the permit type, the increased weight, the vendor flag and the
                // supplement type.
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = SetSrvcTransFeeDtoList(mcsPmtSupFeeDtoList, entInvoiceDto, setPermitDto.PermitType,
                    Convert.ToString(setPermitDto.WgtIncreasedTo), StringUtil.ConvertToBool(setPermitDto.VendorF), setPermitSuppDto.SupTypeInd, webContext,
                    setPermitDto.NumberOfPermits);

                // The permit year passes through a string so that it converts to Int16 for
                // initPayment.
                Int16 permitYear = StringUtil.ConvertToShort(Convert.ToString(setPermitDto.PermitYear));
                string permitNbr = setPermitDto.PermitNbr;
                // functionName is the activity code for this permit type under the current IRP
                // function. It goes to initPayment together with the year, the number and
                // driverName.
                string functionName = _PermitQueryService.getPermitActivityCode(setPermitDto.PermitType, webContext.IrpFunction);
                string driverName = setPermitDto.PermitType;

                List<McsPmtOwnerAddrDto> mcsOwners = setMcsPmtOwnerAddrDto(webContext, model);

                List<CommentDtoVO> commentDtoVOList1 = new List<CommentDtoVO>();
                List<CommentDtoVO> commentDtoVOList2 = new List<CommentDtoVO>();
                List<McsPmtHazClassDto> mcsPmtHazClassDtoList = new List<McsPmtHazClassDto>();
                List<McsPmtInsuranceDto> mcsPmtInsuranceDtoList = new List<McsPmtInsuranceDto>();
                // Only the first comment list is stamped with the permit type as its CommentType;
                // the second is passed on as entered. The hazard class and insurance lists stay
                // empty.
                if (model.CommentsVM1 != null)
                {
                    commentDtoVOList1 = model.CommentsVM1.getCommentList();
                    foreach (CommentDtoVO comment in commentDtoVOList1)
                    {
                        comment.CommentType = setPermitDto.PermitType;
                    }
                }
                if (model.CommentsVM2 != null)
                {
                    commentDtoVOList2 = model.CommentsVM2.getCommentList();
                }

                permitClientDto.AcType = webContext.PermitType;

                // Saves client, permit, supplement, invoice, comments, documents, owners, fee
                // lines, vehicles and fees together, along with the scan-now-or-later choice.
                appErrors = _PermitCommandService.insertPermitDetails(entClientDto, permitClientDto,
                    setPermitSuppDto, setPermitDto, entInvoiceDto, commentDtoVOList1, commentDtoVOList2,
                    mcsDocDtoList, mcsDocRelIrpDtoList, mcsOwners, mvSrvcTransFeeDtoList, mcsPmtVehSupDtoList,
                    mcsPmtSupFeeDtoList, mcsPmtHazClassDtoList, mcsPmtInsuranceDtoList, model.scanDocumentNowOrLater, sessionContext);

                appErrors = _paymentCommandService.initPayment(Utility.Standard.Util.PayButton.ADD, ref isPayCalled,   // ADD: the new invoice into a cart (made only for ADD or PAY; the stored permit's RECEIVE below finds its cart)
                                            entInvoiceDto.getInvoiceNo(), mvSrvcTransFeeDtoList, ref totalTransCost, permitYear, permitNbr,
                                            functionName, driverName, sessionContext);
                // Copied back after the service calls, so a DMS URL that they set on
                // sessionContext reaches the web session.
                webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
            }
            else
            {
                // A supplement already exists: nothing is inserted. Its fee rows are reloaded from
                // storage and its stored invoice is received into the cart.
                List<McsPmtSupFeeDto> mcsPmtSupFeeDtoListForUpd = new List<McsPmtSupFeeDto>();
                // If no active permit matches PermitNo, the fee list stays empty and the defaults
                // below apply.
                PermitDto permitDto = _PermitQueryService.getActivePermitDto(webContext.PermitNo);
                if (permitDto != null)
                {
                    PermitSuppDto permitSuppDto1 = _PermitSuppQueryService.getPermitSuppDto(permitDto.Can, permitDto.FleetExpCcyy, permitDto.FleetNbr, permitDto.SupNo);
                    if (permitSuppDto1 != null)
                    {
                        //Added Code For SupType='DPMT'
                        if (StringUtil.equalsIgnoreCase(permitSuppDto1.SupTypeInd, "DPMT"))
                        {
                            // For a DPMT supplement, the active permit is cancelled, using a
                            // supplement DTO rebuilt from the posted model.
                            PermitSuppDto cancelPermSuppDto = setPermitSuppDto(webContext, model);
                            PermitDto cancelPermDtoToInsert = setPermitDto(webContext, model);
                            if (permitDto != null)
                            {
                                appErrors = _PermitCommandService.cancelPermitDetails(permitDto, cancelPermSuppDto, webContext.ToSessionContext());

                            }
                        }
                        // The fee types depend on the permit and its supplement type. Rows are
                        // then read by CAN, fleet year, fleet number and supplement number of the
                        // active permit.
                        List<string> getFeeTypeList = GetFeeTypeList(permitDto, permitSuppDto1.SupTypeInd);
                        mcsPmtSupFeeDtoListForUpd = _permitSupFeeQueryService.getMcsPmtSupFeeDtos(permitDto.Can, getFeeTypeList, (Int16)permitDto.FleetExpCcyy, (Int16)permitDto.FleetNbr, (Int16)permitDto.SupNo);
                    }
                }
                // The invoice comes from the supplement found by the session lookup, not from the
                // active permit's supplement.
                entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(permitSuppDto.getInvoiceNbr());
                bool isPayCalled = false;
                string permitType = string.Empty;
                bool isVendor = false;
                // For DPMT the permit type comes from the stored supplement and the vendor flag
                // from the form; otherwise both come from the active permit.
                if (StringUtil.equalsIgnoreCase(permitSuppDto.SupTypeInd, "DPMT"))
                {
                    permitType = permitSuppDto.PermitType;
                    isVendor = model.VendorF;
                }
                else
                {
                    permitType = permitDto.PermitType;
                    isVendor = StringUtil.ConvertToBool(permitDto.VendorF);
                }
                // Without an active permit, the weight is passed as empty and the number of
                // permits defaults to 1.
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = SetSrvcTransFeeDtoList(mcsPmtSupFeeDtoListForUpd, entInvoiceDto, permitType,
                    permitDto != null ? Convert.ToString(permitDto.WgtIncreasedTo) : string.Empty, isVendor, permitSuppDto.SupTypeInd, webContext, permitDto != null ? permitDto.NumberOfPermits : 1);
                // RECEIVE uses the shorter overload: no permit year, number, function or driver is
                // passed, only the invoice and its fee lines.
                appErrors = _paymentCommandService.initPayment(Utility.Standard.Util.PayButton.RECEIVE, ref isPayCalled,
                                            entInvoiceDto.getInvoiceNo(), mvSrvcTransFeeDtoList, ref totalTransCost, webContext.ToSessionContext());
            }

            // On success, the account number, the trimmed legal name and the DBA name from the
            // form go into the web session for the pages that follow.
            if (!appErrors.isErrorFound())
            {
                webContext.AccountNumber = StringUtil.ConvertToInt(model.Can);
                webContext.RegistrantName = model.LegalName.Trim();
                webContext.DbaName = model.DbaName;

                // Proceed stores the invoice and account in session and redirects to cart payment.
                // Otherwise the cart that initPayment put the invoice in (totalTransCost, its cartId)
                // is named through IRPPAY53.
                if (isProceed)
                {
                    // Confirm flag, invoice number and account are put in the HTTP session before
                    // the redirect. Delivery details are stored only when they are not blank.
                    HttpContext.Session.Set<string>("setConfirm", "Y");
                    HttpContext.Session.Set<int>("InvNbr", entInvoiceDto.getInvoiceNo());
                    HttpContext.Session.Set<int?>("Can", model.Can);
                    string deliveryDetails = getDeliveryDetails(model);
                    if (deliveryDetails != null && !deliveryDetails.Trim().Equals(""))
                    {
                        HttpContext.Session.Set<string>(SessionKeys.DELIVERY_DETAILS, deliveryDetails);
                    }

                    webContext.IsDirectPayment = "Y";
                    webContext.AccountNumber = StringUtil.ConvertToInt(model.Can);
                    _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);

                    redirectResult = RedirectToAction("ProcessRequest", "CartPayment", new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.CART_PAYMENT });
                }
                else
                {
                    // IRPPAY53 is filled with the total from initPayment, and the error is added
                    // with the flag set to false.
                    webContext.AppErrors.AddAppError(
                        new AppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY53, new string[] { totalTransCost.ToString() }).getMessage(),
                        false));
                    // For bulk renewal no result is set here, so the method returns null.
                    if (webContext.IrpFunction != "IRPBULKRENEWALPERMIT") redirectResult = Quit();

                }

                // The header label changes only for the update, delete and renewal functions; any
                // other function keeps the current value.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPUPDATEPERMIT"))
                {
                    webContext.SupplementDescHeader = AppResources.lblupdate;
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPDELETEPERMIT"))
                {
                    webContext.SupplementDescHeader = AppResources.lblDelete;
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "IRPRENEWALPERMIT"))
                {
                    webContext.SupplementDescHeader = AppResources.lblRenewal;
                }
            }
            else
            {
                // The view is created first, and then the service errors are copied into
                // ModelState so the view shows them.
                redirectResult = View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return redirectResult;
        }

        /// <summary>
        /// For each fee type from FillCdSrvcFeeTypeDtos, it finds the first fee row whose
        /// AdmFeeType equals that type's SrvcFeeType and builds one line from it, with the invoice
        /// amount due and the permit count. Fee types with no matching row add nothing, and later
        /// rows with the same type are ignored. A null invoice or no fee types gives an empty list.
        /// Example: CFT yields two fee types; if the rows hold only one of them, one line comes
        /// back.
        /// </summary>
        private List<MvSrvcTransFeeDto> SetSrvcTransFeeDtoList(List<McsPmtSupFeeDto> mcsPmtSupFeeDtos, EntInvoiceDto invoiceDto, string permitType, 
            string wgtIncTo, bool isVendor, string supType, WebSessionContext webContext, int noOfPermits)
        {
            List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
            MvSrvcTransFeeDto mvSrvcTransFeeDto = null;
            List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = FillCdSrvcFeeTypeDtos(permitType, wgtIncTo, isVendor, supType);

            if (invoiceDto != null && cdSrvcFeeTypeDtos != null && cdSrvcFeeTypeDtos.Count > 0)
            {
                foreach (CdSrvcFeeTypeDto cdSrvcFeeType in cdSrvcFeeTypeDtos)
                {
                    mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                    // Matching is by exact equality of the admin fee type code.
                    McsPmtSupFeeDto feeDto = mcsPmtSupFeeDtos.FirstOrDefault(p => p.AdmFeeType == cdSrvcFeeType.SrvcFeeType);
                    if (feeDto != null)
                    {

                        mvSrvcTransFeeDto = SetSrvcTransFeeDto(mvSrvcTransFeeDto, feeDto, cdSrvcFeeType,
                            invoiceDto.InvoiceAmtDueUsd, webContext, noOfPermits);
                        mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
                    }
                }
            }

            return mvSrvcTransFeeDtoList;
        }

        /// <summary>
        /// Maps a permit type to its code-table fee types. CFT looks up the fee types for FTP and
        /// CVT, SFT those for FTP and SVT, OPA the fixed OPADDEC and OPAWDEC records, and any other
        /// type its own code. Each lookup passes weight, vendor flag and supplement type. A blank
        /// permit type returns an empty list.
        /// </summary>
        private List<CdSrvcFeeTypeDto> FillCdSrvcFeeTypeDtos(string permitType, string wgtIncTo, bool isVendor, string supType)
        {
            string feeType = string.Empty;
            List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = new List<CdSrvcFeeTypeDto>();
            CdSrvcFeeTypeDto cdSrvcFeeType = null;
            if (StringUtil.isNotBlank(permitType))
            {
                List<CdSrvcFeeTypeDto> srvcFeeTypeList = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();

                // The comparisons ignore case, so "cft" takes the same branch as "CFT".
                if (StringUtil.equalsIgnoreCase(permitType, "CFT"))
                {
                    feeType = _permitSupFeeQueryService.getFeeTypeByPermitType("FTP", wgtIncTo, isVendor, supType);
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                    feeType = _permitSupFeeQueryService.getFeeTypeByPermitType("CVT", wgtIncTo, isVendor, supType);
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                }
                else if (StringUtil.equalsIgnoreCase(permitType, "SFT"))
                {
                    feeType = _permitSupFeeQueryService.getFeeTypeByPermitType("FTP", wgtIncTo, isVendor, supType);
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                    feeType = _permitSupFeeQueryService.getFeeTypeByPermitType("SVT", wgtIncTo, isVendor, supType);
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                }
                else if (StringUtil.equalsIgnoreCase(permitType, "OPA"))
                {
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType("OPADDEC");
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType("OPAWDEC");
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                }
                else
                {
                    feeType = _permitSupFeeQueryService.getFeeTypeByPermitType(permitType, wgtIncTo, isVendor, supType);
                    cdSrvcFeeType = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
                    cdSrvcFeeTypeDtos.Add(cdSrvcFeeType);
                }

            }

            return cdSrvcFeeTypeDtos;
        }

        private List<DocumentsVo> getDocumentVos(PermitDetailsVM model)
        {
            List<DocumentsVo> documents = new List<DocumentsVo>();
            return documents;
        }
        /// <summary>
        /// Builds one document entry. A blank document number becomes 0 and a blank reference
        /// number becomes "0", so later code sees a value instead of a blank.
        /// </summary>
        private DocumentsVo getListofDocumetVo(string documentDesc, string docCode, string status, string hfValue, string docRefNbr, string docNbr)
        {
            DocumentsVo document = new DocumentsVo();
            document.DocumentCode = docCode;
            document.DocumentDesc = documentDesc;
            document.Status = status;
            document.DocNo = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            document.DocumentRefNo = StringUtil.isNotBlank(docRefNbr) ? docRefNbr : "0";
            return document;
        }



        #endregion

        #region Reprint/Renewal Notice Records

        /// <summary>
        /// Server-side data source for the renewal-notice grid. Blank numeric form fields become -1
        /// and blank text fields become empty, and the query reads these as no filter. A numeric
        /// field that is not blank must hold an integer, because Convert.ToInt32 throws on other
        /// text. chkAllPermitForYear is true only for "Y", in any case.
        /// </summary>
        public ActionResult getDataForReprintRenewalNoticePermit(JQueryDataTableParamModel param)
        {
            PermitBulkRenewalSearchVM permitBulkRenewalSearchVM = new PermitBulkRenewalSearchVM();
            AppErrors appErrors = new AppErrors();

            int accNbr = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            string legalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["LegalName"]);
            int permitYear = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["PermitYear"]);
            string permitType = Request.Form["PermitType"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitType"]);
            int permitExpDt = Request.Form["PermitExpDt"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["PermitExpDt"]);
            bool chkAllPermitForYear = StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(Request.Form["chkAllPermitForYear"]), "Y");

            int totalRecCount = -1;

            // DataTable sort array values
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.ASCENDING;
            string sortFieldExpression = string.Empty;
            // Listed in the grid's column order, so the sort helper can turn the DataTables column
            // index into a database column.
            string[] strColumns = { "CAN", "BUS_NAME", "PERMIT_TYPE", "PERMIT_CCYY", "PERMIT_EXP_DT" }; //column name in grid order wise: ASC on first column
            _CoreUtil.getSortExpressionsForDataTable(Request, param, strColumns, out sortFieldExpression, out sortDirection);
            // Falls back to sorting by CAN when the request carries no usable sort.
            if (StringUtil.isBlank(sortFieldExpression))
            {
                sortFieldExpression = "CAN";
            }

            //pagination
            int pageNbr = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            // The page number computed above is 1-based. With a BLOCK_SIZE of 50, for example,
            // iDisplayStart 100 gives page 3. totalRecordCount is filled by the query through ref.
            int totalRecordCount = -1;
            int blockSize = Int32.Parse(Constants.UtilSettings.BLOCK_SIZE);
            DataSet ds = _PermitQueryService.getDataForReprintPermitRenewalNotice(accNbr, permitType, permitYear, legalName, pageNbr, sortFieldExpression,
                sortDirection, blockSize, ref totalRecordCount, AppResources.btnSearch, chkAllPermitForYear);

            DataSet dsDistinctPermitsForAc = new DataSet();
            // The distinct CANs are taken before any edit, so each account appears once in this
            // helper table.
            dsDistinctPermitsForAc.Tables.Add(ds.Tables[0].DefaultView.ToTable(true, new String[] { "CAN" }));
            // For each account, the first row with its CAN keeps the value and every later row
            // gets column 0, assumed to be CAN, set to -1. Example: CANs 101, 101, 202 become 101,
            // -1, 202. Each account is scanned against every row.
            for (int indexDistinctPermit = 0; indexDistinctPermit < dsDistinctPermitsForAc.Tables[0].Rows.Count; indexDistinctPermit++)
            {
                for (int count = 0, j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    if (ds.Tables[0].Rows[j][0].ToString() == dsDistinctPermitsForAc.Tables[0].Rows[indexDistinctPermit][0].ToString())
                    {
                        if (count == 0)
                        {
                            count++;
                        }
                        else
                            ds.Tables[0].Rows[j][0] = -1;
                    }
                }
            }
            // Commits the edits, so the rows no longer count as modified.
            ds.AcceptChanges();

            var data = new object();
            // Each row becomes a string array with an empty first cell, the five grid columns, and
            // a getZenleVikForUrl value made from CAN, year, type, expiry date and name joined
            // with "#". Null type, date or name become empty. For repeated accounts, the CAN part
            // is the -1 set above.
            if (ds != null)
                data = ds.Tables[0].AsEnumerable().Select(t => new string[] {

                "",
                t.Field<dynamic>("CAN").ToString(),
                t.Field<dynamic>("BUS_NAME").ToString(),
                t.Field<dynamic>("PERMIT_TYPE").ToString(),
                t.Field<dynamic>("PERMIT_CCYY").ToString(),
                t.Field<dynamic>("PERMIT_EXP_DT").ToString(),
                _ServiceUtil.getZenleVikForUrl(t.Field<dynamic>("CAN").ToString() + "#" + t.Field<dynamic>("PERMIT_CCYY").ToString() + "#" + (t.Field<dynamic>("PERMIT_TYPE") ?? string.Empty).ToString() + "#"
                                                                            + (t.Field<dynamic>("PERMIT_EXP_DT") ?? string.Empty).ToString() + "#" + (t.Field<dynamic>("BUS_NAME") ?? string.Empty).ToString())
                }).ToArray();

            // Stays -1 when the query reports no records.
            if (totalRecordCount > 0)
            {
                totalRecCount = totalRecordCount;
            }



            // Shaped for DataTables: sEcho is echoed back and both totals are the same.
            // clientSidePagination turns on when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecCount,
                iTotalDisplayRecords = totalRecCount,
                aaData = data,
                clientSidePagination = (totalRecCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }


        /// <summary>
        /// Entry for the renewal-notice search page. It binds the form to a new view model, waiting
        /// synchronously, and then dispatches on the button name when the request is a postback; on
        /// first load it shows the empty page. An unknown button leaves the result null. The model
        /// name taken from the result is then passed to DoWebProLogicForIrpOO.
        /// </summary>
        private ActionResult HandlePermitReprintRenewalNoticeSearch(IFormCollection incommingFormCollection)
        { 
            PermitReprintRenewalNoticeVM permitReprintRenewalNoticeVM = new PermitReprintRenewalNoticeVM();
            ActionResult redirectResult = null;
            TryUpdateModelAsync(permitReprintRenewalNoticeVM).Wait();

            if (IsPostBack)
            {
                switch (permitReprintRenewalNoticeVM.form_button_Name)
                {
                    case Buttons.PERMIT_RPN_PROCEED:
                        redirectResult = PermitReprintRenewalNoticeSearch_Proceed(permitReprintRenewalNoticeVM);
                        break;

                    case Buttons.PERMIT_RPN_NEWSEARCH:
                        // A new search discards the posted values and renders a fresh model with
                        // the grid hidden.
                        PermitReprintRenewalNoticeVM model = new PermitReprintRenewalNoticeVM();
                        model.IsDisplayGrid = false;
                        redirectResult = PermitReprintRenewalNoticeSearch_Load(model);
                        break;

                    case Buttons.PERMIT_RPN_GRID_SELECT:
                        redirectResult = PermitReprintRenewalNotice_GridSelect(permitReprintRenewalNoticeVM);
                        break;
                    case Buttons.PERMIT_RPN_QUIT:
                        redirectResult = Quit();
                        break;

                    default:
                        break;
                }
            }
            else
            {
                redirectResult = PermitReprintRenewalNoticeSearch_Load(permitReprintRenewalNoticeVM);
            }

            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(redirectResult), webContext);

            return redirectResult;
        }

        /// <summary>
        /// Clearing ModelState makes the view render the model's values rather than the posted
        /// ones. The dropdowns are rebound because they are not posted back. The account number, if
        /// given, is stored in the web session.
        /// </summary>
        private ActionResult PermitReprintRenewalNoticeSearch_Proceed(PermitReprintRenewalNoticeVM model)
        { 
            ModelState.Clear();
            BindDropDownPermitReprintRenewalNotice(model);
            AppErrors appErrors = new AppErrors();
            int accountNo = -1;
            if (model.AccountNo != null)
            {
                accountNo = StringUtil.ConvertToInt(model.AccountNo);
                webContext.AccountNumber = accountNo;
            }
            int permitYear = -1;
            if (model.PermitYear != null) permitYear = StringUtil.ConvertToInt(model.PermitYear);

            string legalName = model.LegalName ?? string.Empty;
            string permitType = model.PermitType ?? string.Empty;
            webContext.PermitType = permitType;

            int blockSize = Constants.UtilSettings.BlockSize;
            string orderByColumn = model.AccountNo == null ? "0" : model.AccountNo;
            // When every criterion is empty, only ENTCLT105 is raised and the full validation,
            // including the delivery checks, is skipped.
            if (accountNo == -1 && permitYear == -1 && StringUtil.isEmptyTrim(legalName) && StringUtil.isEmptyTrim(permitType))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105")); //Account No or at least one more search cretia is required.
            }
            else
            {
                appErrors = ValidateReprintRenewalNoticePermitSearch(model);
            }

            // Any extracted error hides the grid. Otherwise IsDisplayGrid is set so the view shows
            // it, and the rows are then loaded through getDataForReprintRenewalNoticePermit.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                model.IsDisplayGrid = false;
            }
            else
            {
                model.IsDisplayGrid = true;
            }

            return View(ControllerConstants.DisplayPage.PermitReprintRenewalNotice.ToString(), model);
        }

        /// <summary>
        /// Requires at least one of account, year, name or permit type. A given account or year
        /// must convert to a number greater than 0. The delivery type then drives the rest: for "E"
        /// an email is required and validated, for "F" a fax number is validated when present, and
        /// for "P" a printer is required. SelectedElectronicDelieveryType must not be null, because
        /// Equals is called on it.
        /// </summary>
        private AppErrors ValidateReprintRenewalNoticePermitSearch(PermitReprintRenewalNoticeVM model)
        {
            AppErrors appErrors = new AppErrors();
            string accNo = model.AccountNo == null ? string.Empty : model.AccountNo.ToString().Trim();
            string permitYear = model.PermitYear == null ? string.Empty : model.PermitYear.ToString().Trim();
            string legalName = model.LegalName == null ? string.Empty : model.LegalName.Trim();

            appErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredAtleastOneField(new string[] { accNo, permitYear, legalName, model.PermitType }, webContext.ApplicationType));

            if (StringUtil.isNotBlank(accNo))
            {
                if (!(StringUtil.ConvertToInt(accNo) > 0))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblAccountNo, "1", "999999999" }));
                }
            }

            if (StringUtil.isNotBlank(permitYear))
            {
                if (!(StringUtil.ConvertToInt(permitYear) > 0))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblYear, "1", "9999" }));
                }
            }

            //START FOR THE DEFECT :6855
            if (model.SelectedElectronicDelieveryType.Equals("E"))
            {
                if (model.EmailId == null || model.EmailId.Trim() == "")
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01), AppResources.lblEmail));
                }
                else
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                }
            }

            if (model.SelectedElectronicDelieveryType.Equals("F"))
            {
                if (StringUtil.isBlank(model.FaxNo))
                {
                }
                else
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateFaxNbr(AppResources.lblEmailAddress, model.FaxNo.Trim()));
                }
            }
            if (model.SelectedElectronicDelieveryType.Equals("P"))
            {
                if (StringUtil.isBlank(model.Printer))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                }
            }

            //END FOR THE DEFECT :6855
            return appErrors;
        }

        /// <summary>
        /// Initial or reset render: stale ModelState is cleared and the dropdowns are filled before
        /// the view is returned.
        /// </summary>
        private ActionResult PermitReprintRenewalNoticeSearch_Load(PermitReprintRenewalNoticeVM model)
        { 
            ModelState.Clear();
            BindDropDownPermitReprintRenewalNotice(model);
            return View(ControllerConstants.DisplayPage.PermitReprintRenewalNotice.ToString(), model);
        }

        /// <summary>
        /// Permit types are limited to those with RenewalF "Y". Delivery types come from the
        /// DELTYPE code table in the user's language. "F" is kept only for the
        /// PermitReprintRenewalNotice function, "X", "C" and "M" are removed, "E" is removed for
        /// external users, and "P" is removed when BaseJuris is "ID".
        /// </summary>
        private void BindDropDownPermitReprintRenewalNotice(PermitReprintRenewalNoticeVM model)
        {
            CdPmtTypeDto[] cdPmtypes = GetPermitTypes(false, false);
            cdPmtypes = cdPmtypes.Where(p => StringUtil.equalsIgnoreCase(p.RenewalF, "Y")).ToArray();
            model.PermitTypeList = Constants.AppUtil.getPermitTypeSelectListItemsWithCode(cdPmtypes, true, "").ToSelectListItems();

            var eletType = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "PermitReprintRenewalNotice"))
            {
                eletType.Remove("F");
            }
            eletType.Remove("X");
            eletType.Remove("C");
            eletType.Remove("M"); //As per SPA anything is there except email, fax and printer then not recvd for now
            if (!webContext.IsInternal)
            {
                eletType.Remove("E");
            }

            eletType.Remove("M");

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                eletType.Remove("P");
            }
            model.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(eletType, false, "").ToSelectListItems();
        }

        #endregion
    }
}
